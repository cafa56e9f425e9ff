// Replacement for the Lucene.Net 2.x API that WebIndex is written against (Hits, IndexModifier,
// Field.Store.COMPRESS, Lucene.Net.Highlight, ...). It holds only the members that WebIndex calls,
// and each hands on to Lucene.Net 4.8.0-beta00017, the only version that the registry serves.
extern alias Lucene48;

using System;
using System.IO;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Search;
using L = Lucene48::Lucene.Net;

namespace Lucene.Net.Analysis
{
    /// <summary>
    /// Puts the Lucene.Net 2.x member names over Lucene.Net 4.8 objects: most wrappers keep their
    /// 4.8 object in Inner, and analyzers, queries, documents and highlighter parts are built by
    /// handing each other those inner objects, so a parser or highlighter uses the same 4.8
    /// analyzer that wrote the index.
    /// </summary>
    public abstract class Analyzer
    {
        internal abstract L.Analysis.Analyzer Inner { get; }

        public TokenStream TokenStream(string fieldName, TextReader reader)
        {
            return new TokenStream(Inner.GetTokenStream(fieldName, reader));
        }
    }

    public sealed class TokenStream
    {
        internal readonly L.Analysis.TokenStream Inner;

        internal TokenStream(L.Analysis.TokenStream inner)
        {
            Inner = inner;
        }
    }
}

namespace Lucene.Net.Analysis.Standard
{
    public class StandardAnalyzer : Analyzer
    {
        private readonly L.Analysis.Analyzer inner = new L.Analysis.Standard.StandardAnalyzer(L.Util.LuceneVersion.LUCENE_48);

        internal override L.Analysis.Analyzer Inner
        {
            get { return inner; }
        }
    }
}

namespace Lucene.Net.Documents
{
    public class Document
    {
        internal readonly L.Documents.Document Inner;

        public Document() : this(new L.Documents.Document())
        {
        }

        internal Document(L.Documents.Document inner)
        {
            Inner = inner;
        }

        public void Add(Field field)
        {
            Inner.Add(field.Inner);
        }

        public Field GetField(string name)
        {
            L.Index.IIndexableField field = Inner.GetField(name);
            return field == null ? null : new Field(field);
        }
    }

    public abstract class AbstractField
    {
        internal readonly L.Index.IIndexableField Inner;

        internal AbstractField(L.Index.IIndexableField inner)
        {
            Inner = inner;
        }

        public string StringValue()
        {
            return Inner.GetStringValue();
        }
    }

    public class Field : AbstractField
    {
        public enum Store { COMPRESS }

        public enum Index { ANALYZED }

        // 4.8 compresses every stored field, so COMPRESS is a stored field and ANALYZED a text field.
        public Field(string name, string value, Store store, Index index)
            : base(new L.Documents.TextField(name, value, L.Documents.Field.Store.YES))
        {
        }

        internal Field(L.Index.IIndexableField inner) : base(inner)
        {
        }
    }
}

namespace Lucene.Net.Index
{
    public static class IndexReader
    {
        /// <summary>
        /// Stamp of the index's last commit: the commit generation, which every commit raises.
        /// </summary>
        public static long LastModified(FileInfo directory)
        {
            using (L.Store.Directory dir = L.Store.FSDirectory.Open(directory.FullName))
            {
                return L.Index.SegmentInfos.GetLastCommitGeneration(dir);
            }
        }
    }

    public class IndexModifier
    {
        private readonly L.Store.Directory directory;
        private readonly L.Index.IndexWriter writer;

        public IndexModifier(string path, Analyzer analyzer, bool create)
        {
            directory = L.Store.FSDirectory.Open(path);
            L.Index.IndexWriterConfig config = new L.Index.IndexWriterConfig(L.Util.LuceneVersion.LUCENE_48, analyzer.Inner);
            // With create false this opens for appending and also makes a new index where none
            // exists, whereas Lucene.Net 2.x's IndexModifier then expects an index to be in the
            // folder already.
            config.OpenMode = create ? L.Index.OpenMode.CREATE : L.Index.OpenMode.CREATE_OR_APPEND;
            writer = new L.Index.IndexWriter(directory, config);
        }

        public void AddDocument(Document doc)
        {
            writer.AddDocument(doc.Inner);
        }

        public void Close()
        {
            writer.Dispose();
            directory.Dispose();
        }
    }
}

namespace Lucene.Net.QueryParsers
{
    public class QueryParser
    {
        public enum Operator { AND }

        private readonly L.QueryParsers.Classic.QueryParser inner;

        public QueryParser(string field, Analyzer analyzer)
        {
            inner = new L.QueryParsers.Classic.QueryParser(L.Util.LuceneVersion.LUCENE_48, field, analyzer.Inner);
        }

