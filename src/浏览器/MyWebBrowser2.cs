/*
 * Holds the native IWebBrowser2 while the control is attached and sets Silent on it, which
 * suppresses the browser's dialog boxes; detaching drops the reference.
 */
using System.Windows.Forms;

namespace 浏览器
{
   public class MyWebBrowser2:WebBrowser
    {
       private SHDocVw.IWebBrowser2 Iwb2 = null;

       protected override void AttachInterfaces(object nativeActiveXObject)
       {
           this.Iwb2 = (SHDocVw.IWebBrowser2)nativeActiveXObject;
           this.Iwb2.Silent = true;
           base.AttachInterfaces(nativeActiveXObject);
       }

       protected override void DetachInterfaces()
       {
           this.Iwb2 = null;
           base.DetachInterfaces();
       }

    }
}
