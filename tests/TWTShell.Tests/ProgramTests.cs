/*
 * Tests CommandLineArguments.Parse directly: /run replacing a module argument, flags derived from
 * switches, &quot; decoding, and refusal of bad arguments with a message.
 */
using System.IO;
using TWTShell_EXE;
using Xunit;

namespace TWTShell.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void Parse_RunOverridesModuleAndPathsBecomeAbsolute()
        {
            // The /run file takes the module's place and run itself is left empty; relative paths
            // become full paths from the current directory.
            var args = RunTests.Parse("a.rdr", "/run:b.rdr");
            Assert.Equal(Path.GetFullPath("b.rdr"), args.module);
            Assert.Equal(string.Empty, args.run);
        }

        [Fact]
        public void Parse_DerivesSettingsAndDecodesQuotes()
        {
            // /copy turns admin on and /DebugPassword turns Debug on; each &quot; becomes a double
            // quote in the caption and in the parameter.
            var args = RunTests.Parse("/copy", "/DebugPassword:x", "/RDRCaption:a &quot;b&quot;", "/RDRParam:&quot;p", "/twtreport:r.TWTReport", "/extres:e.ini", "/install_twtlicpack:p.pack");
            Assert.True(args.admin);
            Assert.True(args.Debug);
            Assert.Equal("a \"b\"", args.RDRCaption);
            Assert.Equal("\"p", args.RDRParam);
            Assert.Equal(Path.GetFullPath("r.TWTReport"), args.twtreport);
            Assert.Equal(Path.GetFullPath("e.ini"), args.extres);
            Assert.Equal(Path.GetFullPath("p.pack"), args.install_twtlicpack);
        }

        /// <summary>
        /// The cases are an unknown switch, a non-numeric moduleId, two module files and a blank
        /// path. The blank path reports a parse error without the usage text; the others list the
        /// usage, including /localini:&lt;string&gt;.
        /// </summary>
        [Theory]
        [InlineData("/nosuch:1", "nosuch")]
        [InlineData("/moduleId:x", "moduleId")]
        [InlineData("a.rdr|b.rdr", "Duplicate")]
        [InlineData("/extres: ", "cmdline Parse Error")]
        public void Parse_BadArgumentShowsErrorAndFails(string args, string error)
        {
            Ui.LastText = string.Empty;
            // Closing the message box Parse shows keeps the test from blocking.
            Ui.Answer(f => f.Close());
            Assert.False(new Program.TWTShellHost.CommandLineArguments().Parse(args.Split('|')));
            Assert.Contains(error, Ui.LastText);
            if (!error.StartsWith("cmdline"))
                Assert.Contains("/localini:<string>", Ui.LastText);
        }
    }
}
