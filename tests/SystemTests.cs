/*
 * Checks the machine-information helpers of WebTools: CPU id, CPU summary and memory status.
 */
using System;
using Xunit;

namespace 网站监控.Tests
{
    public class SystemTests
    {
        [Fact]
        public void GetCpuID_gives_hex_id()
        {
            // The id must be 8 to 16 uppercase hex digits.
            Assert.Matches("^[0-9A-F]{8,16}$", WebTools.GetCpuID());
        }

        [Fact]
        public void GetCpuInfo_gives_name_speed_and_count_or_unknown()
        {
            string info = WebTools.GetCpuInfo();
            if (info != "未知")
            {
                // A comma-free name, whole MHz, and a count equal to Environment.ProcessorCount.
                Assert.Matches("^[^,]+,[0-9]+ Mhz," + Environment.ProcessorCount + " 个处理器$", info);
            }
        }

        [Fact]
        public void GlobalMemoryStatus_fills_memory_info()
        {
            WebTools.MEMORY_INFO m = new WebTools.MEMORY_INFO();
            WebTools.GlobalMemoryStatus(ref m);
            Assert.Equal(32u, m.dwLength);
            Assert.True(m.dwTotalPhys > 0);
            Assert.InRange(m.dwMemoryLoad, 0u, 100u);
        }
    }
}
