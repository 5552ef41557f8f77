/*
 * Extends Contenido with an int Year, Type and Ruta strings, and a DateTime FechaEdicion, each
 * bound to its same-named column.
 */
namespace PortalWeb.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class Premios : Contenido
    {
        [Column("Year")]
        public int Year { get; set; }
        [Column("Type")]
        public string Type { get; set; }
        [Column("Ruta")]
        public string Ruta { get; set; }
        [Column("FechaEdicion")]
        public DateTime FechaEdicion { get; set; }

    }
}
