// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;

namespace Lucene.Net.Search
{
    public class Query
    {
        internal readonly L48::Lucene.Net.Search.Query Inner;

        internal Query(L48::Lucene.Net.Search.Query inner)
        {
            Inner = inner;
        }
    }
}
