/*
 * Tests the Test controller's diagnostic endpoints. CheckTesting must return the expected JSON,
 * and Mail must deliver its test message through the shared Sitio host. When no mail server can be
 * reached, a separately configured factory shows that the request ends in the error page.
 */
using System.Net;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;

namespace PortalWeb.Tests
{
    public class TestControllerTests : IClassFixture<Sitio>
    {
        private readonly Sitio _sitio;

        public TestControllerTests(Sitio sitio)
        {
            _sitio = sitio;
        }

        [Fact]
        public async Task CheckTestingDevuelveElTextoSoloConNumeroPositivo()
        {
            var client = _sitio.Cliente();

            // A positive nroPrueba echoes txtPrueba as obj with ok true, while 0 yields only ok
            // false. The whole JSON text is compared, so property order matters.
            Assert.Equal("{\"obj\":\"x\",\"ok\":true}", await client.GetStringAsync("/Test/CheckTesting?nroPrueba=1&txtPrueba=x"));
            Assert.Equal("{\"ok\":false}", await client.GetStringAsync("/Test/CheckTesting?nroPrueba=0&txtPrueba=x"));
        }

        [Fact]
        public async Task MailEntregaElMensajeDePruebaPorTls()
        {
            // Counting the earlier mails first lets Skip and Single require exactly one new
            // message for the address, whatever other tests already sent.
            int antes = CompartirTests.Correos("usuario.prueba@correo.example").Count;

            Assert.Contains("Mensaje Enviado", await _sitio.Cliente().GetStringAsync("/Test/Mail"));
            var correo = Assert.Single(CompartirTests.Correos("usuario.prueba@correo.example").Skip(antes));
            Assert.Equal("Prueba", correo.GetProperty("asunto").GetString());
            Assert.True(correo.GetProperty("tls").GetBoolean());
        }

        [Fact]
        public async Task MailSinServidorDeCorreoLlevaALaPaginaDeError()
        {
            // Nothing listens on 127.0.0.2:25, so sending throws and the ExceptionMiddleware answers.
            using var factory = new WebApplicationFactory<Program>().WithWebHostBuilder(b => b.UseEnvironment("Production").UseSetting("EmailsSettings:SERVER", "127.0.0.2"));
            // Auto-redirect is turned off so the redirect itself is observed, not the error page
            // it points to.
            var respuesta = await factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false }).GetAsync("/Test/Mail");

            Assert.Equal(HttpStatusCode.Redirect, respuesta.StatusCode);
            // EndsWith accepts the Location whether it is relative or absolute.
            Assert.EndsWith("/Error/500", respuesta.Headers.Location.OriginalString);
        }
    }
}
