/*
 * Drives the administrator features of the shell through its real forms: the /admin and /copy
 * switches of frmAdmin, the password change, the Shift+F2 admin mode of frmMain, the resource
 * dialog and module copying in CViewModules. Each test builds a TestEnv whose text becomes the
 * settings ini. It queues the answers to the coming dialogs with Chain, or with a timer where
 * prompts appear inside other calls, before the call that opens them. It then invokes private
 * handlers by name through Click and Call and checks the ini, the copied files and LastText, the
 * text of the last message shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TWTShell_EXE;
using TWTShellEngine.TWTMsgBox.AdminPassword;
using Xunit;
using static TWTShell.Tests.Ui;

namespace TWTShell.Tests
{
    public class AdminTests
    {
        /// <summary>
        /// Three cases. A set password typed correctly shows the window and its menu. A set
        /// password whose prompt is closed leaves both hidden. An empty password asks nothing and
        /// shows them.
        /// </summary>
        [Theory]
        [InlineData("pw", "pw", true)]
        [InlineData("pw", null, false)]
        [InlineData("", null, true)]
        public void AdminSwitch_AsksThePasswordOnShow(string password, string typed, bool menu)
        {
            // With password "" the ini holds an empty Password entry, which counts as no password.
            using (new TestEnv("[Admin]\nPassword=" + password + "\n"))
            using (frmAdmin form = new frmAdmin())
            {
                Args("/admin");
                // Nothing is queued when no prompt is expected; a null typed value closes the
                // prompt instead of answering it.
                if (password.Length > 0)
                    Chain(typed == null ? Close : Type(typed));
                form.Show();
                // DoEvents lets the messages queued by Show run before visibility is read.
                Application.DoEvents();
                // The menu and the form itself must both follow the outcome of the prompt.
                Assert.Equal(menu, Field<MenuStrip>(form, "mainMenu").Visible);
                Assert.Equal(menu, form.Visible);
            }
        }

        /// <summary>
        /// Under /copy, frmAdmin copies a resource from the [InfoRes] list into the typed folder
        /// and then hides. The resource folder name ResA is kept under the target, so brakes.RDR
        /// lands in copy/ResA/Тормоза/Brakes.
        /// </summary>
        [Fact]
        public void CopySwitch_CopiesTheResourceAndCloses()
        {
            using (TestEnv env = new TestEnv())
            {
                // AppendAllText adds the ResA entry after what TestEnv already put in the ini.
                File.AppendAllText(env.Ini, "[InfoRes]\nResA=" + env.Resource() + "\n");
                Args("/copy");
                using (frmAdmin form = new frmAdmin())
                {
                    // The target folder is typed into the copy dialog; Close then dismisses the
                    // message that follows the copy.
                    Chain(Type(env.Path_("copy")), Close);
                    form.Show();
                    Application.DoEvents();
                    Assert.False(form.Visible);
                }
                Assert.True(File.Exists(env.Path_("copy", "ResA", "Тормоза", "Brakes", "brakes.RDR")));
                Assert.Contains("Ресурс скопирован", LastText);
            }
        }

        [Fact]
        public void AdminWindow_ChangesThePasswordAndShowsTheSettingsPath()
        {
            using (TestEnv env = new TestEnv("[Admin]\nPassword=old\n"))
            using (frmAdmin form = new frmAdmin())
            {
                // Both prompts are answered with "new", and Close dismisses the message that
                // follows; the ini must then hold Password=new.
                Chain(Type("new"), Type("new"), Close);
                Click(form, "tbChangePwd_Click");
                Assert.Contains("Password=new", File.ReadAllText(env.Ini));
                // The settings-path handler shows a message whose text must include the ini path.
                Chain(Close);
                Click(form, "mnuSettingsPathToolStripMenuItem_Click");
                Assert.Contains(env.Ini, LastText);
            }
        }

        /// <summary>
        /// Shift+F2 with a password set asks for it; Close cancels that prompt. mnuBeginAdmin with
        /// a wrong password keeps admin mode off. The right one turns it on, shows the tsAdmin
        /// label and changes the menu text. Clicking the label asks for confirmation: No keeps the
        /// mode, Yes ends it and restores the label and the menu text.
        /// </summary>
        [Fact]
        public void AdminWindowByShiftF2_AdminModeBeginsWithThePasswordAndTheLabelEndsIt()
        {
            using (new TestEnv("[Admin]\nPassword=pw\n"))
            using (frmMain form = new frmMain(null))
            {
                try
                {
                    form.Show();
                    Application.DoEvents();
                    // Cleared so that Contains sees only the message the key press shows.
                    LastText = string.Empty;
                    Chain(Close);
                    Call(form, "frmMain_KeyDown", form, new KeyEventArgs(Keys.Shift | Keys.F2));
                    Assert.Contains("Введите пароль администратора", LastText);
                    ToolStripItem menu = Field<ToolStripItem>(form, "mnuBeginAdmin"), label = Field<ToolStripItem>(form, "tsAdmin");
                    // Kept to check that the menu text changes in admin mode and returns
                    // afterwards.
                    string text = menu.Text;
                    // The wrong password "x" produces a message, so Close is queued after it.
                    Chain(Type("x"), Close);
                    Click(form, "mnuBeginAdmin_Click");
                    Assert.False(Program.TWTShellHost.m_LegacyUI.GlobalAdminMode);
                    // Only Type is queued, because no message follows the right password.
                    Chain(Type("pw"));
                    Click(form, "mnuBeginAdmin_Click");
                    Assert.True(Program.TWTShellHost.m_LegacyUI.GlobalAdminMode);
                    Assert.True(label.Visible);
                    Assert.NotEqual(text, menu.Text);
                    // Answering "No" to the confirmation leaves admin mode on and the label
                    // visible.
                    Chain(Click("No"));
                    Click(form, "tsAdmin_Click");
                    Assert.True(label.Visible);
                    Chain(Click("Yes"));
                    Click(form, "tsAdmin_Click");
                    Assert.False(Program.TWTShellHost.m_LegacyUI.GlobalAdminMode);
                    Assert.False(label.Visible);
                    Assert.Equal(text, menu.Text);
                }
                finally
                {
                    // Reset even when an assert fails, because the flag lives on the static
                    // Program.TWTShellHost and would carry into later tests.
                    Program.TWTShellHost.m_LegacyUI.GlobalAdminMode = false;
                }
            }
        }

        /// <summary>
        /// ShowInfoResDialog adds a resource saved as name=path in the ini and shown in the
        /// viewInfoRes tree. An exception then logged through LogManager must appear in the window
        /// mnuLog opens.
        /// </summary>
        [Fact]
        public void InfoResDialog_AddsAResourceTheListShows_AndLogIsShown()
        {
            using (TestEnv env = new TestEnv())
            using (frmMain form = new frmMain(null))
            {
                string res = env.Resource("ResC");
                form.Show();
                Application.DoEvents();
                // The outer answer works the resource dialog. The inner Chain (path, then name)
                // has to be queued before "Добавить..." is clicked, because that click opens the
                // two prompts it answers; OK then closes the dialog.
                Chain(f => { Chain(Type(res), Type("Ресурс В")); Click("Добавить...")(f); Click("OK")(f); });
                Call(form, "ShowInfoResDialog");
                Assert.Contains("Ресурс В=" + res, File.ReadAllText(env.Ini));
                // Single fails the test if viewInfoRes holds more or fewer than one TreeView.
                TreeView list = All(Field<Control>(form, "viewInfoRes")).OfType<TreeView>().Single();
                Assert.Contains("Ресурс В", list.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Written straight to the log so that the log window has a known line to show.
                TWTShellEngine.LogManager.LogException(new Exception("запись журнала"));
                Chain(Close);
                Click(form, "mnuLog_Click");
                Assert.Contains("запись журнала", LastText);
            }
        }

        /// <summary>
        /// Marks and copies through CViewModules; every admin password prompt is answered and
        /// counted: once per module view, never in global admin mode.
        /// </summary>
        [Fact]
        public void ModuleCopy_MarksWithThePasswordOncePerViewAndCopiesModuleFolders()
        {
            // Counts the AdminPassword prompts the timer answers.
            int asked = 0;
            using (TestEnv env = new TestEnv("[Admin]\nPassword=pw\n"))
            using (Form host = new Form())
            using (Timer answer = new Timer { Interval = 50 })
            {
                // A WinForms Timer ticks on the UI thread even while a modal prompt runs its own
                // loop, so it can find and answer, every 50 ms, the prompts that block the calls
                // below.
                answer.Tick += delegate
                {
                    // ToList copies the matches first, because answering a prompt closes it and
                    // changes Application.OpenForms during the loop.
                    foreach (AdminPassword prompt in Application.OpenForms.OfType<AdminPassword>().Where(f => f.Visible).ToList())
                    {
                        asked++;
                        Type("pw")(prompt);
                    }
                };
                answer.Start();
                CViewModules view = new CViewModules { Dock = DockStyle.Fill };
                host.Controls.Add(view);
                host.Show();
                view.Scan("ResA", env.Resource(), false);
                try
                {
                    // Two modules are marked, but only the first marking prompts; the second
                    // reuses the grant of the same view.
                    Select(view, "Тормозная система автомобиля");
                    view.SelectForCopy();
                    Select(view, "Система охлаждения");
                    view.SelectForCopy();
                    // With modules marked, cancelling the view asks a question; "No" keeps the
                    // marks, so CanCancelModulesView returns false.
                    Chain(Click("No"));
                    Assert.False(view.CanCancelModulesView(host));
                    // DoModuleCopy copies the folder of each marked module under the target,
                    // keeping its group folder: Тормоза/Brakes and Двигатель/Cooling, but not the
                    // unmarked Parking.
                    Chain(Type(env.Path_("marked")), Close);
                    view.DoModuleCopy();
                    Assert.Equal(1, asked);
                    Assert.True(File.Exists(env.Path_("marked", "Тормоза", "Brakes", "brakes.RDR")));
                    Assert.True(File.Exists(env.Path_("marked", "Двигатель", "Cooling", "doc.htm")));
                    Assert.False(Directory.Exists(env.Path_("marked", "Тормоза", "Parking")));

                    // OnCancelModulesView clears the marks and also the grant, so SelectAllForCopy
                    // prompts again and the count becomes 2.
                    view.OnCancelModulesView();
                    Assert.False(view.AnyModuleSelectedForCopy);
                    Assert.True(view.CanCancelModulesView(host));
                    view.SelectAllForCopy(true);
                    Assert.Equal(2, asked);
                    Assert.True(view.AnyModuleSelectedForCopy);

                    view.OnCancelModulesView();
                    // In global admin mode no prompt appears, so asked stays 2. With no marks,
                    // DoModuleCopy copies only the selected module.
                    Program.TWTShellHost.m_LegacyUI.GlobalAdminMode = true;
                    Select(view, "Стояночный тормоз");
                    Chain(Type(env.Path_("current")), Close);
                    view.DoModuleCopy();
                    Assert.Equal(2, asked);
                    Assert.True(File.Exists(env.Path_("current", "Тормоза", "Parking", "parking.RDR")));
                    Assert.False(Directory.Exists(env.Path_("current", "Тормоза", "Brakes")));
                }
                finally
                {
                    Program.TWTShellHost.m_LegacyUI.GlobalAdminMode = false;
                }
            }
        }

        /// <summary>
        /// F6 loads report data; copying has a key of its own in the main window.
        /// </summary>
        [Fact]
        public void ModuleCopy_ShiftF6CopiesTheCurrentModule()
        {
            // ProcessCmdKey is called with a message built for the form handle and Shift+F6. The
            // selected module's folder must appear under keyed, together with its group folder
            // Тормоза.
            using (TestEnv env = new TestEnv())
            using (frmMain form = env.OpenResource())
            {
                Select(form, "Стояночный тормоз");
                Chain(Type(env.Path_("keyed")), Close);
                Call(form, "ProcessCmdKey", Message.Create(form.Handle, 0x100, IntPtr.Zero, IntPtr.Zero), Keys.Shift | Keys.F6);
                Assert.True(File.Exists(env.Path_("keyed", "Тормоза", "Parking", "parking.RDR")));
            }
        }
    }
}
