/*
 * Converts links between absolute http URLs and paths relative to a page, using string work alone.
 * GetHttpDirectory cuts a URL down to its scheme, host and directory ending in '/', and both other
 * methods build on it, with UrlAnalyzer supplying the http test and the host. GetAbsolutePath
 * resolves query, fragment, protocol-relative, root-relative and "../" links against the current
 * page. GetRelativePath finds the common prefix of two directories and rewrites the target as
 * "../" steps plus what remains.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
namespace WebIndex.Common.WebAnalyzer
{
    public class PathAnalyzer
    {
        private static Regex httpDirectoryRegex = new Regex(@"^https?://([^/]+/)+");
        private static Regex httpHostRegex = new Regex(@"^https?://[^/]+");
        public static string GetHttpDirectory(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            Match match = httpDirectoryRegex.Match(url);
            if (match == null || match.Length == 0)
            {
                match = httpHostRegex.Match(url);
                if (match == null || match.Length == 0)
                {
                    return null;
                }
                else
                {
                    return match.Value + "/";
                }
            }
            return match.Value;
        }
        /// <summary>
        /// An http link comes back untouched. The result is null when the current URL has no http
        /// directory or when a "../" chain would climb above the host.
        /// </summary>
        public static string GetAbsolutePath(string curentUrl, string relativePath)
        {
            if (UrlAnalyzer.IsHttpUrl(relativePath))
            {
                return relativePath;
            }
            string httpPath = GetHttpDirectory(curentUrl);
            if (string.IsNullOrEmpty(httpPath))
            {
                return null;
            }
            if (string.IsNullOrEmpty(relativePath))
            {
                return httpPath;
            }
            // A link of only a query or a fragment stays on the current page.
            if (relativePath[0] == '?' || relativePath[0] == '#')
            {
                return Regex.Replace(curentUrl, relativePath[0] == '?' ? "[?#].*" : "#.*", string.Empty) + relativePath;
            }
            // A protocol-relative path keeps only the scheme ("http:" before the first slash) of the
            // current page; a root-relative path keeps its scheme and host.
            if (relativePath.StartsWith(@"//"))
            {
                return curentUrl.Substring(0, curentUrl.IndexOf('/')) + relativePath;
            }
            if (relativePath[0] == '/')
            {
                return curentUrl.Substring(0, curentUrl.IndexOf('/')) + @"//" + UrlAnalyzer.GetDomain(curentUrl, false) + relativePath;
            }
            while (relativePath.Length > 3
                && relativePath.Substring(0, 3) == @"../")
            {
                relativePath = relativePath.Substring(3);
                httpPath = httpPath.Substring(0, httpPath.Length - 1);
                int position = httpPath.LastIndexOf('/');
                if (position <= httpPath.IndexOf("//") + 1)
                {
                    return null;
                }
                httpPath = httpPath.Substring(0, httpPath.LastIndexOf('/') + 1);
            }
            return httpPath + relativePath;
        }
        /// <summary>
        /// 得出一个绝对路径在相对于当前页面的相对路径
        /// </summary>
        public static string GetRelativePath(string curentUrl, string absolutePath)
        {
            // Empty input comes back as it is, and so does a link that is neither http,
            // root-relative nor query-only. Root-relative and query links are first made absolute.
            if (!UrlAnalyzer.IsHttpUrl(absolutePath))
            {
                if (!string.IsNullOrEmpty(absolutePath))
                {
                    if (absolutePath[0] == '/' || absolutePath[0] == '?')
                    {
                        absolutePath = GetAbsolutePath(curentUrl, absolutePath);
                    }
                    else
                    {
                        return absolutePath;
                    }
                }
                else
                {
                    return absolutePath;
                }
            }
            if (UrlAnalyzer.GetDomain(curentUrl, false) == UrlAnalyzer.GetDomain(absolutePath, false))
            {
                // The saved copies keep no scheme, so an https link to this host is laid out as one
                // in the current page's scheme.
                absolutePath = curentUrl.Substring(0, curentUrl.IndexOf('/')) + absolutePath.Substring(absolutePath.IndexOf('/'));
                string theCurrent = GetHttpDirectory(curentUrl);
                string theAbsolute = GetHttpDirectory(absolutePath);
                int position = 0;
                while (position < theCurrent.Length
                    && position < theAbsolute.Length
                    && theCurrent[position] == theAbsolute[position])
                {
                    position++;
                }
                if (position < theAbsolute.Length)
                {
                    if (position < theCurrent.Length)
                    {
                        if (theAbsolute[position - 1] != '/')
                        {
                            position = theAbsolute.Substring(0, position).LastIndexOf('/') + 1;
                        }
                        int thePosition = position - 1;
                        StringBuilder returnValue = new StringBuilder();
                        while ((thePosition = theCurrent.IndexOf('/', thePosition + 1)) != -1)
                        {
                            returnValue.Append(@"../");
                        }
                        returnValue.Append(absolutePath.Substring(position));
                        return returnValue.ToString();
                    }
                    else
                    {
                        return absolutePath.Substring(position);
                    }
                }
                else if(position < theCurrent.Length)
                {
                    int thePosition = position - 1;
                    StringBuilder returnValue = new StringBuilder();
                    while ((thePosition = theCurrent.IndexOf('/', thePosition + 1)) != -1)
                    {
                        returnValue.Append(@"../");
                    }
                    if (absolutePath.Length > theAbsolute.Length)
                    {
                        returnValue.Append(absolutePath.Substring(position));
                    }
                    return returnValue.ToString();
                }
                else
                {
                    // Both URLs share one directory, so only the file part is kept; a link to the
                    // directory itself becomes "#".
                    if (absolutePath.Length > theAbsolute.Length)
                    {
                        return absolutePath.Substring(position);
                    }
                    else
                    {
                        return "#";
                    }
                }
            }
            else
            {
                string regularUrl = GetHttpDirectory(curentUrl);
                if (string.IsNullOrEmpty(regularUrl))
                {
                    return string.Empty;
                }
                regularUrl = regularUrl.Substring(regularUrl.IndexOf(@"//") + 2);
                string targetPath = GetHttpDirectory(absolutePath);
                if (string.IsNullOrEmpty(targetPath))
                {
                    return string.Empty;
                }
                int position = -1;
                StringBuilder returnValue = new StringBuilder();
                while ((position = regularUrl.IndexOf('/', position + 1)) != -1)
                {
                    returnValue.Append(@"../");
                }
                if (targetPath.Length > absolutePath.Length)
                {
                    targetPath = targetPath.Substring(targetPath.IndexOf(@"//") + 2);
                    returnValue.Append(targetPath);
                }
                else
                {
                    absolutePath = absolutePath.Substring(absolutePath.IndexOf(@"//") + 2);
                    returnValue.Append(absolutePath);
                }
                return returnValue.ToString();
            }
        }
    }
}
