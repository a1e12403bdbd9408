// Stand-in for the maker's model runner (the engine that runs a training module), which is not
// here: its window names the module it was given and the switches it runs with.
using System.Drawing;
using System.Windows.Forms;

namespace TWTShellEngine.Private.ModelRunner
{
    public static class TWTModelRunner
    {
        public static void Run(string moduleFile, string caption, int moduleId, string group, string switches)
        {
            using (Form form = new Form { Text = caption + " - ТВТ Shell", ClientSize = new Size(520, 200), StartPosition = FormStartPosition.CenterScreen })
            {
                string text = string.Format("Модуль: {0}\r\nФайл: {1}\r\nId: {2}\r\nГруппа: {3}\r\nПараметры: {4}",
                    caption, moduleFile, moduleId >= 0 ? moduleId.ToString() : "-", group, switches);
                form.Controls.Add(new Label { Text = text, Location = new Point(12, 12), Size = new Size(496, 140), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right });
                Button close = new Button { Text = "Закрыть", DialogResult = DialogResult.Cancel, Location = new Point(433, 165), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
                close.Click += delegate { form.Close(); };
                form.Controls.Add(close);
                form.CancelButton = close;
                Application.Run(form);
            }
        }
    }
}
