// Stand-in for the legacy TWTShell COM server: copying resources and modules to a folder.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TWTShellEngine;
using TWTShellEngine.Private;
using TWTShellEngine.Private.TWTSHELM;

namespace TWTShellLib
{
    public partial class TWTShellLegacy
    {
        private readonly List<string> m_ModulesToCopy = new List<string>();

        private static void CopyFolder(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(source))
                CopyFolder(dir, Path.Combine(target, Path.GetFileName(dir)));
        }

        private static string AskTarget(IWin32Window owner)
        {
            return Dialogs.InputBox(owner, "Копирование модулей", "Копировать в папку:", string.Empty, true);
        }

        /// <summary>
        /// Copies the folder of each module file into target, at its place relative to root.
        /// </summary>
        private static bool CopyModules(IWin32Window owner, List<string> files, string root, string target)
        {
            try
            {
                foreach (string file in files)
                {
                    string folder = Path.GetDirectoryName(Path.GetFullPath(IniFile.FixPath(file)));
                    string relative = folder.StartsWith(root) ? folder.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar) : Path.GetFileName(folder);
                    CopyFolder(folder, Path.Combine(IniFile.FixPath(target), relative));
                }
                MessageBox.Show(owner, "Скопировано модулей: " + files.Count, c_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                MessageBox.Show(owner, ex.Message, c_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Copies the current module; its group folders are kept from the folder of the resource
        /// (the one holding infores.ini) down.
        /// </summary>
        public void RunModuleCopy(string module, int hwnd)
        {
            string target = AskTarget(Dialogs.Owner(hwnd));
            if (string.IsNullOrEmpty(target))
                return;
            string file = Path.GetFullPath(IniFile.FixPath(module));
            string root = Path.GetDirectoryName(Path.GetDirectoryName(file));
            for (string dir = root; dir != null; dir = Path.GetDirectoryName(dir))
                if (File.Exists(Path.Combine(dir, "infores.ini")))
                {
                    root = dir;
                    break;
                }
            CopyModules(Dialogs.Owner(hwnd), new List<string> { file }, root, target);
        }

        public void BeginModuleCopyEx()
        {
            m_ModulesToCopy.Clear();
        }

        public void AddModuleToCopyEx(string file)
        {
            m_ModulesToCopy.Add(file);
        }

        public void RunModuleCopyEx(string path, int hwnd)
        {
            string target = AskTarget(Dialogs.Owner(hwnd));
            if (!string.IsNullOrEmpty(target))
                CopyModules(Dialogs.Owner(hwnd), m_ModulesToCopy, Path.GetFullPath(IniFile.FixPath(path)), target);
        }

        /// <summary>
        /// Copies a whole resource of the list into a folder; true when done.
        /// </summary>
        public bool AtsCopy()
        {
            List<KeyValuePair<string, string>> list = InfoResList.Saved().FindAll(p =>
            {
                InfoRes res = new InfoRes { Path = p.Value };
                return res.Exists && !res.IsUrl;
            });
            using (Form form = Dialogs.NewDialog(new Form(), "Копирование модулей ТВТ Shell", 460, 140, false))
            {
                ComboBox resources = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 28), Width = 436 };
                list.ForEach(p => resources.Items.Add(p.Key));
                if (list.Count > 0)
                    resources.SelectedIndex = 0;
                TextBox target = new TextBox { Location = new Point(12, 76), Width = 436 };
                form.Controls.AddRange(new Control[] { new Label { Text = "Ресурс:", Location = new Point(12, 8), AutoSize = true }, resources,
                    new Label { Text = "Копировать в папку:", Location = new Point(12, 56), AutoSize = true }, target });
                form.AcceptButton = Dialogs.AddOkCancel(form, "Копировать");
                if (form.ShowDialog() != DialogResult.OK || resources.SelectedIndex < 0 || target.Text.Trim().Length == 0)
                    return false;
                string source = IniFile.FixPath(list[resources.SelectedIndex].Value);
                try
                {
                    CopyFolder(source, Path.Combine(IniFile.FixPath(target.Text.Trim()), Path.GetFileName(source.TrimEnd(Path.DirectorySeparatorChar))));
                    MessageBox.Show("Ресурс скопирован.", c_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    MessageBox.Show(ex.Message, c_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
        }

        /// <summary>
        /// Chooses the folder of the modules' settings ([ATS] CustFolder); true when it changed.
        /// </summary>
        public bool AtsCust()
        {
            string old = Setting("ATS", "CustFolder");
            string folder = Dialogs.InputBox(null, "Папка настроек модулей", "Папка настроек модулей ТВТ Shell:", old, true);
            if (string.IsNullOrEmpty(folder) || folder == old)
                return false;
            SetSetting("ATS", "CustFolder", folder);
            return true;
        }
    }
}
