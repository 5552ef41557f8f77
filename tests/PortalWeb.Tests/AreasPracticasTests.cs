using System.Text.Json;

namespace PortalWeb.Tests
{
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
            Sitio.Sql("INSERT INTO areas_practicas (id, culture, name, slug, description, premio) VALUES (@p0, 'es', 'Laboral', 'laboral', '<p>Relaciones <b>laborales</b></p>', '<p>Premio</p>'), (@p0, 'en', 'Labour', 'labour', '<p>Labour relations</p>', NULL)", id);
            Sitio.Sql("INSERT INTO areas_practicas_items (area_id, culture, item, orden) VALUES (@p0, 'es', 'Despidos', 2), (@p0, 'es', 'Convenios', 1), (@p0, 'en', 'Dismissals', 1)", id);
            var client = _sitio.Cliente();

            var es = JsonDocument.Parse(await client.GetStringAsync($"/areas-de-practica/detalle/{id}-es")).RootElement;
            var en = JsonDocument.Parse(await client.GetStringAsync($"/areas-de-practica/detalle/{id}-en")).RootElement;

            Assert.Equal("Laboral", es.GetProperty("titulo").GetString());
            Assert.Equal("Relaciones laborales", es.GetProperty("descripcion").GetString().Trim());
            Assert.Equal("Premio", es.GetProperty("premio").GetString().Trim());
            Assert.Equal(new[] { "Convenios", "Despidos" }, es.GetProperty("items").EnumerateArray().Select(i => i.GetProperty("item").GetString()));
            Assert.Equal("Labour", en.GetProperty("titulo").GetString());
            Assert.Equal("", en.GetProperty("premio").GetString());
            Assert.Equal("", await client.GetStringAsync($"/areas-de-practica/detalle/{id + 5000}-es"));
        }
    }
}
