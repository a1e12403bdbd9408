using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TWTShell_EXE;
using TWTShellEngine.TWTMsgBox.AdminPassword;
using Xunit;

namespace TWTShell.Tests
{
    public class AdminTests
    {
        internal static readonly Action<Form> Close = f => f.Close();

        internal static Action<Form> Type(string text)
        {
            return f => { Ui.All(f).OfType<TextBox>().First().Text = text; ((Button)f.AcceptButton).PerformClick(); };
        }

        internal static readonly Action<Form> Accept = f => ((Button)f.AcceptButton).PerformClick();

        internal static Action<Form> Click(string button)
        {
            return f => Ui.All(f).OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        /// <summary>
        /// Answers the next dialogs, one step each, in the order they come.
        /// </summary>
        internal static void Chain(params Action<Form>[] steps)
        {
            if (steps.Length > 0)
                Ui.Answer(f => { Chain(steps.Skip(1).ToArray()); steps[0](f); });
        }

        internal static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args.Length > 0 ? args : null);
        }

        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        internal static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// The command line the program was started with, as Program.TWTShellHost.Run keeps it.
        /// </summary>
        internal static void Args(params string[] args)
        {
            typeof(Program.TWTShellHost).GetProperty("m_CommandLineArguments", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, RunTests.Parse(args));
        }

        [Theory]
        [InlineData("pw", "pw", true)]
        [InlineData("pw", "x", false)]
        [InlineData("pw", null, false)]
        [InlineData("", null, true)]
        public void AdminSwitch_AsksThePasswordOnShow(string password, string typed, bool menu)
        {
            using (new TestEnv("[Admin]\nPassword=" + password + "\n"))
            using (frmAdmin form = new frmAdmin())
            {
                Args("/admin");
                Ui.LastText = string.Empty;
                if (password.Length > 0)
                    Chain(typed == null ? new[] { Close } : typed == password ? new[] { Type(typed) } : new[] { Type(typed), Close });
                form.Show();
                Application.DoEvents();
                Assert.Equal(menu, Field<MenuStrip>(form, "mainMenu").Visible);
                Assert.Equal(menu, form.Visible);
                Assert.Equal(typed == "x", Ui.LastText.Contains("Неверный пароль"));
            }
        }

        [Fact]
        public void CopySwitch_CopiesTheResourceAndCloses()
        {
            using (TestEnv env = new TestEnv())
            {
                File.AppendAllText(env.Ini, "[InfoRes]\nResA=" + env.Resource() + "\n");
                Args("/copy");
                using (frmAdmin form = new frmAdmin())
                {
                    Chain(Type(env.Path_("copy")), Close);
                    form.Show();
                    Application.DoEvents();
                    Assert.False(form.Visible);
                }
                Assert.True(File.Exists(env.Path_("copy", "ResA", "Тормоза", "Brakes", "brakes.RDR")));
                Assert.Contains("Ресурс скопирован", Ui.LastText);
            }
        }

