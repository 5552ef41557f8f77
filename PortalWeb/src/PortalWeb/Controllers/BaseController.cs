using System.Globalization;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using PortalWeb.BLL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Translate;

namespace PortalWeb.Controllers
{
    /// <summary>
    /// Applies the request's language before each action and holds what every controller shares:
    /// settings, logging, the site's base address and the alerts shown by the layout.
    /// </summary>
    public class BaseController : Controller
    {
        protected readonly IConfiguration _configuration;
        private readonly ILogger _logger;
        protected string baseUrl;
        protected string tordevikTitle = " - Tordevik O'Cyvilio & Prireren";

        public BaseController(IConfiguration configuration, ILogger logger, IGeneralBLL generalBLL)
        {
            _configuration = configuration;
            _logger = logger;
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            Idioma.Aplicar(HttpContext, (string)Request.Query["lang"] ?? (string)RouteData.Values["lang"]);
            baseUrl = $"{Request.Scheme}://{Request.Host}{Request.PathBase}/";
            base.OnActionExecuting(context);
        }

        protected string GetCultura()
        {
            return CultureInfo.CurrentCulture.Name;
        }

        /// <summary>
        /// The language kept in the cookie; on a first visit, the one just applied.
        /// </summary>
        protected string GetCultureOnCookie()
        {
            return Request.Cookies[Idioma.Cookie] ?? GetCultura();
        }

        protected string GetRutaBaseImagenes()
        {
            return _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
        }

        protected void GrabarErrorLog(Exception ex)
        {
            _logger.LogError(ex, "{Mensaje}", ex.Message);
        }

        protected void GrabarInfoLog(string mensaje)
        {
            _logger.LogInformation("{Mensaje}", mensaje);
        }

        /// <summary>
        /// Adds an error alert, which the layout shows on the next page it renders.
        /// </summary>
        protected void Danger(string message)
        {
            var alerts = TempData.ContainsKey(Alert.TempDataKey) ? JsonSerializer.Deserialize<List<Alert>>((string)TempData[Alert.TempDataKey]) : new List<Alert>();
            alerts.Add(new Alert { AlertStyle = "danger", Message = message });
            TempData[Alert.TempDataKey] = JsonSerializer.Serialize(alerts);
        }

        /// <summary>
        /// Asks the captcha service (AppSettings:URL_VALIDAR_CAPTCHA) whether the response is valid.
        /// </summary>
        protected bool ValidarCaptcha(string captcha, string secret)
        {
            using var client = new HttpClient();
            var respuesta = client.PostAsync(_configuration.GetValue<string>("AppSettings:URL_VALIDAR_CAPTCHA"),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["secret"] = secret, ["response"] = captcha ?? "" })).Result;
            var validacion = JsonSerializer.Deserialize<ValidacionCaptcha>(respuesta.Content.ReadAsStringAsync().Result);
            return validacion?.success == true;
        }
    }
}
