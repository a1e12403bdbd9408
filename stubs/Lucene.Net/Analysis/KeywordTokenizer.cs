// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;
using System.IO;

namespace Lucene.Net.Analysis
{
    /// <summary>Emits the whole input as a single token.</summary>
    public sealed class KeywordTokenizer : TokenStream
    {
        public KeywordTokenizer(TextReader input)
            : base(new L48::Lucene.Net.Analysis.TokenStreamComponents(
                new L48::Lucene.Net.Analysis.Core.KeywordTokenizer(input)))
        {
        }
    }
}
