/*
 * Serves the insights section (articles, dossiers and case studies) by building view models from
 * IInsightsBLL queries and rendering them as Razor views or partials. The full-page actions (the
 * landing page and the three detail pages) show the "_ErrorCargaVista" view when something fails.
 * The AjaxOnly actions return small partial panels, and most of them answer with an empty
 * Content("") when the query finds nothing or throws, so the page can simply leave that block out.
 * Every list query sends the current culture name, so results follow the request's language. The
 * image base path comes from the "AppSettings:DIR_REPOSITORIO_URL" setting.
 */
using Microsoft.AspNetCore.Mvc;
using PortalWeb.Models;
using PortalWeb.Models.VM;
using PortalWeb.BLL.Interfaces;

namespace PortalWeb.Controllers
{
    public class InsightsController : BaseController
    {
        /// <summary>
        /// Business-layer services injected per request; _generalBLL is also handed to
        /// BaseController through the base constructor call.
        /// </summary>
        private IGeneralBLL _generalBLL;
        private IInsightsBLL _insightsBLL;
        private ITools _tools;

        public InsightsController(IConfiguration configuration, ILogger<InsightsController> logger, IGeneralBLL generalBLL, IInsightsBLL insightsBLL, ITools tools) : base(configuration, logger, generalBLL)
        {
            _generalBLL = generalBLL;
            _insightsBLL = insightsBLL;
            _tools = tools;
        }

        /// <summary>
        /// Returns the carousel partial, or an empty body when there are no items so the caller
        /// renders nothing. Any exception is logged and gives the same empty body.
        /// </summary>
        [AjaxOnly]
        public IActionResult CarruselInsights()
        {
            var vm = new CarruselInsightsVM();
            try
            {
                vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                vm.VerTodosVisible = true;
                vm.items = _insightsBLL.GetInsightsCarrusel(Thread.CurrentThread.CurrentCulture.Name);
                // If GetInsightsCarrusel returns null, this Count access throws, and the catch
                // turns that into the same empty response.
                if (vm.items.Count==0)
                {
                    return Content("");
                }
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }

            return PartialView("_CarruselInsights", vm);
        }

        /// <summary>
        /// Landing page with a title and meta description taken from resources; the insight lists
        /// on it are filled by the AjaxOnly actions below.
        /// </summary>
        public IActionResult Insights()
        {
            try
            {
                ViewBag.Title = Resources.RInsights.MetaTitulo;
                ViewBag.Description = Resources.RInsights.DescripcionGeneral;
                return View();
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return View("_ErrorCargaVista");
            }
        }

        /// <summary>
        /// Sends a blank QInsights so the search form partial starts with no filters.
        /// </summary>
        [AjaxOnly]
        public IActionResult Buscador()
        {
            var vm = new QInsights();
            return PartialView("_BuscadorInsights", vm);
        }

        /// <summary>
        /// Loads the first page of one insight type for a home panel. The panel links to the full
        /// listing instead of paging.
        /// </summary>
        [AjaxOnly]
        public IActionResult ContenidoInicialInsights(int tipoInsight)
        {
            var vm = new PanelInsightsVM();
            try
            {
                // Fixed to page 1 with 4 items; the "see all" link carries on from there.
                var queryParam = new QInsights();
                queryParam.Culture = Thread.CurrentThread.CurrentCulture.Name;
                queryParam.Tipo = tipoInsight;
                queryParam.NroPag = 1;
                queryParam.PageSize = 4;
                //defino el "Ver todos"
                vm.VerTodosVisible = true;
                vm.VerPaginacion = false;
                vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                // The TipoInsight values match the type ids offered in ObtenerComboTipo. Any other
                // value gets the generic title and leaves Identif unset.
                switch (tipoInsight)
                {
                    case (int)Enums.TipoInsight.Articulo:
                        vm.Titulo = Resources.RInsights.Articulos;
                        vm.Identif = "Articulo";
                        break;
                    case (int)Enums.TipoInsight.Dossier:
                        vm.Titulo = Resources.RInsights.Dossiers;
                        vm.Identif = "Dossier";
                        break;
                    case (int)Enums.TipoInsight.CasoEstudio:
                        vm.Titulo = Resources.RInsights.Casos;
                        vm.Identif = "CasoEstudio";
                        break;
                    default:
                        vm.Titulo = Resources.RMenu.Insights;
                        break;
                }
                // The link targets /publicaciones with hTipo set to the requested type. For
                // example, tipoInsight 2 gives Param "hTipo" and Value "2", which the listing page
                // can use as its initial filter.
                vm.VerTodos.Href = "/publicaciones";
                vm.VerTodos.Param = "hTipo";
                vm.VerTodos.Value = tipoInsight.ToString();
                vm.items = _insightsBLL.GetInsightsByParams(queryParam);
                if (vm.items.Count == 0)
                {
                    return Content("");
                }

            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }

            return PartialView("_PanelInsights", vm);
        }

