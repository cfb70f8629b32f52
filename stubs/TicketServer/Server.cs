// Stand-in for the ticket server, which cannot be had here. It serves on http://127.0.0.1:<port>/
// only what the client calls: the site's files (site/: the version file and the installer),
// POST taquilla/auth/login and GET taquilla/auth, for the users of data.json.
// Usage: TicketServer.exe <port> [folder that holds data.json and site/; the program's own by default]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace TicketServer
{
    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private readonly JObject data;
        private readonly Dictionary<string, JObject> sessions = new Dictionary<string, JObject>();

        public Server(int port, string folder)
        {
            this.folder = folder;
            data = JObject.Parse(File.ReadAllText(Path.Combine(folder, "data.json")));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            new Server(int.Parse(args[0]), args.Length > 1 ? args[1] : AppDomain.CurrentDomain.BaseDirectory).Start();
            Console.WriteLine("TicketServer listening on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    try { Handle(context); }
                    catch (Exception) { Answer(context, 401, Failure("SolicitudInvalida")); }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            string method = context.Request.HttpMethod;
            string path = context.Request.Url.AbsolutePath;
            string file = Path.Combine(folder, "site", Path.GetFileName(path));
            if (method == "POST" && path == "/taquilla/auth/login")
            {
                JObject body = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
                JObject user = data["Users"].Children<JObject>().FirstOrDefault(u =>
                    (string)u["Username"] == (string)body["username"] && (string)u["Password"] == (string)body["password"]
                    && (string)u["GrupoId"] == (string)body["grupo_id"]);
                if (user == null)
                {
                    Answer(context, 401, Failure("CredencialesInvalidas"));
                    return;
                }
                string token = Guid.NewGuid().ToString("N");
                lock (sessions) sessions[token] = user;
                Answer(context, 200, Session(user, token));
            }
            else if (method == "GET" && path == "/taquilla/auth")
            {
                string token = (context.Request.Headers["Authorization"] ?? "").Replace("Bearer ", "");
                JObject user;
                lock (sessions) sessions.TryGetValue(token, out user);
                Answer(context, user == null ? 401 : 200, user == null ? Failure("TokenInvalido") : Session(user, token));
            }
            else if (method == "GET" && File.Exists(file))
            {
                Answer(context, 200, File.ReadAllBytes(file));
            }
            else
            {
                Answer(context, 404, Failure("NoEncontrado"));
            }
        }

        /// <summary>
        /// The body of a DataTokenUser: the user's taquilla with the lists that every user shares.
        /// </summary>
        private JObject Session(JObject user, string token)
        {
            return new JObject
            {
                { "success", true },
                { "code", "Ok" },
                { "data", new JObject
                    {
                        { "Taquilla", user["Taquilla"] },
                        { "TipoJuegoList", data["TipoJuegoList"] },
                        { "DivisaList", data["DivisaList"] },
                        { "JuegoList", data["JuegoList"] },
                        { "Token", token }
                    }
                }
            };
        }

        private static JObject Failure(string code)
        {
            return new JObject { { "success", false }, { "code", code } };
        }

        private static void Answer(HttpListenerContext context, int status, JObject json)
        {
            context.Response.ContentType = "application/json";
            Answer(context, status, Encoding.UTF8.GetBytes(json.ToString()));
        }

        private static void Answer(HttpListenerContext context, int status, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.Headers["X-SOURCE-DATETIME"] = DateTime.Now.ToString("s", CultureInfo.InvariantCulture);
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
