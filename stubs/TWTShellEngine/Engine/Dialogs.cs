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

        /// <summary>
        /// Makes form a dialog centred on its owner; a fixed-size one unless sizable.
        /// </summary>
        internal static Form NewDialog(Form form, string title, int width, int height, bool sizable)
        {
            form.Text = title;
            form.FormBorderStyle = sizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = sizable;
            form.ShowInTaskbar = false;
            form.ClientSize = new Size(width, height);
            return form;
        }

        internal static Button AddButton(Form form, string text, DialogResult result, int right)
        {
            Button button = new Button { Text = text, DialogResult = result, AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            button.Location = new Point(form.ClientSize.Width - right, form.ClientSize.Height - 35);
            form.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Adds the ok button and Отмена, which Esc presses, at the bottom right; returns the ok
        /// button.
        /// </summary>
        internal static Button AddOkCancel(Form form, string ok)
        {
            Button button = AddButton(form, ok, DialogResult.OK, 174);
            form.CancelButton = AddButton(form, "Отмена", DialogResult.Cancel, 87);
            return button;
        }

        /// <summary>
        /// Asks for one line of text; with browse, a button picks a folder (true) for it. Null when
        /// cancelled.
        /// </summary>
        internal static string InputBox(IWin32Window owner, string title, string prompt, string value, bool browse)
        {
            using (Form form = NewDialog(new Form(), title, 460, 110, false))
            {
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
                form.AcceptButton = AddOkCancel(form, "OK");
                return form.ShowDialog(owner) == DialogResult.OK ? text.Text.Trim() : null;
            }
        }

        /// <summary>
        /// Shows a text; when editable, returns the edited text on OK and null otherwise.
        /// </summary>
        internal static string ShowText(IWin32Window owner, string title, string text, bool editable)
        {
            using (Form form = NewDialog(new Form(), title, 600, 400, true))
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
                    AddOkCancel(form, "OK");
                else
                    form.CancelButton = form.AcceptButton = AddButton(form, "Закрыть", DialogResult.Cancel, 87);
                return form.ShowDialog(owner) == DialogResult.OK ? box.Text : null;
            }
        }
    }
}
