using System;
using System.Collections.Generic;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using WebIndex.Common.WebAnalyzer;
using WebIndex.Common.WebFilter;

namespace WebIndex.Common.WebKernel
{
    /// <summary>
    /// The crawlers of one project and what they share: the locks, the downloader, the saved pages
    /// and the index.
    /// </summary>
    public class CrawlerPool
    {
        public object urlQueueLock = new object();
        public object urlPriorityLock = new object();
        private Project project;
        private List<Crawler> crawlers = new List<Crawler>();
        private HttpRequest httpRequest = new HttpRequest();
        private Localization localization;
        private IndexModifier indexModifier;

        public CrawlerPool(Project project)
        {
            this.project = project;
            this.localization = new Localization(project.Path);
        }

        public HttpRequest HttpRequest
        {
            get { return httpRequest; }
        }

        public Localization Localization
        {
            get { return localization; }
        }

        public IndexModifier IndexModifier
        {
            get { return indexModifier; }
        }

        public int MaxDeepth { get; set; }

        public int MaxThread { get; set; }

        public int ThreadCount
        {
            get
            {
                lock (this.crawlers)
                {
                    return this.crawlers.Count;
                }
            }
        }

        /// <summary>
        /// Queues the seed and starts the first crawler.
        /// </summary>
        public void Start()
        {
            string seedUrl = UrlAnalyzer.HttpStandardAnalyze(this.project.SeedUrl);
            this.project.UrlPriority.Add(seedUrl, 3);
            this.project.UrlDeepth.Add(seedUrl, 0);
            this.project.UrlQueue.Enqueue(seedUrl);
            this.project.Filter.DomainFilter = new DomainFilter(seedUrl);
            if (this.project.Index)
            {
                // A crawl adds every page again, so the index starts empty.
                this.indexModifier = new IndexModifier(this.project.Path, new StandardAnalyzer(), true);
            }
            this.project.Running = true;
            this.CreateCrawler();
        }

        /// <summary>
        /// Stops every crawler; one that is downloading puts its address back on the queue.
        /// </summary>
        public void Stop()
        {
            this.project.Running = false;
            Crawler[] running;
            lock (this.crawlers)
            {
                running = this.crawlers.ToArray();
            }
            foreach (Crawler crawler in running)
            {
                crawler.Stop();
            }
        }

        public void CreateCrawler()
        {
            Crawler crawler = new Crawler(this, this.project);
            lock (this.crawlers)
            {
                this.crawlers.Add(crawler);
            }
            crawler.Start();
        }

        /// <summary>
        /// Drops a crawler; when the last one leaves, the index is closed and the crawl is over.
        /// </summary>
        public void DestroyCrawler(Crawler crawler)
        {
            lock (this.crawlers)
            {
                if (!this.crawlers.Remove(crawler) || this.crawlers.Count > 0)
                {
                    return;
                }
                if (this.indexModifier != null)
                {
                    this.indexModifier.Close();
                    this.indexModifier = null;
                }
                this.project.Running = false;
            }
        }
    }
}
