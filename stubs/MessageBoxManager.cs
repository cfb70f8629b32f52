// Stand-in for the MessageBoxManager class that Program.Main uses to relabel the buttons of
// every MessageBox. The original hooks Windows' dialog creation, which Mono does not have; this
// one relabels Mono's own message box: while a box is open Application.Idle runs, and each of
// its buttons still carries Mono's own label, which names it (Mono leaves the buttons'
// DialogResult unset, or Cancel on the box's cancel button). Only the members that Program calls.
using System;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public class MessageBoxManager
    {
        public static string OK = "OK";
        public static string Yes = "Yes";
        public static string No = "No";
        public static string Cancel = "Cancel";

        public static void Register()
        {
            Application.Idle += Relabel;
        }

        private static void Relabel(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.GetType().DeclaringType != typeof(MessageBox))
                    continue;
                foreach (Control control in form.Controls)
                {
                    Button button = control as Button;
                    if (button == null)
                        continue;
                    switch (button.Text)
                    {
                        case "OK": button.Text = OK; break;
                        case "Yes": button.Text = Yes; break;
                        case "No": button.Text = No; break;
                        case "Cancel": button.Text = Cancel; break;
                    }
                }
            }
        }
    }
}
