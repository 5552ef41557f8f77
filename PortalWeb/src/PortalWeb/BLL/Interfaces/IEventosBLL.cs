/*
 * Contract implemented by EventosBLL, whose members mirror IEventosDAL one to one.
 * GetContenidoByEvento and GetContenidoExtra take only an id, with no culture.
 */
using PortalWeb.Models;
using PortalWeb.Models.Q;

namespace PortalWeb.BLL.Interfaces
{
    public interface IEventosBLL
    {
        IList<Evento> ObtenerPanelGeneral(string culture);
        IList<Evento> GetEventosByParams(QEvento q);
        Evento GetById(int id, string culture);
        IList<EventoContenido> GetContenidoByEvento(int id);
        IList<Agenda> GetAgendaByEvento(QAgenda qAgenda);
        IList<Agenda> GetDetalleAgenda(int idAgenda, string culture);
        IList<EventoContenidoExtra> GetContenidoExtra(int idEdicionEvento);
    }
}
