using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace WebIndex.Common.WebKernel
{
    public class HttpRequest
    {
        private static Regex charsetRegex = new Regex(@"charset\s*=\s*[""']?([\w\-.:]+)", RegexOptions.IgnoreCase);

        /// <summary>
        /// The text of the page, fetched with the cookie when one is set and decoded by the charset
        /// of the response, else as UTF-8; null when the request fails or the page is not text.
        /// </summary>
        public string GetRequestText(string url, string cookie)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                if (!string.IsNullOrEmpty(cookie))
                {
                    request.Headers[HttpRequestHeader.Cookie] = cookie;
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    string contentType = response.ContentType ?? string.Empty;
                    if (!contentType.StartsWith("text/", StringComparison.OrdinalIgnoreCase))
                    {
                        return null;
                    }
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), GetEncoding(contentType)))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (WebException e)
            {
                // An error page holds its connection until it is closed.
                if (e.Response != null)
                {
                    e.Response.Close();
                }
                return null;
            }
            catch (IOException)
            {
                return null;
            }
        }

        private static Encoding GetEncoding(string contentType)
        {
            Match match = charsetRegex.Match(contentType);
            if (match.Success)
            {
                try
                {
                    return Encoding.GetEncoding(match.Groups[1].Value);
                }
                catch (ArgumentException)
                {
                }
            }
            return Encoding.UTF8;
        }
    }
}
