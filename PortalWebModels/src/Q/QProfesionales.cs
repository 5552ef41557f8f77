namespace PortalWeb.Models.Q
{
    /// <summary>
    /// Search of professionals; every filter may be null, meaning no filter. Posicion holds one of
    /// the position keys (partner, associated...).
    /// </summary>
    public class QProfesionales : QPaginacion
    {
        public string Palabras { get; set; }
        public int? Idioma { get; set; }
        public int? AreaPractica { get; set; }
        public string Posicion { get; set; }
        public string Culture { get; set; }
    }
}
