/*
 * Tests the home page and site-wide behaviour. It covers the meta texts read from the database and
 * the featured, news, events and insights panels. It also covers the language chosen by route,
 * query or cookie, the newsletter modal, the visitor id check and the redirect for unknown
 * addresses.
 */
using System.Net;

namespace PortalWeb.Tests
{
    public class HomeTests : IClassFixture<Sitio>
    {
        private readonly Sitio _sitio;

        public HomeTests(Sitio sitio)
        {
            _sitio = sitio;
        }

        [Fact]
        public async Task InicioMuestraLosTextosDeLaBaseYLasFilasDeCadaSeccion()
        {
            string marca = "Prueba" + Guid.NewGuid().ToString("N")[..8];
            // Upserts the single Spanish meta row, replacing whatever title and description it
            // held.
            Sitio.Sql("INSERT INTO textos_meta VALUES ('es', @p0, @p1) ON CONFLICT (culture) DO UPDATE SET title = @p0, description = @p1", marca + " titulo", marca + " descripcion");
            // With m the lowest existing orden (0 if none), n = 1, 2, 3 inserts titles 3, 2, 1 at
            // orden m-1, m-2, m-3, all below every other slide. The assertions expect only the two
            // lowest, titles 1 and 2, to be shown.
            Sitio.Sql("INSERT INTO slides (seccion, culture, orden, title) SELECT 'Destacados', 'es', m - n, @p0 || (4 - n) FROM (SELECT coalesce(min(orden), 0) AS m FROM slides) AS x, generate_series(1, 3) AS n", marca);
            int id = Sitio.NuevoId("novedades");
            // The 2100 date makes these the newest rows in their tables.
            Sitio.Sql("INSERT INTO novedades (id, culture, titulo, slug, fecha_publicacion) VALUES (@p0, 'es', @p1, 'n', '2100-01-01')", id, marca + " novedad");
            Sitio.Sql("INSERT INTO eventos (id, culture, titulo, slug, fecha_desde) VALUES (@p0, 'es', @p1, 'e', '2100-01-01')", Sitio.NuevoId("eventos"), marca + " evento");
            Sitio.Sql("INSERT INTO insights (id, culture, tipo, titulo, slug, fecha_publicacion) VALUES (@p0, 'es', 1, @p1, 'i', '2100-01-01')", Sitio.NuevoId("insights"), marca + " insight");
            // A picture name without a file extension must not keep the insight out of the
            // carousel.
            Sitio.Sql("INSERT INTO insights (id, culture, tipo, titulo, slug, fecha_publicacion, picture) VALUES (@p0, 'es', 1, @p1, 'i', '2100-01-01', 'foto')", Sitio.NuevoId("insights"), marca + " sin extension");
            var ajax = _sitio.Cliente(ajax: true);

            // The request uses an https base address, and the Strict-Transport-Security header is
            // asserted on its response.
            var respuesta = await _sitio.Cliente(baseAddress: "https://portal.example").GetAsync("/");
            string inicio = await respuesta.Content.ReadAsStringAsync();
            string destacados = await ajax.GetStringAsync("/Home/Destacados");

            Assert.Contains($"<title>{marca} titulo</title>", inicio);
            Assert.Contains($"content=\"{marca} descripcion\"", inicio);
            Assert.True(respuesta.Headers.Contains("Strict-Transport-Security"));
            Assert.Contains(marca + "1", destacados);
            Assert.Contains(marca + "2", destacados);
            Assert.DoesNotContain(marca + "3", destacados);
            Assert.Contains($"href=\"/novedad/n-{id}\"", await ajax.GetStringAsync("/Novedades/PanelGeneral"));
            Assert.Contains(marca + " evento", await ajax.GetStringAsync("/Eventos/PanelGeneral"));
            string carrusel = await ajax.GetStringAsync("/Insights/CarruselInsights");
            Assert.Contains(marca + " insight", carrusel);
            Assert.Contains(marca + " sin extension", carrusel);
        }

