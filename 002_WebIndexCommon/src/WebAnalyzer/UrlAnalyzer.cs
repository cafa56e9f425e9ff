using System;
using System.Text.RegularExpressions;

namespace WebIndex.Common.WebAnalyzer
{
    public class UrlAnalyzer
    {
        private static Regex httpUrlRegex = new Regex(@"^https?://(?<host>\[[^\]/]*\]|[^/?#:\s]+)(?<port>:\d*)?", RegexOptions.IgnoreCase);
        private static Regex standardRegex = new Regex(@"^(https?)://([^/?#]+)([^#]*)", RegexOptions.IgnoreCase);

        /// <summary>
        /// True for an absolute http or https address.
        /// </summary>
        public static bool IsHttpUrl(string url)
        {
            return !string.IsNullOrEmpty(url) && httpUrlRegex.IsMatch(url);
        }

        /// <summary>
        /// The host of an http(s) address as written, followed by its port unless withoutPort is
        /// true; null when the address is not http(s).
        /// </summary>
        public static string GetDomain(string url, bool withoutPort)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            Match match = httpUrlRegex.Match(url);
            if (!match.Success)
            {
                return null;
            }
            return withoutPort ? match.Groups["host"].Value : match.Groups["host"].Value + match.Groups["port"].Value;
        }

        /// <summary>
        /// One standard form for one page: no "#fragment", lower-case scheme and host, and "/" after a
        /// bare host. Other addresses come back as they are, and null stays null.
        /// </summary>
        public static string HttpStandardAnalyze(string url)
        {
            if (url == null)
            {
                return null;
            }
            Match match = standardRegex.Match(url);
            if (!match.Success)
            {
                return url;
            }
            string path = match.Groups[3].Value;
            if (path.Length == 0 || path[0] != '/')
            {
                path = "/" + path;
            }
            return match.Groups[1].Value.ToLowerInvariant() + "://" + match.Groups[2].Value.ToLowerInvariant() + path;
        }
    }
}
