/*
 * Four strings with no constructor. DetalleInsightsVM, DetalleAreaPracticaVM, DetalleEventoVM and
 * DetalleNovedadVM each create one up front.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public class Share
    {
        public string UrlDetalle { get; set; }
        public string Titulo { get; set; }
        public string UrlBase { get; set; }
        public string Copete { get; set; }
    }
}
