/*
 * Search criteria for practice areas: keywords and culture, plus the members of QPaginacion.
 */
namespace PortalWeb.Models.Q
{
    public class QAreaPractica : QPaginacion
    {
        public string Palabras { get; set; }
        public string Culture { get; set; }
    }
}
