/*
 * Integration tests for the practice-area pages, run over HTTP against a shared Sitio fixture that
 * seeds database rows with raw SQL. Each test inserts its own rows. It then checks the JSON
 * detail, the nested listing, the text download and the international-desk page, including what
 * comes back for an id with no data.
 */
using System.Text.Json;

namespace PortalWeb.Tests
{
    /// <summary>
    /// IClassFixture gives every test in this class the same Sitio instance.
    /// </summary>
    public class AreasPracticasTests : IClassFixture<Sitio>
    {
        private readonly Sitio _sitio;

        public AreasPracticasTests(Sitio sitio)
        {
            _sitio = sitio;
        }

        [Fact]
        public async Task DetalleJsonDevuelveElAreaConSusItemsEnElIdiomaPedido()
        {
            int id = Sitio.NuevoId("areas_practicas");
            // Both language rows share one id; the English row leaves premio NULL to check how a
            // missing value is returned.
            Sitio.Sql("INSERT INTO areas_practicas (id, culture, name, slug, description, premio) VALUES (@p0, 'es', 'Laboral', 'laboral', '<p>Relaciones <b>laborales</b></p>', '<p>Premio</p>'), (@p0, 'en', 'Labour', 'labour', '<p>Labour relations</p>', NULL)", id);
            // Items go in out of order, orden 2 before 1, so the item assertion below proves the
            // endpoint sorts by orden: Convenios, then Despidos.
            Sitio.Sql("INSERT INTO areas_practicas_items (area_id, culture, item, orden) VALUES (@p0, 'es', 'Despidos', 2), (@p0, 'es', 'Convenios', 1), (@p0, 'en', 'Dismissals', 1)", id);
            var client = _sitio.Cliente();

            // The culture is picked by the suffix after the id in the route.
            var es = JsonDocument.Parse(await client.GetStringAsync($"/areas-de-practica/detalle/{id}-es")).RootElement;
            var en = JsonDocument.Parse(await client.GetStringAsync($"/areas-de-practica/detalle/{id}-en")).RootElement;

            Assert.Equal("Laboral", es.GetProperty("titulo").GetString());
            // The description comes back with its HTML tags removed, leaving the text 'Relaciones
            // laborales'.
            Assert.Equal("Relaciones laborales", es.GetProperty("descripcion").GetString().Trim());
            Assert.Equal("Premio", es.GetProperty("premio").GetString().Trim());
            Assert.Equal(new[] { "Convenios", "Despidos" }, es.GetProperty("items").EnumerateArray().Select(i => i.GetProperty("item").GetString()));
            Assert.Equal("Labour", en.GetProperty("titulo").GetString());
            // A NULL premio is returned as an empty string, not as a JSON null.
            Assert.Equal("", en.GetProperty("premio").GetString());
            // An id without rows yields an empty body rather than an error.
            Assert.Equal("", await client.GetStringAsync($"/areas-de-practica/detalle/{id + 5000}-es"));
        }

        [Fact]
        public async Task ElListadoEsUnArbolYElDetalleMuestraItemsYProfesionales()
        {
            // A random mark keeps these rows apart from other tests' data in the shared database.
            string marca = "Prueba" + Guid.NewGuid().ToString("N")[..8];
            int id = Sitio.NuevoId("areas_practicas"), profesional = Sitio.NuevoId("profesionales");
            // The second row names the first as its father, so the listing must nest Hijo inside
            // Padre.
            Sitio.Sql("INSERT INTO areas_practicas (id, culture, name, slug, father) VALUES (@p0, 'es', @p1 || 'Padre', 'padre', NULL), (@p0 + 1, 'es', @p1 || 'Hijo', 'hijo', @p0)", id, marca);
            Sitio.Sql("INSERT INTO areas_practicas_items (area_id, culture, item) VALUES (@p0, 'es', @p1 || 'Item')", id, marca);
            // Two statements in one call: first the professional, then its link to the parent
            // area.
            Sitio.Sql("INSERT INTO profesionales (id, culture, name, slug) VALUES (@p0, 'es', @p1 || 'Abogado', 'a'); INSERT INTO profesionales_areas VALUES (@p0, @p2)", profesional, marca, id);
            var ajax = _sitio.Cliente(ajax: true);

            string detalle = await _sitio.Cliente().GetStringAsync($"/areas-de-practica/padre-{id}");

            // The pattern requires the child's link to sit in a ul and li directly after the
            // parent's link text.
            Assert.Matches($@"padre-{id}"">{marca}Padre</a>\s*<ul>\s*<li>\s*<a href=""/areas-de-practica/hijo-{id + 1}""", await ajax.GetStringAsync("/AreasPracticas/ObtenerAreasPracticas"));
            Assert.Contains(marca + "Item", detalle);
            // The professionals are not in the detail page itself; the page holds a data-url,
            // which is then fetched as an ajax request.
            Assert.Contains($"data-url=\"/Profesionales/ProfesionalesAreasDePractica?idAreaPractica={id}\"", detalle);
            Assert.Contains(marca + "Abogado", await ajax.GetStringAsync($"/Profesionales/ProfesionalesAreasDePractica?idAreaPractica={id}"));
        }

        [Fact]
        public async Task GenerarTxtDescargaElTextoDelAreaOVacioSiNoExiste()
        {
            int id = Sitio.NuevoId("areas_practicas");
            Sitio.Sql("INSERT INTO areas_practicas (id, culture, name, slug, description) VALUES (@p0, 'es', 'Laboral', 'laboral', '<p>Relaciones <b>laborales</b></p>')", id);
            var client = _sitio.Cliente();

            var respuesta = await client.GetAsync($"/AreasPracticas/generartxt?id={id}&lang=es");

            Assert.Equal($"Area_{id}_es.txt", respuesta.Content.Headers.ContentDisposition.FileName);
            // The title and the plain-text description are separated by whitespace in the file.
            Assert.Matches("Laboral\\s+Relaciones laborales", await respuesta.Content.ReadAsStringAsync());
            Assert.Equal("", await client.GetStringAsync($"/AreasPracticas/generartxt?id={id + 5000}&lang=es"));
        }

        [Fact]
        public async Task InternationalDeskMuestraCadaDeskConSusContactos()
        {
            string marca = "Prueba" + Guid.NewGuid().ToString("N")[..8];
            int desk = Sitio.NuevoId("international_desks"), profesional = Sitio.NuevoId("profesionales");
            Sitio.Sql("INSERT INTO international_desks (id, culture, titulo) VALUES (@p0, 'es', @p1)", desk, marca + "Desk");
            // The link table takes the desk id first, then the professional id.
            Sitio.Sql("INSERT INTO profesionales (id, culture, name, slug) VALUES (@p0, 'es', @p1, 'c'); INSERT INTO international_desks_profesionales VALUES (@p2, @p0)", profesional, marca + "Contacto", desk);

            string pagina = await _sitio.Cliente().GetStringAsync("/AreasPracticas/InternationalDesk");

            Assert.Contains(marca + "Desk", pagina);
            Assert.Contains($"data-url=\"/Profesionales/ProfesionalesInternationalDesk?idInternationalDesk={desk}\"", pagina);
            Assert.Contains(marca + "Contacto", await _sitio.Cliente(ajax: true).GetStringAsync($"/Profesionales/ProfesionalesInternationalDesk?idInternationalDesk={desk}"));
        }
    }
}
