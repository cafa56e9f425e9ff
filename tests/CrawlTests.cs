/*
 * Runs real crawls against a small HTTP server on a loopback port, then inspects what was
 * requested, saved and indexed. The constructor starts Serve on a background thread; each test
 * fills pages before starting a CrawlerPool, and Serve answers from that table, counting requests
 * per path and recording each Cookie header. Crawl and WaitForEnd drive a whole crawl into folder,
 * and Search queries the index left there.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using WebIndex;
using WebIndex.Common.WebAnalyzer;
using WebIndex.Common.WebKernel;
using Xunit;

namespace WebIndex.Tests
{
    public class CrawlTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly ConcurrentDictionary<string, string> pages = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, int> requests = new ConcurrentDictionary<string, int>();
        private readonly ManualResetEvent release = new ManualResetEvent(false);
        private readonly ConcurrentBag<string> cookies = new ConcurrentBag<string>();
        private readonly string site;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "webindex-" + Guid.NewGuid().ToString("N"));

        public CrawlTests()
        {
            // Binding to port 0 lets the system pick a free port, which is freed again for
            // HttpListener to take.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            site = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(site);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string path = context.Request.Url.AbsolutePath;
                requests.AddOrUpdate(path, 1, (key, count) => count + 1);
                cookies.Add(context.Request.Headers["Cookie"]);
                // A request for slow.html blocks until release is set, holding a crawler inside
                // its fetch.
                if (path == "/slow.html")
                    release.WaitOne();
                string page;
                if (pages.TryGetValue(path, out page))
                {
                    byte[] body = Encoding.UTF8.GetBytes(page);
                    context.Response.ContentType = "text/html; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            // Release comes first so that a request held at slow.html can finish before the
            // listener closes.
            release.Set();
            listener.Close();
        }

        private Project Crawl()
        {
            Project project = new Project(site, folder) { SaveHtml = true, Index = true, Cookie = "session=42" };
            project.Filter.EnablePathFilter = true;
            project.Filter.NegativePathFilter = new[] { "http://127.0.0.1:[d]/skip/" };
            CrawlerPool pool = new CrawlerPool(project) { MaxDeepth = 1, MaxThread = 2 };
            pool.Start();
            WaitForEnd(project, pool);
            return project;
        }

        private static void WaitForEnd(Project project, CrawlerPool pool)
        {
            // Polls up to 600 rounds of 50 ms, about 30 seconds, until both the project and every
            // crawler thread have stopped.
            for (int i = 0; i < 600 && (project.Running || pool.ThreadCount > 0); i++)
                Thread.Sleep(50);
            Assert.False(project.Running, "the crawl did not end");
            Assert.Equal(0, pool.ThreadCount);
        }

        private string Search(string key)
        {
            // SearchHelper.Search is given folder and key each URL-encoded twice, and its result
            // is decoded once here before matching.
            string encodedFolder = HttpUtility.UrlEncode(HttpUtility.UrlEncode(folder));
            string encodedKey = HttpUtility.UrlEncode(HttpUtility.UrlEncode(key));
            return HttpUtility.UrlDecode(SearchHelper.Search(encodedFolder, encodedKey, 1, "site", 1));
        }

        [Fact]
        public void CrawlFetchesSavesAndIndexesTheSiteWithinDepthAndFilter()
        {
            pages["/"] = "<html><head><title>Home</title></head><body><a href=\"a.html\">A</a> <a href='/sub/b.html'>B</a>"
                + " <a href=\"missing.html\">M</a> <a href=\"http://other.invalid/x.html\">X</a> <a href=\"/skip/c.html\">C</a>"
                + " <a href=\"logout.html\">L</a> <a href=\"../../above.html\">U</a>"
                + " <a href=\"mailto:me@example.invalid\">Mail</a> <a href=\"javascript:void(0)\">J</a></body></html>";
            pages["/a.html"] = "<html><head><title>Apple <i>pie</i> &amp; co</title></head><body> banana bread <a href=\"deep.html\">D</a></body></html>";
            pages["/sub/b.html"] = "<html><body>cherry <a href=\"../a.html\">A</a> <a href=\"/\">Home</a> <iframe src=\"/a.html\"></iframe></body></html>";
            pages["/deep.html"] = pages["/skip/c.html"] = pages["/logout.html"] = "<html>not to be fetched</html>";

            Project project = Crawl();

            // Each page within depth 1 is fetched once; missing.html, answered 404, is tried 3
            // times and not counted in Crawled. Nothing else is requested: deep.html lies at depth
            // 2, /skip/ is refused by the path filter, logout by the filter's own rule, and the
            // other host, the address above the root and the mailto and javascript links are not
            // fetched.
            Assert.Equal(1, requests["/"]);
            Assert.Equal(1, requests["/a.html"]);
            Assert.Equal(1, requests["/sub/b.html"]);
            Assert.Equal(3, requests["/missing.html"]);
            Assert.Equal(4, requests.Count);
            Assert.Equal(3, project.Crawled);
            Assert.All(cookies, cookie => Assert.Equal("session=42", cookie));

            // The saved copy of b leads to the saved copies of its links.
            string savedB = Localization.GetLocalPath(site + "sub/b.html", folder);
            string text = File.ReadAllText(savedB);
            Dictionary<int, string> links = TagAnalyzer.GetLinkProperty(text);
            // Links are rewritten relative to the saved copy's folder: the root becomes
            // index.html, and the iframe's source is rewritten like the links.
            Assert.Equal(new[] { "../a.html", "../index.html", "../a.html" }, links.Values);
            foreach (string link in links.Values)
                Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(savedB), link)), link);
            // Links of other schemes are neither fetched (above) nor changed in the saved copy.
            string savedHome = File.ReadAllText(Localization.GetLocalPath(site, folder));
            Assert.Contains("<a href=\"mailto:me@example.invalid\">Mail</a> <a href=\"javascript:void(0)\">J</a>", savedHome);

            string html = Search("banana");
            // The title is shown as the page shows it, its markup as text.
            Assert.Contains("<a href=\"" + site + "a.html\">Apple &lt;i&gt;pie&lt;/i&gt; &amp; co</a>", html);
            Assert.Contains("<font color=\"red\">banana</font> bread", html);
            Assert.Contains(Localization.GetLocalPath(site + "a.html", folder), html);
            // b.html, whose text has no banana, is not listed.
            Assert.DoesNotContain("sub/b.html", html);
            Assert.Contains("&lt;i&gt;<font color=\"red\">pie</font>&lt;", Search("pie"));
            Assert.Contains("No result found", Search("durian"));

            // A new crawl builds the index again, and the search reads the new one.
            pages["/a.html"] = "<html><head><title>Apple</title></head><body>durian</body></html>";
            Crawl();
            Assert.Contains(site + "a.html", Search("durian"));
            Assert.Contains("No result found", Search("banana"));
        }

        [Fact]
        public void StopEndsTheCrawlAndPutsTheAddressBeingFetchedBackOnTheQueue()
        {
            pages["/"] = "<html><body><a href=\"slow.html\">S</a></body></html>";
            pages["/slow.html"] = "<html>slow</html>";
            Project project = new Project(site, folder) { Index = true };
            CrawlerPool pool = new CrawlerPool(project) { MaxDeepth = 1, MaxThread = 1 };
            pool.Start();
            // Waits until slow.html has been asked for, then a little more, so that Stop lands
            // while the only crawler is held in that fetch.
            for (int i = 0; i < 600 && !requests.ContainsKey("/slow.html"); i++)
                Thread.Sleep(50);
            Thread.Sleep(200);

            pool.Stop();

            WaitForEnd(project, pool);
            // Only the root counted as crawled, and its page was still indexed.
            Assert.Equal(new[] { site + "slow.html" }, project.UrlQueue);
            Assert.Equal(1, project.Crawled);
            Assert.Contains(site, Search("html"));
        }
    }
}
