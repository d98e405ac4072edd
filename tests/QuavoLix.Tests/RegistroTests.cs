/*
 * Exercises the entry forms for adverse events, EPYA/TEP patients and oxygen deliveries, and how
 * the site treats the Identi cookie. Each form test fills fields with Pulsar and checks the
 * success message in the returned page. It then reads the stored row back with sitio.Sql, where
 * sqlite3 joins columns with pipes. The last two tests remove or rewrite the cookie and check that
 * the login page appears, or that saved rows, the menu and the list still follow the logged-in
 * user.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace QuavoLix.Tests
{
    [Collection("Sitio")]
    public class RegistroTests
    {
        readonly Sitio sitio;

        public RegistroTests(Sitio sitio)
        {
            this.sitio = sitio;
        }

        [Fact]
        public void ReportarUnEventoAdverso()
        {
            var navegador = sitio.Navegador();
            navegador.Entrar("Carla", "c1");
            navegador.Abrir("EA.aspx");
            // Dropdown values must match seeded options, such as the Error de medicación type from
            // TIPOEA. Fields not listed keep the values scraped from the page.
            navegador.Pulsar("Button1", ("TextBox1", "EA-100"), ("TextBox2", "Paciente Uno"), ("DropDownList1", "Error de medicación"),
                ("TextBox3", "Dosis doble"), ("TextBox4", "Hipertensión"), ("TextBox5", "Observación"), ("DropDownList2", "No"));
            Assert.Contains("El registro se guardó con éxito.", navegador.Html);
            Assert.DoesNotContain("Error:", navegador.Html);
            // REPORTA comes from the logged-in user and ESTADO from the page itself, since neither
            // is sent as a form field here.
            Assert.Equal("Paciente Uno|Carla|Error de medicación|Dosis doble|Hipertensión|Observación|No|Abierto",
                sitio.Sql("SELECT NOMBREPACIENTE, REPORTA, TIPOEVENTO, DESCRIPCIONEVENTO, DIAGNOSTICO, MANEJOINSTAURADO, INFORMOAFLIA, ESTADO"
                    + " FROM EATABLA WHERE IDENTIFICACIONPACIENTE = 'EA-100'"));
        }

        [Fact]
        public void RegistrarUnPacienteEpyaTep()
        {
            var navegador = sitio.Navegador();
            navegador.Entrar("Carla", "c1");
            navegador.Abrir("EPYATEP.aspx");
            navegador.Pulsar("Button1", ("TextBox1", "EP-200"), ("TextBox2", "Paciente Dos"), ("TextBox6", "Embarazo"));
            Assert.Contains("El registro se guardó con éxito.", navegador.Html);
            // ingreso records the user and ip the client address, which is loopback because the
            // site is served on 127.0.0.1.
            Assert.Equal("Paciente Dos|Embarazo|Carla|127.0.0.1",
                sitio.Sql("SELECT nombre, diagnostico, ingreso, ip FROM epatep WHERE identificacion = 'EP-200'"));
        }

        [Fact]
        public void RegistrarUnaEntregaDeOxigeno()
        {
            var navegador = sitio.Navegador();
            navegador.Entrar("Carla", "c1");
            navegador.Abrir("OXIGENOS.aspx");
            navegador.Pulsar("Button1", ("TextBox1", "OX-300"), ("DropDownList1", "Bala de oxígeno"));
            Assert.Contains("El registro se guardó con éxito.", navegador.Html);
            Assert.Equal("Bala de oxígeno|Carla|127.0.0.1", sitio.Sql("SELECT tipo, ingreso, ip FROM OxigenosCm WHERE identificacion = 'OX-300'"));
        }

        [Fact]
        public void SinLaCookieIdentiEpyaTepVuelveAlIngreso()
        {
            var navegador = sitio.Navegador();
            navegador.Entrar("Carla", "c1");
            navegador.Cookies.GetAllCookies()["Identi"].Expired = true;
            navegador.Abrir("EPYATEP.aspx");
            // The login page's title is rendered after a line break and a tab, so the match
            // includes them.
            Assert.Contains("<title>\r\n\tQuavoLix - Ingreso", navegador.Html);
        }

        [Fact]
        public void UnaCookieIdentiAlteradaNoCambiaElUsuarioNiSusPermisos()
        {
            sitio.Sql(@"INSERT INTO epatep (identificacion, nombre, diagnostico, fecha, ingreso, ip, FETAL) VALUES
                ('CB-1', 'P9', 'TEP', '2026-03-04 08:00:00', 'Beto', '127.0.0.1', 0);");
            var navegador = sitio.Navegador();
            navegador.Entrar("Ana", "a1");
            // Rewrites the cookie with the administrator's name, email and permission.
            navegador.Cookies.GetAllCookies()["Identi"].Value = "Nombre=UsuarioAdmin&Email=admin@clinica.co&Permisos=ADMIN";
            var html = navegador.Abrir("Inicio.aspx");
            // Seguimientos stays disabled as it is for Ana, so the rewritten cookie grants no new
            // permission.
            Assert.Contains("disabled=\"true\"", Regex.Matches(html, "<a class=\"(popout )?level\\d\"[^>]*>")[1].Value);
            navegador.Abrir("EPYATEP.aspx");
            navegador.Pulsar("Button1", ("TextBox1", "EP-201"), ("TextBox2", "Paciente Tres"), ("TextBox6", "TEP"));
            navegador.Abrir("OXIGENOS.aspx");
            navegador.Pulsar("Button1", ("TextBox1", "OX-301"), ("DropDownList1", "Bala de oxígeno"));
            // Both new rows must record Ana, not the name written into the cookie.
            Assert.Equal("Ana|Ana", sitio.Sql("SELECT e.ingreso || '|' || o.ingreso FROM epatep e, OxigenosCm o"
                + " WHERE e.identificacion = 'EP-201' AND o.identificacion = 'OX-301'"));
            html = navegador.Abrir("EPYATEPLIST.aspx");
            Assert.Contains("<td>EP-201</td>", html);
            // An administrator would see Beto's CB-1, so hiding it shows the list still treats the
            // user as Ana.
            Assert.DoesNotContain("<td>CB-1</td>", html);
        }
    }
}
