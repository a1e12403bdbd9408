/*
 * Hosts an ActiveX modules tree control, scans an info resource into it and forwards the control's
 * events. It also builds an in-memory Lucene index of the tree and keeps a set of files selected
 * for copying. The constructor reaches the tree's COM interfaces through legacy command 4 and
 * Number2Unknown, and BuildIndex walks those interfaces. Each status event caches the current
 * module, group and info bits, which ModuleToRun, ModuleToCopy and InfoBits then return. Selecting
 * and copying pass an admin-password check, and a success is remembered until OnCancelModulesView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxTWTSHELM;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using TWTShell_EXE.Properties;
using TWTShell_EXE.LuceneSearch;
using TWTShellEngine;
using TWTShellEngine.Private;
using TWTShellEngine.Private.DB;
using TWTShellEngine.Private.TWTSHELM;
using TWTShellEngine.Private.WebATS;
using TWTShellEngine.TWTMsgBox.AdminPassword;
using TWTShellLib;

namespace TWTShell_EXE
{
	internal class CViewModules : UserControl
	{
		public ModulesTreeModulesMap ModulesMap { get; private set; }
		public CViewModules()
		{
			this.InitializeComponent();
			bool fullScreen = true;
			this.axTWTShellModulesTreeCtrl1.FullScreen(ref fullScreen);
			string result = null;
			// Command 4 returns a number that Number2Unknown turns into the tree's COM object.
			// That one object is then cast to both the control and the scan interfaces.
			int treeCtrlNumber = this.axTWTShellModulesTreeCtrl1.ExecuteLegacyUI(4, 0, 0, string.Empty, string.Empty, ref result);
			TWTShellLib.ITWTShellMinObjAndEvSrc minObj = new TWTShellLib.TWTShellMinObj();
			this.m_TreeCtrl = (TWTShellLib.IModulesTreeCtrl)minObj.Number2Unknown(treeCtrlNumber);
			this.m_TreeScan = (TWTShellLib.IModulesTreeScan)this.m_TreeCtrl;
			this.ModulesMap = new ModulesTreeModulesMap();
			this.axTWTShellModulesTreeCtrl1.SetModulesMap(this.ModulesMap);
		}

		public TWTShellLib.IModulesTreeCtrl TreeCtrl
		{
			get
			{
				return this.m_TreeCtrl;
			}
		}

		public void SaveWebATSInfoRes(string url)
		{
			string result = null;
			this.axTWTShellModulesTreeCtrl1.ExecuteLegacyUI(5, 0, 0, url, WebAtsTOC.Instance.Name, ref result);
		}

		private void SetModulesMapResourceName(string name, string path)
		{
			// The names are trimmed and compared without regard to case. Name "Disk" with path
			// "disk " gives "Disk", while name "Disk" with path "D:\X" gives "Disk [D:\X]".
			if (string.IsNullOrEmpty(path) || string.Compare(name.Trim(), path.Trim(), true) == 0)
			{
				this.ModulesMap.SetResourceName(name.Trim());
			}
			else
			{
				this.ModulesMap.SetResourceName(name.Trim() + " [" + path.Trim() + "]");
			}
		}

		private bool IsWebAtsTOC
		{
			get
			{
				return WebAtsTOC.Instance != null;
			}
		}
		public void Scan(string name, string path, bool cdrom)
		{
			// For a web TOC, the URL replaces the name, the path is emptied and cdrom is cleared.
			// The TOC XML is handed to the control before ScanTree runs.
			if (this.IsWebAtsTOC)
			{
				name = WebAtsTOC.Instance.Url;
				path = string.Empty;
				cdrom = false;
				this.axTWTShellModulesTreeCtrl1.SetTOCXml(WebAtsTOC.Instance.XML);
			}
			this.SetModulesMapResourceName(name, path);
			this.m_Path = path;
			// Reads ShowModNamesInStatusBar from infores.ini in the resource folder, passing true
			// as StringToBool's second argument. With an empty path, the file name is just
			// "\infores.ini".
			this.m_ShowModNamesInStatusBar = TWTShellMinObject.StringToBool(TWTShellMinObject.GetIniSetting(path + "\\infores.ini", "infores", "ShowModNamesInStatusBar"), true);
			bool unusedFlag = false;
			string result = string.Empty;
			CTWTFastScanUpdateInfo updateInfo = null;
			// Commands 1 and 2 send the name and id display flags as -1 for true and 0 for false.
			this.axTWTShellModulesTreeCtrl1.ExecuteLegacyUI(1, this.m_ShowModNames ? -1 : 0, 0, string.Empty, string.Empty, ref result);
			this.axTWTShellModulesTreeCtrl1.ExecuteLegacyUI(2, this.m_ShowModIds ? -1 : 0, 0, string.Empty, string.Empty, ref result);
			Program.TWTShellHost.m_LegacyUI.SetShowModNamesFlag(this.m_ShowModNames);
			// The last selection and the no-tree flag are passed by reference, so ScanTree can
			// read and update them.
			this.axTWTShellModulesTreeCtrl1.ScanTree(ref name, ref path, ref unusedFlag, ref unusedFlag, ref unusedFlag, ref this.m_LastSelection, ref this.m_LastNoTree, ref unusedFlag, ref updateInfo, ref result);
			this.axTWTShellModulesTreeCtrl1.SetRootImg(ref cdrom);
			// After a rescan, check marks are set again in the control for each listed file that
			// is still in the copy set.
			if (this.AnyModuleSelectedForCopy)
			{
				int pos = this.axTWTShellModulesTreeCtrl1.GetStartFileNamePos();
				// GetNextFileName advances pos; a returned position of 0 ends the walk.
				while (pos != 0)
				{
					string nextFileName = this.axTWTShellModulesTreeCtrl1.GetNextFileName(ref pos);
					if (this.m_SelectedFilesForCopy.ContainsKey(nextFileName))
					{
						this.SelectFileForCopy(nextFileName, true);
					}
				}
			}
		}

		public void Scan(CViewInfoRes viewInfoRes)
		{
			CViewInfoRes.InfoRes_t infoRes = default(CViewInfoRes.InfoRes_t);
			viewInfoRes.GetCurrentInfoRes(ref infoRes);
			this.Scan(infoRes.name, infoRes.path, infoRes.cdroom);
		}

		public event PreviewKeyDownEventHandler AxPreviewKeyDown;
		private void axTWTShellModulesTreeCtrl1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (this.AxPreviewKeyDown != null)
			{
				this.AxPreviewKeyDown(sender, e);
			}
		}

		public event CViewModules.SetStatusTextD SetStatusText;
		private void axTWTShellModulesTreeCtrl1_SetStatusText4(object sender, __TWTShellModulesTreeCtrl_SetStatusText4Event e)
		{
			// Every status event refreshes the cached selection, group and info bits. enableNext
			// decides whether a module is current.
			this.m_LastSelection = this.axTWTShellModulesTreeCtrl1.LastSelectionInfo;
			this.m_ngroup = e.n_group;
			this.m_InfoBits = e.infoBits;
			if (e.enableNext)
			{
				this.m_Module = e.text;
				if (this.IsWebAtsTOC)
				{
					// Module paths from a web TOC are lowercased.
					this.m_Module = this.m_Module.ToLower();
				}
				this.m_ModuleId = e.moduleId;
				if (this.SetStatusText != null)
				{
					if (this.m_ShowModNamesInStatusBar)
					{
						this.SetStatusText(Path.GetFileName(this.m_Module), true, e.infoBits, e.moduleId);
					}
					else
					{
						// When status-bar names are off, GetFileName of an empty string yields
						// empty text, so only the bits and id are reported.
						this.SetStatusText(Path.GetFileName(string.Empty), true, e.infoBits, e.moduleId);
					}
				}
			}
			else
			{
				// With no module current, the cached values return to their field defaults, so
				// ModuleToRun yields "|".
				this.m_Module = string.Empty;
				this.m_ModuleId = -1;
				this.m_ngroup = string.Empty;
				this.m_InfoBits = 0;
				if (this.SetStatusText != null)
				{
					this.SetStatusText(e.text, false, e.infoBits, e.moduleId);
				}
			}
		}

		public event CViewModules.DblClickD DblClick;
		private void axTWTShellModulesTreeCtrl1_ItemDblClick(object sender, EventArgs e)
		{
			if (this.DblClick != null)
			{
				this.DblClick();
			}
		}

		public bool ShowGroups
		{
			get
			{
				return !this.axTWTShellModulesTreeCtrl1.LastNoTree();
			}
			set
			{
				// The control stores the inverse flag: showing groups means LastNoTree is false.
				this.m_LastNoTree = !value;
				this.axTWTShellModulesTreeCtrl1.LastNoTree(ref this.m_LastNoTree);
			}
		}
		public bool ShowModNames
		{
			get
			{
				return this.m_ShowModNames;
			}
			set
			{
				this.m_ShowModNames = value;
			}
		}

		public bool ShowModIds
		{
			get
			{
				return this.m_ShowModIds;
			}
			set
			{
				this.m_ShowModIds = value;
			}
		}

		public string LastSelectionInfo
		{
			get
			{
				return this.axTWTShellModulesTreeCtrl1.LastSelectionInfo;
			}
		}
		public string ModuleToRun
		{
			get
			{
				// Joins the module and the group with a pipe. Module "a\b.htm" in group "G1" gives
				// "a\b.htm|G1".
				return string.Format("{0}|{1}", this.m_Module, this.m_ngroup);
			}
		}

		public string ModuleToCopy
		{
			get
			{
				return this.m_Module;
			}
		}
		public int InfoBits
		{
			get
			{
				return this.m_InfoBits;
			}
		}
		public void RunExternalTreeScanner(string param)
		{
			this.axTWTShellModulesTreeCtrl1.RunExternalTreeScanner(ref param);
		}
		private void IdxProcessItem(string Caption, string file, int moduleId, IndexWriter writer)
		{
			Document document = new Document();
			if (moduleId > 0)
			{
				// A positive id is prepended under two spellings, so both become searchable
				// tokens. Id 7 with caption "Sum" gives "ид7 id7 Sum". Ids of 0 or less add
				// nothing.
				Caption = string.Format("ид{0} id{0} {1}", moduleId, Caption);
			}
			// The file path is stored for retrieval but not indexed. The caption is indexed but
			// not stored.
			document.Add(new Field(c_IdxFileFiled, file, Field.Store.YES, Field.Index.NO));
			document.Add(new Field(c_IdxCaptionFiled, Caption, Field.Store.NO, Field.Index.TOKENIZED));
			// The key is "m" plus the name of the file's parent folder without extension, in
			// lowercase. "C:\Mods\Calc\x.htm" gives "mcalc".
			string moduleKey = c_IdxModuleFiled + Path.GetFileNameWithoutExtension(Path.GetDirectoryName(file));
			moduleKey = moduleKey.ToLower();
			document.Add(new Field(c_IdxModuleFiled, moduleKey, Field.Store.YES, Field.Index.TOKENIZED));
			writer.AddDocument(document);
		}

		private void IdxScanGroup(int group, string GroupsCaption, IndexWriter writer)
		{
			string caption = null;
			bool isGroup = false;
			string fileName = null;
			int itemData;
			int moduleId;
			// Walks the children through first-child and next-sibling links until 0 is returned,
			// recursing into groups with the text built here as their prefix.
			int item = this.m_TreeScan.SCAN_GetFirstChildItem(group);
			while (item != 0)
			{
				this.m_TreeScan.SCAN_GetItemInfo2(item, ref caption, ref isGroup, ref fileName, out itemData, out moduleId);
				string text = string.Empty;
				// ModuleOrGroup prefixes each caption with its group path. OnlyGroup builds that
				// path from group captions only, so a module gets just its groups' text.
				// OnlyModule indexes a module by its own caption and hands empty text down to
				// subgroups.
				if (this.m_IndexMode != CViewModules.IndexMode_t.OnlyModule)
				{
					if (this.m_IndexMode != CViewModules.IndexMode_t.OnlyGroup)
					{
						text = string.Format("{0} {1}", GroupsCaption, caption);
					}
					else
					{
						if (isGroup)
						{
							text = string.Format("{0} {1}", GroupsCaption, caption);
						}
						else
						{
							text = GroupsCaption;
						}
					}
				}
				else
				{
					if (!isGroup)
					{
						text = caption;
					}
				}
				if (isGroup)
				{
					this.IdxScanGroup(item, text, writer);
				}
				else
				{
					this.IdxProcessItem(text, fileName, moduleId, writer);
				}
				item = this.m_TreeScan.SCAN_GetNextSiblingItem(item);
			}
		}

		public CViewModules.IndexMode_t IndexMode
		{
			get
			{
				return this.m_IndexMode;
			}
			set
			{
				this.m_IndexMode = value;
			}
		}

		public IndexSearcher BuildIndex()
		{
			try
			{
				int rootItem = this.m_TreeScan.SCAN_GetRootItem();
				RAMDirectory directory = new RAMDirectory();
				// The true argument makes the writer create a new index in the fresh RAMDirectory.
				IndexWriter indexWriter = new IndexWriter(directory, CViewModules.m_Analyzer, true);
				this.IdxScanGroup(rootItem, string.Empty, indexWriter);
				indexWriter.Optimize();
				indexWriter.Close();
				// Closing this searcher also closes the RAM directory it owns.
				return new CViewModules.IndexSearcherEx(directory);
			}
			catch (Exception exception)
			{
				// On any failure, the exception is logged and null is returned, so callers must
				// handle a missing searcher.
				LogManager.LogException(exception);
			}
			return null;
		}

		public bool AnyModuleSelectedForCopy
		{
			get
			{
				return this.m_SelectedFilesForCopy.Count > 0;
			}
		}

		public event EventHandler UpdateCopyUI;
		private void FireUpdateCopyUI()
		{
			if (this.UpdateCopyUI != null)
			{
				this.UpdateCopyUI(this, EventArgs.Empty);
			}
		}

		private void SelectFileForCopy(string fname, bool check)
		{
			string fname2 = fname;
			bool checkState = check;
			// The control's check mark is updated first, then the dictionary. The dictionary is
			// keyed by file name, so each file is held only once.
			this.axTWTShellModulesTreeCtrl1.CheckFile(ref fname2, ref checkState);
			if (check)
			{
				if (!this.m_SelectedFilesForCopy.ContainsKey(fname))
				{
					this.m_SelectedFilesForCopy.Add(fname, fname);
				}
			}
			else
			{
				this.m_SelectedFilesForCopy.Remove(fname);
			}
		}

		private bool CheckCopyAdminPassword()
		{
			// Global admin mode or an earlier successful password skips the prompt. A success is
			// remembered until OnCancelModulesView resets it.
			if (Program.TWTShellHost.m_LegacyUI.GlobalAdminMode || this.m_CopyAdminPasswordOk)
			{
				return true;
			}
			if (!Program.TWTShellHost.m_LegacyUI.CheckPasswordEx(AdminPassword.AskPasswordFlags.afDefault, "twtch://local/twtshell/SYSTEM/QueryPassword/ModCopy/msg.htm", this.Handle))
			{
				return false;
			}
			this.m_CopyAdminPasswordOk = true;
			return true;
		}

		public void SelectForCopy()
		{
			if (this.CheckCopyAdminPassword())
			{
				string selItemFName = this.axTWTShellModulesTreeCtrl1.SelItemFName;
				// Toggles the selected item: a checked file is unchecked and dropped, and an
				// unchecked one is checked and added.
				bool check = !this.axTWTShellModulesTreeCtrl1.FileIsChecked(ref selItemFName);
				this.SelectFileForCopy(selItemFName, check);
				this.FireUpdateCopyUI();
			}
		}

		public void SelectAllForCopy(bool select)
		{
			// Clearing needs no password, but selecting everything does.
			if (!select || this.CheckCopyAdminPassword())
			{
				int pos = this.axTWTShellModulesTreeCtrl1.GetStartFileNamePos();
				while (pos != 0)
				{
					string next = this.axTWTShellModulesTreeCtrl1.GetNextFileName(ref pos);
					this.SelectFileForCopy(next, select);
				}
				if (!select)
				{
					// Clear also drops selected files that the current tree listing no longer
					// yields.
					this.m_SelectedFilesForCopy.Clear();
				}
				this.FireUpdateCopyUI();
			}
		}

		public bool CanCancelModulesView(IWin32Window owner)
		{
			// Asks only when files are selected. Answering No keeps the view open.
			return this.m_SelectedFilesForCopy.Count == 0 || MessageBox.Show(owner, TWTShell_EXE.Properties.Resources.AskCancelSelForCopy, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes;
		}

		public void OnCancelModulesView()
		{
			this.SelectAllForCopy(false);
			this.m_CopyAdminPasswordOk = false;
		}

		public void DoModuleCopy()
		{
			if (this.CheckCopyAdminPassword())
			{
				// With nothing selected, only the current module is copied. Otherwise every
				// selected file is queued between BeginModuleCopyEx and RunModuleCopyEx, which
				// also gets the resource path.
				if (this.m_SelectedFilesForCopy.Count == 0)
				{
					Program.TWTShellHost.m_LegacyUI.RunModuleCopy(this.ModuleToCopy, this.Handle.ToInt32());
				}
				else
				{
					Program.TWTShellHost.m_LegacyUI.BeginModuleCopyEx();
					foreach (string text in this.m_SelectedFilesForCopy.Keys)
					{
						Program.TWTShellHost.m_LegacyUI.AddModuleToCopyEx(text);
					}
					Program.TWTShellHost.m_LegacyUI.RunModuleCopyEx(this.m_Path, this.Handle.ToInt32());
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CViewModules));
			this.axTWTShellModulesTreeCtrl1 = new AxTWTShellModulesTreeCtrl();
			((ISupportInitialize)this.axTWTShellModulesTreeCtrl1).BeginInit();
			this.SuspendLayout();
			this.axTWTShellModulesTreeCtrl1.Dock = DockStyle.Fill;
			this.axTWTShellModulesTreeCtrl1.Enabled = true;
			this.axTWTShellModulesTreeCtrl1.Location = new Point(0, 0);
			this.axTWTShellModulesTreeCtrl1.Margin = new Padding(0);
			this.axTWTShellModulesTreeCtrl1.Name = "axTWTShellModulesTreeCtrl1";
			this.axTWTShellModulesTreeCtrl1.OcxState = (AxHost.State)resources.GetObject("axTWTShellModulesTreeCtrl1.OcxState");
			this.axTWTShellModulesTreeCtrl1.Size = new Size(564, 383);
			this.axTWTShellModulesTreeCtrl1.TabIndex = 0;
			this.axTWTShellModulesTreeCtrl1.SetStatusText4 += new __TWTShellModulesTreeCtrl_SetStatusText4EventHandler(this.axTWTShellModulesTreeCtrl1_SetStatusText4);
			this.axTWTShellModulesTreeCtrl1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.axTWTShellModulesTreeCtrl1_PreviewKeyDown);
			this.axTWTShellModulesTreeCtrl1.ItemDblClick += new EventHandler(this.axTWTShellModulesTreeCtrl1_ItemDblClick);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.axTWTShellModulesTreeCtrl1);
			this.Name = "CViewModules";
			this.Size = new Size(564, 383);
			((ISupportInitialize)this.axTWTShellModulesTreeCtrl1).EndInit();
			this.ResumeLayout(false);
		}

		public delegate void DblClickD();
		public delegate void SetStatusTextD(string text, bool enableNext, int infoBits, int ModuleId);

		private class IndexSearcherEx : IndexSearcher
		{
			private Lucene.Net.Store.Directory _dir;
			public IndexSearcherEx(Lucene.Net.Store.Directory dir) : base(dir)
			{
				this._dir = dir;
			}

			public override void Close()
			{
				// The null check makes a second Close do nothing.
				if (this._dir != null)
				{
					base.Close();
					this._dir.Close();
					this._dir = null;
				}
			}
		}
		public const string c_IdxFileFiled = "f";
		public const string c_IdxCaptionFiled = "c";
		public const string c_IdxModuleFiled = "m";
		/// <summary>
		/// One analyzer instance is shared by every CViewModules and used by BuildIndex's writer.
		/// </summary>
		public static readonly Analyzer m_Analyzer = new ModTreeAnalyzer();

		private string m_LastSelection = string.Empty;
		private bool m_LastNoTree;
		private string m_ngroup = string.Empty;
		private string m_Module = string.Empty;
		private string m_Path = string.Empty;
		private int m_ModuleId = -1;
		private int m_InfoBits;
		private bool m_ShowModNames;
		private bool m_ShowModIds;
		private CViewModules.IndexMode_t m_IndexMode;
		private bool m_ShowModNamesInStatusBar = true;
		/// <summary>
		/// Used as a set of file names: each key and its value are the same name.
		/// </summary>
		private Dictionary<string, string> m_SelectedFilesForCopy = new Dictionary<string, string>();
		private bool m_CopyAdminPasswordOk;
		private TWTShellLib.IModulesTreeCtrl m_TreeCtrl;
		private TWTShellLib.IModulesTreeScan m_TreeScan;
		private IContainer components;
		private AxTWTShellModulesTreeCtrl axTWTShellModulesTreeCtrl1;
		public enum IndexMode_t
		{
			ModuleOrGroup,
			OnlyModule,
			OnlyGroup
		}
	}
}
