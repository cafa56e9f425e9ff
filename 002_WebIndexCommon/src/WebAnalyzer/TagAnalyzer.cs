using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace WebIndex.Common.WebAnalyzer
{
    public class TagAnalyzer
    {
        /// <summary>
        /// href of &lt;a&gt; and src of &lt;frame&gt; and &lt;iframe&gt;, quoted or not; the group "url" holds
        /// the address without the spaces around it.
        /// </summary>
        private static Regex linkRegex = new Regex(
            @"<(?:a\s[^>]*?\bhref|i?frame\s[^>]*?\bsrc)\s*=\s*(?:""\s*(?<url>[^""]*?)\s*""|'\s*(?<url>[^']*?)\s*'|(?<url>[^\s""'>]+))",
            RegexOptions.IgnoreCase);
        private static Regex schemeRegex = new Regex(@"^[a-z][a-z0-9+.\-]*:", RegexOptions.IgnoreCase);

        /// <summary>
        /// The inner text of the first element with this tag, trimmed; null when there is none.
        /// </summary>
        public static string GetFirstContent(string text, string tag)
        {
            string name = Regex.Escape(tag);
            Match match = Regex.Match(text, "<" + name + @"(?:\s[^>]*)?>(.*?)</" + name + @"\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return match.Success ? match.Groups[1].Value.Trim() : null;
        }

        /// <summary>
        /// Each link's address, keyed by the position in the text where the address starts; links
        /// with a scheme other than http(s), such as mailto: or javascript:, are left out.
        /// </summary>
        public static Dictionary<int, string> GetLinkProperty(string text)
        {
            Dictionary<int, string> links = new Dictionary<int, string>();
            foreach (Match match in linkRegex.Matches(text))
            {
                Group url = match.Groups["url"];
                if (UrlAnalyzer.IsHttpUrl(url.Value) || !schemeRegex.IsMatch(url.Value))
                {
                    links[url.Index] = url.Value;
                }
            }
            return links;
        }
    }
}
