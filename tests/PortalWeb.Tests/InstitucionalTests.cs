/*
 * Checks the institutional pages end to end over HTTP through the shared Sitio fixture. Full pages
 * are requested with the plain client and must carry data-url placeholders. The section behind
 * each placeholder is then fetched separately with the client built with ajax: true. Data-driven
 * pages are seeded first with Sitio.Sql, putting a random marker in the inserted text so that
 * assertions match only rows written by that test. The careers test also reads the
 * hiringroom_tokens table before and after a request, to see that a rejected access token gets
 * replaced.
 */
namespace PortalWeb.Tests
{
    public class InstitucionalTests : IClassFixture<Sitio>
    {
        private readonly Sitio _sitio;

        public InstitucionalTests(Sitio sitio)
        {
            _sitio = sitio;
        }

        [Fact]
        public async Task ProbonoCargaSusSieteSecciones()
        {
            var ajax = _sitio.Cliente(ajax: true);
            // Every name here must appear on the page as a data-url and must also answer, as a
            // section route, with a heading.
            string[] secciones = { "Header", "HorasTrabajo", "CarruselHorasEquipo", "EnQueTrabajamos", "QuienesTrabajamos", "CarruselCuantosClientes", "EspacioEjemplo" };

            string pagina = await _sitio.Cliente().GetStringAsync("/probono&lang=en");

            foreach (string seccion in secciones)
            {
                Assert.Contains($"data-url=\"/Probono/{seccion}\"", pagina);
                // The pattern needs a non-empty h1 or h2 whose opening and closing tags are on one
                // line, because . does not match a newline.
                Assert.Matches("<h[12]>.+</h[12]>", await ajax.GetStringAsync("/Probono/" + seccion));
            }
            // Only this request carries lang=en, so finding the English heading text shows that
            // the section itself honours the language parameter.
            Assert.Contains("Working hours", await ajax.GetStringAsync("/Probono/HorasTrabajo?lang=en"));
        }

        [Fact]
        public async Task ModoTordevikCargaSusSeccionesYElVideoConSuNombre()
        {
            var ajax = _sitio.Cliente(ajax: true);
            string[] secciones = { "Header", "Mosaico", "Espacios", "Evolucion", "CarruselModos", "VideosProtagonistas" };

            string pagina = await _sitio.Cliente().GetStringAsync("/modo-tordevik&lang=en");
            string videos = await ajax.GetStringAsync("/ModoTordevik/VideosProtagonistas?lang=en");
            // The name is URL-encoded here. The modal must show it decoded as Ana Paz, and the
            // video id must end up in the youtube-nocookie embed address.
            string modal = await ajax.GetStringAsync("/ModoTordevik/ModalVideoEmbebido?video=abc123&nombreProtagonista=Ana%20Paz");

            Assert.Contains("<title>Tordevik mode</title>", pagina);
            foreach (string seccion in secciones)
            {
                Assert.Contains($"data-url=\"/ModoTordevik/{seccion}\"", pagina);
                Assert.Matches("<h[12]>.+</h[12]>", await ajax.GetStringAsync("/ModoTordevik/" + seccion));
            }
            Assert.Contains("Our people", videos);
            Assert.Contains("AbrirModalPersonalizado('/ModoTordevik/ModalVideoEmbebido?video=", videos);
            Assert.Contains("src=\"https://www.youtube-nocookie.com/embed/abc123\"", modal);
            Assert.Contains("<h3>Ana Paz</h3>", modal);
        }

