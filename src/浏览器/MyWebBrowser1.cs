/*
 * Puts a custom site under the WebBrowser control so that page dialogs stay hidden.
 * CreateWebBrowserSiteBase gives the control an ExtendedWebBrowserSite, which implements
 * IDocHostShowUI. Its ShowMessage shows nothing and reports a result of 0 through plResult, and
 * its ShowHelp ignores help requests. Everything else is left to the base WebBrowserSite.
 */
using System.Windows.Forms;



namespace 浏览器
{
    public class MyWebBrowser1 : System.Windows.Forms.WebBrowser
    {

        protected override System.Windows.Forms.WebBrowserSiteBase CreateWebBrowserSiteBase()
        {
            return new ExtendedWebBrowserSite(this);
        }

        class ExtendedWebBrowserSite : System.Windows.Forms.WebBrowser.WebBrowserSite, UnsafeNativeMethods.IDocHostShowUI
        {
            public ExtendedWebBrowserSite(System.Windows.Forms.WebBrowser host)
                : base(host)
            {
            }
            void UnsafeNativeMethods.IDocHostShowUI.ShowMessage(ref UnsafeNativeMethods._RemotableHandle hwnd, string lpstrText, string lpstrCaption, uint dwType, string lpstrHelpFile, uint dwHelpContext, out int plResult)
            {
                plResult = 0;
            }

            void UnsafeNativeMethods.IDocHostShowUI.ShowHelp(ref UnsafeNativeMethods._RemotableHandle hwnd, string pszHelpFile, uint uCommand, uint dwData, UnsafeNativeMethods.tagPOINT ptMouse, object pDispatchObjectHit)
            {
            }
        }

    }

}
