using System.Runtime.InteropServices;

namespace 浏览器
{
    /// <summary>
    /// The library's own declarations of the MSHTML interface and structs that MyWebBrowser1's
    /// site implements.
    /// </summary>
    public static class UnsafeNativeMethods
    {
        /// <summary>
        /// MSHTML asks the site for this when script shows a message box or help.
        /// </summary>
        [ComImport, Guid("C4D244B0-D43E-11CF-893B-00AA00BDCE1A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IDocHostShowUI
        {
            void ShowMessage(ref _RemotableHandle hwnd, [MarshalAs(UnmanagedType.LPWStr)] string lpstrText, [MarshalAs(UnmanagedType.LPWStr)] string lpstrCaption, uint dwType, [MarshalAs(UnmanagedType.LPWStr)] string lpstrHelpFile, uint dwHelpContext, out int plResult);

            void ShowHelp(ref _RemotableHandle hwnd, [MarshalAs(UnmanagedType.LPWStr)] string pszHelpFile, uint uCommand, uint dwData, tagPOINT ptMouse, [MarshalAs(UnmanagedType.IDispatch)] object pDispatchObjectHit);
        }

        // wireHWND: fContext, then the union of hInproc and hRemote
        [StructLayout(LayoutKind.Explicit, Pack = 4)]
        public struct _RemotableHandle
        {
            [FieldOffset(0)] public int fContext;
            [FieldOffset(4)] public int hInproc;
            [FieldOffset(4)] public int hRemote;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct tagPOINT
        {
            public int x;
            public int y;
        }
    }
}
