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

            Assert.Equal("{\"obj\":\"x\",\"ok\":true}", await client.GetStringAsync("/Test/CheckTesting?nroPrueba=1&txtPrueba=x"));
            Assert.Equal("{\"ok\":false}", await client.GetStringAsync("/Test/CheckTesting?nroPrueba=0&txtPrueba=x"));
        }

        [Fact]
        public async Task MailEntregaElMensajeDePruebaPorTls()
        {
            int antes = CompartirTests.Correos("usuario.prueba@correo.example").Count;

            Assert.Contains("Mensaje Enviado", await _sitio.Cliente().GetStringAsync("/Test/Mail"));
            var correo = Assert.Single(CompartirTests.Correos("usuario.prueba@correo.example").Skip(antes));
            Assert.Equal("Prueba", correo.GetProperty("asunto").GetString());
            Assert.True(correo.GetProperty("tls").GetBoolean());
        }
    }
}
