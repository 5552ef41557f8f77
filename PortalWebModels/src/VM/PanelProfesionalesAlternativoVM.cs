namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    /// <summary>
    /// Speakers of an event edition.
    /// </summary>
    public class PanelProfesionalesAlternativoVM
    {
        public IList<Profesional> items { get; set; }
        public string RutaBaseImagenes { get; set; }
    }
}
