/*
 * Reads practice-area data for the portal through stored procedures. Each method creates its own
 * ConnectionFunctions, adds its input parameters, runs one procedure, and returns mapped rows, a
 * single row or a scalar, so no state carries over between calls. The search method also writes
 * the total row count and a derived page count back onto the query object it receives. Callers
 * therefore read paging totals from that object after the call returns.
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
	public class AreasPracticasDAL : IAreasPracticasDAL
	{
		public IList<Basic> ObtenerComboAreas(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// The culture string selects the language of the combo entries, and every row the
			// procedure returns is kept.
			return cn.Select<Basic>("SP_PortalWeb2023_AreasPracticas_GetCombo");
		}

		public IList<AreaPractica> GetAreasPracticasByProfesionalId(int id, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Id", id, System.Data.ParameterDirection.Input);
			cn.AddParam("Culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<AreaPractica>("SP_PortalWeb2023_AreasPracticas_GetByProfesionalId");
		}
		public IList<AreaPractica> Get(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<AreaPractica>("SP_PortalWeb2023_AreasPracticas_Get");
		}
		public string GetNombre(int id, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Id", id, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// Returns the procedure's single scalar value typed as string rather than a mapped row
			// list.
			return cn.SelectEscalar<string>("SP_PortalWeb2023_AreasPracticas_GetNameById");
		}
		public AreaPractica GetDetalleAreaPractica(int id, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Id", id, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// Only the first mapped row is kept, and when the procedure returns no rows the result
			// is the type's default value.
			return cn.Select<AreaPractica>("SP_PortalWeb2023_AreasPracticas_GetById").FirstOrDefault();
		}
		public IList<Basic> ObtenerComboAreasByPremios(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Basic>("SP_PortalWeb2023_AreasPracticas_GetComboByPremios");
		}

		public IList<Varios> ObtenerInternationalDesk(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Varios>("SP_PortalWeb2023_Varios_GetInternationalDesks");
		}

		/// <summary>
		/// Keywords, culture, page number and page size come from the query object, which is also
		/// changed by this method when it stores the totals.
		/// </summary>
		public IList<AreaPractica> ObtenerAreasPracticasByBusqueda(QAreaPractica qAreaPractica)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Palabras", qAreaPractica.Palabras, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", qAreaPractica.Culture, System.Data.ParameterDirection.Input);
			cn.AddParam("pageNumber", qAreaPractica.NroPag, System.Data.ParameterDirection.Input);
			cn.AddParam("pageSize", qAreaPractica.PageSize, System.Data.ParameterDirection.Input);			
			var lst = cn.Select<AreaPractica>("SP_PortalWeb2023_AreasPracticas_GetByBusqueda");
			// TotalCount is read from the same connection instance right after Select, so it
			// belongs to this search, and it is copied onto the query object for the caller.
			qAreaPractica.TotalCount = cn.TotalCount;
			// This is the ceiling of TotalCount / PageSize written as a truncation. With 10 per
			// page, 25 rows gives trunc(24/10 + 1) = trunc(3.4) = 3, 20 rows gives trunc(2.9) = 2,
			// and 0 rows gives trunc(0.9) = 0. PageSize must be positive for this to be a page
			// count.
			qAreaPractica.TotalPages = (int)Math.Truncate((cn.TotalCount - 1) / (double)qAreaPractica.PageSize + 1);
			return lst;
		}
		
		public IList<AreaPracticaItem> GetItemByArea(int idArea, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdArea", idArea, System.Data.ParameterDirection.Input);
			cn.AddParam("Culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<AreaPracticaItem>("SP_PortalWeb2023_AreasPracticas_GetItemsByArea");
		}
	}
}
