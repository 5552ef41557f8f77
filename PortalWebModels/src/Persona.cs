/*
 * Serializable row of four strings, each bound by ColumnAttribute.
 */
namespace PortalWeb.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [Serializable]
    public partial class Persona
    {
        [Column("Apellido")]
        public string Apellido { get; set; }

        [Column("Nombre")]
        public string Nombre { get; set; }

        [Column("NombreCompleto")]
        public string NombreCompleto { get; set; }

        /// <summary>
        /// Telefono is bound to the NumeroInternoTelefonico column, so here the property name and
        /// the column name differ.
        /// </summary>
        [Column("NumeroInternoTelefonico")]
        public string Telefono { get; set; }
    }
}
