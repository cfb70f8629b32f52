/*
 * The login dialog asks HttpConnect.GetToken for a token with the typed user and key, the groupId
 * from its caller, the machine's MAC address and the running version, and reports the outcome in a
 * message box. Only a successful login sets DialogResult to OK and closes the form, so the caller
 * of ShowDialog can tell a login from a closed window. Every failure leaves the form open for
 * another try. The version label shows the running version and, when one is given, the next one.
 */
using Source;
using System;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public partial class LoginForm : Form
    {
        private readonly int groupId;

        /// <summary>
        /// groupId is the number that Program hands on; it is sent to the server as grupo_id.
        /// siguienteVersion is the next version that the server's version file announces.
        /// </summary>
        public LoginForm(int groupId, string siguienteVersion)
        {
            InitializeComponent();
            this.groupId = groupId;
            lblVersion.Text = "Versión " + Application.ProductVersion;
            if (!string.IsNullOrEmpty(siguienteVersion))
            {
                lblVersion.Text += " - próxima versión " + siguienteVersion;
            }
            txtUsuario.AddToolTip("Usuario", "Usuario de la taquilla");
            txtClave.AddToolTip("Clave", "Clave de la taquilla");
        }

        private void btnIngresar_Click(object sender, EventArgs e)
        {
            // Both boxes must be filled before any request is made, so an empty field never
            // reaches the server.
            if (txtUsuario.Text == "" || txtClave.Text == "")
            {
                MessageBox.Show("Debe ingresar el usuario y la clave", "Ingresar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            HttpConnect http = new HttpConnect();
            DataTokenUser result = http.GetToken(txtUsuario.Text, txtClave.Text, groupId, http.GetMacAddress(), Application.ProductVersion);
            // A null result is reported as no connection, while a refused login shows the server's
            // code, for example "CredencialesInvalidas" for a wrong key.
            if (result == null)
            {
                MessageBox.Show("No se pudo conectar con el servidor", "Ingresar", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!result.success)
            {
                MessageBox.Show("Acceso denegado: " + result.code, "Ingresar", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Bienvenido, " + result.data.Taquilla.Name + "\nHora del servidor: " + result.ServerTime, "Ingresar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // DialogResult has to be set before Close so that ShowDialog returns OK.
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
