/*
 * Checks the address and markup helpers and the crawl filter on fixed inputs: UrlAnalyzer for
 * scheme checks, hosts and standard form, TagAnalyzer for titles and link positions, PathAnalyzer
 * for resolving links and relating saved pages. Each MultiFilter test starts from NewFilter,
 * bounded to one domain, and switches on path or whole-address pattern lists to see which
 * addresses pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WebIndex.Common.WebAnalyzer;
using WebIndex.Common.WebFilter;
using Xunit;

namespace WebIndex.Tests
{
    public class AnalyzerTests
    {
        [Fact]
        public void UrlAnalyzerTellsHttpAddressesTheirHostAndStandardForm()
        {
            Assert.True(UrlAnalyzer.IsHttpUrl("HTTPS://a.com"));
            Assert.False(UrlAnalyzer.IsHttpUrl("ftp://a.com/"));
            Assert.False(UrlAnalyzer.IsHttpUrl("/a.html"));
            Assert.False(UrlAnalyzer.IsHttpUrl(null));

            // The port stays with the host unless the second argument is true, and the host keeps
            // its case as written.
            Assert.Equal("A.com:8080", UrlAnalyzer.GetDomain("http://A.com:8080/x", false));
            Assert.Equal("A.com", UrlAnalyzer.GetDomain("http://A.com:8080/x", true));
            Assert.Null(UrlAnalyzer.GetDomain("a.html", false));

            // Standard form lowercases scheme and host, drops the fragment and gives an empty path
            // a single slash, even before a query, while the path keeps its own case.
            Assert.Equal("http://example.com/", UrlAnalyzer.HttpStandardAnalyze("HTTP://Example.COM#top"));
            Assert.Equal("http://a.com/P?q=1", UrlAnalyzer.HttpStandardAnalyze("http://a.com/P?q=1#x"));
            Assert.Equal("http://a.com/?q=1", UrlAnalyzer.HttpStandardAnalyze("http://a.com?q=1"));
            Assert.Null(UrlAnalyzer.HttpStandardAnalyze(null));
        }

        [Fact]
        public void TagAnalyzerFindsTheTitleAndEachLinkWhereItStands()
        {
            Assert.Equal("Hi there", TagAnalyzer.GetFirstContent("<html><TITLE lang=\"en\">\n Hi there </TITLE><title>2</title>", "Title"));
            Assert.Null(TagAnalyzer.GetFirstContent("<html><body>no title</body></html>", "Title"));

            string text = "<a class=\"x\" href=\"a.html\">a</a><A HREF=' b.html '>b</A><a href=c.html>c</a>"
                + "<iframe src=\"f.html\"></iframe><frame src=g.html><img src=\"no.png\"><link href=\"no.css\"><a name=\"n\">";
            Dictionary<int, string> links = TagAnalyzer.GetLinkProperty(text);
            // Only a, iframe and frame links are collected, in document order; img, link and an a
            // without href are left out, and quotes and spaces around a value are not part of it,
            // so each key is the value's offset in text.
            Assert.Equal(new[] { "a.html", "b.html", "c.html", "f.html", "g.html" }, links.Values);
            foreach (KeyValuePair<int, string> link in links)
                Assert.Equal(link.Value, text.Substring(link.Key, link.Value.Length));
        }

        [Fact]
        public void PathAnalyzerResolvesLinksAndLaysOutRelativePaths()
        {
            Assert.Equal("http://h:8080/x.html", PathAnalyzer.GetAbsolutePath("http://h:8080/d/p.html", "/x.html"));
            // Each .. climbs one folder; climbing past the host, as on the next line, gives null.
            Assert.Equal("http://h/x.html", PathAnalyzer.GetAbsolutePath("http://h/d/e/p.html", "../../x.html"));
            Assert.Null(PathAnalyzer.GetAbsolutePath("http://h/d/p.html", "../../x.html"));
            // A bare query replaces the page's query and fragment, a bare fragment keeps the
            // page's query, and a link starting with // takes the page's scheme.
            Assert.Equal("http://h/d/p.html?q=1", PathAnalyzer.GetAbsolutePath("http://h/d/p.html?a=2#f", "?q=1"));
            Assert.Equal("http://h/d/p.html?a=2#x", PathAnalyzer.GetAbsolutePath("http://h/d/p.html?a=2#f", "#x"));
            Assert.Equal("https://o.com/x.html", PathAnalyzer.GetAbsolutePath("https://h/d/p.html", "//o.com/x.html"));

            Assert.Equal("../c/q.html", PathAnalyzer.GetRelativePath("http://h/a/b/p.html", "http://h/a/c/q.html"));
            // Paths are compared by whole folders, so /ab/ and /ac/ share only the root, not the
            // letter a.
            Assert.Equal("../ac/q.html", PathAnalyzer.GetRelativePath("http://h/ab/p.html", "/ac/q.html"));
            Assert.Equal("q.html", PathAnalyzer.GetRelativePath("http://h/a/p.html", "https://h/a/q.html"));
            Assert.Equal("p.html?q=1", PathAnalyzer.GetRelativePath("http://h/a/p.html", "?q=1"));
            // Another host is reached by climbing out of the page's folder and its host's folder,
            // as if each host were a top folder.
            Assert.Equal("../../o.com/x.html", PathAnalyzer.GetRelativePath("http://h/a/p.html", "http://o.com/x.html"));
            Assert.Equal("../../o.com/x.html", PathAnalyzer.GetRelativePath("http://h/a/p.html", "//o.com/x.html"));
        }

        private static MultiFilter NewFilter()
        {
            MultiFilter filter = new MultiFilter();
            filter.DomainFilter = new DomainFilter("http://h.com/");
            return filter;
        }

        [Fact]
        public void MultiFilterChecksTheDomainFirst()
        {
            MultiFilter filter = NewFilter();
            // Host case, port and scheme do not matter to the domain check, and null passes
            // nothing.
            Assert.True(filter.Filt("https://H.com:81/a.html"));
            Assert.False(filter.Filt("http://other.com/a.html"));
            Assert.False(filter.Filt(null));
        }

        [Fact]
        public void MultiFilterPathPatternsTakeEveryAddressThatStartsWithThem()
        {
            MultiFilter filter = NewFilter();
            filter.EnablePathFilter = true;
            filter.PositivePathFilter = new[] { "http://h.com/docs/" };
            // [d] stands for digits; a negative match refuses what a positive pattern took, and an
            // address matching no positive pattern is refused.
            filter.NegativePathFilter = new[] { "http://h.com/docs/old[d]/" };
            Assert.True(filter.Filt("http://h.com/docs/a/b.html"));
            Assert.False(filter.Filt("http://h.com/docs/old12/b.html"));
            Assert.False(filter.Filt("http://h.com/blog/"));

            filter.EnablePathFilter = false;
            Assert.True(filter.Filt("http://h.com/blog/"));
        }

        [Fact]
        public void MultiFilterUrlPatternsMatchTheWholeAddress()
        {
            MultiFilter filter = NewFilter();
            filter.EnableUrlFilter = true;
            // These must cover the whole address: item[d].htm[?] takes item12.htm and item12.html
            // but not item12.html?x=1, and [*] spans several folders.
            filter.PositiveUrlFilter = new[] { "http://h.com/item[d].htm[?]", "http://h.com/[*]/list.aspx" };
            filter.NegativeUrlFilter = new[] { "http://h.com/item0.html" };
            Assert.True(filter.Filt("http://h.com/item12.htm"));
            Assert.True(filter.Filt("http://h.com/item12.html"));
            Assert.True(filter.Filt("http://h.com/a/b/list.aspx"));
            Assert.False(filter.Filt("http://h.com/item0.html"));
            Assert.False(filter.Filt("http://h.com/item12.html?x=1"));
            Assert.False(filter.Filt("http://h.com/itemx.html"));
        }

        [Fact]
        public void MultiFilterRefusesLogout()
        {
            // Logout addresses are refused with no pattern lists switched on.
            Assert.False(NewFilter().Filt("http://h.com/user/logout.aspx"));
        }
    }
}
