// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;

namespace Lucene.Net.Store
{
    public abstract class Directory
    {
        internal readonly L48::Lucene.Net.Store.Directory Inner;

        internal Directory(L48::Lucene.Net.Store.Directory inner)
        {
            Inner = inner;
        }

        public void Close()
        {
            Inner.Dispose();
        }
    }
}
