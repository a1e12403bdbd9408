/*
 * Hosts the module tree ActiveX control in a Windows Forms form and exposes its properties and
 * methods as .NET members. AxHost drives the life cycle: AttachInterfaces casts the created
 * control to the interface kept in ocx, CreateSink connects an event multicaster to the control's
 * event interface, and DetachSink later cuts that connection. Each member checks ocx and then
 * forwards the call unchanged, ref arguments included. Events flow the other way: the multicaster
 * calls the internal RaiseOn methods, which invoke the public events declared here.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxTWTSHELM
{
	/// <summary>
	/// ActiveX wrapper for the module tree. Every member goes through ocx, which stays null until
	/// AttachInterfaces succeeds, so any call made before then throws InvalidActiveXStateException.
	/// </summary>
	[DefaultEvent("SetStatusText4")]
	[DesignTimeVisible(true)]
	[AxHost.Clsid("{077301d0-fad6-4c3a-b774-bb6a1de862a2}")]
	public class AxTWTShellModulesTreeCtrl : AxHost
	{
		/// <summary>
		/// If the cast in AttachInterfaces throws, the exception is swallowed and this field keeps
		/// its null value. The wrapper then acts as if no control were attached.
		/// </summary>
		private TWTShellEngine.Private.TWTSHELM._TWTShellModulesTreeCtrl ocx = null;

		/// <summary>
		/// This is the sink built in CreateSink, and it calls back into this wrapper's RaiseOn
		/// methods.
		/// </summary>
		private AxTWTShellModulesTreeCtrlEventMulticaster eventMulticaster;

		/// <summary>
		/// Holds the advise connection made in CreateSink. DetachSink disconnects through it.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// The base constructor receives the control's class id, which AxHost uses to create the
		/// control.
		/// </summary>
		public AxTWTShellModulesTreeCtrl() : 
			base("077301d0-fad6-4c3a-b774-bb6a1de862a2")
		{
		}

		/// <summary>
		/// Hidden from designer serialization, since the getter throws whenever ocx is null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string LastSelectionInfo
		{
			get
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException ("LastSelectionInfo", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.LastSelectionInfo;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string SelItemFName
		{
			get
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException ("SelItemFName", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.SelItemFName;
			}
		}

		/// <summary>
		/// Reads the control's LastNoTree property. The ref overload below writes it.
		/// </summary>
		public virtual bool LastNoTree()
		{
			// The failure is reported as MethodInvoke, not PropertyGet, because the wrapper
			// exposes this property as a pair of methods.
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("LastNoTree",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.LastNoTree;
		}

		public virtual void LastNoTree(ref bool param0)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("LastNoTree",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			// param0 is only read here; nothing is written back to it.
			ocx.LastNoTree = param0;
		}

		public virtual void FullScreen(ref bool fullScreen)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("FullScreen",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			// Passed by ref, so any value the control writes back reaches the caller.
			ocx.FullScreen(ref fullScreen);
		}

		public virtual int ExecuteLegacyUI(int cmd, int param1, int param2, string text1, string text2, ref string result)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("ExecuteLegacyUI",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			// result goes through by ref. The return value is whatever the control's command
			// returns, unchanged.
			int ret = ocx.ExecuteLegacyUI(cmd, param1, param2, text1, text2, ref result);
			return ret;
		}

		public virtual void SetModulesMap(TWTShellEngine.Private.TWTSHELM.ModulesTreeModulesMap map)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("SetModulesMap",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.SetModulesMap(map);
		}

		public virtual void SetTOCXml(string xml)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("SetTOCXml",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.SetTOCXml(xml);
		}

		/// <summary>
		/// All ten arguments go straight through by ref, so whatever the control writes to any of
		/// them, updated, updateInfo and error included, is seen by the caller. The wrapper
		/// inspects none of them.
		/// </summary>
		public virtual void ScanTree(ref string name, ref string path, ref bool fastScan, ref bool noCheck, ref bool noIcons, ref string lastSelection, ref bool lastNoTree, ref bool updated, ref TWTShellEngine.Private.TWTSHELM.CTWTFastScanUpdateInfo updateInfo, ref string error)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("ScanTree",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.ScanTree(ref name, ref path, ref fastScan, ref noCheck, ref noIcons, ref lastSelection, ref lastNoTree, ref updated, ref updateInfo, ref error);
		}

		public virtual void SetRootImg(ref bool cdrom)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("SetRootImg",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.SetRootImg(ref cdrom);
		}

		/// <summary>
		/// GetNextFileName takes its position by ref. A caller can start from this value and pass
		/// the same variable to each call, carrying along whatever the control writes into it.
		/// </summary>
		public virtual int GetStartFileNamePos()
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetStartFileNamePos",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			int ret = ocx.GetStartFileNamePos();
			return ret;
		}

		public virtual string GetNextFileName(ref int pos)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetNextFileName",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			string ret = ocx.GetNextFileName(ref pos);
			return ret;
		}

		public virtual void RunExternalTreeScanner(ref string program)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("RunExternalTreeScanner",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.RunExternalTreeScanner(ref program);
		}

		public virtual void CheckFile(ref string fileName, ref bool check)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("CheckFile",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.CheckFile(ref fileName, ref check);
		}

		public virtual bool FileIsChecked(ref string fileName)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("FileIsChecked",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret = ocx.FileIsChecked(ref fileName);
			return ret;
		}

		/// <summary>
		/// These events are raised only through the RaiseOn methods below, which the multicaster
		/// calls when the control fires the matching COM event.
		/// </summary>
		public event __TWTShellModulesTreeCtrl_BeforeRescanEventHandler BeforeRescan;

		public event __TWTShellModulesTreeCtrl_ScanEventHandler Scan;

		public event __TWTShellModulesTreeCtrl_SetStatusTextEventHandler SetStatusText;

		public event __TWTShellModulesTreeCtrl_SetStatusText2EventHandler SetStatusText2;

		public event __TWTShellModulesTreeCtrl_SetStatusText3EventHandler SetStatusText3;

		public event __TWTShellModulesTreeCtrl_SetStatusText4EventHandler SetStatusText4;

		public event EventHandler ItemDblClick;

		/// <summary>
		/// Any failure while building or registering the sink is swallowed. The forwarding members
		/// still work, but none of the events above are raised.
		/// </summary>
		protected override void CreateSink()
		{
			try 
			{
				eventMulticaster = new AxTWTShellModulesTreeCtrlEventMulticaster (this);
				// Uses ocx as the event source, so it depends on AttachInterfaces having already
				// set it.
				cookie = new AxHost.ConnectionPointCookie (ocx, eventMulticaster, typeof (TWTShellEngine.Private.TWTSHELM.__TWTShellModulesTreeCtrl));
			}
			catch
			{
				 
			}
		}

		/// <summary>
		/// Exceptions are ignored, including the NullReferenceException raised when CreateSink
		/// never set cookie.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch
			{
				 
			}
		}

		/// <summary>
		/// GetOcx returns the underlying control object. If that object does not implement the
		/// interface, the cast throws and ocx stays null.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (TWTShellEngine.Private.TWTSHELM._TWTShellModulesTreeCtrl) this.GetOcx();
			}
			catch
			{
				 
			}
		}

		#region Raise Events
		/// <summary>
		/// Each RaiseOn method tests for subscribers first, because invoking an event that has no
		/// handlers throws NullReferenceException.
		/// </summary>
		internal void RaiseOnBeforeRescan(object sender, __TWTShellModulesTreeCtrl_BeforeRescanEvent e)
		{
			if (BeforeRescan != null)
				BeforeRescan(sender, e);
		}

		internal void RaiseOnScan(object sender, __TWTShellModulesTreeCtrl_ScanEvent e)
		{
			if (Scan != null)
				Scan(sender, e);
		}

		internal void RaiseOnSetStatusText(object sender, __TWTShellModulesTreeCtrl_SetStatusTextEvent e)
		{
			if (SetStatusText != null)
				SetStatusText(sender, e);
		}

		internal void RaiseOnSetStatusText2(object sender, __TWTShellModulesTreeCtrl_SetStatusText2Event e)
		{
			if (SetStatusText2 != null)
				SetStatusText2(sender, e);
		}

		internal void RaiseOnSetStatusText3(object sender, __TWTShellModulesTreeCtrl_SetStatusText3Event e)
		{
			if (SetStatusText3 != null)
				SetStatusText3(sender, e);
		}

		internal void RaiseOnSetStatusText4(object sender, __TWTShellModulesTreeCtrl_SetStatusText4Event e)
		{
			if (SetStatusText4 != null)
				SetStatusText4(sender, e);
		}

		internal void RaiseOnItemDblClick(object sender, System.EventArgs e)
		{
			if (ItemDblClick != null)
				ItemDblClick(sender, e);
		}
		#endregion
	}

	#region Event Arguments

	/// <summary>
	/// The selection is copied back to the control after the handlers run.
	/// </summary>
	public class __TWTShellModulesTreeCtrl_BeforeRescanEvent
	{
		public System.String lastSelection;

		public __TWTShellModulesTreeCtrl_BeforeRescanEvent(System.String lastSelection)
		{ 
			this.lastSelection = lastSelection;
		}
	}

	/// <summary>
	/// The fields are copied from the control's callback. Unlike BeforeRescan, any changes a
	/// handler makes here never return to the control.
	/// </summary>
	public class __TWTShellModulesTreeCtrl_ScanEvent
	{
		public System.String path;
		public int modules;

		public __TWTShellModulesTreeCtrl_ScanEvent(System.String path, int modules)
		{ 
			this.path = path;
			this.modules = modules;
		}
	}

	public class __TWTShellModulesTreeCtrl_SetStatusTextEvent
	{
		public System.String text;

		public __TWTShellModulesTreeCtrl_SetStatusTextEvent(System.String text)
		{ 
			this.text = text;
		}
	}

	public class __TWTShellModulesTreeCtrl_SetStatusText2Event
	{
		public System.String text;
		public bool enableNext;

		public __TWTShellModulesTreeCtrl_SetStatusText2Event(System.String text, bool enableNext)
		{ 
			this.text = text;
			this.enableNext = enableNext;
		}
	}

	public class __TWTShellModulesTreeCtrl_SetStatusText3Event
	{
		public System.String text;
		public bool enableNext;
		public int infoBits;

		public __TWTShellModulesTreeCtrl_SetStatusText3Event(System.String text, bool enableNext, int infoBits)
		{ 
			this.text = text;
			this.enableNext = enableNext;
			this.infoBits = infoBits;
		}
	}

	/// <summary>
	/// text is the module file for a module and the caption for a group; enableNext is true only for a module.
	/// </summary>
	public class __TWTShellModulesTreeCtrl_SetStatusText4Event
	{
		public System.String text;
		public bool enableNext;
		public int infoBits;
		public System.String n_group;
		public int moduleId;

		public __TWTShellModulesTreeCtrl_SetStatusText4Event(System.String text, bool enableNext, int infoBits, System.String n_group, int moduleId)
		{ 
			this.text = text;
			this.enableNext = enableNext;
			this.infoBits = infoBits;
			this.n_group = n_group;
			this.moduleId = moduleId;
		}
	}

	#endregion
}
