// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Store;

namespace Lucene.Net.Index
{
    public class IndexWriter
    {
        private readonly L48::Lucene.Net.Index.IndexWriter m_Inner;

        /// <summary>create: start a new, empty index; otherwise add to the existing one.</summary>
        public IndexWriter(Directory d, Analyzer a, bool create)
        {
            var config = new L48::Lucene.Net.Index.IndexWriterConfig(
                L48::Lucene.Net.Util.LuceneVersion.LUCENE_48, a.Inner);
            config.OpenMode = create ? L48::Lucene.Net.Index.OpenMode.CREATE : L48::Lucene.Net.Index.OpenMode.APPEND;
            m_Inner = new L48::Lucene.Net.Index.IndexWriter(d.Inner, config);
        }

        public void AddDocument(Document doc)
        {
            m_Inner.AddDocument(doc.Inner);
        }

        /// <summary>Merges the index down to one segment.</summary>
        public void Optimize()
        {
            m_Inner.ForceMerge(1);
        }

        /// <summary>Commits and releases the writer.</summary>
        public void Close()
        {
            m_Inner.Dispose();
        }
    }
}
