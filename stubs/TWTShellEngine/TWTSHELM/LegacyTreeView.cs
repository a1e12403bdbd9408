// Part of the stand-in for the legacy TWTSHELM controls: the tree window inside them.
using System.Windows.Forms;

namespace TWTShellEngine.Private.TWTSHELM
{
    /// <summary>
    /// Like the window of an ActiveX control, it keeps its keys from the form's key preview; the
    /// host (AxHost) hands them on through PreviewKeyDown instead.
    /// </summary>
    internal class LegacyTreeView : TreeView
    {
        internal LegacyTreeView()
        {
            Dock = DockStyle.Fill;
            HideSelection = false;
        }

        /// <summary>
        /// After a modal window Mono may still count the tree as focused and then ignore its
        /// Focus(), so keys go nowhere; focusing the host first makes a click take the focus.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused && Parent != null)
                Parent.Focus();
            base.OnMouseDown(e);
        }

        protected override bool ProcessKeyMessage(ref Message m)
        {
            return ProcessKeyEventArgs(ref m);
        }
    }
}
