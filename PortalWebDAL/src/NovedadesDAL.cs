/*
 * Reads news items through stored procedures: a general panel by culture, a filtered and paged
 * search, and a single item by id. Each method uses a new ConnectionFunctions. The search writes
 * the total count and page count back onto the QNovedad it receives.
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
	public class NovedadesDAL : INovedadesDAL
	{

		public IList<Novedad> ObtenerPanelGeneral(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Novedad>("SP_PortalWeb2023_Novedad_GetPanelGeneral");
		}

		public IList<Novedad> GetNovedadesByParams(QNovedad q)
		{
			var cn = new ConnectionFunctions();
			// Keywords go out as key, and professionals, practice areas and the date range are
			// passed through exactly as they are held on the filter.
			cn.AddParam("key", q.Palabras, System.Data.ParameterDirection.Input);
			cn.AddParam("profesionales", q.Profesionales, System.Data.ParameterDirection.Input);
			cn.AddParam("areaspracticas", q.AreaPractica, System.Data.ParameterDirection.Input);
			cn.AddParam("fechadesde", q.FechaDesde, System.Data.ParameterDirection.Input);
			cn.AddParam("fechahasta", q.FechaHasta, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", q.Culture, System.Data.ParameterDirection.Input);
			cn.AddParam("pageNumber", q.NroPag, System.Data.ParameterDirection.Input);
			cn.AddParam("PageSize", q.PageSize, System.Data.ParameterDirection.Input);
			var lst = cn.Select<Novedad>("SP_PortalWeb2023_Novedad_GetByParams");
			// The count is read from the same instance after Select, so it matches this search.
			q.TotalCount = cn.TotalCount;
			// This uses the same round-up division as the other searches. For example, 11 rows at
			// 5 per page gives trunc(10/5 + 1) = 3.
			q.TotalPages = (int)Math.Truncate((cn.TotalCount - 1) / (double)q.PageSize + 1);
			return lst;
		}

		public Novedad GetNovedad(int id, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Id", id, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// Only the first row is returned, or the type's default when no item matches the id.
			return cn.Select<Novedad>("SP_PortalWeb2023_Novedad_GetById").FirstOrDefault();
		}
	}
}
