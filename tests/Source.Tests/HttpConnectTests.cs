using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Source;
using WindowsFormsApp1;
using Xunit;

namespace Source.Tests
{
    /// <summary>
    /// Starts the stand-in ticket server at the tests' App.config addresses, serving a version
    /// older than the app's.
    /// </summary>
    public class TicketServerFixture : IDisposable
    {
        private TicketServer.Server server;
        public readonly string Folder;

        public TicketServerFixture()
        {
            // A random folder name keeps runs apart, and Dispose removes it recursively.
            Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(Folder, "site"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"), Path.Combine(Folder, "data.json"));
            // GetDataReturnsTheBodyOrCuotaResponse compares GetData's reply with this exact text,
            // so the two must change together.
            File.WriteAllText(Path.Combine(Folder, "site", "version.txt"), "0.9.0\n1.0.0\n");
            Start();
        }

        public void Start()
        {
            // Each call builds a new Server, since Stop closes the old listener, which is what
            // lets tests restart the server after stopping it.
            server = new TicketServer.Server(new Uri(Url.UrlApi).Port, Folder);
            server.Start();
        }

        public void Stop()
        {
            server.Stop();
        }

        public void Dispose()
        {
            Stop();
            Directory.Delete(Folder, true);
        }
    }

    public class HttpConnectTests : IClassFixture<TicketServerFixture>
    {
        /// <summary>
        /// The login body uses the field names that the server reads, and grupo_id is sent as a
        /// string because the server compares it as one.
        /// </summary>
        private const string Login = "{\"username\":\"centro\",\"password\":\"clave123\",\"grupo_id\":\"32\"}";
        private readonly HttpConnect http = new HttpConnect();
        private readonly TicketServerFixture fixture;

        public HttpConnectTests(TicketServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Runs the program's Main on a thread of its own and gives the caption of each window
        /// that it opens, in order. Each window is closed at once; the update offer is answered Si.
        /// </summary>
        private static List<string> Start()
        {
            var captions = new List<string>();
            Exception error = null;
            // Runs on every Application.Idle of the program's thread. OpenForms is copied to a
            // list first because clicking or closing a form changes that collection. Each caption
            // is added only the first time it is seen, so a window that stays open across several
            // idle passes counts once.
            EventHandler answer = (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!captions.Contains(form.Text))
                        captions.Add(form.Text);
                    // Either label is accepted, so the update offer is taken whether or not its
                    // buttons were relabelled.
                    Button yes = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes" || b.Text == "Si");
                    if (yes != null)
                        yes.PerformClick();
                    else
                        form.Close();
                }
            };
            var thread = new Thread(() =>
            {
                Application.Idle += answer;
                // Reflection wraps an exception thrown by Main, so the inner exception is kept,
                // and the test fails if it is not null.
                try { typeof(LoginForm).Assembly.EntryPoint.Invoke(null, null); }
                catch (Exception ex) { error = ex.InnerException; }
                Application.Idle -= answer;
            });
            // Windows Forms expects a single-threaded apartment on the thread that runs its
            // message loop.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Waits at most 60 seconds, so a window that the handler cannot close fails the test
            // instead of hanging the run.
            Assert.True(thread.Join(60000));
            Assert.Null(error);
            return captions;
        }

        [Fact]
        public void LoginGivesTheTaquillaOrTheServersCode()
        {
            DataTokenUser user = http.GetToken("centro", "clave123", 32, http.GetMacAddress(), "1.0.0");
            Assert.True(user.success);
            Assert.Equal("Taquilla Centro", user.data.Taquilla.Name);
            Assert.NotNull(user.ServerTime);

            DataTokenUser refused = http.GetToken("centro", "otra", 32, http.GetMacAddress(), "1.0.0");
            Assert.False(refused.success);
            Assert.Equal("CredencialesInvalidas", refused.code);
            // The server parses the body with JObject.Parse and answers "SolicitudInvalida" when
            // that fails. Getting "CredencialesInvalidas" back therefore shows that the quote and
            // backslash were escaped into valid JSON.
            Assert.Equal("CredencialesInvalidas", http.GetToken("centro", "cla\"ve\\", 32, http.GetMacAddress(), "1.0.0").code);
        }

        [Fact]
        public void AuthDataAnswersOnlyTheLoginsToken()
        {
            // The server keeps each issued token, so only this login's token is answered. The
            // unknown token "otro" gets a 401 with TokenInvalido.
            string token = http.GetToken("norte", "clave456", 32).data.Token;
            Assert.Equal("Taquilla Norte", http.GetAuthData(token).data.Taquilla.Name);
            Assert.False(http.GetAuthData("otro").success);
        }

        [Fact]
        public void EnviarDatosJsonReturnsTheBodyOrCuotaResponse()
        {
            Assert.Contains("\"Taquilla Centro\"", http.EnviarDatosJson(Login, "", false, Url.UrlLogin));
            // A wrong key makes the server answer 401, and EnviarDatosJson then returns the text
            // "CuotaResponse" instead of the body.
            Assert.Equal("CuotaResponse", http.EnviarDatosJson(Login.Replace("clave123", "otra"), "", false, Url.UrlLogin));
        }

        [Fact]
        public void GetDataReturnsTheBodyOrCuotaResponse()
        {
            Assert.Equal("0.9.0\n1.0.0\n", http.GetData(Url.UrlInfo, ""));
            // An unknown token gives a 401, and GetData then returns "CuotaResponse" rather than
            // the body.
            Assert.Equal("CuotaResponse", http.GetData(Url.UrlAuthData, "otro"));
        }

        [Fact]
        public void WithoutTheServerEachCallReportsAFailure()
        {
            // With the listener closed, every request fails to connect, and each method must
            // return its failure value instead of throwing.
            fixture.Stop();
            try
            {
                Assert.False(http.GetAuthData("otro").success);
                Assert.Equal("CuotaResponse", http.GetData(Url.UrlInfo, ""));
                Assert.Equal("CuotaResponse", http.EnviarDatosJson("", "", false, Url.UrlLogin));
            }
            finally
            {
                fixture.Start();
            }
        }

        [Fact]
        public void StartOpensTheLoginOrSaysWhyNot()
        {
            // The server's version is older than the app's.
            Assert.Equal(new[] { "Taquilla - Ingresar" }, Start());

            // A newer version whose installer the server does not have.
            string versionFile = Path.Combine(fixture.Folder, "site", "version.txt");
            // The served text is saved and restored in finally, so later tests still see a version
            // older than the app's.
            string served = File.ReadAllText(versionFile);
            File.WriteAllText(versionFile, "9.0.0\n");
            try
            {
                // With 9.0.0 newer than the app, the update offer opens first and is accepted, and
                // then a second updater window appears. The login form must not open at all.
                Assert.Equal(new[] { "Source 2 Actualizador - Acepte", "Source 2 Actualizador" }, Start());
            }
            finally
            {
                File.WriteAllText(versionFile, served);
            }

            fixture.Stop();
            try
            {
                // With no server, only the updater window appears, and the login form is not
                // opened.
                Assert.Equal(new[] { "Source 2 Actualizador" }, Start());
            }
            finally
            {
                fixture.Start();
            }
        }
    }
}
