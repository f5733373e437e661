/*
 * Tests the link helpers of WebTools: pulling in-site links from anchors and frames, classifying a
 * URL by extension and by the size the local BenDiFuWu server reports, resolving one href against
 * a base, and matching a host pattern. Tests that use the server read Chengxu.form first, so the
 * run's single Form1 exists before WebTools runs.
 */
using System.Collections;
using Xunit;

namespace 网站监控.Tests
{
    public class LinkTests
    {
        [Fact]
        public void GetAbsoluteLink_collects_in_site_links_and_drops_the_rest()
        {
            Assert.NotNull(Chengxu.form);
            using (BenDiFuWu fw = new BenDiFuWu())
            {
                string page = fw.url + "/dir/page.htm";
                // The anchors mix double, single and no quotes, a class before href, a parent
                // path, a script popup, an off-site host, a fragment, mailto, an image, small.dat
                // (100 bytes from the server), big.dat (600000 bytes) and a repeat of a.htm.
                string html = "<a href=\"a.htm\">a</a><a class=x href='b.html'>b</a><a href=../c.asp>c</a>"
                    + "<a href=\"javascript:openpop('d.htm')\">d</a><a href=\"http://other.example/x.htm\">x</a>"
                    + "<a href=\"#top\">t</a><a href=\"mailto:a@b.c\">m</a><a href=\"logo.jpg\">i</a>"
                    + "<a href=\"small.dat\">s</a><a href=\"big.dat\">g</a><a href=\"a.htm\">again</a>";

                // Only site links survive, each once and resolved against page: ../c.asp climbs
                // from /dir to the root, small.dat stays while big.dat drops by size, and the
                // off-site, fragment, mailto, image and repeated links are gone.
                ArrayList al = WebTools.GetAbsoluteLink(html, fw.url + "/", "127.0.0.1", page);

                // openpop links are scanned again after the first anchor, so d.htm comes second
                Assert.Equal(new object[] { fw.url + "/dir/a.htm", fw.url + "/dir/d.htm", fw.url + "/dir/b.html", fw.url + "/c.asp", fw.url + "/dir/small.dat" }, al.ToArray());
            }
        }

        [Fact]
        public void GetAbsoluteLink_frame_resolves_src_against_site()
        {
            string site = "http://127.0.0.1:9";
            string html = "<frameset><frame src=\"left.htm\"><frame src='/top/main.htm'><frame src=\"a.htm\"><frame src=\"http://other.example/m.htm\"></frameset>";

            // No server is needed; the expected list holds left.htm resolved against site and the
            // rooted /top/main.htm, and neither a.htm nor the off-site frame.
            ArrayList al = WebTools.GetAbsoluteLink_frame(html, site, "127.0.0.1");

            Assert.Equal(new object[] { site + "/left.htm", site + "/top/main.htm" }, al.ToArray());
        }

        [Fact]
        public void html_kind_classifies_by_extension_and_size()
        {
            Assert.NotNull(Chengxu.form);
            using (BenDiFuWu fw = new BenDiFuWu())
            {
                // Extensionless gives 3 and .php gives 2 with no size check; for .dat the server's
                // size decides, 100 bytes giving 1 and 600000 giving 0.
                Assert.Equal(3, WebTools.html_kind(new System.Uri(fw.url + "/news/list")));
                Assert.Equal(2, WebTools.html_kind(new System.Uri(fw.url + "/a.php")));
                Assert.Equal(0, WebTools.html_kind(new System.Uri(fw.url + "/a.PDF.zip")));
                Assert.Equal(1, WebTools.html_kind(new System.Uri(fw.url + "/small.dat")));
                Assert.Equal(0, WebTools.html_kind(new System.Uri(fw.url + "/big.dat")));
                // a failed request drops the link
                Assert.Equal(0, WebTools.html_kind(new System.Uri("http://127.0.0.1:9/x.dat")));
            }
        }

        [Fact]
        public void getFullUrl_and_processPattern_rules()
        {
            // Null drops the href: an '=' before '?', mailto, or a base that is not absolute. An
            // https link to another host comes back unchanged, and &amp; is decoded while c.asp
            // resolves against /b/.
            Assert.Null(WebTools.getFullUrl("a.asp=1?x", "http://127.0.0.1/", "127.0.0.1"));
            Assert.Null(WebTools.getFullUrl("mailto:a@b.c", "http://127.0.0.1/", "127.0.0.1"));
            Assert.Equal("https://x.example/a", WebTools.getFullUrl("https://x.example/a", "http://127.0.0.1/", "127.0.0.1"));
            Assert.Equal("http://127.0.0.1/b/c.asp?x=1&y=2", WebTools.getFullUrl("c.asp?x=1&amp;y=2", "http://127.0.0.1/b/p.htm", "127.0.0.1"));
            Assert.Null(WebTools.getFullUrl("a.htm", "p.htm", "127.0.0.1"));
            // A subdomain of the pattern matches, and an empty pattern matches nothing.
            Assert.True(WebTools.processPattern("http://www.a.example/x", "a.example"));
            Assert.False(WebTools.processPattern("http://b.example/x", "a.example"));
            Assert.False(WebTools.processPattern("http://b.example/x", ""));
        }
    }
}
