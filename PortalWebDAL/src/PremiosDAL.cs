/*
 * Each method creates its own ConnectionFunctions and adds named input parameters, taken from a
 * QPremio (culture from its Cultura property) or from a plain argument. It then maps rows with
 * Select<T> using an SP_ name. The paginated and search methods also write TotalCount and
 * TotalPages back into the QPremio, so callers read the totals from the object they passed.
 */
#region

using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.Filters;
using SQLDBConnection;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace PortalWeb.DAL
{
	public class PremiosDAL : IPremiosDAL
	{
		public IList<Premios> GetPremiosByParams(QPremio q)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Areas", q.Areas, System.Data.ParameterDirection.Input);
			cn.AddParam("Year", q.Year, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", q.Cultura, System.Data.ParameterDirection.Input);
			return cn.Select<Premios>("SP_PortalWeb2023_Premios_GetByParams");
		}

		/// <summary>
		/// Same filters as GetPremiosByParams, plus the page parameters and the totals written
		/// back.
		/// </summary>
		public IList<Premios> GetPremiosByParamsPaginado(QPremio q)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Areas", q.Areas, System.Data.ParameterDirection.Input);
			cn.AddParam("Year", q.Year, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", q.Cultura, System.Data.ParameterDirection.Input);
			cn.AddParam("pageNumber", q.NroPag, System.Data.ParameterDirection.Input);
			cn.AddParam("PageSize", q.PageSize, System.Data.ParameterDirection.Input);
			var lst = cn.Select<Premios>("SP_PortalWeb2023_Premios_GetByParamsPaginado");
			q.TotalCount = cn.TotalCount;
			// Ceiling of TotalCount / PageSize. For example, 11 rows at 5 per page give 10/5+1 =
			// 3; 10 rows give 9/5+1 = 2.8, truncated to 2.
			q.TotalPages = (int)Math.Truncate((cn.TotalCount - 1) / (double)q.PageSize + 1);
			return lst;
		}

		public IList<Premios> GetPremiosByBusqueda(QPremio q)
		{
			var cn = new ConnectionFunctions();
			// Filters by Palabras alone; Areas and Year are not sent.
			cn.AddParam("Palabras", q.Palabras, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", q.Cultura, System.Data.ParameterDirection.Input);
			cn.AddParam("pageNumber", q.NroPag, System.Data.ParameterDirection.Input);
			cn.AddParam("PageSize", q.PageSize, System.Data.ParameterDirection.Input);
			var lst = cn.Select<Premios>("SP_PortalWeb2023_Premios_GetByBusqueda");
			q.TotalCount = cn.TotalCount;
			q.TotalPages = (int)Math.Truncate((cn.TotalCount - 1) / (double)q.PageSize + 1);
			return lst;
		}

		public Premios GetById(QPremio q)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Id", q.IdPremio, System.Data.ParameterDirection.Input);
			// Type is sent along with the id. FirstOrDefault gives null when nothing matches.
			cn.AddParam("Type", q.Type, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", q.Cultura, System.Data.ParameterDirection.Input);
			return cn.Select<Premios>("SP_PortalWeb2023_Premios_GetById").FirstOrDefault();
		}

		public IList<Basic> GetComboYearsByArea(int? idArea)
		{
			var cn = new ConnectionFunctions();
			// A null idArea is passed through as is; what it selects is left to the database side.
			cn.AddParam("IdArea", idArea, System.Data.ParameterDirection.Input);
			return cn.Select<Basic>("SP_PortalWeb2023_Premios_GetYearsByArea");
		}

		public IList<Premios> GetByDiversidad(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Premios>("SP_PortalWeb2023_Premios_GetByDiversidad");
		}
	}
}
