/*
 * Decides whether a URL may be crawled by passing it through a chain of checks. Wildcard patterns
 * assigned to the four filter properties are compiled into anchored regular expressions at
 * assignment time. Filt then applies the domain filter, the path patterns, the URL patterns and a
 * logout check in that order, rejecting on the first failure. Each pattern group is consulted only
 * while its Enable flag is set.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace WebIndex.Common.WebFilter
{
    public class MultiFilter : Filter
    {
        /// <summary>
        /// Entries pair by index with regexStrings. The backslash is escaped first so that later
        /// escapes are not doubled, and the three markers come last, matched in their escaped form.
        /// "[d]" becomes "\[d\]" after the bracket escapes and is then replaced by "\d+", "[*]" by
        /// ".*" and "[?]" by ".?". So "/news/[d].html" turns into "/news/\d+\.html".
        /// </summary>
        private string[] originalStrings = { @"\", ".", "?", "*", "+", "$", "^", "{", "}", "[", "]", "(", ")", @"\[d\]", @"\[\*\]", @"\[\?\]" };//[d]/[*]/[?]
        private string[] regexStrings = { @"\\", @"\.", @"\?", @"\*", @"\+", @"\$", @"\^", @"\{", @"\}", @"\[", @"\]", @"\(", @"\)", @"\d+", @".*", @".?" };
        private DomainFilter domainFilter;
        private bool enablePathFilter;
        private bool enableUrlFilter;
        private string[] negativePathFilter;
        private string[] negativeUrlFilter;
        private string[] positivePathFilter;
        private string[] positiveUrlFilter;
        private Regex[] negativePathRegex;
        private Regex[] negativeUrlRegex;
        private Regex[] positivePathRegex;
        private Regex[] positiveUrlRegex;

        /// <summary>
        /// Matched as a case-sensitive substring anywhere in the URL.
        /// </summary>
        private string logout = "logout";

        /// <summary>
        /// This setter and the three below compile their patterns at once. A null or empty array
        /// clears the compiled set, which makes Filt skip that rule, so an empty positive list lets
        /// everything through.
        /// </summary>
        public string[] PositiveUrlFilter
        {
            get { return positiveUrlFilter; }
            set
            {
                positiveUrlFilter = value;
                if (positiveUrlFilter != null && positiveUrlFilter.Length > 0)
                {
                    positiveUrlRegex = new Regex[positiveUrlFilter.Length];
                    for (int i = 0; i < positiveUrlFilter.Length; i++)
                    {
                        positiveUrlRegex[i] = GetUrlRegex(positiveUrlFilter[i]);
                    }
                }
                else
                {
                    positiveUrlRegex = null;
                }
            }
        }

        public string[] PositivePathFilter
        {
            get { return positivePathFilter; }
            set
            {
                positivePathFilter = value;
                if (positivePathFilter != null && positivePathFilter.Length > 0)
                {
                    positivePathRegex = new Regex[positivePathFilter.Length];
                    for (int i = 0; i < positivePathFilter.Length; i++)
                    {
                        positivePathRegex[i] = GetPathRegex(positivePathFilter[i]);
                    }
                }
                else
                {
                    positivePathRegex = null;
                }
            }
        }

        public string[] NegativeUrlFilter
        {
            get { return negativeUrlFilter; }
            set
            {
                negativeUrlFilter = value;
                if (negativeUrlFilter != null && negativeUrlFilter.Length > 0)
                {
                    negativeUrlRegex = new Regex[negativeUrlFilter.Length];
                    for (int i = 0; i < negativeUrlFilter.Length; i++)
                    {
                        negativeUrlRegex[i] = GetUrlRegex(negativeUrlFilter[i]);
                    }
                }
                else
                {
                    negativeUrlRegex = null;
                }
            }
        }

        public string[] NegativePathFilter
        {
            get { return negativePathFilter; }
            set
            {
                negativePathFilter = value;
                if (negativePathFilter != null && negativePathFilter.Length > 0)
                {
                    negativePathRegex = new Regex[negativePathFilter.Length];
                    for (int i = 0; i < negativePathFilter.Length; i++)
                    {
                        negativePathRegex[i] = GetPathRegex(negativePathFilter[i]);
                    }
                }
                else
                {
                    negativePathRegex = null;
                }
            }
        }

        public bool EnableUrlFilter
        {
            get { return enableUrlFilter; }
            set { enableUrlFilter = value; }
        }

        public bool EnablePathFilter
        {
            get { return enablePathFilter; }
            set { enablePathFilter = value; }
        }

        public DomainFilter DomainFilter
        {
            get { return domainFilter; }
            set { domainFilter = value; }
        }

        /// <summary>
        /// Path patterns are anchored only at the start, so any string beginning with the pattern
        /// matches. Filt applies them to the same string as the URL patterns.
        /// </summary>
        public Regex GetPathRegex(string regexString)
        {
            for (int i = 0; i < originalStrings.Length; i++)
            {
                regexString = regexString.Replace(originalStrings[i], regexStrings[i]);
            }
            return new Regex("^" + regexString);
        }

        public Regex GetUrlRegex(string regexString)
        {
            for (int i = 0; i < originalStrings.Length; i++)
            {
                regexString = regexString.Replace(originalStrings[i], regexStrings[i]);
            }
            return new Regex(@"^" + regexString + "$");
        }

        /// <summary>
        /// Returns true only when every enabled check passes.
        /// </summary>
        public override bool Filt(string content)
        {
            // domainFilter must be set before Filt is called; it is used without a null check.
            if (!domainFilter.Filt(content))
            {
                return false;
            }
            // Any negative match rejects at once, so negatives win over positives. When positive
            // patterns exist, at least one must match.
            if (enablePathFilter)
            {
                if (negativePathRegex != null)
                {
                    for (int i = 0; i < negativePathRegex.Length; i++)
                    {
                        if (negativePathRegex[i].IsMatch(content))
                        {
                            return false;
                        }
                    }
                }
                if (positivePathRegex != null)
                {
                    bool flag = false;
                    for (int i = 0; i < positivePathRegex.Length; i++)
                    {
                        if (positivePathRegex[i].IsMatch(content))
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        return false;
                    }
                }
            }
            // The same rule as for paths, checked only after the path group has passed.
            if (enableUrlFilter)
            {
                if (negativeUrlRegex != null)
                {
                    for (int i = 0; i < negativeUrlRegex.Length; i++)
                    {
                        if (negativeUrlRegex[i].IsMatch(content))
                        {
                            return false;
                        }
                    }
                }
                if (positiveUrlRegex != null)
                {
                    bool flag = false;
                    for (int i = 0; i < positiveUrlRegex.Length; i++)
                    {
                        if (positiveUrlRegex[i].IsMatch(content))
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        return false;
                    }
                }
            }
            // This check applies even when both pattern groups are disabled.
            if (content.Contains(logout))
            {
                return false;
            }
            return true;
        }
    }
}