        [Fact]
        public async Task ElIdiomaDeLaRutaQuedaEnLaCookieParaLasSecciones()
        {
            Sitio.Sql("INSERT INTO textos_meta VALUES ('en', 'English title', 'English description') ON CONFLICT (culture) DO UPDATE SET title = 'English title'");
            var client = _sitio.Cliente();

            // Visiting /lang=en sets the language, and the same client keeps the cookie. The
            // footer below is therefore English without any lang parameter, while an explicit
            // lang=es overrides it.
            Assert.Contains("<title>English title</title>", await client.GetStringAsync("/lang=en"));
            client.DefaultRequestHeaders.Add("X-Requested-With", "XMLHttpRequest");
            Assert.Contains("Legal notice", await client.GetStringAsync("/Home/Footer"));
            Assert.Contains("Aviso legal", await client.GetStringAsync("/Home/Footer?lang=es"));
        }

        [Fact]
        public async Task ElEnlaceDeIdiomaCambiaSoloLangYGanaALaRuta()
        {
            var client = _sitio.Cliente();

            // Here lang sits in the path and q in the query; the language link must keep q and
            // change only lang.
            string pagina = await client.GetStringAsync("/events&lang=en?q=x");

            Assert.Contains("<title>Events</title>", pagina);
            Assert.Contains("href=\"?q=x&amp;lang=es\"", pagina);
            // A lang in the query string wins over the one in the path.
            Assert.Contains("<title>Eventos</title>", await client.GetStringAsync("/events&lang=en?q=x&lang=es"));
        }

        [Fact]
        public async Task SuscripcionAbreElModalDelNewsletterConElFormularioDelIdioma()
        {
            var client = _sitio.Cliente();
            const string modal = "AbrirModalPersonalizado('/Home/ModalFormularioSuscripcionNewsletters')";

            // Only the subscription route opens the modal on load; after /lang=en, the cookie
            // makes the modal use the English form id.
            Assert.Contains(modal, await client.GetStringAsync("/suscripcion/newsletters"));
            Assert.Contains("NEWSLETTER_FORM_ID_ES_PLACEHOLDER", await client.GetStringAsync("/Home/ModalFormularioSuscripcionNewsletters"));
            Assert.DoesNotContain(modal, await client.GetStringAsync("/lang=en"));
            Assert.Contains("NEWSLETTER_FORM_ID_EN_PLACEHOLDER", await client.GetStringAsync("/Home/ModalFormularioSuscripcionNewsletters"));
        }

        [Fact]
        public async Task ComprobacionVisitanteIdDevuelveElIdSoloSiEsConocido()
        {
            int id = Sitio.NuevoId("visitantes");
            Sitio.Sql("INSERT INTO visitantes (id) VALUES (@p0)", id);
            var ajax = _sitio.Cliente(ajax: true);

            // A known id is echoed back; an unknown or missing id gives 0, still with success
            // true.
            Assert.Equal($"{{\"success\":true,\"visitanteId\":{id}}}", await ajax.GetStringAsync($"/Home/ComprobacionVisitanteId?VisitanteId={id}"));
            Assert.Equal("{\"success\":true,\"visitanteId\":0}", await ajax.GetStringAsync($"/Home/ComprobacionVisitanteId?VisitanteId={id + 5000}"));
            Assert.Equal("{\"success\":true,\"visitanteId\":0}", await ajax.GetStringAsync("/Home/ComprobacionVisitanteId"));
        }

        [Fact]
        public async Task UnaDireccionDesconocidaLlevaALaPaginaDeError()
        {
            var respuesta = await _sitio.Cliente().GetAsync("/NoExiste/Nada");

            // Unknown routes answer with a redirect to /Error/404, whose page shows the code
            // inside a code element.
            Assert.Equal(HttpStatusCode.Redirect, respuesta.StatusCode);
            Assert.EndsWith("/Error/404", respuesta.Headers.Location.OriginalString);
            Assert.Matches("<code>.+</code>", await _sitio.Cliente().GetStringAsync("/Error/404"));
        }
    }
}
