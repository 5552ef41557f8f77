/*
 * Serves the lawyer listings of the portal: small AJAX panels of professionals linked to an
 * insight, news item, practice area, event edition or international desk, a paged search with its
 * filter dropdowns, a full profile page and a name lookup. Each action asks the professionals or
 * practice-area business layer for data in the current culture and fills a view model with the
 * image base path and a localized title. It then renders a partial or view. Panel actions return
 * empty content when there is nothing to show or when an exception occurs, so the calling page
 * simply inserts nothing.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using PortalWeb.BLL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.Q;
using System.Text.Json;
using PortalWeb.Models.VM;

namespace PortalWeb.Controllers
{
    public class ProfesionalesController : BaseController
    {

        private IGeneralBLL _generalBLL;
        private IProfesionalesBLL _profesionalesBLL;
        private IAreasPracticasBLL _areasPracticasBLL;

        public ProfesionalesController(IConfiguration configuration, ILogger<ProfesionalesController> logger, IGeneralBLL generalBLL, IProfesionalesBLL profesionalesBLL, IAreasPracticasBLL areasPracticasBLL)
            : base(configuration, logger, generalBLL)
        {
            _generalBLL = generalBLL;
            _profesionalesBLL = profesionalesBLL;
            _areasPracticasBLL = areasPracticasBLL;
        }

        /// <summary>
        /// Picks the query by the insight kind in tipo. Only "Article", "Dossier" and "CaseStudy"
        /// load items; any other value leaves items as the view model created it. Any exception,
        /// including one from counting items, is logged and answered with empty content.
        /// </summary>
        [AjaxOnly]
        public IActionResult ProfesionalesInsights(int idInsight,string tipo)
        {
            PanelLateralProfesionalesVM vm = new PanelLateralProfesionalesVM();
            try
            {
                vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                vm.Titulo = Resources.RInsights.Contactos;



                switch (tipo)
                {
                    case "Article":
                         vm.items = _profesionalesBLL.GetProfesionalesByArticulo(idInsight, Thread.CurrentThread.CurrentCulture.Name);
                        break;

                    case "Dossier":
                        vm.items = _profesionalesBLL.GetProfesionalesByDossier(idInsight, Thread.CurrentThread.CurrentCulture.Name);
                        break;

                    case "CaseStudy":
                        vm.items = _profesionalesBLL.GetProfesionalesByCasoEstudio(idInsight, Thread.CurrentThread.CurrentCulture.Name);
                        break;
                }

                // An empty list yields empty content rather than a panel with only a heading.
                if (vm.items.Count() == 0)
                {
                    return Content("");
                }



            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelLateralProfesionales", vm);
        }

        [AjaxOnly]
        public IActionResult ProfesionalesNovedades(int idNovedad)
        {
            PanelLateralProfesionalesVM vm = new PanelLateralProfesionalesVM();
            try
            {
                vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                vm.Titulo = Resources.RInsights.Contactos;

                vm.items = _profesionalesBLL.GetProfesionalesByNovedad(idNovedad, GetCultura());

                if (vm.items.Count() == 0)
                {
                    return Content("");
                }
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelLateralProfesionales", vm);
        }

        [AjaxOnly]
        public IActionResult ProfesionalesAreasDePractica(int idAreaPractica)
        {
            // Unlike the insight and news panels, no title is set here, and the image path is only
            // filled once there are items to show.
            var vm = new PanelLateralProfesionalesVM();
            try
            {
                vm.items = _profesionalesBLL.GetProfesionalesByArea(idAreaPractica, GetCultura());

                if (vm.items.Count() == 0)
                {
                    return Content("");
                }

                vm.RutaBaseImagenes = GetRutaBaseImagenes();
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }

            return PartialView("_PanelLateralProfesionales", vm);
        }

        [AjaxOnly]
        public IActionResult ProfesionalesAlternativoEdicionEventos(int idEvento)
        {
            var vm = new PanelProfesionalesAlternativoVM();
            try
            {
                vm.items = _profesionalesBLL.GetProfesionalesByEdicionEvento(idEvento, GetCultura());

                // Only a null result is treated as nothing to show. An empty but non-null list
                // still renders the alternative panel.
                if (vm.items == null)
                    return Content("");

                vm.RutaBaseImagenes = GetRutaBaseImagenes();
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
            return PartialView("_PanelProfesionalesAlternativo", vm);
        }

        [AjaxOnly]
        public IActionResult ProfesionalesParaBuscador(QProfesionales parametros)
        {
            try
            {
                PanelProfesionalesVM pvm = new PanelProfesionalesVM();
                // The culture is written into the query object before the call, overriding any
                // value the client posted.
                parametros.Culture = GetCultura();
                pvm.Profesionales = _profesionalesBLL.GetProfesionalesByParams(parametros);
                pvm.Titulo = Resources.RProfesionales.Profesionales;
                pvm.RutaBaseImagenes = GetRutaBaseImagenes();

                // The paging values are read from parametros after the query call, so the view
                // gets whatever values that call left on the object.
                ViewBag.CurrentPage = parametros.NroPag;
                ViewBag.TotalCount = parametros.TotalCount;
                ViewBag.TotalPages = parametros.TotalPages;

                return PartialView("_PanelProfesionalesBuscador", pvm);
                
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
        }

        [AjaxOnly]
        public IActionResult ProfesionalesInternationalDesk(int idInternationalDesk)
        {
            PanelLateralProfesionalesVM vm = new PanelLateralProfesionalesVM();
            try
            {
                vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                vm.Titulo = Resources.RInsights.Contactos;

                vm.items = _profesionalesBLL.GetProfesionalByInternationalDesk(idInternationalDesk, GetCultura());

                if (vm.items.Count() == 0)
                {
                    return Content("");
                }

                // This is the only panel that sets Animar, and it sets it to false for the shared
                // lateral panel view.
                ViewBag.Animar = false;
                
                return PartialView("_PanelLateralProfesionales", vm);
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
        }

        /// <summary>
        /// The full-page entry point only sets the page title and meta description. The listing
        /// itself is loaded later through the AJAX search actions.
        /// </summary>
        public IActionResult Profesionales()
        {
            try
            {

                ViewBag.Title = Resources.RProfesionales.MetaTitulo;
                ViewBag.Description =
                    Resources.RProfesionales.DescripcionGeneral;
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
            // The search form starts from an empty query object, with no filters preset.
            return PartialView("_BuscadorProfesionales", new PortalWeb.Models.Q.QProfesionales());
        }

        /// <summary>
        /// Loads the profile, and only when it exists loads its practice areas and languages and
        /// sets the page title and description. A missing profile is logged at info level and
        /// answered with the 404 view instead of an error.
        /// </summary>
        public IActionResult DetalleProfesional(int id)
        {
            DetalleProfesionalVM vm = new DetalleProfesionalVM();
            try
            {
                vm.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");

                vm.Profesional = _profesionalesBLL.GetProfesionalById(id, Thread.CurrentThread.CurrentCulture.Name);

                if (vm.Profesional != null)
                {
                    // The requested id is copied onto the loaded profile, so the view always sees
                    // the id that came in the route.
                    vm.Profesional.Id = id;

                    vm.AreasPracticas = _areasPracticasBLL.GetAreasPracticasByProfesionalId(id, Thread.CurrentThread.CurrentCulture.Name);

                    vm.Idiomas = _profesionalesBLL.GetIdiomasByProfesionalId(id, Thread.CurrentThread.CurrentCulture.Name);

                    if (vm.Profesional.Name != null)
                    {
                        // The browser title is the professional's name followed by a fixed firm
                        // suffix, and it is only set when a name exists.
                        ViewBag.Title = vm.Profesional.Name + " - Estudio Ejemplo & Asociados";
                    }

                    if (vm.Profesional.Cv != null)
                    {
                        // The meta description is built from the CV HTML through
                        // Tools.GenerarStringByHtml. It is only set when a CV exists.
                        ViewBag.Description = Tools.GenerarStringByHtml(vm.Profesional.Cv);
                    }
                }
                else
                {
                    GrabarInfoLog("No hay datos para ID: " + id.ToString() + "- Controller: Profesionales - Action: DetalleProfesional");
                    return View("_Page404");
                }


                return View(vm);
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return View("_ErrorCargaVista");
            }
        }

        /// <summary>
        /// Fills the shared dropdown partial, with identif used as the element name so one partial
        /// can serve several filters. There is no try/catch here, so a failure in the query
        /// propagates out of the action.
        /// </summary>
        [AjaxOnly]
        public IActionResult GetIdiomas(string identif)
        {
            BasicVM vm = new BasicVM();
            vm.iLista = _profesionalesBLL.GetIdiomas(GetCultura());

            vm.placeholder = Resources.RProfesionales.Idioma;
            vm.nombre = identif;

            return PartialView("DDLBasicCombo", vm);
        }

        [AjaxOnly]
        public IActionResult GetAreasPracticas(string identif)
        {
            BasicVM vm = new BasicVM();
            vm.iLista = _profesionalesBLL.GetAreasPracticas(GetCultura());

            vm.placeholder = Resources.RProfesionales.AreaDePractica;
            vm.nombre = identif;

            return PartialView("DDLBasicCombo", vm);
        }

        [AjaxOnly]
        public IActionResult GetPosiciones(string identif)
        {
            BasicSVM vm = new BasicSVM();
            // The positions are a fixed list rather than a query. The Id strings are the values
            // submitted as filters, and only the labels come from localized resources.
            vm.iLista = new List<BasicS>
            {
                new BasicS(){Id="partner",Descripcion= Resources.RProfesionalRol.partner},
                new BasicS(){Id="associated",Descripcion= Resources.RProfesionalRol.associated},
                new BasicS(){Id="associatedsenior",Descripcion= Resources.RProfesionalRol.associatedsenior},
                new BasicS(){Id="consultant",Descripcion= Resources.RProfesionalRol.consultant},
                new BasicS(){Id="counselsenior",Descripcion= Resources.RProfesionalRol.counselsenior},
                new BasicS(){Id="writingcenter",Descripcion= Resources.RProfesionalRol.writingcenter}
            };

            vm.placeholder = Resources.RProfesionales.Posicion;
            vm.nombre = identif;

            return PartialView("DDLBasicSCombo", vm);
        }

        /// <summary>
        /// This follows the same flow as ProfesionalesParaBuscador, including the culture override
        /// and the paging values in ViewBag, but it renders the _PanelProfesionales partial instead
        /// of the search-results partial.
        /// </summary>
        [AjaxOnly]
        public IActionResult GetProfesionalesByParams(QProfesionales parametros)
        {
            try
            {
                PanelProfesionalesVM pvm = new PanelProfesionalesVM();
                parametros.Culture = GetCultura();
                pvm.Profesionales = _profesionalesBLL.GetProfesionalesByParams(parametros);
                pvm.Titulo = Resources.RProfesionales.Profesionales;
                pvm.RutaBaseImagenes = GetRutaBaseImagenes();

                ViewBag.CurrentPage = parametros.NroPag;
                ViewBag.TotalCount = parametros.TotalCount;
                ViewBag.TotalPages = parametros.TotalPages;

                return PartialView("_PanelProfesionales", pvm);
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
        }

        /// <summary>
        /// Returns only the professional's name as a JSON string. A lookup that finds nothing or
        /// throws yields an empty string.
        /// </summary>
        [AjaxOnly]
        public JsonResult ObtenerProfesional(int idProfesional)
        {
            // This placeholder instance is replaced by the lookup result. The null-conditional
            // below handles a null result.
            PortalWeb.Models.Profesional? profesional = new PortalWeb.Models.Profesional();

            try
            {
                profesional = _profesionalesBLL.GetProfesionalById(idProfesional, GetCultura());
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Json("");
            }

            return Json(profesional?.Name ?? "");
        }
    }
}
