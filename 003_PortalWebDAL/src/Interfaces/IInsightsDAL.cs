using PortalWeb.Models;

namespace PortalWeb.DAL.Interfaces
{
	public interface IInsightsDAL
	{
		IList<Insight> GetInsightsCarrusel(string culture);
		IList<Insight> GetInsightsByParams(QInsights q);
		Insight GetArticuloByID(int id, string culture);
		Insight GetDossierByID(int id, string culture);
		Insight GetCasoEstudioByID(int id, string culture);
		bool InsertRegistroLandingUser(int visitanteId, int idInsight, string culture);
		string GetTituloLandingByIdAndCulture(int idInsight, string culture);
		bool InsertRegistroCasoEstudioUser(int visitanteId, int idInsight, string culture);
		string GetTituloCasoByIdAndCulture(int idInsight, string culture);
		Archivo GetAdjuntoLanding(int idInsight, string culture);
		Archivo GetAdjuntoCasoEstudio(int idInsight, string culture);
		int RegisterUserDownloadLanding(int idVisitante, int idInsight);
		int RegisterUserDownloadCasoEstudio(int idVisitante, int idInsight);
	}
}