        /// <summary>
        /// Paged listing driven by the client's QInsights. Unlike the panel actions, it still
        /// renders the partial when no items come back, so the pager view shows an empty page.
        /// </summary>
        [AjaxOnly]
        public IActionResult ObtenerInsightsPorParams(QInsights qInsights)
        {
            var vm = new PanelInsightsVM();
            try
            {
                // The culture from the request thread overrides any Culture value posted by the
                // client.
                qInsights.Culture = Thread.CurrentThread.CurrentCulture.Name;
                vm.VerTodosVisible = false;
                vm.VerPaginacion = true;
                vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                // Only the title depends on the type; Identif is not set on this path.
                switch (qInsights.Tipo)
                {
                    case (int)Enums.TipoInsight.Articulo:
                        vm.Titulo = Resources.RInsights.Articulos;
                        break;
                    case (int)Enums.TipoInsight.Dossier:
                        vm.Titulo = Resources.RInsights.Dossiers;
                        break;
                    case (int)Enums.TipoInsight.CasoEstudio:
                        vm.Titulo = Resources.RInsights.Casos;
                        break;
                    default:
                        vm.Titulo = Resources.RMenu.Insights;
                        break;
                }
                vm.items = _insightsBLL.GetInsightsByParams(qInsights);
                // TotalCount and TotalPages are read only after GetInsightsByParams has run, so
                // the pager shows whatever that call left on qInsights.
                ViewBag.CurrentPage = qInsights.NroPag;
                ViewBag.TotalCount = qInsights.TotalCount;
                ViewBag.TotalPages = qInsights.TotalPages;
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }

            return PartialView("_PanelInsights", vm);
        }

        /// <summary>
        /// Builds the type dropdown from a fixed list of the three TipoInsight values, in the same
        /// order as the switch cases above. identif becomes the control's name so the client can
        /// bind it.
        /// </summary>
        [AjaxOnly]
        public IActionResult ObtenerComboTipo(string identif)
        {
            var vm = new BasicVM();
            try
            {

                vm.iLista = new List<Basic>
                {
                    new Basic()
                    {
                        Id = (int)Enums.TipoInsight.Articulo,
                        Descripcion = Resources.RGlobal.Articulo
                    },
                    new Basic()
                    {
                        Id = (int)Enums.TipoInsight.Dossier,
                        Descripcion = Resources.RGlobal.Dossier
                    },
                    new Basic()
                    {
                        Id = (int)Enums.TipoInsight.CasoEstudio,
                        Descripcion = Resources.RGlobal.CasoEstudio
                    }
                };
                vm.nombre = identif;
                vm.placeholder = Resources.RGlobal.Tipo;

            }
            catch (Exception ex)
            {
                // On failure the partial is still returned, with status 500 and a danger message,
                // so the client can show the error inside the combo area.
                GrabarErrorLog(ex);
                Response.StatusCode = 500;
                Danger("Error al obtener las opciones");
            }

            return PartialView("DDLBasicCombo", vm);
        }

