/*
 * Wraps a COM tree control in a Windows Forms AxHost so it can be placed on forms, exposing its
 * property and methods and re-raising its events as .NET events. AxHost calls AttachInterfaces to
 * fetch the control's interface into ocx, and CreateSink and DetachSink connect and disconnect the
 * event multicaster through a connection point. Every member that touches ocx throws
 * InvalidActiveXStateException until that interface has been obtained. Events travel from the
 * control to the multicaster, then to the Raise methods here, and then to subscribers.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxTWTSHELM
{
	[DefaultEvent("LastSelectionChanged")]
	[DesignTimeVisible(true)]
	[AxHost.Clsid("{012cae4e-619f-4515-a715-8b0e7d769ba1}")]
	public class AxTWTShellInfoResTreeCtrl : AxHost
	{
		/// <summary>
		/// Stays null until AttachInterfaces succeeds; each member checks it before forwarding.
		/// </summary>
		private TWTShellEngine.Private.TWTSHELM._TWTShellInfoResTreeCtrl ocx = null;

		private AxTWTShellInfoResTreeCtrlEventMulticaster eventMulticaster;

		/// <summary>
		/// Connection-point link between the control and eventMulticaster; DetachSink disconnects
		/// through it.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		public AxTWTShellInfoResTreeCtrl() : 
			base("012cae4e-619f-4515-a715-8b0e7d769ba1")
		{
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1073938434)]
		public virtual bool EnableWrongFolders
		{
			get
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException ("EnableWrongFolders", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.EnableWrongFolders;
			}
			set
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException ("EnableWrongFolders", AxHost.ActiveXInvokeKind.PropertySet);
                ocx.EnableWrongFolders = value;
            }
		}

		public virtual bool OkEnabled()
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("OkEnabled",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
            
            bool ret = ocx.OkEnabled;
            
			return ret;
		}
        
        public virtual void OkEnabled(ref bool param0)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("OkEnabled",
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.OkEnabled = param0;
		}

		/// <summary>
		/// lastSelection is passed by reference, so the control may replace the caller's string.
		/// </summary>
		public virtual void Scan(ref string lastSelection)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Scan", 
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.Scan(ref lastSelection);
		}

		public virtual Object CheckCurrentInfoRes()
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("CheckCurrentInfoRes", 
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			Object ret = ocx.CheckCurrentInfoRes();
			return ret;
		}

		/// <summary>
		/// All three arguments are ref, so the control fills name, path and cdrom; the returned
		/// bool comes straight from the control.
		/// </summary>
		public virtual bool GetCurrentInfoRes(ref string name , ref string path , ref bool cdrom)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetCurrentInfoRes", 
															  AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret = ocx.GetCurrentInfoRes(ref name , ref path , ref cdrom);
			return ret;
		}

		public event  __TWTShellInfoResTreeCtrl_LastSelectionChangedEventHandler LastSelectionChanged;

		public event  __TWTShellInfoResTreeCtrl_SetStatusTextEventHandler SetStatusText;		

		public event EventHandler DblClick;

        public event __TWTShellInfoResTreeCtrl_OkEnabledChangedEventHandler OkEnabledChanged;

		protected override void CreateSink()
		{
			//
			//Create the event-sink object:
			//
			try 
			{
				// The multicaster is built first because the connection point cookie needs it as
				// the sink object.
				eventMulticaster = new AxTWTShellInfoResTreeCtrlEventMulticaster (this);
				cookie = new AxHost.ConnectionPointCookie (ocx, eventMulticaster, typeof (TWTShellEngine.Private.TWTSHELM.__TWTShellInfoResTreeCtrl));
			}
			catch
			{
				 
			}
		}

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

		protected override void AttachInterfaces()
		{
			try
			{
				// Casts the object from GetOcx to the control's interface; if the cast fails it is
				// caught and ocx stays null, so later calls throw InvalidActiveXStateException.
				ocx = (TWTShellEngine.Private.TWTSHELM._TWTShellInfoResTreeCtrl) this.GetOcx();
			}
			catch
			{
				 
			}
		}

		#region Raise Events
        /// <summary>
        /// The null check skips raising when no handler is subscribed; handlers may edit
        /// e.lastSelection, which the multicaster then copies back.
        /// </summary>
        internal void RaiseOnLastSelectionChanged(object sender, __TWTShellInfoResTreeCtrl_LastSelectionChangedEvent e)
		{
			if (LastSelectionChanged != null)
				LastSelectionChanged(sender,e);
		}

		internal void RaiseOnSetStatusText(object sender, __TWTShellInfoResTreeCtrl_SetStatusTextEvent e)
		{
			if (SetStatusText != null)
				SetStatusText(sender,e);
		}

		internal void RaiseOnDblClick(object sender, System.EventArgs e)
		{
			if (DblClick != null)
				DblClick(sender,e);
		}

        internal void RaiseOnOkEnabledChanged(object sender, __TWTShellInfoResTreeCtrl_OkEnabledChangedEvent e)
        {
            if (OkEnabledChanged != null)
                OkEnabledChanged(sender, e);
        }
		#endregion

    }

	#region Event Arguments
    
	/// <summary>
	/// Mutable argument object: the public field is read back after handlers run, so a handler's
	/// change reaches the control.
	/// </summary>
	public class __TWTShellInfoResTreeCtrl_LastSelectionChangedEvent
	{
		public System.String lastSelection;

		public __TWTShellInfoResTreeCtrl_LastSelectionChangedEvent(System.String lastSelection)
		{ 
			this.lastSelection = lastSelection;
		}
	}
    
	public class __TWTShellInfoResTreeCtrl_SetStatusTextEvent
	{
		public System.String text;

		public __TWTShellInfoResTreeCtrl_SetStatusTextEvent(System.String text)
		{ 
			this.text = text;
		}
	}

    /// <summary>
    /// Carries the new enabled state; unlike the two string events, nothing is copied back.
    /// </summary>
    public class __TWTShellInfoResTreeCtrl_OkEnabledChangedEvent
    {
        public bool ok;

        public __TWTShellInfoResTreeCtrl_OkEnabledChangedEvent(bool ok)
        {
            this.ok = ok;
        }
    }

	#endregion
}
