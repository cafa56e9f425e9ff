using System;
using WebIndex.Common.WebAnalyzer;

namespace WebIndex.Common.WebFilter
{
    /// <summary>
    /// Admits only http(s) addresses on the host of the seed address, whatever their port.
    /// </summary>
    public class DomainFilter : Filter
    {
        private string domain;

        public DomainFilter(string seedUrl)
        {
            this.domain = UrlAnalyzer.GetDomain(seedUrl, true);
        }

        public override bool Filt(string content)
        {
            if (!UrlAnalyzer.IsHttpUrl(content))
            {
                return false;
            }
            return string.Equals(UrlAnalyzer.GetDomain(content, true), this.domain, StringComparison.OrdinalIgnoreCase);
        }
    }
}
