/*
 * Forwards every IInsightsBLL call to the injected IInsightsDAL one to one: same member name, same
 * arguments, result returned untouched. There is no validation or caching, so data-layer failures
 * surface here unchanged.
 */
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;

namespace PortalWeb.BLL
{
    public class InsightsBLL : IInsightsBLL
    {
        private readonly IInsightsDAL _insightsDAL;

        public InsightsBLL(IInsightsDAL insightsDAL)
        {
            _insightsDAL = insightsDAL;
        }

        public IList<Insight> GetInsightsCarrusel(string culture) => _insightsDAL.GetInsightsCarrusel(culture);

        /// <summary>
        /// q goes over as the same object, so values the data layer stores on it are seen by the
        /// caller afterwards.
        /// </summary>
        public IList<Insight> GetInsightsByParams(QInsights q) => _insightsDAL.GetInsightsByParams(q);

        public Insight GetArticuloByID(int id, string culture) => _insightsDAL.GetArticuloByID(id, culture);

        public Insight GetDossierByID(int id, string culture) => _insightsDAL.GetDossierByID(id, culture);

        public Insight GetCasoEstudioByID(int id, string culture) => _insightsDAL.GetCasoEstudioByID(id, culture);

        public Archivo GetAdjuntoLanding(int idInsight, string culture) => _insightsDAL.GetAdjuntoLanding(idInsight, culture);

        public Archivo GetAdjuntoCasoEstudio(int idInsight, string culture) => _insightsDAL.GetAdjuntoCasoEstudio(idInsight, culture);
    }
}
