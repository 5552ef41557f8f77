namespace PortalWeb.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// No constructor, so every list here may be null.
    /// </summary>
    public class DetalleProfesionalVM
    {
        public Profesional Profesional { get; set; }
        public IList<AreaPractica> AreasPracticas { get; set; }
        public IList<string> Idiomas { get; set; }
        public string RutaBaseImagenes { get; set; }
    }
}
