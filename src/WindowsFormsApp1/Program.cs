/*
 * Checks whether this build is current before opening the login screen, using a text list fetched
 * from a server whose first line is the newest version and whose optional second line is handed to
 * the login form. If the local version is lower, the user is offered an installer download that
 * runs through msiexec; otherwise the login form runs with group id 32. Message box captions are
 * set and registered before any dialog appears. An extension method also attaches a tooltip to any
 * control.
 */
using Source;
using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            int groupId = 32;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Captions are assigned before Register is called, so every dialog shown later in this
            // startup comes after both steps.
            new MessageBoxManager();
            MessageBoxManager.OK = "OK";
            MessageBoxManager.Yes = "Si";
            MessageBoxManager.No = "No";
            MessageBoxManager.Cancel = "Cancelar";
            MessageBoxManager.Register();



            string version = Application.ProductVersion; //for example 1.0.12



            var url = Url.UrlInfo;
            using (var client = new System.Net.WebClient())
            {
                string result;
                try
                {
                    // A WebException shows an error and returns from Main without opening the
                    // login form; other exception types are not caught here.
                    result = client.DownloadString(url);
                }
                catch (System.Net.WebException ex)
                {
                    MessageBox.Show("No se pudo conectar con el servidor: " + ex.Message, "Source 2 Actualizador", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string siguienteVersion = string.Empty;

                // Splitting only on '\n' leaves '\r' on CRLF lines; the trim below removes it so
                // Version can parse, e.g. "1.0.12\r\n1.0.13" becomes "1.0.12" and "1.0.13".
                string[] versiones = result.Split('\n');

                if (versiones.Length >= 1)
                {
                    //Quitar espacios en blanco adelante y/o atras
                    for (int i = 0; i < versiones.Length; i++)
                    {
                        versiones[i] = versiones[i].Trim();
                    }

                    Version appVersion = new Version(version);
                    // An empty or non-numeric first line makes this constructor throw, and nothing
                    // here catches it.
                    Version webVersion = new Version(versiones[0]);

                    if (versiones.Length > 1)
                    {
                        siguienteVersion = versiones[1];
                    }


                    // Example: local 1.0.12 against server 1.0.13 compares below zero, so the
                    // update path runs and the login form never opens.
                    var compareResult = appVersion.CompareTo(webVersion);
                    if (compareResult < 0)
                    {
                        ActualizarVersion();
                        return;
                    }
                    else if (compareResult > 0)
                    {
                        Console.WriteLine("Version 1 is newer than Version 2.");
                        Application.Run(new LoginForm(groupId,siguienteVersion));
                    }
                    else
                    {
                        Application.Run(new LoginForm(groupId,siguienteVersion));
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new ToolTip on each call and returns the same control so calls can be chained.
        /// </summary>
        public static Control AddToolTip(this Control control, string title, string text)
        {
            new ToolTip
            {

                ToolTipIcon = ToolTipIcon.None,
                IsBalloon = false,
                ShowAlways = true,
                ToolTipTitle = title,
                InitialDelay = 500
            }.SetToolTip(control, text);

            return control;
        }

        static bool ActualizarVersion()
        {
            var webClient = new System.Net.WebClient();
            DialogResult dialogResult = MessageBox.Show("Nueva version disponible!, debe presionar Si para continuar", "Source 2 Actualizador - Acepte", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                try
                {
                    // The installer path is relative to the current working directory, and any
                    // earlier copy is removed before downloading.
                    if (File.Exists(@".\Source2Instalador.msi"))
                    {
                        File.Delete(@".\Source2Instalador.msi");
                    }
                    webClient.DownloadFile(Url.UrlInstalador, "Source2Instalador.msi");
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = "msiexec";
                    p.StartInfo.Arguments = "/i Source2Instalador.msi";
                    // msiexec is started without waiting, so Main returns right after and the app
                    // closes while the installer keeps running.
                    p.Start();
                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show("No se pudo descargar o iniciar el instalador: " + ex.Message, "Source 2 Actualizador", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // This runs from Main before Application.Run, so no message loop exists yet and
                // the Environment.Exit branch is taken.
                if (Application.MessageLoop)
                {
                    // WinForms app
                    Application.Exit();
                }
                else
                {
                    // Console app
                    Environment.Exit(1);
                }
            }
            return true;
        }
    }
}
