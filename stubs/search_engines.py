#!/usr/bin/env python3
"""Stand-in for the four search engines the program scans (Google, Yahoo, Bing and Alexa),
which no machine here reaches. It is an HTTP proxy on 127.0.0.1: the program sends it every
request with the absolute URL (http_proxy=http://127.0.0.1:PORT). Each search is run for real
over corpus.tsv beside this file, and each result page is written in the markup that the
engine's parser reads. Any other host or path answers 404.

Usage: python3 stubs/search_engines.py [PORT]   (default 8118)
"""
import html
import os
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

CORPUS = os.path.join(os.path.dirname(os.path.abspath(__file__)), "corpus.tsv")


def load_corpus():
    with open(CORPUS, encoding="utf-8") as f:
        return [line.rstrip("\n").split("\t") for line in f if line.strip()]


def search(query):
    """Sites whose title or text holds every word of the query, in corpus order."""
    words = [w for w in query.replace('"', " ").lower().split() if w != "and"]
    return [(url, title) for url, title, text in load_corpus()
            if all(w in (title + " " + text).lower() for w in words)]


def arg(params, name, default=""):
    return params.get(name, [default])[0]


def results(query, first, size, row, next_link):
    """The page of matches first..first+size, each written by row(url, title), and next_link
    only while more matches remain."""
    found = search(query)
    rows = [row(url, html.escape(title)) for url, title in found[first:first + size]]
    if first + size < len(found):
        rows.append(next_link)
    return "<html><body>\n%s\n</body></html>" % "\n".join(rows)


def google(path, params):
    if path == "/":
        return "<html><body><form action=/search><input name=q></form></body></html>"
    if path != "/search":
        return None
    start, num = int(arg(params, "start", "0")), int(arg(params, "num", "10"))
    return results(arg(params, "q"), start, num,
                   lambda url, title: '<h3 class=r><a href="%s">%s</a></h3>' % (url, title),
                   '<a href="/search?start=%d">Next</a>' % (start + num))


def yahoo(path, params):
    if path != "/search":
        return None
    first, n = int(arg(params, "b", "1")) - 1, int(arg(params, "n", "10"))
    return results(arg(params, "p"), first, n,
                   lambda url, title: '<a class="yschttl spt" href="http://rds.search.yahoo.com/'
                                      '**http%%3a//%s">%s</a>' % (url[len("http://"):], title),
                   '<a id="pg-next" href="/search?b=%d">Next</a>' % (first + n + 1))


def bing(path, params):
    if path != "/search":
        return None
    first = int(arg(params, "first", "1")) - 1
    return results(arg(params, "q"), first, 10,
                   lambda url, title: '<h3><a href="%s">%s</a></h3>' % (url, title),
                   '<a class="sb_pagN" href="/search?first=%d">Next</a>' % (first + 11))


def alexa(path, params):
    page = re.fullmatch(r"/search;(\d+)", path)
    if not page:
        return None
    number = int(page.group(1))
    return results(arg(params, "q"), number * 10, 10,
                   lambda url, title: '<li class="site-listing"><a href="%s">%s</a> '
                                      '<span class="offsite"></span></li>' % (url, title),
                   "<a class='next' href='/search;%d'>Next</a>" % (number + 1))


ENGINES = {"www.google.com": google, "search.yahoo.com": yahoo,
           "www.bing.com": bing, "www.alexa.com": alexa}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "")).split(":")[0].lower()
        engine = ENGINES.get(host)
        page = engine(url.path or "/", parse_qs(url.query)) if engine else None
        if page is None:
            self.send_error(404)
            return
        body = page.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8118
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