        /// <summary>
        /// Panel of "other insights" for a practice area, filtered by a type name that
        /// Enums.ObtenerTipoInsightPorNombre turns into a type id.
        /// </summary>
        [AjaxOnly]
        public IActionResult ObtenerInsightsRelPorArea(string tipoInsight, string idArea)
        {
            var vm = new PanelInsightsVM();
            try
            {
                // A null idArea returns an empty body. An empty string gets past this check but
                // skips the area filter below.
                if (idArea != null)
                {
                    var queryParam = new QInsights();
                    queryParam.Culture = Thread.CurrentThread.CurrentCulture.Name;
                    queryParam.Tipo = Enums.ObtenerTipoInsightPorNombre(tipoInsight);
                    if (!string.IsNullOrEmpty(idArea))
                    {
                        // Only the first id of a comma-separated list is used: "7,12" becomes "7".
                        // A non-numeric value makes Int32.Parse throw, and the catch returns an
                        // empty body.
                        idArea = idArea.Split(",").FirstOrDefault();
                        queryParam.AreaPractica = Int32.Parse(idArea);
                    }
                    queryParam.NroPag = 1;
                    queryParam.PageSize = 4;

                    vm.VerTodosVisible = true;
                    vm.VerPaginacion = false;
                    vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");

                    vm.Titulo = Resources.RInsights.Otros;
                    vm.Identif = "Insights";
                    vm.items = _insightsBLL.GetInsightsByParams(queryParam);
                    vm.VerTodos.Href = "/publicaciones";
                    // Param and Value are matched by position through the ";" separator. With type
                    // 1 and area "7", Value is "1;7". With an empty idArea, Value is "1;" and no
                    // area filter is applied.
                    vm.VerTodos.Param = "hTipo;hAreas";
                    vm.VerTodos.Value = queryParam.Tipo.ToString() + ";" + idArea.ToString();
                }
                else
                {
                    return Content("");
                }
                if (vm.items.Count == 0)
                {
                    return Content("");
                }


            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }

            return PartialView("_PanelInsights", vm);
        }

        /// <summary>
        /// Area panel for every type, with the area id already typed as int. Culture and image path
        /// come from the base helpers GetCultura and GetRutaBaseImagenes, not from the thread
        /// culture and configuration directly.
        /// </summary>
        [AjaxOnly]
        public IActionResult ObtenerInsightsPorArea(int idArea)
        {
            var vm = new PanelInsightsVM();
            try
            {
                var queryParam = new QInsights();
                queryParam.AreaPractica = idArea;
                queryParam.NroPag = 1;
                queryParam.PageSize = 4;
                queryParam.Culture = GetCultura();
                vm.items = _insightsBLL.GetInsightsByParams(queryParam);
                // The count is checked before the remaining fields are filled, so an empty result
                // skips that work and returns an empty body.
                if (vm.items.Count == 0)
                {
                    return Content("");
                }
                vm.Titulo = Resources.RMenu.Insights;
                vm.Identif = "Insights";
                vm.VerTodos.Href = "/publicaciones";
                vm.VerTodos.Param = "hAreas";
                vm.VerTodos.Value = idArea.ToString();
                vm.RutaBaseImagenes = GetRutaBaseImagenes();

            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }

            return PartialView("_PanelInsights", vm);
        }

