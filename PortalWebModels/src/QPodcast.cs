/*
 * Unlike QEvento and QNovedad, Profesionales here is int? rather than a string. IdPodcast adds one
 * more optional int filter to the paging values.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class QPodcast : QPaginacion
    {
        public int? Profesionales { get; set; }
        public int? AreaPractica { get; set; }
        public string FechaDesde { get; set; }
        public string FechaHasta { get; set; }
        public string Culture { get; set; }
        public int? IdPodcast { get; set; }
        public string Palabras { get; set; }
    }
}
