// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;

namespace Lucene.Net.Documents
{
    public sealed class Field
    {
        public enum Store { NO, YES }

        /// <summary>NO: not searchable. TOKENIZED: searchable, split up by the analyzer.</summary>
        public enum Index { NO, TOKENIZED }

        internal readonly L48::Lucene.Net.Documents.Field Inner;

        public Field(string name, string value, Store store, Index index)
        {
            var type = new L48::Lucene.Net.Documents.FieldType
            {
                IsStored = store == Store.YES,
                IsIndexed = index != Index.NO,
                IsTokenized = index == Index.TOKENIZED,
            };
            type.Freeze();
            Inner = new L48::Lucene.Net.Documents.Field(name, value, type);
        }
    }
}
