/*
 * Reads insight content and records visitor activity through stored procedures, with each call
 * using a new ConnectionFunctions. Reads cover the carousel, single items by article, dossier or
 * case-study id, and a filtered, paged search that writes the total count and page count back onto
 * the QInsights filter. Landing pages and case studies have parallel methods to register a
 * visitor, get the title, get the attachment and record a download. In each of these, the same
 * idInsight argument is sent under the parameter name that procedure uses.
 */
#region

using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.Q;
using SQLDBConnection;
using System;
using System.Collections.Generic;
using System.Linq;


#endregion

namespace PortalWeb.DAL
{
	public class InsightsDAL : IInsightsDAL
	{
		public IList<Insight> GetInsightsCarrusel(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Insight>("SP_PortalWeb2023_Insights_GetCarrusel");
		}

		public IList<Insight> GetInsightsByParams(QInsights q)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("key", q.Palabras, System.Data.ParameterDirection.Input);
			cn.AddParam("profesionales", q.Profesionales, System.Data.ParameterDirection.Input);
			cn.AddParam("areaspracticas", q.AreaPractica, System.Data.ParameterDirection.Input);
			cn.AddParam("fechadesde", q.FechaDesde, System.Data.ParameterDirection.Input);
			cn.AddParam("fechahasta", q.FechaHasta, System.Data.ParameterDirection.Input);
			// This search also sends a tipo filter, which the event and news searches do not.
			cn.AddParam("tipo", q.Tipo, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", q.Culture, System.Data.ParameterDirection.Input);
			cn.AddParam("pageNumber", q.NroPag, System.Data.ParameterDirection.Input);
			cn.AddParam("PageSize", q.PageSize, System.Data.ParameterDirection.Input);
			var lst = cn.Select<Insight>("SP_PortalWeb2023_Insights_GetByParams");
			// The count is read from the same instance after Select, so it matches this search.
			q.TotalCount = cn.TotalCount;
			// This rounds up to whole pages. For example, 9 rows at 4 per page gives trunc(8/4 +
			// 1) = 3, and 8 rows gives trunc(2.75) = 2.
			q.TotalPages = (int)Math.Truncate((cn.TotalCount - 1) / (double)q.PageSize + 1);
			return lst;
		}

		public Insight GetArticuloByID(int id, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("id", id, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// The article, dossier and case-study lookups share the Insight result type and differ
			// only in the procedure they call. Each one keeps the first row or returns the
			// default.
			return cn.Select<Insight>("SP_PortalWeb2023_Insights_GetByArticleId").FirstOrDefault();
		}

		public Insight GetDossierByID(int id, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("id", id, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Insight>("SP_PortalWeb2023_Insights_GetByDossierId").FirstOrDefault();
		}

		public Insight GetCasoEstudioByID(int id, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("id", id, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Insight>("SP_PortalWeb2023_Insights_GetByCaseStudyId").FirstOrDefault();
		}

		public bool InsertRegistroLandingUser(int visitanteId, int idInsight, string culture)
		{
			var cn = new ConnectionFunctions();
			// Here idInsight is sent as Landing_id, while the other landing-page methods send it
			// as IdLanding, and each name has to match its own procedure's parameter.
			cn.AddParam("Landing_id", idInsight, System.Data.ParameterDirection.Input);
			cn.AddParam("VisitanteId", visitanteId, System.Data.ParameterDirection.Input);
			cn.AddParam("Cultura", culture, System.Data.ParameterDirection.Input);
			// Returns the bool that Insert reports for the new visitor registration.
			return cn.Insert("SP_PortalWeb2023_LandingPage_InsertUser");
		}

		public string GetTituloLandingByIdAndCulture(int idInsight, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdLanding", idInsight, System.Data.ParameterDirection.Input);
			cn.AddParam("Culture", culture, System.Data.ParameterDirection.Input);
			// Returns the title as the procedure's scalar string.
			return cn.SelectEscalar<string>("SP_PortalWeb2023_LandingPage_GetTituloLanding");
		}

		public bool InsertRegistroCasoEstudioUser(int visitanteId, int idInsight, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdCaso", idInsight, System.Data.ParameterDirection.Input);
			cn.AddParam("VisitanteId", visitanteId, System.Data.ParameterDirection.Input);
			cn.AddParam("Cultura", culture, System.Data.ParameterDirection.Input);
			// This mirrors InsertRegistroLandingUser, but sends the id as IdCaso to the case-study
			// procedure.
			return cn.Insert("SP_PortalWeb2023_CasosDeEstudio_InsertUser");
		}

		public string GetTituloCasoByIdAndCulture(int idInsight, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdCaso", idInsight, System.Data.ParameterDirection.Input);
			cn.AddParam("Culture", culture, System.Data.ParameterDirection.Input);
			return cn.SelectEscalar<string>("SP_PortalWeb2023_CasosDeEstudio_GetTituloCaso");
		}

		public Archivo GetAdjuntoLanding(int idInsight, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdLanding", idInsight, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// Only the first file row is kept, and an empty result gives the type's default.
			return cn.Select<Archivo>("SP_PortalWeb2023_LandingPage_GetNombreArchivo").FirstOrDefault();
		}

		public Archivo GetAdjuntoCasoEstudio(int idInsight, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdCaso", idInsight, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Archivo>("SP_PortalWeb2023_CasosDeEstudio_GetNombreArchivo").FirstOrDefault();
		}

		public int RegisterUserDownloadLanding(int idVisitante, int idInsight)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("VisitanteId", idVisitante, System.Data.ParameterDirection.Input);
			cn.AddParam("IdLanding", idInsight, System.Data.ParameterDirection.Input);
			// The integer from Update is returned unchanged, so callers interpret the count
			// themselves, whereas HiringRoomDAL.Update reduces it to a bool.
			return cn.Update("SP_PortalWeb2023_LandingPage_UpdateRegistroDescarga");
		}

		public int RegisterUserDownloadCasoEstudio(int idVisitante, int idInsight)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("VisitanteId", idVisitante, System.Data.ParameterDirection.Input);
			cn.AddParam("IdCaso", idInsight, System.Data.ParameterDirection.Input);
			// This is the case-study counterpart of the landing download record, with the id sent
			// as IdCaso.
			return cn.Update("SP_PortalWeb2023_CasosDeEstudio_UpdateRegistroDescarga");
		}
	}
}
