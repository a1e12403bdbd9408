// Stand-in for the legacy TWTShell COM server: running modules. A module runs in a new shell
// process started on its file; the shell hands it to the model runner.
using System.IO;
using System.Windows.Forms;
using TWTShellEngine.Private;
using TWTShellEngine.Private.TWTSHELM;

namespace TWTShellLib
{
    public partial class TWTShellLegacy
    {
        private string m_Manifest;

        /// <summary>
        /// module is a module file or "file|group"; true when the shell has started on it.
        /// </summary>
        public bool RunModule(string module, int hwnd, bool config)
        {
            return TWTShellMinObject.RunTWTShell_EXE("\"" + module + "\"" + (config ? " /config" : string.Empty));
        }

        public bool RunModuleFreeCmdLine(string cmdline, int hwnd, bool async)
        {
            return TWTShellMinObject.RunTWTShell_EXE(cmdline);
        }

        /// <summary>
        /// Opens the doc.htm beside the module file.
        /// </summary>
        public void ShowModuleDoc(string module, int hwnd)
        {
            string file = IniFile.FixPath(module.Split('|')[0]);
            OpenDocument(Dialogs.Owner(hwnd), Path.Combine(Path.GetDirectoryName(file), "doc.htm"));
        }

        /// <summary>
        /// Commands on a module manifest: 2025 opens the module file text1 (0 when it is not
        /// there), 2026 gives its full path back in result, 2029 its module id (-1 without one),
        /// 2031 closes it. Other commands do nothing and give 0.
        /// </summary>
        public int ExecuteLegacyUI(int cmd, int param1, int param2, string text1, string text2, ref string result)
        {
            switch (cmd)
            {
                case 2025:
                    string file = Path.GetFullPath(IniFile.FixPath(text1).TrimEnd('/', '\\'));
                    if (!File.Exists(file))
                    {
                        MessageBox.Show(Dialogs.Owner(param2), "Модуль не найден:\r\n" + file, c_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return 0;
                    }
                    m_Manifest = file;
                    return 1;
                case 2026:
                    if (m_Manifest != null)
                        result = m_Manifest;
                    return m_Manifest != null ? 1 : 0;
                case 2029:
                    return m_Manifest != null ? ModuleItem.ReadModule(m_Manifest, string.Empty, 0).ModuleId : -1;
                case 2031:
                    m_Manifest = null;
                    return 1;
            }
            return 0;
        }
    }
}
