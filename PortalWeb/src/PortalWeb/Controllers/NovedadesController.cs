/*
 * Serves the news section: the list page, a search form, a detail page and several AJAX partial
 * panels. Each panel action fills a PanelNovedadVM with display flags, a title, an image base path
 * and items from INovedadesBLL, then renders a shared partial view. The query object sent to the
 * BLL carries the current culture, and the paging actions read TotalCount and TotalPages back from
 * that same object after the call. Apart from the list and detail pages, errors are logged and
 * answered with an empty body. Most panel actions also answer with an empty body when no items
 * come back.
 */
using Microsoft.AspNetCore.Mvc;
using PortalWeb.BLL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.VM;


using System.Text.Json;
using System.Threading;

namespace PortalWeb.Controllers
{
    public class NovedadesController : BaseController
    {
        private IGeneralBLL _generalBLL;
        private INovedadesBLL _novedadesBLL;
        /// <summary>
        /// Configuration, logger and generalBLL also go to the base class, which supplies
        /// _configuration and the logging helpers used below.
        /// </summary>
        public NovedadesController(Microsoft.Extensions.Configuration.IConfiguration configuration,
                                    Microsoft.Extensions.Logging.ILogger<NovedadesController> logger,
            IGeneralBLL generalBLL,
            INovedadesBLL novedadesBLL) : base(configuration, logger, generalBLL)
        {
            _generalBLL = generalBLL;
            _novedadesBLL = novedadesBLL;
        }
        /// <summary>
        /// Builds the home news panel with a "see all" link and no paging, using the current thread
        /// culture's name.
        /// </summary>
        [AjaxOnly]
        public IActionResult PanelGeneral()
        {
           
            var model = new PanelNovedadVM();
            ViewBag.EsHome = true;
            try
            {
                model.VerTodosVisible = true;
                model.VerPaginacion = false;
                model.RutaBaseImagenes = _configuration.GetValue<string>($"AppSettings:DIR_REPOSITORIO_URL");
                model.Titulo = Resources.RMenu.Novedades;
                model.items = _novedadesBLL.ObtenerPanelGeneral(Thread.CurrentThread.CurrentCulture.Name);
                ViewBag.EsHome = true;
                // An empty list gives an empty body instead of an empty panel.
                if (model.items.Count == 0)
                    return Content("");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
   
            return PartialView("_PanelNovedad",model);    
        }

        /// <summary>
        /// Related-news panel for one professional: the first page of four items, plus a "see all"
        /// link that passes the professional id as hProfesional.
        /// </summary>
        [AjaxOnly]
        public IActionResult ObtenerNovedadesRelPorProfesional(string idProfesional)
        {
            var model = new PanelNovedadVM();
            try
            {
                // A null id returns an empty body without calling the BLL. An empty string is not
                // null, so it still reaches the query.
                if (idProfesional != null)
                {
                    var q = new QNovedad();
                    q.Culture = Thread.CurrentThread.CurrentCulture.Name;
                    q.Profesionales = idProfesional;

                    q.NroPag = 1;
                    q.PageSize = 4;
                    model.VerTodosVisible = true;
                    model.VerPaginacion = false;
                    model.RutaBaseImagenes = _configuration.GetValue<string>($"AppSettings:DIR_REPOSITORIO_URL");
                    model.Titulo = Resources.RMenu.Novedades;
                    model.Identif = "Novedades";
                    model.items = _novedadesBLL.GetNovedadesByParams(q);
                    model.VerTodos.Href = "/novedades-y-eventos";
                    model.VerTodos.Param = "hProfesional";
                    model.VerTodos.Value = idProfesional;
                }
                else {
                    return Content("");
                }            
                if (model.items.Count == 0)
                    return Content("");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelNovedad", model);
        }

        /// <summary>
        /// Full news page with no model; only the page title and description are set here. On
        /// failure the error is logged and _ErrorCargaVista is shown.
        /// </summary>
        public IActionResult Novedades()
        {
            try
            {
                ViewBag.Title = Resources.RNovedades.MetaTitulo;
                ViewBag.Description = Resources.RNovedades.DescripcionGeneral;
                return View();
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return View("_ErrorCargaVista");
            }
        }

        /// <summary>
        /// Gives the search partial a blank query as its form model.
        /// </summary>
        public IActionResult Buscador()
        {         
            var model = new QNovedad();
            return PartialView("_BuscadorNovedad", model);
        }

        /// <summary>
        /// The query is bound from the request, but Culture and PageSize are always replaced, so a
        /// client-sent page size is ignored. NroPag is used as sent, and an empty result still
        /// renders the panel.
        /// </summary>
        [AjaxOnly]
        public IActionResult ObtenerNovedadesPorParams(QNovedad qNovedad)
        {
            var model = new PanelNovedadVM();
            try
            {
                qNovedad.Culture = Thread.CurrentThread.CurrentCulture.Name;
                qNovedad.PageSize = 12;
                model.VerTodosVisible = false;
                model.VerPaginacion = true;
                model.RutaBaseImagenes = _configuration.GetValue<string>($"AppSettings:DIR_REPOSITORIO_URL");
                model.Titulo = Resources.RNovedades.Novedades;
                model.items = _novedadesBLL.GetNovedadesByParams(qNovedad);
                // Read after the BLL call, so these paging values are whatever that call left on
                // the query.
                ViewBag.CurrentPage = qNovedad.NroPag;
                ViewBag.TotalCount = qNovedad.TotalCount;
                ViewBag.TotalPages = qNovedad.TotalPages;
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelNovedad",model);
        }

        /// <summary>
        /// Initial paged content, like the search action, but page 0 is normalized and an empty
        /// result returns an empty body.
        /// </summary>
        [AjaxOnly]
        public IActionResult ContenidoInicialNovedades(QNovedad q)
        {
            var model = new PanelNovedadVM();
            try
            {
                q.Culture = Thread.CurrentThread.CurrentCulture.Name;
                // An unbound page (0) becomes 1, while page 3 stays 3. With PageSize 12, page 3
                // asks for items 25 to 36.
                q.NroPag = q.NroPag == 0 ? 1 : q.NroPag;
                q.PageSize = 12;
                model.Titulo = Resources.RNovedades.Novedades;
                model.VerTodosVisible = false;
                model.VerPaginacion = true;
                model.RutaBaseImagenes = _configuration.GetValue<string>($"AppSettings:DIR_REPOSITORIO_URL");
                model.items = _novedadesBLL.GetNovedadesByParams(q);
                model.Identif = "Inicial";
                if (model.items.Count == 0)
                    return Content("");
                // Set only after the empty check, so an empty result carries no paging data.
                ViewBag.CurrentPage = q.NroPag;
                ViewBag.TotalCount = q.TotalCount;
                ViewBag.TotalPages = q.TotalPages;
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelNovedad" , model);
        }

        /// <summary>
        /// Detail page for one news item. It is looked up by id only; the slug is used just to
        /// build the share path.
        /// </summary>
        public IActionResult DetalleNovedad(int id, string slug)
        {

            var model = new DetalleNovedadVM();
            try
            {
                model.Novedad = _novedadesBLL.GetNovedad(id, GetCultura());
                // A missing item is logged at info level with the id and shows the error view
                // instead of an empty body.
                if (model.Novedad == null)
                {
                    GrabarInfoLog("No hay datos para ID: " + id.ToString() + "- Controller: Novedad - Action: GetDetalleNovedad");
                    return View("_ErrorCargaVista");
                }

                // Falls back to Titulo only when MetaTitle is null, so an empty MetaTitle is kept
                // as is.
                ViewBag.Title = model.Novedad.MetaTitle ?? model.Novedad.Titulo;
                // When MetaDescription is null, empty or whitespace, the HTML-stripped Copete is
                // used instead. Either value gets tordevikTitle appended.
                ViewBag.Description = String.IsNullOrWhiteSpace(model.Novedad.MetaDescription) ? Tools.GenerarStringByHtml(model.Novedad.Copete) + tordevikTitle : Tools.GenerarStringByHtml(model.Novedad.MetaDescription) + tordevikTitle;

                // The share path is the news route (novedad/) with the slug and id as given, so a
                // shared link opens this page.
                model.share.UrlDetalle = $"novedad/{slug}-{id}";
                // Title and stripped Copete are URL-encoded so they can go into share query
                // strings.
                model.share.Titulo = System.Net.WebUtility.UrlEncode(model.Novedad.Titulo);
                model.share.UrlBase = baseUrl;
                model.share.Copete = System.Net.WebUtility.UrlEncode(Tools.GenerarStringByHtml(model.Novedad.Copete));
            }
            catch (Exception ex)
            {
                // Unlike the missing-item case, an exception returns an empty body rather than the
                // error view.
                GrabarErrorLog(ex);
                return Content("");
            }
            return View("DetalleNovedad", model);
        }

        /// <summary>
        /// Related-news panel for a practice area: first page, four items, with "see all" passing
        /// the id as hAreas.
        /// </summary>
        [AjaxOnly]
        public IActionResult ObtenerNovedadesRelPorArea(int? idArea)
        {
            var model = new PanelNovedadVM();
            try
            {
                model.VerTodosVisible = true;
                model.VerPaginacion = false;
                model.VerTodos.Href = "/novedades-y-eventos";
                model.VerTodos.Param = "hAreas";
                // A null idArea gives an empty string here, because an empty Nullable<int> formats
                // as "". The null also goes through unchanged as AreaPractica.
                model.VerTodos.Value = idArea.ToString();
           
                model.Titulo = Resources.RNovedades.Novedades;
                model.Identif = "Novedades";
                model.RutaBaseImagenes = GetRutaBaseImagenes();
                QNovedad q = new QNovedad();
                q.PageSize = 4;
                q.NroPag = 1;
                q.AreaPractica = idArea;
                q.Culture = GetCultura();
                // No empty check follows, so this panel renders even with no items.
                model.items = _novedadesBLL.GetNovedadesByParams(q);
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelNovedad", model);
        }

        /// <summary>
        /// Results for the search partial. Only Culture is overridden, so NroPag and PageSize are
        /// used as the client bound them.
        /// </summary>
        [AjaxOnly]
        public IActionResult NovedadesParaBuscador(QNovedad qNovedad)
        {
            var model = new PanelNovedadVM();     
            try
            {
                qNovedad.Culture = GetCultura();
                model.items = _novedadesBLL.GetNovedadesByParams(qNovedad);
                model.VerPaginacion = true;
                ViewBag.CurrentPage = qNovedad.NroPag;
                ViewBag.TotalCount = qNovedad.TotalCount;
                ViewBag.TotalPages = qNovedad.TotalPages;
                if (model.items.Count == 0)
                    return Content("");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            // Uses the search-specific partial, not _PanelNovedad.
            return PartialView("_PanelNovedadesBuscador", model);
        }
    }
}
