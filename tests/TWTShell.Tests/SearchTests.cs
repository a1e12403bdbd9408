/*
 * Checks module search in two ways. The direct way builds the Lucene index of a scanned module
 * view under a chosen index mode and parses queries with the main form's private parser type. The
 * end-to-end way goes through the find bar, where a malformed query and a query with no hits must
 * each be reported, and a matching query must narrow the tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using TWTShell_EXE;
using Xunit;
using static TWTShell.Tests.Ui;
using Mode = TWTShell_EXE.CViewModules.IndexMode_t;

namespace TWTShell.Tests
{
    /// <summary>
    /// Each case expects module file names without extension, sorted and joined by spaces. In
    /// OnlyModule mode "тормоз" matches only parking, but in OnlyGroup mode it matches both modules
    /// of group Тормоза.
    /// </summary>
    public class SearchTests
    {
        /// <summary>
        /// Captions: brakes "Тормозная система автомобиля" (Id 12) and parking "Стояночный тормоз"
        /// in group Тормоза, cooling "Система охлаждения" in group Двигатель.
        /// </summary>
        [Theory]
        [InlineData((int)Mode.ModuleOrGroup, "id12", "brakes")]
        [InlineData((int)Mode.ModuleOrGroup, "тормоз", "brakes parking")]
        [InlineData((int)Mode.OnlyModule, "тормоз", "parking")]
        [InlineData((int)Mode.OnlyGroup, "тормоз", "brakes parking")]
        [InlineData((int)Mode.OnlyGroup, "двигателя", "cooling")]
        [InlineData((int)Mode.ModuleOrGroup, "m:ARK", "parking")]
        [InlineData((int)Mode.ModuleOrGroup, "m:ak*", "brakes")]
        [InlineData((int)Mode.ModuleOrGroup, "m:c?ol", "cooling")]
        public void Search_FindsModulesAsIndexModeAndQuerySay(int mode, string query, string expected)
        {
            using (var env = new TestEnv())
            using (var form = new Form())
            {
                var view = TreeTests.Scanned(form, env.Resource());
                // The mode is set before BuildIndex, so the index built next reflects it.
                view.IndexMode = (Mode)mode;
                IndexSearcher searcher = view.BuildIndex();
                // The parser type is nested and non-public in frmMain, so it is found by name and
                // built over the caption field with the view's analyzer.
                Type parser = typeof(frmMain).GetNestedType("QueryParserWithDefaultAndOperator", BindingFlags.NonPublic);
                var qp = (QueryParser)Activator.CreateInstance(parser, CViewModules.c_IdxCaptionFiled, CViewModules.m_Analyzer);
                Hits hits = searcher.Search(qp.Parse(query));
                // Each hit is reduced to its file name without extension and then sorted, so hit
                // order does not matter; hits on parking.RDR and brakes.RDR become "brakes
                // parking".
                var found = Enumerable.Range(0, hits.Length()).Select(i => Path.GetFileNameWithoutExtension(hits.Doc(i).Get(CViewModules.c_IdxFileFiled))).OrderBy(f => f).ToArray();
                searcher.Close();

                Assert.Equal(expected, string.Join(" ", found));
            }
        }

        [Fact]
        public void FindBar_HitsFilterTheTree_BadQueryAndNoHitsSaySo()
        {
            using (var env = new TestEnv())
            using (frmMain main = env.OpenResource())
            {
                Click(main, "mnuFindModule_Click");
                ToolStripTextBox query = Field<ToolStripTextBox>(main, "tbTxtFind");
                // The unbalanced parenthesis makes parsing fail, and LastText must then hold the
                // search-string error instead of a no-hits message.
                query.Text = "(тормоз";
                Chain(Close);
                Click(main, "tbDoFind_ButtonClick");
                Assert.Contains("Ошибка в строке поиска", LastText);
                query.Text = "масло";
                Chain(Close);
                Click(main, "tbDoFind_ButtonClick");
                Assert.Contains("Модули не найдены", LastText);
                // No Chain is set up here, since a matching query is expected to raise no message.
                query.Text = "тормоз";
                Click(main, "tbDoFind_ButtonClick");
                TreeView tree = All(Field<Control>(main, "viewModules")).OfType<TreeView>().Single();
                // Only the resource, group Тормоза and its two modules remain; group Двигатель and
                // the cooling module are gone.
                Assert.Equal(new[] { "ResA", "Тормоза", "Тормозная система автомобиля", "Стояночный тормоз" }, Nodes(tree.Nodes).Select(n => n.Text));
                Assert.True(tree.Focused);
            }
        }
    }
}
