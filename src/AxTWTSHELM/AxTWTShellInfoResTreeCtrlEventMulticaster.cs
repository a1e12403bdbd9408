/*
 * Receives the control's outgoing events and turns each one into a .NET event on the owning
 * AxTWTShellInfoResTreeCtrl. It does this by calling that wrapper's internal Raise methods, with
 * the wrapper itself as sender. For the two events whose value is passed by reference, the value
 * is wrapped in an argument object that handlers may change. The possibly changed value is then
 * written back, so the control sees the handlers' edits.
 */
using System;
using System.Runtime.InteropServices;

namespace AxTWTSHELM
{
	[
		ClassInterface(ClassInterfaceType.None)
	]
	public class AxTWTShellInfoResTreeCtrlEventMulticaster : 
        TWTShellEngine.Private.TWTSHELM.__TWTShellInfoResTreeCtrl
	{
		/// <summary>
		/// Owning wrapper; every event is forwarded to it.
		/// </summary>
		private AxTWTShellInfoResTreeCtrl parent;

		public  AxTWTShellInfoResTreeCtrlEventMulticaster(AxTWTShellInfoResTreeCtrl parent)
		{
			this.parent = parent;
		}

		public virtual void LastSelectionChanged(ref System.String lastSelection)
		{
			__TWTShellInfoResTreeCtrl_LastSelectionChangedEvent e =
                new __TWTShellInfoResTreeCtrl_LastSelectionChangedEvent(lastSelection);
            parent.RaiseOnLastSelectionChanged(parent, e);
			lastSelection = e.lastSelection;
		}

		public virtual void SetStatusText(ref System.String text)
		{
			__TWTShellInfoResTreeCtrl_SetStatusTextEvent e =
                new __TWTShellInfoResTreeCtrl_SetStatusTextEvent(text);
			parent.RaiseOnSetStatusText(parent, e);
			text = e.text;
		}

		public virtual void DblClick()
		{
			EventArgs e = new System.EventArgs();
			parent.RaiseOnDblClick(parent, e);
		}

        public virtual void OkEnabledChanged(bool ok)
        {
            __TWTShellInfoResTreeCtrl_OkEnabledChangedEvent e = new __TWTShellInfoResTreeCtrl_OkEnabledChangedEvent(ok);
            parent.RaiseOnOkEnabledChanged(parent, e);
        }
	}
}
