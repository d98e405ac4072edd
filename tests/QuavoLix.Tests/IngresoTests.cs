/*
 * Covers login and session handling on the shared site. The cases are the login list, correct and
 * wrong passwords, the menu each permission enables, logging out, running without the Identi
 * cookie, and changing a password. Each test uses its own Navegador, so cookies never carry over
 * between tests. Database checks go through sitio.Sql against the same file the site writes, and
 * counts are compared before and after where other tests may already have added rows.
 */
using System.Text.RegularExpressions;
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
            // The login page needs no session. Each seeded user from Sitio must appear as an
            // option whose value equals its name.
            var html = sitio.Navegador().Abrir("Default.aspx");
            foreach (var nombre in new[] { "Ana", "Beto", "Carla", "Eva", "UsuarioAdmin" })
            {
                Assert.Contains("<option value=\"" + nombre + "\">" + nombre + "</option>", html);
            }
        }

        [Fact]
        public void ConLaClaveCorrectaLlegaAInicioConElSaludo()
        {
            var navegador = sitio.Navegador();
            navegador.Entrar("Carla", "c1");
            // Direccion holds the URL after redirects, so this checks where the login finally
            // lands.
            Assert.EndsWith("/Inicio.aspx", navegador.Direccion.AbsolutePath);
            // The greeting is built from Carla's seeded LoginTabla row, with her email and MG
            // permission.
            Assert.Contains("Usuario: Carla | Correo: carla@clinica.co | Permisos: MG", navegador.Html);
            Assert.Contains("Entrada", sitio.Sql("SELECT Tipo FROM Ingresos WHERE Nombre = 'Carla'"));
        }

        [Fact]
        public void ConClaveErradaOVaciaSeQuedaEnDefaultYNoRegistraIngreso()
        {
            // The count is taken first because other tests in the collection also log in and add
            // Ingresos rows.
            var ingresos = sitio.Sql("SELECT count(*) FROM Ingresos");
            var navegador = sitio.Navegador();
            navegador.Entrar("Beto", "otra");
            Assert.EndsWith("/Default.aspx", navegador.Direccion.AbsolutePath);
            // An empty password must be refused just like a wrong one.
            navegador.Entrar("Beto", "");
            Assert.EndsWith("/Default.aspx", navegador.Direccion.AbsolutePath);
            Assert.Equal(ingresos, sitio.Sql("SELECT count(*) FROM Ingresos"));
        }

        [Theory]
        [InlineData("Ana", "a1", "011000111111")]
        [InlineData("Beto", "b1", "000000100011")]
        public void ElMenuDeshabilitaLoQueElPermisoNoVe(string nombre, string clave, string deshabilitados)
        {
            // One flag per menu entry in order: Inicio, Seguimientos, Autocontrol, Eventos adversos (Reportar,
            // Imprimir, Listado), Indicaciones, EPYA/TEP (Listado), Oxígenos (Listado).
            var html = sitio.Navegador().Entrar(nombre, clave);
            // Matches every menu anchor, top level and popout entries alike, in page order.
            var entradas = Regex.Matches(html, "<a class=\"(popout )?level\\d\"[^>]*>");
            // Each disabled anchor gives 1. For Ana (AUX) only Inicio and the first three Eventos
            // adversos entries stay enabled. Beto (MGESP) loses only the adverse event Listado and
            // both Oxígenos entries.
            Assert.Equal(deshabilitados, string.Concat(entradas.Select(e => e.Value.Contains("disabled=\"true\"") ? "1" : "0")));
        }

        [Fact]
        public void CerrarSesionRegistraLaSalida()
        {
            var navegador = sitio.Navegador();
            navegador.Entrar("Eva", "e1");
            // Posts LinkButton1 back as its __doPostBack link would.
            navegador.Disparar("LinkButton1");
            Assert.EndsWith("/Default.aspx", navegador.Direccion.AbsolutePath);
            // Polls up to 50 times at 100 ms, about five seconds, so the Salida row may appear
            // some time after the response arrives.
            for (int i = 0; i < 50 && sitio.Sql("SELECT count(*) FROM Ingresos WHERE Nombre = 'Eva' AND Tipo = 'Salida'") == "0"; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("1", sitio.Sql("SELECT count(*) FROM Ingresos WHERE Nombre = 'Eva' AND Tipo = 'Salida'"));
            // Logging out must leave no Identi cookie in the container.
            Assert.Null(navegador.Cookies.GetAllCookies()["Identi"]);
            // Without a session, Inicio must send the browser back to the login page.
            navegador.Abrir("Inicio.aspx");
            Assert.EndsWith("/Default.aspx", navegador.Direccion.AbsolutePath);
        }

        [Fact]
        public void SinLaCookieIdentiElMenuSigueElPermisoYSePuedeSalir()
        {
            var navegador = sitio.Navegador();
            navegador.Entrar("Ana", "a1");
            // An expired cookie is no longer sent, so the site sees Ana's session without Identi.
            navegador.Cookies.GetAllCookies()["Identi"].Expired = true;
            var html = navegador.Abrir("Inicio.aspx");
            // Index 1 is Seguimientos, which Ana's permission disables, so the menu must still
            // follow her permission without the cookie.
            Assert.Contains("disabled=\"true\"", Regex.Matches(html, "<a class=\"(popout )?level\\d\"[^>]*>")[1].Value);
            navegador.Disparar("LinkButton1");
            navegador.Abrir("Inicio.aspx");
            Assert.EndsWith("/Default.aspx", navegador.Direccion.AbsolutePath);
        }

        [Fact]
        public void CambiarLaClave()
        {
            var navegador = sitio.Navegador();
            navegador.Entrar("Dora", "d1");
            // Keeps the stored hash to show that refused attempts leave it unchanged.
            var clave = sitio.Sql("SELECT Clave FROM LoginTabla WHERE Nombre = 'Dora'");
            navegador.Abrir("CambiosLogin.aspx");
            Assert.Contains(">Dora</span>", navegador.Html);
            // Both boxes empty must produce the prompt for a new password.
            navegador.Pulsar("Button1", ("TextBox1", ""), ("TextBox2", ""));
            Assert.Contains("Escriba la nueva clave.", navegador.Html);
            navegador.Pulsar("Button1", ("TextBox1", "nueva"), ("TextBox2", "distinta"));
            Assert.Contains("Las claves no coinciden.", navegador.Html);
            Assert.Equal(clave, sitio.Sql("SELECT Clave FROM LoginTabla WHERE Nombre = 'Dora'"));
            navegador.Pulsar("Button1", ("TextBox1", "nueva"), ("TextBox2", "nueva"));
            Assert.Contains("Clave cambiada.", navegador.Html);
            clave = sitio.Sql("SELECT Clave FROM LoginTabla WHERE Nombre = 'Dora'");
            Assert.DoesNotContain("nueva", clave);
            // The new value must have the shape Sitio.Clave produces: a 16-byte salt is 24 Base64
            // characters and a 32-byte hash is 44, joined by a colon.
            Assert.Matches("^[A-Za-z0-9+/=]{24}:[A-Za-z0-9+/=]{44}$", clave);
            // A fresh Navegador has no cookies, so this login checks the new password against the
            // database alone.
            var otro = sitio.Navegador();
            otro.Entrar("Dora", "nueva");
            Assert.EndsWith("/Inicio.aspx", otro.Direccion.AbsolutePath);
        }
    }
}
