/*
 * Row type with an Id, an integer Parte, a Url and an Origen, each bound to its same-named column.
 * DetalleEventoVM holds a list of these.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class EventoContenido
    {
        [Column("Id")]
        public int Id { get; set; }
        [Column("Parte")]
        public int Parte { get; set; }
        [Column("Url")]
        public string Url { get; set; }
        [Column("Origen")]
        public string Origen { get; set; }
    }
}
