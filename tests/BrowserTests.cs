using System;
using Xunit;
using 浏览器;
using static example.Program;

namespace 网站监控.Tests
{
    // The example's classes do the ActiveX host's part, which Mono's WebBrowser does not have.
    public class BrowserTests
    {
        [Fact]
        public void MyWebBrowser1_site_answers_script_message_as_shown()
        {
            using (Browser1 b = new Browser1())
            {
                UnsafeNativeMethods.IDocHostShowUI ui = (UnsafeNativeMethods.IDocHostShowUI)b.Site1();
                UnsafeNativeMethods._RemotableHandle hwnd = new UnsafeNativeMethods._RemotableHandle();
                int result = -1;
                ui.ShowMessage(ref hwnd, "hello", "caption", 0, null, 0, out result);
                Assert.Equal(0, result);
            }
        }

        [Fact]
        public void MyWebBrowser2_sets_browser_silent_when_attached()
        {
            Native native = new Native();
            using (Browser2 b = new Browser2())
            {
                // Mono's base refuses ActiveX interfaces after MyWebBrowser2 has set Silent.
                Assert.Throws<NotSupportedException>(() => b.Attach(native));
            }
            Assert.True(native.Silent);
        }
    }
}
