// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;

namespace Lucene.Net.Analysis
{
    // Lucene1000 (Lucene.Net 4.8's own analyzer) wants token streams sealed; this 2.x base
    // class only carries a 4.8 chain and has no IncrementToken of its own.
#pragma warning disable Lucene1000
    public class TokenStream
#pragma warning restore Lucene1000
    {
        internal readonly L48::Lucene.Net.Analysis.TokenStreamComponents Components;

        /// <summary>Wraps a 4.8 tokenizer chain (source tokenizer and the stream at its end).</summary>
        public TokenStream(L48::Lucene.Net.Analysis.TokenStreamComponents components)
        {
            Components = components;
        }
    }
}
