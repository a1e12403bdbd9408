/*
 * Implements the control's COM event interface. Each callback from the ActiveX control packs its
 * arguments into an event object and hands it to the owning wrapper's matching RaiseOn method,
 * which invokes whatever handlers are attached. The wrapper creates one instance in CreateSink and
 * registers it on its connection point, so these methods run only while that connection is live.
 * BeforeRescan is the only callback that returns data to the control.
 */
using System;
using System.Runtime.InteropServices;

namespace AxTWTSHELM
{
	/// <summary>
	/// Receives the module tree's COM events and raises them on the wrapper.
	/// </summary>
	[
		ClassInterface(ClassInterfaceType.None)
	]
	public class AxTWTShellModulesTreeCtrlEventMulticaster : 
        TWTShellEngine.Private.TWTSHELM.__TWTShellModulesTreeCtrl
	{
		/// <summary>
		/// This is the wrapper that created the sink. Every event is raised on it, and it is also
		/// passed as the sender.
		/// </summary>
		private AxTWTShellModulesTreeCtrl parent;

		public  AxTWTShellModulesTreeCtrlEventMulticaster(AxTWTShellModulesTreeCtrl parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// The selection the handlers leave in e is written back through ref to the control.
		/// </summary>
		public virtual void BeforeRescan(ref System.String lastSelection)
		{
			__TWTShellModulesTreeCtrl_BeforeRescanEvent e =
                new __TWTShellModulesTreeCtrl_BeforeRescanEvent(lastSelection);
			parent.RaiseOnBeforeRescan(parent, e);
			// With no handler attached, RaiseOnBeforeRescan does nothing and e.lastSelection still
			// holds the value passed in, so the control gets back exactly what it sent.
			lastSelection = e.lastSelection;
		}

		public virtual void Scan(System.String path, int modules)
		{
			__TWTShellModulesTreeCtrl_ScanEvent e = new __TWTShellModulesTreeCtrl_ScanEvent(path, modules);
			parent.RaiseOnScan(parent, e);
		}

		public virtual void SetStatusText(System.String text)
		{
			__TWTShellModulesTreeCtrl_SetStatusTextEvent e = new __TWTShellModulesTreeCtrl_SetStatusTextEvent(text);
			parent.RaiseOnSetStatusText(parent, e);
		}

		public virtual void SetStatusText2(System.String text, bool enableNext)
		{
			__TWTShellModulesTreeCtrl_SetStatusText2Event e = new __TWTShellModulesTreeCtrl_SetStatusText2Event(text, enableNext);
			parent.RaiseOnSetStatusText2(parent, e);
		}

		public virtual void SetStatusText3(System.String text, bool enableNext, int infoBits)
		{
			__TWTShellModulesTreeCtrl_SetStatusText3Event e = new __TWTShellModulesTreeCtrl_SetStatusText3Event(text, enableNext, infoBits);
			parent.RaiseOnSetStatusText3(parent, e);
		}

		public virtual void SetStatusText4(System.String text, bool enableNext, int infoBits, System.String n_group, int moduleId)
		{
			__TWTShellModulesTreeCtrl_SetStatusText4Event e = new __TWTShellModulesTreeCtrl_SetStatusText4Event(text, enableNext, infoBits, n_group, moduleId);
			parent.RaiseOnSetStatusText4(parent, e);
		}

		public virtual void ItemDblClick()
		{
			// ItemDblClick carries no data, so an empty EventArgs is passed and handlers use the
			// plain EventHandler type.
			EventArgs e = new System.EventArgs();
			parent.RaiseOnItemDblClick(parent, e);
		}
	}
}
