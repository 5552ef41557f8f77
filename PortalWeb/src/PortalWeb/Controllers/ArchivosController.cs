/*
 * Serves attachments for landing-page dossiers and case studies as file downloads. Dossier and
 * Case only render the shared Descarga view, passing it a link back to DescargaAdjuntoInsight that
 * carries the incoming query string plus a tipo value. DescargaAdjuntoInsight turns the id
 * parameter into an integer through _generalBLL.Desencriptar and uses tipo to pick a folder and a
 * lookup. It returns the stored file from the AppSettings:DIR_REPOSITORIO directory when both the
 * record and the file exist, and the _Archivo404 view otherwise, including on any exception.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using PortalWeb.BLL.Interfaces;
using PortalWeb.Models;
using Resources;
using System.Threading;

namespace PortalWeb.Controllers
{
    public class ArchivosController : BaseController
    {
        private readonly IGeneralBLL _generalBLL;
        private readonly IInsightsBLL _insightsBLL;
        

        //Constructor
        public ArchivosController(
            IConfiguration configuration,
            ILogger<ArchivosController> logger,
            IGeneralBLL generalBLL,
            IInsightsBLL insightsBLL)
            : base(configuration, logger, generalBLL)
        {
            _generalBLL = generalBLL;
            _insightsBLL = insightsBLL;
        }


        public ActionResult Dossier()
        {
            

            string webUrl = baseUrl + "Archivos/";
            // Request.QueryString renders with its leading '?', so an incoming ?id=abc yields
            // {baseUrl}Archivos/DescargaAdjuntoInsight/?id=abc&tipo=Dossier, with the id passed on
            // exactly as received.
            ViewBag.QueryString = $"{webUrl}DescargaAdjuntoInsight/" + this.Request.QueryString + "&tipo=Dossier";
            ViewBag.Title = RInsights.MetaTitulo;
            ViewBag.Texto = RGlobal.TextDescarga;
            return View("Descarga");
        }

        public ActionResult Case()
        {
           
            string webUrl = baseUrl + "Archivos/";
            ViewBag.QueryString = $"{webUrl}DescargaAdjuntoInsight/" + this.Request.QueryString + "&tipo=Case";
            ViewBag.Title = RInsights.MetaTitulo;
            ViewBag.Texto = RGlobal.TextDescarga;
            return View("Descarga");
        }

        public ActionResult DescargaAdjuntoInsight()
        {
            try
            {
                // A decrypted value that is not a plain integer makes int.Parse throw, which lands
                // in the catch and shows _Archivo404.
                int Id = int.Parse(_generalBLL.Desencriptar(this.HttpContext.Request.Query["id"]));
                string tipo = this.HttpContext.Request.Query["tipo"];

                string dirDestino = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO");
                string repositorio = string.Empty;

                string lang = this.HttpContext.Request.Query["lang"];
                // Without a lang parameter, the current thread's culture name, such as en-US,
                // selects the attachment language.
                lang = lang == null ? Thread.CurrentThread.CurrentCulture.Name : lang;
                Archivo adjunto =null;
                
                // The comparison is exact and case-sensitive, so any other tipo value, or none, is
                // treated as a case study.
                if (tipo == "Dossier")
                {
                    repositorio = "LandingPages/";
                    adjunto = _insightsBLL.GetAdjuntoLanding(Id,lang);
                }
                else
                {
                    repositorio = "CasosDeEstudio/";
                    adjunto = _insightsBLL.GetAdjuntoCasoEstudio(Id, lang);

                }


                if (adjunto != null)
                {

                    // DIR_REPOSITORIO must end with a separator. The stored file lives at
                    // DIR_REPOSITORIO/folder/{adjunto.Id}/NombreArchivo ('/' serves Linux and
                    // Windows) and is downloaded under NombreArchivoOriginal.
                    var fullName = dirDestino + repositorio + adjunto.Id + "/" + adjunto.NombreArchivo;
                    // A record whose file is absent on disk gets the same not-found view rather
                    // than an error.
                    if (System.IO.File.Exists(fullName))
                    {
                        byte[] fileBytes = System.IO.File.ReadAllBytes(fullName);
                        string fileName = adjunto.NombreArchivoOriginal;
                        // The whole file is read into memory, and the octet-stream type makes
                        // browsers download it under the original upload name.
                        return File(fileBytes, System.Net.Mime.MediaTypeNames.Application.Octet, fileName);
                    }
                    else
                    {
                        return View("_Archivo404");
                    }
                }
                else
                {
                    return View("_Archivo404");
                }
            }
            catch (Exception ex)
            {
                // Failures from decryption, parsing, lookup or disk reads are all logged through
                // the base class and answered with the not-found view.
                GrabarErrorLog(ex);
                return View("_Archivo404");
            }
        }
    }
}
