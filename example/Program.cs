using System;
using System.Windows.Forms;
using 浏览器;

namespace example
{
    /// <summary>
    /// Uses the 浏览器 controls on a form and does the Internet Explorer ActiveX host's part, which
    /// Mono's WebBrowser does not have: MSHTML's call to ShowMessage, and the native browser object
    /// handed to AttachInterfaces. The tests use the same host part.
    /// </summary>
    public static class Program
    {
        public class Browser1 : MyWebBrowser1
        {
            public WebBrowserSiteBase Site1() { return CreateWebBrowserSiteBase(); }
        }

        public class Browser2 : MyWebBrowser2
        {
            public void Attach(object native) { AttachInterfaces(native); }
        }

        // The browser object that the host would hand over.
        public class Native : SHDocVw.IWebBrowser2
        {
            public bool Silent { get; set; }
        }

        [STAThread]
        static void Main()
        {
            using (Form form = new Form())
            {
                Browser1 b1 = new Browser1();
                Browser2 b2 = new Browser2();
                form.Controls.Add(b1);
                form.Controls.Add(b2);

                // script's alert("你好"), as MSHTML passes it to the site
                UnsafeNativeMethods.IDocHostShowUI ui = (UnsafeNativeMethods.IDocHostShowUI)b1.Site1();
                UnsafeNativeMethods._RemotableHandle hwnd = new UnsafeNativeMethods._RemotableHandle();
                int result;
                ui.ShowMessage(ref hwnd, "你好", "网页消息", 0x30, null, 0, out result);
                Console.WriteLine("MyWebBrowser1 ShowMessage: plResult = " + result + " (shown, no box)");

                Native native = new Native();
                try
                {
                    b2.Attach(native);
                }
                catch (NotSupportedException e)
                {
                    Console.WriteLine("Mono's WebBrowser base refuses ActiveX interfaces: " + e.Message);
                }
                Console.WriteLine("MyWebBrowser2 attached: Silent = " + native.Silent);
            }
        }
    }
}
