using System.IO;
using System.Linq;
using System.Windows.Forms;
using TWTShell_EXE;
using Xunit;

namespace TWTShell.Tests
{
    public class MainWindowTests
    {
        private static void Select(TreeView tree, string text)
        {
            tree.SelectedNode = RunTests.Nodes(tree.Nodes).First(n => n.Text == text);
        }

        [Fact]
        public void MainWindow_ListOpensTheTreeAndBackReturns()
        {
            using (var env = new TestEnv())
            {
                File.WriteAllText(env.Ini, "[InfoRes]\nРесурс А=" + env.Resource() + "\nПустой=" + env.Path_("Empty") + "\nНет=" + env.Path_("None") + "\n");
                Directory.CreateDirectory(env.Path_("Empty"));
                AdminTests.Args();
                using (var main = new frmMain(null))
                {
                    main.Show();
                    Application.DoEvents();
                    TreeView list = Ui.All(AdminTests.Field<Control>(main, "viewInfoRes")).OfType<TreeView>().First();
                    Assert.Equal(new[] { "Ресурс А", "Пустой", "Нет" }, list.Nodes.Cast<TreeNode>().Select(n => n.Text).Take(3));

                    Select(list, "Нет");
                    Assert.False(main.tbNext.Enabled);
                    Select(list, "Пустой");
                    Assert.True(main.tbNext.Enabled);
                    AdminTests.Chain(AdminTests.Close);
                    AdminTests.Call(main, "DoNext");
                    Assert.Contains("нет модулей", Ui.LastText);
                    Assert.True(list.Visible);

                    Select(list, "Ресурс А");
                    Assert.Equal(env.Resource(), AdminTests.Field<ToolStripItem>(main, "tsInfoRes").Text);
                    AdminTests.Call(main, "DoNext");
                    TreeView tree = Ui.All(AdminTests.Field<Control>(main, "viewModules")).OfType<TreeView>().First();
                    Assert.True(tree.Visible);
                    Select(tree, "Тормозная система автомобиля");
                    Assert.Equal("Id 12: brakes.RDR", AdminTests.Field<ToolStripItem>(main, "tsModule").Text);
                    Assert.True(main.tbRun.Enabled);

                    AdminTests.Call(main, "DoBack");
                    Assert.True(list.Visible);
                    Assert.Equal("Ресурс А", list.SelectedNode.Text);
                }
            }
        }

        [Theory]
        [InlineData("mnuDoc_Click", "twtch://local/twtshell/index.htm")]
        [InlineData("mnuTS_Click", "twtch://local/twtshell/SYSTEM/TS/index.htm")]
        [InlineData("mnuVersionInfo_Click", "TWTShellEngine")]
        [InlineData("mnuAbout_Click", "4.8")]
        public void HelpItems_ShowTheirPageOrText(string handler, string text)
        {
            using (new TestEnv())
            using (var main = new frmMain(null))
            {
                AdminTests.Chain(AdminTests.Close);
                AdminTests.Click(main, handler);
                Assert.Contains(text, Ui.LastText);
            }
        }

        [Fact]
        public void WebatsStopIE_EndsAtOnce()
        {
            using (var env = new TestEnv())
            {
                Program.Main(new[] { "/localini:" + env.Ini, "/_webatsStopIE:x" });
                Assert.Contains("Waiting for the browsers of x", File.ReadAllText(env.Path_("TWTShell.log")));
            }
        }
    
        [Fact]
        public void RunByFile_StartsTheShellOnTheChosenFile()
        {
            using (var env = new TestEnv())
            {
                string file = Path.Combine(env.Resource(), "Тормоза", "Brakes", "brakes.RDR");
                AdminTests.Args();
                using (var main = new frmMain(null))
                {
                    var lines = RunTests.Started(env, () =>
                    {
                        Ui.Answer(f =>
                        {
                            Ui.All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                            ((Button)f.AcceptButton).PerformClick();
                        });
                        AdminTests.Click(main, "mnuRunModule_Click");
                    });
                    Assert.Equal(new[] { "\"" + file + "\" /localini:\"" + env.Ini + "\"" }, lines);
                }
            }
        }
    }
}
