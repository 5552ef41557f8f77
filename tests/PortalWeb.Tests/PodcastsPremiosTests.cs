/*
 * Exercises the podcast and awards endpoints against rows seeded for each test. NuevoPodcast and
 * NuevaAreaConPremios insert 13 numbered items at ids from Sitio.NuevoId, with titles that embed
 * the owning id. This lets Cuenta and the regexes count exactly this test's items in the returned
 * HTML. The tests then check listing, paging at twelve per page, filtering by area or year, detail
 * pages, and that unknown ids give an empty body.
 */
using System.Text.RegularExpressions;

namespace PortalWeb.Tests
{
    public class PodcastsPremiosTests : IClassFixture<Sitio>
    {
        private readonly Sitio _sitio;

        public PodcastsPremiosTests(Sitio sitio)
        {
            _sitio = sitio;
        }

        /// <summary>
        /// Escaping makes the dots and dashes in titles literal, so this counts plain substring
        /// occurrences without overlaps.
        /// </summary>
        private static int Cuenta(string html, string texto) => Regex.Matches(html, Regex.Escape(texto)).Count;

        // A podcast with 13 episodes (1..13, newest last); episode 13 belongs to a fresh area.
        private static (int podcast, int area) NuevoPodcast()
        {
            int podcast = Sitio.NuevoId("podcasts"), area = Sitio.NuevoId("areas_practicas"), ep = Sitio.NuevoId("podcast_episodios");
            // The slug pod and the id form the detail route /podcast/pod-{id}, and the title
            // Pod{id} is what the detail page shows as its heading.
            Sitio.Sql("INSERT INTO podcasts (id, culture, titulo, slug) VALUES (@p0, 'es', 'Pod' || @p0, 'pod')", podcast);
            // Episode n gets id ep + n, number n and date 2000-01-01 plus n days. The closing dot
            // in Ep{podcast}-{n}. stops Ep…-1. from matching inside Ep…-13.
            Sitio.Sql("INSERT INTO podcast_episodios (id, culture, podcast_id, numero, titulo, slug, fecha_publicacion) SELECT @p1 + n, 'es', @p0, n, 'Ep' || @p0 || '-' || n || '.', 'e', date '2000-01-01' + n FROM generate_series(1, 13) n", podcast, ep);
            // Only episode 13, with id ep + 13, is tied to the new area.
            Sitio.Sql("INSERT INTO areas_practicas (id, culture, name) VALUES (@p0, 'es', 'A'); INSERT INTO podcast_episodios_areas VALUES (@p1, @p0)", area, ep + 13);
            return (podcast, area);
        }

        [Fact]
        public async Task PodcastListaSusPodcastsYPaginaLosEpisodios()
        {
            var (podcast, area) = NuevoPodcast();
            var ajax = _sitio.Cliente(ajax: true);

            Assert.Contains("data-url=\"/Podcasts/Buscador\"", await _sitio.Cliente().GetStringAsync("/podcast"));
            Assert.Contains($"href=\"/podcast/pod-{podcast}\"", await ajax.GetStringAsync("/Podcasts/ContenidoInicial"));
            string pagina1 = await ajax.GetStringAsync($"/Podcasts/ObtenerEpisodios?IdPodcast={podcast}&NroPag=1");
            string pagina2 = await ajax.GetStringAsync($"/Podcasts/ObtenerEpisodios?IdPodcast={podcast}&NroPag=2");
            // With 13 episodes at 12 per page, page 1 holds 12 titles including the newest, 13,
            // and links to page 2. Page 2 holds only episode 1, so episodes are ordered newest
            // first.
            Assert.Contains("13 resultados", pagina1);
            Assert.Equal(12, Cuenta(pagina1, $"Ep{podcast}-"));
            Assert.Contains($"Ep{podcast}-13.", pagina1);
            Assert.Contains("data-pagina=\"2\"", pagina1);
            // Matching whole titles, trailing dot included, proves that page 2 lists episode 1 and
            // nothing else.
            Assert.Equal(new[] { $"Ep{podcast}-1." }, Regex.Matches(pagina2, $"Ep{podcast}-\\d+\\.").Select(m => m.Value));
            string porArea = await ajax.GetStringAsync($"/Podcasts/ObtenerPodcastRelPorArea?idArea={area}");
            // The related list for the area shows its one linked episode and a link to the podcast
            // search filtered by that area.
            Assert.Equal(1, Cuenta(porArea, $"Ep{podcast}-"));
            Assert.Contains($"href=\"/podcast?hAreas={area}\"", porArea);
            // area + 5000 is expected to be unused. An unknown area gives a successful empty
            // response, since GetStringAsync throws on error statuses.
            Assert.Equal("", await ajax.GetStringAsync($"/Podcasts/ObtenerPodcastRelPorArea?idArea={area + 5000}"));
        }

        [Fact]
        public async Task DetalleDelPodcastCargaSusEpisodios()
        {
            var (podcast, _) = NuevoPodcast();
            var client = _sitio.Cliente();

            string detalle = await client.GetStringAsync($"/podcast/pod-{podcast}");
            Assert.Contains($"<h1>Pod{podcast}</h1>", detalle);
            Assert.Contains($"data-url=\"/Podcasts/ObtenerEpisodios?IdPodcast={podcast}\"", detalle);
            // An unknown podcast likewise answers with a successful empty body rather than an
            // error status.
            Assert.Equal("", await client.GetStringAsync($"/podcast/pod-{podcast + 5000}"));
        }

