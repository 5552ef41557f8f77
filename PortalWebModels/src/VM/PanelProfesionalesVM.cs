/*
 * Holds a titled list of professionals and an image base path; the constructor starts the list
 * empty rather than null.
 */
namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    public class PanelProfesionalesVM
    {
        public IList<Profesional> Profesionales { get; set; }
        public string Titulo { get; set; }
        public string RutaBaseImagenes { get; set; }

        public PanelProfesionalesVM()
        {
            this.Profesionales = new List<Profesional>();
        }
    }
}
