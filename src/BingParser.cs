/*
 * Gathers result links from Bing web search pages for a keyword. Parse requests each page through
 * GetPageContent, takes the link of every result heading with ExtractString, and passes it
 * unchanged to the URLParsed callback, trimming the HTML after each hit so the next one is found.
 * It stops after N pages, when no next-page marker remains, or once StopScan is set, and it sleeps
 * Delay seconds between pages.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Threading;
using System.Web;
using System.Text.RegularExpressions;

    public class BingParser
    {
        private const string ROOT_URL = "http://www.bing.com/";
        private const string QUERY_STRING = "search?q={0}&first={1}&FORM=PERE";
        private const string URL_STARTS = "<h3><a href=\"";
        private const string URL_ENDS = "\"";

        public bool StopScan { get; set; }
        public void Parse(string Keyword, int StartPage, int N, int Delay, URLParsed up)
        {
            int StartPageNo = StartPage - 1;

            for (int PageNo = StartPageNo; PageNo < StartPageNo + N; PageNo++)
            {
                if (StopScan) return;

                String strKeyword = HttpUtility.UrlEncode(Keyword);
                // Bing counts results from 1 in steps of 10: StartPage 1 gives first=1, and
                // StartPage 3 gives PageNo 2 and first=21.
                int start = (PageNo * 10) + 1;
                String strUrl = ROOT_URL + String.Format(QUERY_STRING, strKeyword, start);
                String pageContent = GetPageContent(strUrl);
                if (!string.IsNullOrEmpty(pageContent))
                {
                    for (int i = 0; i < 10; i++)
                    {
                        if (StopScan) return;

                        // The start marker ends inside the href attribute, so the text up to the
                        // next quote is the whole link; tags are not stripped.
                        String url = ExtractString(pageContent, URL_STARTS, "\"", false);
                        if (!string.IsNullOrEmpty(url))
                        {
                            try
                            {
                                lock (new object()) up(url);
                            }
                            catch (Exception) { }

                            // Cutting at the first occurrence of url moves the scan past the link
                            // just reported; up to 10 links are taken per page.
                            pageContent = pageContent.Substring(pageContent.IndexOf(url));
                        }
                    }
                    // This test on the rest of the page is case-sensitive; without this next-page
                    // marker the scan ends.
                    if (!pageContent.Contains("class=\"sb_pagN\"")) return;
                }

                // This is also reached after a failed fetch, so that page is skipped and paging
                // goes on.
                if (!StopScan && Delay > 0)
                    Thread.Sleep(Delay * 1000);
            }
        }

        public String GetPageContent(String ScanURL)
        {
            try
            {
                // Any exception, such as a network error or a non-HTTP address failing the
                // HttpWebRequest cast, yields null. The body is decoded with Encoding.Default,
                // whatever charset the response declares.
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
        /// Returns the trimmed text between the first StartWith and the next EndBy after it,
        /// matching both regardless of case; null for null or empty input or a missing marker. With
        /// an empty EndBy the rest of the string is taken: StartWith ab on xxABcd is found at 2, si
        /// becomes 4, and the result is cd.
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
                // The non-greedy pattern removes each <...> separately rather than everything from
                // the first < to the last >.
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
        /// This shortcut leaves DecodeHTML off, and Parse calls only this form.
        /// </summary>
        protected string ExtractString(string ExtractFrom, string StartWith, string EndBy, bool RemoveAllTags)
        {
            return ExtractString(ExtractFrom, StartWith, EndBy, RemoveAllTags, false);
        }
    }
