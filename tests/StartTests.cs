using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 网站监控.Tests
{
    /// <summary>
    /// The one Form1 of the test run, made as Program.Main makes it: dingyi's methods may run only
    /// once per table.
    /// </summary>
    static class Chengxu
    {
        public static readonly Form1 form = new Form1();
    }

    public class StartTests
    {
        [Fact]
        public void Form1_defines_tables_loads_file_size_and_makes_logs()
        {
            Assert.NotNull(Chengxu.form);
            Assert.Equal(3, Form1.dt_url_test.Columns.Count);
            Assert.Equal(10, Form1.temp_net.Columns.Count);
            Assert.Equal(4, Form1.web_setting.Columns.Count);
            Assert.Equal(3, Form1.xml_bmd.Columns.Count);
            Assert.Single(Form1.soft_setting.Rows);
            Assert.Equal("500", Form1.soft_setting.Rows[0]["文件大小"]);
            Assert.True(Directory.Exists(Path.Combine(Form1.path, "logs")));
        }
    }
}
