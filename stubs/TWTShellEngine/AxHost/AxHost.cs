// Stand-in for System.Windows.Forms.AxHost (the ActiveX host). Mono has no ActiveX and its AxHost
// throws when shown, so this class, in the global namespace, is found first by the generated
// wrappers (AxTWTSHELM). It hosts the managed stand-in control whose [Guid] equals the CLSID.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public class AxHost : Control, ISupportInitialize
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ClsidAttribute : Attribute
    {
        public ClsidAttribute(string clsid)
        {
        }
    }

    /// <summary>
    /// Persisted control state. The stand-in controls keep no state, so a null state is ignored.
    /// </summary>
    public class State : System.Windows.Forms.AxHost.State
    {
        public State(Stream ms, int storageType, bool manualUpdate, string licKey)
            : base(ms, storageType, manualUpdate, licKey)
        {
        }
    }

    public enum ActiveXInvokeKind
    {
        MethodInvoke,
        PropertyGet,
        PropertySet
    }

    public class InvalidActiveXStateException : Exception
    {
        public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
            : base(string.Format("The ActiveX control is not created: {0} ({1}) cannot be used.", name, kind))
        {
        }
    }

    /// <summary>
    /// Implemented by the stand-in controls: the events of their event interface go to every
    /// connected sink.
    /// </summary>
    public interface IConnectionPointContainer
    {
        void Advise(object sink);
        void Unadvise(object sink);
    }

    public class ConnectionPointCookie
    {
        private IConnectionPointContainer m_Source;
        private object m_Sink;

        public ConnectionPointCookie(object source, object sink, Type eventInterface)
        {
            if (!eventInterface.IsInstanceOfType(sink))
                throw new InvalidCastException("The sink does not implement " + eventInterface.FullName);
            m_Source = (IConnectionPointContainer)source;
            m_Sink = sink;
            m_Source.Advise(sink);
        }

        public void Disconnect()
        {
            if (m_Source != null)
            {
                m_Source.Unadvise(m_Sink);
                m_Source = null;
            }
        }
    }

    private readonly Guid m_Clsid;
    private Control m_Ocx;

    protected AxHost(string clsid)
    {
        m_Clsid = new Guid(clsid);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public System.Windows.Forms.AxHost.State OcxState { get; set; }

    public object GetOcx()
    {
        return m_Ocx;
    }

    protected virtual void AttachInterfaces()
    {
    }

    protected virtual void CreateSink()
    {
    }

    protected virtual void DetachSink()
    {
    }

    public void BeginInit()
    {
    }

    /// <summary>
    /// Creates the control registered under the CLSID, connects it and docks it inside the host.
    /// </summary>
    public void EndInit()
    {
        if (m_Ocx != null)
            return;

        foreach (Type type in typeof(AxHost).Assembly.GetTypes())
        {
            if (typeof(Control).IsAssignableFrom(type) && type.IsDefined(typeof(GuidAttribute), false) &&
                new Guid(((GuidAttribute)type.GetCustomAttributes(typeof(GuidAttribute), false)[0]).Value) == m_Clsid)
            {
                m_Ocx = (Control)Activator.CreateInstance(type);
                break;
            }
        }

        if (m_Ocx == null)
            throw new COMException("Class not registered: {" + m_Clsid + "}");

        AttachInterfaces();
        CreateSink();
        m_Ocx.Dock = DockStyle.Fill;
        Controls.Add(m_Ocx);
        ForwardKeys(m_Ocx);
    }

    /// <summary>
    /// A key is handed on once its own message is done: a handler may open a modal window, and
    /// Mono reads the modifier keys live, so the menu shortcuts would else take Shift+F2 for F2.
    /// </summary>
    private void ForwardKeys(Control control)
    {
        control.PreviewKeyDown += delegate(object sender, PreviewKeyDownEventArgs e) { BeginInvoke(new MethodInvoker(delegate { OnPreviewKeyDown(e); })); };
        control.ControlAdded += delegate(object sender, ControlEventArgs e) { ForwardKeys(e.Control); };
        foreach (Control child in control.Controls)
            ForwardKeys(child);
    }

    /// <summary>
    /// Focusing the host focuses the control's window inside it, as it does for an ActiveX control.
    /// </summary>
    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        if (m_Ocx != null)
            m_Ocx.SelectNextControl(null, true, true, true, false);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && m_Ocx != null)
        {
            DetachSink();
            m_Ocx = null;
        }
        base.Dispose(disposing);
    }
}