        public void SetDefaultOperator(Operator op)
        {
            // AND is the only operator that is called.
            inner.DefaultOperator = L.QueryParsers.Classic.Operator.AND;
        }

        public Query Parse(string query)
        {
            return new Query(inner.Parse(query));
        }
    }
}

namespace Lucene.Net.Search
{
    public class Query
    {
        internal readonly L.Search.Query Inner;

        internal Query(L.Search.Query inner)
        {
            Inner = inner;
        }
    }

    public class BooleanClause
    {
        public enum Occur { SHOULD }
    }

    public class BooleanQuery : Query
    {
        public BooleanQuery() : base(new L.Search.BooleanQuery())
        {
        }

        public void Add(Query query, BooleanClause.Occur occur)
        {
            // SHOULD is the only occurrence that is called.
            ((L.Search.BooleanQuery)Inner).Add(query.Inner, L.Search.Occur.SHOULD);
        }

        public void SetMinimumNumberShouldMatch(int min)
        {
            ((L.Search.BooleanQuery)Inner).MinimumNumberShouldMatch = min;
        }
    }

    public class IndexSearcher
    {
        private readonly L.Store.Directory directory;
        private readonly L.Index.IndexReader reader;
        private readonly L.Search.IndexSearcher searcher;

        public IndexSearcher(string path)
        {
            directory = L.Store.FSDirectory.Open(path);
            reader = L.Index.DirectoryReader.Open(directory);
            searcher = new L.Search.IndexSearcher(reader);
        }

        public Hits Search(Query query)
        {
            // Every match is ranked at once, up to the index's document count, where Lucene.Net
            // 2.x's Hits fetches documents as they are read; Math.Max keeps the count at 1 or more
            // because Lucene 4.8 refuses a request for zero hits, which an empty index would
            // otherwise make.
            return new Hits(searcher, searcher.Search(query.Inner, Math.Max(1, reader.MaxDoc)));
        }

        public void Close()
        {
            reader.Dispose();
            directory.Dispose();
        }
    }

    /// <summary>
    /// All the documents that a query found, best first.
    /// </summary>
    public class Hits
    {
        private readonly L.Search.IndexSearcher searcher;
        private readonly L.Search.ScoreDoc[] scoreDocs;

        internal Hits(L.Search.IndexSearcher searcher, L.Search.TopDocs topDocs)
        {
            this.searcher = searcher;
            scoreDocs = topDocs.ScoreDocs;
        }

        public int Length()
        {
            return scoreDocs.Length;
        }

        public Document Doc(int n)
        {
            return new Document(searcher.Doc(scoreDocs[n].Doc));
        }
    }
}

namespace Lucene.Net.Store
{
    /// <summary>
    /// SearchHelper declares a field of this type and never sets it.
    /// </summary>
    public abstract class Directory
    {
    }
}

namespace Lucene.Net.Highlight
{
    public class SimpleHTMLFormatter
    {
        internal readonly L.Search.Highlight.SimpleHTMLFormatter Inner;

        public SimpleHTMLFormatter(string preTag, string postTag)
        {
            Inner = new L.Search.Highlight.SimpleHTMLFormatter(preTag, postTag);
        }
    }

    public class SimpleHTMLEncoder
    {
        internal readonly L.Search.Highlight.SimpleHTMLEncoder Inner = new L.Search.Highlight.SimpleHTMLEncoder();
    }

    public class QueryScorer
    {
        internal readonly L.Search.Highlight.QueryScorer Inner;

        public QueryScorer(Query query)
        {
            Inner = new L.Search.Highlight.QueryScorer(query.Inner);
        }
    }

    public class SimpleFragmenter
    {
        internal readonly L.Search.Highlight.SimpleFragmenter Inner;

        public SimpleFragmenter(int fragmentSize)
        {
            Inner = new L.Search.Highlight.SimpleFragmenter(fragmentSize);
        }
    }

    public class Highlighter
    {
        private readonly L.Search.Highlight.Highlighter inner;

        public Highlighter(SimpleHTMLFormatter formatter, QueryScorer scorer)
        {
            inner = new L.Search.Highlight.Highlighter(formatter.Inner, scorer.Inner);
        }

        public Highlighter(SimpleHTMLFormatter formatter, SimpleHTMLEncoder encoder, QueryScorer scorer)
        {
            inner = new L.Search.Highlight.Highlighter(formatter.Inner, encoder.Inner, scorer.Inner);
        }

        public void SetTextFragmenter(SimpleFragmenter fragmenter)
        {
            inner.TextFragmenter = fragmenter.Inner;
        }

        public string GetBestFragment(TokenStream tokenStream, string text)
        {
            return inner.GetBestFragment(tokenStream.Inner, text);
        }
    }
}
