/*
 * Collects site URLs from Alexa keyword search pages. Parse builds each page address, fetches the
 * HTML through GetPageContent and pulls out each listing with ExtractString, passing every
 * non-empty URL to the caller's URLParsed callback. After each listing, pageContent is cut so that
 * it begins past the latest match, which lets the next ExtractString call find the following
 * listing. Paging stops after N pages, when the next-page link is missing, or when StopScan turns
 * true, and Parse sleeps Delay seconds between pages.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Threading;
using System.Web;
using System.Text.RegularExpressions;

    public class AlexaParser
    {
        private const string ROOT_URL = "http://www.alexa.com/";
        private const string QUERY_STRING = "search;{1}?q={0}";
        private const string URL_STARTS = "class=\"site-listing\"";
        private const string URL_ENDS = "class=\"offsite\"";

        /// <summary>
        /// Parse checks this before every page and every result and returns at the next check once
        /// it is true; it also skips the sleep if set before the sleep starts.
        /// </summary>
        public bool StopScan { get; set; }
        public void Parse(string Keyword, int StartPage, int N, int Delay, URLParsed up)
        {
            // StartPage is 1-based while the page number in the address is 0-based, so StartPage 3
            // with N 2 requests search;2 and then search;3.
            int StartPageNo = StartPage - 1;

            for (int PageNo = StartPageNo; PageNo < StartPageNo + N; PageNo++)
            {
                if (StopScan) return;

                String strKeyword = HttpUtility.UrlEncode(Keyword);
                int start = PageNo;
                String strUrl = ROOT_URL + String.Format(QUERY_STRING, strKeyword, start);
                String pageContent = GetPageContent(strUrl);
                if (!string.IsNullOrEmpty(pageContent))
                {
                    // At most 10 listings are read per page; on a page with fewer, the remaining
                    // passes find nothing and do nothing.
                    for (int i = 0; i < 10; i++)
                    {
                        if (StopScan) return;

                        String resultStatement = ExtractString(pageContent, URL_STARTS, URL_ENDS, false);
                        if (!string.IsNullOrEmpty(resultStatement))
                        {
                            try
                            {
                                String url = ExtractString(resultStatement, "href=\"http://", "\"", true);
                                if (!string.IsNullOrEmpty(url))
                                    lock (new object()) up("http://" + url);
                            }
                            catch (Exception)
                            {
                            }
                            // resultStatement is text found right after the start marker, so
                            // cutting at its first occurrence drops the marker just used and the
                            // next pass finds the following listing.
                            pageContent = pageContent.Substring(pageContent.IndexOf(resultStatement));
                        }
                    }

                    // This is tested on the tail of the page left after the last listing read;
                    // without the next link no further pages are fetched.
                    if (!pageContent.ToLower().Contains("class='next'")) return;
                }

                // Delay is in seconds. A failed fetch (null content) skips the results and the
                // next-link test, so the loop still moves on to the next page.
                if (!StopScan && Delay > 0)
                    Thread.Sleep(Delay * 1000);
            }
        }

        /// <summary>
        /// Returns the response body as text, or null on any exception, including a failed request
        /// or an address whose request is not an HttpWebRequest, which makes the cast throw.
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
                // The lazy match removes each tag from < to the nearest >, across line breaks,
                // leaving only the text between tags.
                extracted = Regex.Replace(extracted, @"<(.|\n)+?>", string.Empty);
            }

            extracted = extracted.Trim();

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
        /// Parse uses only this overload, so its results are never HTML-decoded.
        /// </summary>
        protected string ExtractString(string ExtractFrom, string StartWith, string EndBy, bool RemoveAllTags)
        {
            return ExtractString(ExtractFrom, StartWith, EndBy, RemoveAllTags, false);
        }
    }
