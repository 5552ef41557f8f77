/*
 * Tests sharing content by email and the text-to-speech endpoint. A form is posted to the share
 * action. The outcome is then verified twice: in the mail log that Correos reads and in the
 * auditoria_compartidos table. The failure test checks that invalid input produces a JSON message
 * and leaves both untouched.
 */
using System.Text.Json;

namespace PortalWeb.Tests
{
    public class CompartirTests : IClassFixture<Sitio>
    {
        private readonly Sitio _sitio;

        public CompartirTests(Sitio sitio)
        {
            _sitio = sitio;
        }

        /// <summary>
        /// The messages the SMTP stand-in (stubs/Correo, started by servicios.sh) has received.
        /// </summary>
        public static List<JsonElement> Correos(string para)
        {
            // A missing file means nothing has been sent yet and gives an empty list; each line is
            // one JSON message, matched on its first recipient.
            const string archivo = "/var/tmp/portalweb-correo.jsonl";
            return (File.Exists(archivo) ? File.ReadAllLines(archivo) : [])
                .Select(l => JsonDocument.Parse(l).RootElement).Where(c => c.GetProperty("para")[0].GetString() == para).ToList();
        }

        /// <summary>
        /// Posts a share form for article 5 through an ajax client and returns the raw JSON reply;
        /// only the recipient, comment and captcha vary.
        /// </summary>
        private async Task<string> Compartir(string para, string comentario, string captcha)
        {
            var datos = new Dictionary<string, string>
            {
                ["Destinatarios"] = para, ["Remitente"] = "yo@correo.example", ["Nombre"] = "", ["Comentario"] = comentario,
                ["IdItem"] = "5", ["Tipo"] = "Articulo", ["Contenido"] = "<a href=\"/Publicacion/x-5\">X</a>", ["captcha"] = captcha
            };
            var respuesta = await _sitio.Cliente(ajax: true).PostAsync("/Home/CompartirPorEmail", new FormUrlEncodedContent(datos));
            return await respuesta.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task CompartirPorEmailEnviaElCorreoYGuardaLaAuditoria()
        {
            string marca = Guid.NewGuid().ToString("N")[..8];
            string para = marca + "@correo.example";

            string modal = await _sitio.Cliente(ajax: true).GetStringAsync("/Home/ModalCompartirPorEmail");
            Assert.Contains("name=\"Destinatarios\"", modal);
            Assert.Contains("/recaptcha/api.js", modal);
            Assert.Equal("{\"success\":true}", await Compartir(para, "Mire " + marca, "token"));
            var correo = Assert.Single(Correos(para));
            Assert.Equal("TORDEVIK O'CYVILIO & PRIREREN: Contenido compartido", correo.GetProperty("asunto").GetString());
            // The comment is followed by a line break and then the shared content HTML-encoded, so
            // its tags arrive as text.
            Assert.Contains("yo@correo.example le comparte el siguiente contenido: Mire " + marca + "<br />&lt;a href=&quot;/Publicacion/x-5&quot;&gt;", correo.GetProperty("cuerpo").GetString());
            Assert.True(correo.GetProperty("tls").GetBoolean());
            // The audit row stores the type 'Articulo' as tipo 1; Sitio.Sql returns the count as a
            // long.
            Assert.Equal(1L, Sitio.Sql("SELECT count(*) FROM auditoria_compartidos WHERE destinatarios = @p0 AND remitente = 'yo@correo.example' AND comentario = @p1 AND item_id = 5 AND tipo = 1", para, "Mire " + marca));
        }

        [Fact]
        public async Task CompartirPorEmailSinDestinatarioOSinCaptchaContestaSuMensajeYNoEnvia()
        {
            string para = Guid.NewGuid().ToString("N")[..8] + "@correo.example";

            // With no recipient, the form message is returned even though a captcha token is
            // present; with a recipient but no token, the captcha message is returned.
            Assert.Equal("{\"success\":false,\"message\":\"Revise los datos del formulario.\"}", await Compartir("", "", "token"));
            Assert.Equal("{\"success\":false,\"message\":\"Valide el captcha.\"}", await Compartir(para, "", ""));
            Assert.Empty(Correos(para));
            Assert.Equal(0L, Sitio.Sql("SELECT count(*) FROM auditoria_compartidos WHERE destinatarios = @p0", para));
        }

        [Fact]
        public async Task ObtenerAudioDevuelveElAudioDelTextoEnElIdiomaDeLaPagina()
        {
            var client = _sitio.Cliente();
            // Posts the text 'Hola.' to the given URL and returns the response content.
            async Task<HttpContent> Audio(string url) =>
                (await client.PostAsync(url, new FormUrlEncodedContent(new Dictionary<string, string> { ["text"] = "Hola." }))).Content;

            var espanol = await Audio("/Home/ObtenerAudio");
            var ingles = await Audio("/Home/ObtenerAudio?lang=en");

            Assert.Equal("audio/wav", espanol.Headers.ContentType.MediaType);
            Assert.NotEmpty(await espanol.ReadAsByteArrayAsync());
            // The lang query changes the output, so the same text yields different audio per
            // language.
            Assert.NotEqual(await espanol.ReadAsByteArrayAsync(), await ingles.ReadAsByteArrayAsync());
        }
    }
}
