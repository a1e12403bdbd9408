// Stand-in for the legacy TWTSHELM module tree ActiveX control: shows the modules of a resource
// folder or of a WebATS table of contents, raises the events of __TWTShellModulesTreeCtrl and
// serves the TWTShellLib filter and scan interfaces.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TWTShellEngine.Private.TWTSHELM
{
    [Guid("077301d0-fad6-4c3a-b774-bb6a1de862a2")]
    public class TWTShellModulesTreeCtrl : UserControl, _TWTShellModulesTreeCtrl, TWTShellLib.IModulesTreeCtrl, TWTShellLib.IModulesTreeScan, AxHost.IConnectionPointContainer
    {
        private readonly LegacyTreeView m_Tree = new LegacyTreeView();
        private readonly List<__TWTShellModulesTreeCtrl> m_Sinks = new List<__TWTShellModulesTreeCtrl>();
        private readonly HashSet<string> m_Filter = new HashSet<string>(StringComparer.Ordinal);
        private readonly HashSet<string> m_Checked = new HashSet<string>(StringComparer.Ordinal);
        private ModulesTreeModulesMap m_Map = new ModulesTreeModulesMap();
        private List<ModuleItem> m_Items = new List<ModuleItem>();
        private List<ModuleItem> m_Files = new List<ModuleItem>();
        private string m_TOCXml;
        private string m_Name = string.Empty;
        private string m_Path = string.Empty;
        private bool m_ShowNames;
        private bool m_ShowIds;
        private bool m_NoTree;

        public TWTShellModulesTreeCtrl()
        {
            Controls.Add(m_Tree);
            m_Tree.AfterSelect += delegate { OnSelectionChanged(); };
            m_Tree.NodeMouseDoubleClick += delegate(object sender, TreeNodeMouseClickEventArgs e)
            {
                if (e.Node.Tag != null && !((ModuleItem)e.Node.Tag).IsGroup)
                    foreach (__TWTShellModulesTreeCtrl sink in m_Sinks.ToArray())
                        sink.ItemDblClick();
            };
        }

        void AxHost.IConnectionPointContainer.Advise(object sink)
        {
            m_Sinks.Add((__TWTShellModulesTreeCtrl)sink);
        }

        void AxHost.IConnectionPointContainer.Unadvise(object sink)
        {
            m_Sinks.Remove((__TWTShellModulesTreeCtrl)sink);
        }

        private ModuleItem Selected
        {
            get { return m_Tree.SelectedNode == null ? null : (ModuleItem)m_Tree.SelectedNode.Tag; }
        }

        public string LastSelectionInfo
        {
            get { return Selected == null ? string.Empty : Selected.SelectionInfo; }
        }

        public string SelItemFName
        {
            get { return Selected == null || Selected.IsGroup ? string.Empty : Selected.FileName; }
        }

        /// <summary>
        /// Flat list of modules instead of groups; takes effect at once.
        /// </summary>
        public bool LastNoTree
        {
            get { return m_NoTree; }
            set
            {
                m_NoTree = value;
                Build(LastSelectionInfo);
            }
        }

        public void FullScreen(ref bool fullScreen)
        {
            m_Tree.BorderStyle = fullScreen ? BorderStyle.None : BorderStyle.Fixed3D;
        }

        /// <summary>
        /// 1 and 2 switch module file names and ids in the captions (param1 non-zero: on), 4 gives
        /// the number of this control for TWTShellMinObj.Number2Unknown, 5 adds the WebATS
        /// resource text1 under the name text2 to the resource list.
        /// </summary>
        public int ExecuteLegacyUI(int cmd, int param1, int param2, string text1, string text2, ref string result)
        {
            switch (cmd)
            {
                case 1:
                    m_ShowNames = param1 != 0;
                    return 1;
                case 2:
                    m_ShowIds = param1 != 0;
                    return 1;
                case 4:
                    return TWTShellLib.TWTShellMinObj.Unknown2Number(this);
                case 5:
                    InfoResList.Add(text2, text1);
                    return 1;
            }
            return 0;
        }

        public void SetModulesMap(ModulesTreeModulesMap map)
        {
            m_Map = map;
        }

        /// <summary>
        /// From now on the tree shows this table of contents instead of a folder.
        /// </summary>
        public void SetTOCXml(string xml)
        {
            m_TOCXml = xml;
        }

        public void ScanTree(ref string name, ref string path, ref bool fastScan, ref bool noCheck, ref bool noIcons,
            ref string lastSelection, ref bool lastNoTree, ref bool updated, ref CTWTFastScanUpdateInfo updateInfo, ref string error)
        {
            foreach (__TWTShellModulesTreeCtrl sink in m_Sinks.ToArray())
                sink.BeforeRescan(ref lastSelection);

            m_Name = name;
            m_Path = path;
            m_NoTree = lastNoTree;
            ModuleItem root;
            try
            {
                root = m_TOCXml != null ? ModuleItem.FromTOC(m_TOCXml) : ModuleItem.ScanFolder(path, name);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                error = ex.Message;
                root = new ModuleItem { Caption = name, IsGroup = true };
            }

            m_Items = new List<ModuleItem>(root.All());
            m_Files = m_Items.FindAll(i => !i.IsGroup);
            m_Map.Clear();
            foreach (ModuleItem item in m_Files)
                m_Map.Add(item.SelectionInfo, item.Caption);

            Build(lastSelection);
            lastSelection = LastSelectionInfo;
            updated = true;

            foreach (__TWTShellModulesTreeCtrl sink in m_Sinks.ToArray())
                sink.Scan(path, m_Files.Count);
        }

        private string ItemText(ModuleItem item)
        {
            string text = item.Caption;
            if (!item.IsGroup && m_ShowIds && item.ModuleId > 0)
                text = "[" + item.ModuleId + "] " + text;
            if (!item.IsGroup && m_ShowNames)
                text = text + " (" + System.IO.Path.GetFileName(item.FileName) + ")";
            return text;
        }

        private bool IsShown(ModuleItem item)
        {
            if (!item.IsGroup)
                return m_Filter.Count == 0 || m_Filter.Contains(item.FileName);
            return item.Children.Exists(IsShown);
        }

        private TreeNode AddNode(TreeNodeCollection nodes, ModuleItem item)
        {
            TreeNode node = nodes.Add(ItemText(item));
            node.Tag = item;
            if (m_Checked.Contains(item.FileName))
                node.NodeFont = new Font(m_Tree.Font, FontStyle.Bold);
            return node;
        }

        private void AddChildren(TreeNode parent, ModuleItem group)
        {
            foreach (ModuleItem item in group.Children)
                if (IsShown(item))
                {
                    TreeNode node = AddNode(parent.Nodes, item);
                    if (item.IsGroup)
                        AddChildren(node, item);
                }
        }

        /// <summary>
        /// Builds the tree from the last scan, with the filter applied, and selects the item whose
        /// selection info is given (else the root).
        /// </summary>
        private void Build(string selection)
        {
            if (m_Items.Count == 0)
                return;
            m_Tree.BeginUpdate();
            m_Tree.Nodes.Clear();
            TreeNode root = AddNode(m_Tree.Nodes, m_Items[0]);
            if (m_NoTree)
            {
                List<ModuleItem> files = m_Files.FindAll(IsShown);
                files.Sort((a, b) => string.Compare(a.Caption, b.Caption, StringComparison.CurrentCultureIgnoreCase));
                foreach (ModuleItem item in files)
                    AddNode(root.Nodes, item);
            }
            else
                AddChildren(root, m_Items[0]);

            root.Expand();
            if (ExpandAllItemsBeforeBuild)
            {
                m_Tree.ExpandAll();
                ExpandAllItemsBeforeBuild = false;
            }
            m_Tree.EndUpdate();

            TreeNode select = Find(m_Tree.Nodes, selection) ?? root;
            if (m_Tree.SelectedNode == select)
                OnSelectionChanged();
            m_Tree.SelectedNode = select;
        }

        private static TreeNode Find(TreeNodeCollection nodes, string selection)
        {
            foreach (TreeNode node in nodes)
            {
                if (((ModuleItem)node.Tag).SelectionInfo == selection && selection.Length > 0)
                    return node;
                TreeNode found = Find(node.Nodes, selection);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void OnSelectionChanged()
        {
            ModuleItem item = Selected;
            if (item == null)
                return;
            bool module = !item.IsGroup;
            string text = module ? item.FileName : item.Caption;
            foreach (__TWTShellModulesTreeCtrl sink in m_Sinks.ToArray())
            {
                sink.SetStatusText(text);
                sink.SetStatusText2(text, module);
                sink.SetStatusText3(text, module, item.InfoBits);
                sink.SetStatusText4(text, module, item.InfoBits, module ? item.Group.ToString() : string.Empty, item.ModuleId);
            }
        }

        public void SetRootImg(ref bool cdrom)
        {
            if (m_Tree.Nodes.Count > 0)
                m_Tree.Nodes[0].ToolTipText = cdrom ? "CD" : m_Path;
        }

        public int GetStartFileNamePos()
        {
            return m_Files.Count > 0 ? 1 : 0;
        }

        /// <summary>
        /// Gives the module file at pos and moves pos on; pos becomes 0 after the last one.
        /// </summary>
        public string GetNextFileName(ref int pos)
        {
            string file = m_Files[pos - 1].FileName;
            pos = pos < m_Files.Count ? pos + 1 : 0;
            return file;
        }

        /// <summary>
        /// Starts the external scanner on the resource folder and scans again once it has ended.
        /// </summary>
        public void RunExternalTreeScanner(ref string program)
        {
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo(program, "\"" + m_Path + "\"") { UseShellExecute = false };
            process.EnableRaisingEvents = true;
            process.Exited += delegate
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    string name = m_Name, path = m_Path, selection = LastSelectionInfo, error = string.Empty;
                    bool noTree = m_NoTree, unusedFlag = false;
                    CTWTFastScanUpdateInfo info = null;
                    ScanTree(ref name, ref path, ref unusedFlag, ref unusedFlag, ref unusedFlag, ref selection, ref noTree, ref unusedFlag, ref info, ref error);
                }));
            };
            try
            {
                process.Start();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                MessageBox.Show(this, ex.Message, program, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void CheckFile(ref string fileName, ref bool check)
        {
            if (check)
                m_Checked.Add(fileName);
            else
                m_Checked.Remove(fileName);
            foreach (TreeNode node in AllNodes(m_Tree.Nodes))
                if (((ModuleItem)node.Tag).FileName == fileName && fileName.Length > 0)
                    node.NodeFont = check ? new Font(m_Tree.Font, FontStyle.Bold) : null;
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        public bool FileIsChecked(ref string fileName)
        {
            return m_Checked.Contains(fileName);
        }

        public bool FILTER_On
        {
            get { return m_Filter.Count > 0; }
        }

        public void FILTER_Clear()
        {
            m_Filter.Clear();
        }

        public void FILTER_Add(string fileName)
        {
            m_Filter.Add(fileName);
        }

        /// <summary>
        /// Expands every group on the next build only.
        /// </summary>
        public bool ExpandAllItemsBeforeBuild { get; set; }

        public int SCAN_GetRootItem()
        {
            return m_Items.Count > 0 ? 1 : 0;
        }

        public int SCAN_GetFirstChildItem(int item)
        {
            List<ModuleItem> children = m_Items[item - 1].Children;
            return children.Count > 0 ? m_Items.IndexOf(children[0]) + 1 : 0;
        }

        public int SCAN_GetNextSiblingItem(int item)
        {
            ModuleItem current = m_Items[item - 1];
            if (current.Parent == null)
                return 0;
            int i = current.Parent.Children.IndexOf(current) + 1;
            return i < current.Parent.Children.Count ? m_Items.IndexOf(current.Parent.Children[i]) + 1 : 0;
        }

        public void SCAN_GetItemInfo2(int item, ref string caption, ref bool isGroup, ref string fileName, out int itemData, out int moduleId)
        {
            ModuleItem current = m_Items[item - 1];
            caption = current.Caption;
            isGroup = current.IsGroup;
            fileName = current.FileName;
            itemData = item;
            moduleId = current.ModuleId;
        }
    }
}
