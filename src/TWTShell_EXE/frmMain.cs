/*
 * Runs the main window of the shell as a two-step browser: first a list of information resources
 * (viewInfoRes), then, once one is opened, a tree of its modules (viewModules). From the tree a
 * module can be run, configured, documented, copied, searched or given report data. SelectViewMode
 * is the one switch between the two views, and it resets every view-dependent button and menu
 * before enabling those for the new mode. Toolbar clicks only store the clicked button in
 * cmdTimer.Tag, and cmdTimer_Tick later calls the matching Do method. When a WebATS table of
 * contents is loaded, most actions build a twtshell-webats-url2 command line instead of calling
 * the local legacy UI. Module search builds a Lucene index on demand and drops it whenever the
 * list or the search scope changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Lucene.Net.Index;
using Lucene.Net.Documents;

namespace TWTShell_EXE
{
	
	/// <summary>
	/// Also acts as the app-data loader callback: both load-app-data menu items pass this form as
	/// the callback, so report data chosen in that dialog comes back to the explicit LoadAppData
	/// implementation near the end of the class.
	/// </summary>
	internal class frmMain : System.Windows.Forms.Form, TWTShellEngine.Private.AppData.ITWTReportAppDataLoaderCallback
	{
		/// <summary>
		/// Parses search-box text with AND as the default operator, so 'alpha beta' matches only
		/// entries holding both terms. Every plain, prefix or wildcard query aimed at the module
		/// field goes to GetMFieldQuery; queries on other fields keep the base behaviour.
		/// </summary>
		private class QueryParserWithDefaultAndOperator : QueryParser
		{
			public QueryParserWithDefaultAndOperator(string field, Lucene.Net.Analysis.Analyzer analyzer) : base(field, analyzer)
			{
				SetDefaultOperator(QueryParser.AND_OPERATOR);
			}
			
			/// <summary>
			/// Builds a wildcard query on the module field. The pattern is the value of
			/// c_IdxModuleFiled, an asterisk, the text and a trailing asterisk, so text 'abc' gives
			/// that value followed by '*abc*'.
			/// </summary>
			private Query GetMFieldQuery(string queryText)
			{
				queryText = string.Format("{0}*{1}*", CViewModules.c_IdxModuleFiled, queryText);
				return base.GetWildcardQuery(CViewModules.c_IdxModuleFiled, queryText);
			}

			override public Query GetPrefixQuery(string field, string termStr)
			{
				if (field == CViewModules.c_IdxModuleFiled)
				{
					return GetMFieldQuery(termStr);
				}
				else
				{
					return base.GetPrefixQuery(field, termStr);
				}
			}
			
			override public Query GetWildcardQuery(string field, string termStr)
			{
				if (field == CViewModules.c_IdxModuleFiled)
				{
					return GetMFieldQuery(termStr);
				}
				else
				{
					return base.GetWildcardQuery(field, termStr);
				}
			}
			
			override public Query GetFieldQuery(string field, string queryText)
			{
				if (field == CViewModules.c_IdxModuleFiled)
				{
					return GetMFieldQuery(queryText);
				}
				else
				{
					return base.GetFieldQuery(field, queryText);
				}
			}
		}


		/// <summary>
		/// Carries the path and name of a resource handed to the form at construction;
		/// frmMain_Shown uses it once and then clears m_ExtResInfo.
		/// </summary>
		public class CExtResInfo
		{
			public string m_Path;
			public string m_Name;

			public CExtResInfo()
			{
			}
		}

		/// <summary>
		/// Non-null only from construction until the end of frmMain_Shown. A null value from the
		/// start means the resource list is shown instead.
		/// </summary>
		private CExtResInfo m_ExtResInfo;

		/// <summary>
		/// Mirrors the legacy UI's GlobalAdminMode. Only SetGlobalAdminMode writes it, and
		/// mnuBeginAdmin_Click and tsAdmin_Click read it to choose between entering and leaving
		/// admin mode.
		/// </summary>
		private bool m_GlobalAdminMode;
		
		/// <summary>
		/// Win32 imports that keep handles as 32-bit ints; passing 0 as CreateEvent's first
		/// argument means no security attributes.
		/// </summary>
		[DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi)] 
		private extern static int CreateEvent(int lpSecurityAttributes, bool isManualReset, bool initialState,
			string name);

		[DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi)] 
		private extern static int CloseHandle(int hObject);
		
		/// <summary>
		/// Handle of the named event created in frmMain_Shown, or 0 if creation failed or the form
		/// was never shown; frmMain_FormClosed closes it only when it is non-zero.
		/// </summary>
		private int m_hWndFlagEvent;
		
		/// <summary>
		/// Appends the window handle in decimal to a fixed prefix, so each open main window gets
		/// its own event name; for handle 1234 the name ends in 'hwnd=1234'.
		/// </summary>
		private static string GetEvName(int hwnd)
		{
			return "TWTS.A7464319FB34.hwnd="+Convert.ToString(hwnd, 10).ToUpper();
		}
		
		private string m_lastsel = String.Empty;
		
		/// <summary>
		/// Whether the user wants the search bar. It survives view changes, and SelectViewMode
		/// shows topToolBarModFind again from this flag each time the module view is entered.
		/// </summary>
		private bool m_ModFindOn;
		
		/// <summary>
		/// Updates four things together: the field, the admin label in the status bar, the menu
		/// caption and the legacy UI flag. The caption offers the opposite action, so it shows the
		/// 'off' text while admin mode is on.
		/// </summary>
		private void SetGlobalAdminMode(bool mode)
		{
			m_GlobalAdminMode = mode;
			// Auto sizing of the status bar is off while tsAdmin appears or disappears, and the
			// finally block restores it even if the change throws.
			mainStatusBar.AutoSize = false;

			try
			{
				tsAdmin.Visible = mode;
			}
			finally
			{
				mainStatusBar.AutoSize = true;
			}

			if (mode)
			{
				mnuBeginAdmin.Text = Properties.Resources.mnuBeginAdmin_off;
			}
			else
			{
				mnuBeginAdmin.Text = Properties.Resources.mnuBeginAdmin_on;
			}

			Program.TWTShellHost.m_LegacyUI.GlobalAdminMode = mode;
		}

		/// <summary>
		/// Builds the form in a neutral state. The three top toolbars, the menu, the bottom toolbar
		/// and the status bar start hidden and are revealed in frmMain_Shown.
		/// SelectViewMode(Unknown) leaves both views hidden.
		/// </summary>
		public frmMain(CExtResInfo extResInfo)
		{
			InitializeComponent();

			m_ExtResInfo = extResInfo;
			topToolBarRes.Visible = false;
			topToolBarMod.Visible = false;
			topToolBarModFind.Visible = false;

			this.Width = 750;
			this.Height = 550;

			SetGlobalAdminMode(Program.TWTShellHost.m_LegacyUI.GlobalAdminMode);

			// The top back, run and next buttons take the images and captions of the bottom
			// toolbar buttons, so each pair looks alike; InitializeComponent wires each pair to
			// the same Click handler.
			tbTopBack.Image = tbBack.Image;
			tbTopBack.Text = tbBack.Text;
			
			tbTopRun.Image = tbRun.Image;
			tbTopRun.Text = tbRun.Text;
			
			tbTopNext.Image = tbNext.Image;
			tbTopNext.Text = tbNext.Text;
			
			this.ActiveControl = btnCancel;
			
			mainMenu.Visible = false;
			mainToolBar.Visible = false;	
			mainStatusBar.Visible = false;

			SelectViewMode(ViewMode_t.Unknown);
			tsRelease.Text = Program.TWTShellHost.m_LegacyUI.GetTWTShellRelease();

			// btnOk and btnCancel are moved left of the panel by twice their width, so they cannot
			// be seen or clicked. As AcceptButton and CancelButton, set in frmMain_Shown, they
			// still receive Enter and Esc.
			btnOk.Left = -2*btnOk.Width;
			btnCancel.Left = -2*btnCancel.Width;
			
			viewPanel.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);

			// One renderer instance is shared by all three strips.
			topToolBarMod.Renderer = new TWTToolStripRenderer();
			topToolBarRes.Renderer = topToolBarMod.Renderer;
			mainToolBar.Renderer = topToolBarMod.Renderer;

			UpdateTbDoFindText();

			// With a WebATS table of contents, the caption gets a postfix and the copy, key-search
			// and run-from-file commands are hidden. The info link and menu item follow
			// CanShowInfo, and the load-all, save and address items are shown. Without one, every
			// WebATS item is hidden and disabled.
			if (IsWebAtsTOC)
			{
				this.Text = this.Text + " " +  Properties.Resources.WebAtsTOC_CaptionPostfix;
				mnuCopyRoot.Enabled = false;
				mnuCopyRoot.Visible = false;
				mnuFindKey.Visible = false;
				tbModuleCopy.Visible = false;
				mnuRunModule.Visible = false;
				mnuRunModule.Enabled = false;
				
				mnuWebAts_Info.Visible = TWTShellEngine.Private.WebATS.WebAtsTOC.Instance.CanShowInfo;
				mnuWebAts_Info.Enabled = TWTShellEngine.Private.WebATS.WebAtsTOC.Instance.CanShowInfo;

				lnkWebAts_Info.Visible = TWTShellEngine.Private.WebATS.WebAtsTOC.Instance.CanShowInfo;
				lnkWebAts_Info.Enabled = TWTShellEngine.Private.WebATS.WebAtsTOC.Instance.CanShowInfo;

				mnuWebAts_LoadAll.Visible = true;
				mnuWebAts_LoadAll.Enabled = true;
				mnuWebAts_SaveRes.Visible = true;
				mnuWebAts_SaveRes.Enabled = true;
				mnuWebATS_address.Visible = true;
				mnuWebATS_address.Enabled = true;
			}
			else
			{
				mnuWebAts_Info.Visible = false;
				mnuWebAts_Info.Enabled = false;

				lnkWebAts_Info.Visible = false;
				lnkWebAts_Info.Enabled = false;

				mnuWebAts_LoadAll.Visible = false;
				mnuWebAts_LoadAll.Enabled = false;
				mnuWebAts_SaveRes.Visible = false;
				mnuWebAts_SaveRes.Enabled = false;
				mnuWebATS_address.Visible = false;
				mnuWebATS_address.Enabled = false;
			}
		}


		/// <summary>
		/// True when a WebATS table of contents is loaded; many actions check it to choose between
		/// the WebATS command line and the local legacy UI.
		/// </summary>
		private bool IsWebAtsTOC
		{
			get
			{
				return TWTShellEngine.Private.WebATS.WebAtsTOC.Instance != null;
			}
		}

		
		/// <summary>
		/// Finishes startup once the window exists, since the event name and several legacy calls
		/// need this.Handle. The order matters: protection is initialized before UpdateKey reads
		/// the key, and the starting view is chosen last.
		/// </summary>
		private void frmMain_Shown(object sender, System.EventArgs e)
		{
			   AcceptButton = btnOk;
			   CancelButton = btnCancel;
				

			// Manual-reset named event that starts unsignalled and exists while this window is
			// open; 0 is stored if the call fails.
			m_hWndFlagEvent = CreateEvent(0, true, false, GetEvName(this.Handle.ToInt32()));

			this.Update();
			
			this.SuspendLayout();

			mainMenu.Visible = true;
			// SendToBack gives the menu the last child index, so it is docked first and stays
			// above the top toolbars.
			mainMenu.SendToBack();

			mainToolBar.Visible = true;
			mainStatusBar.Visible = true;
			
			this.ResumeLayout(true);
			
			Program.TWTShellHost.m_LegacyUI.InitRegPasFolder();
			Program.TWTShellHost.m_LegacyUI.InitializeProtection();
			UpdateKey();
			
			// In WebATS mode the module tree opens at once. The _webatsSave command-line flag then
			// saves the resource to the URL from Get_TWTSHELL_Run_url.
			if (IsWebAtsTOC)
			{
				SelectViewMode(ViewMode_t.Modules);

				if (Program.TWTShellHost.m_CommandLineArguments._webatsSave)
				{
					viewModules.SaveWebATSInfoRes(Get_TWTSHELL_Run_url());
				}
			}
			else
			{
				// For a resource given at startup, a positive CD version for its path skips
				// ScanATSSet and shows the resource list. Otherwise ScanATSSet's result picks one
				// of four outcomes: exit, the resource list, an HTML run followed by exit, or the
				// module tree for that resource.
				if (m_ExtResInfo != null)
				{
					bool ask = true;

					if (Program.TWTShellHost.m_LegacyUI.GetTWTSHELL_CD_Version(m_ExtResInfo.m_Path) > 0)
					{
						ask = false;
						SelectViewMode(ViewMode_t.InfoRes);
					}

					if (ask)
					{
						CLegacyUI.EnumScanATSSetRes ssr = Program.TWTShellHost.m_LegacyUI.ScanATSSet(m_ExtResInfo.m_Path);

						switch (ssr)
						{
							case CLegacyUI.EnumScanATSSetRes.Application_Exit:
								Application.Exit();
								break;

							case CLegacyUI.EnumScanATSSetRes.Cancel:
								SelectViewMode(ViewMode_t.InfoRes);
								break;
							
							case CLegacyUI.EnumScanATSSetRes.HtmlRun:
								Program.TWTShellHost.m_LegacyUI.HtmlRun(m_ExtResInfo.m_Path, m_ExtResInfo.m_Name, this.Handle.ToInt32());
								Application.Exit();
								break;
							
							case CLegacyUI.EnumScanATSSetRes.Show_InfoRes:
								viewInfoRes.Scan();
								// Passing m_ExtResInfo makes SelectViewMode scan this resource's
								// name and path rather than the list selection.
								SelectViewMode(ViewMode_t.Modules, m_ExtResInfo);
								break;
						}
					}
				
					// Cleared so the startup resource is used only once.
					m_ExtResInfo = null;
				}
				else
				{
					SelectViewMode(ViewMode_t.InfoRes);
				}
			}
		}

		/// <summary>
		/// Unknown is used only by the constructor, to keep both views hidden until frmMain_Shown
		/// picks a real mode.
		/// </summary>
		private enum ViewMode_t
		{
			Unknown = 0,
			InfoRes = 1,
			Modules = 2,
		};
		
		/// <summary>
		/// Read by the refresh, OK, Cancel and list-settings handlers to decide what to act on.
		/// </summary>
		private ViewMode_t m_ViewMode;

		/// <summary>
		/// Switches views in two passes: it first hides or disables every item that depends on the
		/// view, then enables those for the new mode; with Unknown nothing is re-enabled. Each call
		/// closes the module index and clears any search filter, so a new tree is never filtered by
		/// an old search. Exceptions are logged, not rethrown, and the finally block resumes layout
		/// on the form and the three strips it suspended.
		/// </summary>
		private void SelectViewMode(ViewMode_t mode, CExtResInfo extResInfo)
		{
			this.SuspendLayout();
			mainStatusBar.SuspendLayout();
			mainMenu.SuspendLayout();
			mainToolBar.SuspendLayout();

			try
			{
				UpdateModFindUI();
				CloseModIndexAndCancelFilter();

				m_ViewMode = mode;
				// Focus goes to the off-screen cancel button before the views are hidden; each
				// branch below then moves it to the view it shows.
				btnCancel.Focus();

				viewInfoRes.Visible = false;
				viewModules.Visible = false;

				tsInfoRes.Visible = false;
				tsModule.Visible = false;
				// A hidden spring label still takes its share of the status bar under Mono.
				tsInfoRes.Spring = tsModule.Spring = false;


				tbBack.Visible = false;
				tbSepBack.Visible = false;
				tbRun.Visible = false;

				tbModuleCopy.Enabled = false;
				mnuModuleCopy.Enabled = false;

				tbModuleConfig.Enabled = false;
				tbModuleConfig.Visible = false;
				mnuModuleConfig.Enabled = false;

				tbModuleDoc.Enabled = false;
				tbModuleDoc.Visible = false;
				mnuModuleDoc.Enabled = false;


				tbNext.Visible = false;

				mnuModListSettings.Enabled = false;

				mnuFindModule.Enabled = false;

				
				topToolBarRes.Visible = false;
				topToolBarMod.Visible = false;
				topToolBarModFind.Visible = false;
				tbFind.Checked = false;

				tbTreeScan.Enabled = false;
				tbTreeScan.Visible = false;

				mnuCopyRoot.Enabled = false;
				// Leaving a mode drops every copy mark.
				viewModules.SelectAllForCopy(false);

				switch (m_ViewMode)
				{
					case ViewMode_t.InfoRes:
						topToolBarRes.Visible = true;
						topToolBarRes.Refresh();

						// The resource list is rescanned each time it is shown.
						viewInfoRes.Scan();

						viewInfoRes.BringToFront();
						viewInfoRes.Visible = true;

						tsInfoRes.Visible = true;
						tsInfoRes.Spring = true;
						
						tbNext.Visible = true;

						mnuLoadAppDataForAll.Enabled = false;
						mnuLoadAppData.Enabled = false;
						
						viewInfoRes.Focus();
						break;
					case ViewMode_t.Modules:

						topToolBarMod.Visible = true;
						// The find bar returns in the state the user last left it.
						topToolBarModFind.Visible = m_ModFindOn;
						tbFind.Checked = m_ModFindOn;
						
						topToolBarMod.Refresh();

						// WebATS resources are scanned with an empty name and path and get no back
						// button. Otherwise the tree is scanned from extResInfo when it is given,
						// or from the current selection in viewInfoRes.
						if (IsWebAtsTOC)
						{
							tbTopBack.Enabled = false;
							tbTopBack.Visible = false;
							mnuFindKey.Enabled = false;

							tbBack.Visible = false;
							tbSepBack.Visible = false;

							viewModules.Scan(String.Empty, String.Empty, false);
						}
						else
						{
							if (extResInfo != null)
							{
								viewModules.Scan(extResInfo.m_Name, extResInfo.m_Path, false);
							}
							else
							{
								viewModules.Scan(viewInfoRes);
							}

							tbBack.Visible = true;
							tbSepBack.Visible = true;
						}

						viewModules.Visible = true;
						viewModules.BringToFront();

						tsModule.Visible = true;
						tsModule.Spring = true;
						tbRun.Visible = true;

						viewModules.Focus();

						mnuModListSettings.Enabled = true;

						mnuFindModule.Enabled = true;

						

						// The tree scan button appears only when the __treescan command-line
						// argument is non-empty; DoTreeScan checks the same condition again.
						if (Program.TWTShellHost.m_CommandLineArguments.__treescan.Length > 0)
						{
							tbTreeScan.Enabled = true;
							tbTreeScan.Visible = true;
						}

						mnuCopyRoot.Enabled = true;
						
						mnuLoadAppDataForAll.Enabled = true;
					
						break;
				}
			}
			catch (Exception ex)
			{
				TWTShellEngine.LogManager.LogException(ex);
			}
			finally
			{
				mainStatusBar.ResumeLayout(true);
				mainMenu.ResumeLayout(true);
				mainToolBar.ResumeLayout(true);
				this.ResumeLayout(true);

				viewInfoRes.Update();
			}
		}

		/// <summary>
		/// Overload used by every caller except the startup-resource case in frmMain_Shown.
		/// </summary>
		private void SelectViewMode(ViewMode_t mode)
		{
			SelectViewMode(mode, null);
		}
		
		/// <summary>
		/// Opens the admin dialog modally. It is reached from the menu and from Shift+F2 in
		/// frmMain_KeyDown, since mnuAdmin only displays that shortcut and sets no ShortcutKeys.
		/// </summary>
		private void RunAdmin()
		{
			using (frmAdmin f = new frmAdmin())
			{
				f.StartPosition = FormStartPosition.CenterParent;
				f.ShowDialog(this);
			}
		}

		private void mnuAdmin_Click(System.Object sender, System.EventArgs e)
		{
			RunAdmin();
		}

		private void ShowAbout()
		{
			Program.TWTShellHost.m_LegacyUI.About(this.Handle.ToInt32());
		}

		private void mnuAbout_Click(System.Object sender, System.EventArgs e)
		{
			ShowAbout();
		}

		private void ShowVersionInfo()
		{
			Program.TWTShellHost.m_LegacyUI.VersionInfo(this.Handle.ToInt32());
		}

		private void mnuVersionInfo_Click(System.Object sender, System.EventArgs e)
		{
			ShowVersionInfo();
		}

		private void mnuLog_Click(System.Object sender, System.EventArgs e)
		{
			Program.TWTShellHost.m_LegacyUI.Log(this.Handle.ToInt32());
		}

		private void mnuTS_Click(System.Object sender, System.EventArgs e)
		{
			Program.TWTShellHost.m_LegacyUI.TS(this.Handle.ToInt32());
		}

		private void mnuDoc_Click(System.Object sender, System.EventArgs e)
		{
			Program.TWTShellHost.m_LegacyUI.Doc(this.Handle.ToInt32());
		}

		/// <summary>
		/// Releases the named event and the search index when the form closes.
		/// </summary>
		private void frmMain_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (m_hWndFlagEvent != 0)
			{
				CloseHandle(m_hWndFlagEvent);
			}
			
			CloseModIndexAndCancelFilter();
		}

		private void mnuToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// Shows the fixed text WEBATS in WebATS mode, otherwise the key reported by the legacy
		/// protection layer; it is called after each action that can change the key.
		/// </summary>
		private void UpdateKey()
		{
			if (IsWebAtsTOC)
			{
				tsKey.Text = "WEBATS";
			}
			else
			{
				tsKey.Text = Program.TWTShellHost.m_LegacyUI.GetProtectionKey();
			}
		}

		/// <summary>
		/// Re-runs protection initialization, then refreshes the key label.
		/// </summary>
		private void DoFindKey()
		{
			Program.TWTShellHost.m_LegacyUI.ReInitializeProtection();
			UpdateKey();
		}

		private void mnuFindKey_Click(System.Object sender, System.EventArgs e)
		{
			DoFindKey();
		}

		private void ShowKeySettings()
		{
			if (IsWebAtsTOC)
			{
				System.Windows.Forms.MessageBox.Show(this, Properties.Resources.WebAtsTOC_KeySetings, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				Program.TWTShellHost.m_LegacyUI.KeySettings(this.Handle.ToInt32());
				UpdateKey();
			}
		}

		private void mnuKeyParams_Click(System.Object sender, System.EventArgs e)
		{
			ShowKeySettings();
		}


		private void mnuKeyPasswords_Click(System.Object sender, System.EventArgs e)
		{
			Program.TWTShellHost.m_LegacyUI.SetKeyPassFolderDlg(this.Handle.ToInt32());
		}

		private void mnuKeyUtils_Click(System.Object sender, System.EventArgs e)
		{
			Program.TWTShellHost.m_LegacyUI.KeyUtils(this.Handle.ToInt32());
		}

		/// <summary>
		/// Both views raise AxPreviewKeyDown. Converting it to KeyEventArgs lets frmMain_KeyDown
		/// handle Ctrl+F5 and Shift+F2 while an embedded view control has focus.
		/// </summary>
		private void Ax_PreviewKeyDown(System.Object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			frmMain_KeyDown(sender, new KeyEventArgs(e.KeyData));
		}
		
		/// <summary>
		/// Plain F5 is left to mnuRefresh's shortcut. Ctrl+F5 starts a tree scan only while
		/// tbTreeScan is enabled, and Shift+F2 opens the admin dialog.
		/// </summary>
		private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.F5:
					if (tbTreeScan.Enabled && e.Control)
					{
						e.Handled = true;
						tbTreeScan_Click(sender, e);
					}
					break;

				case Keys.F2:
					if (e.Shift)
					{
						e.Handled = true;
						RunAdmin();
					}
					break;
			}
		}

		/// <summary>
		/// Tracks a click sequence on the status bar: 1 after the release caption, 2 after the key
		/// caption, 3 after the release value; a click on the key value then calls the legacy UI's
		/// Fun. FunTimer, at 1000 ms, resets the state to 0, so each next click must come within a
		/// second.
		/// </summary>
		private int m_FunState = 0;

		/// <summary>
		/// Fires once per armed interval, disabling itself and dropping the sequence back to 0.
		/// </summary>
		private void FunTimer_Tick(System.Object sender, System.EventArgs e)
		{
			if (FunTimer.Enabled)
			{
				FunTimer.Enabled = false;
				m_FunState = 0;
			}
		}

		/// <summary>
		/// Restarts the one-second window, because disabling and re-enabling the timer resets its
		/// countdown; state 0 leaves the timer off.
		/// </summary>
		private void SetFunState(int state)
		{
			FunTimer.Enabled = false;
			m_FunState = state;

			if (m_FunState != 0)
			{
				FunTimer.Enabled = true;
			}
		}

		private void tsReleaseCap_Click(System.Object sender, System.EventArgs e)
		{
			SetFunState(1);
		}

		private void tsKeyCap_Click(System.Object sender, System.EventArgs e)
		{
			// Advances to 2 only straight after state 1; from any other state the sequence
			// restarts at 0.
			SetFunState((m_FunState == 1) ? 2 : 0);
		}

		/// <summary>
		/// At state 2 this click advances the sequence. Otherwise it resets the sequence and
		/// schedules the about box through cmdTimer, which is the label's normal link action.
		/// </summary>
		private void tsRelease_Click(System.Object sender, System.EventArgs e)
		{
			if (m_FunState == 2)
			{
				SetFunState(3);
			}
			else
			{
				SetFunState(0);
				cmdTimer.Tag = tsRelease;
				cmdTimer.Enabled = true;
			}
		}

		/// <summary>
		/// At state 3 this click completes the sequence. Otherwise it resets the sequence and
		/// schedules the key settings dialog.
		/// </summary>
		private void tsKey_Click(System.Object sender, System.EventArgs e)
		{
			if (m_FunState == 3)
			{
				SetFunState(0);
				Program.TWTShellHost.m_LegacyUI.Fun(this.Handle.ToInt32());
			}
			else
			{
				SetFunState(0);
				cmdTimer.Tag = tsKey;
				cmdTimer.Enabled = true;
			}
		}

		/// <summary>
		/// Runs deferred clicks: handlers store the clicked item in Tag and enable this 1 ms timer,
		/// so the command runs on a later tick, after the click handler has returned. The timer
		/// disables itself and clears Tag before running the command, so each click runs at most
		/// once, and a tick with no Tag does nothing. Items are matched by reference, so the
		/// top-toolbar twins rely on their shared handlers storing the bottom button.
		/// </summary>
		private void cmdTimer_Tick(System.Object sender, System.EventArgs e)
		{
			object f;
			
			// A tick already queued after the timer was disabled is ignored.
			if (!cmdTimer.Enabled)
			{
				return;
			}
			
			cmdTimer.Enabled = false;

			f = cmdTimer.Tag;
			if (f == null)
			{
				return;
			}
			cmdTimer.Tag = null;
			
			
			if (object.ReferenceEquals(f, tsKey))
			{
				ShowKeySettings();
			}
			else if (object.ReferenceEquals(f, tsRelease))
			{
				ShowAbout();
			}
			else if (object.ReferenceEquals(f, tbRun))
			{
				DoRun();
			}
			else if (object.ReferenceEquals(f, tbNext))
			{
				DoNext();
			}
			else if (object.ReferenceEquals(f, tbBack))
			{
				DoBack();
			}
			else if (object.ReferenceEquals(f, tbModuleConfig))
			{
				DoModuleConfig();
			}
			else if (object.ReferenceEquals(f, tbModuleDoc))
			{
				ShowModuleDoc();
			}
			else if (object.ReferenceEquals(f, tbInfoRes))
			{
				ShowInfoResDialog();
			}
			else if (object.ReferenceEquals(f, tbModuleCopy))
			{
				DoModuleCopy();
			}
			else if (object.ReferenceEquals(f, tbTreeScan))
			{
				DoTreeScan();
			}
		}

		private void tbExit_Click(System.Object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Runs a module picked by file. The dialog starts in the current resource's folder when
		/// one is selected, and the application exits when RunModule reports success.
		/// </summary>
		private void mnuRunModule_Click(System.Object sender, System.EventArgs e)
		{
			CViewInfoRes.InfoRes_t infores = new CViewInfoRes.InfoRes_t();
			viewInfoRes.GetCurrentInfoRes(ref infores);


			if (infores.path != String.Empty)
			{
				openTWTShellModuleDialog.InitialDirectory = infores.path;
			}
			
			if (openTWTShellModuleDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			if (Program.TWTShellHost.m_LegacyUI.RunModule(openTWTShellModuleDialog.FileName, this.Handle.ToInt32()))
			{
				Application.Exit();
			}
		}

		/// <summary>
		/// Also wired to tbClearFind. In the module view it clears the search filter and rebuilds
		/// the tree from the selected resource; in the resource list it only rescans.
		/// </summary>
		private void mnuRefresh_Click(System.Object sender, System.EventArgs e)
		{
			switch (m_ViewMode)
			{
				case ViewMode_t.InfoRes:
					viewInfoRes.Scan();
					break;
				case ViewMode_t.Modules:
					CloseModIndexAndCancelFilter();
					viewModules.Scan(viewInfoRes);
					break;
			}
		}

		/// <summary>
		/// The list view reports whether its selection can be opened, and both next buttons follow
		/// it.
		/// </summary>
		private void viewInfoRes_OkEnabledChanged(bool enabled)
		{
			tbNext.Enabled = enabled;
			tbTopNext.Enabled = tbNext.Enabled;
		}

		private void viewInfoRes_SetStatusText(string text)
		{
			tsInfoRes.Text = text;
		}

		/// <summary>
		/// Opens the selected resource; the guard stops a deferred click when the button has since
		/// been hidden or disabled. Paths starting with http:, https: or file: in any letter case,
		/// such as 'HTTPS:...', go to WebATS_OpenInternet. Other paths go to ScanATSSet, whose
		/// result picks exit, nothing, an HTML run or the module view.
		/// </summary>
		private void DoNext()
		{
			CViewInfoRes.InfoRes_t infores = new CViewInfoRes.InfoRes_t();
			CLegacyUI.EnumScanATSSetRes ssr;

			if (!tbNext.Enabled || !tbNext.Visible)
			{
				return;
			}

			viewInfoRes.GetCurrentInfoRes(ref infores);

			if ((infores.path.StartsWith("http:", StringComparison.InvariantCultureIgnoreCase) ||
				infores.path.StartsWith("https:", StringComparison.InvariantCultureIgnoreCase) ||
				infores.path.StartsWith("file:", StringComparison.InvariantCultureIgnoreCase)))
			{
				WebATS_OpenInternet(infores.path, false);
				return;
			}

			ssr = Program.TWTShellHost.m_LegacyUI.ScanATSSet(infores.path);

			switch (ssr)
			{
				case CLegacyUI.EnumScanATSSetRes.Application_Exit:
					Application.Exit();
					break;
				case CLegacyUI.EnumScanATSSetRes.Cancel:
					break;
				case CLegacyUI.EnumScanATSSetRes.HtmlRun:
					Program.TWTShellHost.m_LegacyUI.HtmlRun(infores.path, infores.name, this.Handle.ToInt32());
					break;
				case CLegacyUI.EnumScanATSSetRes.Show_InfoRes:
					// Without resource info, SelectViewMode scans the tree from viewInfoRes's
					// current selection.
					SelectViewMode(ViewMode_t.Modules);
					break;
			}
		}

		private void tbNext_Click(System.Object sender, System.EventArgs e)
		{
			cmdTimer.Enabled = true;
			cmdTimer.Tag = tbNext;
		}

		/// <summary>
		/// Returns to the resource list unless the module view refuses to be left;
		/// OnCancelModulesView runs only after CanCancelModulesView agreed.
		/// </summary>
		private void DoBack()
		{
			if (!tbBack.Enabled || !tbBack.Visible)
			{
				return;
			}

			if (!viewModules.CanCancelModulesView(this))
			{
				return;
			}

			viewModules.OnCancelModulesView();
			SelectViewMode(ViewMode_t.InfoRes);
		}

		private void tbBack_Click(System.Object sender, System.EventArgs e)
		{
			cmdTimer.Enabled = true;
			cmdTimer.Tag = tbBack;
		}

		/// <summary>
		/// Receives the module view's selection status, and a positive ModuleId is merged into the
		/// text through the ModuleIdFormat resource. enableNext drives run, load-app-data and copy.
		/// infoBits adds two flags: value 1 allows configuration and value 2 documentation. For
		/// example, infoBits 3 with enableNext true shows both buttons, while enableNext false
		/// hides both whatever the bits.
		/// </summary>
		private void viewModules_SetStatusText(string text, bool enableNext, int infoBits, int ModuleId)
		{
			if (ModuleId > 0)
			{
				text = string.Format(TWTShell_EXE.Properties.Resources.ModuleIdFormat, ModuleId, text);
			}

			tsModule.Text = text;

			tbRun.Enabled = enableNext;
			mnuLoadAppData.Enabled = tbRun.Enabled;
			tbTopRun.Enabled = tbRun.Enabled;

			UpdateCopyUI();

			tbModuleDoc.Enabled = enableNext && ((infoBits & 2) != 0);
			tbModuleDoc.Visible = tbModuleDoc.Enabled;
			mnuModuleDoc.Enabled = tbModuleDoc.Enabled;
			
			tbModuleConfig.Enabled = enableNext && ((infoBits & 1) != 0);
			tbModuleConfig.Visible = tbModuleConfig.Enabled;
			mnuModuleConfig.Enabled = tbModuleConfig.Enabled;
		}

		/// <summary>
		/// Copy is possible for the runnable selection or for any marked module; in WebATS mode
		/// every copy command is disabled.
		/// </summary>
		private void UpdateCopyUI()
		{
			if (IsWebAtsTOC)
			{
				tbModuleCopy.Enabled = false;
				mnuModuleCopy.Enabled = false;
				mnuCopySelectModule.Enabled = false;
				mnuSelectAllForCopy.Enabled = false;
				mnuDeselectAllForCopy.Enabled = false;
			}
			else
			{
				tbModuleCopy.Enabled = tbRun.Enabled || viewModules.AnyModuleSelectedForCopy;
				mnuModuleCopy.Enabled = tbRun.Enabled || viewModules.AnyModuleSelectedForCopy;

				mnuCopySelectModule.Enabled = tbRun.Enabled;
			}
		}

		/// <summary>
		/// Each value maps to the cmd segment run, cfg or doc of the WebATS URL.
		/// </summary>
		private enum WebATS_TWTSHELL_Run_cmd
		{
			Run = 0,
			Cfg = 1,
			Doc = 2,
		}
		
		/// <summary>
		/// Builds a twtshell-webats-url2 URL and passes it, wrapped in a command line, to
		/// RunModuleFreeCmdLine; outside WebATS mode it does nothing. With no manifest, both
		/// manifest and group come from the module view's last selection, replacing any group
		/// given. A missing group becomes '0', and the manifest is lower-cased.
		/// </summary>
		private void WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd cmd, string manifest = null, string group = null, string appdata = null)
		{
			if (!IsWebAtsTOC)
			{
				return;
			}
	
			string cmdstr = "--unknown--";
			string url, cmdline;

			switch (cmd)
			{
				case WebATS_TWTSHELL_Run_cmd.Run: cmdstr = "run"; break;
				case WebATS_TWTSHELL_Run_cmd.Cfg: cmdstr = "cfg"; break;
				case WebATS_TWTSHELL_Run_cmd.Doc: cmdstr = "doc"; break;
			}


			if (string.IsNullOrEmpty(manifest))
			{
				manifest = TWTShellEngine.Private.TWTShellMinObject.GetTWTX().ExtractPath(viewModules.LastSelectionInfo);
				group = TWTShellEngine.Private.TWTShellMinObject.GetTWTX().ExtractFName(viewModules.LastSelectionInfo);
				
			}

			if (string.IsNullOrEmpty(group))
			{
				group = "0";
			}

			manifest = manifest.ToLower();
			
			// The segments are cmd, the TOC's path, the manifest twice, group, release, revision
			// and a final 0. For cmd Cfg, manifest 'mod' and group '0' the URL ends '/cfg/<TOC
			// path>/mod/mod/0/<release>/<revision>/0'.
			url = string.Format("twtshell-webats-url2://cmd.manifest.group.ver.rev.uuid/{0}/{1}/{2}/{3}/{4}/{5}/{6}/{7}", cmdstr,
				TWTShellEngine.Private.TWTShellMinObject.GetTWTX().ExtractPath(TWTShellEngine.Private.WebATS.WebAtsTOC.Instance.Url),
				manifest, manifest, group, TWTShellEngine.Private.WebATS.WebAtsTOC.Instance.Release.ToString(), 
				TWTShellEngine.Private.WebATS.WebAtsTOC.Instance.Revision.ToString(), 0);
	

			// Optional switches follow the quoted URL: /_webatsFrom when the WebATS source is set,
			// /appdata for a report file, and /localini when a predefined local ini exists.
			cmdline = string.Format("/webats:\"{0}\"", url);

			if (!string.IsNullOrEmpty(TWTShellEngine.Private.TWTShellMinObject.GetTWTX().WebATS))
			{
				cmdline = cmdline + string.Format(" /_webatsFrom:\"{0}\"", TWTShellEngine.Private.TWTShellMinObject.GetTWTX().WebATS);
			}

			if (!string.IsNullOrEmpty(appdata))
			{
				cmdline = cmdline + String.Format(" /appdata:\"{0}\"", appdata);
			}

			if (TWTShellEngine.Private.TWTShell_LocalIni.TWTShell_LocalIni_IsPredef())
			{
				cmdline = cmdline + " /localini:\"" + TWTShellEngine.Private.TWTShell_LocalIni.TWTShell_LocalIni_Get() + "\"";
			}

			Program.TWTShellHost.m_LegacyUI.RunModuleFreeCmdLine(cmdline, this.Handle.ToInt32(), true);
		}
		
		/// <summary>
		/// Runs the selected module. A successful local run exits the application, while a WebATS
		/// run leaves the window open.
		/// </summary>
		private void DoRun()
		{
			if (!tbRun.Enabled || !tbRun.Visible)
			{
				return;
			}

			if (IsWebAtsTOC)
			{
				WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd.Run);
			}
			else
			{
				if (Program.TWTShellHost.m_LegacyUI.RunModule(viewModules.ModuleToRun, this.Handle.ToInt32()))
				{
					Application.Exit();
				}
			}
		}
		
		/// <summary>
		/// Configures the selected module the same way. It checks only Enabled, because
		/// tbModuleConfig is visible exactly when it is enabled.
		/// </summary>
		private void DoModuleConfig()
		{
			if (!tbModuleConfig.Enabled)
			{
				return;
			}

			if (IsWebAtsTOC)
			{
				WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd.Cfg);
			}
			else
			{
				if (Program.TWTShellHost.m_LegacyUI.RunModuleConfig(viewModules.ModuleToRun, this.Handle.ToInt32(), true))
				{
					Application.Exit();
				}
			}
		}

		private void DoModuleCopy()
		{
			if (!tbModuleCopy.Enabled || !tbModuleCopy.Visible)
			{
				return;
			}

			viewModules.DoModuleCopy();
		}

		/// <summary>
		/// Shows module documentation through the WebATS doc command or the legacy ShowModuleDoc;
		/// unlike run and configure, it never exits the application.
		/// </summary>
		private void ShowModuleDoc()
		{
			if (!tbModuleDoc.Enabled || !tbModuleDoc.Visible)
			{
				return;
			}

			if (IsWebAtsTOC)
			{
				WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd.Doc);
			}
			else
			{
				Program.TWTShellHost.m_LegacyUI.ShowModuleDoc(viewModules.ModuleToRun, this.Handle.ToInt32(), true);
			}
		}

		/// <summary>
		/// Hands the __treescan argument to the module view's external scanner; both guards repeat
		/// the condition under which SelectViewMode shows the button.
		/// </summary>
		private void DoTreeScan()
		{
			if (!tbTreeScan.Enabled || Program.TWTShellHost.m_CommandLineArguments.__treescan.Length == 0)
			{
				return;
			}

			viewModules.RunExternalTreeScanner(Program.TWTShellHost.m_CommandLineArguments.__treescan);
		}

		private void tbRun_Click(System.Object sender, System.EventArgs e)
		{
			cmdTimer.Tag = tbRun;
			cmdTimer.Enabled = true;
		}
		
		/// <summary>
		/// Target of Enter through AcceptButton; DialogResult is set back to None before acting. In
		/// the module view, Enter in the search box searches instead of running.
		/// </summary>
		private void btnOk_Click(System.Object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.None;
			switch (m_ViewMode)
			{
				case ViewMode_t.InfoRes:
					DoNext();
					break;
				case ViewMode_t.Modules:
					if (tbTxtFind.Focused)
					{
						tbDoFind_ButtonClick(sender, e);
					}
					else
					{
						DoRun();
					}
					break;
			}
		}

		/// <summary>
		/// Target of Esc through CancelButton. In the module view it moves from the search box to
		/// the tree, or else goes back to the resource list; the resource list ignores it.
		/// </summary>
		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.None;
			switch (m_ViewMode)
			{
				case ViewMode_t.Modules:
					if (tbTxtFind.Focused)
					{
						viewModules.Focus();
					}
					else
					{
						DoBack();
					} 
					break;
			}
		}

		private void viewInfoRes_DblClick()
		{
			DoNext();
		}

		private void viewModules_DblClick()
		{
			DoRun();
		}

		/// <summary>
		/// Settings changes act only in the module view; the grouping change first drops the index
		/// and the filter.
		/// </summary>
		private void mnuModListGroups_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (m_ViewMode == ViewMode_t.Modules)
			{
				CloseModIndexAndCancelFilter();
				viewModules.ShowGroups = mnuModListGroups.Checked;
			}
		}

		/// <summary>
		/// Changing name or id display rescans the tree from the selected resource so the new
		/// captions appear.
		/// </summary>
		private void mnuModListShowModNames_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (m_ViewMode == ViewMode_t.Modules)
			{
				viewModules.ShowModNames = mnuModListShowModNames.Checked;
				viewModules.Scan(viewInfoRes);
			}
		}
		
		
		
		private void mnuModListShowModIds_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_ViewMode == ViewMode_t.Modules)
			{
				viewModules.ShowModIds = mnuModListShowModIds.Checked;
				viewModules.Scan(viewInfoRes);
			}
		}
		
		
		/// <summary>
		/// Both views fill the whole panel, one on top of the other; the visibility and
		/// BringToFront calls in SelectViewMode pick the one that shows.
		/// </summary>
		private void viewPanel_Resize(System.Object sender, System.EventArgs e)
		{
			viewInfoRes.Left = 0;
			viewInfoRes.Top = 0;
			viewInfoRes.Size = viewPanel.Size;

			viewModules.Left = 0;
			viewModules.Top = 0;
			viewModules.Size = viewPanel.Size;
		}

		private void tbModuleDoc_Click(System.Object sender, System.EventArgs e)
		{
			cmdTimer.Tag = tbModuleDoc;
			cmdTimer.Enabled = true;
		}

		private void tbModuleConfig_Click(System.Object sender, System.EventArgs e)
		{
			cmdTimer.Tag = tbModuleConfig;
			cmdTimer.Enabled = true;
		}

		/// <summary>
		/// Entering admin mode needs the password check to pass; leaving it needs nothing.
		/// </summary>
		private void mnuBeginAdmin_Click(System.Object sender, System.EventArgs e)
		{
			if (!m_GlobalAdminMode)
			{
				if (!Program.TWTShellHost.m_LegacyUI.CheckPassword(false, this.Handle))
				{
					return;
				}

				SetGlobalAdminMode(true);
			}
			else
			{
				SetGlobalAdminMode(false);
			}
		}

		/// <summary>
		/// Clicking the admin label asks for confirmation before leaving admin mode, and does
		/// nothing while admin mode is off.
		/// </summary>
		private void tsAdmin_Click(System.Object sender, System.EventArgs e)
		{
			if (!m_GlobalAdminMode)
			{
				return;
			}

			if (System.Windows.Forms.MessageBox.Show(this, Properties.Resources.AskEndAdminMode, string.Empty,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{ 
				return;
			}

			SetGlobalAdminMode(false);
		}

		private void tbTreeScan_Click(object sender, EventArgs e)
		{
			cmdTimer.Tag = tbTreeScan;
			cmdTimer.Enabled = true;
		}

		private void mnuModuleConfig_Click(object sender, EventArgs e)
		{
			DoModuleConfig();
		}

		/// <summary>
		/// Opens the password-protected resource editor, then rescans the list to show any changes.
		/// </summary>
		private void ShowInfoResDialog()
		{
			if (!Program.TWTShellHost.m_LegacyUI.CheckPassword(false, this.Handle))
			{
				return;
			}

			Program.TWTShellHost.m_LegacyUI.InfoRes(this.Handle.ToInt32());
			viewInfoRes.Scan();
		}

		private void tbInfoRes_Click(object sender, EventArgs e)
		{
			cmdTimer.Tag = tbInfoRes;
			cmdTimer.Enabled = true;
		}

		private void tbModuleCopy_Click(object sender, EventArgs e)
		{
			cmdTimer.Tag = tbModuleCopy;
			cmdTimer.Enabled = true;
		}

		private void mnuModuleCopy_Click(object sender, EventArgs e)
		{
			DoModuleCopy();
		}

		private void mnuTWTLicPack_Click(object sender, EventArgs e)
		{
			 TWTShellEngine.Private.TWTLicPack.TWTLicInstallerFactory.ShowDialog(this.Handle);
		}

		/// <summary>
		/// The clear button is usable exactly while a filter is active.
		/// </summary>
		private void UpdateModFindUI()
		{
			tbClearFind.Enabled = viewModules.TreeCtrl.FILTER_On;
		}
		
		/// <summary>
		/// Toggles the find bar. Its child index is set one below topToolBarMod's, so it docks
		/// directly under that toolbar. Closing the bar discards the index and filter, and rescans
		/// to bring back the full tree only if a filter was active.
		/// </summary>
		private void tbFind_Click(object sender, EventArgs e)
		{
			m_ModFindOn = !m_ModFindOn;
			topToolBarModFind.Visible = m_ModFindOn;
			this.Controls.SetChildIndex(topToolBarModFind, this.Controls.GetChildIndex(topToolBarMod) - 1);
			
			if (m_ModFindOn)
			{
				tbFind.Checked = true;
				tbTxtFind.Focus();
			}
			else
			{
				tbFind.Checked = false;
				
				bool filterWasOn = viewModules.TreeCtrl.FILTER_On;
				
				CloseModIndexAndCancelFilter();
				if (filterWasOn)
				{
					viewModules.Scan(viewInfoRes);
				}
			}
		}

		/// <summary>
		/// Ctrl+F opens the find bar if it is hidden, otherwise it only focuses the text box.
		/// </summary>
		private void mnuFindModule_Click(object sender, EventArgs e)
		{
			if (topToolBarModFind.Visible)
			{
				tbTxtFind.Focus();
			}
			else
			{
				tbFind_Click(sender, e);
			}
		}

		/// <summary>
		/// A null m_ModIndexSearcher means there is no index, and the next search builds a fresh
		/// one.
		/// </summary>
		private void CloseModIndex()
		{
			if (m_ModIndexSearcher != null)
			{
				m_ModIndexSearcher.Close();
				m_ModIndexSearcher = null;
			}
		}

		private void CloseModIndexAndCancelFilter()
		{
			CloseModIndex();
			viewModules.TreeCtrl.FILTER_Clear();
			UpdateModFindUI();
		}

		/// <summary>
		/// Built lazily by tbDoFind_ButtonClick and discarded on view changes, refreshes, grouping
		/// changes, scope changes and form close.
		/// </summary>
		private IndexSearcher m_ModIndexSearcher;

		/// <summary>
		/// Searches module captions, and blank text only beeps. With no index, the tree is restored
		/// and the index built from it; a null index aborts. Parse errors and zero hits are
		/// reported and focus returns to the box. Each hit's file field joins the tree filter, and
		/// the tree is rescanned expanded with only those modules. Other exceptions are logged, and
		/// the rescan still happens.
		/// </summary>
		private void tbDoFind_ButtonClick(object sender, EventArgs e)
		{
			string qtext = tbTxtFind.Text.Trim();
			
			if (qtext.Length == 0)
			{
				System.Console.Beep();
				return;
			}
			
			if (m_ModIndexSearcher == null)
			{
				// The index is built from whatever the tree holds, so a filtered tree is brought
				// back to its full content first.
				if (viewModules.TreeCtrl.FILTER_On)
				{
					viewModules.TreeCtrl.FILTER_Clear();
					viewModules.Scan(viewInfoRes);
				}
				
				m_ModIndexSearcher = viewModules.BuildIndex();
				if (m_ModIndexSearcher == null)
				{
					UpdateModFindUI();
					return;
				}
			}
			
			try
			{
				Query q;
				
				try
				{
					QueryParser qp = new QueryParserWithDefaultAndOperator(CViewModules.c_IdxCaptionFiled,
						CViewModules.m_Analyzer);
					q = qp.Parse(tbTxtFind.Text);
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(this, String.Format(TWTShell_EXE.Properties.Resources.ModSearch_QuerryErr, ex.Message),
						String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
					tbTxtFind.Focus();
					return;
				}
			
				Hits hits = m_ModIndexSearcher.Search(q);
				
				if (hits.Length() == 0)
				{
					System.Windows.Forms.MessageBox.Show(this, TWTShell_EXE.Properties.Resources.ModSearch_NotFound,
						String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
					tbTxtFind.Focus();
					return;
				}
				
				// This search's hits replace the old filter rather than extend it.
				viewModules.TreeCtrl.FILTER_Clear();
				viewModules.TreeCtrl.ExpandAllItemsBeforeBuild = true;
				
				for (int ii = 0; ii < hits.Length(); ii++)
				{
					Lucene.Net.Documents.Document doc = hits.Doc(ii);
					string file = doc.Get(CViewModules.c_IdxFileFiled);
					viewModules.TreeCtrl.FILTER_Add(file);
				}
			}
			catch (Exception ex)
			{
				TWTShellEngine.LogManager.LogException(ex);
			}
			
			viewModules.Scan(viewInfoRes);
			tbClearFind.Enabled = true;
			viewModules.Focus();
		}

		/// <summary>
		/// Opens the search help page through the legacy ShellExecute wrapper.
		/// </summary>
		private void tbFindHelp_Click(object sender, EventArgs e)
		{
			Program.TWTShellHost.m_LegacyUI.ShellExecute(this.Handle,
				"open", "twtch://local/twtshell/SYSTEM/TWTSHELL_EXE/ModFind/index.htm", String.Empty, String.Empty, 1, String.Empty);
		}

		/// <summary>
		/// Mono keeps Enter and Esc in the search box instead of handing them to the form's OK and
		/// Cancel buttons: Enter searches and Esc returns to the module list, as those buttons do.
		/// </summary>
		private void tbTxtFind_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				tbDoFind_ButtonClick(sender, e);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				viewModules.Focus();
			}
		}

		private void tbTxtFind_TextChanged(object sender, EventArgs e)
		{
			UpdateModFindUI();
		}

		/// <summary>
		/// Fits the search box to the space the other find-bar items leave, capped at 500 pixels.
		/// Take a strip 800 wide with paddings 0 and 1, other items using 300 with their margins,
		/// and the box margins of 5 and 1: 800-0-1-300-5-1-15 = 478.
		/// </summary>
		private void UpdateTbTxtFindSize()
		{
			topToolBarModFind.SuspendLayout();
			
			try
			{
				int othersWidth = 0;
				
				foreach (object entry in topToolBarModFind.Items)
				{
					ToolStripItem item = entry as ToolStripItem;
					if (item != null)
					{
						if (ReferenceEquals(item, tbTxtFind))
						{
							continue;
						}
						othersWidth = othersWidth + (item.Width + item.Margin.Left + item.Margin.Right);
					}
				}
				
				int w = topToolBarModFind.Width - topToolBarModFind.Padding.Left - topToolBarModFind.Padding.Right
					- othersWidth - tbTxtFind.Margin.Left - tbTxtFind.Margin.Right - 15;
				
				if (w > 500)
				{
					w = 500;
				}
				
				tbTxtFind.Width = w;
				// Mono sizes the hosted text box by its minimum width only.
				tbTxtFind.TextBox.MinimumSize = new System.Drawing.Size(Math.Max(w, 0), 0);
			}
			finally
			{
				// Layout resumes without a pass, then one explicit pass applies the new width.
				topToolBarModFind.ResumeLayout(false);
				topToolBarModFind.PerformLayout();
			}
		}

		private void topToolBarModFind_Resize(object sender, EventArgs e)
		{
			UpdateTbTxtFindSize();
		}

		/// <summary>
		/// The split button's caption names the current search scope.
		/// </summary>
		private void UpdateTbDoFindText()
		{
			switch (viewModules.IndexMode)
			{
				case CViewModules.IndexMode_t.OnlyGroup:
					tbDoFind.Text = TWTShell_EXE.Properties.Resources.ModSearch_FindOnlyGroup;
					break;

				case CViewModules.IndexMode_t.OnlyModule:
					tbDoFind.Text = TWTShell_EXE.Properties.Resources.ModSearch_FindOnlyMod;
					break;

				default:
					tbDoFind.Text = TWTShell_EXE.Properties.Resources.ModSearch_FindModOrGroup;
					break;
			}
		}

		/// <summary>
		/// A new scope updates the caption and then the box width, since the caption's width is
		/// part of it. It also drops the index, so the next search rebuilds it with the module view
		/// in the new mode. Choosing the current scope does nothing.
		/// </summary>
		private void SetTbDoFindMode(CViewModules.IndexMode_t newMode)
		{
			if (viewModules.IndexMode != newMode)
			{
				viewModules.IndexMode = newMode;
				UpdateTbDoFindText();
				UpdateTbTxtFindSize();
				
				CloseModIndex();
			}
		}

		/// <summary>
		/// Picking a scope from the drop-down searches at once when the box holds non-blank text.
		/// </summary>
		private void Call_tbDoFind_ButtonClick_IfQueryTextNotEmpty(object sender, EventArgs e)
		{
			string qtext = tbTxtFind.Text.Trim();
			
			if (qtext.Length > 0)
			{
				tbDoFind_ButtonClick(sender, e);
			}
		}
		
		private void tbDoFindMG_Click(object sender, EventArgs e)
		{
			SetTbDoFindMode(CViewModules.IndexMode_t.ModuleOrGroup);
			Call_tbDoFind_ButtonClick_IfQueryTextNotEmpty(sender, e);
		}

		private void tbDoFindM_Click(object sender, EventArgs e)
		{
			SetTbDoFindMode(CViewModules.IndexMode_t.OnlyModule);
			Call_tbDoFind_ButtonClick_IfQueryTextNotEmpty(sender, e);
		}
		
		private void tbDoFindG_Click(object sender, EventArgs e)
		{
			SetTbDoFindMode(CViewModules.IndexMode_t.OnlyGroup);
			Call_tbDoFind_ButtonClick_IfQueryTextNotEmpty(sender, e);
		}
		
		/// <summary>
		/// Copy marking runs only while both the copy submenu and this item are enabled; select-all
		/// and deselect-all use the same double check.
		/// </summary>
		private void mnuCopySelectModule_Click(object sender, EventArgs e)
		{
			if (mnuCopyRoot.Enabled && mnuCopySelectModule.Enabled)
			{
				viewModules.SelectForCopy();
			}
		}

		private void mnuSelectAllForCopy_Click(object sender, EventArgs e)
		{
			if (mnuCopyRoot.Enabled && mnuSelectAllForCopy.Enabled)
			{
				viewModules.SelectAllForCopy(true);
			}
		}

		private void mnuDeselectAllForCopy_Click(object sender, EventArgs e)
		{
			if (mnuCopyRoot.Enabled && mnuDeselectAllForCopy.Enabled)
			{
				viewModules.SelectAllForCopy(false);
			}
		}

		private void viewModules_UpdateCopyUI(object sender, EventArgs e)
		{
			UpdateCopyUI();
		}

		/// <summary>
		/// Database settings need the password check; the database explorer does not.
		/// </summary>
		private void mnuDBSettings_Click(object sender, EventArgs e)
		{
			if (!Program.TWTShellHost.m_LegacyUI.CheckPassword(false, this.Handle))
			{
				return;
			}
			
			TWTShellEngine.Private.DB.DBForTWTShellExe.DisplayDBSettings(this);
		}

		private void mnuDB_Click(object sender, EventArgs e)
		{
			TWTShellEngine.Private.DB.DBForTWTShellExe.DisplayDBExplorer(this, true);
		}

		/// <summary>
		/// Opens the chosen report by passing /twtreport:"file" to RunTWTShell_EXE.
		/// </summary>
		private void mnuOpenTWTReportFile_Click(object sender, EventArgs e)
		{
			if (openTWTReport.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			
			string cmdline = System.String.Format("/twtreport:\"{0}\"", openTWTReport.FileName);
			TWTShellEngine.Private.TWTShellMinObject.RunTWTShell_EXE(cmdline);
		}

		private void mnuWebAts_OpenInternet_Click(object sender, EventArgs e)
		{
			using (frmOpenInternet f = new frmOpenInternet())
			{
				if (f.ShowDialog(this) == DialogResult.OK)
				{
					WebATS_OpenInternet(f.Url, f.Save);
				}
			}
		}

		/// <summary>
		/// Turns a resource address into a TWTSHELL_Run WebATS URL. Backslashes become slashes, an
		/// address ending in .htm or .html is reduced with ExtractPath, and a trailing slash is
		/// added if missing. For 'C:\res' the result is the fixed prefix, then
		/// 'TWTSHELL_Run/C:/res/', then 'unknown/0/0/0/0'.
		/// </summary>
		public static string MakeWebATS_TWTSHELL_Run_url(string url)
		{
			url = url.Replace('\\', '/');
			
			if (url.EndsWith(".htm", StringComparison.InvariantCultureIgnoreCase) ||
				url.EndsWith(".html", StringComparison.InvariantCultureIgnoreCase))
			{
				url = TWTShellEngine.Private.TWTShellMinObject.GetTWTX().ExtractPath(url);
			}

			if (!url.EndsWith("/"))
			{
				url = url + "/";
			}
			

			return "twtshell-webats-url2://cmd.manifest.group.ver.rev.uuid/TWTSHELL_Run/" + url + "unknown/0/0/0/0";
		}

		private void WebATS_OpenInternet(string url, bool save)
		{
			// Double quotes become %22, so the URL cannot end the quoted /webats argument early.
			string runUrl = MakeWebATS_TWTSHELL_Run_url(url).Replace("\"", "%22");
			string cmdline = "/webats:\"" + runUrl + "\"";

			if (save)
			{
				cmdline = cmdline + " /_webatsSave+";
			}
			
			TWTShellEngine.Private.TWTShellMinObject.RunTWTShell_EXE(cmdline);
		}
		
		/// <summary>
		/// Callback from the app-data loader. In WebATS mode it runs the manifest taken from
		/// selectionInfo with group '0' and the report as appdata. Locally the manifest is joined
		/// to the current resource path and passed through legacy UI calls that can rewrite it and
		/// give a module id. It then launches '"manifest" /appdata:"report"', adding /moduleId and
		/// /localini when they apply.
		/// </summary>
		void TWTShellEngine.Private.AppData.ITWTReportAppDataLoaderCallback.LoadAppData(string selectionInfo, string reportFile)
		{
			string manifest = TWTShellEngine.Private.TWTShellMinObject.GetTWTX().ExtractPath(selectionInfo);

			if (IsWebAtsTOC)
			{
				WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd.Run, manifest, "0", reportFile);
			}
			else
			{
				CViewInfoRes.InfoRes_t infores = new CViewInfoRes.InfoRes_t();

				viewInfoRes.GetCurrentInfoRes(ref infores);

				manifest = System.IO.Path.Combine(infores.path, manifest);
			
				// A result of zero or less from this first call stops the load.
				if (Program.TWTShellHost.m_LegacyUI.ExecuteLegacyUI(2025, 0, this.Handle.ToInt32(), manifest, string.Empty) <= 0)
				{
					return;
				}
			
				// manifest is passed by ref, so the command line below uses the path this call
				// returns.
				Program.TWTShellHost.m_LegacyUI.ExecuteLegacyUI(2026, 0, 0, string.Empty, string.Empty, ref manifest);
			
				int moduleId = Program.TWTShellHost.m_LegacyUI.ExecuteLegacyUI(2029, 0, 0, string.Empty, string.Empty);

				Program.TWTShellHost.m_LegacyUI.ExecuteLegacyUI(2031, 0, 0, string.Empty, string.Empty);


				string cmdline = string.Format("\"{0}\" /appdata:\"{1}\"", manifest, reportFile);
				// A negative id is left out; for id 7 the line gains ' /moduleId:7'.
				if (moduleId >= 0)
				{
					cmdline = cmdline + " /moduleId:" + moduleId.ToString();
				}

				if (TWTShellEngine.Private.TWTShell_LocalIni.TWTShell_LocalIni_IsPredef())
				{
					cmdline = cmdline + " /localini:\"" + TWTShellEngine.Private.TWTShell_LocalIni.TWTShell_LocalIni_Get() + "\"";
				}

				Program.TWTShellHost.m_LegacyUI.RunModuleFreeCmdLine(cmdline, 0, true);
			}
		}

		/// <summary>
		/// The loader gets the module map and no selection, meaning all modules; the single-module
		/// item below passes the last selection. Both pass this form as owner and callback.
		/// </summary>
		private void mnuLoadAppDataForAll_Click(object sender, EventArgs e)
		{
			TWTShellEngine.Private.DB.DBForTWTShellExe.LoadAppData(mnuLoadAppDataForAll.Text, viewModules.ModulesMap, null, this, this);
		}

		private void mnuLoadAppData_Click(object sender, EventArgs e)
		{
			TWTShellEngine.Private.DB.DBForTWTShellExe.LoadAppData(mnuLoadAppData.Text, viewModules.ModulesMap, viewModules.LastSelectionInfo, this, this);
		}

		private void mnuWebAts_LoadAll_Click(object sender, EventArgs e)
		{
			WebATS_TWTSHELL_Run(WebATS_TWTSHELL_Run_cmd.Run, "~all", null, null);
		}

		/// <summary>
		/// Base address of the current WebATS resource: the TOC URL passed twice through
		/// ExtractPath, with a trailing slash added if missing. Outside WebATS mode it is empty.
		/// </summary>
		private string Get_TWTSHELL_Run_url()
		{
			if (!IsWebAtsTOC)
			{
				return string.Empty;
			}

			string url = TWTShellEngine.Private.TWTShellMinObject.GetTWTX().ExtractPath(TWTShellEngine.Private.TWTShellMinObject.GetTWTX().ExtractPath(TWTShellEngine.Private.WebATS.WebAtsTOC.Instance.Url));

			if (!url.EndsWith("/"))
			{
				url = url + "/";
			}

			return url;
		}

		/// <summary>
		/// Asks for confirmation, showing the URL and the resource name, before adding the resource
		/// to the list.
		/// </summary>
		private void mnuWebAts_SaveRes_Click(object sender, EventArgs e)
		{
			string url = Get_TWTSHELL_Run_url();

			if (MessageBox.Show(this, string.Format(Properties.Resources.WebAtsTOC_SaveRes, url, TWTShellEngine.Private.WebATS.WebAtsTOC.Instance.Name), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}

			viewModules.SaveWebATSInfoRes(url);
		}

		private void lnkWebAts_Info_Click(object sender, EventArgs e)
		{
			if (IsWebAtsTOC)
			{
				TWTShellEngine.Private.WebATS.WebAtsTOC.Instance.ShowInfo(this);
			}
		}

		/// <summary>
		/// Shows the address. If the dialog sets AddResource, the save handler runs next and asks
		/// for its own confirmation.
		/// </summary>
		private void mnuWebATS_address_Click(object sender, EventArgs e)
		{
			if (!IsWebAtsTOC)
			{
				return;
			}

			bool needToSave = false;

			using (frmInternetAddress f = new frmInternetAddress(Get_TWTSHELL_Run_url()))
			{
				f.ShowDialog(this);
				needToSave = f.AddResource;
			}

			if (needToSave)
			{
				mnuWebAts_SaveRes_Click(sender, e);
			}
		}

		/// <summary>
		/// Container for designer components; Dispose releases it, including both timers.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip mainMenu;
		private System.Windows.Forms.ToolStripMenuItem AdminToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuAdmin;
		private System.Windows.Forms.ToolStripMenuItem ProtectionЗащитаToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuFindKey;
		private System.Windows.Forms.ToolStripMenuItem mnuKeyParams;
		private System.Windows.Forms.ToolStripMenuItem mnuKeyPasswords;
		private System.Windows.Forms.ToolStripMenuItem mnuKeyUtils;
		private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuDoc;
		private System.Windows.Forms.ToolStripMenuItem mnuAbout;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem mnuTS;
		private System.Windows.Forms.StatusStrip mainStatusBar;
		private System.Windows.Forms.ToolStripStatusLabel tsReleaseCap;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuExitToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem mnuRunModule;
		private System.Windows.Forms.ToolStripMenuItem mnuLog;
		private System.Windows.Forms.ToolStripStatusLabel tsRelease;
		private System.Windows.Forms.ToolStripStatusLabel tsKeyCap;
		private System.Windows.Forms.ToolStripStatusLabel tsKey;
		private System.Windows.Forms.ToolStripStatusLabel tsInfoRes;
		/// <summary>
		/// Interval 1 ms; see cmdTimer_Tick.
		/// </summary>
		private System.Windows.Forms.Timer cmdTimer;
		private System.Windows.Forms.OpenFileDialog openTWTShellModuleDialog;
		private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
		/// <summary>
		/// Interval 1000 ms; limits the time between clicks of the status-bar sequence.
		/// </summary>
		private System.Windows.Forms.Timer FunTimer;
		/// <summary>
		/// The two stacked views inside viewPanel.
		/// </summary>
		private CViewModules viewModules;
		private CViewInfoRes viewInfoRes;
		private System.Windows.Forms.ToolStripStatusLabel tsModule;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel viewPanel;
		private System.Windows.Forms.ToolStripMenuItem mnuVersionInfo;
		private System.Windows.Forms.ToolStripMenuItem mnuModuleDoc;
		private System.Windows.Forms.ToolStrip topToolBarMod;
		public System.Windows.Forms.ToolStrip mainToolBar;
		public System.Windows.Forms.ToolStripButton tbRun;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		public System.Windows.Forms.ToolStripButton tbNext;
		private System.Windows.Forms.ToolStripSeparator tbSepBack;
		public System.Windows.Forms.ToolStripButton tbBack;
		private System.Windows.Forms.ToolStripButton tbExit;
		public System.Windows.Forms.ToolStripButton tbModuleDoc;
		public System.Windows.Forms.ToolStripButton tbModuleConfig;
		private System.Windows.Forms.ToolStripButton tbTopBack;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripStatusLabel tsAdmin;
		private System.Windows.Forms.ToolStripMenuItem mnuBeginAdmin;
		private System.Windows.Forms.ToolStripButton tbTreeScan;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem mnuModuleConfig;
		private System.Windows.Forms.ToolStrip topToolBarRes;
		private System.Windows.Forms.ToolStripButton tbTopNext;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton tbTopRun;
		private System.Windows.Forms.ToolStripButton tbInfoRes;
		public System.Windows.Forms.ToolStripButton tbModuleCopy;
		private System.Windows.Forms.ToolStripMenuItem mnuModListSettings;
		private System.Windows.Forms.ToolStripMenuItem mnuModListGroups;
		private System.Windows.Forms.ToolStripMenuItem mnuModListShowModNames;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuTWTLicPack;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem mnuModListShowModIds;
		public System.Windows.Forms.ToolStripButton tbFind;
		private System.Windows.Forms.ToolStrip topToolBarModFind;
		private System.Windows.Forms.ToolStripTextBox tbTxtFind;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripMenuItem mnuFindModule;
		private System.Windows.Forms.ToolStripSplitButton tbDoFind;
		private System.Windows.Forms.ToolStripButton tbClearFind;
		private System.Windows.Forms.ToolStripLabel tbFindHelp;
		private System.Windows.Forms.ToolStripMenuItem tbDoFindMG;
		private System.Windows.Forms.ToolStripMenuItem tbDoFindM;
		private System.Windows.Forms.ToolStripMenuItem tbDoFindG;
		private System.Windows.Forms.ToolStripMenuItem mnuCopyRoot;
		private System.Windows.Forms.ToolStripMenuItem mnuCopySelectModule;
		private System.Windows.Forms.ToolStripMenuItem mnuSelectAllForCopy;
		private System.Windows.Forms.ToolStripMenuItem mnuDeselectAllForCopy;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem mnuModuleCopy;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem базаДанныхПользователейToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuDB;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem mnuDBSettings;
		private System.Windows.Forms.ToolStripMenuItem mnuOpenTWTReportFile;
		private System.Windows.Forms.OpenFileDialog openTWTReport;
		private System.Windows.Forms.ToolStripMenuItem mnuWebAts_OpenInternet;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem mnuLoadAppDataForAll;
		private System.Windows.Forms.ToolStripMenuItem mnuLoadAppData;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem mnuWebAts_LoadAll;
		private System.Windows.Forms.ToolStripMenuItem mnuWebAts_SaveRes;
		private System.Windows.Forms.ToolStripLabel lnkWebAts_Info;
		private System.Windows.Forms.ToolStripMenuItem mnuWebAts_Info;
		private System.Windows.Forms.ToolStripMenuItem mnuWebATS_address;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and wiring; some of it matters elsewhere. The top back, run and next
		/// buttons share the bottom buttons' handlers. mnuModuleDoc uses tbModuleDoc_Click, and
		/// tbClearFind uses mnuRefresh_Click. KeyPreview lets frmMain_KeyDown see keys first. Both
		/// views start hidden, IndexMode starts as ModuleOrGroup, and mnuModListGroups starts
		/// checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.mainMenu = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModListSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModListShowModIds = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModListGroups = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModListShowModNames = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFindModule = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRunModule = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuWebAts_OpenInternet = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWebAts_Info = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWebAts_SaveRes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWebAts_LoadAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.базаДанныхПользователейToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDB = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOpenTWTReportFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLoadAppDataForAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLoadAppData = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDBSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.AdminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAdmin = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuBeginAdmin = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuModuleConfig = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCopyRoot = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCopySelectModule = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelectAllForCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDeselectAllForCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuModuleCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLog = new System.Windows.Forms.ToolStripMenuItem();
			this.ProtectionЗащитаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFindKey = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuKeyParams = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuKeyPasswords = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTWTLicPack = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuKeyUtils = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDoc = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModuleDoc = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTS = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuVersionInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.mainStatusBar = new System.Windows.Forms.StatusStrip();
			this.tsModule = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsInfoRes = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsReleaseCap = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsRelease = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsKeyCap = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsKey = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsAdmin = new System.Windows.Forms.ToolStripStatusLabel();
			this.cmdTimer = new System.Windows.Forms.Timer(this.components);
			this.openTWTShellModuleDialog = new System.Windows.Forms.OpenFileDialog();
			this.FunTimer = new System.Windows.Forms.Timer(this.components);
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.viewPanel = new System.Windows.Forms.Panel();
			this.topToolBarMod = new System.Windows.Forms.ToolStrip();
			this.tbTopBack = new System.Windows.Forms.ToolStripButton();
			this.tbTopRun = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbTreeScan = new System.Windows.Forms.ToolStripButton();
			this.tbFind = new System.Windows.Forms.ToolStripButton();
			this.tbModuleCopy = new System.Windows.Forms.ToolStripButton();
			this.tbModuleDoc = new System.Windows.Forms.ToolStripButton();
			this.tbModuleConfig = new System.Windows.Forms.ToolStripButton();
			this.lnkWebAts_Info = new System.Windows.Forms.ToolStripLabel();
			this.mainToolBar = new System.Windows.Forms.ToolStrip();
			this.tbRun = new System.Windows.Forms.ToolStripButton();
			this.tbExit = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tbNext = new System.Windows.Forms.ToolStripButton();
			this.tbSepBack = new System.Windows.Forms.ToolStripSeparator();
			this.tbBack = new System.Windows.Forms.ToolStripButton();
			this.topToolBarRes = new System.Windows.Forms.ToolStrip();
			this.tbTopNext = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tbInfoRes = new System.Windows.Forms.ToolStripButton();
			this.topToolBarModFind = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.tbTxtFind = new System.Windows.Forms.ToolStripTextBox();
			this.tbDoFind = new System.Windows.Forms.ToolStripSplitButton();
			this.tbDoFindMG = new System.Windows.Forms.ToolStripMenuItem();
			this.tbDoFindM = new System.Windows.Forms.ToolStripMenuItem();
			this.tbDoFindG = new System.Windows.Forms.ToolStripMenuItem();
			this.tbClearFind = new System.Windows.Forms.ToolStripButton();
			this.tbFindHelp = new System.Windows.Forms.ToolStripLabel();
			this.openTWTReport = new System.Windows.Forms.OpenFileDialog();
			this.mnuWebATS_address = new System.Windows.Forms.ToolStripMenuItem();
			this.viewInfoRes = new CViewInfoRes();
			this.viewModules = new CViewModules();
			this.mainMenu.SuspendLayout();
			this.mainStatusBar.SuspendLayout();
			this.viewPanel.SuspendLayout();
			this.topToolBarMod.SuspendLayout();
			this.mainToolBar.SuspendLayout();
			this.topToolBarRes.SuspendLayout();
			this.topToolBarModFind.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem2,
				this.базаДанныхПользователейToolStripMenuItem,
				this.AdminToolStripMenuItem,
				this.ProtectionЗащитаToolStripMenuItem,
				this.HelpToolStripMenuItem});
			this.mainMenu.Location = new System.Drawing.Point(0, 0);
			this.mainMenu.Name = "mainMenu";
			this.mainMenu.Size = new System.Drawing.Size(1015, 24);
			this.mainMenu.TabIndex = 0;
			this.mainMenu.Text = "menuStrip1";
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuRefresh,
				this.mnuModListSettings,
				this.mnuFindModule,
				this.mnuRunModule,
				this.toolStripMenuItem9,
				this.mnuWebAts_OpenInternet,
				this.mnuWebATS_address,
				this.mnuWebAts_Info,
				this.mnuWebAts_SaveRes,
				this.mnuWebAts_LoadAll,
				this.toolStripMenuItem3,
				this.mnuExitToolStripMenuItem});
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(48, 20);
			this.toolStripMenuItem2.Text = "Файл";
			// 
			// mnuRefresh
			// 
			this.mnuRefresh.Name = "mnuRefresh";
			this.mnuRefresh.ShortcutKeyDisplayString = "F5";
			this.mnuRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.mnuRefresh.Size = new System.Drawing.Size(413, 22);
			this.mnuRefresh.Text = "Обновить список";
			this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
			// 
			// mnuModListSettings
			// 
			this.mnuModListSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuModListShowModIds,
				this.mnuModListGroups,
				this.mnuModListShowModNames});
			this.mnuModListSettings.Name = "mnuModListSettings";
			this.mnuModListSettings.Size = new System.Drawing.Size(413, 22);
			this.mnuModListSettings.Text = "Настройки списка модулей";
			// 
			// mnuModListShowModIds
			// 
			this.mnuModListShowModIds.CheckOnClick = true;
			this.mnuModListShowModIds.Name = "mnuModListShowModIds";
			this.mnuModListShowModIds.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.I;
			this.mnuModListShowModIds.Size = new System.Drawing.Size(281, 22);
			this.mnuModListShowModIds.Text = "Показывать Id модулей";
			this.mnuModListShowModIds.CheckedChanged += new System.EventHandler(this.mnuModListShowModIds_CheckedChanged);
			// 
			// mnuModListGroups
			// 
			this.mnuModListGroups.Checked = true;
			this.mnuModListGroups.CheckOnClick = true;
			this.mnuModListGroups.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuModListGroups.Name = "mnuModListGroups";
			this.mnuModListGroups.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.G;
			this.mnuModListGroups.Size = new System.Drawing.Size(281, 22);
			this.mnuModListGroups.Text = "Разбивать на подгруппы";
			this.mnuModListGroups.CheckedChanged += new System.EventHandler(this.mnuModListGroups_CheckedChanged);
			// 
			// mnuModListShowModNames
			// 
			this.mnuModListShowModNames.CheckOnClick = true;
			this.mnuModListShowModNames.Name = "mnuModListShowModNames";
			this.mnuModListShowModNames.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.N;
			this.mnuModListShowModNames.Size = new System.Drawing.Size(281, 22);
			this.mnuModListShowModNames.Text = "Показывать имена модулей";
			this.mnuModListShowModNames.CheckedChanged += new System.EventHandler(this.mnuModListShowModNames_CheckedChanged);
			// 
			// mnuFindModule
			// 
			this.mnuFindModule.Image = global::TWTShell_EXE.Properties.Resources.search_small;
			this.mnuFindModule.Name = "mnuFindModule";
			this.mnuFindModule.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
			this.mnuFindModule.Size = new System.Drawing.Size(413, 22);
			this.mnuFindModule.Text = "Поиск модуля";
			this.mnuFindModule.Click += new System.EventHandler(this.mnuFindModule_Click);
			// 
			// mnuRunModule
			// 
			this.mnuRunModule.Image = ((System.Drawing.Image)(resources.GetObject("mnuRunModule.Image")));
			this.mnuRunModule.Name = "mnuRunModule";
			this.mnuRunModule.ShortcutKeyDisplayString = "F2";
			this.mnuRunModule.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.mnuRunModule.Size = new System.Drawing.Size(413, 22);
			this.mnuRunModule.Text = "Запустить модуль, указав путь к файлу...";
			this.mnuRunModule.Click += new System.EventHandler(this.mnuRunModule_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(410, 6);
			// 
			// mnuWebAts_OpenInternet
			// 
			this.mnuWebAts_OpenInternet.Name = "mnuWebAts_OpenInternet";
			this.mnuWebAts_OpenInternet.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I;
			this.mnuWebAts_OpenInternet.Size = new System.Drawing.Size(413, 22);
			this.mnuWebAts_OpenInternet.Text = "Открыть ресурс WebATS в Internet/Intranet...";
			this.mnuWebAts_OpenInternet.Click += new System.EventHandler(this.mnuWebAts_OpenInternet_Click);
			// 
			// mnuWebAts_Info
			// 
			this.mnuWebAts_Info.Name = "mnuWebAts_Info";
			this.mnuWebAts_Info.Size = new System.Drawing.Size(413, 22);
			this.mnuWebAts_Info.Text = "Информация о ресурсе WebATS...";
			this.mnuWebAts_Info.Click += new System.EventHandler(this.lnkWebAts_Info_Click);
			// 
			// mnuWebAts_SaveRes
			// 
			this.mnuWebAts_SaveRes.Name = "mnuWebAts_SaveRes";
			this.mnuWebAts_SaveRes.Size = new System.Drawing.Size(413, 22);
			this.mnuWebAts_SaveRes.Text = "Добавить этот ресурс WebATS в список ресурсов ТВТ Shell...";
			this.mnuWebAts_SaveRes.Click += new System.EventHandler(this.mnuWebAts_SaveRes_Click);
			// 
			// mnuWebAts_LoadAll
			// 
			this.mnuWebAts_LoadAll.Name = "mnuWebAts_LoadAll";
			this.mnuWebAts_LoadAll.Size = new System.Drawing.Size(413, 22);
			this.mnuWebAts_LoadAll.Text = "Загрузить все модули этого ресурса WebATS из Internet/Intranet...";
			this.mnuWebAts_LoadAll.Click += new System.EventHandler(this.mnuWebAts_LoadAll_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(410, 6);
			// 
			// mnuExitToolStripMenuItem
			// 
			this.mnuExitToolStripMenuItem.Name = "mnuExitToolStripMenuItem";
			this.mnuExitToolStripMenuItem.ShortcutKeyDisplayString = "Alt+F4";
			this.mnuExitToolStripMenuItem.Size = new System.Drawing.Size(413, 22);
			this.mnuExitToolStripMenuItem.Text = "Выход";
			this.mnuExitToolStripMenuItem.Click += new System.EventHandler(this.mnuToolStripMenuItem_Click);
			// 
			// базаДанныхПользователейToolStripMenuItem
			// 
			this.базаДанныхПользователейToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuDB,
				this.mnuOpenTWTReportFile,
				this.toolStripMenuItem8,
				this.mnuLoadAppDataForAll,
				this.mnuLoadAppData,
				this.toolStripMenuItem7,
				this.mnuDBSettings});
			this.базаДанныхПользователейToolStripMenuItem.Name = "базаДанныхПользователейToolStripMenuItem";
			this.базаДанныхПользователейToolStripMenuItem.Size = new System.Drawing.Size(164, 20);
			this.базаДанныхПользователейToolStripMenuItem.Text = "База данных пользователей";
			// 
			// mnuDB
			// 
			this.mnuDB.Image = ((System.Drawing.Image)(resources.GetObject("mnuDB.Image")));
			this.mnuDB.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuDB.Name = "mnuDB";
			this.mnuDB.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D;
			this.mnuDB.Size = new System.Drawing.Size(530, 22);
			this.mnuDB.Text = "База данных пользователей и отчеты...";
			this.mnuDB.Click += new System.EventHandler(this.mnuDB_Click);
			// 
			// mnuOpenTWTReportFile
			// 
			this.mnuOpenTWTReportFile.Name = "mnuOpenTWTReportFile";
			this.mnuOpenTWTReportFile.Size = new System.Drawing.Size(530, 22);
			this.mnuOpenTWTReportFile.Text = "Просмотреть файл отчета...";
			this.mnuOpenTWTReportFile.Click += new System.EventHandler(this.mnuOpenTWTReportFile_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(527, 6);
			// 
			// mnuLoadAppDataForAll
			// 
			this.mnuLoadAppDataForAll.Name = "mnuLoadAppDataForAll";
			this.mnuLoadAppDataForAll.ShortcutKeys = System.Windows.Forms.Keys.F6;
			this.mnuLoadAppDataForAll.Size = new System.Drawing.Size(530, 22);
			this.mnuLoadAppDataForAll.Text = "Для любого модуля из этого ресурса - загрузить дополнительные данные из отчета…";
			this.mnuLoadAppDataForAll.Click += new System.EventHandler(this.mnuLoadAppDataForAll_Click);
			// 
			// mnuLoadAppData
			// 
			this.mnuLoadAppData.Name = "mnuLoadAppData";
			this.mnuLoadAppData.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F6;
			this.mnuLoadAppData.Size = new System.Drawing.Size(530, 22);
			this.mnuLoadAppData.Text = "Для выбранного модуля - загрузить дополнительные данные из отчета…";
			this.mnuLoadAppData.Click += new System.EventHandler(this.mnuLoadAppData_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(527, 6);
			// 
			// mnuDBSettings
			// 
			this.mnuDBSettings.Name = "mnuDBSettings";
			this.mnuDBSettings.Size = new System.Drawing.Size(530, 22);
			this.mnuDBSettings.Text = "Настройка и обслуживание базы данных пользователей...";
			this.mnuDBSettings.Click += new System.EventHandler(this.mnuDBSettings_Click);
			// 
			// AdminToolStripMenuItem
			// 
			this.AdminToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuAdmin,
				this.mnuBeginAdmin,
				this.toolStripMenuItem6,
				this.mnuModuleConfig,
				this.mnuCopyRoot,
				this.toolStripSeparator3,
				this.mnuLog});
			this.AdminToolStripMenuItem.Name = "AdminToolStripMenuItem";
			this.AdminToolStripMenuItem.Size = new System.Drawing.Size(98, 20);
			this.AdminToolStripMenuItem.Text = "Администратор";
			// 
			// mnuAdmin
			// 
			this.mnuAdmin.Image = ((System.Drawing.Image)(resources.GetObject("mnuAdmin.Image")));
			this.mnuAdmin.Name = "mnuAdmin";
			this.mnuAdmin.ShortcutKeyDisplayString = "Shift+F2";
			this.mnuAdmin.Size = new System.Drawing.Size(258, 22);
			this.mnuAdmin.Text = "Администратор ТВТ Shell...";
			this.mnuAdmin.Click += new System.EventHandler(this.mnuAdmin_Click);
			// 
			// mnuBeginAdmin
			// 
			this.mnuBeginAdmin.Name = "mnuBeginAdmin";
			this.mnuBeginAdmin.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F2;
			this.mnuBeginAdmin.Size = new System.Drawing.Size(258, 22);
			this.mnuBeginAdmin.Text = "__mnuBeginAdmin__";
			this.mnuBeginAdmin.Click += new System.EventHandler(this.mnuBeginAdmin_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(255, 6);
			// 
			// mnuModuleConfig
			// 
			this.mnuModuleConfig.Image = global::TWTShell_EXE.Properties.Resources.gear_2;
			this.mnuModuleConfig.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuModuleConfig.Name = "mnuModuleConfig";
			this.mnuModuleConfig.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.mnuModuleConfig.Size = new System.Drawing.Size(258, 22);
			this.mnuModuleConfig.Text = "Настройка модуля...";
			this.mnuModuleConfig.Click += new System.EventHandler(this.mnuModuleConfig_Click);
			// 
			// mnuCopyRoot
			// 
			this.mnuCopyRoot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuCopySelectModule,
				this.mnuSelectAllForCopy,
				this.mnuDeselectAllForCopy,
				this.toolStripMenuItem5,
				this.mnuModuleCopy});
			this.mnuCopyRoot.Name = "mnuCopyRoot";
			this.mnuCopyRoot.Size = new System.Drawing.Size(258, 22);
			this.mnuCopyRoot.Text = "Копирование модулей";
			// 
			// mnuCopySelectModule
			// 
			this.mnuCopySelectModule.Name = "mnuCopySelectModule";
			this.mnuCopySelectModule.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Insert;
			this.mnuCopySelectModule.Size = new System.Drawing.Size(398, 22);
			this.mnuCopySelectModule.Text = "Пометить модуль к копированию / снять пометку";
			this.mnuCopySelectModule.Click += new System.EventHandler(this.mnuCopySelectModule_Click);
			// 
			// mnuSelectAllForCopy
			// 
			this.mnuSelectAllForCopy.Name = "mnuSelectAllForCopy";
			this.mnuSelectAllForCopy.Size = new System.Drawing.Size(398, 22);
			this.mnuSelectAllForCopy.Text = "Пометить все модули к копированию";
			this.mnuSelectAllForCopy.Click += new System.EventHandler(this.mnuSelectAllForCopy_Click);
			// 
			// mnuDeselectAllForCopy
			// 
			this.mnuDeselectAllForCopy.Name = "mnuDeselectAllForCopy";
			this.mnuDeselectAllForCopy.Size = new System.Drawing.Size(398, 22);
			this.mnuDeselectAllForCopy.Text = "Снять все пометки";
			this.mnuDeselectAllForCopy.Click += new System.EventHandler(this.mnuDeselectAllForCopy_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(395, 6);
			// 
			// mnuModuleCopy
			// 
			this.mnuModuleCopy.Image = global::TWTShell_EXE.Properties.Resources.MoveToFolderHS;
			this.mnuModuleCopy.Name = "mnuModuleCopy";
			this.mnuModuleCopy.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F6;
			this.mnuModuleCopy.Size = new System.Drawing.Size(398, 22);
			this.mnuModuleCopy.Text = "Копировать модули...";
			this.mnuModuleCopy.Click += new System.EventHandler(this.mnuModuleCopy_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(255, 6);
			// 
			// mnuLog
			// 
			this.mnuLog.Name = "mnuLog";
			this.mnuLog.Size = new System.Drawing.Size(258, 22);
			this.mnuLog.Text = "Журнал...";
			this.mnuLog.Click += new System.EventHandler(this.mnuLog_Click);
			// 
			// ProtectionЗащитаToolStripMenuItem
			// 
			this.ProtectionЗащитаToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuFindKey,
				this.mnuKeyParams,
				this.toolStripMenuItem1,
				this.mnuKeyPasswords,
				this.mnuTWTLicPack,
				this.toolStripMenuItem4,
				this.mnuKeyUtils});
			this.ProtectionЗащитаToolStripMenuItem.Name = "ProtectionЗащитаToolStripMenuItem";
			this.ProtectionЗащитаToolStripMenuItem.Size = new System.Drawing.Size(120, 20);
			this.ProtectionЗащитаToolStripMenuItem.Text = "Аппаратная защита";
			// 
			// mnuFindKey
			// 
			this.mnuFindKey.Name = "mnuFindKey";
			this.mnuFindKey.ShortcutKeyDisplayString = "Shift+F12";
			this.mnuFindKey.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F12;
			this.mnuFindKey.Size = new System.Drawing.Size(270, 22);
			this.mnuFindKey.Text = "Найти электронный ключ...";
			this.mnuFindKey.Click += new System.EventHandler(this.mnuFindKey_Click);
			// 
			// mnuKeyParams
			// 
			this.mnuKeyParams.Image = ((System.Drawing.Image)(resources.GetObject("mnuKeyParams.Image")));
			this.mnuKeyParams.Name = "mnuKeyParams";
			this.mnuKeyParams.Size = new System.Drawing.Size(270, 22);
			this.mnuKeyParams.Text = "Параметры поиска ключа...";
			this.mnuKeyParams.Click += new System.EventHandler(this.mnuKeyParams_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(267, 6);
			// 
			// mnuKeyPasswords
			// 
			this.mnuKeyPasswords.Name = "mnuKeyPasswords";
			this.mnuKeyPasswords.Size = new System.Drawing.Size(270, 22);
			this.mnuKeyPasswords.Text = "Папка паролей...";
			this.mnuKeyPasswords.Click += new System.EventHandler(this.mnuKeyPasswords_Click);
			// 
			// mnuTWTLicPack
			// 
			this.mnuTWTLicPack.Name = "mnuTWTLicPack";
			this.mnuTWTLicPack.Size = new System.Drawing.Size(270, 22);
			this.mnuTWTLicPack.Text = "Установить пакет паролей ТВТ Shell...";
			this.mnuTWTLicPack.Click += new System.EventHandler(this.mnuTWTLicPack_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(267, 6);
			// 
			// mnuKeyUtils
			// 
			this.mnuKeyUtils.Name = "mnuKeyUtils";
			this.mnuKeyUtils.Size = new System.Drawing.Size(270, 22);
			this.mnuKeyUtils.Text = "Утилиты и документация...";
			this.mnuKeyUtils.Click += new System.EventHandler(this.mnuKeyUtils_Click);
			// 
			// HelpToolStripMenuItem
			// 
			this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuDoc,
				this.mnuModuleDoc,
				this.mnuTS,
				this.toolStripSeparator2,
				this.mnuVersionInfo,
				this.mnuAbout});
			this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
			this.HelpToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
			this.HelpToolStripMenuItem.Text = "Справка";
			// 
			// mnuDoc
			// 
			this.mnuDoc.Name = "mnuDoc";
			this.mnuDoc.ShortcutKeyDisplayString = "F1";
			this.mnuDoc.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.mnuDoc.Size = new System.Drawing.Size(229, 22);
			this.mnuDoc.Text = "Документация ТВТ Shell...";
			this.mnuDoc.Click += new System.EventHandler(this.mnuDoc_Click);
			// 
			// mnuModuleDoc
			// 
			this.mnuModuleDoc.Image = ((System.Drawing.Image)(resources.GetObject("mnuModuleDoc.Image")));
			this.mnuModuleDoc.Name = "mnuModuleDoc";
			this.mnuModuleDoc.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F1;
			this.mnuModuleDoc.Size = new System.Drawing.Size(229, 22);
			this.mnuModuleDoc.Text = "Докумнтация модуля...";
			this.mnuModuleDoc.Click += new System.EventHandler(this.tbModuleDoc_Click);
			// 
			// mnuTS
			// 
			this.mnuTS.Image = ((System.Drawing.Image)(resources.GetObject("mnuTS.Image")));
			this.mnuTS.Name = "mnuTS";
			this.mnuTS.Size = new System.Drawing.Size(229, 22);
			this.mnuTS.Text = "Техническая поддержка...";
			this.mnuTS.Click += new System.EventHandler(this.mnuTS_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(226, 6);
			// 
			// mnuVersionInfo
			// 
			this.mnuVersionInfo.Name = "mnuVersionInfo";
			this.mnuVersionInfo.Size = new System.Drawing.Size(229, 22);
			this.mnuVersionInfo.Text = "Версии компонентов...";
			this.mnuVersionInfo.Click += new System.EventHandler(this.mnuVersionInfo_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Name = "mnuAbout";
			this.mnuAbout.Size = new System.Drawing.Size(229, 22);
			this.mnuAbout.Text = "О программе...";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// mainStatusBar
			// 
			this.mainStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsModule,
				this.tsInfoRes,
				this.tsReleaseCap,
				this.tsRelease,
				this.tsKeyCap,
				this.tsKey,
				this.tsAdmin});
			this.mainStatusBar.Location = new System.Drawing.Point(0, 551);
			this.mainStatusBar.Name = "mainStatusBar";
			this.mainStatusBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
			this.mainStatusBar.ShowItemToolTips = true;
			this.mainStatusBar.Size = new System.Drawing.Size(1015, 29);
			this.mainStatusBar.TabIndex = 2;
			this.mainStatusBar.Text = "statusStrip1";
			// 
			// tsModule
			// 
			this.tsModule.AutoSize = false;
			this.tsModule.AutoToolTip = true;
			this.tsModule.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tsModule.Name = "tsModule";
			this.tsModule.Size = new System.Drawing.Size(438, 24);
			this.tsModule.Spring = true;
			this.tsModule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tsInfoRes
			// 
			this.tsInfoRes.AutoSize = false;
			this.tsInfoRes.AutoToolTip = true;
			this.tsInfoRes.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tsInfoRes.Name = "tsInfoRes";
			this.tsInfoRes.Size = new System.Drawing.Size(438, 24);
			this.tsInfoRes.Spring = true;
			this.tsInfoRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tsReleaseCap
			// 
			this.tsReleaseCap.Name = "tsReleaseCap";
			this.tsReleaseCap.Size = new System.Drawing.Size(74, 24);
			this.tsReleaseCap.Text = "Реализация:";
			this.tsReleaseCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsReleaseCap.Click += new System.EventHandler(this.tsReleaseCap_Click);
			// 
			// tsRelease
			// 
			this.tsRelease.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tsRelease.IsLink = true;
			this.tsRelease.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.tsRelease.Name = "tsRelease";
			this.tsRelease.Size = new System.Drawing.Size(49, 24);
			this.tsRelease.Text = "nnnn.n";
			this.tsRelease.Click += new System.EventHandler(this.tsRelease_Click);
			// 
			// tsKeyCap
			// 
			this.tsKeyCap.Name = "tsKeyCap";
			this.tsKeyCap.Size = new System.Drawing.Size(118, 15);
			this.tsKeyCap.Text = "Электронный ключ:";
			this.tsKeyCap.Click += new System.EventHandler(this.tsKeyCap_Click);
			// 
			// tsKey
			// 
			this.tsKey.IsLink = true;
			this.tsKey.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.tsKey.Name = "tsKey";
			this.tsKey.Size = new System.Drawing.Size(22, 15);
			this.tsKey.Text = "???";
			this.tsKey.Click += new System.EventHandler(this.tsKey_Click);
			// 
			// tsAdmin
			// 
			this.tsAdmin.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.tsAdmin.Image = ((System.Drawing.Image)(resources.GetObject("tsAdmin.Image")));
			this.tsAdmin.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.tsAdmin.IsLink = true;
			this.tsAdmin.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.tsAdmin.Margin = new System.Windows.Forms.Padding(0, 0, 0, -1);
			this.tsAdmin.Name = "tsAdmin";
			this.tsAdmin.Size = new System.Drawing.Size(114, 20);
			this.tsAdmin.Text = "Администратор";
			this.tsAdmin.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.tsAdmin.Visible = false;
			this.tsAdmin.Click += new System.EventHandler(this.tsAdmin_Click);
			// 
			// cmdTimer
			// 
			this.cmdTimer.Interval = 1;
			this.cmdTimer.Tick += new System.EventHandler(this.cmdTimer_Tick);
			// 
			// openTWTShellModuleDialog
			// 
			this.openTWTShellModuleDialog.DefaultExt = "RDR";
			this.openTWTShellModuleDialog.Filter = "Модули ТВТ Shell (*.RDR; *.ATS)|*.RDR;*.ATS|Все файлы|*.*";
			this.openTWTShellModuleDialog.Title = "Запустить модуль ТВТ Shell";
			// 
			// FunTimer
			// 
			this.FunTimer.Interval = 1000;
			this.FunTimer.Tick += new System.EventHandler(this.FunTimer_Tick);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(802, 12);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(55, 52);
			this.btnOk.TabIndex = 7;
			this.btnOk.TabStop = false;
			this.btnOk.Text = "ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(741, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(55, 52);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.TabStop = false;
			this.btnCancel.Text = "cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// viewPanel
			// 
			this.viewPanel.Controls.Add(this.btnCancel);
			this.viewPanel.Controls.Add(this.btnOk);
			this.viewPanel.Controls.Add(this.viewInfoRes);
			this.viewPanel.Controls.Add(this.viewModules);
			this.viewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewPanel.Location = new System.Drawing.Point(0, 99);
			this.viewPanel.Margin = new System.Windows.Forms.Padding(0);
			this.viewPanel.Name = "viewPanel";
			this.viewPanel.Size = new System.Drawing.Size(1015, 392);
			this.viewPanel.TabIndex = 9;
			this.viewPanel.Resize += new System.EventHandler(this.viewPanel_Resize);
			// 
			// topToolBarMod
			// 
			this.topToolBarMod.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.topToolBarMod.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tbTopBack,
				this.tbTopRun,
				this.toolStripSeparator1,
				this.tbTreeScan,
				this.tbFind,
				this.tbModuleCopy,
				this.tbModuleDoc,
				this.tbModuleConfig,
				this.lnkWebAts_Info});
			this.topToolBarMod.Location = new System.Drawing.Point(0, 24);
			this.topToolBarMod.Name = "topToolBarMod";
			this.topToolBarMod.Size = new System.Drawing.Size(1015, 25);
			this.topToolBarMod.TabIndex = 11;
			this.topToolBarMod.Text = "toolStrip1";
			// 
			// tbTopBack
			// 
			this.tbTopBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbTopBack.Image = ((System.Drawing.Image)(resources.GetObject("tbTopBack.Image")));
			this.tbTopBack.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbTopBack.Name = "tbTopBack";
			this.tbTopBack.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.tbTopBack.Size = new System.Drawing.Size(30, 22);
			this.tbTopBack.Click += new System.EventHandler(this.tbBack_Click);
			// 
			// tbTopRun
			// 
			this.tbTopRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbTopRun.Image = ((System.Drawing.Image)(resources.GetObject("tbTopRun.Image")));
			this.tbTopRun.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbTopRun.Name = "tbTopRun";
			this.tbTopRun.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.tbTopRun.Size = new System.Drawing.Size(30, 22);
			this.tbTopRun.Click += new System.EventHandler(this.tbRun_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tbTreeScan
			// 
			this.tbTreeScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tbTreeScan.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tbTreeScan.Image = ((System.Drawing.Image)(resources.GetObject("tbTreeScan.Image")));
			this.tbTreeScan.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbTreeScan.Name = "tbTreeScan";
			this.tbTreeScan.Size = new System.Drawing.Size(118, 22);
			this.tbTreeScan.Text = "Treescan [Ctrl+F5]";
			this.tbTreeScan.Click += new System.EventHandler(this.tbTreeScan_Click);
			// 
			// tbFind
			// 
			this.tbFind.AutoToolTip = false;
			this.tbFind.Image = global::TWTShell_EXE.Properties.Resources.search_small;
			this.tbFind.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tbFind.Name = "tbFind";
			this.tbFind.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.tbFind.Size = new System.Drawing.Size(72, 22);
			this.tbFind.Text = "Поиск";
			this.tbFind.Click += new System.EventHandler(this.tbFind_Click);
			// 
			// tbModuleCopy
			// 
			this.tbModuleCopy.AutoToolTip = false;
			this.tbModuleCopy.Image = global::TWTShell_EXE.Properties.Resources.MoveToFolderHS;
			this.tbModuleCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tbModuleCopy.Name = "tbModuleCopy";
			this.tbModuleCopy.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.tbModuleCopy.Size = new System.Drawing.Size(156, 22);
			this.tbModuleCopy.Text = "Копировать модули...";
			this.tbModuleCopy.Click += new System.EventHandler(this.tbModuleCopy_Click);
			// 
			// tbModuleDoc
			// 
			this.tbModuleDoc.AutoToolTip = false;
			this.tbModuleDoc.Image = ((System.Drawing.Image)(resources.GetObject("tbModuleDoc.Image")));
			this.tbModuleDoc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tbModuleDoc.Name = "tbModuleDoc";
			this.tbModuleDoc.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.tbModuleDoc.Size = new System.Drawing.Size(161, 22);
			this.tbModuleDoc.Text = "Документация модуля";
			this.tbModuleDoc.ToolTipText = "Документация модуля [Alt+F1]";
			this.tbModuleDoc.Click += new System.EventHandler(this.tbModuleDoc_Click);
			// 
			// tbModuleConfig
			// 
			this.tbModuleConfig.AutoToolTip = false;
			this.tbModuleConfig.Image = global::TWTShell_EXE.Properties.Resources.gear_2;
			this.tbModuleConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tbModuleConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbModuleConfig.Name = "tbModuleConfig";
			this.tbModuleConfig.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.tbModuleConfig.Size = new System.Drawing.Size(140, 22);
			this.tbModuleConfig.Text = "Настройка модуля";
			this.tbModuleConfig.ToolTipText = "Настройка модуля [F3]";
			this.tbModuleConfig.Click += new System.EventHandler(this.tbModuleConfig_Click);
			// 
			// lnkWebAts_Info
			// 
			this.lnkWebAts_Info.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.lnkWebAts_Info.IsLink = true;
			this.lnkWebAts_Info.Margin = new System.Windows.Forms.Padding(0, 1, 4, 2);
			this.lnkWebAts_Info.Name = "lnkWebAts_Info";
			this.lnkWebAts_Info.Size = new System.Drawing.Size(147, 22);
			this.lnkWebAts_Info.Text = "Информация о ресурсе...";
			this.lnkWebAts_Info.Click += new System.EventHandler(this.lnkWebAts_Info_Click);
			// 
			// mainToolBar
			// 
			this.mainToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mainToolBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.mainToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tbRun,
				this.tbExit,
				this.toolStripSeparator4,
				this.tbNext,
				this.tbSepBack,
				this.tbBack});
			this.mainToolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.mainToolBar.Location = new System.Drawing.Point(0, 491);
			this.mainToolBar.Name = "mainToolBar";
			this.mainToolBar.Padding = new System.Windows.Forms.Padding(7);
			this.mainToolBar.ShowItemToolTips = false;
			this.mainToolBar.Size = new System.Drawing.Size(1015, 60);
			this.mainToolBar.TabIndex = 12;
			this.mainToolBar.TabStop = true;
			// 
			// tbRun
			// 
			this.tbRun.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tbRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tbRun.Image = ((System.Drawing.Image)(resources.GetObject("tbRun.Image")));
			this.tbRun.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tbRun.Margin = new System.Windows.Forms.Padding(0);
			this.tbRun.Name = "tbRun";
			this.tbRun.Padding = new System.Windows.Forms.Padding(10, 12, 0, 12);
			this.tbRun.Size = new System.Drawing.Size(182, 46);
			this.tbRun.Text = "Запустить модуль";
			this.tbRun.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.tbRun.Click += new System.EventHandler(this.tbRun_Click);
			// 
			// tbExit
			// 
			this.tbExit.AutoToolTip = false;
			this.tbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbExit.Margin = new System.Windows.Forms.Padding(0);
			this.tbExit.Name = "tbExit";
			this.tbExit.Padding = new System.Windows.Forms.Padding(10, 12, 10, 12);
			this.tbExit.Size = new System.Drawing.Size(78, 46);
			this.tbExit.Text = "Выход";
			this.tbExit.Click += new System.EventHandler(this.tbExit_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 46);
			// 
			// tbNext
			// 
			this.tbNext.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tbNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tbNext.Image = ((System.Drawing.Image)(resources.GetObject("tbNext.Image")));
			this.tbNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tbNext.Margin = new System.Windows.Forms.Padding(0);
			this.tbNext.Name = "tbNext";
			this.tbNext.Padding = new System.Windows.Forms.Padding(10, 12, 0, 12);
			this.tbNext.Size = new System.Drawing.Size(164, 46);
			this.tbNext.Text = "Открыть ресурс";
			this.tbNext.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.tbNext.Click += new System.EventHandler(this.tbNext_Click);
			// 
			// tbSepBack
			// 
			this.tbSepBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tbSepBack.Name = "tbSepBack";
			this.tbSepBack.Size = new System.Drawing.Size(6, 46);
			// 
			// tbBack
			// 
			this.tbBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tbBack.Image = ((System.Drawing.Image)(resources.GetObject("tbBack.Image")));
			this.tbBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tbBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tbBack.Margin = new System.Windows.Forms.Padding(0);
			this.tbBack.Name = "tbBack";
			this.tbBack.Padding = new System.Windows.Forms.Padding(10, 12, 10, 12);
			this.tbBack.Size = new System.Drawing.Size(133, 46);
			this.tbBack.Text = "Другой ресурс";
			this.tbBack.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tbBack.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.tbBack.Click += new System.EventHandler(this.tbBack_Click);
			// 
			// topToolBarRes
			// 
			this.topToolBarRes.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.topToolBarRes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tbTopNext,
				this.toolStripSeparator5,
				this.tbInfoRes});
			this.topToolBarRes.Location = new System.Drawing.Point(0, 74);
			this.topToolBarRes.Name = "topToolBarRes";
			this.topToolBarRes.Size = new System.Drawing.Size(1015, 25);
			this.topToolBarRes.TabIndex = 13;
			this.topToolBarRes.Text = "toolStrip1";
			// 
			// tbTopNext
			// 
			this.tbTopNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbTopNext.Image = ((System.Drawing.Image)(resources.GetObject("tbTopNext.Image")));
			this.tbTopNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbTopNext.Name = "tbTopNext";
			this.tbTopNext.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.tbTopNext.Size = new System.Drawing.Size(30, 22);
			this.tbTopNext.Click += new System.EventHandler(this.tbNext_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// tbInfoRes
			// 
			this.tbInfoRes.AutoToolTip = false;
			this.tbInfoRes.Image = ((System.Drawing.Image)(resources.GetObject("tbInfoRes.Image")));
			this.tbInfoRes.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbInfoRes.Name = "tbInfoRes";
			this.tbInfoRes.Size = new System.Drawing.Size(181, 22);
			this.tbInfoRes.Text = "Информационные ресурсы";
			this.tbInfoRes.Click += new System.EventHandler(this.tbInfoRes_Click);
			// 
			// topToolBarModFind
			// 
			this.topToolBarModFind.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.topToolBarModFind.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripLabel1,
				this.tbTxtFind,
				this.tbDoFind,
				this.tbClearFind,
				this.tbFindHelp});
			this.topToolBarModFind.Location = new System.Drawing.Point(0, 49);
			this.topToolBarModFind.Name = "topToolBarModFind";
			this.topToolBarModFind.Size = new System.Drawing.Size(1015, 25);
			this.topToolBarModFind.TabIndex = 14;
			this.topToolBarModFind.TabStop = true;
			this.topToolBarModFind.Text = "toolStrip1";
			this.topToolBarModFind.Resize += new System.EventHandler(this.topToolBarModFind_Resize);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.toolStripLabel1.Size = new System.Drawing.Size(44, 22);
			this.toolStripLabel1.Text = "Найти:";
			// 
			// tbTxtFind
			// 
			this.tbTxtFind.AutoSize = false;
			this.tbTxtFind.Margin = new System.Windows.Forms.Padding(5, 0, 1, 0);
			this.tbTxtFind.Name = "tbTxtFind";
			this.tbTxtFind.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tbTxtFind.Size = new System.Drawing.Size(250, 25);
			this.tbTxtFind.TextChanged += new System.EventHandler(this.tbTxtFind_TextChanged);
			this.tbTxtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbTxtFind_KeyDown);
			// 
			// tbDoFind
			// 
			this.tbDoFind.AutoToolTip = false;
			this.tbDoFind.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tbDoFindMG,
				this.tbDoFindM,
				this.tbDoFindG});
			this.tbDoFind.Image = ((System.Drawing.Image)(resources.GetObject("tbDoFind.Image")));
			this.tbDoFind.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbDoFind.Name = "tbDoFind";
			this.tbDoFind.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tbDoFind.Size = new System.Drawing.Size(106, 22);
			this.tbDoFind.Text = " Искать (???)";
			this.tbDoFind.ButtonClick += new System.EventHandler(this.tbDoFind_ButtonClick);
			// 
			// tbDoFindMG
			// 
			this.tbDoFindMG.Name = "tbDoFindMG";
			this.tbDoFindMG.Size = new System.Drawing.Size(330, 22);
			this.tbDoFindMG.Text = "Искать название модуля или название группы";
			this.tbDoFindMG.Click += new System.EventHandler(this.tbDoFindMG_Click);
			// 
			// tbDoFindM
			// 
			this.tbDoFindM.Name = "tbDoFindM";
			this.tbDoFindM.Size = new System.Drawing.Size(330, 22);
			this.tbDoFindM.Text = "Искать только название модуля";
			this.tbDoFindM.Click += new System.EventHandler(this.tbDoFindM_Click);
			// 
			// tbDoFindG
			// 
			this.tbDoFindG.Name = "tbDoFindG";
			this.tbDoFindG.Size = new System.Drawing.Size(330, 22);
			this.tbDoFindG.Text = "Искать только название группы";
			this.tbDoFindG.Click += new System.EventHandler(this.tbDoFindG_Click);
			// 
			// tbClearFind
			// 
			this.tbClearFind.AutoToolTip = false;
			this.tbClearFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbClearFind.Image = ((System.Drawing.Image)(resources.GetObject("tbClearFind.Image")));
			this.tbClearFind.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbClearFind.Name = "tbClearFind";
			this.tbClearFind.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tbClearFind.Size = new System.Drawing.Size(23, 22);
			this.tbClearFind.ToolTipText = "Отменить фильтр поиска [F5]";
			this.tbClearFind.Click += new System.EventHandler(this.mnuRefresh_Click);
			// 
			// tbFindHelp
			// 
			this.tbFindHelp.IsLink = true;
			this.tbFindHelp.Name = "tbFindHelp";
			this.tbFindHelp.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tbFindHelp.Size = new System.Drawing.Size(104, 22);
			this.tbFindHelp.Text = "Как это работает?";
			this.tbFindHelp.Click += new System.EventHandler(this.tbFindHelp_Click);
			// 
			// openTWTReport
			// 
			this.openTWTReport.DefaultExt = "TWTReport";
			this.openTWTReport.Filter = "Отчеты ТВТ Shell (*.TWTReport)|*.TWTReport|Все файлы (*.*)|*.*";
			this.openTWTReport.Title = "Открыть файл отчета TWTReport";
			// 
			// mnuWebATS_address
			// 
			this.mnuWebATS_address.Name = "mnuWebATS_address";
			this.mnuWebATS_address.Size = new System.Drawing.Size(413, 22);
			this.mnuWebATS_address.Text = "Адрес этого ресурса WebATS...";
			this.mnuWebATS_address.Click += new System.EventHandler(this.mnuWebATS_address_Click);
			// 
			// viewInfoRes
			// 
			this.viewInfoRes.Location = new System.Drawing.Point(190, 195);
			this.viewInfoRes.Name = "viewInfoRes";
			this.viewInfoRes.Size = new System.Drawing.Size(244, 133);
			this.viewInfoRes.TabIndex = 6;
			this.viewInfoRes.Visible = false;
			this.viewInfoRes.SetStatusText += new CViewInfoRes.SetStatusTextD(this.viewInfoRes_SetStatusText);
			this.viewInfoRes.OkEnabledChanged += new CViewInfoRes.OkEnabledChangedD(this.viewInfoRes_OkEnabledChanged);
			this.viewInfoRes.DblClick += new CViewInfoRes.DblClickD(this.viewInfoRes_DblClick);
			this.viewInfoRes.AxPreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Ax_PreviewKeyDown);
			// 
			// viewModules
			// 
			this.viewModules.IndexMode = CViewModules.IndexMode_t.ModuleOrGroup;
			this.viewModules.Location = new System.Drawing.Point(99, 26);
			this.viewModules.Name = "viewModules";
			this.viewModules.ShowGroups = true;
			this.viewModules.ShowModIds = false;
			this.viewModules.ShowModNames = false;
			this.viewModules.Size = new System.Drawing.Size(260, 128);
			this.viewModules.TabIndex = 5;
			this.viewModules.Visible = false;
			this.viewModules.AxPreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Ax_PreviewKeyDown);
			this.viewModules.SetStatusText += new CViewModules.SetStatusTextD(this.viewModules_SetStatusText);
			this.viewModules.DblClick += new CViewModules.DblClickD(this.viewModules_DblClick);
			this.viewModules.UpdateCopyUI += new System.EventHandler(this.viewModules_UpdateCopyUI);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1015, 580);
			this.Controls.Add(this.viewPanel);
			this.Controls.Add(this.mainToolBar);
			this.Controls.Add(this.topToolBarRes);
			this.Controls.Add(this.topToolBarModFind);
			this.Controls.Add(this.topToolBarMod);
			this.Controls.Add(this.mainStatusBar);
			this.Controls.Add(this.mainMenu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(500, 350);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ТВТ Shell";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
			this.Shown += new System.EventHandler(this.frmMain_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
			this.mainMenu.ResumeLayout(false);
			this.mainMenu.PerformLayout();
			this.mainStatusBar.ResumeLayout(false);
			this.mainStatusBar.PerformLayout();
			this.viewPanel.ResumeLayout(false);
			this.topToolBarMod.ResumeLayout(false);
			this.topToolBarMod.PerformLayout();
			this.mainToolBar.ResumeLayout(false);
			this.mainToolBar.PerformLayout();
			this.topToolBarRes.ResumeLayout(false);
			this.topToolBarRes.PerformLayout();
			this.topToolBarModFind.ResumeLayout(false);
			this.topToolBarModFind.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
