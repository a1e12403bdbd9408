// Part of the stand-in for the legacy TWTShell engine: the plain dialogs its commands use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TWTShellEngine.Private
{
    internal static class Dialogs
    {
        internal static IWin32Window Owner(int hwnd)
        {
            return Control.FromHandle(new IntPtr(hwnd));
        }

        private static Form NewDialog(string title, int width, int height)
        {
            return new Form
            {
                Text = title,
                FormBorderStyle = FormBorderStyle.Sizable,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                ShowInTaskbar = false,
                ClientSize = new Size(width, height)
            };
        }

        private static Button AddButton(Form form, string text, DialogResult result, int right)
        {
            Button button = new Button { Text = text, DialogResult = result, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            button.Location = new Point(form.ClientSize.Width - right, form.ClientSize.Height - 35);
            form.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Asks for one line of text; with browse, a button picks a folder (true) for it. Null when
        /// cancelled.
        /// </summary>
        internal static string InputBox(IWin32Window owner, string title, string prompt, string value, bool browse)
        {
            using (Form form = NewDialog(title, 460, 110))
            {
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.Controls.Add(new Label { Text = prompt, Location = new Point(12, 10), Size = new Size(436, 18) });
                TextBox text = new TextBox { Text = value, Location = new Point(12, 32), Width = browse ? 400 : 436 };
                form.Controls.Add(text);
                if (browse)
                {
                    Button pick = new Button { Text = "...", Location = new Point(418, 30), Width = 30 };
                    pick.Click += delegate
                    {
                        using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = text.Text })
                            if (dialog.ShowDialog(form) == DialogResult.OK)
                                text.Text = dialog.SelectedPath;
                    };
                    form.Controls.Add(pick);
                }
                form.AcceptButton = AddButton(form, "OK", DialogResult.OK, 174);
                form.CancelButton = AddButton(form, "Отмена", DialogResult.Cancel, 87);
                return form.ShowDialog(owner) == DialogResult.OK ? text.Text.Trim() : null;
            }
        }

        /// <summary>
        /// Shows a text; when editable, returns the edited text on OK and null otherwise.
        /// </summary>
        internal static string ShowText(IWin32Window owner, string title, string text, bool editable)
        {
            using (Form form = NewDialog(title, 600, 400))
            {
                TextBox box = new TextBox
                {
                    Multiline = true,
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false,
                    ReadOnly = !editable,
                    Text = text,
                    Location = new Point(8, 8),
                    Size = new Size(584, 345),
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    Font = new Font(FontFamily.GenericMonospace, 9F)
                };
                form.Controls.Add(box);
                if (editable)
                {
                    AddButton(form, "OK", DialogResult.OK, 174);
                    form.CancelButton = AddButton(form, "Отмена", DialogResult.Cancel, 87);
                }
                else
                    form.CancelButton = form.AcceptButton = AddButton(form, "Закрыть", DialogResult.Cancel, 87);
                return form.ShowDialog(owner) == DialogResult.OK ? box.Text : null;
            }
        }
    }
}
