/*
 * Runs one crawl worker on its own thread; it shares locks, the HTTP client, the page store and
 * the Lucene index with other workers through a CrawlerPool. Each pass takes a URL from the
 * project queue, downloads it, optionally saves and indexes the page, and queues unseen links that
 * pass the project filter. It may also ask the pool for more workers. UrlPriority serves both as
 * the set of known URLs and as a retry budget. Locks are taken as urlPriorityLock before
 * urlQueueLock, and stopLock before urlQueueLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using WebIndex.Common.StringResource;
using WebIndex.Common.WebAnalyzer;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;

namespace WebIndex.Common.WebKernel
{
    public class Crawler
    {
        private CrawlerPool pool;
        private Thread thread;
        /// <summary>
        /// True only while a request is in flight; Stop acts only then.
        /// </summary>
        private bool canStop;
        private object stopLock = new object();
        private Project project;
        /// <summary>
        /// The URL being worked on, kept so that Stop can put it back in the queue.
        /// </summary>
        private string url;

        public Crawler(CrawlerPool pool, Project project)
        {
            this.pool = pool;
            this.project = project;
            this.thread = new Thread(new ThreadStart(this.Crawl));
        }

        public void Start()
        {
            thread.Start();
        }

        /// <summary>
        /// canStop is checked once without and once under stopLock, so a worker between requests is
        /// left alone. An aborted worker's URL is re-queued so it is not lost, and the worker is
        /// removed from the pool.
        /// </summary>
        public void Stop()
        {
            if (this.canStop)
            {
                lock (this.stopLock)
                {
                    if (this.canStop)
                    {
                        this.thread.Abort();
                        lock (this.pool.urlQueueLock)
                        {
                            this.project.UrlQueue.Enqueue(this.url);
                        }
                        this.pool.DestroyCrawler(this);
                    }
                }
            }
        }

        /// <summary>
        /// Every URL taken must already have entries in UrlPriority and UrlDeepth; otherwise the
        /// dictionary lookups below throw.
        /// </summary>
        public void Crawl()
        {
            while (this.project.Running)
            {
                url = null;
                lock (this.pool.urlQueueLock)
                {
                    if (this.project.UrlQueue.Count > 0)
                    {
                        this.url = this.project.UrlQueue.Dequeue();
                    }
                }
                // An empty queue ends this worker instead of making it wait; working crawlers
                // spawn new ones when the queue grows again.
                if (this.url == null)
                {
                    break;
                }
                // After the project stops, flag changes take stopLock so they are ordered against
                // Stop's locked check. While the project runs, they are written without the lock.
                if (this.project.Running)
                {
                    this.canStop = true;
                }
                else
                {
                    lock (this.stopLock)
                    {
                        this.canStop = true;
                    }
                }
                string text = this.pool.HttpRequest.GetRequestText(url, this.project.Cookie);
                if (text == null)
                {
                    if (this.project.Running)
                    {
                        this.canStop = false;
                    }
                    else
                    {
                        lock (this.stopLock)
                        {
                            this.canStop = false;
                        }
                    }
                    lock (this.pool.urlPriorityLock)
                    {
                        // A failed download costs one try. New links start at 3, so a URL that
                        // keeps failing is requested three times: 3 to 2 and 2 to 1 re-queue it,
                        // and 1 to 0 drops it.
                        this.project.UrlPriority[this.url]--;
                        if (this.project.UrlPriority[this.url] > 0)
                        {
                            lock (this.pool.urlQueueLock)
                            {
                                this.project.UrlQueue.Enqueue(this.url);
                            }
                        }
                    }
                }
                else
                {
                    if (this.project.Running)
                    {
                        this.canStop = false;
                    }
                    else
                    {
                        lock (this.stopLock)
                        {
                            this.canStop = false;
                        }
                    }
                    if (this.project.SaveHtml)
                    {
                        this.pool.Localization.SavePage(this.url, text);
                    }
                    if (this.project.Index)
                    {
                        Document doc = new Document();
                        // A page without a title is indexed with its URL as the title; the content
                        // field holds the raw downloaded text.
                        string title = TagAnalyzer.GetFirstContent(text, StringKey.Title);
                        if (string.IsNullOrEmpty(title))
                        {
                            doc.Add(new Field(StringKey.Title, this.url, Field.Store.COMPRESS, Field.Index.ANALYZED));
                        }
                        else
                        {
                            doc.Add(new Field(StringKey.Title, title, Field.Store.COMPRESS, Field.Index.ANALYZED));
                        }
                        doc.Add(new Field(StringKey.Content, text, Field.Store.COMPRESS, Field.Index.ANALYZED));
                        doc.Add(new Field(StringKey.URL, this.url, Field.Store.COMPRESS, Field.Index.ANALYZED));
                        this.pool.IndexModifier.AddDocument(doc);
                    }
                    int deepth;
                    lock (this.pool.urlPriorityLock)
                    {
                        deepth = this.project.UrlDeepth[this.url];
                    }
                    // Links are followed only from pages below MaxDeepth, and each child gets one
                    // more level. With MaxDeepth 2, links on a depth-1 page get depth 2, and the
                    // links on those pages are not followed.
                    if (deepth < this.pool.MaxDeepth)
                    {
                        deepth++;
                        Dictionary<int, string> links = TagAnalyzer.GetLinkProperty(text);
                        if (links != null && links.Count > 0)
                        {
                            // The whole batch runs under urlPriorityLock, so the known-URL check
                            // and the insert cannot interleave with another worker's.
                            lock (this.pool.urlPriorityLock)
                            {
                                foreach (string linkUrl in links.Values)
                                {
                                    string regularUrl = linkUrl;
                                    if (!UrlAnalyzer.IsHttpUrl(regularUrl))
                                    {
                                        regularUrl = PathAnalyzer.GetAbsolutePath(this.url, linkUrl);
                                    }
                                    regularUrl = UrlAnalyzer.HttpStandardAnalyze(regularUrl);
                                    // A link is queued once, since its presence in UrlPriority
                                    // marks it as known, whether it was crawled, failed or is
                                    // still waiting.
                                    if (this.project.Filter.Filt(regularUrl)
                                        && !this.project.UrlPriority.ContainsKey(regularUrl))
                                    {
                                        this.project.UrlPriority.Add(regularUrl, 3);
                                        this.project.UrlDeepth.Add(regularUrl, deepth);
                                        lock (this.pool.urlQueueLock)
                                        {
                                            this.project.UrlQueue.Enqueue(regularUrl);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The pool grows by one worker at a time, and only while there are more queued
                    // URLs than workers and MaxThread is not reached.
                    if (this.pool.ThreadCount < this.pool.MaxThread 
                        && this.pool.ThreadCount < this.project.UrlQueue.Count
                        && this.project.Running)
                    {
                        this.pool.CreateCrawler();
                    }
                    // Only successful downloads are counted.
                    lock (this.project)
                    {
                        this.project.Crawled++;
                    }
                }
            }
            // Reached when the queue is empty or the project has stopped running.
            this.pool.DestroyCrawler(this);
        }
    }
}
