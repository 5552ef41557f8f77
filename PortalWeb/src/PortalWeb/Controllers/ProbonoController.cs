/*
 * Serves the Probono page and its sections as separate partial views, none of which receive a
 * model or data. Each section action only names its partial, so every section can be requested on
 * its own.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using PortalWeb.BLL.Interfaces;
using System;

namespace PortalWeb.Controllers
{
    public class ProbonoController : BaseController
    {
        public ProbonoController(IConfiguration configuration, ILogger<ProbonoController> logger, IGeneralBLL generalBLL) : base(configuration, logger, generalBLL)
        {

        }
        public IActionResult Index()
        {
            // The meta title comes from the RProbono resources, while the description is set to an
            // empty string.
            ViewBag.Title =  Resources.RProbono.MetaTitulo;
            ViewBag.Description = "";
            return View();
        }

        public IActionResult Header()
        {
            return PartialView("_Header");
        }

        public IActionResult HorasTrabajo() 
        { 
            return PartialView("_HorasTrabajo");
        }

        public IActionResult CarruselHorasEquipo() 
        {
            return PartialView("_CarruselHorasEquipo");
        }

        public IActionResult EnQueTrabajamos() 
        {
            return PartialView("_EnQueTrabajamos"); 
        }

        public IActionResult QuienesTrabajamos()
        {
            return PartialView("_QuienesTrabajamos"); 
        }

        public IActionResult CarruselCuantosClientes()
        {
            return PartialView("_CarruselCuantosClientes"); 
        }

        public IActionResult EspacioEjemplo()
        {
            return PartialView("_EspacioEjemplo");
        }
    }
}
