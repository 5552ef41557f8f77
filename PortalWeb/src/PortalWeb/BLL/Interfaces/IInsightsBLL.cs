/*
 * Contract of InsightsBLL, mirroring IInsightsDAL member for member. Single-item lookups take an
 * id plus a culture, and the list search takes a QInsights.
 */
using PortalWeb.Models;

namespace PortalWeb.BLL.Interfaces
{
    public interface IInsightsBLL
    {
        IList<Insight> GetInsightsCarrusel(string culture);
        IList<Insight> GetInsightsByParams(QInsights q);
        Insight GetArticuloByID(int id, string culture);
        Insight GetDossierByID(int id, string culture);
        Insight GetCasoEstudioByID(int id, string culture);
        Archivo GetAdjuntoLanding(int idInsight, string culture);
        Archivo GetAdjuntoCasoEstudio(int idInsight, string culture);
    }
}