        [Fact]
        public async Task PaginasDeLaFirmaMuestranSusFilasYTextos()
        {
            // The marker is Prueba followed by the first 8 of the 32 hex digits of a new GUID, so
            // each run writes text that no other run wrote.
            string marca = "Prueba" + Guid.NewGuid().ToString("N")[..8];
            // The upsert is keyed on culture, so an existing English profile row is overwritten.
            // Both marker texts are then expected on the English profile page.
            Sitio.Sql("INSERT INTO perfil_firma VALUES ('en', @p0, @p1) ON CONFLICT (culture) DO UPDATE SET historia = @p0, perfil_estudio = @p1", marca + " history", marca + " profile");
            int id = Sitio.NuevoId("varios_firma");
            // Three rows are inserted: id is a Spanish internacional row, and id + 1 is a cultura
            // row stored in both Spanish and English. The internacional page must show its own row
            // but not the cultura row, so that page filters by seccion.
            Sitio.Sql("INSERT INTO varios_firma (id, culture, seccion, orden, titulo, descripcion) VALUES (@p0, 'es', 'internacional', 0, @p1, 'red'), (@p0 + 1, 'es', 'cultura', 0, @p2, 'valor'), (@p0 + 1, 'en', 'cultura', 0, 'Value', 'value')", id, marca + " vinculo", marca + " cultura");
            var client = _sitio.Cliente();

            string perfil = await client.GetStringAsync("/institucional/perfil&lang=en");
            string internacional = await client.GetStringAsync("/Institucional/internacional&lang=es");
            // No lang is passed here, yet the page must still show the Spanish cultura row.
            string cultura = await client.GetStringAsync("/institucional/cultura-y-valores");

            Assert.Contains(marca + " history", perfil);
            Assert.Contains(marca + " profile", perfil);
            Assert.Contains(marca + " vinculo", internacional);
            Assert.DoesNotContain(marca + " cultura", internacional);
            Assert.Contains(marca + " cultura", cultura);
            Assert.Contains("<title>Contacto</title>", await client.GetStringAsync("/contacto"));
            Assert.Contains("<h1>Legal notice</h1>", await client.GetStringAsync("/aviso-legal&lang=en"));
            // The í arrives as the character reference &#xED; because the default HTML encoder
            // escapes non-ASCII text.
            Assert.Contains("<h1>Pol&#xED;tica de privacidad</h1>", await client.GetStringAsync("/PoliticaPrivacidad&lang=es"));
        }

        [Fact]
        public async Task DiversidadCargaLosPremiosDeDiversidad()
        {
            string marca = "Prueba" + Guid.NewGuid().ToString("N")[..8];
            // The rows get consecutive ids id and id + 1 and share year and type, differing only
            // in the diversidad flag. The panel must list the first row and leave out the second.
            Sitio.Sql("INSERT INTO premios (id, culture, type, year, titulo, slug, diversidad) VALUES (@p0, 'es', 'premios', 2025, @p1, 'd', true), (@p0 + 1, 'es', 'premios', 2025, @p2, 'p', false)", Sitio.NuevoId("premios"), marca + " diversidad", marca + " comun");

            string pagina = await _sitio.Cliente().GetStringAsync("/diversidad&lang=en");
            string panel = await _sitio.Cliente(ajax: true).GetStringAsync("/Premios/PanelPremioByDiversidad");

            Assert.Contains("<title>Diversity</title>", pagina);
            Assert.Contains("data-url=\"/Premios/PanelPremioByDiversidad\"", pagina);
            Assert.Contains(marca + " diversidad", panel);
            Assert.DoesNotContain(marca + " comun", panel);
        }

        [Fact]
        public async Task CarreraListaLasVacantesYRenuevaElTokenRechazado()
        {
            // After the table is emptied, the first careers request must store a token pair, whose
            // refresh token is read back next. That scalar read expects exactly one row.
            Sitio.Sql("DELETE FROM hiringroom_tokens");
            var client = _sitio.Cliente();

            Assert.Contains("Pasante - Derecho Tributario", await client.GetStringAsync("/carrera"));
            string refresco = (string)Sitio.Sql("SELECT refresh_token FROM hiringroom_tokens");
            // Overwriting the access token means the next request meets a rejected token. The
            // listing must still appear, and afterwards one row must hold both a new access token
            // and a refresh token different from the saved one.
            Sitio.Sql("UPDATE hiringroom_tokens SET access_token = 'caducado'");

            Assert.Contains("Pasante - Derecho Tributario", await client.GetStringAsync("/carrera&lang=en"));
            // count(*) comes back as a bigint, which is why it is compared with the boxed long 1L.
            Assert.Equal(1L, Sitio.Sql("SELECT count(*) FROM hiringroom_tokens WHERE access_token <> 'caducado' AND refresh_token <> @p0", refresco));
        }
    }
}
