/*
 * Checks how a scanned module view restores a planted last selection and reports a selected module
 * through its status event and run string. It also checks how group display and the file filter
 * decide what can be reselected. Last, it checks that an external resource given on the command
 * line is opened and becomes the current entry of the info resource list.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TWTShell_EXE;
using Xunit;

namespace TWTShell.Tests
{
    public class TreeTests
    {
        /// <summary>
        /// A selection is a resource-relative path with backslashes, then '/' and a number; Brakes
        /// names brakes.RDR in folder Brakes of group Тормоза, with number 2.
        /// </summary>
        private const string Brakes = @"Тормоза\Brakes\brakes.RDR/2";
        private const string Parking = @"Тормоза\Parking\parking.RDR/2";

        /// <summary>
        /// The module view on a shown form, scanned on the sample resource.
        /// </summary>
        internal static CViewModules Scanned(Form form, string path)
        {
            // The view is docked on a shown form and pending messages are pumped before the first
            // scan, which starts with no last selection.
            var view = new CViewModules { Dock = DockStyle.Fill };
            form.Controls.Add(view);
            form.Show();
            Application.DoEvents();
            Rescan(view, path, string.Empty);
            return view;
        }

        /// <summary>
        /// Scans again with the given last selection, as a rescan after selecting it does.
        /// </summary>
        private static void Rescan(CViewModules view, string path, string selection)
        {
            // m_LastSelection is private, so it is set by reflection before Scan.
            // LastSelectionInfo then shows whether that entry was restored, and it comes back
            // empty when it could not be.
            typeof(CViewModules).GetField("m_LastSelection", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, selection);
            view.Scan("ResA", path, false);
        }

        private static string File_(string path, string selection)
        {
            // Keeps the part before '/', switches to the platform separator and joins it to the
            // resource path; Brakes gives path/Тормоза/Brakes/brakes.RDR.
            return Path.Combine(path, selection.Split('/')[0].Replace('\\', Path.DirectorySeparatorChar));
        }

        [Fact]
        public void Scan_ModuleSelectionGivesFileGroupAndInfoBits()
        {
            using (var env = new TestEnv())
            using (var form = new Form())
            {
                string path = env.Resource();
                var view = Scanned(form, path);
                string text = null;
                bool next = false;
                int bits = -1, moduleId = 0;
                // The handler is attached before the rescan, so the status raised while restoring
                // the selection is captured.
                view.SetStatusText += (t, n, b, m) => { text = t; next = n; bits = b; moduleId = m; };
                Rescan(view, path, Brakes);

                Assert.Equal(Brakes, view.LastSelectionInfo);
                // The run string is the full file name, '|', and the number after '/' in the
                // selection, here 2.
                Assert.Equal(File_(path, Brakes) + "|2", view.ModuleToRun);
                Assert.Equal("brakes.RDR", text);
                Assert.True(next);
                Assert.Equal(0, bits);
                Assert.Equal(12, moduleId);
            }
        }

        [Theory]
        [InlineData(true, @"Тормоза\")]
        [InlineData(false, "")]
        public void ShowGroups_GroupsAreItemsOnlyWhenOn(bool groups, string expected)
        {
            using (var env = new TestEnv())
            using (var form = new Form())
            {
                string path = env.Resource();
                var view = Scanned(form, path);
                bool next = true;
                view.SetStatusText += (t, n, b, m) => next = n;
                view.ShowGroups = groups;
                // A group is restored only when groups are shown. Either way no module is
                // selected, so the flag is false and the run string is just "|".
                Rescan(view, path, @"Тормоза\");

                Assert.Equal(expected, view.LastSelectionInfo);
                Assert.False(next);
                Assert.Equal("|", view.ModuleToRun);
                Rescan(view, path, Parking);
                Assert.Equal(Parking, view.LastSelectionInfo);
            }
        }

        [Fact]
        public void Filter_ShowsOnlyAddedModulesUntilCleared()
        {
            using (var env = new TestEnv())
            using (var form = new Form())
            {
                string path = env.Resource();
                var view = Scanned(form, path);
                // FILTER_Add takes the full file name; with only parking added, brakes cannot be
                // restored until FILTER_Clear.
                view.TreeCtrl.FILTER_Add(File_(path, Parking));
                Rescan(view, path, Brakes);
                Assert.Equal(string.Empty, view.LastSelectionInfo);
                Rescan(view, path, Parking);
                Assert.Equal(Parking, view.LastSelectionInfo);

                view.TreeCtrl.FILTER_Clear();
                Rescan(view, path, Brakes);
                Assert.Equal(Brakes, view.LastSelectionInfo);
            }
        }

        [Theory]
        [InlineData("[ExtRes]\nsignature=twt_ext_res\npath=ResA\nname=Внешний\n", "Внешний")]
        [InlineData(null, null)]
        public void ProcessExtRes_FileOrPlainPathIsOpenedAndListed(string ini, string name)
        {
            PropertyInfo argsProperty = typeof(Program.TWTShellHost).GetProperty("m_CommandLineArguments", BindingFlags.NonPublic | BindingFlags.Static);
            using (var env = new TestEnv("[InfoRes]\nДругой=" + Path.GetTempPath() + "\n"))
            {
                string path = env.Resource();
                var args = new Program.TWTShellHost.CommandLineArguments();
                // /extres names either an ini whose path=ResA must resolve to the resource folder
                // and whose name is used, or the folder itself, which then also serves as the
                // name.
                Assert.True(args.Parse(new[] { "/extres:" + (ini == null ? path : env.Write("res.ini", ini)) }));
                // The private static arguments are set before the host is created and cleared in
                // finally, so later tests start without them.
                argsProperty.SetValue(null, args);
                try
                {
                    var host = Activator.CreateInstance(typeof(Program.TWTShellHost), true);
                    var info = (frmMain.CExtResInfo)typeof(Program.TWTShellHost).GetMethod("ProcessExtRes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, null);
                    Assert.Equal(path, info.m_Path);
                    Assert.Equal(name ?? path, info.m_Name);

                    var list = new CViewInfoRes();
                    list.Scan();
                    var current = new CViewInfoRes.InfoRes_t();
                    list.GetCurrentInfoRes(ref current);
                    Assert.Equal(info.m_Name, current.name);
                    Assert.Equal(path, current.path);
                }
                finally
                {
                    argsProperty.SetValue(null, null);
                }
            }
        }
    }
}
