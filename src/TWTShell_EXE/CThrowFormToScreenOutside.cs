/*
 * Moves a form off-screen, to the left of every monitor's working area, and Dispose puts it back.
 * The constructor records the form's left edge and window state before it moves the form.
 */
using System;
using System.Windows.Forms;

namespace TWTShell_EXE
{
	internal class CThrowFormToScreenOutside : IDisposable
	{
		private Form m_form;
		private int m_left;
		private FormWindowState m_ws;
		public static void ThrowFormToScreenOutside(Form f)
		{
			int leftmost = Screen.PrimaryScreen.WorkingArea.Left;
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.WorkingArea.Left < leftmost)
				{
					leftmost = screen.WorkingArea.Left;
				}
			}
			// The form's right edge lands 10 pixels left of the leftmost working area. With
			// leftmost 0 and width 300, Left becomes -310.
			f.Left = leftmost - f.Width - 10;
		}

		public CThrowFormToScreenOutside(Form f)
		{
			this.m_form = f;
			this.m_ws = f.WindowState;
			// The form is restored to Normal first, so the Left recorded next is its normal-state
			// position.
			if (this.m_ws != FormWindowState.Normal)
			{
				f.WindowState = FormWindowState.Normal;
			}
			this.m_left = f.Left;
			CThrowFormToScreenOutside.ThrowFormToScreenOutside(f);
		}

		public void Dispose()
		{
			if (this.m_form != null)
			{
				this.m_form.Left = this.m_left;
				if (this.m_ws != FormWindowState.Normal)
				{
					this.m_form.WindowState = this.m_ws;
				}
				this.m_form = null;
			}
		}
	}
}
