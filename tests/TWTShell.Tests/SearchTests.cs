using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using TWTShell_EXE;
using Xunit;
using Mode = TWTShell_EXE.CViewModules.IndexMode_t;

namespace TWTShell.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Captions: brakes "Тормозная система автомобиля" (Id 12) and parking "Стояночный тормоз"
        /// in group Тормоза, cooling "Система охлаждения" in group Двигатель.
        /// </summary>
        [Theory]
        [InlineData((int)Mode.ModuleOrGroup, "тормозной", "brakes")]
        [InlineData((int)Mode.ModuleOrGroup, "система автомобилей", "brakes")]
        [InlineData((int)Mode.ModuleOrGroup, "id12", "brakes")]
        [InlineData((int)Mode.ModuleOrGroup, "ид12", "brakes")]
        [InlineData((int)Mode.ModuleOrGroup, "тормоз", "brakes parking")]
        [InlineData((int)Mode.OnlyModule, "тормоз", "parking")]
        [InlineData((int)Mode.OnlyGroup, "тормоз", "brakes parking")]
        [InlineData((int)Mode.OnlyModule, "двигателя", "")]
        [InlineData((int)Mode.OnlyGroup, "двигателя", "cooling")]
        [InlineData((int)Mode.OnlyGroup, "охлаждения", "")]
        [InlineData((int)Mode.ModuleOrGroup, "m:ARK", "parking")]
        [InlineData((int)Mode.ModuleOrGroup, "m:ak*", "brakes")]
        [InlineData((int)Mode.ModuleOrGroup, "m:c?ol", "cooling")]
        [InlineData((int)Mode.ModuleOrGroup, "m:тормоз", "")]
        public void Search_FindsModulesAsIndexModeAndQuerySay(int mode, string query, string expected)
        {
            using (var env = new TestEnv())
            using (var form = new Form())
            {
                var view = TreeTests.Scanned(form, env.Resource());
                view.IndexMode = (Mode)mode;
                IndexSearcher searcher = view.BuildIndex();
                Type parser = typeof(frmMain).GetNestedType("QueryParserWithDefaultAndOperator", BindingFlags.NonPublic);
                var qp = (QueryParser)Activator.CreateInstance(parser, "c", CViewModules.m_Analyzer);
                Hits hits = searcher.Search(qp.Parse(query));
                var found = Enumerable.Range(0, hits.Length()).Select(i => Path.GetFileNameWithoutExtension(hits.Doc(i).Get("f"))).OrderBy(f => f).ToArray();
                searcher.Close();

                Assert.Equal(expected, string.Join(" ", found));
            }
        }
    }
}
