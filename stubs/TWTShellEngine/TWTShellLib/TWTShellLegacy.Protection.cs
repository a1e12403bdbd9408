// Stand-in for the legacy TWTShell COM server: the hardware protection key. The key is a device
// that is not here: it is never found, and nothing here can stand in for it.
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TWTShellEngine;
using TWTShellEngine.Private;

namespace TWTShellLib
{
    public partial class TWTShellLegacy
    {
        private bool m_KeySearched;

        public void InitializeProtection()
        {
            m_KeySearched = true;
            string server = Setting("Key", "Server");
            LogManager.Log("Protection key search" + (server.Length > 0 ? " (server " + server + ")" : string.Empty) + ": not found");
        }

        public void ReInitializeProtection()
        {
            InitializeProtection();
        }

        public string GetProtectionKey()
        {
            return m_KeySearched ? "не найден" : "???";
        }

        /// <summary>
        /// Key search settings: a local key and the address of a key server, kept in [Key].
        /// </summary>
        public void KeySettings(int hwnd)
        {
            using (Form form = Dialogs.NewDialog(new Form(), "Параметры поиска ключа", 400, 120, false))
            {
                CheckBox local = new CheckBox { Text = "Искать ключ на этом компьютере", Location = new Point(12, 10), Width = 376, Checked = TWTShellMinObject.StringToBool(Setting("Key", "Local"), true) };
                Label label = new Label { Text = "Сервер ключа (адрес):", Location = new Point(12, 40), AutoSize = true };
                TextBox server = new TextBox { Text = Setting("Key", "Server"), Location = new Point(160, 37), Width = 228 };
                form.Controls.AddRange(new Control[] { local, label, server });
                form.AcceptButton = Dialogs.AddOkCancel(form, "OK");
                if (form.ShowDialog(Dialogs.Owner(hwnd)) != DialogResult.OK)
                    return;
                SetSetting("Key", "Local", local.Checked ? "1" : "0");
                SetSetting("Key", "Server", server.Text.Trim());
            }
            ReInitializeProtection();
        }

        public void KeyUtils(int hwnd)
        {
            OpenDocument(Dialogs.Owner(hwnd), "twtch://local/twtshell/SYSTEM/KeyUtils/index.htm");
        }

        private static string PassFolder
        {
            get
            {
                string folder = Setting("Key", "PassFolder");
                return folder.Length > 0 ? folder : Path.Combine(Path.GetDirectoryName(TWTShell_LocalIni.TWTShell_LocalIni_Get()), "Passwords");
            }
        }

        /// <summary>
        /// Makes sure the folder of registration passwords ([Key] PassFolder) exists.
        /// </summary>
        public void InitRegPasFolder()
        {
            try
            {
                Directory.CreateDirectory(IniFile.FixPath(PassFolder));
            }
            catch (IOException ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SetKeyPassFolderDlg(int hwnd)
        {
            string folder = Dialogs.InputBox(Dialogs.Owner(hwnd), "Папка паролей", "Папка регистрационных паролей:", PassFolder, true);
            if (string.IsNullOrEmpty(folder))
                return;
            SetSetting("Key", "PassFolder", folder);
            InitRegPasFolder();
        }
    }
}
