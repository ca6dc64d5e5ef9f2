/*
 * Fetches search-result pages for a host and cuts a count, or for some methods a date, out of the
 * raw HTML by finding fixed start and end marker strings. GetPageSource does the HTTP GET and
 * decoding, and IndexAfter turns a start marker into the index where the wanted text begins. Every
 * Get method other than GetPageSource follows the same path: build a query URL from the host,
 * fetch the page, slice between markers, then trim or reformat the text and return it. None of
 * them parses the count as a number, so the result is whatever text lies between the markers. Any
 * exception inside these methods is swallowed and replaced by a fixed fallback string.
 */
using System;
using System.Text;
using System.Net;
using System.IO;


namespace zztool
{
    public class shulu
    {
        /// <summary>
        /// Issues a GET to URL and reads the whole body as text in the encoding named by code. An
        /// error status, a network failure or an unknown encoding name throws out of here, and each
        /// caller relies on its own catch to return its fallback.
        /// </summary>
        public static string GetPageSource(string URL, string code)
        {
            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(URL);
            webRequest.Method = "Get";
            // With keep-alive off, the connection is closed after this one response instead of
            // being kept for reuse.
            webRequest.KeepAlive = false;
            // The using blocks dispose the reader and the response even when reading throws.
            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.GetEncoding(code)))
                return sr.ReadToEnd();

        }


        /// <summary>
        /// The index just past the first copy of marker in Source, or -1 when Source lacks it, so
        /// that the caller's Substring throws and its catch returns the fallback.
        /// </summary>
        static int IndexAfter(string Source, string marker)
        {
            int index = Source.IndexOf(marker);
            // An empty marker matches at 0 and so yields 0.
            return index < 0 ? -1 : index + marker.Length;
        }


        /// <summary>
        /// Produces "count*date" from a site: query. The count comes from the first slice. The date
        /// is rebuilt from a second slice and falls back to "0" on its own, so a page with a count
        /// but no usable date gives e.g. "1,230*0".
        /// </summary>
        public static string GetbaiduSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                // The host is appended to the query text as given, right after the encoded colon
                // of site:.
                Source = GetPageSource("http://www.baidu.com/s?wd=site%3A" + host, "gb2312");//获取页面源代码
                string kaishi = "百度一下，找到相关网页";        //定义提取记录的VAR代码头
                string jieshu = "篇，用时";                 //定义提取记录的VAR代码尾
                // This slice rule is used throughout: the start index lands just past the start
                // marker. A marker of length 11 at index 100 gives num1 = 111, and an end marker
                // at 130 then yields 19 characters. A missing start or end marker gives -1, so
                // Substring throws and the catch returns the fallback.
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                // The end marker is searched from the page start, not from num1. If it lies before
                // the start marker, the length goes negative and Substring throws into the outer
                // catch.
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
              // TrimStart removes every leading copy of that character, not just one. A count
              // without that prefix is left unchanged.
              title = title.TrimStart('约');

              string ziyuanbegin = "<font color=\"#008000\">";        //定义提取记录的VAR代码头
              string ziyuanend = "</font> - <a href=\"http://";
              // This second slice is found independently of the first, and its markers may lie
              // anywhere in the page.
              int num3 = IndexAfter(Source, ziyuanbegin);        //strt计算取字符的开始
              int num4 = Source.IndexOf(ziyuanend);         //记录循环结尾
              string ziyuan = Source.Substring(num3, num4 - num3); 
              // The date is the text after the first '/'. A slice of "a/2010-5-3" splits into
              // ["a", "2010-5-3"], and element 1 parses and is rewritten as "2010-05-03". With no
              // '/', element 1 does not exist and the catch sets "0".
              string[] ziyuandateall = ziyuan.Split('/');
              try
              {
                  // DateTime.Parse follows the current culture, so the same text can parse
                  // differently, or fail, under other regional settings.
                  DateTime fdate = DateTime.Parse(ziyuandateall[1]);
                  ziyuan = fdate.ToString("yyyy-MM-dd");
              }
              catch
              {
                  // Only the date falls back here; the count already sliced is kept.
                  ziyuan = "0";
              }

              title = title + "*" + ziyuan;

                return title;
            }

            catch
            {
                // A failed fetch or count slice gives "0*0", which keeps the '*' shape that Form1
                // splits on.
                return "0*0";

            }
        }


        /// <summary>
        /// Returns only the reformatted date, using the same second slice as GetbaiduSL. Here a
        /// missing '/' or an unparsable date has no inner catch, so it reaches the outer catch and
        /// the whole result is "0".
        /// </summary>
        public static string GetbaiduKZ(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                Source = GetPageSource("http://www.baidu.com/s?wd=site%3A" + host, "gb2312");//获取页面源代码
                string ziyuanbegin = "<font color=\"#008000\">";        //定义提取记录的VAR代码头
                string ziyuanend = "</font> - <a href=\"http://";
                int num3 = IndexAfter(Source, ziyuanbegin);        //strt计算取字符的开始
                int num4 = Source.IndexOf(ziyuanend);         //记录循环结尾
                string ziyuan = Source.Substring(num3, num4 - num3);
                string[] ziyuandateall = ziyuan.Split('/');
                DateTime fdate = DateTime.Parse(ziyuandateall[1]);
                ziyuan = fdate.ToString("yyyy-MM-dd");

                return ziyuan;
            }

            catch
            {
                return "0";

            }
        }

        /// <summary>
        /// Returns the text between the rank markers on the queried page, untrimmed.
        /// </summary>
        public static string GetChinaRank(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                Source = GetPageSource("http://www.chinarank.org.cn/overview/Info.do?url=" + host, "gb2312");//获取页面源代码
                string kaishi = "<span class=\"rank_font_y2\">";        //定义提取记录的VAR代码头
                string jieshu = "</span><br />";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                // The end marker is searched only from num1 on, so an earlier copy of it is
                // skipped. When the start marker is missing, num1 is -1 and IndexOf throws on the
                // negative start index, which ends in the "0" fallback.
                int num2 = Source.IndexOf(jieshu, num1);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }
        /// <summary>
        /// Performs the same count extraction as the first half of GetbaiduSL, without the date,
        /// and returns "0" rather than "0*0" on failure. Its name differs from GetbaiduSL only in
        /// case, which C# treats as a separate method.
        /// </summary>
        public static string Getbaidusl(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                Source = GetPageSource("http://www.baidu.com/s?wd=site%3A" + host, "gb2312");//获取页面源代码
                string kaishi = "百度一下，找到相关网页";        //定义提取记录的VAR代码头
                string jieshu = "篇，用时";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                title = title.TrimStart('约');
                return title;
            }

            catch
            {
                return "0";

            }
        }

        /// <summary>
        /// Reads a count from a site: query. The start marker ends with a space and the end marker
        /// begins with one, so neither space appears in the result.
        /// </summary>
        public static string GetgoogleSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                Source = GetPageSource("http://www.google.com/search?hl=zh-CN&source=hp&q=site%3A" + host, "gb2312");//获取页面源代码
                string kaishi = "获得约 ";        //定义提取记录的VAR代码头
                string jieshu = " 条结果";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                // Searching from num1 ties the end marker to the start found above. A missing
                // start marker throws here, as in GetChinaRank.
                int num2 = Source.IndexOf(jieshu, num1);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }


        public static string GetsosoSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                // Both markers are searched from the page start, and the text between them is
                // returned untrimmed.
                Source = GetPageSource("http://www.soso.com/q?pid=s.idx&w=site%3A" + host, "gb2312");//获取页面源代码
                string kaishi = "搜索到约";        //定义提取记录的VAR代码头
                string jieshu = "项结果";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }
        public static string GetyahooSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                // Queries with the bare host and bwm=p instead of a site: operator. The count is
                // the text between the strong tags of the matched marker pair.
                Source = GetPageSource("http://sitemap.cn.yahoo.com/search?bwm=p&p=" + host, "gb2312");//获取页面源代码
                string kaishi = "被收录的网页： 共 <strong>";        //定义提取记录的VAR代码头
                string jieshu = "</strong> 条";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }

        

        public static string GetbingSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                // Uses the same markers as GetfbingSL but with a site: query. This page is decoded
                // as UTF-8 rather than gb2312, and the markers only match if the page is decoded
                // correctly.
                Source = GetPageSource("http://cn.bing.com/search?q=site%3A" + host, "UTF-8");//获取页面源代码
                string kaishi = "条，共 ";        //定义提取记录的VAR代码头
                string jieshu = " 条结果";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }


        public static string GetsogoSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                Source = GetPageSource("http://www.sogou.com/web?query=site%3A" + host, "gb2312");//获取页面源代码
                string kaishi = "找到";        //定义提取记录的VAR代码头
                string jieshu = "<!--resultbarnum";                 //定义提取记录的VAR代码尾
                // The start marker is short, so its first copy anywhere in the page sets the
                // start. If that copy comes after the HTML-comment end marker, the length goes
                // negative and the fallback is returned.
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }


        public static string GetyoudaoSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                Source = GetPageSource("http://www.youdao.com/search?q=site%3A" + host, "UTF-8");//获取页面源代码
                string kaishi = "共";        //定义提取记录的VAR代码头
                string jieshu = "条结果";                 //定义提取记录的VAR代码尾
                // The start marker is a single character, so the slice begins after its first
                // appearance anywhere in the page.
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }

        public static string GetfbaiduSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                // Uses a domain: query. The start marker is a shorter tail of GetbaiduSL's, and
                // leading copies of the same character are trimmed afterwards.
                Source = GetPageSource("http://www.baidu.com/s?wd=domain%3A" + host, "gb2312");//获取页面源代码
                string kaishi = "找到相关网页";        //定义提取记录的VAR代码头
                string jieshu = "篇，用时";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                title = title.TrimStart('约');

                return title;
            }

            catch
            {
                return "0";

            }
        }

        public static string GetfgoogleSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                // Uses a link: query. The trims run in order, so "约 1,230" becomes " 1,230" and
                // then "1,230". Text such as " 约 1,230" keeps that character, because TrimStart
                // sees the space first and Trim then leaves "约 1,230".
                Source = GetPageSource("http://www.google.com/search?hl=zh-CN&source=hp&q=link%3A" + host, "gb2312");//获取页面源代码
                string kaishi = "获得";        //定义提取记录的VAR代码头
                string jieshu = " 条结果";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu, num1);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                title = title.TrimStart('约');
                title = title.Trim();
                return title;
            }

            catch
            {
                return "0";

            }
        }


        public static string GetfsosoSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                // Uses a link: query. Its end marker is longer than GetsosoSL's and must match in
                // full.
                Source = GetPageSource("http://www.soso.com/q?w=link%3A" + host, "gb2312");//获取页面源代码
                string kaishi = "搜索到约";        //定义提取记录的VAR代码头
                string jieshu = "项结果，用时";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }
        public static string GetfyahooSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                // Fetches the same page as GetyahooSL but with bwm=i and a different start marker.
                // The shared end marker is searched from the page start, so an earlier copy of it
                // makes the length negative and returns the fallback.
                Source = GetPageSource("http://sitemap.cn.yahoo.com/search?p=" + host + "&bwm=i", "gb2312");//获取页面源代码
                string kaishi = "链向该地址的网页： 共 <strong>";        //定义提取记录的VAR代码头
                string jieshu = "</strong> 条";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }



        public static string GetfbingSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                // Searches the plain host text, without a site: or link: operator, and reads the
                // same markers as GetbingSL.
                Source = GetPageSource("http://cn.bing.com/search?q=" + host + "&form=QBRE&filt=all", "UTF-8");//获取页面源代码
                string kaishi = "条，共 ";        //定义提取记录的VAR代码头
                string jieshu = " 条结果";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }


        public static string GetfsogoSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                // Wraps the host in %22, the URL encoding of a double quote. This end marker
                // includes a trailing colon, unlike GetsogoSL's.
                Source = GetPageSource("http://www.sogou.com/web?query=%22" + host + "%22", "gb2312");//获取页面源代码
                string kaishi = "找到";        //定义提取记录的VAR代码头
                string jieshu = "<!--resultbarnum:";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }

        public static string GetfyoudaoSL(string host)
        {

            try
            {
                string Source; //声明局部变量【记录字符列表集合】
                // The start marker includes '>', so only a copy directly after a tag's closing
                // bracket qualifies. The end marker includes the closing span tag.
                Source = GetPageSource("http://www.youdao.com/search?q=link%3A" + host, "UTF-8");//获取页面源代码
                string kaishi = ">共";        //定义提取记录的VAR代码头
                string jieshu = "条结果</span>";                 //定义提取记录的VAR代码尾
                int num1 = IndexAfter(Source, kaishi);        //strt计算取字符的开始
                int num2 = Source.IndexOf(jieshu);         //记录循环结尾
                string title = Source.Substring(num1, num2 - num1);         //获取字符套装起来
                return title;
            }

            catch
            {
                return "0";

            }
        }




    }

}
