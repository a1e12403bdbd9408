// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;

namespace Lucene.Net.Documents
{
    public sealed class Document
    {
        internal readonly L48::Lucene.Net.Documents.Document Inner;

        public Document() : this(new L48::Lucene.Net.Documents.Document())
        {
        }

        internal Document(L48::Lucene.Net.Documents.Document inner)
        {
            Inner = inner;
        }

        public void Add(Field field)
        {
            Inner.Add(field.Inner);
        }

        /// <summary>The stored value of the named field, or null.</summary>
        public string Get(string name)
        {
            return Inner.Get(name);
        }
    }
}
