// Part of the stand-in for the legacy TWTShell engine: the small helper object of the shell (ini
// settings, paths, starting the shell again).
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TWTShellEngine.Private
{
    public static class TWTShellMinObject
    {
        public static string GetIniSetting(string file, string section, string key)
        {
            return GetIniSetting(file, section, key, string.Empty);
        }

        public static string GetIniSetting(string file, string section, string key, string def)
        {
            return IniFile.Read(file, section, key, def);
        }

        /// <summary>
        /// Resolves path against basePath; "..\" steps go up. A rooted path is returned as it is.
        /// </summary>
        public static string GoUpPath(string basePath, string path)
        {
            path = IniFile.FixPath(path);
            if (Path.IsPathRooted(path))
                return path;
            return Path.GetFullPath(Path.Combine(IniFile.FixPath(basePath), path));
        }

        public static bool StringToBool(string value, bool def)
        {
            switch ((value ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "1": case "-1": case "true": case "yes": case "on":
                    return true;
                case "0": case "false": case "no": case "off":
                    return false;
            }
            return def;
        }

        private static readonly TWTX m_TWTX = new TWTX();

        public static TWTX GetTWTX()
        {
            return m_TWTX;
        }

        /// <summary>
        /// Path of the shell's program file.
        /// </summary>
        internal static string ExePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TWTShell_EXE.exe"); }
        }

        /// <summary>
        /// Starts the shell again with cmdline (through mono when running on Mono). The settings
        /// file of this run is handed on unless cmdline names one.
        /// </summary>
        public static bool RunTWTShell_EXE(string cmdline)
        {
            if (TWTShell_LocalIni.TWTShell_LocalIni_IsPredef() && cmdline.IndexOf("/localini", StringComparison.OrdinalIgnoreCase) < 0)
                cmdline += " /localini:\"" + TWTShell_LocalIni.TWTShell_LocalIni_Get() + "\"";

            ProcessStartInfo info = new ProcessStartInfo(ExePath, cmdline);
            if (Type.GetType("Mono.Runtime") != null)
                info = new ProcessStartInfo("mono", "\"" + ExePath + "\" " + cmdline);
            info.UseShellExecute = false;

            try
            {
                LogManager.Log("Run: " + info.FileName + " " + info.Arguments);
                Process.Start(info);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Hand-over between a shell and the shell it started: the started one signals the named
        /// event when it is up and gives the caller's window back when it ends. Windows of other
        /// processes cannot be reached here, so both steps are only written to the log.
        /// </summary>
        public static class SwitchToTWTShellExe
        {
            public static void SetStartEvent(string eventName)
            {
                if (!string.IsNullOrEmpty(eventName))
                    LogManager.Log("Start event: " + eventName);
            }

            public static void Switch(int hwnd, string eventName)
            {
                if (hwnd != 0 || !string.IsNullOrEmpty(eventName))
                    LogManager.Log(string.Format("Switch back to window {0}, event {1}", hwnd, eventName));
            }
        }
    }

    /// <summary>
    /// Path helpers of the legacy shell. ExtractPath keeps the trailing separator, so it gives the
    /// same result when applied again; '/' and '\' both separate.
    /// </summary>
    public class TWTX
    {
        /// <summary>
        /// The WebATS address this shell was opened from, empty otherwise.
        /// </summary>
        public string WebATS { get; set; } = string.Empty;

        public string ExtractPath(string path)
        {
            return path.Substring(0, path.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
        }

        public string ExtractFName(string path)
        {
            return path.Substring(path.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
        }
    }
}
