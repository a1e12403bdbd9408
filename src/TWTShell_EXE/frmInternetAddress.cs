/*
 * Add sets AddResource and calls Close, which gives a modal form the result Cancel, the same
 * result the Close button gives. The caller must therefore read AddResource, not DialogResult, to
 * learn which button was pressed.
 */
using System;
using System.Windows.Forms;

namespace TWTShell_EXE
{
	/// <summary>
	/// Shows the address of the open WebATS resource; AddResource tells that the user asked to add
	/// it to the resource list.
	/// </summary>
	internal class frmInternetAddress : System.Windows.Forms.Form
	{
		public frmInternetAddress(string url)
		{
			InitializeComponent();
			txtUrl.Text = url;
		}

		public bool AddResource { get; private set; }

		private void btnAdd_Click(object sender, EventArgs e)
		{
			AddResource = true;
			Close();
		}

		private System.Windows.Forms.Label lblUrl;
		private System.Windows.Forms.TextBox txtUrl;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnClose;

		private void InitializeComponent()
		{
			this.lblUrl = new System.Windows.Forms.Label();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblUrl.AutoSize = true;
			this.lblUrl.Location = new System.Drawing.Point(12, 12);
			this.lblUrl.Text = "Адрес этого ресурса WebATS:";
			this.txtUrl.Location = new System.Drawing.Point(12, 32);
			this.txtUrl.ReadOnly = true;
			this.txtUrl.Size = new System.Drawing.Size(456, 20);
			this.txtUrl.TabIndex = 0;
			this.btnAdd.Location = new System.Drawing.Point(12, 66);
			this.btnAdd.Size = new System.Drawing.Size(220, 23);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "Добавить в список ресурсов...";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(393, 66);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Закрыть";
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(480, 100);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblUrl, this.txtUrl, this.btnAdd, this.btnClose });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Адрес ресурса WebATS";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
