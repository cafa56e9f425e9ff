/*
 * Full-text search over Lucene indexes that returns one page of results as URL-encoded HTML.
 * Search decodes the index path and keywords, gets a cached searcher from GetSearcher and builds a
 * title-or-content query with GetQuery. It then fills the SearchStyle templates for up to ten hits
 * and appends page links. Searchers are cached per index path in two static dictionaries and
 * reopened when the index's last-modified stamp changes. Search and GetSearcher are synchronized,
 * so those dictionaries are only changed by one thread at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Runtime.CompilerServices;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Lucene.Net.Documents;
using Lucene.Net.Highlight;
using System.Web;
using WebIndex.StringResource;
using WebIndex.Common.WebKernel;

namespace WebIndex
{
    /// <summary>
    /// 全文检索帮助类
    /// </summary>
    public class SearchHelper
    {
        private static Lucene.Net.Store.Directory dir;
        private static string path;
        private static Regex[] htmlRegex;
        /// <summary>
        /// Patterns run in this order to strip HTML from stored content: script and style blocks
        /// first, then any remaining opening and closing tags, then a line break together with the
        /// whitespace after it. Each match is replaced with nothing.
        /// </summary>
        private static string[] aryReg = {
							@"<script[^>]*?>.*?</script>",
							@"<style[^>]*?>.*?</style>",
							@"<[^>]*?>",
							@"</[^>]*?>",
							@"([\r\n])[\s]+"
							};
        private static Analyzer analyzer;
        private static QueryParser contentQueryParser;
        private static QueryParser titleQueryParser;
        /// <summary>
        /// Open searcher per decoded index path. indexDic holds the last-modified value each
        /// searcher was opened at, and both dictionaries gain and update the same keys together.
        /// </summary>
        private static Dictionary<string, IndexSearcher> searchDic;
        private static Dictionary<string, long> indexDic;

        static SearchHelper()
        {
            analyzer = new StandardAnalyzer();
            contentQueryParser = new QueryParser(StringKey.Content, analyzer);
            titleQueryParser = new QueryParser(StringKey.Title, analyzer);
            searchDic = new Dictionary<string, IndexSearcher>();
            indexDic = new Dictionary<string, long>();
            // With AND as the default operator, unmarked terms are all required, so "web index"
            // parses to +web +index on each field.
            contentQueryParser.SetDefaultOperator(QueryParser.Operator.AND);
            titleQueryParser.SetDefaultOperator(QueryParser.Operator.AND);
            htmlRegex = new Regex[aryReg.Length];
            for (int i = 0; i < aryReg.Length; i++)
            {
                // Singleline lets the script and style patterns match blocks that span several
                // lines.
                htmlRegex[i] = new Regex(aryReg[i], RegexOptions.Singleline);
            }
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="indexPath">索引数据库路径</param>
        /// <param name="key">关键字</param>
        /// <param name="page">第多少页</param>
        /// <param name="name">昵称</param>
        /// <param name="local">本地缓存</param>
        /// <returns>查找结果</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string Search(string indexPath, string key, int page, string name, int local)
        {
            // Path and key are URL-decoded twice, so text the caller encoded twice comes back to
            // plain text.
            indexPath = HttpUtility.UrlDecode(HttpUtility.UrlDecode(indexPath));
            IndexSearcher searcher = GetSearcher(indexPath);
            Query query = GetQuery(HttpUtility.UrlDecode(HttpUtility.UrlDecode(key)));
            Hits hits = searcher.Search(query);

            if (hits.Length() == 0)
                return HttpUtility.UrlEncodeUnicode(SearchStyle.EmptyResult);

            // Ten results per page, with pages counted from 1: page 3 starts at hit 20.
            int hitCount = (page - 1) * 10;
            StringBuilder sb = new StringBuilder();

            string title;
            string content;
            string url;
            // Title highlighting HTML-encodes the title text and scores fragments of about 20
            // characters. Content fragments are about 100 characters and are not encoded.
            Highlighter titleHighlighter = new Highlighter(new SimpleHTMLFormatter(SearchStyle.PreLightFont,
                                     SearchStyle.PostLightFont), new SimpleHTMLEncoder(), new QueryScorer(query));
            titleHighlighter.SetTextFragmenter(
                                     new SimpleFragmenter(20));
            Highlighter contentHighlighter = new Highlighter(new SimpleHTMLFormatter(SearchStyle.PreLightFont,
                                     SearchStyle.PostLightFont), new QueryScorer(query));
            contentHighlighter.SetTextFragmenter(
                                     new SimpleFragmenter(100));
            for (int i = 0; i < 10; i++)
            {
                // A page beyond the last hit yields no result entries, but the page links below
                // are still added.
                if (hitCount >= hits.Length())
                    break;

                Document doc = hits.Doc(hitCount);
                title = HttpUtility.HtmlDecode(doc.GetField(StringKey.Title).StringValue());
                TokenStream tokenStream = analyzer.TokenStream(StringKey.Title, new StringReader(title));
                title = titleHighlighter.GetBestFragment(tokenStream, title);

                content = doc.GetField(StringKey.Content).StringValue();
                // Tags are stripped before highlighting so the snippet is cut from visible text.
                for (int j = 0; j < aryReg.Length; j++)
                {
                    content = htmlRegex[j].Replace(content, string.Empty);
                }
                tokenStream = analyzer.TokenStream(StringKey.Content, new StringReader(content));
                content = contentHighlighter.GetBestFragment(tokenStream, content);

                url = doc.GetField(StringKey.URL).StringValue();

                StringBuilder oneResult = new StringBuilder(SearchStyle.ResultStyle);
                // GetBestFragment returns nothing when the text holds no query term. In that case
                // the plain title is used, decoded first and then HTML-encoded so existing
                // entities are not encoded twice.
                if (string.IsNullOrEmpty(title))
                {
                    title = HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(doc.GetField(StringKey.Title).StringValue()));
                }
                if (string.IsNullOrEmpty(content))
                {
                    content = doc.GetField(StringKey.Content).StringValue();
                    for (int j = 0; j < aryReg.Length; j++)
                    {
                        content = htmlRegex[j].Replace(content, string.Empty);
                    }
                    // Without a highlight, a slice of at most 100 characters is shown. For 300
                    // characters it starts at the middle (index 150); for 150 characters it is the
                    // first 100; up to 100 characters the whole text stays.
                    if (content.Length > 200)
                    {
                        content = content.Substring(content.Length / 2, 100);
                    }
                    else if (content.Length > 100)
                    {
                        content = content.Substring(0, 100);
                    }
                }
                oneResult.Replace("@url", HttpUtility.HtmlEncode(url));
                oneResult.Replace("@title", title);
                oneResult.Replace("@content", content);
                // When local is 1, the cache link gets the local path that Localization derives
                // from the URL and index path. Otherwise the placeholder is removed.
                if (local == 1)
                {
                    oneResult.Replace("@localCache",
                        SearchStyle.LocalCache.Replace("@link",
                        Localization.GetLocalPath(url, indexPath)));
                }
                else
                {
                    oneResult.Replace("@localCache", string.Empty);
                }
                hitCount++;
                sb.Append(oneResult);
            }

            // Page count rounds up: 25 hits give (24 / 10) + 1 = 3 pages.
            int pageCount = (hits.Length() - 1) / 10 + 1;
            // Up to ten page numbers are listed, starting five before the current page but not
            // below 1. On page 8 of 20 they run from 3 to 12, and the current page is plain text
            // rather than a link.
            int pageIndex = page - 5;

            if (pageIndex < 1)
                pageIndex = 1;

            if (page > 1)
                sb.Append(SearchStyle.PageLinkStyle.Replace("@pageLink", (page - 1).ToString()).Replace("@pageText", "Previous"));

            for (int i = 0; i < 10; i++)
            {
                if (pageIndex > pageCount)
                    break;

                if (pageIndex == page)
                    sb.Append(pageIndex.ToString() + "&nbsp;");
                else
                    sb.Append(SearchStyle.PageLinkStyle.Replace("@pageLink", pageIndex.ToString()).Replace("@pageText", pageIndex.ToString()));

                pageIndex++;
            }

            if (page < pageCount)
                sb.Append(SearchStyle.PageLinkStyle.Replace("@pageLink", (page + 1).ToString()).Replace("@pageText", "Next"));

            // The whole result is returned URL-encoded with Unicode escapes, as is the
            // empty-result text above.
            return HttpUtility.UrlEncodeUnicode(sb.ToString());
        }

        /// <summary>
        /// 查询器
        /// </summary>
        /// <param name="indexPath">索引数据库路径</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IndexSearcher GetSearcher(string indexPath)
        {
            // Read on every call so a rebuilt index is noticed: a changed stamp closes the old
            // searcher and opens a new one for the same path.
            long lastModify = IndexReader.LastModified(new FileInfo(indexPath));
            if (!searchDic.ContainsKey(indexPath))
            {
                searchDic.Add(indexPath, new IndexSearcher(indexPath));
                indexDic.Add(indexPath, lastModify);
            }
            else
            {
                if (indexDic[indexPath] != lastModify)
                {
                    searchDic[indexPath].Close();
                    searchDic[indexPath] = new IndexSearcher(indexPath);
                    indexDic[indexPath] = lastModify;
                }
            }
            return searchDic[indexPath];
        }

        /// <summary>
        /// 获得验索条件
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Query GetQuery(string key)
        {
            // The same keywords are parsed once against the content field and once against the
            // title field.
            Query queryByContent = contentQueryParser.Parse(key);
            Query queryByTitle = titleQueryParser.Parse(key);

            // 将两个查询合并为一个查询			
            BooleanQuery bq = new BooleanQuery();
            bq.Add(queryByContent, BooleanClause.Occur.SHOULD);
            bq.Add(queryByTitle, BooleanClause.Occur.SHOULD);
            // A document matches when either parsed query matches, so all terms may sit in the
            // content or all in the title.
            bq.SetMinimumNumberShouldMatch(1);

            return bq;
        }
    }
}
