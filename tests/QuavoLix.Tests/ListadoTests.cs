/*
 * Checks the list pages on the shared site by inserting rows straight into the database with
 * sitio.Sql, then logging in and reading the rendered tables. Identifications carry prefixes such
 * as LA-, EAL- and OXL-, so rows other tests leave in the same database do not match the
 * assertions. The cases cover who sees which EPYA/TEP rows, filtering adverse events by reporter,
 * and the date order of oxygen deliveries.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace QuavoLix.Tests
{
    [Collection("Sitio")]
    public class ListadoTests
    {
        readonly Sitio sitio;

        public ListadoTests(Sitio sitio)
        {
            this.sitio = sitio;
        }

        [Fact]
        public void EpyaTepListaTodoParaElAdministradorYSoloLoPropioParaLosDemas()
        {
            sitio.Sql(@"INSERT INTO epatep (identificacion, nombre, diagnostico, fecha, ingreso, ip, FETAL) VALUES
                ('LA-1', 'P1', 'Bronquiolitis', '2026-03-01 08:00:00', 'Ana', '127.0.0.1', 0),
                ('LB-1', 'P2', 'Bronquiolitis', '2026-03-02 08:00:00', 'Beto', '127.0.0.1', 0),
                ('LB-2', 'P3', 'Bronquiolitis', '2026-03-03 08:00:00', 'Beto', '127.0.0.1', 0);");
            var administrador = sitio.Navegador();
            administrador.Entrar("UsuarioAdmin", "admin");
            var html = administrador.Abrir("EPYATEPLIST.aspx");
            Assert.Contains("<td>LA-1</td>", html);
            Assert.Contains("<td>LB-2</td>", html);
            // Captures the label and the count from the first row of the Chart2 table.
            var diagnosticos = Regex.Match(html, "<table id=\"ctl00_ContentPlaceHolder1_Chart2\"><tr><td>([^<]*)</td><td>([^<]*)</td>");
            // The count comes from the three Bronquiolitis rows inserted above. The label is
            // compared after decoding its HTML entities.
            Assert.Equal(" Bronquiolitis :    3", WebUtility.HtmlDecode(diagnosticos.Groups[1].Value));
            Assert.Equal("3", diagnosticos.Groups[2].Value);

            var ana = sitio.Navegador();
            ana.Entrar("Ana", "a1");
            html = ana.Abrir("EPYATEPLIST.aspx");
            // Ana, who is not the administrator, must see her own LA-1 row but not Beto's.
            Assert.Contains("<td>LA-1</td>", html);
            Assert.DoesNotContain("<td>LB-1</td>", html);
        }

        [Fact]
        public void EventosAdversosListaLosDelUsuarioElegido()
        {
            sitio.Sql(@"INSERT INTO EATABLA (FECHAREPORTE, IDENTIFICACIONPACIENTE, REPORTA, ESTADO) VALUES
                ('2026-03-01 08:00:00', 'EAL-A', 'Ana', 'Abierto'), ('2026-03-02 08:00:00', 'EAL-B', 'Beto', 'Abierto');");
            var navegador = sitio.Navegador();
            navegador.Entrar("Carla", "c1");
            navegador.Abrir("EALIST.aspx");
            // Choosing Beto in the reporter list posts back and must keep only the rows Beto
            // reported.
            var html = navegador.Disparar("DropDownList1", ("DropDownList1", "Beto"));
            Assert.Contains("<td>EAL-B</td>", html);
            Assert.DoesNotContain("<td>EAL-A</td>", html);
        }

        [Fact]
        public void OxigenosListaLasEntregasDeLaMasNueva()
        {
            sitio.Sql(@"INSERT INTO OxigenosCm (identificacion, tipo, fecha, ingreso, ip) VALUES
                ('OXL-VIEJA', 'Concentrador', '2020-01-01 08:00:00', 'Ana', '127.0.0.1'),
                ('OXL-NUEVA', 'Concentrador', '2026-12-31 08:00:00', 'Ana', '127.0.0.1');");
            var navegador = sitio.Navegador();
            navegador.Entrar("Carla", "c1");
            var html = navegador.Abrir("OXIGENOLIST.aspx");
            // The newer row must be present and appear at or before the older one, so the list
            // starts from the newest date.
            Assert.InRange(html.IndexOf("<td>OXL-NUEVA</td>"), 0, html.IndexOf("<td>OXL-VIEJA</td>"));
        }
    }
}
