/*
 * Drives a two-step choice: first the resource list (viewInfoRes), then the module tree of the
 * chosen resource (viewModules). Both views occupy the same rectangle and are swapped by
 * ShowModules. Each resource is first classified by the legacy shell's ScanATSSet, and one that
 * runs as HTML is handed to HtmlRun instead of being listed. Next and OK are enabled by the views'
 * own events, and double-clicking either view acts like pressing the current button.
 */
using System;
using System.Windows.Forms;
using TWTShell_EXE;

namespace TWTShellDotNet51_EXE
{
	/// <summary>
	/// Module selection dialog (/select, /selectex): the resource list, then the module tree of the
	/// chosen resource. OK writes the chosen module into the command line as the module to run.
	/// </summary>
	internal class frmSelect : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared with the caller: selectex is read and module is written, so the caller sees the
		/// choice through this object after ShowDialog returns OK.
		/// </summary>
		private readonly Program.TWTShellHost.CommandLineArguments m_Args;

		public frmSelect(Program.TWTShellHost.CommandLineArguments args)
		{
			InitializeComponent();
			m_Args = args;
		}

		public DialogResult Display(Program.TWTShellHost.CommandLineArguments args)
		{
			return ShowDialog();
		}

		/// <summary>
		/// /selectex opens its resource at once, as the main window opens /extres: its modules, or
		/// its index.htm, which ends the dialog; a folder without modules gives the resource list.
		/// </summary>
		private void frmSelect_Shown(object sender, EventArgs e)
		{
			// With no /selectex the switch gets Cancel and falls to default, which shows the
			// resource list. Application_Exit and Cancel coming back from ScanATSSet land there
			// too.
			switch (m_Args.selectex.Length > 0 ? Program.TWTShellHost.m_LegacyUI.ScanATSSet(m_Args.selectex) : CLegacyUI.EnumScanATSSetRes.Cancel)
			{
				case CLegacyUI.EnumScanATSSetRes.HtmlRun:
					Program.TWTShellHost.m_LegacyUI.HtmlRun(m_Args.selectex, m_Args.selectex, this.Handle.ToInt32());
					// Setting DialogResult on a modal form closes it, so the dialog ends with
					// Cancel right after the HTML resource is opened.
					DialogResult = DialogResult.Cancel;
					break;
				case CLegacyUI.EnumScanATSSetRes.Show_InfoRes:
					viewModules.Scan(m_Args.selectex, m_Args.selectex, false);
					ShowModules(true);
					break;
				default:
					viewInfoRes.Scan();
					ShowModules(false);
					break;
			}
		}

		private void ShowModules(bool modules)
		{
			viewInfoRes.Visible = !modules;
			viewModules.Visible = modules;
			btnNext.Visible = !modules;
			// Under /selectex Back never shows, so the module view cannot return to the resource
			// list.
			btnBack.Visible = modules && m_Args.selectex.Length == 0;
			btnOk.Visible = modules;
			// OK starts disabled each time and is enabled only by viewModules_SetStatusText, when
			// the selected item reports enableNext.
			btnOk.Enabled = false;
			AcceptButton = modules ? btnOk : btnNext;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// This check is needed because a double click on the list calls this handler directly,
			// bypassing the button's disabled state.
			if (!btnNext.Enabled)
			{
				return;
			}

			CViewInfoRes.InfoRes_t infores = new CViewInfoRes.InfoRes_t();
			viewInfoRes.GetCurrentInfoRes(ref infores);

			// Only HtmlRun and Show_InfoRes have an action; any other result leaves the list
			// showing. Unlike the /selectex path, running HTML here keeps the dialog open.
			switch (Program.TWTShellHost.m_LegacyUI.ScanATSSet(infores.path))
			{
				case CLegacyUI.EnumScanATSSetRes.HtmlRun:
					Program.TWTShellHost.m_LegacyUI.HtmlRun(infores.path, infores.name, this.Handle.ToInt32());
					break;
				case CLegacyUI.EnumScanATSSetRes.Show_InfoRes:
					viewModules.Scan(viewInfoRes);
					ShowModules(true);
					break;
			}
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			ShowModules(false);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// A double click in the module tree calls this handler directly, so a disabled OK has
			// to be checked here.
			if (!btnOk.Enabled)
			{
				return;
			}

			m_Args.module = viewModules.ModuleToRun;
			DialogResult = DialogResult.OK;
		}

		private void viewInfoRes_OkEnabledChanged(bool enabled)
		{
			btnNext.Enabled = enabled;
		}

		private void viewModules_SetStatusText(string text, bool enableNext, int infoBits, int ModuleId)
		{
			btnOk.Enabled = enableNext;
		}

		private CViewInfoRes viewInfoRes;
		private CViewModules viewModules;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;

		private void InitializeComponent()
		{
			this.viewInfoRes = new CViewInfoRes();
			this.viewModules = new CViewModules();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.viewInfoRes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.viewInfoRes.Location = new System.Drawing.Point(8, 8);
			this.viewInfoRes.Size = new System.Drawing.Size(524, 340);
			this.viewInfoRes.OkEnabledChanged += new CViewInfoRes.OkEnabledChangedD(this.viewInfoRes_OkEnabledChanged);
			this.viewInfoRes.DblClick += new CViewInfoRes.DblClickD(delegate { this.btnNext_Click(this, EventArgs.Empty); });
			this.viewModules.Anchor = this.viewInfoRes.Anchor;
			this.viewModules.Location = this.viewInfoRes.Location;
			this.viewModules.Size = this.viewInfoRes.Size;
			this.viewModules.Visible = false;
			this.viewModules.SetStatusText += new CViewModules.SetStatusTextD(this.viewModules_SetStatusText);
			this.viewModules.DblClick += new CViewModules.DblClickD(delegate { this.btnOk_Click(this, EventArgs.Empty); });
			this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnBack.Location = new System.Drawing.Point(8, 358);
			this.btnBack.Size = new System.Drawing.Size(110, 25);
			this.btnBack.Text = "Другой ресурс";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnNext.Location = new System.Drawing.Point(336, 358);
			this.btnNext.Size = new System.Drawing.Size(110, 25);
			this.btnNext.Text = "Открыть ресурс";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.btnOk.Anchor = this.btnNext.Anchor;
			this.btnOk.Location = this.btnNext.Location;
			this.btnOk.Size = this.btnNext.Size;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Anchor = this.btnNext.Anchor;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(452, 358);
			this.btnCancel.Size = new System.Drawing.Size(80, 25);
			this.btnCancel.Text = "Отмена";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(540, 392);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.viewInfoRes, this.viewModules, this.btnBack, this.btnNext, this.btnOk, this.btnCancel });
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Выбор модуля ТВТ Shell";
			this.Shown += new System.EventHandler(this.frmSelect_Shown);
			this.ResumeLayout(false);
		}
	}
}
