/*
 * Wraps an ActiveX tree of information resources in a Windows Forms user control and relays its
 * events. InitializeComponent creates the control, docks it to fill this control and subscribes
 * the handlers. Status text, OK-enabled, double-click and key events are forwarded to this class's
 * own events. Selection changes are kept in m_lastSelection. Scan hands that stored selection back
 * to the control by reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TWTShell_EXE
{
    class CViewInfoRes : UserControl
    {
        IContainer components;
        AxTWTSHELM.AxTWTShellInfoResTreeCtrl axTWTShellInfoResTreeCtrl1;
        /// <summary>
        /// Starts empty, so a Scan before any selection-change event passes an empty string.
        /// </summary>
        string m_lastSelection = String.Empty;
        string m_Path = String.Empty;

        public CViewInfoRes()
        {
            InitializeComponent();
        }

        public void Scan()
        {
            axTWTShellInfoResTreeCtrl1.Scan(ref m_lastSelection);
        }

        public event SetStatusTextD SetStatusText;
        private void axTWTShellInfoResTreeCtrl1_SetStatusText(object sender, AxTWTSHELM.__TWTShellInfoResTreeCtrl_SetStatusTextEvent e)
        {
            // Skipping the call when nothing is subscribed avoids invoking a null delegate; the
            // other forwarding handlers follow the same pattern.
            if (SetStatusText != null)
                SetStatusText(e.text);
        }

        public event OkEnabledChangedD OkEnabledChanged;
        private void axTWTShellInfoResTreeCtrl1_OkEnabledChanged(object sender, AxTWTSHELM.__TWTShellInfoResTreeCtrl_OkEnabledChangedEvent e)
        {
            if (OkEnabledChanged != null)
                OkEnabledChanged(e.ok);
        }

        private void axTWTShellInfoResTreeCtrl1_LastSelectionChanged(object sender, AxTWTSHELM.__TWTShellInfoResTreeCtrl_LastSelectionChangedEvent e)
        {
            m_lastSelection = e.lastSelection;
        }

        public event DblClickD DblClick;
        private void axTWTShellInfoResTreeCtrl1_DblClick(object sender, EventArgs e)
        {
            if (DblClick != null)
                DblClick();
        }

        public delegate void OkEnabledChangedD(bool enabled);
        public delegate void SetStatusTextD(string text);
        public delegate void DblClickD();
        public struct InfoRes_t
        {
            public string name;
            public string path;
            public bool cdroom;
        }
        public void GetCurrentInfoRes( ref InfoRes_t infoRes )
        {
            // The caller's values are reset before the control is asked to fill the fields through
            // ref arguments.
            infoRes.name = String.Empty;
            infoRes.path = String.Empty;
            infoRes.cdroom = false;

            axTWTShellInfoResTreeCtrl1.GetCurrentInfoRes(ref infoRes.name, ref infoRes.path, ref infoRes.cdroom);
        }

        public event PreviewKeyDownEventHandler AxPreviewKeyDown;
        private void axTWTShellInfoResTreeCtrl1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (AxPreviewKeyDown != null)
                AxPreviewKeyDown(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CViewInfoRes));
            this.axTWTShellInfoResTreeCtrl1 = new AxTWTSHELM.AxTWTShellInfoResTreeCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.axTWTShellInfoResTreeCtrl1)).BeginInit();
            this.SuspendLayout();
            this.axTWTShellInfoResTreeCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axTWTShellInfoResTreeCtrl1.Enabled = true;
            this.axTWTShellInfoResTreeCtrl1.Location = new System.Drawing.Point( 0, 0 );
            this.axTWTShellInfoResTreeCtrl1.Margin = new System.Windows.Forms.Padding( 0 );
            this.axTWTShellInfoResTreeCtrl1.Name = "axTWTShellInfoResTreeCtrl1";
            this.axTWTShellInfoResTreeCtrl1.OcxState = ( (System.Windows.Forms.AxHost.State)( resources.GetObject( "axTWTShellInfoResTreeCtrl1.OcxState" ) ) );
            this.axTWTShellInfoResTreeCtrl1.Size = new System.Drawing.Size( 623, 408 );
            this.axTWTShellInfoResTreeCtrl1.TabIndex = 3;
            this.axTWTShellInfoResTreeCtrl1.DblClick += new System.EventHandler( this.axTWTShellInfoResTreeCtrl1_DblClick );
            this.axTWTShellInfoResTreeCtrl1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler( this.axTWTShellInfoResTreeCtrl1_PreviewKeyDown );
            this.axTWTShellInfoResTreeCtrl1.SetStatusText += new AxTWTSHELM.__TWTShellInfoResTreeCtrl_SetStatusTextEventHandler( this.axTWTShellInfoResTreeCtrl1_SetStatusText );
            this.axTWTShellInfoResTreeCtrl1.LastSelectionChanged += new AxTWTSHELM.__TWTShellInfoResTreeCtrl_LastSelectionChangedEventHandler( this.axTWTShellInfoResTreeCtrl1_LastSelectionChanged );
            this.axTWTShellInfoResTreeCtrl1.OkEnabledChanged += new AxTWTSHELM.__TWTShellInfoResTreeCtrl_OkEnabledChangedEventHandler( this.axTWTShellInfoResTreeCtrl1_OkEnabledChanged );
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.axTWTShellInfoResTreeCtrl1 );
            this.Name = "CViewInfoRes";
            this.Size = new System.Drawing.Size( 623, 408 );
            ((System.ComponentModel.ISupportInitialize)(this.axTWTShellInfoResTreeCtrl1)).EndInit();
            this.ResumeLayout( false );

        }
    }
}
