/*
 * Wraps one TWTShellLib.TWTShellLegacy instance and passes calls to it, mostly one to one. The few
 * adjustments happen here. The release string given to About comes from this assembly's version,
 * and ScanATSSet's integer result is cast to EnumScanATSSetRes. RunModule and RunModuleConfig
 * choose the legacy call's third argument themselves, and the short ExecuteLegacyUI overload
 * supplies its own result string and discards it.
 */
using System;
using TWTShellEngine.TWTMsgBox.AdminPassword;

namespace TWTShell_EXE
{
	/// <summary>
	/// The program's adapter to the legacy shell. It keeps the program-side admin mode and forwards
	/// every call to the legacy shell object.
	/// </summary>
	internal class CLegacyUI
	{
		/// <summary>
		/// The member order fixes the values 0 to 3 that ScanATSSet's integer is cast to, so
		/// reordering or inserting members changes how every result is read. A value outside 0 to 3
		/// still casts without error and falls to the default branch of a switch.
		/// </summary>
		public enum EnumScanATSSetRes
		{
			Application_Exit,
			Cancel,
			HtmlRun,
			Show_InfoRes,
		}

		/// <summary>
		/// One legacy object per CLegacyUI; it is created with the adapter and used by every
		/// method.
		/// </summary>
		private readonly TWTShellLib.TWTShellLegacy m_Legacy = new TWTShellLib.TWTShellLegacy();

		/// <summary>
		/// Only stored here; no method of this class reads it or passes it to the legacy object.
		/// </summary>
		public bool GlobalAdminMode { get; set; }

		/// <summary>
		/// Nothing on this side reads the flag.
		/// </summary>
		public void SetShowModNamesFlag(bool show)
		{
		}

		/// <summary>
		/// The release is the version of this program, for example "4.8".
		/// </summary>
		public string GetTWTShellRelease()
		{
			return typeof(CLegacyUI).Assembly.GetName().Version.ToString(2);
		}

		public void About(int hwnd)
		{
			m_Legacy.About(hwnd, GetTWTShellRelease());
		}

		public void VersionInfo(int hwnd) { m_Legacy.VersionInfo(hwnd); }
		public void Doc(int hwnd) { m_Legacy.Doc(hwnd); }
		public void TS(int hwnd) { m_Legacy.TS(hwnd); }
		public void Fun(int hwnd) { m_Legacy.Fun(hwnd); }
		public void Log(int hwnd) { m_Legacy.Log(hwnd); }
		public void CheckVideoDriver() { m_Legacy.CheckVideoDriver(); }

		public int ShellExecute(IntPtr hwnd, string verb, string file, string parameters, string directory, int show, string className)
		{
			return m_Legacy.ShellExecute(hwnd, verb, file, parameters, directory, show, className);
		}

		public string GetSettingsPath() { return m_Legacy.GetSettingsPath(); }
		public void Settings(int hwnd) { m_Legacy.Settings(hwnd); }
		public void IESettings(int hwnd) { m_Legacy.IESettings(hwnd); }
		public void InfoRes(int hwnd) { m_Legacy.InfoRes(hwnd); }

		public bool CheckPassword(bool flag, IntPtr hwnd) { return m_Legacy.CheckPassword(flag, hwnd); }

		public bool CheckPasswordEx(AdminPassword.AskPasswordFlags flags, string helpUrl, IntPtr hwnd)
		{
			return m_Legacy.CheckPasswordEx(flags, helpUrl, hwnd);
		}

		public void SetPassword(int hwnd) { m_Legacy.SetPassword(hwnd); }

		public void InitializeProtection() { m_Legacy.InitializeProtection(); }
		public void ReInitializeProtection() { m_Legacy.ReInitializeProtection(); }
		public string GetProtectionKey() { return m_Legacy.GetProtectionKey(); }
		public void KeySettings(int hwnd) { m_Legacy.KeySettings(hwnd); }
		public void KeyUtils(int hwnd) { m_Legacy.KeyUtils(hwnd); }
		public void InitRegPasFolder() { m_Legacy.InitRegPasFolder(); }
		public void SetKeyPassFolderDlg(int hwnd) { m_Legacy.SetKeyPassFolderDlg(hwnd); }

		public int GetTWTSHELL_CD_Version(string path) { return m_Legacy.GetTWTSHELL_CD_Version(path); }
		public void AddExternalResource(string path, string name) { m_Legacy.AddExternalResource(path, name); }
		public void HtmlRun(string path, string name, int hwnd) { m_Legacy.HtmlRun(path, name, hwnd); }

		public EnumScanATSSetRes ScanATSSet(string path)
		{
			return (EnumScanATSSetRes)m_Legacy.ScanATSSet(path);
		}

		/// <summary>
		/// Passes false as the legacy call's third argument, while RunModuleConfig makes the same
		/// call with true.
		/// </summary>
		public bool RunModule(string module, int hwnd)
		{
			return m_Legacy.RunModule(module, hwnd, false);
		}

		public bool RunModuleConfig(string module, int hwnd, bool flag)
		{
			return m_Legacy.RunModule(module, hwnd, true);
		}

		public void ShowModuleDoc(string module, int hwnd, bool flag)
		{
			m_Legacy.ShowModuleDoc(module, hwnd);
		}

		public bool RunModuleFreeCmdLine(string cmdline, int hwnd, bool async)
		{
			return m_Legacy.RunModuleFreeCmdLine(cmdline, hwnd, async);
		}

		/// <summary>
		/// The result string is created here and dropped after the call, for callers that only need
		/// the return code.
		/// </summary>
		public int ExecuteLegacyUI(int cmd, int param1, int param2, string text1, string text2)
		{
			string result = string.Empty;
			return m_Legacy.ExecuteLegacyUI(cmd, param1, param2, text1, text2, ref result);
		}

		public int ExecuteLegacyUI(int cmd, int param1, int param2, string text1, string text2, ref string result)
		{
			return m_Legacy.ExecuteLegacyUI(cmd, param1, param2, text1, text2, ref result);
		}

		public bool AtsCopy() { return m_Legacy.AtsCopy(); }
		public bool AtsCust() { return m_Legacy.AtsCust(); }
		/// <summary>
		/// The copy calls keep no state on this side, so any order the copy sequence needs is left
		/// to the caller and the legacy object.
		/// </summary>
		public void RunModuleCopy(string module, int hwnd) { m_Legacy.RunModuleCopy(module, hwnd); }
		public void BeginModuleCopyEx() { m_Legacy.BeginModuleCopyEx(); }
		public void AddModuleToCopyEx(string file) { m_Legacy.AddModuleToCopyEx(file); }
		public void RunModuleCopyEx(string path, int hwnd) { m_Legacy.RunModuleCopyEx(path, hwnd); }
	}
}
