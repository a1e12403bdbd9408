// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;
using System.IO;

namespace Lucene.Net.Analysis
{
    public abstract class Analyzer
    {
        /// <summary>The 4.8 analyzer that IndexWriter and QueryParser use: it asks
        /// TokenStream(field, reader) below for a fresh stream every time.</summary>
        internal readonly L48::Lucene.Net.Analysis.Analyzer Inner;

        protected Analyzer()
        {
            Inner = L48::Lucene.Net.Analysis.Analyzer.NewAnonymous(
                (field, reader) => TokenStream(field, reader).Components,
                Lucene.Net.Util.NoReuseStrategy.Instance);
        }

        public abstract TokenStream TokenStream(string fieldName, TextReader reader);
    }
}
