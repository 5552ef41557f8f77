/*
 * Row type that pairs an int Id with two file name strings, each bound by ColumnAttribute to the
 * column of its own name.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class Archivo
    {
        [Column("NombreArchivo")]
        public string NombreArchivo { get; set; }
        [Column("NombreArchivoOriginal")]
        public string NombreArchivoOriginal { get; set; }
        [Column("Id")]
        public int Id { get; set; }
    }
}
