using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TWTShell_EXE;
using TWTShellEngine.Private.TWTLicPack;
using Xunit;

namespace TWTShell.Tests
{
    public class ProtectionTests
    {
        private static T Field<T>(frmMain form, string name)
        {
            return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(frmMain form, string handler)
        {
            typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, System.EventArgs.Empty });
        }

        /// <summary>
        /// Status-bar clicks: RC release caption, KC key caption, R release, K key, T the 1 s timer
        /// running out. Only the full sequence in time reaches Fun; a single label click opens its
        /// own dialog (about, key settings) once, through cmdTimer.
        /// </summary>
        [Theory]
        [InlineData("RC KC R K", "удачи")]
        [InlineData("RC KC T R", "Реализация")]
        [InlineData("RC KC R T K", "Параметры поиска ключа")]
        [InlineData("RC KC KC R", "Реализация")]
        [InlineData("RC R", "Реализация")]
        [InlineData("K", "Параметры поиска ключа")]
        public void StatusBarClicks_ReachFunOnlyByTheSequence(string clicks, string shown)
        {
            using (new TestEnv())
            using (frmMain form = new frmMain(null))
            {
                var names = new System.Collections.Generic.Dictionary<string, string> {
                    { "RC", "tsReleaseCap_Click" }, { "KC", "tsKeyCap_Click" }, { "R", "tsRelease_Click" }, { "K", "tsKey_Click" }, { "T", "FunTimer_Tick" } };
                Timer cmdTimer = Field<Timer>(form, "cmdTimer");
                Ui.LastText = string.Empty;
                Ui.Answer(f => f.Close());
                foreach (string click in clicks.Split(' '))
                    Call(form, names[click]);
                Assert.Equal(shown != "удачи", cmdTimer.Enabled);
                Call(form, "cmdTimer_Tick");
                Assert.Contains(shown, Ui.LastText);
                Assert.False(cmdTimer.Enabled);
                Assert.Null(cmdTimer.Tag);
            }
        }

        [Fact]
        public void KeyIsNeverFound_WhateverTheKeySettings()
        {
            using (TestEnv env = new TestEnv("[Key]\nLocal=1\n"))
            using (frmMain form = new frmMain(null))
            {
                ToolStripItem key = Field<ToolStripItem>(form, "tsKey");
                Ui.Answer(AdminTests.Type("keyserver:475"));
                Call(form, "mnuKeyParams_Click");
                Assert.Contains("Server=keyserver:475", File.ReadAllText(env.Ini));
                Assert.Equal("не найден", key.Text);
                Call(form, "mnuFindKey_Click");
                Assert.Equal("не найден", key.Text);
            }
        }

        [Fact]
        public void PasswordFolder_IsSavedAndMade()
        {
            using (TestEnv env = new TestEnv())
            using (frmMain form = new frmMain(null))
            {
                string folder = env.Path_("Пароли");
                Ui.Answer(AdminTests.Type(folder));
                Call(form, "mnuKeyPasswords_Click");
                Assert.Contains("PassFolder=" + folder, File.ReadAllText(env.Ini));
                Assert.True(Directory.Exists(folder));
            }
        }

        [Fact]
        public void LicPackInstaller_ShowsThePackAndRefuses()
        {
            using (TestEnv env = new TestEnv())
            {
                string pack = env.Write("school.TWTLicPack", "[Pack]\nOwner=Школа 5\n");
                using (Form form = TWTLicInstallerFactory.GetInstallerForm(pack))
                {
                    form.Show();
                    Assert.Contains("Owner=Школа 5", Ui.All(form).OfType<TextBox>().Single().Text);
                    Ui.Answer(f => f.Close());
                    Ui.All(form).OfType<Button>().Single(b => b.Text == "Установить").PerformClick();
                    Assert.Contains("не может быть установлен", Ui.LastText);
                }
            }
        }
    }
}
