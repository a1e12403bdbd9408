// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;
using Lucene.Net.Documents;

namespace Lucene.Net.Search
{
    /// <summary>All hits of one search, best first.</summary>
    public sealed class Hits
    {
        private readonly L48::Lucene.Net.Search.IndexSearcher m_Searcher;
        private readonly L48::Lucene.Net.Search.ScoreDoc[] m_ScoreDocs;

        internal Hits(L48::Lucene.Net.Search.IndexSearcher searcher, L48::Lucene.Net.Search.ScoreDoc[] scoreDocs)
        {
            m_Searcher = searcher;
            m_ScoreDocs = scoreDocs;
        }

        public int Length()
        {
            return m_ScoreDocs.Length;
        }

        /// <summary>The stored fields of the n-th hit.</summary>
        public Document Doc(int n)
        {
            return new Document(m_Searcher.Doc(m_ScoreDocs[n].Doc));
        }
    }
}
