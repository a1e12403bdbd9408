/*
 * Covers navigation and menus of frmMain: going from the resource list to the module tree and
 * back, refresh and the list display options, the help items, the /_webatsStopIE switch and
 * starting a module by file. Private controls and handlers are reached by name through Field, Call
 * and Click. The asserts read toolbar Enabled states, status labels and LastText.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TWTShell_EXE;
using Xunit;
using static TWTShell.Tests.Ui;

namespace TWTShell.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindow_ListOpensTheTreeAndBackReturns()
        {
            using (var env = new TestEnv())
            {
                // WriteAllText replaces the ini, so the first three list entries are exactly a
                // valid resource, an empty folder and a missing folder, in this order.
                File.WriteAllText(env.Ini, "[InfoRes]\nРесурс А=" + env.Resource() + "\nПустой=" + env.Path_("Empty") + "\nНет=" + env.Path_("None") + "\n");
                Directory.CreateDirectory(env.Path_("Empty"));
                Args();
                using (var main = new frmMain(null))
                {
                    main.Show();
                    Application.DoEvents();
                    TreeView list = All(Field<Control>(main, "viewInfoRes")).OfType<TreeView>().First();
                    Assert.Equal(new[] { "Ресурс А", "Пустой", "Нет" }, list.Nodes.Cast<TreeNode>().Select(n => n.Text).Take(3));

                    // A missing folder disables tbNext. An empty folder enables it, but DoNext
                    // then warns "нет модулей" and stays on the list.
                    Select(list, "Нет");
                    Assert.False(main.tbNext.Enabled);
                    Select(list, "Пустой");
                    Assert.True(main.tbNext.Enabled);
                    LastText = string.Empty;
                    Chain(Close);
                    Call(main, "DoNext");
                    Assert.Contains("нет модулей", LastText);
                    Assert.True(list.Visible);

                    Select(list, "Ресурс А");
                    // The tsInfoRes status label shows the path of the selected resource.
                    Assert.Equal(env.Resource(), Field<ToolStripItem>(main, "tsInfoRes").Text);
                    Call(main, "DoNext");
                    TreeView tree = All(Field<Control>(main, "viewModules")).OfType<TreeView>().First();
                    Assert.True(tree.Visible);
                    Select(tree, "Тормозная система автомобиля");
                    // tsModule shows the module id and file, here "Id 12: brakes.RDR", and tbRun
                    // becomes enabled.
                    Assert.Equal("Id 12: brakes.RDR", Field<ToolStripItem>(main, "tsModule").Text);
                    Assert.True(main.tbRun.Enabled);

                    // DoBack returns to the list with the same resource still selected.
                    Call(main, "DoBack");
                    Assert.True(list.Visible);
                    Assert.Equal("Ресурс А", list.SelectedNode.Text);
                }
            }
        }

        [Fact]
        public void RefreshAndListSettings_RebuildTheModuleTree()
        {
            using (var env = new TestEnv())
            using (frmMain main = env.OpenResource())
            {
                TreeView tree = All(Field<Control>(main, "viewModules")).OfType<TreeView>().Single();
                env.Write("ResA/Двигатель/Oil/oil.RDR", "[Module]\nName=Масло\n");
                // oil.RDR is written after the tree was built, so only the refresh can make Масло
                // selectable.
                Click(main, "mnuRefresh_Click");
                Select(tree, "Масло");
                // Only the Checked values are set and no handler is clicked, so the tree must
                // rebuild from the change alone. Groups off gives a flat list under the root node.
                // Names with files gives "Name (file)". Only the brakes module has an id, so only
                // it gets the [12] prefix.
                Field<ToolStripMenuItem>(main, "mnuModListGroups").Checked = false;
                Field<ToolStripMenuItem>(main, "mnuModListShowModNames").Checked = true;
                Field<ToolStripMenuItem>(main, "mnuModListShowModIds").Checked = true;
                Assert.Equal(new[] { "Масло (oil.RDR)", "Система охлаждения (cooling.ATS)", "Стояночный тормоз (parking.RDR)", "[12] Тормозная система автомобиля (brakes.RDR)" },
                    tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Theory]
        [InlineData("mnuDoc_Click", "twtch://local/twtshell/index.htm")]
        [InlineData("mnuTS_Click", "twtch://local/twtshell/SYSTEM/TS/index.htm")]
        [InlineData("mnuVersionInfo_Click", "TWTShellEngine")]
        [InlineData("mnuAbout_Click", "Реализация: 4.8")]
        public void HelpItems_ShowTheirPageOrText(string handler, string text)
        {
            using (new TestEnv())
            using (var main = new frmMain(null))
            {
                LastText = string.Empty;
                Chain(Close);
                Click(main, handler);
                Assert.Contains(text, LastText);
            }
        }

        [Fact]
        public void WebatsStopIE_EndsAtOnce()
        {
            using (var env = new TestEnv())
            {
                // Program.Main returns without showing a window, and the log in the test folder
                // must record the wait for x.
                Program.Main(new[] { "/localini:" + env.Ini, "/_webatsStopIE:x" });
                Assert.Contains("Waiting for the browsers of x", File.ReadAllText(env.Path_("TWTShell.log")));
            }
        }
    
        /// <summary>
        /// mnuRunModule_Click opens a dialog with an editable combo box. The typed file is started
        /// with /localini pointing at the test ini.
        /// </summary>
        [Fact]
        public void RunByFile_StartsTheShellOnTheChosenFile()
        {
            using (var env = new TestEnv())
            {
                string file = Path.Combine(env.Resource(), "Тормоза", "Brakes", "brakes.RDR");
                Args();
                using (var main = new frmMain(null))
                {
                    var lines = env.Started(() =>
                    {
                        Answer(f =>
                        {
                            // The DropDown-style combo is the one that accepts free text; a
                            // DropDownList box could not take an arbitrary path.
                            All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                            Accept(f);
                        });
                        Click(main, "mnuRunModule_Click");
                    });
                    Assert.Equal(new[] { "\"" + file + "\" /localini:\"" + env.Ini + "\"" }, lines);
                }
            }
        }
    }
}
