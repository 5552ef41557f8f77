/*
 * Serves a page built only from resource strings. The controller loads no data of its own and only
 * passes the base dependencies on.
 */
using Microsoft.AspNetCore.Mvc;
using PortalWeb.BLL.Interfaces;

namespace PortalWeb.Controllers
{
    public class DiversidadController : BaseController
    {
        /// <summary>
        /// Takes no service beyond those BaseController requires.
        /// </summary>
        public DiversidadController(IConfiguration configuration, ILogger<DiversidadController> logger, IGeneralBLL generalBLL) : base(configuration, logger, generalBLL)
        {
        }

        /// <summary>
        /// The page's awards are loaded by its section Premios/PanelPremioByDiversidad.
        /// </summary>
        public IActionResult Index()
        {
            ViewBag.Title = Resources.RMenu.Diversidad;
            ViewBag.Description = Resources.RVarios.DiversidadTexto;
            return View();
        }
    }
}
