/*
 * Holds one Evento with its EventoContenido and EventoContenidoExtra lists. Only share is created
 * in the constructor, so Evento and both lists start null.
 */
namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    public class DetalleEventoVM
    {
        public Evento Evento { get; set; }
        public IList<EventoContenido> Contenido { get; set; }
        public IList<EventoContenidoExtra> ContenidoExtra { get; set; }
        public Share share { get; set; }
        public string Aux { get; set; }
        public string RutaBaseImagenes { get; set; }
        public DetalleEventoVM()
        {
            this.share = new Share();
        }
    }
}
