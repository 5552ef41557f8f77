/*
 * Serves the site's events section. Most actions are Ajax-only and render partial views from view
 * models that they fill through IEventosBLL. A typical action sets the culture on a query object
 * (QEvento or QAgenda), calls the business layer and sets display flags. If nothing comes back, or
 * an exception is logged through GrabarErrorLog, it returns empty content so the calling page can
 * leave that slot blank. Paged listings copy NroPag, TotalCount and TotalPages from the query
 * object into ViewBag after the business call. The detail and extra-content actions treat an event
 * as upcoming or past by comparing today with its end date, or its start date when there is no end
 * date.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using PortalWeb.BLL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.Q;
using PortalWeb.Models.VM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace PortalWeb.Controllers
{
    public class EventosController : BaseController
    {
        private IGeneralBLL _generalBLL;
        private IEventosBLL _eventosBLL;


        /// <summary>
        /// Configuration, logger and generalBLL go to BaseController, which supplies the
        /// _configuration, GetCultura, GetRutaBaseImagenes and GrabarErrorLog members the actions
        /// use.
        /// </summary>
        public EventosController(IConfiguration configuration, ILogger<EventosController> logger, IGeneralBLL generalBLL,IEventosBLL eventosBLL) : base(configuration, logger, generalBLL)
        {
            _generalBLL = generalBLL;
            _eventosBLL = eventosBLL;  
        }

        [AjaxOnly]
        public IActionResult PanelGeneral()
        {
            var panelBDEvento = new PanelEventoVM();

            try
            {
                panelBDEvento.VerTodosVisible = true;
                panelBDEvento.VerPaginacion = false;

                panelBDEvento.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                panelBDEvento.Titulo = Resources.RMenu.Eventos;
                panelBDEvento.items = _eventosBLL.ObtenerPanelGeneral(Thread.CurrentThread.CurrentCulture.Name);
                panelBDEvento.VerTodos.Href = "/events";

                if (panelBDEvento.items.Count == 0)
                    return Content("");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelEventoHome", panelBDEvento);
        }

        [AjaxOnly]
        public IActionResult ObtenerEventosRelPorProfesional(string idProfesional)
        {
            var panelBDEvento = new PanelEventoVM();

            try
            {
                if (idProfesional != null)
                {
                    QEvento qEvento = new();
                    qEvento.Culture = Thread.CurrentThread.CurrentCulture.Name;
                    qEvento.Profesionales = idProfesional;
                    qEvento.NroPag = 1;
                    qEvento.PageSize = 2;

                    panelBDEvento.VerTodosVisible = true;
                    panelBDEvento.VerPaginacion = false;
                    panelBDEvento.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                    panelBDEvento.Titulo = Resources.RMenu.Eventos;
                    panelBDEvento.Identif = "Eventos";

                    panelBDEvento.items = _eventosBLL.GetEventosByParams(qEvento);

                    panelBDEvento.VerTodos.Href = "/events";
                    // The see-all link carries the professional id as the hProfesional value,
                    // alongside the /events path.
                    panelBDEvento.VerTodos.Param = "hProfesional";
                    panelBDEvento.VerTodos.Value = idProfesional;
                }
                else
                    return Content("");

                if (panelBDEvento.items.Count == 0)
                    return Content("");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelEvento", panelBDEvento);
        }

        [AjaxOnly]
        public IActionResult ObtenerEventosRelPorArea(int idArea)
        {
            var panelBDEvento = new PanelEventoVM();

            try
            {
                QEvento qEvento = new();
                qEvento.AreaPractica = idArea;
                qEvento.NroPag = 1;
                qEvento.PageSize = 4;
                qEvento.Culture = GetCultura();

                panelBDEvento.items = _eventosBLL.GetEventosByParams(qEvento);

                // The emptiness check runs before the display properties are set, because an empty
                // result discards the view model anyway.
                if (panelBDEvento.items.Count == 0)
                    return Content("");

                panelBDEvento.VerTodosVisible = true;
                panelBDEvento.VerPaginacion = false;
                panelBDEvento.Titulo = Resources.RMenu.Eventos;
                panelBDEvento.Identif = "Eventos";
                panelBDEvento.VerTodos.Href = "/events";
                panelBDEvento.VerTodos.Param = "hAreas";
                panelBDEvento.VerTodos.Value = idArea.ToString();
                panelBDEvento.RutaBaseImagenes = GetRutaBaseImagenes();
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelEvento", panelBDEvento);
        }

        /// <summary>
        /// Vista que muestra todos los eventos
        /// </summary>
        public IActionResult Eventos()
        {
            try
            {
                ViewBag.Title = Resources.REvento.MetaTitulo;
                ViewBag.Description = Resources.REvento.DescripcionGeneral;

                return View();
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return View("_ErrorCargaVista");
            }
        }

        [AjaxOnly]
        public IActionResult Buscador()
        {
            var qEvento = new QEvento();

            return PartialView("_BuscadorEventos", qEvento);
        }

        [AjaxOnly]
        public IActionResult ObtenerEventosPorParams(QEvento qEvento)
        {
            var panelBDEvento = new PanelEventoVM();

            try
            {
                qEvento.Culture = Thread.CurrentThread.CurrentCulture.Name;
                qEvento.PageSize = 12;
                panelBDEvento.VerTodosVisible = false;
                panelBDEvento.VerPaginacion = true;
                panelBDEvento.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                panelBDEvento.Titulo = Resources.REvento.Eventos;
                panelBDEvento.items = _eventosBLL.GetEventosByParams(qEvento);
                panelBDEvento.Identif = "Params";

                // These are read from qEvento after GetEventosByParams, so the pager shows
                // whatever paging totals the query object holds once the call returns.
                ViewBag.CurrentPage = qEvento.NroPag;
                ViewBag.TotalCount = qEvento.TotalCount; 
                ViewBag.TotalPages = qEvento.TotalPages;


            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            // An empty result still renders the panel here, unlike ContenidoInicialEventos, which
            // returns empty content for zero items.
            return PartialView("_PanelEvento", panelBDEvento);
        }

        [AjaxOnly]
        public IActionResult ContenidoInicialEventos(QEvento qEvento)
        {
            var panelBDEvento = new PanelEventoVM();

            try
            {
                qEvento.Culture = Thread.CurrentThread.CurrentCulture.Name;
                qEvento.PageSize = 12;
                panelBDEvento.Titulo = Resources.REvento.Eventos;
                panelBDEvento.VerTodosVisible = false;
                panelBDEvento.VerPaginacion = true;
                panelBDEvento.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");

                panelBDEvento.items = _eventosBLL.GetEventosByParams(qEvento);

                ViewBag.CurrentPage = qEvento.NroPag;
                ViewBag.TotalCount = qEvento.TotalCount;
                ViewBag.TotalPages = qEvento.TotalPages;
                panelBDEvento.Identif = "Inicial";
                if (panelBDEvento.items.Count == 0)
                    return Content("");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelEvento", panelBDEvento);
        }


        /// <summary>
        /// Full detail page, not Ajax-only. The slug argument is not used in the lookup, which goes
        /// by id and the current culture.
        /// </summary>
        public IActionResult Detalle(int id, string slug)
        {
            var detalleEventoVM = new DetalleEventoVM();

            try
            {
                detalleEventoVM.Evento = _eventosBLL.GetById(id, GetCultura());

                if (detalleEventoVM.Evento == null)
                {
                    return Content("");
                }


                // Example: with FechaHasta null and FechaDesde equal to today, the event counts as
                // pending, so registration is shown and past content is not loaded. With
                // FechaHasta yesterday it is past, and Contenido is fetched.
                bool eventoPendiente = DateTime.Today <= (detalleEventoVM.Evento.FechaHasta ?? detalleEventoVM.Evento.FechaDesde);

                if (!eventoPendiente)
                {
                    detalleEventoVM.Contenido = _eventosBLL.GetContenidoByEvento(id);
                }

                // The view receives the registration flag through ViewBag, so it is true exactly
                // when the event is pending.
                ViewBag.Registrarse = eventoPendiente;


                detalleEventoVM.RutaBaseImagenes = GetRutaBaseImagenes();
                ViewBag.Title = detalleEventoVM.Evento.Titulo;
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }

            return View("DetalleEvento", detalleEventoVM);
        }

        [AjaxOnly]
        public IActionResult GetPanelAgenda(int idEdicionEvento)
        {
            var panelAgendaVM = new PanelAgendaVM();

            try
            {
                QAgenda qAgenda = new();
                qAgenda.IdEdicionEvento = idEdicionEvento;
                qAgenda.Cultura = GetCultura();

                panelAgendaVM.Agenda = _eventosBLL.GetAgendaByEvento(qAgenda).ToList();
                panelAgendaVM.Evento = _eventosBLL.GetById(idEdicionEvento, GetCultura());
                panelAgendaVM.RutaBase = GetRutaBaseImagenes();

                if (panelAgendaVM.Agenda.Count == 0)
                    return Content("");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelAgenda", panelAgendaVM);
        }

        [AjaxOnly]
        public IActionResult GetDetalleAgenda(int idAgenda)
        {
            var panelAgendaVM = new PanelAgendaVM();

            try
            {
                panelAgendaVM.Agenda = _eventosBLL.GetDetalleAgenda(idAgenda, GetCultura());

                if (panelAgendaVM.Agenda.Count == 0)
                    return Content("");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_DetalleAgenda", panelAgendaVM);
        }

        [AjaxOnly]
        public IActionResult GetContenidoExtra(int idEdicionEvento)
        {
            var detalleEventoVM = new DetalleEventoVM();

            try
            {
                detalleEventoVM.Evento = _eventosBLL.GetById(idEdicionEvento, GetCultura());

                if (detalleEventoVM.Evento == null)
                    return Content("");

                //Asigno el id de la edicion evento
                detalleEventoVM.Evento.Id = idEdicionEvento;
                detalleEventoVM.RutaBaseImagenes = GetRutaBaseImagenes();

                bool eventoPendiente = DateTime.Today <= (detalleEventoVM.Evento.FechaHasta ?? detalleEventoVM.Evento.FechaDesde);

                // An upcoming event shows only its footer image, so with no ImagenFooter there is
                // nothing to render. Past events skip this and load their ContenidoExtra list
                // instead.
                if (eventoPendiente)
                {
                    if (string.IsNullOrEmpty(detalleEventoVM.Evento.ImagenFooter))
                        return Content("");

                    return PartialView("_ContenidoExtraEvento", detalleEventoVM);

                }

                detalleEventoVM.ContenidoExtra = _eventosBLL.GetContenidoExtra(idEdicionEvento).ToList();

                if (detalleEventoVM.ContenidoExtra.Count == 0)
                    return Content("");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_ContenidoExtraEvento", detalleEventoVM);
        }
        [AjaxOnly]
        public IActionResult ObtenerComboRegistrarse(string identif)
        {
            var eventoBasicVM = new BasicVM();

            try
            {
                eventoBasicVM.iLista = new List<Basic>()
            {
            new Basic()
            {
                Id=1,
                Descripcion=Resources.REvento.Presencial
            },
            new Basic()
            {
                Id=2,
                Descripcion=Resources.REvento.Virtual
            },
            };
                eventoBasicVM.nombre = identif;
                eventoBasicVM.placeholder = Resources.REvento.Presencial;
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                // On failure the response status is set to 500 and a danger message is queued, but
                // the combo partial is still returned with whatever the view model holds.
                Response.StatusCode = 500;
                Danger("Error al obtener las opciones");
            }
            return PartialView("DDLBasicCombo", eventoBasicVM);
        }

        [AjaxOnly]
        public IActionResult ObtenerComboFechaAgenda(string identif, string search)
        {
            var eventoBasicVM = new BasicVM();

            try
            {
                //Obtengo las fechas de la agenda en un combo

                QAgenda qAgenda = new();
                // Convert.ToInt32 turns a null string into 0 and throws FormatException on
                // non-numeric text; that exception reaches the catch and gives a 500 response.
                qAgenda.IdEdicionEvento = Convert.ToInt32(search);
                qAgenda.Cultura = GetCultura();

                // The counter is captured by the Select lambda and increases once per projected
                // item, so labels come out as the day resource, then 1, 2, 3 and so on in the
                // order GetAgendaByEvento returns them, each followed by " | " and that entry's
                // FechaString.
                int contador = 1;

                //Get Items for the selector
                eventoBasicVM.iLista = _eventosBLL.GetAgendaByEvento(qAgenda).ToList()
                .Select(u => new Basic
                {
                    Id = u.Id,
                    Descripcion = Resources.RGlobal.Dia + " " + (contador++) + " | " + u.FechaString
                }).ToList();

                eventoBasicVM.nombre = identif;
                // With an empty agenda, FirstOrDefault yields null and reading Descripcion throws,
                // which ends in the catch with a 500 status.
                eventoBasicVM.placeholder = eventoBasicVM.iLista.FirstOrDefault().Descripcion;
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                Response.StatusCode = 500;
                Danger("Error al obtener las opciones");
            }
            return PartialView("DDLBasicCombo", eventoBasicVM);
        }

        [AjaxOnly]
        public IActionResult EventosParaBuscador(QEvento qEvento)
        {
            var panelEventoVM = new PanelEventoVM();

            try
            {
                qEvento.Culture = GetCultura();
                panelEventoVM.items = _eventosBLL.GetEventosByParams(qEvento);
                panelEventoVM.VerPaginacion = true;

                ViewBag.CurrentPage = qEvento.NroPag;
                ViewBag.TotalCount = qEvento.TotalCount;
                ViewBag.TotalPages = qEvento.TotalPages;

                if (panelEventoVM.items.Count == 0)
                    return Content("");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelEventosBuscador", panelEventoVM);

        }

        [AjaxOnly]
        public IActionResult ModalInscripcion(string formId, string formEventoID)
        {
            ViewBag.FormId = formId;
            ViewBag.FormEventoID = formEventoID;

            return PartialView("_ModalModalInscripcion");
        }


    }
}
