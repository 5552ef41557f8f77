/*
 * Forwards each IEventosBLL call unchanged to the IEventosDAL received at construction and returns
 * its result as is, adding no logic of its own.
 */
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.Q;

namespace PortalWeb.BLL
{
    public class EventosBLL : IEventosBLL
    {
        private readonly IEventosDAL _eventosDAL;

        public EventosBLL(IEventosDAL eventosDAL)
        {
            _eventosDAL = eventosDAL;
        }

        public IList<Evento> ObtenerPanelGeneral(string culture) => _eventosDAL.ObtenerPanelGeneral(culture);

        /// <summary>
        /// QEvento here, and QAgenda below, go over as the same instance the caller holds, so any
        /// value the data layer writes back into them is visible to the caller afterwards.
        /// </summary>
        public IList<Evento> GetEventosByParams(QEvento q) => _eventosDAL.GetEventosByParams(q);

        public Evento GetById(int id, string culture) => _eventosDAL.GetById(id, culture);

        public IList<EventoContenido> GetContenidoByEvento(int id) => _eventosDAL.GetContenidoByEvento(id);

        public IList<Agenda> GetAgendaByEvento(QAgenda qAgenda) => _eventosDAL.GetAgendaByEvento(qAgenda);

        public IList<Agenda> GetDetalleAgenda(int idAgenda, string culture) => _eventosDAL.GetDetalleAgenda(idAgenda, culture);

        public IList<EventoContenidoExtra> GetContenidoExtra(int idEdicionEvento) => _eventosDAL.GetContenidoExtra(idEdicionEvento);
    }
}
