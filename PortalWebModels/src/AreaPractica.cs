/*
 * Row type with an int Id, several text fields and an integer Father, each bound by
 * ColumnAttribute to a column of its own name.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class AreaPractica
    {
        [Column("Id")]
        public int Id { get; set; }
        [Column("Name")]
        public string Name { get; set; }
        [Column("Slug")]
        public string Slug { get; set; }
        /// <summary>
        /// Father is an int, not int?, so this property cannot carry null.
        /// </summary>
        [Column("Father")]
        public int Father { get; set; }
        [Column("Header")]
        public string Header { get; set; }
        [Column("Description")]
        public string Description { get; set; }
        [Column("Premio")]
        public string Premio { get; set; }

    }
}
