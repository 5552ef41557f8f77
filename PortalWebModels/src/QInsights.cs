/*
 * Same filters as QEvento plus an int? Tipo. Enums.ObtenerTipoInsightPorNombre returns 0 on no
 * match, and null stays distinct from 0 here.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class QInsights : QPaginacion
    {
        public string Palabras { get; set; }
        public string Profesionales { get; set; }
        public int? AreaPractica { get; set; }
        public int? Tipo { get; set; }
        public string FechaDesde { get; set; }
        public string FechaHasta { get; set; }
        public string Culture { get; set; }
    }
}
