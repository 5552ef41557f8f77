/*
 * Row type of an int Id and two strings, each bound by ColumnAttribute to its same-named column.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;
    public class Varios
    {
        [Column("Id")]
        public int Id { get; set; }
        [Column("Titulo")]
        public string Titulo { get; set; }
        [Column("Descripcion")]
        public string Descripcion { get; set; }
    }
}