        [Theory]
        [InlineData("new", "new", "new")]
        [InlineData("new", "other", "old")]
        public void AdminWindow_ChangesThePasswordAndShowsTheSettingsPath(string first, string second, string saved)
        {
            using (TestEnv env = new TestEnv("[Admin]\nPassword=old\n"))
            using (frmAdmin form = new frmAdmin())
            {
                Chain(Type(first), Type(second), Close);
                Click(form, "tbChangePwd_Click");
                Assert.Contains("Password=" + saved, File.ReadAllText(env.Ini));
                Chain(Close);
                Click(form, "mnuSettingsPathToolStripMenuItem_Click");
                Assert.Contains(env.Ini, Ui.LastText);
            }
        }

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
                    Ui.LastText = string.Empty;
                    Chain(Close);
                    Call(form, "frmMain_KeyDown", form, new KeyEventArgs(Keys.Shift | Keys.F2));
                    Assert.Contains("Введите пароль администратора", Ui.LastText);
                    ToolStripItem menu = Field<ToolStripItem>(form, "mnuBeginAdmin"), label = Field<ToolStripItem>(form, "tsAdmin");
                    string text = menu.Text;
                    Chain(Type("x"), Close);
                    Click(form, "mnuBeginAdmin_Click");
                    Assert.False(Program.TWTShellHost.m_LegacyUI.GlobalAdminMode);
                    Chain(Type("pw"));
                    Click(form, "mnuBeginAdmin_Click");
                    Assert.True(Program.TWTShellHost.m_LegacyUI.GlobalAdminMode);
                    Assert.True(label.Visible);
                    Assert.NotEqual(text, menu.Text);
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
                    Program.TWTShellHost.m_LegacyUI.GlobalAdminMode = false;
                }
            }
        }

        [Fact]
        public void InfoResDialog_AddsAResourceTheListShows_AndLogIsShown()
        {
            using (TestEnv env = new TestEnv())
            using (frmMain form = new frmMain(null))
            {
                string res = env.Resource("ResC");
                form.Show();
                Application.DoEvents();
                Chain(f => { Chain(Type(res), Type("Ресурс В")); Click("Добавить...")(f); Click("OK")(f); });
                Call(form, "ShowInfoResDialog");
                Assert.Contains("Ресурс В=" + res, File.ReadAllText(env.Ini));
                TreeView list = Ui.All(Field<Control>(form, "viewInfoRes")).OfType<TreeView>().Single();
                Assert.Contains("Ресурс В", list.Nodes.Cast<TreeNode>().Select(n => n.Text));
                TWTShellEngine.LogManager.LogException(new Exception("запись журнала"));
                Chain(Close);
                Click(form, "mnuLog_Click");
                Assert.Contains("запись журнала", Ui.LastText);
            }
        }

        internal static void Select(Control view, string caption)
        {
            TreeView tree = Ui.All(view).OfType<TreeView>().Single();
            Func<TreeNodeCollection, TreeNode> find = null;
            find = nodes => nodes.Cast<TreeNode>().Select(n => n.Text == caption ? n : find(n.Nodes)).FirstOrDefault(n => n != null);
            tree.SelectedNode = find(tree.Nodes);
        }

        /// <summary>
        /// Marks and copies through CViewModules; every admin password prompt is answered and
        /// counted: once per module view, never in global admin mode.
        /// </summary>
        [Fact]
        public void ModuleCopy_MarksWithThePasswordOncePerViewAndCopiesModuleFolders()
        {
            int asked = 0;
            using (TestEnv env = new TestEnv("[Admin]\nPassword=pw\n"))
            using (Form host = new Form())
            using (Timer answer = new Timer { Interval = 50 })
            {
                answer.Tick += delegate
                {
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
                    Select(view, "Тормозная система автомобиля");
                    view.SelectForCopy();
                    Select(view, "Система охлаждения");
                    view.SelectForCopy();
                    Chain(Click("No"));
                    Assert.False(view.CanCancelModulesView(host));
                    Chain(Type(env.Path_("marked")), Close);
                    view.DoModuleCopy();
                    Assert.Equal(1, asked);
                    Assert.True(File.Exists(env.Path_("marked", "Тормоза", "Brakes", "brakes.RDR")));
                    Assert.True(File.Exists(env.Path_("marked", "Двигатель", "Cooling", "doc.htm")));
                    Assert.False(Directory.Exists(env.Path_("marked", "Тормоза", "Parking")));

                    view.OnCancelModulesView();
                    Assert.False(view.AnyModuleSelectedForCopy);
                    Assert.True(view.CanCancelModulesView(host));
                    view.SelectAllForCopy(true);
                    Assert.Equal(2, asked);
                    Assert.True(view.AnyModuleSelectedForCopy);

                    view.OnCancelModulesView();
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
    }
}
