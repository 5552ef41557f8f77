/*
 * Serves PerfilFirma, two section pages and three fixed text pages. Actions that read data go
 * through IVariosBLL with the culture from GetCultura and fall back to the _ErrorCargaVista view
 * on any exception. PaginaVarios and PaginaFija hold the shared view set-up, so the public actions
 * differ only in their arguments.
 */
using Microsoft.AspNetCore.Mvc;
using PortalWeb.BLL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.VM;

namespace PortalWeb.Controllers
{
    public class VariosController : BaseController
    {
        private readonly IVariosBLL _variosBLL;

        public VariosController(IConfiguration configuration, ILogger<VariosController> logger, IGeneralBLL generalBLL, IVariosBLL variosBLL) : base(configuration, logger, generalBLL)
        {
            _variosBLL = variosBLL;
        }

        public IActionResult PerfilFirma()
        {
            try
            {
                // ViewBag is filled before the data call, so the error view below also sees this
                // title and description.
                ViewBag.Title = Resources.RVarios.PerfilTitulo;
                ViewBag.Description = Resources.RVarios.PerfilDescripcion;
                // A null from GetPerfilFirma becomes an empty PerfilFirma, so the view always gets
                // a model.
                return View(_variosBLL.GetPerfilFirma(GetCultura()) ?? new PerfilFirma());
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return View("_ErrorCargaVista");
            }
        }

        public IActionResult VinculosInternacionales()
        {
            // The literal is the section key handed to IVariosBLL.GetBySeccion.
            return PaginaVarios("internacional", Resources.RVarios.InternacionalTitulo, Resources.RVarios.InternacionalDescripcion);
        }

        public IActionResult CulturaValor()
        {
            return PaginaVarios("cultura", Resources.RVarios.CulturaTitulo, Resources.RVarios.CulturaDescripcion);
        }

        public IActionResult Contacto()
        {
            return PaginaFija(Resources.RMenu.Contacto, Resources.RVarios.ContactoTexto);
        }

        public IActionResult AvisoLegal()
        {
            return PaginaFija(Resources.RGlobal.AvisoLegal, Resources.RVarios.AvisoLegalTexto);
        }

        public IActionResult PoliticaPrivacidad()
        {
            return PaginaFija(Resources.RGlobal.PoliticaPrivacidad, Resources.RVarios.PoliticaPrivacidadTexto);
        }

        /// <summary>
        /// The page of one section's rows (view Varios), headed by its title and description.
        /// </summary>
        private IActionResult PaginaVarios(string seccion, string titulo, string descripcion)
        {
            try
            {
                ViewBag.Title = titulo;
                ViewBag.Description = descripcion;
                var vm = new VariosVM();
                // If this throws, the exception is caught below and the title set above still
                // reaches the error view.
                vm.ListVarios = _variosBLL.GetBySeccion(seccion, GetCultura());
                // Both section actions use the view named Varios, not one named after the action.
                return View("Varios", vm);
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return View("_ErrorCargaVista");
            }
        }

        /// <summary>
        /// A page of resources only (view Texto): its title, and its text as description.
        /// </summary>
        private IActionResult PaginaFija(string titulo, string texto)
        {
            // There is no try here because only resource strings are read and no data layer is
            // called.
            ViewBag.Title = titulo;
            ViewBag.Description = texto;
            return View("Texto");
        }
    }
}
