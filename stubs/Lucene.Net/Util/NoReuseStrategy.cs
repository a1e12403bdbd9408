// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;

namespace Lucene.Net.Util
{
    /// <summary>Never reuses a token stream, so the 2.x Analyzer.TokenStream is called for
    /// every field value, as in 2.x.</summary>
    internal sealed class NoReuseStrategy : L48::Lucene.Net.Analysis.ReuseStrategy
    {
        internal static readonly NoReuseStrategy Instance = new NoReuseStrategy();

        public override L48::Lucene.Net.Analysis.TokenStreamComponents GetReusableComponents(
            L48::Lucene.Net.Analysis.Analyzer analyzer, string fieldName)
        {
            return null;
        }

        public override void SetReusableComponents(L48::Lucene.Net.Analysis.Analyzer analyzer,
            string fieldName, L48::Lucene.Net.Analysis.TokenStreamComponents components)
        {
        }
    }
}
