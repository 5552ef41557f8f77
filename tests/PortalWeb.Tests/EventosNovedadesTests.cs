/*
 * Tests the events and news sections. It covers keyword and date search with totals and pages, and
 * the event detail before and after the event with its agenda and extra content. It also covers
 * the news search, detail, share links and contacts. Rows are seeded with a random mark so
 * searches see only this test's data.
 */
using System.Text.RegularExpressions;

namespace PortalWeb.Tests
{
    public class EventosNovedadesTests : IClassFixture<Sitio>
    {
        private readonly Sitio _sitio;

        public EventosNovedadesTests(Sitio sitio)
        {
            _sitio = sitio;
        }

        /// <summary>
        /// A random prefix that keeps each test's rows distinguishable in the shared database.
        /// </summary>
        private static string Marca() => "Prueba" + Guid.NewGuid().ToString("N")[..8];

        [Fact]
        public async Task EventosSeBuscanPorPalabrasYFechasConSuTotalYSusPaginas()
        {
            string marca = Marca();
            int id = Sitio.NuevoId("eventos");
            // n from 1 to 13 gives ids id+1 to id+13, dated 2 to 14 January 2001.
            Sitio.Sql("INSERT INTO eventos (id, culture, titulo, slug, fecha_desde) SELECT @p0 + n, 'es', @p1 || ' ' || n, 'e', date '2001-01-01' + n FROM generate_series(1, 13) n", id, marca);
            var ajax = _sitio.Cliente(ajax: true);

            string pagina2 = await ajax.GetStringAsync($"/Eventos/ObtenerEventosPorParams?Palabras={marca}&NroPag=2");
            string fechas = await ajax.GetStringAsync($"/Eventos/ObtenerEventosPorParams?Palabras={marca}&FechaDesde=03/01/2001&FechaHasta=04/01/2001");

            Assert.Contains("data-total=\"13\"", pagina2);
            // Page 2 holds only 'mark 1', the oldest row, so results run newest first in pages of
            // 12.
            Assert.Equal(new[] { marca + " 1" }, Regex.Matches(pagina2, marca + " \\d+").Select(m => m.Value));
            Assert.Contains("data-pagina=\"2\" class=\"fw-bold\"", pagina2);
            // Dates are day/month/year: 3 and 4 January 2001 match n = 2 and 3, giving two events,
            // the later one being id + 3.
            Assert.Contains("data-total=\"2\"", fechas);
            Assert.Contains($"href=\"/Evento/e-{id + 3}\"", fechas);
            Assert.Contains("data-url=\"/Eventos/Buscador\"", await _sitio.Cliente().GetStringAsync("/events"));
        }

