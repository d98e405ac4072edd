/*
 * Serves one private copy of the web site for all test classes in the Sitio collection. The
 * constructor copies src/QuavoLix without its .db files into a temporary folder and builds the
 * database by piping the schema plus seed rows to sqlite3. It then starts start.sh on two free
 * ports and waits until Default.aspx answers. Dispose stops the server's process tree and deletes
 * the folder. Navegador acts as a small browser on that site: it keeps the last page and posts its
 * form back with the scraped field values plus the caller's overrides.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Xunit;

namespace QuavoLix.Tests
{
    /// <summary>
    /// Copies the built web root to a temporary folder, makes its database from the schema
    /// plus the rows below, and serves it with start.sh on free loopback ports.
    /// </summary>
    public class Sitio : IDisposable
    {
        /// <summary>
        /// Seed rows the tests rely on: six users with hashed passwords and distinct permissions,
        /// two adverse event types, two specialties and three indications.
        /// </summary>
        static readonly string Datos = $@"
INSERT INTO LoginTabla (Nombre, Clave, Email, Permisos) VALUES ('Ana', '{Clave("a1")}', 'ana@clinica.co', 'AUX'),
    ('Beto', '{Clave("b1")}', 'beto@clinica.co', 'MGESP'), ('Carla', '{Clave("c1")}', 'carla@clinica.co', 'MG'),
    ('Eva', '{Clave("e1")}', 'eva@clinica.co', 'ENF'), ('Dora', '{Clave("d1")}', 'dora@clinica.co', 'OD'),
    ('UsuarioAdmin', '{Clave("admin")}', 'admin@clinica.co', 'ADMIN');
INSERT INTO TIPOEA (TIPOEVENTOAD) VALUES ('Caída'), ('Error de medicación');
INSERT INTO T_ESPECIALIDADES (ESPECIALIDAD) VALUES ('Cardiología'), ('Pediatría');
INSERT INTO T_INDICACIONES (NOMBRE, ESPECIALIDADES, INDICA) VALUES ('Dieta', 'Cardiología', 'Dieta baja en sal'),
    ('Ejercicio', 'Cardiología', 'Caminar 30 minutos'), ('Vacunas', 'Pediatría', 'Esquema de vacunación completo');
";
        /// <summary>
        /// A GUID in N format keeps each fixture's folder apart from other runs.
        /// </summary>
        public readonly string Raiz = Path.Combine(Path.GetTempPath(), "quavolix-" + Guid.NewGuid().ToString("N"));
        public readonly string Url;
        readonly Process proceso;

        public Sitio()
        {
            // Walks up from the test binary folder until it finds the solution file. TrimEnd is
            // needed because GetDirectoryName of a path ending in a slash returns that same
            // folder.
            var repo = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "QuavoLix.sln")))
            {
                repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            }
            var origen = Path.Combine(repo, "src/QuavoLix");
            // Database files are skipped so the site starts from the schema and seed below rather
            // than a copied database.
            foreach (var archivo in Directory.GetFiles(origen, "*", SearchOption.AllDirectories).Where(a => !a.EndsWith(".db")))
            {
                var destino = Path.Combine(Raiz, Path.GetRelativePath(origen, archivo));
                Directory.CreateDirectory(Path.GetDirectoryName(destino));
                File.Copy(archivo, destino);
            }
            // The schema comes from the copied App_Data and the seed is appended, so one sqlite3
            // run creates App_Data/QuavoLix.db in the copy.
            Sql(File.ReadAllText(Path.Combine(Raiz, "App_Data/QuavoLix.sql")) + Datos);
            // The web port and the FastCGI port are each picked separately by PuertoLibre.
            int puerto = PuertoLibre();
            var inicio = new ProcessStartInfo("bash", Path.Combine(repo, "start.sh"));
            inicio.Environment["PORT"] = puerto.ToString();
            inicio.Environment["FCGI_PORT"] = PuertoLibre().ToString();
            inicio.Environment["WEBROOT"] = Raiz;
            inicio.Environment["NOBUILD"] = "1";
            proceso = Process.Start(inicio);
            Url = "http://127.0.0.1:" + puerto + "/";
            // Retries every 500 ms for up to two minutes. On timeout, Dispose stops the server and
            // removes the folder before Assert.Fail makes the constructor throw.
            for (var limite = DateTime.Now.AddMinutes(2); !Responde(); Thread.Sleep(500))
            {
                if (DateTime.Now > limite)
                {
                    Dispose();
                    Assert.Fail("El sitio no respondió en " + Url);
                }
            }
        }

        /// <summary>The Clave column for a password: "salt:hash" of PBKDF2-SHA256, here with a zero salt.</summary>
        static string Clave(string clave)
        {
            // The salt is 16 bytes and PBKDF2 runs 10000 iterations for a 32-byte hash, so the
            // stored text is 24 Base64 characters, a colon, then 44 more.
            var sal = new byte[16];
            return Convert.ToBase64String(sal) + ":" + Convert.ToBase64String(Rfc2898DeriveBytes.Pbkdf2(clave, sal, 10000, HashAlgorithmName.SHA256, 32));
        }

        bool Responde()
        {
            using var cliente = new HttpClient();
            try
            {
                // A refused connection surfaces from .Result as an AggregateException and counts
                // as not ready, as does any non-success status.
                return cliente.GetAsync(Url + "Default.aspx").Result.IsSuccessStatusCode;
            }
            catch (AggregateException)
            {
                return false;
            }
        }

        static int PuertoLibre()
        {
            // Port 0 lets the system choose a free loopback port, which is read back and released
            // for the server to bind.
            var escucha = new TcpListener(IPAddress.Loopback, 0);
            escucha.Start();
            int puerto = ((IPEndPoint)escucha.LocalEndpoint).Port;
            escucha.Stop();
            return puerto;
        }

        /// <summary>Runs SQL on the site's database with sqlite3 and returns what it prints.</summary>
        public string Sql(string sql)
        {
            // Only standard input and output are redirected, so sqlite3 errors go to the inherited
            // standard error instead of the returned text.
            var inicio = new ProcessStartInfo("sqlite3", Path.Combine(Raiz, "App_Data/QuavoLix.db"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using var sqlite = Process.Start(inicio);
            sqlite.StandardInput.Write(sql);
            // Closing input ends the script so sqlite3 can exit. Output is read to the end before
            // waiting so a full pipe cannot block the child.
            sqlite.StandardInput.Close();
            // Trim drops the final newline. Several rows come back as separate lines, with columns
            // joined by pipes in sqlite3's default output.
            var salida = sqlite.StandardOutput.ReadToEnd().Trim();
            sqlite.WaitForExit();
            return salida;
        }

        /// <summary>
        /// Each browser gets its own HttpClient and cookie jar, so sessions in different tests stay
        /// independent.
        /// </summary>
        public Navegador Navegador() => new Navegador(Url);

        public void Dispose()
        {
            // Kills the whole tree, since start.sh starts the server processes beneath it.
            proceso.Kill(true);
            proceso.WaitForExit();
            Directory.Delete(Raiz, true);
        }
    }

    /// <summary>
    /// Every class marked [Collection("Sitio")] receives the same Sitio instance, created once and
    /// disposed after the collection. xUnit runs those tests one at a time.
    /// </summary>
    [CollectionDefinition("Sitio")]
    public class ColeccionSitio : ICollectionFixture<Sitio>
    {
    }

    /// <summary>A browser: keeps cookies, follows redirects and posts the page's form back.</summary>
    public class Navegador
    {
        readonly HttpClient cliente;
        public readonly CookieContainer Cookies = new CookieContainer();
        /// <summary>
        /// Html and Direccion hold the last response. Pulsar, Disparar and Nombre read them, so
        /// Abrir or Entrar must come first.
        /// </summary>
        public string Html;
        public Uri Direccion;

        public Navegador(string url)
        {
            // The handler follows redirects and stores cookies in Cookies. Relative page names
            // resolve against the site's base URL.
            cliente = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = new Uri(url) };
        }

        public string Abrir(string pagina) => Leer(cliente.GetAsync(pagina).Result);

        public string Entrar(string nombre, string clave)
        {
            Abrir("Default.aspx");
            return Pulsar("Button1", ("DropDownList1", nombre), ("TextBox2", clave));
        }

        /// <summary>Clicks the submit button with this ID after filling the fields.</summary>
        public string Pulsar(string boton, params (string Id, string Valor)[] campos)
        {
            // Reads the submit button's value from the current page, because the clicked button is
            // sent as a name and value pair. It yields an empty value when no such attribute
            // follows the name.
            var valor = Regex.Match(Html, "name=\"" + Regex.Escape(Nombre(boton)) + "\" value=\"([^\"]*)\"").Groups[1].Value;
            // The event target stays empty for a button click, since the button's own pair
            // identifies it.
            return Enviar(campos.Append((boton, valor)), "");
        }

        /// <summary>Posts back as __doPostBack does for a LinkButton or an AutoPostBack control.</summary>
        public string Disparar(string control, params (string Id, string Valor)[] campos) => Enviar(campos, Nombre(control));

        string Enviar(IEnumerable<(string Id, string Valor)> campos, string evento)
        {
            var datos = new Dictionary<string, string>();
            foreach (Match etiqueta in Regex.Matches(Html, "<input [^>]*>"))
            {
                var atributos = Regex.Matches(etiqueta.Value, "(\\w+)=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
                // Only hidden, text and password inputs are sent, so ASP.NET's hidden state fields
                // go back with the post while buttons, checkboxes and radios are left out.
                if (atributos.ContainsKey("name") && atributos["type"] is "hidden" or "text" or "password")
                {
                    datos[atributos["name"]] = atributos.GetValueOrDefault("value", "");
                }
            }
            foreach (Match lista in Regex.Matches(Html, "<select name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                var opciones = Regex.Matches(lista.Groups[2].Value, "<option( selected=\"selected\")? value=\"([^\"]*)\"");
                // Like a browser, it sends the option marked selected, otherwise the first one. A
                // list with no options sends an empty value.
                var elegida = opciones.FirstOrDefault(o => o.Groups[1].Success) ?? opciones.FirstOrDefault();
                datos[lista.Groups[1].Value] = elegida == null ? "" : WebUtility.HtmlDecode(elegida.Groups[2].Value);
            }
            foreach (Match texto in Regex.Matches(Html, "<textarea name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            {
                // Leading line breaks inside the textarea are dropped, as an HTML parser drops the
                // newline after the opening tag.
                datos[texto.Groups[1].Value] = WebUtility.HtmlDecode(texto.Groups[2].Value.TrimStart('\r', '\n'));
            }
            // Caller fields win over scraped values and are keyed by full name. For example,
            // TextBox1 becomes ctl00$ContentPlaceHolder1$TextBox1.
            foreach (var (id, valor) in campos)
            {
                datos[Nombre(id)] = valor;
            }
            datos["__EVENTTARGET"] = evento;
            // The form action is decoded and resolved against the current page's URL, so a
            // relative action posts to the same folder.
            var accion = Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value;
            return Leer(cliente.PostAsync(new Uri(Direccion, WebUtility.HtmlDecode(accion)), new FormUrlEncodedContent(datos)).Result);
        }

        /// <summary>The name that ASP.NET gives the control with this ID, as in ctl00$ContentPlaceHolder1$TextBox1.</summary>
        string Nombre(string id)
        {
            // Finds the ID after any chain of naming prefixes, either as a name attribute or
            // between &#39; quotes. The quoted form matches a LinkButton's encoded __doPostBack
            // argument. The first match wins, and the bare ID is used when nothing matches.
            var nombre = Regex.Match(Html, "(?<=name=\"|&#39;)(\\w+\\$)*" + id + "(?=\"|&#39;)").Value;
            return nombre == "" ? id : nombre;
        }

        string Leer(HttpResponseMessage respuesta)
        {
            // RequestUri here is the URL of the last request after redirects, which the login and
            // logout tests check.
            Direccion = respuesta.RequestMessage.RequestUri;
            Html = respuesta.Content.ReadAsStringAsync().Result;
            // A non-success status fails the test with the page body as the message.
            Assert.True(respuesta.IsSuccessStatusCode, Html);
            return Html;
        }
    }
}
