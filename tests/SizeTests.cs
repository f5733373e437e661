/*
 * Tests the size helpers against BenDiFuWu's fixed answers, the traffic counters GetHttpLength2
 * bumps, and GetSize's choice of unit.
 */
using Xunit;

namespace 网站监控.Tests
{
    public class SizeTests
    {
        [Fact]
        public void GetHttpLength1_reads_content_length_by_head()
        {
            using (BenDiFuWu fw = new BenDiFuWu())
            {
                Assert.Equal(600000, WebTools.GetHttpLength1(fw.url + "/big.dat"));
                // The 404 gives 0 rather than an exception.
                Assert.Equal(0, WebTools.GetHttpLength1(fw.url + "/missing.dat"));
            }
        }

        [Fact]
        public void GetHttpLength2_reads_content_length_and_counts_traffic()
        {
            Assert.NotNull(Chengxu.form);
            using (BenDiFuWu fw = new BenDiFuWu())
            {
                int bingfa = Form1.liuliang_bingfa;
                long liuliang = Form1.liuliang;

                Assert.Equal("600000", WebTools.GetHttpLength2(fw.url + "/big.dat"));
                Assert.Equal(bingfa + 1, Form1.liuliang_bingfa);
                // Counters are read before the call and compared after: the one request adds 1 and
                // 12288.
                Assert.Equal(liuliang + 12288, Form1.liuliang);

                // extensionless and page paths need no request
                Assert.Equal("100", WebTools.GetHttpLength2(fw.url + "/list"));
                // Fetched, big.shtml would be 600000 bytes, so "100" with bingfa still at +1 shows
                // no request was made.
                Assert.Equal("100", WebTools.GetHttpLength2(fw.url + "/big.shtml"));
                Assert.Equal(bingfa + 1, Form1.liuliang_bingfa);

                Assert.False(WebTools.IsNumberic(WebTools.GetHttpLength2(fw.url + "/missing.dat")));
            }
        }

        [Fact]
        public void GetSize_picks_the_unit()
        {
            Assert.Equal("0.50KB", WebTools.GetSize(512));
            Assert.Equal("3.00MB", WebTools.GetSize(3145728));
            // 2L keeps 2×1024³ = 2147483648 from overflowing int; 512/1024 = 0.50 and 3145728 =
            // 3×1024² show two decimals in the largest fitting unit.
            Assert.Equal("2.00GB", WebTools.GetSize(2L * 1024 * 1024 * 1024));
        }
    }
}
