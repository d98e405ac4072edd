/*
 * Checks the tool pages through the shared Sitio. Each test logs in with a seeded user through a
 * Navegador and posts the page's controls. It then checks the returned HTML, the rows read back
 * with sitio.Sql, or a file the page writes under the site's temporary copy. AUTOCONTROL is
 * checked for saving counts and for deriving goals from the Metas row, IndicacionesWeb for
 * filtering by specialty, and EAIMPRIMIR for writing the event sheet. Because the database is
 * shared, the test that changes Metas restores the seeded values in a finally block.
 */
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using Xunit;

namespace QuavoLix.Tests
{
    [Collection("Sitio")]
    public class HerramientasTests
    {
        readonly Sitio sitio;

        public HerramientasTests(Sitio sitio)
        {
            this.sitio = sitio;
        }

        [Fact]
        public void AutocontrolGuardaPacientesYOrdenesDelDia()
        {
            var navegador = sitio.Navegador();
            navegador.Entrar("Beto", "b1");
            navegador.Abrir("AUTOCONTROL.aspx");
            // Opening the page must leave exactly one ACTABLA row for Beto. The later query on
            // NOMBRE returns one line per row, so a second row would also fail the final
            // comparison.
            Assert.Equal("1", sitio.Sql("SELECT count(*) FROM ACTABLA WHERE NOMBRE = 'Beto'"));
            // TextBox5 posts back on its own, so its value is sent with it as the event target
            // rather than with a button click.
            navegador.Disparar("TextBox5", ("TextBox5", "10"));
            navegador.Pulsar("Button1");
            navegador.Pulsar("Button1");
            navegador.Pulsar("Button10");
            // sqlite3 joins the columns with pipes. After the two Button1 clicks and Button10, the
            // single row must hold 10 patients, NUMLAB 2 and LAB 20.
            Assert.Equal("10|2|20", sitio.Sql("SELECT NUMPACIENTES, NUMLAB, LAB FROM ACTABLA WHERE NOMBRE = 'Beto'"));
        }

        [Fact]
        public void AutocontrolCalculaLasMetasConLasGuardadas()
        {
            // With 8 patients these goals yield the 4, 2, 6 and 8 asserted below, each being the
            // goal taken as a percentage of 8 (for example 50 of 8 gives 4).
            sitio.Sql("UPDATE Metas SET Metalab = 50, Metaimg = 25, Metarem = 75, Metaform = 100 WHERE Id = 1;");
            try
            {
                var navegador = sitio.Navegador();
                navegador.Entrar("Carla", "c1");
                navegador.Abrir("AUTOCONTROL.aspx");
                // Collects the text of Label2 to Label5 in page order, joined by pipes.
                string Metas(string html) => string.Join("|", Regex.Matches(html, "id=\"ctl00_ContentPlaceHolder1_Label[2-5]\">([^<]*)<").Select(m => m.Groups[1].Value));
                Assert.Equal("4|2|6|8", Metas(navegador.Disparar("TextBox5", ("TextBox5", "8"))));
                // Clearing the box must leave the labels at the values from the previous post of
                // 8.
                Assert.Equal("4|2|6|8", Metas(navegador.Disparar("TextBox5", ("TextBox5", ""))));
            }
            finally
            {
                // Restores the seeded goals so other tests on the shared site see them even when
                // an assertion above fails.
                sitio.Sql("UPDATE Metas SET Metalab = 20, Metaimg = 10, Metarem = 10, Metaform = 70 WHERE Id = 1;");
            }
        }

        [Fact]
        public void IndicacionesPorEspecialidad()
        {
            var navegador = sitio.Navegador();
            navegador.Entrar("Carla", "c1");
            navegador.Abrir("IndicacionesWeb.aspx");
            // Choosing a specialty refills DropDownList2 and the text area. The seed has one
            // Pediatría indication, Vacunas, and its INDICA text appears HTML-encoded.
            var html = navegador.Disparar("DropDownList1", ("DropDownList1", "Pediatría"));
            var lista = Regex.Match(html, "DropDownList2\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
            Assert.Equal(new[] { "Vacunas" }, Regex.Matches(lista, "<option[^>]*>([^<]*)</option>").Select(m => m.Groups[1].Value));
            Assert.Contains("Esquema de vacunaci&#243;n completo</textarea>", html);

            navegador.Disparar("DropDownList1", ("DropDownList1", "Cardiología"));
            var ejercicio = sitio.Sql("SELECT Id FROM T_INDICACIONES WHERE NOMBRE = 'Ejercicio'");
            // DropDownList2 is posted with the row Id, so its option values are T_INDICACIONES
            // ids, and picking Ejercicio must show that row's text.
            Assert.Contains("Caminar 30 minutos</textarea>", navegador.Disparar("DropDownList2", ("DropDownList2", ejercicio)));
        }

        [Fact]
        public void ImprimirEscribeLaHojaDelEvento()
        {
            var navegador = sitio.Navegador();
            navegador.Entrar("Carla", "c1");
            navegador.Abrir("EAIMPRIMIR.aspx");
            navegador.Pulsar("Button1");
            // Button1 writes the sheet into the temporary copy of the site, so the file is read
            // from sitio.Raiz rather than the source tree.
            using var archivo = File.OpenRead(Path.Combine(sitio.Raiz, "App_Data/DFREA.xls"));
            Assert.Equal("Preuba 1,1", new HSSFWorkbook(archivo).GetSheetAt(0).GetRow(1).GetCell(1).StringCellValue);
        }
    }
}
