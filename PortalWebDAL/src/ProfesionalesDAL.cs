/*
 * Reads lawyer-profile data through stored procedures. Every method builds its own
 * ConnectionFunctions, adds named input parameters and maps the result rows to Profesional or
 * Basic models. No connection or state is shared between calls, so the methods can be called in
 * any order. Most lookups take a related item's id plus a culture string, which goes to each
 * procedure as its 'culture' parameter. The paged search is the one method that also writes
 * results back into its argument.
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
	public class ProfesionalesDAL : IProfesionalesDAL
	{
		/// <summary>
		/// The names given to AddParam must match the procedure's parameter names. The same pattern
		/// repeats in the related-item lookups below, with only the id name and the procedure
		/// changing.
		/// </summary>
		public IList<Profesional> GetProfesionalesByArticulo(int idArticulo, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdArticulo", idArticulo, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Profesional>("SP_PortalWeb2023_Profesionales_GetByArticulo");
		}

		public IList<Profesional> GetProfesionalesByDossier(int idDossier, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdDossier", idDossier, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Profesional>("SP_PortalWeb2023_Profesionales_GetByDossier");
		}

		public IList<Profesional> GetProfesionalesByCasoEstudio(int idCasoEstudio, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdCasoEstudio", idCasoEstudio, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Profesional>("SP_PortalWeb2023_Profesionales_GetByCasoEstudio");
		}

		public IList<Profesional> GetProfesionalesByNovedad(int idNovedad, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdNovedad", idNovedad, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Profesional>("SP_PortalWeb2023_Profesionales_GetByNovedad");
		}

		public IList<Profesional> GetProfesionalesByArea(int idAreaPractica, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdAreaPractica", idAreaPractica, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Profesional>("SP_PortalWeb2023_Profesionales_GetByAreaPractica");
		}

		public IList<Profesional> GetProfesionalesByEdicionEvento(int idEdicionEvento, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdEdicionEvento", idEdicionEvento, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Profesional>("SP_PortalWeb2023_Profesionales_GetByEdicionEvento");
		}

		/// <summary>
		/// Returns a list despite the singular name, like the other lookups.
		/// </summary>
		public IList<Profesional> GetProfesionalByInternationalDesk(int idInternationalDesk, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdInternationalDesk", idInternationalDesk, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Profesional>("SP_PortalWeb2023_Profesionales_GetByInternationalDesk");
		}

		/// <summary>
		/// Besides returning the requested page, fills q.TotalCount and q.TotalPages, so callers
		/// read the paging data from q after the call.
		/// </summary>
		public IList<Profesional> GetProfesionalesByParams(QProfesionales q)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Palabras", q.Palabras, System.Data.ParameterDirection.Input);
			cn.AddParam("Idioma", q.Idioma, System.Data.ParameterDirection.Input);
			cn.AddParam("AreaPractica", q.AreaPractica, System.Data.ParameterDirection.Input);
			cn.AddParam("Posicion", q.Posicion, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", q.Culture, System.Data.ParameterDirection.Input);
			cn.AddParam("pageNumber", q.NroPag, System.Data.ParameterDirection.Input);
			cn.AddParam("PageSize", q.PageSize, System.Data.ParameterDirection.Input);
			var lst = cn.Select<Profesional>("SP_PortalWeb2023_Profesionales_GetByParams");
			// The count is read from cn only after Select has run on that same object.
			q.TotalCount = cn.TotalCount;
			// Gives the ceiling of TotalCount / PageSize for non-negative counts: 25 rows with
			// PageSize 10 gives 24 / 10 + 1 = 3.4, truncated to 3; 20 rows gives 2.9, so 2; 0 rows
			// gives -0.1 + 1 = 0.9, so 0 pages.
			q.TotalPages = (int)Math.Truncate((cn.TotalCount - 1) / (double)q.PageSize + 1);
			return lst;
		}

		public Profesional GetProfesionalById(int id, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Id", id, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// FirstOrDefault returns null when no row matches the id and culture.
			return cn.Select<Profesional>("SP_PortalWeb2023_Profesionales_GetById").FirstOrDefault();
		}

		public IList<string> GetIdiomasByProfesionalId(int id, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Id", id, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// Only the language names are kept.
			return cn.Select<Basic>("SP_PortalWeb2023_Idiomas_GetByProfesionalId").Select(i => i.Descripcion).ToList();
		}

		/// <summary>
		/// Unlike GetIdiomasByProfesionalId, keeps the whole Basic rows rather than only their
		/// Descripcion.
		/// </summary>
		public IList<Basic> GetIdiomas(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Basic>("SP_PortalWeb2023_Idiomas_GetCombo");
		}
	}
}