        /// <summary>
        /// Panel of insights linked to a professional. The id string is passed unchanged both as
        /// the Profesionales filter and as the "see all" value, so the same text reaches the query
        /// and the link.
        /// </summary>
        [AjaxOnly]
        public IActionResult ObtenerInsightsRelPorProfesional(string idProfesional)
        {
            var vm = new PanelInsightsVM();
            try
            {
                // A null id returns an empty body without running any query.
                if (idProfesional != null)
                {
                    var queryParam = new QInsights();
                    queryParam.Culture = Thread.CurrentThread.CurrentCulture.Name;
                    queryParam.Profesionales = idProfesional;
                    queryParam.NroPag = 1;
                    queryParam.PageSize = 4;

                    vm.VerTodosVisible = true;
                    vm.VerPaginacion = false;
                    vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");

                    vm.Titulo = Resources.RMenu.Insights;
                    vm.Identif = "Insights";
                    vm.items = _insightsBLL.GetInsightsByParams(queryParam);
                    vm.VerTodos.Href = "/publicaciones";
                    vm.VerTodos.Param = "hProfesional";
                    vm.VerTodos.Value = idProfesional;
                }
                else
                {
                    return Content("");
                }
                if (vm.items.Count == 0)
                {
                    return Content("");
                }


            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }

            return PartialView("_PanelInsights", vm);
        }

        /// <summary>
        /// Results for the search page. Like ObtenerInsightsPorParams it sets pager data in
        /// ViewBag, but it returns an empty body when the page has no items and uses a separate
        /// partial.
        /// </summary>
        [AjaxOnly]
        public IActionResult InsightsParaBuscador(QInsights qInsights)
        {
            var vm = new PanelInsightsVM();
            try
            {
                // Any Culture value sent by the client is replaced with the base culture, as in
                // ObtenerInsightsPorParams.
                qInsights.Culture = GetCultura();
                vm.items = _insightsBLL.GetInsightsByParams(qInsights);
                vm.VerPaginacion = true;
                ViewBag.CurrentPage = qInsights.NroPag;
                ViewBag.TotalCount = qInsights.TotalCount;
                ViewBag.TotalPages = qInsights.TotalPages;
                vm.Titulo = Resources.RInsights.Titulo;
                if (vm.items.Count==0)
                {
                    return Content("");
                }

            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }

            return PartialView("_PanelInsightsBuscador", vm);
        }

        /// <summary>
        /// Article detail page. The id selects the record; slug is only used to build the share
        /// link and is not checked against the item.
        /// </summary>
        public IActionResult DetalleArticulo(int id, string slug)
        {
            var vm = new DetalleInsightsVM();

            try
            {
                // A null result means no article for this id and culture. It is logged at info
                // level and the error view is shown instead of throwing.
                vm.item = _insightsBLL.GetArticuloByID(id, Thread.CurrentThread.CurrentCulture.Name);
                if (vm.item != null)
                {
                    // The page title uses MetaTitle when it is set and falls back to the article
                    // title.
                    ViewBag.Title = string.IsNullOrEmpty(vm.item.MetaTitle) ? vm.item.Titulo : vm.item.MetaTitle;
                    // The meta description is the plain text of MetaDescription, or of Copete when
                    // it is empty. tordevikTitle is then appended in both cases.
                    ViewBag.Description = string.IsNullOrEmpty(vm.item.MetaDescription) ? Tools.GenerarStringByHtml(vm.item.Copete) + tordevikTitle : Tools.GenerarStringByHtml(vm.item.MetaDescription) + tordevikTitle;
                    // The share path is relative to baseUrl. For slug "mi-nota" and id 12 it
                    // becomes "publicacion/mi-nota-12".
                    vm.share.UrlDetalle = "publicacion" + "/" + slug + "-" + id;
                    // Title and Copete are URL-encoded because they are placed in share link query
                    // strings; Copete is reduced to plain text first.
                    vm.share.Titulo = System.Net.WebUtility.UrlEncode(vm.item.Titulo);
                    vm.share.UrlBase = baseUrl;
                    vm.share.Copete = System.Net.WebUtility.UrlEncode(Tools.GenerarStringByHtml(vm.item.Copete));
                    vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                }
                else
                {
                    //grabamos el error
                    GrabarInfoLog("No hay datos para ID: " + id + "- Controller: Insights - Action: DetalleArticulo");
                    //redirecciono a la página de error
                    return View("_ErrorCargaVista");
                }
                return View("DetalleInsight", vm);
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return View("_ErrorCargaVista");
            }
        }

