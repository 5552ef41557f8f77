using System.Globalization;

namespace PortalWeb.Translate
{
    /// <summary>
    /// Applies the language of a request: the lang value it names, else the language cookie, else
    /// Spanish. The choice is kept in the cookie and set as the current culture ("es" or "en").
    /// </summary>
    public static class Idioma
    {
        public const string Cookie = "Idioma";

        public static void Aplicar(HttpContext context, string lang)
        {
            lang ??= context.Request.Cookies[Cookie];
            lang = lang == "en" ? "en" : "es";
            context.Response.Cookies.Append(Cookie, lang, new CookieOptions { Expires = DateTimeOffset.Now.AddYears(1), IsEssential = true });
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(lang);
        }
    }
}
