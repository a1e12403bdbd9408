// Stand-in for the maker's Russian analyzer (written against the Lucene.Net 2.x API, which no
// package registry serves): it hands its work on to Lucene.Net 4.8's Russian analysis.
extern alias L48;
using System.IO;
using Lucene.Net.Analysis;

namespace TWTShellEngine.FullTextSearch.Private.RU
{
    /// <summary>
    /// The chain of Lucene 4.8's Ru.RussianAnalyzer (LUCENE_48), built here per call because that
    /// class is sealed: standard tokenizer (letters+digits such as "id12" or "ид12" stay one
    /// token), lower-casing, Russian stop words, Snowball Russian stemming, so "тормозной" and
    /// "тормозная" both become "тормозн".
    /// </summary>
    public class RussianAnalyzer_V2 : Analyzer
    {
        public override TokenStream TokenStream(string fieldName, TextReader reader)
        {
            var version = L48::Lucene.Net.Util.LuceneVersion.LUCENE_48;
            var source = new L48::Lucene.Net.Analysis.Standard.StandardTokenizer(version, reader);
            L48::Lucene.Net.Analysis.TokenStream result = new L48::Lucene.Net.Analysis.Standard.StandardFilter(version, source);
            result = new L48::Lucene.Net.Analysis.Core.LowerCaseFilter(version, result);
            result = new L48::Lucene.Net.Analysis.Core.StopFilter(version, result,
                L48::Lucene.Net.Analysis.Ru.RussianAnalyzer.DefaultStopSet);
            result = new L48::Lucene.Net.Analysis.Snowball.SnowballFilter(result,
                new L48::Lucene.Net.Tartarus.Snowball.Ext.RussianStemmer());
            return new TokenStream(new L48::Lucene.Net.Analysis.TokenStreamComponents(source, result));
        }
    }
}
