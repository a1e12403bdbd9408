// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;

namespace Lucene.Net.Store
{
    /// <summary>An index held in memory.</summary>
    public class RAMDirectory : Directory
    {
        public RAMDirectory() : base(new L48::Lucene.Net.Store.RAMDirectory())
        {
        }
    }
}
