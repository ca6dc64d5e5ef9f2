#!/usr/bin/env python3
"""Stand-in for the search engines and ChinaRank that zztool's shulu class reads (not the real sites).

An HTTP proxy on 127.0.0.1:3128; Mono's HttpWebRequest reaches it
through http_proxy, so the code keeps its URLs. Every answer is computed from stubs/pages.tsv, read
anew on each request: a site:HOST query finds HOST's pages, any other form (domain:, link:, "HOST",
the bare host) the pages on other hosts that link to HOST. The count stands between the markers
that the calling method cuts between, in the encoding it decodes with; Baidu also lists the pages
found, newest first, each with its date on a green line. ChinaRank gives HOST's place by number of
pages. Where there is nothing to count, the page comes without the count.
"""
import os
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

INDEX = os.path.join(os.path.dirname(os.path.abspath(__file__)), "pages.tsv")

# netloc: (query parameter, encoding, text around the value; a pair is (site:, other) for Yahoo)
ENGINES = {
    "www.baidu.com": ("wd", "gb2312", "百度一下，找到相关网页约{0}篇，用时0.001秒"),
    "www.google.com": ("q", "gb2312", "获得约 {0} 条结果"),
    "www.soso.com": ("w", "gb2312", "搜索到约{0}项结果，用时0.01秒"),
    "sitemap.cn.yahoo.com": ("p", "gb2312", ("被收录的网页： 共 <strong>{0}</strong> 条",
                                              "链向该地址的网页： 共 <strong>{0}</strong> 条")),
    "cn.bing.com": ("q", "utf-8", "第 1-10 条，共 {0} 条结果"),
    "www.sogou.com": ("query", "gb2312", "找到{0}<!--resultbarnum:{0}-->"),
    "www.youdao.com": ("q", "utf-8", "<span>共{0}条结果</span>"),
    "www.chinarank.org.cn": ("url", "gb2312", '<span class="rank_font_y2">{0}</span><br />'),
}


def load():
    """The index as (host, date, url, linked hosts) tuples."""
    pages = []
    with open(INDEX, encoding="utf-8") as f:
        for line in f:
            if line.strip() and not line.startswith("#"):
                url, date, links = (line.rstrip("\n").split("\t") + ["", ""])[:3]
                pages.append((urlsplit(url).hostname, date, url, [h for h in links.split(",") if h]))
    return pages


def place(pages, host):
    """HOST's place among the indexed hosts by number of pages, 1 for the most; 0 if it has none."""
    counts = {}
    for page in pages:
        counts[page[0]] = counts.get(page[0], 0) + 1
    return 1 + sum(1 for n in counts.values() if n > counts[host]) if host in counts else 0


def answer(url):
    """The page for URL and its encoding, or None for a host that is not stood in for."""
    parts = urlsplit(url)
    if parts.hostname not in ENGINES:
        return None
    param, charset, text = ENGINES[parts.hostname]
    query = {k: v[0] for k, v in parse_qs(parts.query).items()}
    words = query.get(param, "")
    if parts.hostname == "sitemap.cn.yahoo.com" and query.get("bwm") == "p":
        words = "site:" + words
    kind, _, host = words.rpartition(":")
    host = host.strip('"')
    pages = load()
    if kind == "site":
        found = [p for p in pages if p[0] == host]
    else:
        found = [p for p in pages if p[0] != host and host in p[3]]
    value = place(pages, host) if parts.hostname == "www.chinarank.org.cn" else len(found)
    if isinstance(text, tuple):
        text = text[kind != "site"]
    body = text.format(value) if value else "<p>抱歉，没有结果。</p>"
    if parts.hostname == "www.baidu.com":
        for page in sorted(found, key=lambda p: p[1], reverse=True):
            year, month, day = (int(n) for n in page[1].split("-"))
            body += ('<h3><a href="%s">%s</a></h3><font color="#008000">%s/ %d-%d-%d</font> - '
                     '<a href="http://cache.baidu.com/c?u=%s">百度快照</a>'
                     % (page[2], page[2], page[0], year, month, day, page[2]))
    return "<html><body>%s</body></html>" % body, charset


class Proxy(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_GET(self):
        page = answer(self.path)
        if page is None:
            self.send_error(404, "not stood in for")
            return
        data = page[0].encode(page[1])
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=" + page[1])
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", 3128), Proxy).serve_forever()
