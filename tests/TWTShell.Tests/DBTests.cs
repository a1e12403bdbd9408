/*
 * Checks the report features of frmMain: loading a report's application data into a module, the
 * report explorer and its folder setting, and the /twtreport switch. Reports are small ini files
 * written under the test folder, whose Module line is a module path followed by /number.
 * env.Started collects the command lines the shell starts while the given action runs, so the
 * tests compare launch arguments and no module actually runs.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TWTShell_EXE;
using TWTShellDotNet51_EXE;
using Xunit;
using static TWTShell.Tests.Ui;

namespace TWTShell.Tests
{
    public class DBTests
    {
        /// <summary>
        /// For all: the report's own module (brakes) is started with /appdata and /moduleId:12, an
        /// id that comes from the module, not from the /2 in the report. For the selection: the
        /// selected Parking module is started whatever module the report names. A report module
        /// missing from the resource starts nothing and reports "нет в ресурсе".
        /// </summary>
        [Theory]
        [InlineData("mnuLoadAppDataForAll_Click", null, "Тормоза\\Brakes\\brakes.RDR/2", "Тормоза/Brakes/brakes.RDR\" /appdata:\"{0}\" /moduleId:12 ")]
        [InlineData("mnuLoadAppData_Click", "Стояночный тормоз", "G\\Other\\other.RDR/1", "Тормоза/Parking/parking.RDR\" /appdata:\"{0}\" /localini:")]
        [InlineData("mnuLoadAppDataForAll_Click", null, "G\\Other\\other.RDR/1", null)]
        public void LoadAppData_RunsTheModuleOfTheSelectionOrOfTheReport(string handler, string select, string module, string run)
        {
            using (TestEnv env = new TestEnv())
            using (frmMain form = env.OpenResource())
            {
                string report = env.Write("DB/r.TWTReport", "[Report]\nModule=" + module + "\nUser=Иванов\n");
                if (select != null)
                    Select(form, select);
                LastText = string.Empty;
                // When the module is missing, a message follows the accepted dialog, so Close is
                // queued for it as well.
                Chain(run == null ? new[] { Accept, Close } : new[] { Accept });
                string started = string.Join("\n", env.Started(() => Click(form, handler)));
                if (run == null)
                {
                    Assert.Equal(string.Empty, started);
                    Assert.Contains("нет в ресурсе", LastText);
                }
                else
                    Assert.Contains("\"" + env.Path_("ResA") + "/" + string.Format(run, report), started);
            }
        }

        /// <summary>
        /// The explorer lists the reports; selecting the second one and accepting starts the shell
        /// with /twtreport for that file. The DB settings prompt saves the typed folder as Folder=
        /// in the ini.
        /// </summary>
        [Fact]
        public void Explorer_ListsTheReportsAndOpensOne_SettingsChangeTheFolder()
        {
            using (TestEnv env = new TestEnv())
            using (frmMain form = env.OpenResource())
            {
                env.Write("DB/a.TWTReport", "[Report]\nModule=m/1\nUser=Иванов\n");
                string second = env.Write("DB/b.TWTReport", "[Report]\nModule=m/1\nUser=Петров\n");
                Chain(f =>
                {
                    ListView list = All(f).OfType<ListView>().Single();
                    // Reports appear in the order a, b, and SubItems[2] carries the User value of
                    // each one.
                    Assert.Equal(new[] { "Иванов", "Петров" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                    list.Items[1].Selected = true;
                    Accept(f);
                });
                Assert.Contains("/twtreport:\"" + second + "\"", string.Join("\n", env.Started(() => Click(form, "mnuDB_Click"))));

                Chain(Type(env.Path_("DB2")));
                Click(form, "mnuDBSettings_Click");
                Assert.Contains("Folder=" + env.Path_("DB2"), File.ReadAllText(env.Ini));
            }
        }

        /// <summary>
        /// Running with /twtreport shows the report contents in a window; Close dismisses it and
        /// LastText must hold its Score line.
        /// </summary>
        [Fact]
        public void ReportSwitch_ShowsTheReport()
        {
            using (TestEnv env = new TestEnv())
            {
                string report = env.Write("r.TWTReport", "[Report]\nModule=m/1\nUser=Иванов\nScore=5\n");
                Chain(Close);
                TWTShellDotNet51.Run_TWTShellDotNet51_EXE(RunTests.Parse("/twtreport:" + report));
                Assert.Contains("Score=5", LastText);
            }
        }
    }
}
