/*
 * Row type of thirteen properties, an int Id and twelve strings, each bound by ColumnAttribute to
 * the column of its own name.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class Profesional
    {
        [Column("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Kind is free text, not an enum, so this type does not check whatever value the column
        /// holds.
        /// </summary>
        [Column("Kind")]
        public string Kind { get; set; }

        [Column("Name")]
        public string Name { get; set; }

        [Column("Email")]
        public string Email { get; set; }

        /// <summary>
        /// Picture is just a string. DetalleProfesionalVM and PanelLateralProfesionalesVM carry a
        /// separate RutaBaseImagenes alongside Profesional values.
        /// </summary>
        [Column("Picture")]
        public string Picture { get; set; }

        [Column("Phone")]
        public string Phone { get; set; }

        [Column("Slug")]
        public string Slug { get; set; }

        [Column("Cv")]
        public string Cv { get; set; }

        [Column("VCard")]
        public string VCard { get; set; }

        [Column("Linkedin")]
        public string Linkedin { get; set; }

        [Column("Cargo")]
        public string Cargo { get; set; }

        [Column("Empresa")]
        public string Empresa { get; set; }

        [Column("LinkPersonal")]
        public string LinkPersonal { get; set; }
    }
}
