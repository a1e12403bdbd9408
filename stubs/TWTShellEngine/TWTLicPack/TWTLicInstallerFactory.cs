// Stand-in for the maker's licence-pack installer. Licences are checked against the hardware key,
// which is never found here, so the installer reads and shows a pack but always refuses it.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TWTShellEngine.Private.TWTLicPack
{
    public static class TWTLicInstallerFactory
    {
        /// <summary>
        /// A window that shows the pack's contents and refuses to install it.
        /// </summary>
        public static Form GetInstallerForm(string path)
        {
            Form form = new Form { Text = "Установка пакета паролей ТВТ Shell", ClientSize = new Size(560, 360), MinimizeBox = false };
            TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Location = new Point(8, 8), Size = new Size(544, 306),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Text = Describe(path) };
            Button install = new Button { Text = "Установить", Location = new Point(384, 324), Width = 80, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button close = new Button { Text = "Закрыть", DialogResult = DialogResult.Cancel, Location = new Point(472, 324), Width = 80, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            install.Click += delegate
            {
                MessageBox.Show(form, "Электронный ключ не найден. Пакет паролей не может быть установлен.", form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            close.Click += delegate { form.Close(); };
            form.Controls.AddRange(new Control[] { text, install, close });
            form.CancelButton = close;
            return form;
        }

        private static string Describe(string path)
        {
            StringBuilder text = new StringBuilder("Пакет: " + path + "\r\n");
            try
            {
                byte[] data = File.ReadAllBytes(IniFile.FixPath(path));
                text.AppendLine("Размер: " + data.Length + " байт\r\n");
                if (Array.IndexOf(data, (byte)0) < 0)
                    text.Append(Encoding.UTF8.GetString(data).Replace("\r\n", "\n").Replace("\n", "\r\n"));
                else
                    text.Append("Двоичные данные.");
            }
            catch (Exception ex)
            {
                text.Append("Файл не прочитан: " + ex.Message);
            }
            return text.ToString();
        }

        public static void ShowDialog(IntPtr owner)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = "Установить пакет паролей ТВТ Shell", Filter = "Пакеты паролей ТВТ Shell (*.TWTLicPack)|*.TWTLicPack|Все файлы|*.*" })
            {
                if (dialog.ShowDialog(Control.FromHandle(owner)) != DialogResult.OK)
                    return;
                using (Form form = GetInstallerForm(dialog.FileName))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.ShowDialog(Control.FromHandle(owner));
                }
            }
        }
    }
}
