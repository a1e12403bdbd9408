// Stand-in for the legacy TWTSHELM resource tree ActiveX control: lists the information resources
// and raises the events of __TWTShellInfoResTreeCtrl.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TWTShellEngine.Private.TWTSHELM
{
    [Guid("012cae4e-619f-4515-a715-8b0e7d769ba1")]
    public class TWTShellInfoResTreeCtrl : UserControl, _TWTShellInfoResTreeCtrl, AxHost.IConnectionPointContainer
    {
        private readonly LegacyTreeView m_Tree = new LegacyTreeView();
        private readonly List<__TWTShellInfoResTreeCtrl> m_Sinks = new List<__TWTShellInfoResTreeCtrl>();
        private bool m_OkEnabled;

        public TWTShellInfoResTreeCtrl()
        {
            Controls.Add(m_Tree);
            m_Tree.ShowRootLines = false;
            m_Tree.AfterSelect += delegate { OnSelectionChanged(); };
            m_Tree.NodeMouseDoubleClick += delegate { foreach (__TWTShellInfoResTreeCtrl sink in m_Sinks.ToArray()) sink.DblClick(); };
        }

        void AxHost.IConnectionPointContainer.Advise(object sink)
        {
            m_Sinks.Add((__TWTShellInfoResTreeCtrl)sink);
        }

        void AxHost.IConnectionPointContainer.Unadvise(object sink)
        {
            m_Sinks.Remove((__TWTShellInfoResTreeCtrl)sink);
        }

        public bool EnableWrongFolders { get; set; }

        public bool OkEnabled
        {
            get { return m_OkEnabled; }
            set
            {
                m_OkEnabled = value;
                foreach (__TWTShellInfoResTreeCtrl sink in m_Sinks.ToArray())
                    sink.OkEnabledChanged(value);
            }
        }

        private InfoRes Current
        {
            get { return m_Tree.SelectedNode == null ? null : (InfoRes)m_Tree.SelectedNode.Tag; }
        }

        /// <summary>
        /// Lists the resources again and selects the one named lastSelection, else the first.
        /// </summary>
        public void Scan(ref string lastSelection)
        {
            // Clearing the nodes moves the selection, and the events it raises may change the
            // caller's variable behind lastSelection, so the wanted name is read first.
            string wanted = InfoResList.NewExternal ?? lastSelection;
            InfoResList.NewExternal = null;
            m_Tree.BeginUpdate();
            m_Tree.Nodes.Clear();
            TreeNode select = null;
            foreach (InfoRes res in InfoResList.Load())
            {
                TreeNode node = m_Tree.Nodes.Add(res.Name);
                node.Tag = res;
                if (!res.Exists)
                    node.ForeColor = System.Drawing.SystemColors.GrayText;
                if (select == null || res.Name == wanted)
                    select = node;
            }
            m_Tree.EndUpdate();
            m_Tree.SelectedNode = select;
            OnSelectionChanged();
            if (Current != null)
                lastSelection = Current.Name;
        }

        private void OnSelectionChanged()
        {
            InfoRes res = Current;
            string selection = res == null ? string.Empty : res.Name;
            string text = res == null ? string.Empty : res.Path;
            foreach (__TWTShellInfoResTreeCtrl sink in m_Sinks.ToArray())
            {
                sink.LastSelectionChanged(ref selection);
                sink.SetStatusText(ref text);
            }
            OkEnabled = res != null && res.Exists;
        }

        public object CheckCurrentInfoRes()
        {
            return Current != null && Current.Exists;
        }

        public bool GetCurrentInfoRes(ref string name, ref string path, ref bool cdrom)
        {
            InfoRes res = Current;
            if (res == null)
                return false;
            name = res.Name;
            path = res.Path;
            cdrom = res.CDVersion > 0;
            return true;
        }
    }
}
