using System;
using System.Collections.Generic;
using WebIndex.Common.WebFilter;

namespace WebIndex.Common.WebKernel
{
    /// <summary>
    /// One crawl of a site: where it starts, the folder that holds its index and saved pages, and the
    /// state that its crawlers share.
    /// </summary>
    public class Project
    {
        private volatile bool running;

        public Project(string seedUrl, string path)
        {
            this.SeedUrl = seedUrl;
            this.Path = path;
            this.UrlQueue = new Queue<string>();
            this.UrlPriority = new Dictionary<string, int>();
            this.UrlDeepth = new Dictionary<string, int>();
            this.Filter = new MultiFilter();
        }

        public string SeedUrl { get; private set; }

        public string Path { get; private set; }

        public Queue<string> UrlQueue { get; private set; }

        /// <summary>
        /// Tries left for each address that was ever queued.
        /// </summary>
        public Dictionary<string, int> UrlPriority { get; private set; }

        /// <summary>
        /// Links followed from the seed to reach each address.
        /// </summary>
        public Dictionary<string, int> UrlDeepth { get; private set; }

        public bool Running
        {
            get { return running; }
            set { running = value; }
        }

        public string Cookie { get; set; }

        public bool SaveHtml { get; set; }

        public bool Index { get; set; }

        public MultiFilter Filter { get; set; }

        public int Crawled { get; set; }
    }
}
