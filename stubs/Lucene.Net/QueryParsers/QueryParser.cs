// Stand-in: the Lucene.Net 2.x API (which no package registry serves), handing its work on to Lucene.Net 4.8.
extern alias L48;
using Lucene.Net.Analysis;
using Lucene.Net.Search;

namespace Lucene.Net.QueryParsers
{
    /// <summary>Parses with the Lucene 4.8 classic parser, which calls back into the virtual
    /// GetFieldQuery/GetPrefixQuery/GetWildcardQuery below, so overrides of them take effect.</summary>
    public class QueryParser
    {
        public enum Operator { OR, AND }

        /// <summary>
        /// Unlike Lucene.Net 2.x, which also offers OR_OPERATOR, this stub defines only
        /// AND_OPERATOR; Operator.OR can still be passed to SetDefaultOperator.
        /// </summary>
        public static readonly Operator AND_OPERATOR = Operator.AND;

        private readonly Inner48 m_Inner;

        public QueryParser(string f, Analyzer a)
        {
            m_Inner = new Inner48(this, f, a.Inner);
        }

        /// <summary>Throws (4.8 ParseException) on malformed input.</summary>
        public Query Parse(string query)
        {
            return Wrap(m_Inner.Parse(query));
        }

        public void SetDefaultOperator(Operator op)
        {
            m_Inner.DefaultOperator = op == Operator.AND
                ? L48::Lucene.Net.QueryParsers.Classic.Operator.AND
                : L48::Lucene.Net.QueryParsers.Classic.Operator.OR;
        }

        /// <summary>Analyzes queryText; several tokens give a phrase query, none gives null.</summary>
        public virtual Query GetFieldQuery(string field, string queryText)
        {
            return Wrap(m_Inner.BaseGetFieldQuery(field, queryText));
        }

        public virtual Query GetPrefixQuery(string field, string termStr)
        {
            return Wrap(m_Inner.BaseGetPrefixQuery(field, termStr));
        }

        public virtual Query GetWildcardQuery(string field, string termStr)
        {
            return Wrap(m_Inner.BaseGetWildcardQuery(field, termStr));
        }

        private static Query Wrap(L48::Lucene.Net.Search.Query q)
        {
            return q == null ? null : new Query(q);
        }

        private static L48::Lucene.Net.Search.Query Unwrap(Query q)
        {
            return q == null ? null : q.Inner;
        }

        private sealed class Inner48 : L48::Lucene.Net.QueryParsers.Classic.QueryParser
        {
            private readonly QueryParser m_Outer;

            public Inner48(QueryParser outer, string f, L48::Lucene.Net.Analysis.Analyzer a)
                : base(L48::Lucene.Net.Util.LuceneVersion.LUCENE_48, f, a)
            {
                m_Outer = outer;
                // As in 2.x: a term the analyzer splits into several tokens becomes a phrase.
                AutoGeneratePhraseQueries = true;
            }

            protected override L48::Lucene.Net.Search.Query GetFieldQuery(string field, string queryText, bool quoted)
            {
                return Unwrap(m_Outer.GetFieldQuery(field, queryText));
            }

            protected override L48::Lucene.Net.Search.Query GetPrefixQuery(string field, string termStr)
            {
                return Unwrap(m_Outer.GetPrefixQuery(field, termStr));
            }

            protected override L48::Lucene.Net.Search.Query GetWildcardQuery(string field, string termStr)
            {
                return Unwrap(m_Outer.GetWildcardQuery(field, termStr));
            }

            internal L48::Lucene.Net.Search.Query BaseGetFieldQuery(string field, string queryText)
            {
                return base.GetFieldQuery(field, queryText, false);
            }

            internal L48::Lucene.Net.Search.Query BaseGetPrefixQuery(string field, string termStr)
            {
                return base.GetPrefixQuery(field, termStr);
            }

            internal L48::Lucene.Net.Search.Query BaseGetWildcardQuery(string field, string termStr)
            {
                return base.GetWildcardQuery(field, termStr);
            }
        }
    }
}
