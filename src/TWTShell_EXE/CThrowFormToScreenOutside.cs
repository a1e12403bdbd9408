using System;
using System.CodeDom.Compiler;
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
			int num = Screen.PrimaryScreen.WorkingArea.Left;
			foreach (Screen screen in Screen.AllScreens)
			{
				bool flag = screen.WorkingArea.Left < num;
				if (flag)
				{
					num = screen.WorkingArea.Left;
				}
			}
			// The form's right edge lands 10 px left of the leftmost working area. For example, a
			// leftmost Left of -1920 and a Width of 800 give Left -2730.
			f.Left = num - f.Width - 10;
		}

		public CThrowFormToScreenOutside(Form f)
		{
			this.m_form = f;
			this.m_ws = f.WindowState;
			bool flag = this.m_ws != FormWindowState.Normal;
			if (flag)
			{
				f.WindowState = FormWindowState.Normal;
			}
			// Saved after switching to Normal, so Dispose restores the normal position before
			// reapplying the old state.
			this.m_left = f.Left;
			CThrowFormToScreenOutside.ThrowFormToScreenOutside(f);
		}

		public void Dispose()
		{
			bool flag = this.m_form != null;
			if (flag)
			{
				this.m_form.Left = this.m_left;
				bool flag2 = this.m_ws != FormWindowState.Normal;
				if (flag2)
				{
					this.m_form.WindowState = this.m_ws;
				}
				this.m_form = null;
			}
		}
	}
}
