/*
 * Tests the insights section: the listing and search filters with paging, the detail page of each
 * insight type with its contacts and type-specific parts, and the encrypted file download. The
 * Insight helper seeds one Spanish row whose form and challenge fields depend on the type. Every
 * row carries a per-instance mark, so searches see only this test's data.
 */
using System.Net;
using System.Text.RegularExpressions;
using PortalWeb.Services;

namespace PortalWeb.Tests
{
    public class InsightsTests : IClassFixture<Sitio>
    {
        private readonly Sitio _sitio;
        /// <summary>
        /// xUnit builds a new class instance per test, so each test gets its own mark.
        /// </summary>
        private readonly string _marca = "Prueba" + Guid.NewGuid().ToString("N")[..8];

        public InsightsTests(Sitio sitio)
        {
            _sitio = sitio;
        }

        private static int Insight(int tipo, string titulo, string fecha = "2000-01-01", string archivo = null)
        {
            int id = Sitio.NuevoId("insights");
            // form_id is set only for type 2, as 'F' plus the id, and challenge_content only for
            // type 3, as 'Reto' plus the id. The original file name is the title plus .pdf.
            Sitio.Sql("INSERT INTO insights (id, culture, tipo, titulo, slug, fecha_publicacion, form_id, challenge_content, nombre_archivo, nombre_archivo_original) VALUES (@p0, 'es', @p1, @p2, 's', @p3::date, CASE @p1 WHEN 2 THEN 'F' || @p0 END, CASE @p1 WHEN 3 THEN 'Reto' || @p0 END, @p4, @p2 || '.pdf')", id, tipo, titulo, fecha, archivo);
            return id;
        }

        [Fact]
        public async Task ListaYBusquedaFiltranPorPalabrasAreaFechasYTipoYPaginan()
        {
            int area = Sitio.NuevoId("areas_practicas");
            Sitio.Sql("INSERT INTO areas_practicas (id, culture, name) VALUES (@p0, 'es', 'Area')", area);
            int dossier = Insight(2, _marca + " dossier", "2099-06-01");
            Sitio.Sql("INSERT INTO insights_areas VALUES (@p0, @p1)", dossier, area);
            // The same id in English, which the Spanish searches must not count.
            Sitio.Sql("INSERT INTO insights (id, culture, tipo, titulo, slug, fecha_publicacion) VALUES (@p0, 'en', 2, @p1, 's', '2099-06-01')", dossier, _marca + " english");
            // Adds 13 type 1 rows at ids above the current maximum; GROUP BY n makes max(id) yield
            // one row per n.
            Sitio.Sql("INSERT INTO insights (id, culture, tipo, titulo, slug) SELECT max(id) + n, 'es', 1, @p0, 's' FROM insights, generate_series(1, 13) n GROUP BY n", _marca);
            var ajax = _sitio.Cliente(ajax: true);
            Task<string> Buscar(string q) => ajax.GetStringAsync($"/Insights/ObtenerInsightsPorParams?Palabras={_marca}&{q}");

            Assert.Contains("data-url=\"/Insights/ContenidoInicialInsights?tipoInsight=3\"", await _sitio.Cliente().GetStringAsync("/publicaciones"));
            Assert.Contains("id=\"frmBusquedaInsights\"", await ajax.GetStringAsync("/Insights/Buscador"));
            string dossiers = await ajax.GetStringAsync("/Insights/ContenidoInicialInsights?tipoInsight=2");
            Assert.Contains($"href=\"/Landing/s-{dossier}\"", dossiers);
            Assert.Contains("href=\"/publicaciones?hTipo=2\"", dossiers);
            string pagina2 = await Buscar("NroPag=2");
            // 14 = the dossier plus 13 articles; two items on page 2 means pages of 12.
            Assert.Contains("data-total=\"14\"", pagina2);
            Assert.Equal(2, Regex.Matches(pagina2, "item-contenido").Count);
            Assert.Contains("data-pagina=\"2\"", pagina2);
            string porArea = await Buscar($"AreaPractica={area}");
            Assert.Contains($"href=\"/Landing/s-{dossier}\"", porArea);
            Assert.Contains("data-total=\"1\"", porArea);
            // Only the dossier, dated 1 June 2099, falls within 2099; from 1 July 2099 nothing
            // does.
            Assert.Contains("data-total=\"1\"", await Buscar("FechaDesde=01/01/2099&FechaHasta=31/12/2099"));
            Assert.Contains("data-total=\"0\"", await Buscar("FechaDesde=01/07/2099"));
            Assert.Contains("data-total=\"13\"", await Buscar("Tipo=1"));
            Assert.Contains(_marca + " english", await Buscar("lang=en"));
        }

