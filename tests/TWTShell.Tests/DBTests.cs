using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TWTShell_EXE;
using TWTShellDotNet51_EXE;
using Xunit;
using static TWTShell.Tests.AdminTests;

namespace TWTShell.Tests
{
    public class DBTests
    {
        /// <summary>
        /// The main window on the module tree of ResA, the only resource of the list.
        /// </summary>
        private static frmMain OpenResource(TestEnv env)
        {
            File.AppendAllText(env.Ini, "[InfoRes]\nResA=" + env.Resource() + "\n[DB]\nFolder=" + env.Path_("DB") + "\n");
            Args();
            frmMain form = new frmMain(null);
            form.Show();
            Application.DoEvents();
            Call(form, "DoNext");
            return form;
        }

        /// <summary>
        /// The command lines the shell was started again with, from the log; DISPLAY is cleared so
        /// that the child ends at once.
        /// </summary>
        private static string Started(TestEnv env, Action action)
        {
            string display = Environment.GetEnvironmentVariable("DISPLAY");
            Environment.SetEnvironmentVariable("DISPLAY", null);
            try
            {
                action();
            }
            finally
            {
                Environment.SetEnvironmentVariable("DISPLAY", display);
            }
            string log = env.Path_("TWTShell.log");
            return File.Exists(log) ? string.Join("\n", File.ReadAllLines(log).Where(l => l.Contains(" Run: "))) : string.Empty;
        }

        [Theory]
        [InlineData("mnuLoadAppDataForAll_Click", null, "Тормоза\\Brakes\\brakes.RDR/2", "Тормоза/Brakes/brakes.RDR\" /appdata:\"{0}\" /moduleId:12 ")]
        [InlineData("mnuLoadAppData_Click", "Стояночный тормоз", "G\\Other\\other.RDR/1", "Тормоза/Parking/parking.RDR\" /appdata:\"{0}\" /localini:")]
        [InlineData("mnuLoadAppDataForAll_Click", null, "G\\Other\\other.RDR/1", null)]
        public void LoadAppData_RunsTheModuleOfTheSelectionOrOfTheReport(string handler, string select, string module, string run)
        {
            using (TestEnv env = new TestEnv())
            using (frmMain form = OpenResource(env))
            {
                string report = env.Write("DB/r.TWTReport", "[Report]\nModule=" + module + "\nUser=Иванов\n");
                if (select != null)
                    Select(Field<Control>(form, "viewModules"), select);
                Ui.LastText = string.Empty;
                Chain(run == null ? new[] { Accept, Close } : new[] { Accept });
                string started = Started(env, () => Click(form, handler));
                if (run == null)
                {
                    Assert.Equal(string.Empty, started);
                    Assert.Contains("нет в ресурсе", Ui.LastText);
                }
                else
                    Assert.Contains("\"" + env.Path_("ResA") + "/" + string.Format(run, report), started);
            }
        }

        [Fact]
        public void Explorer_ListsTheReportsAndOpensOne_SettingsChangeTheFolder()
        {
            using (TestEnv env = new TestEnv())
            using (frmMain form = OpenResource(env))
            {
                env.Write("DB/a.TWTReport", "[Report]\nModule=m/1\nUser=Иванов\n");
                string second = env.Write("DB/b.TWTReport", "[Report]\nModule=m/1\nUser=Петров\n");
                Chain(f =>
                {
                    ListView list = Ui.All(f).OfType<ListView>().Single();
                    Assert.Equal(new[] { "Иванов", "Петров" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                    list.Items[1].Selected = true;
                    Accept(f);
                });
                Assert.Contains("/twtreport:\"" + second + "\"", Started(env, () => Click(form, "mnuDB_Click")));

                Chain(Type(env.Path_("DB2")));
                Click(form, "mnuDBSettings_Click");
                Assert.Contains("Folder=" + env.Path_("DB2"), File.ReadAllText(env.Ini));
            }
        }

        [Fact]
        public void ReportSwitch_ShowsTheReport()
        {
            using (TestEnv env = new TestEnv())
            {
                string report = env.Write("r.TWTReport", "[Report]\nModule=m/1\nUser=Иванов\nScore=5\n");
                var args = new Program.TWTShellHost.CommandLineArguments();
                Assert.True(args.Parse(new[] { "/twtreport:" + report }));
                Chain(Close);
                TWTShellDotNet51.Run_TWTShellDotNet51_EXE(args);
                Assert.Contains("Score=5", Ui.LastText);
            }
        }

        /// <summary>
        /// 2025 opens the manifest (a path ending in a separator is taken as the file), 2026 gives
        /// its full path, 2029 its id, 2031 closes it; a missing manifest is said so.
        /// </summary>
        [Fact]
        public void LegacyCommands_OpenTheManifestGiveItsPathAndIdAndClose()
        {
            using (TestEnv env = new TestEnv())
            {
                CLegacyUI legacy = Program.TWTShellHost.m_LegacyUI;
                string path = string.Empty, res = env.Resource();
                Assert.Equal(1, legacy.ExecuteLegacyUI(2025, 0, 0, res + "/Тормоза\\Brakes\\brakes.RDR/", string.Empty));
                Assert.Equal(1, legacy.ExecuteLegacyUI(2026, 0, 0, string.Empty, string.Empty, ref path));
                Assert.Equal(Path.Combine(res, "Тормоза", "Brakes", "brakes.RDR"), path);
                Assert.Equal(12, legacy.ExecuteLegacyUI(2029, 0, 0, string.Empty, string.Empty));
                Assert.Equal(1, legacy.ExecuteLegacyUI(2031, 0, 0, string.Empty, string.Empty));
                Assert.Equal(0, legacy.ExecuteLegacyUI(2026, 0, 0, string.Empty, string.Empty));
                Assert.Equal(-1, legacy.ExecuteLegacyUI(2029, 0, 0, string.Empty, string.Empty));

                legacy.ExecuteLegacyUI(2025, 0, 0, res + "/Тормоза/Parking/parking.RDR", string.Empty);
                Assert.Equal(-1, legacy.ExecuteLegacyUI(2029, 0, 0, string.Empty, string.Empty));
                Chain(Close);
                Assert.Equal(0, legacy.ExecuteLegacyUI(2025, 0, 0, res + "/none.RDR/", string.Empty));
                Assert.Contains("Модуль не найден", Ui.LastText);
                legacy.ExecuteLegacyUI(2031, 0, 0, string.Empty, string.Empty);
            }
        }
    }
}
