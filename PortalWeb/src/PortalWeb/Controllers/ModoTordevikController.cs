/*
 * Serves one landing page whose sections are separate partial views. Index renders the full page
 * with its title taken from a resource, and each section action returns its own fixed partial so
 * the page can fetch sections individually. The modal action renders an embedded video, passing
 * the video string as the view model and the protagonist's name through ViewBag.
 */
namespace PortalWeb.Controllers
{
    using System;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.Logging;
    using PortalWeb.BLL.Interfaces;
    using PortalWeb.Models;

    public class ModoTordevikController : BaseController
    {
        /// <summary>
        /// Passes configuration, logger and the business-logic service to the base controller and
        /// keeps no state of its own.
        /// </summary>
        public ModoTordevikController(IConfiguration configuration, ILogger<ModoTordevikController> logger, IGeneralBLL generalBLL) : base(configuration, logger, generalBLL)
        {
        }

        public IActionResult Index()
        {
            ViewBag.Title = Resources.RModoTordevik.MetaTitulo;
            ViewBag.Description = "";
            return View();
        }

        public IActionResult Header()
        {
            return PartialView("_HeaderModoTordevik");
        }

        public IActionResult Mosaico()
        {
            return PartialView("_MosaicoModoTordevik");
        }

        public IActionResult Espacios()
        {
            return PartialView("_EspaciosModoTordevik");
        }

        public IActionResult Evolucion()
        {
            return PartialView("_EvolucionModoTordevik");
        }

        public IActionResult CarruselModos()
        {
            return PartialView("_CarruselModosModoTordevik");
        }

        public IActionResult VideosProtagonistas()
        {
            return PartialView("_VideosProtagonistasModoTordevik");
        }

        /// <summary>
        /// The partial must read the video from its model and the name from ViewBag; neither
        /// argument is checked here, so a null reaches the view unchanged.
        /// </summary>
        public IActionResult ModalVideoEmbebido(string video, string nombreProtagonista)
        {
            ViewBag.NombreProtagonista = nombreProtagonista;
            return PartialView("_ModalVideoEmbebed", video);
        }
    }
}
