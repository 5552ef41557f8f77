/*
 * Renders the Carrera page with the list from IOportunidadesBLL, under a title and description
 * taken from resources.
 */
using Microsoft.AspNetCore.Mvc;
using PortalWeb.BLL.Interfaces;
using PortalWeb.Models.VM;

namespace PortalWeb.Controllers
{
    public class CarreraController : BaseController
    {
        private readonly IOportunidadesBLL _oportunidadesBLL;

        public CarreraController(IConfiguration configuration, ILogger<CarreraController> logger, IGeneralBLL generalBLL, IOportunidadesBLL oportunidadesBLL) : base(configuration, logger, generalBLL)
        {
            _oportunidadesBLL = oportunidadesBLL;
        }

        /// <summary>
        /// When the vacancies cannot be read, the page shows none and the error is logged.
        /// </summary>
        public IActionResult Index()
        {
            ViewBag.Title = Resources.RMenu.Carrera;
            ViewBag.Description = Resources.RVarios.CarreraTexto;
            // Created before the try so that a view model exists even when GetVacantes throws;
            // Vacantes then keeps its initial value.
            var vm = new PanelOportunidadesVM();
            try
            {
                // Any exception from this call, including HTTP, timeout or JSON failures wrapped
                // by the blocking calls inside, is caught below and handed to GrabarErrorLog.
                vm.Vacantes = _oportunidadesBLL.GetVacantes();
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
            }
            return View(vm);
        }
    }
}
