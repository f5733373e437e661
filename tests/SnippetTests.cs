/*
 * Tests WebTools' text helpers: cutting a snippet around keywords, counting keyword sequences and
 * substrings, taking text between markers, stripping tags and bad characters, the number check and
 * MD5. None of these uses the server or Form1.
 */
using Xunit;

namespace 网站监控.Tests
{
    public class SnippetTests
    {
        [Fact]
        public void tiqu_str_cuts_snippet_around_keyword()
        {
            string html = new string('x', 100) + "Key1" + new string('y', 60);
            // The lowercase key1 finds Key1, and the snippet keeps the last 20 x's, the key and
            // the first 20 y's.
            Assert.Equal(new string('x', 20) + "Key1" + new string('y', 20), WebTools.tiqu_str(html, "key1", 0));
            // a keyword at 0 or not found gives nothing
            Assert.Equal("", WebTools.tiqu_str("key1 abc", "key1", 0));
            Assert.Equal("", WebTools.tiqu_str(html, "none", 0));
            // kind 1 cuts around keywords in sequence, and nothing when they are not
            html = new string('x', 100) + "ab cd" + new string('y', 60);
            // In kind 1, $ separates keywords that must follow in order with a short gap; the
            // snippet joins them without the space.
            Assert.Equal(new string('x', 20) + "abcd" + new string('y', 20), WebTools.tiqu_str(html, "ab$cd", 1));
            Assert.Equal("", WebTools.tiqu_str("xx ab      cd", "ab$cd", 1));
        }

        [Fact]
        public void jiangechazhao_counts_keywords_in_sequence()
        {
            // One space between ab and cd counts, a long run of spaces or reversed order does not,
            // and a single keyword counts each occurrence.
            Assert.Equal(1, WebTools.jiangechazhao("ab cd", "ab$cd"));
            Assert.Equal(0, WebTools.jiangechazhao("ab       cd", "ab$cd"));
            Assert.Equal(0, WebTools.jiangechazhao("cd ab", "ab$cd"));
            Assert.Equal(2, WebTools.jiangechazhao("ab cd ab cd", "ab$cd"));
            Assert.Equal(3, WebTools.jiangechazhao("a a a", "a"));
            // Overlapping starts are listed, 0 and 1 for aa in aaa, whereas SubstringCount finds
            // aa only once.
            Assert.Equal(new[] { 0, 1 }, WebTools.GetSubStrCountInStr("aaa", "aa", 0));
        }

        [Theory]
        [InlineData("a[x]b[y]c", 1, "[x]")]
        [InlineData("a[x]b[y]c", 2, "x")]
        [InlineData("a[x]b[y]c", 3, "[y]")]
        [InlineData("a[x]b[y]c", 4, "y")]
        [InlineData("a[x]b[y]c", 5, "[x]b[y]")]
        [InlineData("a[x]b[y]c", 6, "x]b[y")]
        [InlineData("a[x]b[y]c", 7, "")]
        [InlineData("a[xb[yc", 1, "无")]
        [InlineData("a[xb[yc", 7, "a[")]
        [InlineData("a[xb[yc", 8, "a")]
        [InlineData("a[xb[yc", 9, "a[xb[")]
        [InlineData("a[xb[yc", 10, "a[xb")]
        [InlineData("a[xb[yc", 11, "[xb[yc")]
        [InlineData("a[xb[yc", 12, "xb[yc")]
        [InlineData("a[xb[yc", 13, "[yc")]
        [InlineData("a[xb[yc", 14, "yc")]
        [InlineData("axb", 1, "无！")]
        public void GetContent_modes(string str, int n, string expected)
        {
            // With both markers, odd modes keep them and the next even mode drops them: 1–2 first
            // pair, 3–4 last pair, 5–6 first start to last end. With no closing marker, 7–14 cut
            // before, after, from or to the first or last opening marker; mode 1 returns different
            // strings for a missing end marker and missing both.
            Assert.Equal(expected, WebTools.GetContent(str, "[", "]", n));
        }

        [Fact]
        public void GetContent_matches_markers_ignoring_case()
        {
            // Lowercase markers match <B> and </B>, and the result keeps the input's case.
            Assert.Equal("<B>b</B>", WebTools.GetContent("A<B>b</B>c", "<b>", "</b>", 1));
        }

        [Fact]
        public void StripHTML2_and_ReplaceBadChar_clean_text()
        {
            // The tab becomes a space, the tags and carriage return between y and z become one
            // space, and &nbsp; stays as text.
            Assert.Equal("x y z &nbsp;", WebTools.StripHTML2("<p class=\"a\">x\ty</p>\r<br/>z &nbsp;"));
            Assert.Equal("", WebTools.ReplaceBadChar(null, " "));
            Assert.Equal("ab", WebTools.ReplaceBadChar("a\"\nb", ""));
        }

        [Fact]
        public void IsNumberic_and_SubstringCount_edges()
        {
            Assert.True(WebTools.IsNumberic("1.5"));
            Assert.True(WebTools.IsNumberic("-1"));
            Assert.False(WebTools.IsNumberic(""));
            Assert.False(WebTools.IsNumberic("1.2.3"));
            // 2147483648 is all digits but one past int.MaxValue, and it is rejected.
            Assert.False(WebTools.IsNumberic("2147483648"));
            Assert.Equal(1, WebTools.SubstringCount("aaa", "aa"));
            Assert.Equal(0, WebTools.SubstringCount("abc", "x"));
        }

        [Fact]
        public void MD5_gives_known_digest()
        {
            // The digest is 32 lowercase hex digits, and the empty string still hashes.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", WebTools.MD5("abc"));
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", WebTools.MD5(""));
        }
    }
}
