/*
 * Scrapes Google result pages for a keyword, asking for 100 results per page. Parse builds each
 * page address and fetches it with GetPageContent, then cuts out each result heading with
 * ExtractString and the href inside it, handing every non-empty link to the URLParsed callback.
 * After each hit the HTML is cut so that the following heading is found next. Paging ends after N
 * pages, when no next link is left, or when StopScan is set, with a Delay-second pause between
 * pages.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Threading;
using System.Web;
using System.Text.RegularExpressions;

    /// <summary>
    /// Parse calls this callback synchronously on its own thread, once per URL found; an exception
    /// thrown from it is swallowed and the scan continues.
    /// </summary>
    public delegate void URLParsed(string url);

    public class GoogleParser
    {
        private const string ROOT_URL = "http://www.google.com/";
        private const string QUERY_STRING = "search?hl=en&q={0}&start={1}&sa=N&num={2}";
        private const string URL_STARTS = "<h3 class=r>";
        private const string URL_ENDS = "</h3>";

        /// <summary>
        /// This value sets both the num parameter and the step of the start offset, and it caps how
        /// many headings are read from one page.
        /// </summary>
        private const int RESULT_PER_PAGE = 100;

        public bool StopScan { get; set; }

        public void Parse(string Keyword, int StartPage, int N, int Delay, URLParsed up)
        {
            int StartPageNo = StartPage - 1;

            for (int PageNo = StartPageNo; PageNo < StartPageNo+N; PageNo++)
            {
                if (StopScan) return;

                string strKeyword = HttpUtility.UrlEncode(Keyword);
                // The offset is zero-based: StartPage 1 gives start=0, and StartPage 2 gives
                // start=100.
                int start = (PageNo * RESULT_PER_PAGE);
                string strUrl = ROOT_URL + String.Format(QUERY_STRING, strKeyword, start, RESULT_PER_PAGE);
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
                                // The heading between h3 class=r and /h3 holds the anchor; the
                                // href value up to the quote is taken with tags stripped and
                                // passed on unchanged.
                                String url = ExtractString(resultStatement, "href=\"", "\"", true);
                                if (!string.IsNullOrEmpty(url))
                                    lock (new object()) up(url);
                            }
                            catch (Exception)
                            {
                            }
                            // This advances past the heading just read: the found text follows the
                            // start marker, so the next search begins at the next heading.
                            pageContent = pageContent.Substring(pageContent.IndexOf(resultStatement));
                        }
                    }

                    // Lower-casing makes the test match Next as well as next; it runs on the page
                    // tail left after the last heading.
                    if (!pageContent.ToLower().Contains("next</a>")) return;
                }

                // A null or empty page skips reading and the next-link test, so the scan goes on
                // to the following page after the pause.
                if (!StopScan && Delay > 0)
                    Thread.Sleep(Delay * 1000);
            }
        }

        /// <summary>
        /// Any failure yields null, which Parse treats as a page with no results.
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
        /// Matching ignores case because both the text and the markers are upper-cased before
        /// IndexOf, and the end marker is searched only after the start marker. Worked case: start
        /// &lt;h3 class=r&gt; (12 characters) at index 0 of &lt;H3 CLASS=R&gt;abc&lt;/H3&gt; gives
        /// si 12 and the end at 15, so the result is abc.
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
                // &nbsp; is removed first, then every tag; trimming follows, so whitespace left
                // around removed tags is dropped from the ends.
                extracted = Regex.Replace(extracted, @"<(.|\n)+?>", string.Empty);
            }
            
            extracted = extracted.Trim();

            // Decoding is skipped for an empty result, which comes back empty rather than null.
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
        /// This four-argument form runs with DecodeHTML false.
        /// </summary>
        protected string ExtractString(string ExtractFrom, string StartWith, string EndBy, bool RemoveAllTags)
        {
            return ExtractString(ExtractFrom, StartWith, EndBy, RemoveAllTags, false);
        }
    }
