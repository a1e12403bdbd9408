/*
 * Tests module launching: the model runner started by Run_TWTShellDotNet51_EXE with its group and
 * switches, the message for a missing file, the run button of frmMain, and the frmSelect dialog
 * including the /__treescan rescan. It also holds Parse and Runner, helpers the other test classes
 * share. Runner reads the window a run opens from a timer, because the run call blocks until that
 * window closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TWTShell_EXE;
using TWTShellDotNet51_EXE;
using Xunit;
using static TWTShell.Tests.Ui;

namespace TWTShell.Tests
{
    public class RunTests
    {
        /// <summary>
        /// Fails the test at once when Parse refuses the arguments, so callers always get a parsed
        /// object; ProgramTests builds its own where refusal is expected.
        /// </summary>
        internal static Program.TWTShellHost.CommandLineArguments Parse(params string[] args)
        {
            var result = new Program.TWTShellHost.CommandLineArguments();
            Assert.True(result.Parse(args));
            return result;
        }

        /// <summary>
        /// Runs run and gives back the texts of the first window it shows (the model runner),
        /// closing that window after act, if given, has worked it.
        /// </summary>
        internal static string Runner(Action run, Action<Form> act = null)
        {
            string text = null;
            // The WinForms Timer ticks on the UI thread inside the modal loop that run enters, so
            // it can read and close the window while run is blocked.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // Takes the most recently opened visible form; until one appears, the tick
                    // returns and waits for the next tick.
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (form == null) return;
                    // Stopped first, so that the dialogs act opens, or later forms, are not taken
                    // by another tick.
                    timer.Stop();
                    // The text is the window caption followed by each control's Text, one per
                    // line.
                    text = form.Text + "\n" + string.Join("\n", All(form).Select(c => c.Text));
                    act?.Invoke(form);
                    // Closing the window lets run return; if no window ever appears, text stays
                    // null.
                    form.Close();
                };
                timer.Start();
                run();
            }
            return text;
        }

        /// <summary>
        /// Three command lines: a module file with group 3, /run with extra switches passed
        /// through, and /module with group 1 and overrides for caption, id, appdata and parameter.
        /// Without /moduleId the id shown is the module's own 12. The switches are printed in a
        /// fixed order (appdata, moduleId, RDRParam, RDRCaption) whatever their order on the
        /// command line.
        /// </summary>
        [Theory]
        [InlineData(new[] { "{m}|3" }, "Тормозная система автомобиля", "12", "3", "")]
        [InlineData(new[] { "/run:{m}", "/config", "/demo" }, "Тормозная система автомобиля", "12", "", "/config /demo")]
        [InlineData(new[] { "/module:{m}|1", "/RDRCaption:Свой", "/moduleId:5", "/appdata:r.txt", "/RDRParam:p" }, "Свой", "5", "1",
            "/appdata:\"r.txt\" /moduleId:5 /RDRParam:\"p\" /RDRCaption:\"Свой\"")]
        public void Launcher_RunsModuleFileWithGroupAndSwitches(string[] cmdline, string caption, string id, string group, string switches)
        {
            using (var env = new TestEnv())
            {
                string module = Path.Combine(env.Resource(), "Тормоза", "Brakes", "brakes.RDR");
                // {m} stands in the data for the module path, which depends on the test folder.
                var args = Parse(cmdline.Select(a => a.Replace("{m}", module)).ToArray());

                string text = Runner(() => TWTShellDotNet51.Run_TWTShellDotNet51_EXE(args));

                Assert.StartsWith(caption + " - ТВТ Shell", text);
                // The runner window separates its fields with \r\n.
                Assert.Contains("Файл: " + module + "\r\nId: " + id + "\r\nГруппа: " + group + "\r\nПараметры: " + switches, text);
            }
        }

        [Fact]
        public void Launcher_MissingModuleFileIsReported()
        {
            using (var env = new TestEnv())
            {
                Answer(f => f.Close());
                // The "|1" after the path is the group; the message must say the file was not
                // found and name its path, and Answer closes it.
                TWTShellDotNet51.Run_TWTShellDotNet51_EXE(Parse(env.Path_("nosuch.RDR") + "|1"));
                Assert.Contains("не найден", LastText);
                Assert.Contains(env.Path_("nosuch.RDR"), LastText);
            }
        }

        [Fact]
        public void MainWindow_RunButtonStartsTheSelectedModule()
        {
            using (var env = new TestEnv())
            using (frmMain main = env.OpenResource())
            {
                Select(main, "Стояночный тормоз");
                // tbRun is clicked and then cmdTimer's tick is called directly instead of waited
                // for. After both, the form is disposed and exactly one command line, parking.RDR
                // with group 2 and /localini, has been started.
                var lines = env.Started(() => { Click(main, "tbRun_Click"); Click(main, "cmdTimer_Tick"); });
                Assert.True(main.IsDisposed);
                Assert.Equal(new[] { "\"" + Path.Combine(env.Path_("ResA"), "Тормоза", "Parking", "parking.RDR") + "|2\" /localini:\"" + env.Ini + "\"" }, lines);
            }
        }

        [Fact]
        public void SelectDialog_OkRunsTheChosenModule()
        {
            using (var env = new TestEnv())
            {
                // /selectex points frmSelect at the test resource. Choosing a module and accepting
                // returns OK and writes "path|group" back into args.module.
                var args = Parse("/selectex:" + env.Resource());
                Answer(f => { Select(f, "Стояночный тормоз"); Accept(f); });

                using (var select = new frmSelect(args))
                    Assert.Equal(DialogResult.OK, select.Display(args));

                Assert.Equal(Path.Combine(env.Path_("ResA"), "Тормоза", "Parking", "parking.RDR") + "|2", args.module);
            }
        }

        [Fact]
        public void SelectDialog_OpensAnHtmlResourceAndSaysAFolderHasNoModules()
        {
            using (var env = new TestEnv())
            {
                // The HTML resource's index.htm goes to xdg-open, here a script that writes its argument down.
                string index = env.Write("Html/index.htm", "<html></html>"), opened = env.Path_("opened");
                File.AppendAllText(env.Ini, "[InfoRes]\nHtml=" + env.Path_("Html") + "\n");
                string opener = env.Script("bin/xdg-open", "echo \"$1\" > \"" + opened + "\"");
                string path = Environment.GetEnvironmentVariable("PATH");
                // The script's folder is put first on PATH, with ':' as the separator as on Unix,
                // so it is found before any other xdg-open; finally restores the old PATH.
                Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(opener) + ":" + path);
                try
                {
                    var args = Parse("/select");
                    Answer(f => { Click("Открыть ресурс")(f); Close(f); });
                    using (var select = new frmSelect(args))
                        Assert.Equal(DialogResult.Cancel, select.Display(args));
                    // The opener runs as a separate process, so the test polls up to 100 × 50 ms,
                    // about 5 s, for the file it writes.
                    for (int i = 0; i < 100 && !File.Exists(opened); i++)
                        System.Threading.Thread.Sleep(50);
                    Assert.Equal(index, File.ReadAllText(opened).Trim());
                }
                finally { Environment.SetEnvironmentVariable("PATH", path); }

                // A /selectex folder that does not exist first warns "нет модулей" and then falls
                // back to the resource list, which must show Html.
                var selectexArgs = Parse("/selectex:" + env.Path_("nowhere"));
                bool listed = false;
                string warning = null;
                // Two answers, in order: the first records the warning text, the second checks for
                // a visible tree holding an Html node; each then closes its window.
                Chain(f => { warning = LastText; Close(f); }, f => { listed = All(f).OfType<TreeView>().Any(t => t.Visible && t.Nodes.Cast<TreeNode>().Any(n => n.Text == "Html")); Close(f); });
                using (var select = new frmSelect(selectexArgs))
                    select.Display(selectexArgs);
                Assert.Contains("нет модулей", warning);
                Assert.True(listed);
            }
        }

        [Fact]
        public void MainWindow_ConfigAndDocOnlyWhereGivenAndTreeScanRescans()
        {
            using (var env = new TestEnv())
            {
                // The script creates Новая/M/m.RDR, a module named Новый, inside the folder passed
                // as its first argument.
                string scanner = env.Script("scan.sh", "mkdir -p \"$1/Новая/M\" && printf '[Module]\\nName=Новый\\n' > \"$1/Новая/M/m.RDR\"");
                Args("/__treescan:" + scanner);

                using (var main = new frmMain(new frmMain.CExtResInfo { m_Path = env.Resource(), m_Name = "ResA" }))
                {
                    main.Show();
                    Application.DoEvents();
                    // Selects the first node with the given text in any tree and returns the
                    // Enabled states of run, config and doc; it returns null while no node has
                    // that text.
                    Func<string, bool[]> select = text =>
                    {
                        TreeNode node = All(main).OfType<TreeView>().SelectMany(t => Nodes(t.Nodes)).FirstOrDefault(n => n.Text == text);
                        if (node == null) return null;
                        node.TreeView.SelectedNode = node;
                        return new[] { main.tbRun.Enabled, main.tbModuleConfig.Enabled, main.tbModuleDoc.Enabled };
                    };
                    // Parking has a config but no doc; Cooling has a doc but no config.
                    Assert.Equal(new[] { true, true, false }, select("Стояночный тормоз"));
                    Assert.Equal(new[] { true, false, true }, select("Система охлаждения"));

                    Call(main, "frmMain_KeyDown", main, new KeyEventArgs(Keys.Control | Keys.F5));
                    // The rescan finishes asynchronously, so the loop pumps messages and waits up
                    // to about 5 s for the new node to appear.
                    for (int i = 0; i < 100 && select("Новый") == null; i++)
                    {
                        System.Threading.Thread.Sleep(50);
                        Application.DoEvents();
                    }
                    Assert.NotNull(select("Новый"));
                }
            }
        }
    }
}
