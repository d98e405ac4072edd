using Xunit;

namespace QuavoLix.Tests
{
    [Collection("Sitio")]
    public class IngresoTests
    {
        readonly Sitio sitio;

        public IngresoTests(Sitio sitio)
        {
            this.sitio = sitio;
        }

        [Fact]
        public void LaPaginaDeIngresoListaLosUsuarios()
        {
            var html = sitio.Navegador().Abrir("Default.aspx");
            foreach (var nombre in new[] { "Ana", "Beto", "Carla", "Eva", "UsuarioAdmin" })
            {
                Assert.Contains("<option value=\"" + nombre + "\">" + nombre + "</option>", html);
            }
        }
    }
}
