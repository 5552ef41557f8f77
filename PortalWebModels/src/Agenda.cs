/*
 * Plain row type whose six properties are each bound by ColumnAttribute to a column of the same
 * name. Unlike the other strings, FechaString is declared without a nullable marker.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public class Agenda
    {
        [Column("Id")]
        public int Id { get; set; }
        [Column("HoraString")]
        public string? HoraString { get; set; }
        [Column("Titulo")]
        public string? Titulo { get; set; }
        [Column("Contenido")]
        public string? Contenido { get; set; }
        [Column("Idioma")]
        public string? Idioma { get; set; }
        [Column("FechaString")]
        public string FechaString { get; set; }
    }
}