        [Fact]
        public async Task DetalleEventoOfreceInscripcionSiEstaPendienteYSuContenidoSiPaso()
        {
            string marca = Marca();
            int futuro = Sitio.NuevoId("eventos"), pasado = futuro + 1, dia = Sitio.NuevoId("eventos_agenda");
            // The pending event runs from today to tomorrow and has form F1; the past one started
            // yesterday and has no form.
            Sitio.Sql("INSERT INTO eventos (id, culture, titulo, slug, fecha_desde, fecha_hasta, form_id_es) VALUES (@p0, 'es', @p2, 'f', current_date, current_date + 1, 'F1'), (@p1, 'es', @p2, 'p', current_date - 1, NULL, NULL)", futuro, pasado, marca);
            // Agenda row dia is tomorrow and dia + 1 is today, inserted in that order, so the
            // combo assertions show days numbered by date: dia + 1 is Dia 1.
            Sitio.Sql("INSERT INTO eventos_agenda VALUES (@p1, @p0, current_date + 1), (@p1 + 1, @p0, current_date)", futuro, dia);
            // Cierre belongs to dia and Apertura to dia + 1.
            Sitio.Sql("INSERT INTO eventos_agenda_items (agenda_id, culture, titulo) VALUES (@p0, 'es', 'Cierre'), (@p0 + 1, 'es', 'Apertura')", dia);
            Sitio.Sql("INSERT INTO eventos_contenido (evento_id, parte, url) VALUES (@p0, 1, 'https://video.example/1')", pasado);
            Sitio.Sql("INSERT INTO eventos_contenido_extra (evento_id, tipo_contenido, archivo_imagen) VALUES (@p0, 'Imagen', 'foto.webp')", pasado);
            var ajax = _sitio.Cliente(ajax: true);

            string pendiente = await _sitio.Cliente().GetStringAsync($"/Evento/f-{futuro}");
            string combo = await ajax.GetStringAsync($"/Eventos/ObtenerComboFechaAgenda?identif=ddlAgenda&search={futuro}");
            string paso = await _sitio.Cliente().GetStringAsync($"/Evento/p-{pasado}");

            Assert.Contains("/Eventos/ModalInscripcion?formId=F1", pendiente);
            Assert.Contains($"data-url=\"/Eventos/GetPanelAgenda?idEdicionEvento={futuro}\"", pendiente);
            // The combo writes dates as dd/MM/yyyy.
            string hoy = DateTime.Today.ToString("dd/MM/yyyy"), manana = DateTime.Today.AddDays(1).ToString("dd/MM/yyyy");
            Assert.Contains($"<option value=\"{dia + 1}\">Dia 1 | {hoy}</option>", combo);
            Assert.Contains($"<option value=\"{dia}\">Dia 2 | {manana}</option>", combo);
            Assert.Contains("Apertura", await ajax.GetStringAsync($"/Eventos/GetDetalleAgenda?idAgenda={dia + 1}"));
            // For the event that started yesterday, the signup link is absent and its recorded
            // video is linked instead.
            Assert.DoesNotContain("ModalInscripcion", paso);
            Assert.Contains("href=\"https://video.example/1\"", paso);
            // The extra image is served from the repositorio/Eventos folder.
            Assert.Contains("/repositorio/Eventos/foto.webp", await ajax.GetStringAsync($"/Eventos/GetContenidoExtra?idEdicionEvento={pasado}"));
            // An unknown event returns an empty page, unlike the unknown news item below.
            Assert.Equal("", await _sitio.Cliente().GetStringAsync($"/Evento/x-{pasado + 5000}"));
        }

        [Fact]
        public async Task NovedadesSeBuscanYSuDetalleMuestraContactosYSeComparteConSuRuta()
        {
            string marca = Marca();
            int id = Sitio.NuevoId("novedades"), profesional = Sitio.NuevoId("profesionales");
            Sitio.Sql("INSERT INTO novedades (id, culture, titulo, slug, copete) VALUES (@p0, 'es', @p1, 'nov', '<p>Resumen</p>')", id, marca);
            Sitio.Sql("INSERT INTO profesionales (id, culture, name, slug) VALUES (@p0, 'es', @p1, 'pro')", profesional, marca + " Contacto");
            Sitio.Sql("INSERT INTO novedades_profesionales VALUES (@p0, @p1)", id, profesional);
            var ajax = _sitio.Cliente(ajax: true);

            // The search narrows by keyword and by a linked professional id.
            string busqueda = await ajax.GetStringAsync($"/Novedades/ObtenerNovedadesPorParams?Palabras={marca}&Profesionales={profesional}");
            string detalle = await _sitio.Cliente().GetStringAsync($"/novedad/nov-{id}");

            Assert.Contains("data-total=\"1\"", busqueda);
            Assert.Contains($"href=\"/novedad/nov-{id}\"", busqueda);
            Assert.Contains($"<h1>{marca}</h1>", detalle);
            // The share links carry the item's path URL-encoded.
            Assert.Contains($"%2Fnovedad%2Fnov-{id}", detalle);
            Assert.Contains($"onclick=\"AbrirCompartirPorEmail({id}, 'Novedad')\"", detalle);
            Assert.Contains(marca + " Contacto", await ajax.GetStringAsync($"/Profesionales/ProfesionalesNovedades?idNovedad={id}"));
            Assert.Contains("No se pudo cargar", await _sitio.Cliente().GetStringAsync($"/novedad/nov-{id + 5000}"));
        }
    }
}
