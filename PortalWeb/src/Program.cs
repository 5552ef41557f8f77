/*
 * Builds and starts the site's web host. It configures Serilog from application settings,
 * registers the business-logic and data-access services per request, and enables a cookie-backed
 * session before assembling the middleware pipeline. Most of the file declares conventional
 * controller routes that give readable URLs to list and detail pages. Most of those routes have a
 * second form that carries a language code inside the path after "&lang=". Routes are tried in
 * registration order, so the specific patterns come before the generic routes that close the list,
 * and Main then blocks in Run until the host shuts down.
 */
using Microsoft.AspNetCore.Http;
using Serilog;
using PortalWeb;
using PortalWeb.BLL;
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Controllers;
using Serilog.Events;
using PortalWeb.Services;

/// <summary>
/// Holds only the entry point; every service, middleware step and route is configured inside Main.
/// </summary>
internal class Program
{
    /// <summary>
    /// Services must all be registered before Build, and middleware and routes can only be added to
    /// the built application, so the three phases below must keep this order.
    /// </summary>
    private static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);

        // The logger's sinks and minimum levels come from the configuration the builder has
        // already loaded, so changing logging needs only a settings change.
        var logger = new LoggerConfiguration()
                       .ReadFrom.Configuration(builder.Configuration)
                       .CreateLogger();
        // Assigning the static logger lets code that writes through the static Log class share the
        // same sinks as the host.
        Log.Logger = logger;
        // Framework and hosting log output goes through this same Serilog logger instead of the
        // default providers.
        builder.Host.UseSerilog(logger);

        builder.Services.AddControllersWithViews();
        // Each interface is bound to one implementation with a scoped lifetime, so one instance is
        // shared within an HTTP request and discarded at its end; a type that takes one of these
        // in its constructor gets the instance of the current request.
        builder.Services.AddScoped<IGeneralBLL, GeneralBLL>();
        builder.Services.AddScoped<IGeneralDAL, GeneralDAL>();
        builder.Services.AddScoped<ISlideBLL, SlideBLL>();
        builder.Services.AddScoped<ISlideDAL, SlideDAL>();
        builder.Services.AddScoped<IInsightsBLL, InsightsBLL>();
        builder.Services.AddScoped<IInsightsDAL, InsightsDAL>();
        builder.Services.AddScoped<IEventosBLL, EventosBLL>();
        builder.Services.AddScoped<IEventosDAL, EventosDAL>();
        builder.Services.AddScoped<INovedadesBLL, NovedadesBLL>();
        builder.Services.AddScoped<INovedadesDAL, NovedadesDAL>();
        builder.Services.AddScoped<IAreasPracticasBLL, AreasPracticasBLL>();
        builder.Services.AddScoped<IAreasPracticasDAL, AreasPracticasDAL>();
        builder.Services.AddScoped<IProfesionalesBLL, ProfesionalesBLL>();
        builder.Services.AddScoped<IProfesionalesDAL, ProfesionalesDAL>();
        builder.Services.AddScoped<IPodcastsBLL, PodcastsBLL>();
        builder.Services.AddScoped<IPodcastsDAL, PodcastsDAL>();
        builder.Services.AddScoped<IPremiosBLL, PremiosBLL>();
        builder.Services.AddScoped<IPremiosDAL, PremiosDAL>();
        builder.Services.AddScoped<IVariosBLL, VariosBLL>();
        builder.Services.AddScoped<IVariosDAL, VariosDAL>();
        // Like the services above, Tools is scoped, so it must not be injected into a singleton;
        // in Development the default scope validation rejects such a dependency.
        builder.Services.AddScoped<ITools, Tools>();
        builder.Services.AddScoped<IOportunidadesBLL, OportunidadesBLL>();
        builder.Services.AddScoped<IHiringRoomDAL, HiringRoomDAL>();
        // Session values are found through a cookie, and the idle timeout restarts whenever a
        // request uses the session, so a visitor inactive for more than 24 hours starts again with
        // an empty session.
        builder.Services.AddSession(options =>
        {
            options.IdleTimeout = TimeSpan.FromHours(24); // Set the session timeout to 24 hours
            options.Cookie.SecurePolicy = CookieSecurePolicy.Always; // Ensures the cookie is sent only over HTTPS
            options.Cookie.SameSite = SameSiteMode.Strict; // Strictly prevents the cookie from being sent in cross-origin requests
            options.Cookie.IsEssential = true; // Ensures the session cookie is used even when consent is not given

        });

        builder.Services.AddRazorPages();


        var app = builder.Build();

        // Placed first so the single summary event it writes per request covers the time and
        // status code of everything that runs after it, including the exception handlers.
        app.UseSerilogRequestLogging();

        // Outside Development, errors go to the application's own exception middleware and HSTS
        // tells browsers to keep using HTTPS on later visits; only in Development is the detailed
        // exception page with stack traces shown.
        if (!app.Environment.IsDevelopment())
        {
            app.UseExceptionMiddleware();
            app.UseHsts();
        }
        else
        {
            app.UseDeveloperExceptionPage();
        }

        // Static files are served before session and routing, so requests for scripts, styles and
        // images end here without loading session state or matching a route.
        app.UseStaticFiles();
        // Session must come before routing and the endpoints so controller actions can read and
        // write HttpContext.Session; using the session without this middleware throws.
        app.UseSession();
        app.UseRouting();

        // Authorization sits after UseRouting because it reads the authorization metadata of the
        // endpoint that routing selected.
        app.UseAuthorization();

        // Conventional routes are matched in the order they are added, so each specific pattern
        // here takes priority over the generic patterns registered at the end.
        app.MapControllerRoute(
            name: "GenerarTxt",
            pattern: "/AreasPracticas/generartxt",
        defaults: new { controller = "AreasPracticas", action = "GenerarTxt" });

        app.MapControllerRoute(
            name: "HomeSuscripcionNewsletter",
            pattern: "/suscripcion/newsletters",
        defaults: new { controller = "Home", action = "IndexSuscripcionNewsletters" });
       
       app.MapControllerRoute(
            name: "Diversidad",
            pattern: "diversidad",
            defaults: new { controller = "Diversidad", action = "Index" });

       // The "&lang={lang}" text is part of the path, not a query string, because a query begins
       // only at "?". So "/diversidad&lang=en" matches here with lang bound to "en", while
       // "/diversidad?lang=en" matches the plain route above and leaves lang to query-string
       // binding.
       app.MapControllerRoute(
            name: "DiversidadLang",
            pattern: "diversidad&lang={lang}",
            defaults: new { controller = "Diversidad", action = "Index" });
       
       app.MapControllerRoute(
            name: "PodcastLang",
            pattern: "podcast&lang={lang}",
            defaults: new { controller = "Podcasts", action = "Podcast" });

        app.MapControllerRoute(
            name: "Podcast",
            pattern: "podcast",
            defaults: new { controller = "Podcasts", action = "Podcast" });

        // A segment holding several parameters is matched from its right end. For
        // "podcast/mi-episodio-7&lang=en", the last "&lang=" gives lang "en", then the last hyphen
        // gives id "7", leaving slug "mi-episodio"; slugs may therefore contain hyphens but ids
        // may not.
        app.MapControllerRoute(
             name: "PodcastDetalleLang",
             pattern: "podcast/{slug}-{id}&lang={lang}",
             defaults: new { controller = "Podcasts", action = "Detalle" });

        // Without the language suffix the same split applies: "podcast/mi-episodio-7" yields slug
        // "mi-episodio" and id "7".
        app.MapControllerRoute(
             name: "PodcastDetalle",
             pattern: "podcast/{slug}-{id}",
             defaults: new { controller = "Podcasts", action = "Detalle" });
        
        app.MapControllerRoute(
            name: "PoliticaPrivacidadLang",
           pattern: "PoliticaPrivacidad&lang={lang}",
           defaults: new { controller = "Varios", action = "PoliticaPrivacidad" });

        app.MapControllerRoute(
            name: "PoliticaPrivacidad",
           pattern: "PoliticaPrivacidad",
           defaults: new { controller = "Varios", action = "PoliticaPrivacidad" });
        
        app.MapControllerRoute(
            name: "CarreraLang",
            pattern: "carrera&lang={lang}",
            defaults: new { controller = "Carrera", action = "Index" });

        app.MapControllerRoute(
            name: "Carrera",
            pattern: "carrera",
            defaults: new { controller = "Carrera", action = "Index" });
       
        app.MapControllerRoute(
            name: "ContactoLang",
            pattern: "contacto&lang={lang}",
            defaults: new { controller = "Varios", action = "Contacto" });

        app.MapControllerRoute(
            name: "Contacto",
            pattern: "contacto",
            defaults: new { controller = "Varios", action = "Contacto" });
        
        app.MapControllerRoute(
            name: "AvisoLegalLang",
            pattern: "aviso-legal&lang={lang}",
            defaults: new { controller = "Varios", action = "AvisoLegal" });

        app.MapControllerRoute(
            name: "AvisoLegal",
            pattern: "aviso-legal",
            defaults: new { controller = "Varios", action = "AvisoLegal" });
       
        app.MapControllerRoute(
           name: "PremiosLang",
           pattern: "institucional/premios-y-reconocimientos&lang={lang}",
           defaults: new { controller = "Premios", action = "Premios" });

        app.MapControllerRoute(
            name: "Premios",
           pattern: "institucional/premios-y-reconocimientos",
           defaults: new { controller = "Premios", action = "Premios" });

        // The {type} segment accepts any value, so a two-segment path under "institucional/" whose
        // last segment contains a hyphen reaches Premios.Detalle; one-segment pages such as
        // "institucional/perfil" never match it because a second segment is required.
        app.MapControllerRoute(
            name: "PremiosDetalleLang",
            pattern: "institucional/{type}/{slug}-{id}&lang={lang}",
            defaults: new { controller = "Premios", action = "Detalle" });

        app.MapControllerRoute(
            name: "PremiosDetalle",
            pattern: "institucional/{type}/{slug}-{id}",
            defaults: new { controller = "Premios", action = "Detalle" });

        app.MapControllerRoute(
            name: "ArticuloLang",
            pattern: "Publicacion/{slug}-{id}&lang={lang}",
            defaults: new { controller = "Insights", action = "DetalleArticulo" });
        
        app.MapControllerRoute(
            name: "Articulo",
            pattern: "Publicacion/{slug}-{id}",
            defaults: new { controller = "Insights", action = "DetalleArticulo" });

        app.MapControllerRoute( 
            name: "DossierLang",
            pattern: "Landing/{slug}-{id}&lang={lang}",
            defaults: new { controller = "Insights", action = "DetalleDossier" });

        app.MapControllerRoute(
            name: "Dossier",
            pattern: "Landing/{slug}-{id}",
            defaults: new { controller = "Insights", action = "DetalleDossier" });

        app.MapControllerRoute(
            name: "CasoEstudioLang",
            pattern: "CaseStudy/{slug}-{id}&lang={lang}",
            defaults: new { controller = "Insights", action = "DetalleCasoEstudio" });

        app.MapControllerRoute( 
            name: "CasoEstudio",
            pattern: "CaseStudy/{slug}-{id}",
            defaults: new { controller = "Insights", action = "DetalleCasoEstudio" });

        app.MapControllerRoute(
            name: "InsightsLang",
            pattern: "publicaciones&lang={lang}",
            defaults: new { controller = "Insights", action = "Insights" });

        app.MapControllerRoute(
            name: "Insights",
            pattern: "publicaciones",
            defaults: new { controller = "Insights", action = "Insights" });
        
        app.MapControllerRoute(
            name: "EventosLang",
            pattern: "events&lang={lang}",
            defaults: new { controller = "Eventos", action = "Eventos" });

        app.MapControllerRoute(
            name: "Eventos",
            pattern: "events",
            defaults: new { controller = "Eventos", action = "Eventos" });
        
        app.MapControllerRoute(
            name: "EventosDetalleLang",
            pattern: "Evento/{slug}-{id}&lang={lang}",
            defaults: new { controller = "Eventos", action = "Detalle" });

        app.MapControllerRoute(
            name: "EventosDetalle",
            pattern: "Evento/{slug}-{id}",
            defaults: new { controller = "Eventos", action = "Detalle" });

        app.MapControllerRoute(
            name: "ProbonoLang",
            pattern: "probono&lang={lang}",
            defaults: new { controller = "Probono", action = "Index" });

        app.MapControllerRoute(
            name: "Probono",
            pattern: "probono",
            defaults: new { controller = "Probono", action = "Index" });

        // This route and the "Premios" route both reach Premios.Premios, one at the site root and
        // one under "institucional/".
        app.MapControllerRoute(
            name: "PremiosReconocimientos",
            pattern: "premios-y-reconocimientos",
            defaults: new { controller = "Premios", action = "Premios" });

        // This pattern has no "&lang" literal, so the language follows the equals sign directly:
        // "premios-y-reconocimientos=en" binds lang to "en".
        app.MapControllerRoute(
            name: "PremiosReconocimientosLang",
            pattern: "premios-y-reconocimientos={lang}",
            defaults: new { controller = "Premios", action = "Premios" });
      
        // Maps the singular URL segment "InternationalDesk" to the plural action
        // InternationalDesks, which the default controller/action route would not do.
        app.MapControllerRoute(
            name: "InternationalDesksLang",
            pattern: "AreasPracticas/InternationalDesk&lang={lang}",
            defaults: new { controller = "AreasPracticas", action = "InternationalDesks" });

        app.MapControllerRoute(
            name: "InternationalDesks",
            pattern: "AreasPracticas/InternationalDesk",
            defaults: new { controller = "AreasPracticas", action = "InternationalDesks" });


        app.MapControllerRoute(
            name: "AreasPracticasLang",
             pattern: "areas-de-practica&lang={lang}",
            defaults: new { controller = "AreasPracticas", action = "AreasPracticas" });

        app.MapControllerRoute(
            name: "AreasPracticas",
            pattern: "areas-de-practica",
            defaults: new { controller = "AreasPracticas", action = "AreasPracticas" });
        
        // Detail URLs end in "{slug}-{id}", so "areas-de-practica/derecho-laboral-12" gives slug
        // "derecho-laboral" and id "12". The list route has only one segment, so it never competes
        // with these.
        app.MapControllerRoute(
            name: "AreasPracticasDetalleLang",
            pattern: "areas-de-practica/{slug}-{id}&lang={lang}",
            defaults: new { controller = "AreasPracticas", action = "GetDetalleAreaPractica" });

        app.MapControllerRoute(
            name: "AreasPracticasDetalle",
            pattern: "areas-de-practica/{slug}-{id}",
            defaults: new { controller = "AreasPracticas", action = "GetDetalleAreaPractica" });

        app.MapControllerRoute(
            name: "InternacionalLang",
            pattern: "Institucional/internacional&lang={lang}",
            defaults: new { controller = "Varios", action = "VinculosInternacionales" });

        app.MapControllerRoute(
            name: "Internacional",
            pattern: "Institucional/internacional",
            defaults: new { controller = "Varios", action = "VinculosInternacionales" });

        app.MapControllerRoute(
            name: "CulturaValoresLang",
            pattern: "institucional/cultura-y-valores&lang={lang}",
            defaults: new { controller = "Varios", action = "CulturaValor" });

        app.MapControllerRoute(
            name: "CulturaValores",
            pattern: "institucional/cultura-y-valores",
            defaults: new { controller = "Varios", action = "CulturaValor" });

        app.MapControllerRoute(
            name: "BuscadorLang",
            pattern: "buscador&lang={lang}",
            defaults: new { controller = "Home", action = "Buscador" });

        app.MapControllerRoute(
            name: "Buscador",
            pattern: "buscador",
            defaults: new { controller = "Home", action = "Buscador" });

        app.MapControllerRoute(
            name: "NovedadesLang",
            pattern: "novedades-y-eventos&lang={lang}",
            defaults: new { controller = "Novedades", action = "Novedades" });
        
        app.MapControllerRoute(
            name: "Novedades",
            pattern: "novedades-y-eventos",
            defaults: new { controller = "Novedades", action = "Novedades" });

        app.MapControllerRoute(
            name: "NovedadDetalleLang",
            pattern: "novedad/{slug}-{id}&lang={lang}",
            defaults: new { controller = "Novedades", action = "DetalleNovedad" });

        app.MapControllerRoute(
            name: "NovedadDetalle",
            pattern: "novedad/{slug}-{id}",
            defaults: new { controller = "Novedades", action = "DetalleNovedad" });

        app.MapControllerRoute(
            name: "PerfilFirmaLang",
            pattern: "institucional/perfil&lang={lang}",
            defaults: new { controller = "Varios", action = "PerfilFirma" });

        app.MapControllerRoute(
            name: "PerfilFirma",
            pattern: "institucional/perfil",
            defaults: new { controller = "Varios", action = "PerfilFirma" });

        app.MapControllerRoute(
            name: "ProfesionalesLang",
            pattern: "profesionales&lang={lang}",
            defaults: new { controller = "Profesionales", action = "Profesionales" });

        app.MapControllerRoute(
            name: "Profesionales",
            pattern: "profesionales",
            defaults: new { controller = "Profesionales", action = "Profesionales" });

        app.MapControllerRoute(
            name: "ProfesionalDetalleLang",
            pattern: "profesional/{slug}-{id}&lang={lang}",
            defaults: new { controller = "Profesionales", action = "DetalleProfesional" });

        app.MapControllerRoute(
            name: "ProfesionalDetalle",
            pattern: "profesional/{slug}-{id}",
            defaults: new { controller = "Profesionales", action = "DetalleProfesional" });
       
        // Unlike most pairs here, the plain route is added before its language variant; their
        // literals differ, so the order between the two does not change which one matches.
        app.MapControllerRoute(
            name: "ModoTordevik",
            pattern: "modo-tordevik",
            defaults: new { controller = "ModoTordevik", action = "Index" });

        app.MapControllerRoute(
            name: "ModoTordevikLang",
            pattern: "modo-tordevik&lang={lang}",
            defaults: new { controller = "ModoTordevik", action = "Index" });

        // Both values share one segment, split at its last hyphen:
        // "areas-de-practica/detalle/15-en" gives id "15" and lang "en", so a lang containing a
        // hyphen would shift part of it into id. The extra "detalle" segment keeps this route
        // apart from the one-segment detail route above.
        app.MapControllerRoute(
            name: "DetalleAreaJson",
            pattern: "areas-de-practica/detalle/{id}-{lang}",
            defaults: new { controller = "AreasPracticas", action = "GetJsonDetalle" });


        // Matches a root path such as "/lang=en" and sends it to Home.Index with lang "en".
        app.MapControllerRoute(
           name: "RootLang",
           pattern: "lang={lang}",
           defaults: new { controller = "Home", action = "Index" });

        // Generic fallback for any controller and action that carries a language suffix. For
        // example, "/Home/Index/5&lang=en" binds id "5" and lang "en". It is added before
        // "default", which would otherwise take "5&lang=en" whole as the id.
        app.MapControllerRoute(
           name: "DefaultLocalizedId",
           pattern: "{controller=Home}/{action=Index}/{id}&lang={lang}");

        // Same idea without an id: "/Varios/Contacto&lang=en" gives controller Varios, action
        // Contacto and lang "en".
        app.MapControllerRoute(
           name: "DefaultLocalized",
           pattern: "{controller=Home}/{action=Index}&lang={lang}");

        // Last-resort route with Home and Index as defaults and an optional id, so "/" reaches
        // Home.Index and "/Eventos/Eventos" reaches that action without a language.
        app.MapControllerRoute(
            name: "default",
            pattern: "{controller=Home}/{action=Index}/{id?}");

        // Starts listening and blocks the calling thread until the host is stopped.
        app.Run();
    }
}
