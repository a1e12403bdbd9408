/*
 * Administrator window that asks for the admin password when it is first shown and then acts as a
 * launcher for admin tools. The constructor hides the menu and, when a WebAtsTOC instance exists,
 * disables key search and module copying. After a successful password check, the copy command-line
 * flag runs AtsCopy and closes the form; otherwise the menu is revealed. Each button or menu item
 * hands the window handle to a Program.TWTShellHost.m_LegacyUI call, or opens DBForTWTShellExe
 * views or frm3DSet.
 */
using System;
using System.Windows.Forms;
using TWTShellEngine;
using TWTShellEngine.DB;
using TWTShellEngine.Private;
using TWTShellEngine.Private.WebATS;
using TWTShellEngine.Private.DB;
using TWTMsgBox = TWTShellEngine.TWTMsgBox.AdminPassword;

namespace TWTShell_EXE
{
    partial class frmAdmin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Checked once by the constructor, so a WebAtsTOC instance created after the form exists
        /// does not re-disable the buttons.
        /// </summary>
        private bool IsWebAtsTOC
        {
            get
            {
                return TWTShellEngine.Private.WebATS.WebAtsTOC.Instance != null;
            }
        }
        public frmAdmin()
        {
            InitializeComponent();
            // The menu stays hidden until frmAdmin_Shown passes the password check, so its items
            // cannot be clicked while the prompt is pending or after a failed check closes the
            // form.
            mainMenu.Visible = false;

            if (IsWebAtsTOC == true)
            {
                cmdKeySettings.Enabled = false;
                cmdCopy.Enabled = false;
            }
        }

        private void frmAdmin_Shown(object sender, EventArgs e)
        {
            // Paints the form before the modal password prompt, which is owned by this.Handle.
            this.Update();

            if
                (Program.TWTShellHost.m_LegacyUI.CheckPasswordEx(
                            TWTMsgBox.AdminPassword.AskPasswordFlags.None,
                            @"twtch://local/TWTSHELL\SYSTEM\QueryPassword\Admin\RunAdmin.htm",
                            this.Handle)
                            == false)
            {
                // A failed or cancelled check closes the form before the copy flag or menu are
                // touched; return stops the rest of the handler.
                this.Close();
                return;
            }

            // In copy mode AtsCopy runs straight after the password check, and the form closes
            // whatever AtsCopy returns, so the menu never appears.
            if (Program.TWTShellHost.m_CommandLineArguments.copy == true)
            {
                CThrowFormToScreenOutside.ThrowFormToScreenOutside(this);
                Program.TWTShellHost.m_LegacyUI.AtsCopy();
                this.Close();
                return;
            }

            mainMenu.Visible = true;

            Program.TWTShellHost.m_LegacyUI.InitRegPasFolder();

        }

        /// <summary>
        /// Also wired to the Выход button, which is the form's CancelButton, so pressing Esc closes
        /// the form through here too.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            Program.TWTShellHost.m_LegacyUI.About(this.Handle.ToInt32());
        }

        private void mnuDoc_Click(object sender, EventArgs e)
        {
            Program.TWTShellHost.m_LegacyUI.Doc(this.Handle.ToInt32());
        }

        private void mnuTS_Click(object sender, EventArgs e)
        {
            Program.TWTShellHost.m_LegacyUI.TS(this.Handle.ToInt32());
        }

        private void mnuSettingsPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(this, Program.TWTShellHost.m_LegacyUI.GetSettingsPath(), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        private void tbChangePwd_Click(object sender, EventArgs e)
        {
            Program.TWTShellHost.m_LegacyUI.SetPassword(this.Handle.ToInt32());
        }

        private void tbSettings_Click(object sender, EventArgs e)
        {
            Program.TWTShellHost.m_LegacyUI.Settings(this.Handle.ToInt32());
        }

        private void tbIE_Click(object sender, EventArgs e)
        {
            Program.TWTShellHost.m_LegacyUI.IESettings(this.Handle.ToInt32());
        }

        private void tbInfoRes_Click(object sender, EventArgs e)
        {
            Program.TWTShellHost.m_LegacyUI.InfoRes(this.Handle.ToInt32());
        }

        private void tbCopy_Click(object sender, EventArgs e)
        {
            // A true result exits the whole application, not just this form; false leaves the
            // admin form open.
            if (Program.TWTShellHost.m_LegacyUI.AtsCopy() == true)
            {
                System.Windows.Forms.Application.Exit();
            }
        }

        private void tbAtsCust_Click(object sender, EventArgs e)
        {
            if (Program.TWTShellHost.m_LegacyUI.AtsCust() == true)
            {
                System.Windows.Forms.Application.Exit();
            }
        }

        private void tbDbView_Click(object sender, EventArgs e)
        {
            DBForTWTShellExe.DisplayDBExplorer(this, false);
        }

        private void tbKeySettings_Click(object sender, EventArgs e)
        {
            Program.TWTShellHost.m_LegacyUI.KeySettings(this.Handle.ToInt32());
        }

        private void cmdPasFolder_Click(object sender, EventArgs e)
        {
            Program.TWTShellHost.m_LegacyUI.SetKeyPassFolderDlg(this.Handle.ToInt32());
        }

        private void cmd3d_Click(object sender, EventArgs e)
        {
            // using disposes the 3D settings dialog once its modal ShowDialog returns.
            using (frm3DSet f = new frm3DSet())
            {
                f.ShowDialog(this);
            }
        }

        private void cmdDbMan_Click(object sender, EventArgs e)
        {
            DBForTWTShellExe.DisplayDBSettings(this);
        }

    }
}
