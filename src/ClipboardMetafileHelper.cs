using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace GARVITIA
{
    /// <summary>
    /// Puts an enhanced metafile on the clipboard (CF_ENHMETAFILE) through user32/gdi32. The
    /// metafile's handle is taken, so the caller may only Dispose it afterwards. Where user32 is
    /// missing (Mono on Linux) nothing is copied and false is returned.
    /// </summary>
    public static class ClipboardMetafileHelper
    {
        [DllImport("user32.dll")]
        private static extern bool OpenClipboard(IntPtr hWndNewOwner);
        [DllImport("user32.dll")]
        private static extern bool EmptyClipboard();
        [DllImport("user32.dll")]
        private static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
        [DllImport("user32.dll")]
        private static extern bool CloseClipboard();
        [DllImport("gdi32.dll")]
        private static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);
        [DllImport("gdi32.dll")]
        private static extern bool DeleteEnhMetaFile(IntPtr hemf);

        public static bool PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile mf)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return false;
            bool bResult = false;
            IntPtr hEMF = mf.GetHenhmetafile();
            if (hEMF != IntPtr.Zero)
            {
                IntPtr hEMF2 = CopyEnhMetaFile(hEMF, IntPtr.Zero);
                if (hEMF2 != IntPtr.Zero && OpenClipboard(hWnd))
                {
                    if (EmptyClipboard())
                        bResult = SetClipboardData(14 /*CF_ENHMETAFILE*/, hEMF2) == hEMF2;
                    CloseClipboard();
                }
                DeleteEnhMetaFile(hEMF);
            }
            return bResult;
        }
    }
}
