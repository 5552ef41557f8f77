/*
 * Serves the home page, its AJAX-loaded panels, site search, share-by-email, the newsletter form
 * and text-to-speech audio, choosing content by the current culture. Each action wraps its
 * business-layer calls in try/catch and logs failures through GrabarErrorLog. On failure it
 * returns an error view, empty content or a JSON failure flag, so exceptions never reach the
 * pipeline. The practice-area menu is cached in session per culture, so only the first Menu
 * request for a culture reaches the business layer. Sharing by email checks the model and captcha
 * first, then sends two mails: the share itself and a report copy to a configured address.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using PortalWeb.BLL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.VM;
using System.Net.Mail;
using System.Diagnostics;
using PortalWeb.Models.DTO;
using System.Text.Encodings.Web;
using Google.Cloud.TextToSpeech.V1;
using Google.Protobuf;
using System.Security.Policy;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Principal;

namespace PortalWeb.Controllers
{
    public class HomeController : BaseController
    {
        private IGeneralBLL _generalBLL;
        private ISlideBLL _slideBLL;
        private IAreasPracticasBLL _areasPracticasBLL;
        private ITools _tools;

        public HomeController(
            Microsoft.Extensions.Configuration.IConfiguration configuration,
            Microsoft.Extensions.Logging.ILogger<HomeController> logger,
            IGeneralBLL generalBLL,
            ISlideBLL slideBLL,
            IAreasPracticasBLL areasPracticaBLL,
            ITools tools
            ) : base(configuration, logger, generalBLL)

        {
            _generalBLL = generalBLL;
            _slideBLL = slideBLL;
            _areasPracticasBLL = areasPracticaBLL;
            _tools = tools;
            // The credentials variable is set for the whole process on every construction. It must
            // already be set when ObtenerAudio calls TextToSpeechClient.Create, which reads it to
            // find its service account.
            Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", @"C:\google-service-account-file.json");
        }

        public IActionResult Menu()
        {
            PanelAreasPracticasVM vistModel = new PanelAreasPracticasVM();

            try
            {
                // If this throws, the error is logged and the partial still renders with a model
                // whose AreasPracticas was never assigned.
                vistModel.AreasPracticas = GetCachedAreasPracticas();
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
            }

            return PartialView("_Menu", vistModel);
        }

        public IActionResult Index()
        {
            try
            {
                // Meta texts are looked up by the full culture name of the current thread, not by
                // GetCultura as the search and audio actions do.
                TextoMetaDTO textoMeta = _generalBLL.GetTextosMeta(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                ViewBag.Title = textoMeta.Title;
                ViewBag.Description = textoMeta.Description;
                ViewBag.MenuHome = "start";
                ViewBag.SuscripcionNewsletters = false;
                return View();
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return View("_ErrorCargaVista");
            }
        }

        public IActionResult IndexSuscripcionNewsletters()
        {
            try
            {
                TextoMetaDTO textoMeta = _generalBLL.GetTextosMeta(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                ViewBag.Title = textoMeta.Title;
                ViewBag.Description = textoMeta.Description;
                ViewBag.MenuHome = "start";
                // This action differs from Index only in this flag, which the shared Index view
                // receives through ViewBag.
                ViewBag.SuscripcionNewsletters = true;
                return View("Index");
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return View("_ErrorCargaVista");
            }
        }


        [AjaxOnly]
        public IActionResult SliderPrincipal()
        {
            return PartialView("_SliderPrincipal");
        }

        [AjaxOnly]
        public IActionResult PerfilFirma()
        {
            return PartialView("_PanelPerfilFirma");
        }

        [AjaxOnly]
        public IActionResult Destacados()
        {
            DestacadosVM vistaVM = new DestacadosVM();
            try
            {
                // The configured repository URL is joined to "Slides/" by plain concatenation, so
                // the setting must already end with a separator.
                vistaVM.rutaImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL") + "Slides/";
                // Take(2) keeps at most the first two slides in the order the business layer
                // returns them.
                vistaVM.destacados = _slideBLL.GetSlidesBySectionName("Destacados", System.Threading.Thread.CurrentThread.CurrentCulture.Name).Take(2).ToList();

                if (vistaVM.destacados.Count == 0)
                {
                    // Empty content lets the AJAX caller insert nothing. A thrown error returns
                    // the same empty result, so the caller cannot tell the two cases apart.
                    return Content("");
                }
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }

            return PartialView("_Destacados", vistaVM);
        }

        [AjaxOnly]
        public IActionResult PanelInstitucional()
        {
            InstitucionalVM vistaVM = new InstitucionalVM();
            try
            {
                vistaVM.rutaImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL") + "Slides/";
                // Unlike Destacados, every institutional slide is passed to the view with no cap.
                vistaVM.lstInstitucional = _slideBLL.GetSlidesBySectionName("Institucional", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                if (vistaVM.lstInstitucional.Count == 0)
                {
                    return Content("");
                }
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }

            return PartialView("_PanelInstitucional", vistaVM);
        }

        [AjaxOnly]
        public IActionResult ModoTordevik()
        {
            return PartialView("_ModoTordevik");
        }

        [AjaxOnly]
        public IActionResult Banner()
        {
            return PartialView("_Banner");
        }

        [AjaxOnly]
        public IActionResult Footer()
        {
            return PartialView("_Footer");
        }

        [AjaxOnly]
        public JsonResult ComprobacionVisitanteId(int? VisitanteId)
        {
            int visitanteId = 0;

            try
            {
                // With no id supplied, the response is success with visitanteId 0, and the
                // business layer is not called.
                if (!VisitanteId.HasValue)
                {
                    return Json(new { success = true, visitanteId });
                }
                else
                {
                    visitanteId = _generalBLL.CheckVisitanteId(VisitanteId.Value);
                }
                return Json(new { success = true, visitanteId });
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                // The status is set to 500 before falling through, so failures reach the client
                // both as the status and as success false.
                Response.StatusCode = 500;
            }

            return Json(new { success = false });
        }

        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            return View(new ErrorViewModel
            { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }

        [Route("/Error/{statusCode}")]
        public IActionResult HttpStatusCodeHandler(int statusCode)
        {
            // Reached from "/Error/{code}" routes and renders the same Error view as Error, with
            // the activity id or the request trace id.
            return View("Error", new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }

        public IActionResult Buscador(string q)
        {
            PanelBuscadorVM buscadorVM = new PanelBuscadorVM();
            try
            {
                // The total result counts come from the query and GetCultura. Any failure yields
                // empty content instead of the search view.
                buscadorVM.Buscador = _generalBLL.ObtenerCantidadTotalResultados(q, GetCultura());
                buscadorVM.Palabra = q;
                ViewBag.Title = Resources.RGlobal.TituloBusqueda;
                ViewBag.Description = Resources.RGlobal.DescripcionBusqueda;
                return View("Buscador", buscadorVM);
            }
            catch (Exception ex)
            {
                GrabarErrorLog(ex);
                return Content("");
            }
        }

        public IActionResult ContenidoBuscador(string palabra)
        {
            return PartialView("_BuscadorContenido", palabra);
        }

        public IActionResult ModalCompartirPorEmail()
        {
            return PartialView("_ModalCompartirPorEmail");
        }

        /// <summary>
        /// The key is read from configuration on every access and only passed to ValidarCaptcha.
        /// </summary>
        public string CaptchaPrivateKey { get => _configuration.GetValue<string>("AppSettings:CAPTCHA_PRIVATE_KEY"); }

        [HttpPost]
        public IActionResult CompartirPorEmail(QEmail q, string captcha)
        {
            try
            {
                // Model validation runs before the captcha check, so an invalid model returns its
                // message without the captcha being validated.
                if (!ModelState.IsValid)
                {
                    return Json(new { success = false, message = Resources.RModalEmail.ModeloInvalido });
                }
                if (!ValidarCaptcha(captcha, CaptchaPrivateKey))
                {
                    return Json(new { success = false, message = Resources.RModalEmail.ValidarCaptcha });
                }
                q.Subject = "TORDEVIK O'CYVILIO & PRIREREN: " + Resources.RModalEmail.Subject;
                // The body is the name, or Remitente when Nombre is null or empty, then the
                // resource comment text, the encoded comment, a break and the encoded original
                // content. For example, with Nombre "" the sender address heads the body.
                q.Contenido = HtmlEncoder.Default.Encode((!String.IsNullOrEmpty(q.Nombre) ? q.Nombre : q.Remitente) ?? "") + Resources.RModalEmail.Comentario + HtmlEncoder.Default.Encode(q.Comentario ?? "") + "<br />" + HtmlEncoder.Default.Encode(q.Contenido ?? "");

                _tools.SendMail(q);
                // The mail is sent before the record is saved. If SendMail throws, nothing is
                // saved and the client gets success false.
                _generalBLL.GuardarRegistroEnvioEmail(q);

                string toEmail = _configuration.GetSection("EmailsSettings:TO_EMAIL_2").Value;
                QEmail qe = new QEmail
                {
                    Remitente = q.Remitente,
                    Destinatarios = toEmail,
                    Nombre = "INFORME PORTAL WEB",
                    Subject = "INFORME PORTAL WEB: EMAIL ENVIADO - De: " + q.Remitente + " A: " + q.Destinatarios,
                    Contenido = HtmlEncoder.Default.Encode(q.Comentario ?? "") + "<br /> " + q.Contenido
                };
                // If this report mail throws, the catch returns success false, even though the
                // share mail and its record were already sent and saved.
                _tools.SendMail(qe);

                return Json(new { success = true });
            }
            catch (Exception ex)
            {
                this.GrabarErrorLog(ex);
                return Json(new { success = false, message = "" });
            }
        }

        public IActionResult ModalFormularioSuscripcionNewsletters()
        {
            try
            {
                string idProductoBRIRIREN;
                // Only a cookie culture of exactly "es" picks the Spanish form id. Any other
                // value, including no cookie, falls through to the English one.
                if (GetCultureOnCookie() == "es")
                {
                    idProductoBRIRIREN = "NEWSLETTER_FORM_ID_ES_PLACEHOLDER";
                }
                else
                {
                    idProductoBRIRIREN = "NEWSLETTER_FORM_ID_EN_PLACEHOLDER";
                }

                return PartialView("_ModalFormularioSuscripcionNewsletters", idProductoBRIRIREN);

            }
            catch (Exception ex)
            {
                this.GrabarErrorLog(ex);
                return Content("");
            }
        }


        [HttpPost]
        public async Task<IActionResult> ObtenerAudio(string text)
        {
            try
            {
                // A new client is created on each request and finds its credentials through the
                // variable set in the constructor.
                TextToSpeechClient client = TextToSpeechClient.Create();
                // Text longer than 2500 characters is cut, so a 3000-character text sends only its
                // first 2500. A null text throws here and ends in empty content.
                text = text.Length <= 2500 ? text : text.Substring(0, 2500);
                SynthesisInput input = new SynthesisInput
                {
                    Text = text
                };
                string cultura = GetCultura();

                // "es" selects a US Spanish voice, and every other culture selects a US English
                // one.
                VoiceSelectionParams voice = new VoiceSelectionParams
                {
                    LanguageCode = cultura == "es" ? "es-US" : "en-US",
                    Name = cultura == "es" ? "es-US-News-F" : "en-US-Standard-F"
                };

                var config = new AudioConfig
                {
                    AudioEncoding = AudioEncoding.Linear16,
                    EffectsProfileId = { "small-bluetooth-speaker-class-device" },
                    Pitch = -1.6,
                    SpeakingRate = 1.04,
                };

                var response = await client.SynthesizeSpeechAsync(input, voice, config);

                // The audio bytes are wrapped in a memory stream, which FileStreamResult disposes
                // after writing it to the response.
                var stream = new MemoryStream(response.AudioContent.ToByteArray());

                return new FileStreamResult(stream, "audio/wav");
            }
            catch (Exception ex)
            {
                this.GrabarErrorLog(ex);
                // Any synthesis or credential failure returns empty content instead of audio, so
                // the client must treat an empty body as failure.
                return Content("");
            }
        }


        /// <summary>
        /// A null session value counts as a miss: the list is then loaded for the culture and
        /// stored as JSON under "AreasPracticas-" plus the culture. Each language therefore has its
        /// own entry and never reads another's.
        /// </summary>
        private IList<AreaPractica> GetCachedAreasPracticas()
        {
            string culture = GetCultura();
            IList<AreaPractica> resultData = SessionHelper.GetObjectFromJson<IList<AreaPractica>>(this.HttpContext.Session, "AreasPracticas-" + culture);

            if (resultData != null)
            {
                return resultData;
            }

            resultData = _areasPracticasBLL.Get(culture);

            SessionHelper.SetObjectAsJson(this.HttpContext.Session, "AreasPracticas-" + culture, resultData);

            return resultData;
        }
    }
}
