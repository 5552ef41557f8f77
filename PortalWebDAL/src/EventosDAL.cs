/*
 * Reads event data for the portal through stored procedures, with each method building its own
 * ConnectionFunctions, adding input parameters and mapping the result rows. The search method
 * passes a QEvento filter's keywords, professionals, practice areas, date range, culture and
 * paging to the procedure. It then writes the total count and page count back onto that filter.
 * The other methods fetch a single event and, for an edition id, its content, extra content and
 * agenda rows.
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
	public class EventosDAL : IEventosDAL
	{

		public IList<Evento> ObtenerPanelGeneral(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Evento>("SP_PortalWeb2023_Evento_GetPanelGeneral");
		}

		public IList<Evento> GetEventosByParams(QEvento q)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("key", q.Palabras, System.Data.ParameterDirection.Input);
			cn.AddParam("profesionales", q.Profesionales, System.Data.ParameterDirection.Input);
			cn.AddParam("areaspracticas", q.AreaPractica, System.Data.ParameterDirection.Input);
			cn.AddParam("fechadesde", q.FechaDesde, System.Data.ParameterDirection.Input);
			cn.AddParam("fechahasta", q.FechaHasta, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", q.Culture, System.Data.ParameterDirection.Input);
			cn.AddParam("pageNumber", q.NroPag, System.Data.ParameterDirection.Input);
			cn.AddParam("PageSize", q.PageSize, System.Data.ParameterDirection.Input);
			// Parameters must all be added before Select runs, since the procedure is called with
			// whatever has been added on this instance.
			var lst = cn.Select<Evento>("SP_PortalWeb2023_Evento_GetByParams");
			// TotalCount is taken from this same instance after Select, so it describes this
			// search.
			q.TotalCount = cn.TotalCount;
			// This divides and rounds up to whole pages. For example, 31 rows at 10 per page gives
			// trunc(30/10 + 1) = 4, and zero rows gives 0.
			q.TotalPages = (int)Math.Truncate((cn.TotalCount - 1) / (double)q.PageSize + 1);									
			return lst;
		}

		public Evento GetById(int id, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			cn.AddParam("id", id, System.Data.ParameterDirection.Input);
			// The result is the first row, or the type's default when no event matches.
			return cn.Select<Evento>("SP_PortalWeb2023_Evento_GetById").FirstOrDefault();
		}
		public IList<EventoContenido> GetContenidoByEvento(int id)
		{
			var cn = new ConnectionFunctions();
			// The id argument is sent under the name IdEventoEdicion, so it must be the value that
			// procedure expects under that name.
			cn.AddParam("IdEventoEdicion", id, System.Data.ParameterDirection.Input);
			return cn.Select<EventoContenido>("SP_PortalWeb2023_Evento_GetContenidoByEventoEdicion");
		}
		public IList<Agenda> GetAgendaByEvento(Models.Q.QAgenda qAgenda)
		{
			var cn = new ConnectionFunctions();
			// Only IdEdicionEvento and Cultura are read from the QAgenda filter.
			cn.AddParam("IdEdicionEvento", qAgenda.IdEdicionEvento, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", qAgenda.Cultura, System.Data.ParameterDirection.Input);
			return cn.Select<Agenda>("SP_PortalWeb2023_Evento_GetPanelAgenda");
		}
		public IList<Agenda> GetDetalleAgenda(int idAgenda, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Id", idAgenda, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// Although it is looked up by a single agenda id, the method returns every row the
			// procedure produces as a list.
			return cn.Select<Agenda>("SP_PortalWeb2023_Evento_GetDetalleAgenda");
		}
		public IList<EventoContenidoExtra> GetContenidoExtra(int idEdicionEvento)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdEdicionEvento", idEdicionEvento, System.Data.ParameterDirection.Input);
			return cn.Select<EventoContenidoExtra>("SP_PortalWeb2023_Evento_GetContenidoExtra");
		}
	}
}
