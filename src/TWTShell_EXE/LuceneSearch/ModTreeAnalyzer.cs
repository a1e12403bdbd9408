/*
 * Indexes the module field as one unbroken token through KeywordTokenizer, so only whole values
 * match; every other field uses the base analyzer.
 */
using Lucene.Net.Analysis;
using System.IO;

using TWTShellEngine.FullTextSearch.Private.RU;

namespace TWTShell_EXE.LuceneSearch
{
    class ModTreeAnalyzer : RussianAnalyzer_V2
    {
        public override TokenStream TokenStream(string fieldName, TextReader reader)
        {
            if (fieldName == CViewModules.c_IdxModuleFiled)
                return new KeywordTokenizer(reader);
            
            return base.TokenStream(fieldName, reader);
        }
    }
}
