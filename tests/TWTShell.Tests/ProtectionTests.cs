/*
 * Tests the key and protection parts of frmMain: the status-bar click sequence, a key search that
 * never finds a key, the password folder setting, and a license pack that is shown but refused.
 */
using System.IO;
using System.Windows.Forms;
using TWTShell_EXE;
using TWTShellEngine.Private;
using Xunit;
using static TWTShell.Tests.Ui;

namespace TWTShell.Tests
{
    public class ProtectionTests
    {
        /// <summary>
        /// Status-bar clicks: RC release caption, KC key caption, R release, K key, T the 1 s timer
        /// running out. Only the full sequence in time reaches Fun; a single label click opens its
        /// own dialog (about, key settings) once, through cmdTimer.
        /// </summary>
        [Theory]
        [InlineData("RC KC R K", "удачи")]
        [InlineData("RC KC T R", "Реализация")]
        [InlineData("RC KC R T K", "Параметры поиска ключа")]
        [InlineData("K", "Параметры поиска ключа")]
        public void StatusBarClicks_ReachFunOnlyByTheSequence(string clicks, string shown)
        {
            using (new TestEnv())
            using (frmMain form = new frmMain(null))
            {
                // Maps the short names used in the theory data to the handlers they click.
                var names = new System.Collections.Generic.Dictionary<string, string> {
                    { "RC", "tsReleaseCap_Click" }, { "KC", "tsKeyCap_Click" }, { "R", "tsRelease_Click" }, { "K", "tsKey_Click" }, { "T", "FunTimer_Tick" } };
                Timer cmdTimer = Field<Timer>(form, "cmdTimer");
                LastText = string.Empty;
                Answer(f => f.Close());
                foreach (string click in clicks.Split(' '))
                    Click(form, names[click]);
                // The complete sequence shows its text at once and leaves cmdTimer stopped. Every
                // other case leaves cmdTimer running, so that its tick opens the dialog of the
                // clicked label.
                Assert.Equal(shown != "удачи", cmdTimer.Enabled);
                // The tick is called directly rather than waited for. Afterwards the timer must be
                // stopped and its Tag cleared, so a click is acted on only once.
                Click(form, "cmdTimer_Tick");
                Assert.Contains(shown, LastText);
                Assert.False(cmdTimer.Enabled);
                Assert.Null(cmdTimer.Tag);
            }
        }

        /// <summary>
        /// The key parameters prompt saves its value as Server= in the ini, and tsKey reads "не
        /// найден" both before and after mnuFindKey.
        /// </summary>
        [Fact]
        public void KeyIsNeverFound_WhateverTheKeySettings()
        {
            using (TestEnv env = new TestEnv("[Key]\nLocal=1\n"))
            using (frmMain form = new frmMain(null))
            {
                ToolStripItem key = Field<ToolStripItem>(form, "tsKey");
                Answer(Type("keyserver:475"));
                Click(form, "mnuKeyParams_Click");
                Assert.Contains("Server=keyserver:475", File.ReadAllText(env.Ini));
                Assert.Equal("не найден", key.Text);
                Click(form, "mnuFindKey_Click");
                Assert.Equal("не найден", key.Text);
            }
        }

        /// <summary>
        /// The typed folder is saved as PassFolder in the ini and is created on disk.
        /// </summary>
        [Fact]
        public void PasswordFolder_IsSavedAndMade()
        {
            using (TestEnv env = new TestEnv())
            using (frmMain form = new frmMain(null))
            {
                string folder = env.Path_("Пароли");
                Answer(Type(folder));
                Click(form, "mnuKeyPasswords_Click");
                Assert.Contains("PassFolder=" + folder, File.ReadAllText(env.Ini));
                Assert.True(Directory.Exists(folder));
            }
        }

        [Fact]
        public void LicPackSwitch_ShowsThePackAndRefuses()
        {
            using (TestEnv env = new TestEnv())
            {
                string pack = env.Write("school.TWTLicPack", "[Pack]\nOwner=Школа 5\n");
                // Passing true lets Activator call a constructor that is not public.
                object host = System.Activator.CreateInstance(typeof(Program.TWTShellHost), true);
                // Run is called by name with the parsed switch and a splash screen. Runner
                // captures the pack window, which must show the Owner line. Close is queued before
                // "Установить" is clicked, because that click shows the refusal message.
                string text = RunTests.Runner(() => Call(host, "Run", RunTests.Parse("/install_twtlicpack:" + pack), new CSplashScreen(false)), f => { Chain(Close); Click("Установить")(f); });
                Assert.Contains("Owner=Школа 5", text);
                Assert.Contains("не может быть установлен", LastText);
            }
        }
    }
}
