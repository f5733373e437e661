/*
 * Checks WebTools.logs_w, which writes er_*.txt files under Form1.path\logs and posts a report.
 * xUnit makes a new instance per test, so the constructor swaps two process-wide settings,
 * Form1.path and WebRequest.DefaultWebProxy, and Dispose puts both back; this is sound only
 * because StartTests turns off parallel test runs.
 */
using System;
using System.IO;
using System.Net;
using Xunit;

namespace 网站监控.Tests
{
    /// <summary>
    /// logs_w writes under Form1.path\logs, pointed here at a new folder, and posts to its own
    /// feedback URL through the local server set as the web proxy.
    /// </summary>
    public class LogTests : IDisposable
    {
        private readonly string oldPath;
        /// <summary>
        /// Read at construction, before the constructor replaces it, so Dispose can restore it.
        /// </summary>
        private readonly IWebProxy oldProxy = WebRequest.DefaultWebProxy;
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly BenDiFuWu fw = new BenDiFuWu();

        public LogTests()
        {
            Assert.NotNull(Chengxu.form);
            oldPath = Form1.path;
            Form1.path = dir;
            Directory.CreateDirectory(Path.Combine(dir, "logs"));
            // BenDiFuWu accepts any Host, so as the proxy it receives the report POST whatever URL
            // logs_w posts to, and the body lands in fw.posts.
            WebRequest.DefaultWebProxy = new WebProxy(fw.url);
        }

        public void Dispose()
        {
            Form1.path = oldPath;
            WebRequest.DefaultWebProxy = oldProxy;
            fw.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Throwing and catching gives the exception a stack trace, as a real failure would have.
        /// </summary>
        private static Exception Thrown(string message)
        {
            try { throw new InvalidOperationException(message); }
            catch (Exception e) { return e; }
        }

        [Fact]
        public void logs_w_writes_error_file_and_posts_report()
        {
            WebTools.logs_w(Thrown("页面打不开"), "http://127.0.0.1/a.htm");

            string file = Assert.Single(Directory.GetFiles(Path.Combine(dir, "logs"), "er_*.txt"));
            Assert.Contains("页面打不开", File.ReadAllText(file));
            string post = Assert.Single(fw.posts);
            Assert.StartsWith("jianyi=", post);
            Assert.Contains("页面打不开", post);
            Assert.EndsWith(",http://127.0.0.1/a.htm", post);
        }

        [Fact]
        public void logs_w_without_exception_writes_info_only()
        {
            // With no exception the second argument is still written after a comma, but nothing is
            // posted.
            WebTools.logs_w(null, "只是信息");

            string file = Assert.Single(Directory.GetFiles(Path.Combine(dir, "logs"), "er_*.txt"));
            Assert.EndsWith(",只是信息", File.ReadAllText(file));
            Assert.Empty(fw.posts);
        }

        [Fact]
        public void logs_w_skips_remote_server_errors()
        {
            // A remote-server error message makes logs_w neither write a file nor post.
            WebTools.logs_w(Thrown("远程服务器返回错误: (404) 未找到。"), "x");

            Assert.Empty(Directory.GetFiles(Path.Combine(dir, "logs")));
            Assert.Empty(fw.posts);
        }
    }
}
