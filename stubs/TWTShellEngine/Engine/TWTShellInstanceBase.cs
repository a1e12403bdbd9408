// Part of the stand-in for the legacy TWTShell engine: the splash screen and the run of the shell's
// main window.
using System;
using System.Windows.Forms;

namespace TWTShellEngine.Private
{
    /// <summary>
    /// The splash art of the shell is not here; the screen is a plain caption window, shown until
    /// the main window appears. It lives in the domain that made it and is reached from the host
    /// domain by reference.
    /// </summary>
    public class CSplashScreen : MarshalByRefObject, IDisposable
    {
        private Form m_Form;

        public CSplashScreen(bool show)
        {
            if (!show)
                return;
            m_Form = new Form();
            m_Form.FormBorderStyle = FormBorderStyle.None;
            m_Form.StartPosition = FormStartPosition.CenterScreen;
            m_Form.ShowInTaskbar = false;
            m_Form.Size = new System.Drawing.Size(320, 80);
            m_Form.Controls.Add(new Label { Text = "ТВТ Shell", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Font = new System.Drawing.Font("Microsoft Sans Serif", 16F) });
            m_Form.Show();
            // The form belongs to this domain's message queue, which no loop pumps: it is painted
            // here, and removed from the screen in Dispose, by running the queue once.
            Application.DoEvents();
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Dispose()
        {
            if (m_Form != null)
            {
                m_Form.Dispose();
                m_Form = null;
                Application.DoEvents();
            }
        }
    }

    public class TWTShellInstanceBase
    {
        public class RunParams_t
        {
            public CSplashScreen _SplashScreen;
            public Form _TWTShellEXEForm;
        }

        public static TWTShellInstanceBase CreateInstance()
        {
            return new TWTShellInstanceBase();
        }

        /// <summary>
        /// Runs the message loop of the shell's window; the splash screen goes once it is shown.
        /// </summary>
        public void Run(RunParams_t runParams)
        {
            runParams._TWTShellEXEForm.Shown += delegate
            {
                if (runParams._SplashScreen != null)
                    runParams._SplashScreen.Dispose();
            };
            Application.Run(runParams._TWTShellEXEForm);
        }
    }
}
