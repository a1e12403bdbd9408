using System.IO;
using TWTShell_EXE;
using Xunit;

namespace TWTShell.Tests
{
    public class ProgramTests
    {
        private static Program.TWTShellHost.CommandLineArguments Parse(params string[] args)
        {
            var result = new Program.TWTShellHost.CommandLineArguments();
            Assert.True(result.Parse(args));
            return result;
        }

        [Fact]
        public void Parse_RunOverridesModuleAndPathsBecomeAbsolute()
        {
            var args = Parse("a.rdr", "/run:b.rdr");
            Assert.Equal(Path.GetFullPath("b.rdr"), args.module);
            Assert.Equal(string.Empty, args.run);
        }

        [Fact]
        public void Parse_BadSwitchShowsErrorsAndUsage()
        {
            Ui.Answer(f => f.Close());
            Assert.False(new Program.TWTShellHost.CommandLineArguments().Parse(new[] { "/nosuch:1" }));
            Assert.Contains("nosuch", Ui.LastText);
            Assert.Contains("/localini:<string>", Ui.LastText);
        }
    }
}