        // Awards of a fresh area: 13 in Spanish, years 2001..2013, type "premios"; one English row.
        private static int NuevaAreaConPremios()
        {
            int area = Sitio.NuevoId("areas_practicas"), id = Sitio.NuevoId("premios");
            Sitio.Sql("INSERT INTO areas_practicas (id, culture, name) VALUES (@p0, 'es', 'Area' || @p0)", area);
            // Spanish award n gets id id + n, year 2000 + n and the title Pr{area}-{n}. The single
            // English row reuses id + 1, so award 1 exists in both languages.
            Sitio.Sql("INSERT INTO premios (id, culture, type, year, titulo, slug) SELECT @p1 + n, 'es', 'premios', 2000 + n, 'Pr' || @p0 || '-' || n || '.', 'p' FROM generate_series(1, 13) n; INSERT INTO premios VALUES (@p1 + 1, 'en', 'premios', 2001, 'Award' || @p0, 'a')", area, id);
            // Ids id + 1 through id + 13 are linked to the area. The English row shares id + 1
            // rather than having a link of its own.
            Sitio.Sql("INSERT INTO premios_areas SELECT @p1 + n, @p0 FROM generate_series(1, 13) n", area, id);
            return area;
        }

        [Fact]
        public async Task PremiosPaginaDeADoceYFiltraPorArea()
        {
            int area = NuevaAreaConPremios();
            var ajax = _sitio.Cliente(ajax: true);

            Assert.Contains("data-url=\"/Premios/PanelPremios\"", await _sitio.Cliente().GetStringAsync("/premios-y-reconocimientos"));
            Assert.Contains("Awards and recognitions", await _sitio.Cliente().GetStringAsync("/institucional/premios-y-reconocimientos&lang=en"));
            Assert.Contains("data-url=\"/AreasPracticas/ObtenerComboAreasByPremios?identif=Areas\"", await ajax.GetStringAsync("/Premios/PanelPremios"));
            // The area combo must list the new area as an option whose value is its id.
            Assert.Contains($"<option value=\"{area}\">Area{area}</option>", await ajax.GetStringAsync("/AreasPracticas/ObtenerComboAreasByPremios?identif=Areas"));
            string pagina1 = await ajax.GetStringAsync($"/Premios/GetDatosPanelPremios?Areas={area}");
            // Years 2001 to 2013 give 13 Spanish awards. Page 1 shows 12 of them, including award
            // 13, and page 2 shows the one that is left.
            Assert.Equal(12, Cuenta(pagina1, $"Pr{area}-"));
            Assert.Contains($"Pr{area}-13.", pagina1);
            Assert.Contains("data-pagina=\"2\"", pagina1);
            Assert.Equal(1, Cuenta(await ajax.GetStringAsync($"/Premios/GetDatosPanelPremios?Areas={area}&NroPag=2"), $"Pr{area}-"));
            Assert.DoesNotContain($"Pr{area}-", await ajax.GetStringAsync($"/Premios/GetDatosPanelPremios?Areas={area + 5000}"));
        }

        [Fact]
        public async Task DetalleDelPremioPorIdTipoEIdioma()
        {
            int area = NuevaAreaConPremios();
            var client = _sitio.Cliente();
            // Page 2 holds only award 1, so the first detail link found is its
            // /institucional/premios/p-{id + 1} route.
            string ruta = Regex.Match(await _sitio.Cliente(ajax: true).GetStringAsync($"/Premios/GetDatosPanelPremios?Areas={area}&NroPag=2"), "/institucional/premios/p-\\d+").Value;

            Assert.Contains($"<h1>Pr{area}-1.</h1>", await client.GetStringAsync(ruta));
            // The same id with lang=en shows the English title. Swapping the type segment to
            // rankings then finds no row and returns an empty body.
            Assert.Contains($"<h1>Award{area}</h1>", await client.GetStringAsync(ruta + "&lang=en"));
            Assert.Equal("", await client.GetStringAsync(ruta.Replace("/premios/", "/rankings/") + "&lang=es"));
        }

        [Fact]
        public async Task PremiosDeUnAreaFiltranPorAnio()
        {
            int area = NuevaAreaConPremios();
            var client = _sitio.Cliente();

            // For a known area, the alternative panel embeds the year selector's data-url. For an
            // unknown area it returns an empty body.
            Assert.Contains($"data-url=\"/Premios/GetYearsByArea?search={area}&identif=Year\"", await client.GetStringAsync($"/Premios/PanelPremiosAlternativoByArea?idArea={area}"));
            Assert.Equal("", await client.GetStringAsync($"/Premios/PanelPremiosAlternativoByArea?idArea={area + 5000}"));
            string anios = await client.GetStringAsync($"/Premios/GetYearsByArea?search={area}&identif=Year");
            // The year options must run from 2013 down to 2001, one for each award year.
            Assert.Equal(Enumerable.Range(2001, 13).Reverse().Select(a => a.ToString()), Regex.Matches(anios, "value=\"(\\d+)\"").Select(m => m.Groups[1].Value));
            string anio = await client.GetStringAsync($"/Premios/GetDatosPanelPremiosAlternativo?Areas={area}&Year=2005");
            // Year=2005 keeps only award 5, since 2000 + 5 = 2005.
            Assert.Equal(new[] { $"Pr{area}-5." }, Regex.Matches(anio, $"Pr{area}-\\d+\\.").Select(m => m.Value));
        }
    }
}
