// Stand-in for SHDocVw, Windows' Microsoft Internet Controls interop assembly, which is absent
// off Windows. It holds only IWebBrowser2.Silent, the one member that 浏览器.MyWebBrowser2 calls;
// compiled into 浏览器 only where the OS is not Windows.

namespace SHDocVw
{
    public interface IWebBrowser2
    {
        // True: the browser shows no dialog boxes.
        bool Silent { get; set; }
    }
}
