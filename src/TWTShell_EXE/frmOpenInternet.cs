/*
 * Collects an address and a save flag; Save simply mirrors the check box.
 */
using System;
using System.Windows.Forms;

namespace TWTShell_EXE
{
	/// <summary>
	/// Asks for the address of a WebATS resource in Internet/Intranet, and whether to add it to the
	/// resource list.
	/// </summary>
	internal class frmOpenInternet : System.Windows.Forms.Form
	{
		public frmOpenInternet()
		{
			InitializeComponent();
		}

		public string Url
		{
			get { return txtUrl.Text.Trim(); }
		}

		public bool Save
		{
			get { return chkSave.Checked; }
		}

		private void txtUrl_TextChanged(object sender, EventArgs e)
		{
			// Url is trimmed, so text of only spaces keeps OK disabled. OK, and Enter through
			// AcceptButton, can act only while Url is non-empty.
			btnOk.Enabled = Url.Length > 0;
		}

		private System.Windows.Forms.Label lblUrl;
		private System.Windows.Forms.TextBox txtUrl;
		private System.Windows.Forms.CheckBox chkSave;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;

		private void InitializeComponent()
		{
			this.lblUrl = new System.Windows.Forms.Label();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.chkSave = new System.Windows.Forms.CheckBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblUrl.AutoSize = true;
			this.lblUrl.Location = new System.Drawing.Point(12, 12);
			this.lblUrl.Text = "Адрес ресурса WebATS (http://, https:// или file://):";
			this.txtUrl.Location = new System.Drawing.Point(12, 32);
			this.txtUrl.Size = new System.Drawing.Size(456, 20);
			this.txtUrl.TabIndex = 0;
			this.txtUrl.TextChanged += new System.EventHandler(this.txtUrl_TextChanged);
			this.chkSave.AutoSize = true;
			this.chkSave.Location = new System.Drawing.Point(12, 62);
			this.chkSave.TabIndex = 1;
			this.chkSave.Text = "Добавить ресурс в список ресурсов ТВТ Shell";
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(312, 94);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "Открыть";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(393, 94);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Отмена";
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 128);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblUrl, this.txtUrl, this.chkSave, this.btnOk, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Открыть ресурс WebATS";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
