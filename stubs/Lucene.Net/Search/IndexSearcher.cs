// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;
using System;
using Lucene.Net.Store;

namespace Lucene.Net.Search
{
    public class IndexSearcher
    {
        private readonly L48::Lucene.Net.Index.DirectoryReader m_Reader;
        private readonly L48::Lucene.Net.Search.IndexSearcher m_Inner;

        /// <summary>Opens a reader on the directory; Close closes that reader (not the directory).</summary>
        public IndexSearcher(Directory directory)
        {
            m_Reader = L48::Lucene.Net.Index.DirectoryReader.Open(directory.Inner);
            m_Inner = new L48::Lucene.Net.Search.IndexSearcher(m_Reader);
        }

        /// <summary>Collects every matching document.</summary>
        public Hits Search(Query query)
        {
            var top = m_Inner.Search(query.Inner, Math.Max(1, m_Reader.MaxDoc));
            return new Hits(m_Inner, top.ScoreDocs);
        }

        public virtual void Close()
        {
            m_Reader.Dispose();
        }
    }
}
