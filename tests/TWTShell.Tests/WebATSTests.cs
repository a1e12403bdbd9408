using System;
using System.Reflection;
using System.Windows.Forms;
using TWTShell_EXE;
using TWTShellDotNet51_EXE;
using TWTShellEngine.Private;
using TWTShellEngine.Private.WebATS;
using Xunit;
using static TWTShell.Tests.Ui;

namespace TWTShell.Tests
{
    public class WebATSTests
    {
        /// <summary>
        /// A WebATS resource folder; its address (file://, ending with '/') is returned.
        /// </summary>
        private static string WebResource(TestEnv env)
        {
            // Release 3, revision 7 and module config 1 reappear as the numeric tail of the
            // expected run addresses.
            env.Write("Web/toc.xml", "<toc name=\"Веб\" release=\"3\" revision=\"7\" info=\"Сведения\"><group caption=\"Тормоза\">" +
                "<module caption=\"Тормоза WebATS\" manifest=\"Mods/A/A.RDR\" id=\"21\" config=\"1\"/></group></toc>");
            env.Write("Web/Mods/A/A.RDR", "[Module]\nName=Тормоза WebATS\nId=21\n");
            // The trailing '/' makes the address read as a folder, the form
            // MakeWebATS_TWTSHELL_Run_url also produces.
            return new Uri(env.Path_("Web")).AbsoluteUri + "/";
        }

        /// <summary>
        /// Leaves WebATS mode, which loading a TOC or running a WebATS address enters.
        /// </summary>
        private static void Reset()
        {
            typeof(WebAtsTOC).GetProperty("Instance").SetValue(null, null);
            TWTShellMinObject.GetTWTX().WebATS = string.Empty;
        }

        [Theory]
        [InlineData("http://h/res", "http://h/res/")]
        [InlineData("https://h/res/index.htm", "https://h/res/")]
        public void MakeRunUrl_FolderAddressWithTrailingSlash(string url, string resource)
        {
            Assert.Equal(TWTShellDotNet51.c_WebATSPrefix + "TWTSHELL_Run/" + resource + "unknown/0/0/0/0", frmMain.MakeWebATS_TWTSHELL_Run_url(url));
        }

        [Fact]
        public void WebATSMode_ShowsTocAndRunBuildsUrlsOfTheResource()
        {
            using (var env = new TestEnv())
            {
                try
                {
                    string url = WebResource(env);
                    WebAtsTOC.Load(url);

                    Args();
                    using (var main = new frmMain(null))
                    {
                        main.Show();
                        Application.DoEvents();
                        Assert.EndsWith(" - ресурс WebATS", main.Text);
                        Select(main, "Тормоза WebATS");

                        MethodInfo run = typeof(frmMain).GetMethod("WebATS_TWTSHELL_Run", BindingFlags.NonPublic | BindingFlags.Instance);
                        // The command enum is private, so its type is taken from the method's
                        // first parameter and its values are parsed by name.
                        Type cmdType = run.GetParameters()[0].ParameterType;
                        var lines = env.Started(() =>
                        {
                            run.Invoke(main, new[] { Enum.Parse(cmdType, "Run"), null, null, null });
                            run.Invoke(main, new[] { Enum.Parse(cmdType, "Cfg"), null, null, null });
                            run.Invoke(main, new[] { Enum.Parse(cmdType, "Run"), "~all", null, null });
                        });

                        // Each address is the resource URL, then the lowercased manifest twice,
                        // then config, release, revision and 0. "~all" replaces both manifest
                        // parts and gives config 0. The URL already ends in '/', so the join
                        // yields a double slash.
                        Assert.Equal(new[] {
                            "/webats:\"" + TWTShellDotNet51.c_WebATSPrefix + "run/" + url + "/mods/a/a.rdr//mods/a/a.rdr//1/3/7/0\" /localini:\"" + env.Ini + "\"",
                            "/webats:\"" + TWTShellDotNet51.c_WebATSPrefix + "cfg/" + url + "/mods/a/a.rdr//mods/a/a.rdr//1/3/7/0\" /localini:\"" + env.Ini + "\"",
                            "/webats:\"" + TWTShellDotNet51.c_WebATSPrefix + "run/" + url + "/~all/~all/0/3/7/0\" /localini:\"" + env.Ini + "\"" }, lines);

                        Chain(Close);
                        Click(main, "lnkWebAts_Info_Click");
                        Assert.Contains("Сведения", LastText);
                        // Adding the resource to the list writes its TOC name and address into the
                        // local ini.
                        Chain(Click("Добавить в список ресурсов..."), Click("Yes"));
                        Click(main, "mnuWebATS_address_Click");
                        Assert.Contains("Веб=" + url, System.IO.File.ReadAllText(env.Ini));
                    }
                }
                finally
                {
                    Reset();
                }
            }
        }

        [Fact]
        public void TwtWebAtsRun_FetchesTheManifestAndRunsIt()
        {
            using (var env = new TestEnv())
            {
                try
                {
                    string url = WebResource(env);
                    string file = env.Write("go.url", "[InternetShortcut]\nURL=" + TWTShellDotNet51.c_WebATSPrefix + "run/" + url + "/mods/a/a.rdr//mods/a/a.rdr//1/3/7/0\n");

                    // The shortcut's URL line holds a run address, and the output must start with
                    // the module caption and list its file, id and group.
                    string text = RunTests.Runner(() => TWTShellDotNet51.Run_TWTShellDotNet51_EXE(RunTests.Parse("/twtwebatsrun:" + file)));

                    Assert.StartsWith("Тормоза WebATS - ТВТ Shell", text);
                    Assert.Contains("A.RDR\r\nId: 21\r\nГруппа: 1\r\n", text);
                }
                finally
                {
                    Reset();
                }
            }
        }
    }
}
