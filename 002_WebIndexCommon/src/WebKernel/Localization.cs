using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using WebIndex.Common.WebAnalyzer;

namespace WebIndex.Common.WebKernel
{
    /// <summary>
    /// Saves pages under the project's folder as PathAnalyzer.GetRelativePath lays them out: a
    /// folder for each host, then the address's path.
    /// </summary>
    public class Localization
    {
        private const string DefaultFileName = "index.html";
        // Characters that no file name may hold on Windows; '/' parts folders and stays.
        private static char[] invalidChars = { '\\', ':', '*', '?', '"', '<', '>', '|' };
        private string path;

        public Localization(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Writes the page to its local file, each link changed to lead to the saved copy of its
        /// target; a page that cannot be written is left unsaved.
        /// </summary>
        public void SavePage(string url, string text)
        {
            Dictionary<int, string> links = TagAnalyzer.GetLinkProperty(text);
            List<int> positions = new List<int>(links.Keys);
            positions.Sort();
            StringBuilder page = new StringBuilder(text.Length);
            int copied = 0;
            foreach (int position in positions)
            {
                page.Append(text, copied, position - copied);
                page.Append(GetLocalLink(PathAnalyzer.GetRelativePath(url, links[position])));
                copied = position + links[position].Length;
            }
            page.Append(text, copied, text.Length - copied);

            string file = GetLocalPath(url, this.path);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, page.ToString(), Encoding.UTF8);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// The local file of an http(s) address under the folder indexPath.
        /// </summary>
        public static string GetLocalPath(string url, string indexPath)
        {
            string local = url.Substring(url.IndexOf("//") + 2);
            if (local.IndexOf('/') == -1)
            {
                local += "/";
            }
            return Path.Combine(indexPath, ToFileName(local).Replace('/', Path.DirectorySeparatorChar));
        }

        // A relative link named as GetLocalPath names files; a bare fragment stays as it is.
        private static string GetLocalLink(string link)
        {
            int hash = link.IndexOf('#');
            string target = hash == -1 ? link : link.Substring(0, hash);
            if (target.Length == 0)
            {
                return link;
            }
            return ToFileName(target) + link.Substring(target.Length);
        }

        private static string ToFileName(string local)
        {
            if (local.EndsWith("/"))
            {
                local += DefaultFileName;
            }
            foreach (char c in invalidChars)
            {
                local = local.Replace(c, '_');
            }
            return local;
        }
    }
}