        /// <summary>
        /// Dossier detail page. It follows the same steps as DetalleArticulo but uses a different
        /// lookup and share path and renders the same "DetalleInsight" view.
        /// </summary>
        public IActionResult DetalleDossier(int id, string slug)
        {
            var vm = new DetalleInsightsVM();

            try
            {
                vm.item = _insightsBLL.GetDossierByID(id, Thread.CurrentThread.CurrentCulture.Name);
                if (vm.item != null)
                {
                    ViewBag.Title = string.IsNullOrEmpty(vm.item.MetaTitle) ? vm.item.Titulo : vm.item.MetaTitle;
                    ViewBag.Description = string.IsNullOrEmpty(vm.item.MetaDescription) ? Tools.GenerarStringByHtml(vm.item.Copete) + tordevikTitle : Tools.GenerarStringByHtml(vm.item.MetaDescription) + tordevikTitle; 
                    // Dossier share links use the "Landing" prefix: slug "guia" with id 5 gives
                    // "Landing/guia-5".
                    vm.share.UrlDetalle = "Landing" + "/" + slug + "-" + id;
                    vm.share.Titulo = System.Net.WebUtility.UrlEncode(vm.item.Titulo);
                    vm.share.UrlBase = baseUrl;
                    vm.share.Copete = System.Net.WebUtility.UrlEncode(Tools.GenerarStringByHtml(vm.item.Copete));
                    vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");

                }
                else
                {
                    //grabamos el error
                    GrabarInfoLog("No hay datos para ID: " + id + "- Controller: Insights - Action: DetalleDossier");
                    //redirecciono a la página de error
                    return View("_ErrorCargaVista");
                }
                return View("DetalleInsight", vm);
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return View("_ErrorCargaVista");
            }
        }

        /// <summary>
        /// Case study detail page, built the same way as the other two detail actions.
        /// </summary>
        public IActionResult DetalleCasoEstudio(int id, string slug)
        {
            var vm = new DetalleInsightsVM();

            try
            {
                vm.item = _insightsBLL.GetCasoEstudioByID(id, Thread.CurrentThread.CurrentCulture.Name);
                if (vm.item != null)
                {
                    ViewBag.Title = string.IsNullOrEmpty(vm.item.MetaTitle) ? vm.item.Titulo : vm.item.MetaTitle;
                    ViewBag.Description = string.IsNullOrEmpty(vm.item.MetaDescription) ? Tools.GenerarStringByHtml(vm.item.Copete) + tordevikTitle : Tools.GenerarStringByHtml(vm.item.MetaDescription) + tordevikTitle;
                    // Case studies use the "CaseStudy" prefix: slug "caso" with id 8 gives
                    // "CaseStudy/caso-8".
                    vm.share.UrlDetalle = "CaseStudy" + "/" + slug + "-" + id;
                    vm.share.Titulo = System.Net.WebUtility.UrlEncode(vm.item.Titulo);
                    vm.share.UrlBase = baseUrl;
                    vm.share.Copete = System.Net.WebUtility.UrlEncode(Tools.GenerarStringByHtml(vm.item.Copete));
                    vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                }
                else
                {
                    //grabamos el error
                    GrabarInfoLog("No hay datos para ID: " + id + "- Controller: Insights - Action: DetalleCasoEstudio");
                    //redirecciono a la página de error
                    return View("_ErrorCargaVista");
                }
                return View("DetalleInsight", vm);
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return View("_ErrorCargaVista");
            }
        }

        /// <summary>
        /// Renders the dossier download modal, with formId passed as the partial's model. It
        /// carries no AjaxOnly attribute and no error handling, unlike the other partial actions.
        /// </summary>
        public IActionResult ModalDescargaDossier(string formId)
        {
            return PartialView("_ModalDescargaDossier", formId);
        }
    }
}
