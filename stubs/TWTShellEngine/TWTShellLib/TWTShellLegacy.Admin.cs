// Stand-in for the legacy TWTShell COM server: the admin password and the resource list editor.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TWTShellEngine.Private;
using TWTShellEngine.Private.TWTSHELM;
using TWTShellEngine.TWTMsgBox.AdminPassword;

namespace TWTShellLib
{
    public partial class TWTShellLegacy
    {
        /// <summary>
        /// The flag is not used by this stand-in.
        /// </summary>
        public bool CheckPassword(bool flag, IntPtr hwnd)
        {
            return CheckPasswordEx(AdminPassword.AskPasswordFlags.afDefault, string.Empty, hwnd);
        }

        /// <summary>
        /// With no password in [Admin] of the settings, nothing is asked. A wrong password is said
        /// so; it and Cancel fail.
        /// </summary>
        public bool CheckPasswordEx(AdminPassword.AskPasswordFlags flags, string helpUrl, IntPtr hwnd)
        {
            string password = Setting("Admin", "Password");
            if (password.Length == 0)
                return true;
            IWin32Window owner = Control.FromHandle(hwnd);
            string typed = AdminPassword.Ask(owner, "Введите пароль администратора:", helpUrl);
            if (typed == null)
                return false;
            if (typed == password)
                return true;
            MessageBox.Show(owner, "Неверный пароль.", c_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        public void SetPassword(int hwnd)
        {
            IWin32Window owner = Dialogs.Owner(hwnd);
            string first = AdminPassword.Ask(owner, "Новый пароль администратора:", string.Empty);
            if (first == null)
                return;
            string second = AdminPassword.Ask(owner, "Повторите новый пароль:", string.Empty);
            if (second == null)
                return;
            if (first != second)
            {
                MessageBox.Show(owner, "Пароли не совпадают. Пароль не изменен.", c_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            SetSetting("Admin", "Password", first);
            MessageBox.Show(owner, "Пароль администратора изменен.", c_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Editor of the resource list: a folder (or WebATS address) is added under a name, a
        /// resource removed; OK saves the list to [InfoRes].
        /// </summary>
        public void InfoRes(int hwnd)
        {
            List<KeyValuePair<string, string>> list = InfoResList.Saved();
            using (Form form = Dialogs.NewDialog(new Form(), "Информационные ресурсы", 520, 300, true))
            {
                ListBox box = new ListBox { Location = new Point(8, 8), Size = new Size(400, 250), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
                Action fill = delegate
                {
                    box.Items.Clear();
                    foreach (KeyValuePair<string, string> pair in list)
                        box.Items.Add(pair.Key + " = " + pair.Value);
                };
                fill();
                Button add = new Button { Text = "Добавить...", Location = new Point(416, 8), Width = 96, Anchor = AnchorStyles.Top | AnchorStyles.Right };
                Button remove = new Button { Text = "Удалить", Location = new Point(416, 38), Width = 96, Anchor = AnchorStyles.Top | AnchorStyles.Right };
                add.Click += delegate
                {
                    string path = Dialogs.InputBox(form, "Добавить ресурс", "Папка ресурса или адрес WebATS:", string.Empty, true);
                    if (string.IsNullOrEmpty(path))
                        return;
                    string name = Dialogs.InputBox(form, "Добавить ресурс", "Название ресурса:", System.IO.Path.GetFileName(path.TrimEnd('/', '\\')), false);
                    if (string.IsNullOrEmpty(name))
                        return;
                    list.RemoveAll(p => string.Compare(p.Key, name, true) == 0);
                    list.Add(new KeyValuePair<string, string>(name, path));
                    fill();
                };
                remove.Click += delegate
                {
                    if (box.SelectedIndex >= 0)
                    {
                        list.RemoveAt(box.SelectedIndex);
                        fill();
                    }
                };
                form.Controls.AddRange(new Control[] { box, add, remove });
                Dialogs.AddOkCancel(form, "OK");
                if (form.ShowDialog(Dialogs.Owner(hwnd)) == DialogResult.OK)
                    InfoResList.Save(list);
            }
        }
    }
}
