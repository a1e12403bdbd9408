// Stand-in for the admin password dialog of the legacy TWTShell engine.
using System;
using System.Drawing;
using System.Windows.Forms;
using TWTShellEngine.Private;

namespace TWTShellEngine.TWTMsgBox.AdminPassword
{
    public class AdminPassword : Form
    {
        public enum AskPasswordFlags
        {
            None = 0,
            afDefault = 1
        }

        private readonly TextBox m_Text = new TextBox();

        public AdminPassword(string prompt, string helpUrl)
        {
            Dialogs.NewDialog(this, "Пароль администратора", 340, 130, false);

            Controls.Add(new Label { Text = prompt, Location = new Point(12, 12), Size = new Size(316, 20) });
            m_Text.UseSystemPasswordChar = true;
            m_Text.Location = new Point(12, 36);
            m_Text.Width = 316;
            Controls.Add(m_Text);

            if (!string.IsNullOrEmpty(helpUrl))
            {
                LinkLabel help = new LinkLabel { Text = "Справка", Location = new Point(12, 72), AutoSize = true };
                help.Click += delegate { TWTShellLib.TWTShellLegacy.OpenDocument(this, helpUrl); };
                Controls.Add(help);
            }

            AcceptButton = Dialogs.AddOkCancel(this, "OK");
        }

        public string Password
        {
            get { return m_Text.Text; }
        }

        /// <summary>
        /// Asks for a password; null when the dialog is cancelled.
        /// </summary>
        public static string Ask(IWin32Window owner, string prompt, string helpUrl)
        {
            using (AdminPassword dialog = new AdminPassword(prompt, helpUrl))
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.Password : null;
        }
    }
}
