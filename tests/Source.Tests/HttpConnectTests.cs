using System;
using System.Diagnostics;
using System.IO;
using Source;
using Xunit;

namespace Source.Tests
{
    /// <summary>
    /// Starts the stand-in ticket server at the tests' App.config addresses, serving a version
    /// older than the app's.
    /// </summary>
    public class TicketServerFixture : IDisposable
    {
        private readonly TicketServer.Server server;
        private readonly string folder;

        public TicketServerFixture()
        {
            folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "site"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"), Path.Combine(folder, "data.json"));
            File.WriteAllText(Path.Combine(folder, "site", "version.txt"), "0.9.0\n1.0.0\n");
            server = new TicketServer.Server(new Uri(Url.UrlApi).Port, folder);
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
            Directory.Delete(folder, true);
        }
    }

    public class HttpConnectTests : IClassFixture<TicketServerFixture>
    {
        private const string Login = "{\"username\":\"centro\",\"password\":\"clave123\",\"grupo_id\":\"32\"}";
        private readonly HttpConnect http = new HttpConnect();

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
        }

        [Fact]
        public void AuthDataAnswersOnlyTheLoginsToken()
        {
            string token = http.GetToken("norte", "clave456", 32).data.Token;
            Assert.Equal("Taquilla Norte", http.GetAuthData(token).data.Taquilla.Name);
            Assert.False(http.GetAuthData("otro").success);
        }

        [Fact]
        public void EnviarDatosJsonReturnsTheBodyOrCuotaResponse()
        {
            Assert.Contains("\"Taquilla Centro\"", http.EnviarDatosJson(Login, "", false, Url.UrlLogin));
            Assert.Equal("CuotaResponse", http.EnviarDatosJson(Login.Replace("clave123", "otra"), "", false, Url.UrlLogin));
        }

        [Fact]
        public void GetDataReturnsTheBodyOrCuotaResponse()
        {
            Assert.Equal("0.9.0\n1.0.0\n", http.GetData(Url.UrlInfo, ""));
            Assert.Equal("CuotaResponse", http.GetData(Url.UrlAuthData, "otro"));
        }

        [Fact]
        public void StartAgainstAnOlderServerVersionSaysSoAndExits()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            foreach (string file in new[] { "Source.exe", "Newtonsoft.Json.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file));
            }
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(folder, "Source.exe.config"));
            string exe = Path.Combine(folder, "Source.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : exe, mono ? exe : "") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(30000));
                Assert.Contains("Version 1 is newer than Version 2.", output);
            }
            Directory.Delete(folder, true);
        }
    }
}
