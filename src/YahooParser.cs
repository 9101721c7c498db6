/*
 * Harvests result URLs from Yahoo search pages for a keyword, 100 at a time. Parse fetches each
 * page with GetPageContent and finds each result title marker with ExtractString. It then reads
 * the percent-encoded http address from that tag's attributes and reports it, with the scheme
 * restored, through the URLParsed callback. The page text is shortened after each match to reach
 * the next result, and N pages, a missing next-page marker or StopScan end the scan, with Delay
 * seconds of sleep between pages.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Threading;
using System.Web;
using System.Text.RegularExpressions;

    public class YahooParser
    {
        private const string ROOT_URL = "http://search.yahoo.com/";
        private const string QUERY_STRING = "search?p={0}&xargs=0&b={1}&n={2}";
        /// <summary>
        /// The text after this class name up to the next &gt; is the rest of the result's opening
        /// tag, which carries the link.
        /// </summary>
        private const string URL_STARTS = "yschttl spt";
        private const string URL_ENDS = ">";
        /// <summary>
        /// This is used both as n in the query and as the upper bound on results read per page.
        /// </summary>
        private const int RESULT_PER_PAGE = 100;

        public bool StopScan { get; set; }
        public void Parse(string Keyword, int StartPage, int N, int Delay, URLParsed up)
        {
            int StartPageNo = StartPage - 1;

            for (int PageNo = StartPageNo; PageNo < StartPageNo + N; PageNo++)
            {
                if (StopScan) return;

                String strKeyword = HttpUtility.UrlEncode(Keyword);
                // The offset is one-based: StartPage 1 gives b=1, and StartPage 2 gives b=101.
                int start = (PageNo * RESULT_PER_PAGE) + 1;
                String strUrl = ROOT_URL + String.Format(QUERY_STRING, strKeyword, start, RESULT_PER_PAGE);
                String pageContent = GetPageContent(strUrl);
                if (!string.IsNullOrEmpty(pageContent))
                {
                    for (int i = 0; i < RESULT_PER_PAGE; i++)
                    {
                        if (StopScan) return;

                        String resultStatement = ExtractString(pageContent, URL_STARTS, URL_ENDS, false);
                        if (!string.IsNullOrEmpty(resultStatement))
                        {
                            try
                            {
                                String url = ExtractString(resultStatement, "http%3a//", "\"", true);
                                if (!string.IsNullOrEmpty(url))
                                    lock (new object()) up("http://" + url);
                            }
                            catch (Exception)
                            {
                            }
                            // This moves the scan past the tag just handled so that the next pass
                            // reaches the following result.
                            pageContent = pageContent.Substring(pageContent.IndexOf(resultStatement));
                        }
                    }

                    // The test runs on the lower-cased remainder; without a next-page element no
                    // further pages are fetched.
                    if (!pageContent.ToLower().Contains("id=\"pg-next\"")) return;
                }

                // Delay counts seconds, and the sleep is skipped once StopScan is set.
                if (!StopScan && Delay > 0)
                    Thread.Sleep(Delay * 1000);
            }
        }

        /// <summary>
        /// Sends a GET with a fixed browser User-Agent and reads the whole body, returning null on
        /// any error.
        /// </summary>
        public String GetPageContent(String ScanURL)
        {
            try
            {
                WebRequest wrGETURL = WebRequest.Create(ScanURL);
                ((HttpWebRequest)wrGETURL).UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US) AppleWebKit/530.5 (KHTML, like Gecko) Chrome/2.0.172.33 Safari/530.5";
                WebResponse objResponse = wrGETURL.GetResponse();
                using (StreamReader sr = new StreamReader(objResponse.GetResponseStream(), System.Text.Encoding.Default))
                    return sr.ReadToEnd();
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Gives null when the input is null or empty or a marker is absent, and otherwise the
        /// trimmed text between the markers. Example: with start yschttl spt and end &gt;, the text
        /// yschttl spt" href="http%3a//a.com/"&gt; yields " href="http%3a//a.com/".
        /// </summary>
        protected string ExtractString(string ExtractFrom, string StartWith, string EndBy, bool RemoveAllTags, bool DecodeHTML)
        {
            if (ExtractFrom == null || ExtractFrom == string.Empty || ExtractFrom == "") return null; //reject if some mishap occurs

            int si = ExtractFrom.ToUpper().IndexOf(StartWith.ToUpper());
            if (si < 0) return null; //reject if start point not found

            si = si + StartWith.Length;

            int l = 0;

            if (EndBy == string.Empty || EndBy == "")
                l = ExtractFrom.Length - si;
            else
            {
                int ei = ExtractFrom.ToUpper().IndexOf(EndBy.ToUpper(), si);
                if (ei < 0) return null; //reject if end point not found
                l = ei - si;
            }

            String extracted = ExtractFrom.Substring(si, l);

            if (RemoveAllTags)
            {
                extracted = Regex.Replace(extracted, "&nbsp;", string.Empty);
                // The pattern is non-greedy, so each tag is removed on its own, and (.|\n) lets a
                // tag span lines.
                extracted = Regex.Replace(extracted, @"<(.|\n)+?>", string.Empty);
            }

            extracted = extracted.Trim();

            // An empty result stays empty rather than null, and Parse skips it.
            if (!string.IsNullOrEmpty(extracted))
            {
                if (DecodeHTML)
                {
                    extracted = HttpUtility.HtmlDecode(extracted);
                }
            }

            return extracted;
        }
        /// <summary>
        /// This default overload does no HTML decoding and is the one Parse uses.
        /// </summary>
        protected string ExtractString(string ExtractFrom, string StartWith, string EndBy, bool RemoveAllTags)
        {
            return ExtractString(ExtractFrom, StartWith, EndBy, RemoveAllTags, false);
        }
    }
