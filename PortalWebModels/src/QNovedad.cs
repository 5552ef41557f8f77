/*
 * Same filter fields as QEvento over QPaginacion. AreaPractica is int?, so null, meaning no area
 * given, stays distinct from 0.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class QNovedad : QPaginacion
    {
        public string Palabras { get; set; }
        public string Profesionales { get; set; }
        public int? AreaPractica{ get; set; }
        public string FechaDesde { get; set; }
        public string FechaHasta { get; set; }
        public string Culture { get; set; }
    }
}