        [Fact]
        public async Task DetalleDeCadaTipoMuestraElItemYSusContactosYUnIdDesconocidoElError()
        {
            int profesional = Sitio.NuevoId("profesionales");
            Sitio.Sql("INSERT INTO profesionales (id, culture, name, slug) VALUES (@p0, 'es', @p1, 'p')", profesional, _marca + " abogada");
            var client = _sitio.Cliente();
            var ajax = _sitio.Cliente(ajax: true);

            // Each tuple holds the type number, the detail route, the type name for the contacts
            // endpoint and the type name used by the share button.
            foreach (var (tipo, ruta, nombre, compartido) in new[] { (1, "Publicacion", "Article", "Articulo"), (2, "Landing", "Dossier", "Dossier"), (3, "CaseStudy", "CaseStudy", "CasoEstudio") })
            {
                int id = Insight(tipo, _marca + ruta);
                Sitio.Sql("INSERT INTO insights_profesionales VALUES (@p0, @p1)", id, profesional);
                string detalle = await client.GetStringAsync($"/{ruta}/s-{id}");

                Assert.Contains($"<h1>{_marca}{ruta}</h1>", detalle);
                Assert.Contains($"AbrirCompartirPorEmail({id}, '{compartido}')", detalle);
                Assert.Contains("LeerEnVozAlta('#contenidoDetalle')", detalle);
                // Only dossiers show the download form, and only case studies show the challenge
                // text.
                Assert.Equal(tipo == 2, detalle.Contains($"ModalDescargaDossier?formId=F{id}"));
                Assert.Equal(tipo == 3, detalle.Contains("Reto" + id));
                Assert.Contains(_marca + " abogada", await ajax.GetStringAsync($"/Profesionales/ProfesionalesInsights?idInsight={id}&tipo={nombre}"));
                // An unknown id shows the error text.
                Assert.Contains("No se pudo cargar", await client.GetStringAsync($"/{ruta}/s-{id + 5000}"));
            }
        }

        [Fact]
        public async Task LaDescargaDevuelveElArchivoConSuNombreOriginalOElError404()
        {
            int dossier = Insight(2, _marca, archivo: "f.pdf");
            // This case study names a file that is never written to disk.
            int caso = Insight(3, _marca, archivo: "no-esta.pdf");
            // A relative folder under the working directory, removed in finally even when an
            // assertion fails.
            string carpeta = $"repositorio/LandingPages/{dossier}";
            Directory.CreateDirectory(carpeta);
            File.WriteAllText(carpeta + "/f.pdf", _marca);
            var client = _sitio.Cliente();
            try
            {
                // The id travels encrypted with EncryptionService; the page holds the real
                // download link.
                string pagina = await client.GetStringAsync($"/Archivos/Dossier?id={EncryptionService.Encrypt(dossier.ToString())}&lang=es");
                // HtmlDecode turns encoded ampersands in the href back into a usable URL.
                string enlace = WebUtility.HtmlDecode(Regex.Match(pagina, "href=\"([^\"]*DescargaAdjuntoInsight[^\"]*)\"").Groups[1].Value);
                var archivo = await client.GetAsync(enlace);

                Assert.Equal(_marca, await archivo.Content.ReadAsStringAsync());
                // The file is served under its original name, not the stored f.pdf.
                Assert.Equal(_marca + ".pdf", archivo.Content.Headers.ContentDisposition.FileNameStar);
                // An id that cannot be decrypted and a missing file both give the same not-found
                // text.
                Assert.Contains("El archivo solicitado no", await client.GetStringAsync("/Archivos/DescargaAdjuntoInsight?id=basura&tipo=Dossier"));
                Assert.Contains("El archivo solicitado no", await client.GetStringAsync($"/Archivos/DescargaAdjuntoInsight?id={EncryptionService.Encrypt(caso.ToString())}&tipo=Case&lang=es"));
            }
            finally
            {
                Directory.Delete(carpeta, true);
            }
        }
    }
}
