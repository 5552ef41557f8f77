/*
 * Serves the practice-area pages: full views for the listing, detail and international desk pages,
 * AJAX-only partials for combos, panels and a paginated search, and JSON and plain-text exports of
 * a single area. Data comes from the injected area BLL, with the culture taken from GetCultura,
 * the current thread culture or a lang argument. Failures are logged through GrabarErrorLog and
 * are mostly answered with empty content instead of an error page. GenerarTxt renders the AreaTxt
 * view to a string through RenderViewAsync, strips the HTML with NUglify and returns the result as
 * a UTF-8 file.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using PortalWeb.BLL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.Q;
using PortalWeb.Models.VM;
using NUglify;
using NUglify.Html;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;
using System;
using System.Collections.Generic;

namespace PortalWeb.Controllers
{
    public class AreasPracticasController : BaseController
    {
        private readonly IGeneralBLL _generalBLL;
        private readonly IAreasPracticasBLL _areasPracticasBLL;
        /// <summary>
        /// The general BLL goes to the base controller and is also kept in a field here; the area
        /// BLL is used only by this controller.
        /// </summary>
        public AreasPracticasController(IConfiguration configuration, ILogger<AreasPracticasController> logger, IGeneralBLL generalBLL, IAreasPracticasBLL areasPracticasBLL) : base(configuration, logger, generalBLL)
        {
            _generalBLL = generalBLL;
            _areasPracticasBLL = areasPracticasBLL;
        }

        /// <summary>
        /// Even on failure the combo partial is still rendered from whatever the view model holds,
        /// while status 500 and a Danger message mark the error for the caller.
        /// </summary>
        [AjaxOnly]
        public IActionResult ObtenerComboAreas(string identif)
        {


            BasicVM viewModel = new();
            try
            {
                // The culture here is the current thread culture name, not the GetCultura value
                // that most other actions pass.
                viewModel.iLista = _areasPracticasBLL.ObtenerComboAreas(Thread.CurrentThread.CurrentCulture.Name);
                viewModel.nombre = identif;
                viewModel.placeholder = Resources.RGlobal.AreaPractica;
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                Response.StatusCode = 500;
                Danger("Error al obtener las opciones");
            }
            return PartialView("DDLBasicCombo", viewModel);
        }

        public IActionResult AreasPracticas()
        {

            ViewBag.Title = Resources.RAreasPracticas.TituloGeneral;
            ViewBag.Description = Resources.RAreasPracticas.DescripcionGeneral;

            return View("AreasPracticas");
        }

        [AjaxOnly]
        public IActionResult HeaderAreasPracticas()
        {
            return PartialView("_HeaderAreasPracticas");
        }

        [AjaxOnly]
        public IActionResult ObtenerAreasPracticas()
        {
            PanelAreasPracticasVM viewModel = new();
            try
            {
                viewModel.AreasPracticas = _areasPracticasBLL.Get(GetCultura());
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                // An empty body lets the AJAX caller insert nothing, so no error markup appears in
                // the panel.
                return Content("");
            }
            return PartialView("_PanelAreasPracticas", viewModel);
        }

        [AjaxOnly]
        public JsonResult ObtenerNombreAreaPractica(int idArea)
        {
            string nombre = string.Empty;
            try
            {
                nombre = _areasPracticasBLL.GetNombre(idArea, GetCultura());
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                // On failure this returns an empty JSON string, which the caller cannot tell apart
                // from an area whose name is empty.
                return Json("");
            }

            return Json(nombre);
        }

        public IActionResult GetDetalleAreaPractica(string slug, int id)
        {

            DetalleAreaPracticaVM viewModel = new();

            try
            {

                viewModel.AreaPractica = _areasPracticasBLL.GetDetalleAreaPractica(id, GetCultura());
                // Items are fetched before the null check, so a missing area still costs this
                // second call.
                viewModel.Items = _areasPracticasBLL.GetItemByArea(id, GetCultura());

                // A missing area is logged as info and shown through the error view; without this
                // check the title line below would throw and the catch would return an empty page.
                if (viewModel.AreaPractica == null)
                {
                    GrabarInfoLog("No hay datos para ID: " + id.ToString() + "- Controller: AreasPracticas - Action: GetDetalleAreaPractica");
                    return View("_ErrorCargaVista");
                }

                ViewBag.Title = viewModel.AreaPractica.Name;
                ViewBag.Description = viewModel.AreaPractica.Description + tordevikTitle;

                // The Id comes from the route value, replacing whatever the BLL returned in that
                // property.
                viewModel.AreaPractica.Id = id;
                viewModel.RutaBaseImagenes = GetRutaBaseImagenes();
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return View("DetalleAreaPractica", viewModel);
        }

        [AjaxOnly]
        public IActionResult ObtenerComboAreasByPremios(string identif)
        {
            BasicVM viewModel = new();
            try
            {
                viewModel.iLista = _areasPracticasBLL.ObtenerComboAreasByPremios(Thread.CurrentThread.CurrentCulture.Name);
                viewModel.nombre = identif;
                viewModel.placeholder = Resources.RGlobal.AreaPractica;
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                Response.StatusCode = 500;
                Danger("Error al obtener las opciones");
            }
            return PartialView("DDLBasicCombo", viewModel);
        }

        [AjaxOnly]
        public IActionResult AreasPracticasParaBuscador(QAreaPractica qAreaPractica)
        {
            PanelAreasPracticasVM viewModel = new();
            try
            {
                // The culture is always set on the server side, overwriting any Culture value
                // bound from the request.
                qAreaPractica.Culture = GetCultura();
                viewModel.AreasPracticas = _areasPracticasBLL.ObtenerAreasPracticasByBusqueda(qAreaPractica);
                viewModel.VerPaginacion = true;
                // Paging values are read from the same query object after the search call, so the
                // pager shows whatever the call left in them.
                ViewBag.CurrentPage = qAreaPractica.NroPag;
                ViewBag.TotalCount = qAreaPractica.TotalCount;
                ViewBag.TotalPages = qAreaPractica.TotalPages;
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelAreasPracticasBuscador", viewModel);
        }

        /// <summary>
        /// There is no null check on the area, so an unknown id throws at Name, is logged and
        /// returns empty content. A null Description or Premio is converted as an empty string.
        /// </summary>
        public IActionResult GetJsonDetalle(int id, string lang)
        {
            try
            {
                AreaPractica areaPractica = _areasPracticasBLL.GetDetalleAreaPractica(id, lang);
                IList<AreaPracticaItem> areaPracticaItems = _areasPracticasBLL.GetItemByArea(id, lang);
                var result = new {
                    titulo = areaPractica.Name,
                    descripcion = Uglify.HtmlToText(areaPractica.Description ?? "", HtmlToTextOptions.KeepStructure).Code,
                    premio = Uglify.HtmlToText(areaPractica.Premio ?? "", HtmlToTextOptions.KeepStructure).Code,
                    items = areaPracticaItems.Select(u => new {
                                Item = u.Item
                        }).ToList()
                };
                return Json(result);
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
        }

        public IActionResult InternationalDesks()
        {
            VariosVM viewModel = new();
            try
            {
                viewModel.ListVarios = _areasPracticasBLL.ObtenerInternationalDesk(GetCultura());
                ViewBag.Title = Resources.RAreasPracticas.MetaTituloInternationalDesk;
                ViewBag.Description = Resources.RAreasPracticas.MetaDescripcionInternationalDesk;
                // An empty list returns empty content, after the title and description have
                // already been set.
                if (viewModel.ListVarios.Count() == 0) return Content("");
                viewModel.RutaBaseImagenes = GetRutaBaseImagenes();
            }
            catch (Exception ex) {
                GrabarErrorLog(ex);
                return Content("");
            }
            return View("InternationalDesk", viewModel);
        }

        /// <summary>
        /// When lang is omitted the area is looked up in "es", and that value also appears in the
        /// file name.
        /// </summary>
        public async Task<IActionResult> GenerarTxt(int id, string lang = "es")
        {
            try
            {
                DetalleAreaPracticaVM viewModel = new();
                viewModel.AreaPractica = _areasPracticasBLL.GetDetalleAreaPractica(id, lang);
                if (viewModel.AreaPractica == null)
                {
                    // The exception sends a missing area into the catch below, so it is logged and
                    // answered with empty content.
                    throw new Exception("Se debe ingresar un id de área para generar el txt - Controller: AreasPracticas - Action: Generartxt");
                }
                // The partial flag means the view is not looked up as a main page, so only the
                // AreaTxt markup is converted.
                string html = await RenderViewAsync(this, "AreaTxt", viewModel, true);
                var result = Uglify.HtmlToText(html, HtmlToTextOptions.KeepStructure);
                byte[] byteArray = Encoding.UTF8.GetBytes(result.Code);
                MemoryStream byteStream = new MemoryStream(byteArray);
                // For example, id 7 with lang "en" downloads as Area_7_en.txt.
                return File(byteStream, "text/plain", "Area_"+id.ToString()+"_"+lang+".txt");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
        }

        /// <summary>
        /// Renders a view to a string through the given controller's context. It has a side effect:
        /// the controller's ViewData.Model is replaced with the given model.
        /// </summary>
        public async Task<string> RenderViewAsync(Controller controller, string viewName, object model, bool partial = false)
        {
            // An empty view name falls back to the name of the executing action.
            if (string.IsNullOrEmpty(viewName))
            {
                viewName = controller.ControllerContext.ActionDescriptor.ActionName;
            }
            controller.ViewData.Model = model;

            using (var writer = new StringWriter())
            {
                var viewEngine = controller.HttpContext.RequestServices.GetService(typeof(ICompositeViewEngine)) as ICompositeViewEngine;
                // The third argument is isMainPage, so partial rendering looks the view up as a
                // partial.
                var viewResult = viewEngine.FindView(controller.ControllerContext, viewName, !partial);

                if (!viewResult.Success)
                {
                    // A missing view returns this message as the result instead of throwing, so
                    // GenerarTxt would export that text as the file content.
                    return $"A view with the name {viewName} could not be found";
                }

                // The context writes into the StringWriter and shares the controller's ViewData
                // and TempData with the view.
                var viewContext = new ViewContext(
                    controller.ControllerContext,
                    viewResult.View,
                    controller.ViewData,
                    controller.TempData,
                    writer,
                    new HtmlHelperOptions()
                );

                await viewResult.View.RenderAsync(viewContext);

                // The buffer is read only after RenderAsync has completed, so it holds the full
                // rendered output.
                return writer.GetStringBuilder().ToString();
            }
        }
    }
}
