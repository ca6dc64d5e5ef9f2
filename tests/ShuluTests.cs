using System;
using System.Linq;
using Xunit;

namespace zztool.Tests
{
    // Runs through stubs/run, whose engines.py answers from stubs/pages.tsv: www.alpha.cn has 3
    // pages, the newest of 2026-12-01; 2 pages on other hosts link to www.gamma.cn; www.beta.cn
    // has the second most pages; www.nopages.cn has none.
    public class ShuluTests
    {
        static void AllGive(string expected, string host, params Func<string, string>[] calls)
        {
            Assert.Equal(calls.Select(c => c.Method.Name + " " + expected),
                         calls.Select(c => c.Method.Name + " " + c(host)));
        }

        [Fact]
        public void SiteCountsGiveTheHostsIndexedPages()
        {
            AllGive("3", "www.alpha.cn", shulu.Getbaidusl, shulu.GetgoogleSL, shulu.GetsosoSL,
                    shulu.GetyahooSL, shulu.GetbingSL, shulu.GetsogoSL, shulu.GetyoudaoSL);
        }

        [Fact]
        public void LinkCountsGivePagesElsewhereLinkingToTheHost()
        {
            AllGive("2", "www.gamma.cn", shulu.GetfbaiduSL, shulu.GetfgoogleSL, shulu.GetfsosoSL,
                    shulu.GetfyahooSL, shulu.GetfbingSL, shulu.GetfsogoSL, shulu.GetfyoudaoSL);
        }

        [Fact]
        public void BaiduGivesTheNewestPagesDate()
        {
            Assert.Equal("2026-12-01", shulu.GetbaiduKZ("www.alpha.cn"));
            Assert.Equal("3*2026-12-01", shulu.GetbaiduSL("www.alpha.cn"));
        }

        [Fact]
        public void ChinaRankGivesThePlaceByPages()
        {
            Assert.Equal("2", shulu.GetChinaRank("www.beta.cn"));
        }

        [Fact]
        public void HostWithoutPagesGivesTheFallbacks()
        {
            AllGive("0", "www.nopages.cn", shulu.Getbaidusl, shulu.GetgoogleSL, shulu.GetsosoSL,
                    shulu.GetyahooSL, shulu.GetbingSL, shulu.GetsogoSL, shulu.GetyoudaoSL,
                    shulu.GetfbaiduSL, shulu.GetfgoogleSL, shulu.GetfsosoSL, shulu.GetfyahooSL,
                    shulu.GetfbingSL, shulu.GetfsogoSL, shulu.GetfyoudaoSL, shulu.GetbaiduKZ,
                    shulu.GetChinaRank);
            Assert.Equal("0*0", shulu.GetbaiduSL("www.nopages.cn"));
        }

        [Fact]
        public void PageSourceFailingAfterTheResponseLeavesNoConnectionHeld()
        {
            // Mono allows 2 connections to the proxy at a time; a third request would wait on
            // any that a failed read still holds.
            for (int i = 0; i < 3; i++)
                Assert.Throws<ArgumentException>(() => shulu.GetPageSource(
                    "http://www.baidu.com/s?wd=site%3Awww.alpha.cn", "no-such-encoding"));
            Assert.Equal("3", shulu.Getbaidusl("www.alpha.cn"));
        }
    }
}
