/*
 * Holds a Profesional list that the constructor starts empty, plus an image base path and a title,
 * both of which start null.
 */
namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    public class PanelLateralProfesionalesVM
    {
        public IList<Profesional> items { get; set; }
        public string RutaBaseImagenes { get; set; }
        public string Titulo { get; set; }
        public PanelLateralProfesionalesVM()
        {
            this.items = new List<Profesional>();
        }
    }
}
