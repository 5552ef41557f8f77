/*
 * Test-only endpoints: one sends a fixed email through the injected ITools, and one returns a JSON
 * result built from its arguments.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using PortalWeb.Models;


namespace PortalWeb.Controllers
{
    public class TestController : BaseController
    {
        private ITools _tools;

        public TestController(IConfiguration configuration, ILogger<TestController> logger, PortalWeb.BLL.Interfaces.IGeneralBLL generalBLL, ITools tools)
            : base(configuration, logger, generalBLL)
        {
            _tools = tools;
        }

        public IActionResult Mail()
        {
            QEmail dt = new QEmail();
            dt.DestinatariosCopia = "";
            dt.Destinatarios = "usuario.prueba@correo.example";
            dt.Subject = "Prueba";
            dt.Contenido = "Prueba de email.<br />Saludos.";
            // SendMailAlways is called directly with no try/catch, so a failure to send propagates
            // out of the action instead of showing the message view.
            _tools.SendMailAlways(dt);
            
            ViewBag.Mensaje = "Mensaje Enviado";
            return View("_ErrorCargaVistaMensaje");
        }

        /// <summary>
        /// A positive nroPrueba returns true together with txtPrueba. Zero or a negative value
        /// returns only false, and the text is dropped.
        /// </summary>
        public JsonResult CheckTesting(int nroPrueba, string txtPrueba)
        {
            if (nroPrueba > 0)
            {
                return Json(new OkObject<bool, string>(true, txtPrueba));
            }
            else
            {
                return Json(new OkObject<bool>(false));
            }
        }
    }
}
