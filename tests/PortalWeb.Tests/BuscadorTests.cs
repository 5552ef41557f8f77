/*
 * Checks the site search across sections. One unique word is seeded into areas, a professional, an
 * award, insights, news, an event and a podcast episode. The test then asserts the results page,
 * its per-section counts, the other language, a missing word and the second page of insight
 * results.
 */
namespace PortalWeb.Tests
{
    public class BuscadorTests : IClassFixture<Sitio>
    {
        private readonly Sitio _sitio;

        public BuscadorTests(Sitio sitio)
        {
            _sitio = sitio;
        }

        [Fact]
        public async Task ElBuscadorCuentaLoQueCadaSeccionEncuentraEnSuIdioma()
        {
            string palabra = "zq" + Guid.NewGuid().ToString("N")[..8];
            Sitio.Sql("INSERT INTO areas_practicas (id, culture, name, slug) VALUES (@p0, 'es', @p1, 'a'), (@p0, 'en', @p1, 'a')", Sitio.NuevoId("areas_practicas"), "Area " + palabra);
            Sitio.Sql("INSERT INTO profesionales (id, culture, name, slug) VALUES (@p0, 'es', @p1, 'p')", Sitio.NuevoId("profesionales"), "Ana " + palabra);
            Sitio.Sql("INSERT INTO premios (id, culture, type, year, titulo, slug) VALUES (@p0, 'es', 'rankings', 2025, @p1, 'r')", Sitio.NuevoId("premios"), "Premio " + palabra);
            // generate_series(0, 12) adds 13 insights, enough to spill onto a second page.
            Sitio.Sql("INSERT INTO insights (id, culture, tipo, titulo, slug) SELECT @p0 + n, 'es', 1, @p1 || n, 'i' FROM generate_series(0, 12) AS n", Sitio.NuevoId("insights"), palabra);
            Sitio.Sql("INSERT INTO novedades (id, culture, titulo, slug) VALUES (@p0, 'es', @p1, 'n')", Sitio.NuevoId("novedades"), palabra);
            Sitio.Sql("INSERT INTO eventos (id, culture, titulo, slug, fecha_desde) VALUES (@p0, 'es', @p1, 'e', now())", Sitio.NuevoId("eventos"), palabra);
            int podcast = Sitio.NuevoId("podcasts");
            Sitio.Sql("INSERT INTO podcasts (id, culture, titulo, slug) VALUES (@p0, 'es', 'Podcast', 'p')", podcast);
            Sitio.Sql("INSERT INTO podcast_episodios (id, culture, podcast_id, numero, titulo, slug) VALUES (@p0, 'es', @p1, 1, @p2, 'e')", Sitio.NuevoId("podcast_episodios"), podcast, palabra);
            var client = _sitio.Cliente();
            var ajax = _sitio.Cliente(ajax: true);

            string es = await client.GetStringAsync("/buscador?q=" + palabra);
            string segundaPagina = await ajax.GetStringAsync($"/Insights/InsightsParaBuscador?Palabras={palabra}&NroPag=2");

            // 19 = 1 area + 1 professional + 1 award + 16 contents, where the contents are 13
            // insights, the news item, the event and the episode.
            Assert.Contains("<p>19 resultados encontrados</p>", es);
            Assert.Contains("Profesionales: 1</li>", es);
            Assert.Contains("Premios: 1</li>", es);
            Assert.Contains("Contenidos: 16</li>", es);
            Assert.Contains($"/Home/ContenidoBuscador?palabra={palabra}", es);
            // Only the area has an English row, so the English search finds 1.
            Assert.Contains("<p>1 results found</p>", await client.GetStringAsync($"/buscador?q={palabra}&lang=en"));
            // Appending x makes the word match nothing.
            Assert.Contains("<p>0 resultados encontrados</p>", await client.GetStringAsync($"/buscador?q={palabra}x&lang=es"));
            // With 13 insights, a single item on page 2 means the first page holds 12.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(segundaPagina, "class=\"item-contenido\""));
            Assert.Contains("data-pagina=\"2\" class=\"fw-bold\"", segundaPagina);
        }
    }
}
