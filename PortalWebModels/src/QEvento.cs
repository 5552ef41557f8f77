/*
 * Filter fields added to the paging values of QPaginacion. FechaDesde and FechaHasta are strings,
 * so no date parsing happens here.
 */
namespace PortalWeb.Models
{
    public partial class QEvento : QPaginacion
    {
        public string Palabras { get; set; }
        public string Profesionales { get; set; }
        public int? AreaPractica { get; set; }
        public string FechaDesde { get; set; }
        public string FechaHasta { get; set; }
        public string Culture { get; set; }
    }
}
