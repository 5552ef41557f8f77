/*
 * Four string columns with no Id. DetalleEventoVM keeps a list of these beside its EventoContenido
 * list, and TipoContenido is free text, not an enum.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class EventoContenidoExtra
    {
        [Column("UrlVideo")]
        public string UrlVideo { get; set; }
        [Column("ArchivoImagen")]
        public string ArchivoImagen { get; set; }
        [Column("NombreArchivoImagen")]
        public string NombreArchivoImagen { get; set; }
        [Column("TipoContenido")]
        public string TipoContenido { get; set; }
    }
}
