/*
 * Serves the Premios listing and detail pages, along with partial panels that filter, search or
 * page Premios through IPremiosBLL. Each data action sets Cultura on a QPremio from GetCultura
 * before calling the business layer. Panel actions return an empty Content result when nothing
 * matches or after an exception is logged, so the host page renders no panel instead of an error.
 * Paged actions read NroPag, TotalCount and TotalPages from the same QPremio only after the
 * business call returns.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using PortalWeb.BLL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.Filters;
using PortalWeb.Models.Q;
using PortalWeb.Models.VM;

namespace PortalWeb.Controllers
{
    public class PremiosController : BaseController
    {
        private readonly IPremiosBLL _premiosBLL;

        public PremiosController(IConfiguration configuration, ILogger<PremiosController> logger, IGeneralBLL generalBLL, IPremiosBLL premiosBLL) : base(configuration, logger, generalBLL)
        {
            _premiosBLL = premiosBLL;
        }

        /// <summary>
        /// The culture-filtered lookup here only checks whether the area has any Premios. The
        /// partial receives a fresh QPremio with only Areas set, not the fetched list.
        /// </summary>
        public IActionResult PanelPremiosAlternativoByArea(int idArea)
        {
            var qPremio = new QPremio();
            if (_premiosBLL.GetPremiosByParams(new QPremio { Areas = idArea, Cultura = GetCultura() }).Count == 0)
            {
                return Content("");
            }

            qPremio.Areas = idArea;
            return PartialView("_PanelPremiosAlternativo", qPremio);
        }

        /// <summary>
        /// search is a nullable area id. identif becomes vm.nombre for the shared DDLBasicCombo
        /// partial. Any exception is logged and produces empty content.
        /// </summary>
        public IActionResult GetYearsByArea(int? search, string identif)
        {
            var vm = new BasicVM();
            try
            {
                vm.iLista = _premiosBLL.GetComboYearsByArea(search);
                vm.nombre = identif;
                return PartialView("DDLBasicCombo", vm);
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
        }

        public IActionResult GetDatosPanelPremiosAlternativo(QPremio qPremio)
        {
            try
            {
                var vm = new PanelPremiosVM();
                // Cultura is always overwritten with the server-side value, so any culture bound
                // from the request is ignored.
                qPremio.Cultura = GetCultura();
                vm.Premios = _premiosBLL.GetPremiosByParams(qPremio);
                // The list is unpaged, so both the see-all link and the pagination are hidden.
                vm.VerTodosVisible = false;
                vm.RutaBaseImagenes = GetRutaBaseImagenes();
                vm.VerPaginacion = false;
                return PartialView("_DatosPanelPremiosAlternativo", vm);
            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return Content("");
            }
        }

        [AjaxOnly]
        public IActionResult PremiosParaBuscador(QPremio qPremio)
        {
            var vm = new PanelPremiosVM();
            try
            {
                qPremio.Cultura = GetCultura();
                // Search results come from GetPremiosByBusqueda rather than GetPremiosByParams.
                vm.Premios = _premiosBLL.GetPremiosByBusqueda(qPremio);
                vm.VerPaginacion = true;
                // These values are read from qPremio after the search call has run. The view
                // itself is rendered outside the try block, so only the data fetch is guarded.
                ViewBag.CurrentPage = qPremio.NroPag;
                ViewBag.TotalCount = qPremio.TotalCount;
                ViewBag.TotalPages = qPremio.TotalPages;
            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return Content("");
            }

            return PartialView("_PanelPremiosBuscador", vm);
        }

        /// <summary>
        /// Only the resource lookups for the meta title and description are guarded. If either
        /// fails, _ErrorCargaVista is rendered instead of Premios.
        /// </summary>
        public IActionResult Premios()
        {
            try
            {
                ViewBag.Title = Resources.RPremios.MetaTitulo;
                ViewBag.Description = Resources.RPremios.MetaDescripcion;
            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return View("_ErrorCargaVista");
            }
            return View("Premios");
        }

        public IActionResult PanelPremios()
        {
            try
            {
                // The query is filtered by culture only, acting as an existence check before the
                // partial is sent an empty QPremio.
                if (_premiosBLL.GetPremiosByParams(new QPremio
                    {
                        Cultura = GetCultura(),
                    }).Count == 0)
                {
                    return Content("");
                }
            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return Content("");
            }

            return PartialView("_PanelPremios", new QPremio());
        }

        public IActionResult GetDatosPanelPremios(QPremio qPremio)
        {
            var vm = new PanelPremiosVM();
            try
            {
                qPremio.Cultura = GetCultura();
                // The page size is forced to 12 whatever the client posts. For example, a request
                // with PageSize=50 still gets 12 items per page.
                qPremio.PageSize = 12;
                vm.Premios = _premiosBLL.GetPremiosByParamsPaginado(qPremio);
                vm.VerTodosVisible = false;
                vm.RutaBaseImagenes = GetRutaBaseImagenes();
                vm.VerPaginacion = true;
                vm.Identif = "Premios";
                ViewBag.CurrentPage = qPremio.NroPag;
                ViewBag.TotalCount = qPremio.TotalCount;
                ViewBag.TotalPages = qPremio.TotalPages;
            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return Content("");
            }

            return PartialView("_DatosPanelPremios", vm);
        }

        /// <summary>
        /// Only id, type and the current culture are passed to GetById.
        /// </summary>
        public IActionResult Detalle(int id, string type, string slug)
        {
            var vm = new PanelPremiosVM();
            try
            {
                var qPremio = new QPremio();
                qPremio.IdPremio = id;
                qPremio.Type = type;
                qPremio.Cultura = GetCultura();
                vm.Premio = _premiosBLL.GetById(qPremio);
                // A null result yields empty content. Otherwise the Premio's Titulo and
                // Descripcion become the page's meta title and description.
                if (vm.Premio == null)
                {
                    return Content("");
                }

                ViewBag.Title = vm.Premio.Titulo;
                ViewBag.Description = vm.Premio.Descripcion;
            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return Content("");
            }

            return View("DetallePremio", vm);
        }

        public IActionResult PanelPremioByDiversidad()
        {
            try
            {
                var vm = new PanelPremiosVM();
                vm.Premios = _premiosBLL.GetByDiversidad(GetCultura());
                // An empty diversity list suppresses the panel. The image base path is set only
                // once there are items to show.
                if (vm.Premios.Count == 0)
                {
                    return Content("");
                }
                vm.RutaBaseImagenes = GetRutaBaseImagenes();
                return PartialView("_PanelPremiosDiversidad", vm);
            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return Content("");
            }
        }
    }
}
