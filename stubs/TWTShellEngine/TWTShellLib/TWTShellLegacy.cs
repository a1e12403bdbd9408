// Stand-in for the legacy TWTShell COM server (the old shell that the program's CLegacyUI drives):
// help, about, settings and resources. The other parts of the class are in the files beside.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TWTShellEngine;
using TWTShellEngine.Private;
using TWTShellEngine.Private.TWTSHELM;

namespace TWTShellLib
{
    public partial class TWTShellLegacy
    {
        private const string c_Title = "ТВТ Shell";

        internal static string Setting(string section, string key)
        {
            return IniFile.Read(TWTShell_LocalIni.TWTShell_LocalIni_Get(), section, key, string.Empty);
        }

        internal static void SetSetting(string section, string key, string value)
        {
            IniFile.Write(TWTShell_LocalIni.TWTShell_LocalIni_Get(), section, key, value);
        }

        /// <summary>
        /// Opens a file or link with the system's opener. The shell's own help pages (twtch://)
        /// need its help viewer, which is not here, so the page is named in a message.
        /// </summary>
        public static bool OpenDocument(IWin32Window owner, string file)
        {
            if (file.StartsWith("twtch:", StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show(owner, "Страница справки ТВТ Shell:\r\n" + file + "\r\n\r\nПрограмма просмотра справки не установлена.", c_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start(new ProcessStartInfo("xdg-open", "\"" + IniFile.FixPath(file) + "\"") { UseShellExecute = false });
                else
                    Process.Start(file);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                MessageBox.Show(owner, ex.Message + "\r\n" + file, c_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        public int ShellExecute(IntPtr hwnd, string verb, string file, string parameters, string directory, int show, string className)
        {
            return OpenDocument(Control.FromHandle(hwnd), file) ? 33 : 0;
        }

        public void About(int hwnd, string release)
        {
            MessageBox.Show(Dialogs.Owner(hwnd), c_Title + "\r\nРеализация: " + release, "О программе", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Lists the loaded components with their versions.
        /// </summary>
        public void VersionInfo(int hwnd)
        {
            StringBuilder text = new StringBuilder();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                text.AppendLine(assembly.GetName().Name + "  " + assembly.GetName().Version);
            Dialogs.ShowText(Dialogs.Owner(hwnd), "Версии компонентов", text.ToString(), false);
        }

        public void Doc(int hwnd)
        {
            OpenDocument(Dialogs.Owner(hwnd), "twtch://local/twtshell/index.htm");
        }

        public void TS(int hwnd)
        {
            OpenDocument(Dialogs.Owner(hwnd), "twtch://local/twtshell/SYSTEM/TS/index.htm");
        }

        public void Fun(int hwnd)
        {
            MessageBox.Show(Dialogs.Owner(hwnd), "ТВТ Shell желает вам удачи!", c_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void Log(int hwnd)
        {
            string text = File.Exists(LogManager.LogFile) ? File.ReadAllText(LogManager.LogFile, Encoding.UTF8) : "Журнал пуст.";
            Dialogs.ShowText(Dialogs.Owner(hwnd), "Журнал", text, false);
        }

        /// <summary>
        /// The video driver cannot be asked here; the screen's mode is written to the log.
        /// </summary>
        public void CheckVideoDriver()
        {
            LogManager.Log(string.Format("Screen {0}, {1} bits per pixel", Screen.PrimaryScreen.Bounds.Size, Screen.PrimaryScreen.BitsPerPixel));
        }

        public string GetSettingsPath()
        {
            return TWTShell_LocalIni.TWTShell_LocalIni_Get();
        }

        /// <summary>
        /// The program settings are the settings file, edited as text.
        /// </summary>
        public void Settings(int hwnd)
        {
            string file = GetSettingsPath();
            string text = Dialogs.ShowText(Dialogs.Owner(hwnd), "Настройки программы - " + file, File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : string.Empty, true);
            if (text != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, text, new UTF8Encoding(false));
            }
        }

        public void IESettings(int hwnd)
        {
            MessageBox.Show(Dialogs.Owner(hwnd), "Internet Explorer на этом компьютере не установлен.", c_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public int GetTWTSHELL_CD_Version(string path)
        {
            return new InfoRes { Path = path }.CDVersion;
        }

        public void AddExternalResource(string path, string name)
        {
            InfoResList.AddExternal(path, name);
        }

        /// <summary>
        /// 1: nothing to show (said so), 2: an HTML resource (index.htm and no modules),
        /// 3: a resource with modules.
        /// </summary>
        public int ScanATSSet(string path)
        {
            string dir = IniFile.FixPath(path);
            if (ModuleItem.ScanFolder(path, path).Children.Count > 0)
                return 3;
            if (File.Exists(Path.Combine(dir, "index.htm")))
                return 2;
            MessageBox.Show("В папке ресурса нет модулей ТВТ Shell:\r\n" + path, c_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return 1;
        }

        public void HtmlRun(string path, string name, int hwnd)
        {
            OpenDocument(Dialogs.Owner(hwnd), Path.Combine(IniFile.FixPath(path), "index.htm"));
        }
    }
}
