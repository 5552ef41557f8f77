/*
 * Holds the data for an awards panel. The constructor starts Premios as an empty list, so it is
 * never null unless a caller sets it.
 */
namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    public class PanelPremiosVM
    {
        public IList<Premios> Premios { get; set; }
        public Premios Premio { get; set; }
        public string RutaBaseImagenes { get; set; }
        public bool VerTodosVisible { get; set; }
        public bool VerPaginacion { get; set; }
        public string Identif { get; set; }

        public PanelPremiosVM()
        {
            this.Premios = new List<Premios>();
        }
    }
}
