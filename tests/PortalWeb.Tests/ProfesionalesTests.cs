/*
 * Checks the professionals search and detail pages against rows seeded with a random marker in the
 * names. The search test builds 13 professionals whose language, area and position follow the row
 * number, so the hits of a combined filter can be worked out in advance. The detail test links a
 * single professional to one language and one area.
 */
namespace PortalWeb.Tests
{
    public class ProfesionalesTests : IClassFixture<Sitio>
    {
        private readonly Sitio _sitio;

        public ProfesionalesTests(Sitio sitio)
        {
            _sitio = sitio;
        }

        [Fact]
        public async Task LaBusquedaFiltraPorPalabrasIdiomaAreaYPosicionYPagina()
        {
            string marca = "Prueba" + Guid.NewGuid().ToString("N")[..8];
            int id = Sitio.NuevoId("profesionales"), idioma = Sitio.NuevoId("idiomas"), area = Sitio.NuevoId("areas_practicas");
            // 13 in Spanish (one in English too); each language, area and position on a few of them.
            Sitio.Sql("INSERT INTO profesionales (id, culture, name, slug, posicion) SELECT @p0 + n, c, @p1 || n, 'p', CASE WHEN n % 3 = 0 THEN 'partner' ELSE 'associated' END FROM generate_series(1, 13) n, unnest(ARRAY['es', 'en']) c WHERE c = 'es' OR n = 1", id, marca);
            // The language is given to even n: 2, 4, 6, 8, 10 and 12.
            Sitio.Sql("INSERT INTO profesionales_idiomas SELECT @p0 + n, @p1 FROM generate_series(1, 13) n WHERE n % 2 = 0", id, idioma);
            // The area is given to n = 5 through 13.
            Sitio.Sql("INSERT INTO profesionales_areas SELECT @p0 + n, @p1 FROM generate_series(1, 13) n WHERE n > 4", id, area);
            var ajax = _sitio.Cliente(ajax: true);

            // Without filters the total stays 13, so the English copy of n = 1 is not counted
            // twice. Page 2 carries a single fBold entry, and its own page link is marked fw-bold.
            string pagina2 = await ajax.GetStringAsync($"/Profesionales/GetProfesionalesByParams?Palabras={marca}&Idioma=&AreaPractica=&Posicion=&NroPag=2");
            // Partner, even and above 4 leaves only n = 6 and n = 12. That gives a total of 2 and
            // links to ids id + 6 and id + 12.
            string filtrada = await ajax.GetStringAsync($"/Profesionales/GetProfesionalesByParams?Palabras={marca}&Idioma={idioma}&AreaPractica={area}&Posicion=partner&NroPag=1");

            Assert.Contains("data-total=\"13\"", pagina2);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(pagina2, "class=\"fBold\""));
            Assert.Contains("data-pagina=\"2\" class=\"fw-bold\"", pagina2);
            Assert.Contains("data-total=\"2\"", filtrada);
            Assert.Contains($"href=\"/profesional/p-{id + 6}\"", filtrada);
            Assert.Contains($"href=\"/profesional/p-{id + 12}\"", filtrada);
        }

        [Fact]
        public async Task ElDetalleMuestraAreasEIdiomasYUnIdDesconocidoDa404()
        {
            string marca = "Prueba" + Guid.NewGuid().ToString("N")[..8];
            int id = Sitio.NuevoId("profesionales"), idioma = Sitio.NuevoId("idiomas"), area = Sitio.NuevoId("areas_practicas");
            Sitio.Sql("INSERT INTO profesionales (id, culture, name, slug, cargo) VALUES (@p0, 'es', @p1, 'p', 'Socia')", id, marca + "Nombre");
            Sitio.Sql("INSERT INTO idiomas VALUES (@p0, 'es', @p1); INSERT INTO profesionales_idiomas VALUES (@p2, @p0)", idioma, marca + "Idioma", id);
            Sitio.Sql("INSERT INTO areas_practicas (id, culture, name, slug) VALUES (@p0, 'es', @p1, 'a'); INSERT INTO profesionales_areas VALUES (@p2, @p0)", area, marca + "Area", id);
            var client = _sitio.Cliente();

            string detalle = await client.GetStringAsync($"/profesional/p-{id}");

            Assert.Contains($"<h1>{marca}Nombre</h1>", detalle);
            // The area link is built from the area's slug and id.
            Assert.Contains($"href=\"/areas-de-practica/a-{area}\">{marca}Area</a>", detalle);
            Assert.Contains(marca + "Idioma", detalle);
            // An unknown id answers with a successful page that carries the not-found text.
            Assert.Contains("que busca no existe", await client.GetStringAsync($"/profesional/p-{id + 5000}"));
        }
    }
}
