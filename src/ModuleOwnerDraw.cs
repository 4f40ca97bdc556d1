/*
 * Declares Win32 interop types for custom-draw notifications from common controls. An NMCUSTOMDRAW
 * begins with an NMHDR whose code equals NM_CUSTOMDRAW. Its dwDrawStage holds CDDS stage values,
 * and for a trackbar its dwItemSpec holds a TBCD part. CDRF values are the replies. Two
 * fixed-buffer structs hold vertex and edge records.
 */
using System;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using System.Drawing.Imaging;

namespace GARVITIA
{
    /// <summary>
    /// Each value is OCM__BASE plus a standard window message number, e.g. 0x2000 + 0x0111
    /// (WM_COMMAND) = 0x2111.
    /// </summary>
    public enum OCM
    {
        OCM__BASE = 0x2000,
        OCM_COMMAND = 0x2111,
        OCM_CTLCOLORBTN = 0x2135,
        OCM_CTLCOLOREDIT = 0x2133,
        OCM_CTLCOLORDLG = 0x2136,
        OCM_CTLCOLORLISTBOX = 0x2134,
        OCM_CTLCOLORMSGBOX = 0x2132,
        OCM_CTLCOLORSCROLLBAR = 0x2137,
        OCM_CTLCOLORSTATIC = 0x2138,
        OCM_CTLCOLOR = 0x2019,
        OCM_DRAWITEM = 0x202B,
        OCM_MEASUREITEM = 0x202C,
        OCM_DELETEITEM = 0x202D,
        OCM_VKEYTOITEM = 0x202E,
        OCM_CHARTOITEM = 0x202F,
        OCM_COMPAREITEM = 0x2039,
        OCM_HSCROLL = 0x2114,
        OCM_VSCROLL = 0x2115,
        OCM_PARENTNOTIFY = 0x2210,
        OCM_NOTIFY = 0x204e
    }


    //   define constant for OwnerDraw
    // for control Custom Draw
    // Custom Draw structs
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public struct NMHDR
    {
        public IntPtr hwndFrom;
        public IntPtr idFrom;
        public Int32 code;
    }

    /// <summary>
    /// Sequential layout keeps the fields in native order so the struct can be marshaled from the
    /// notification's lParam; IntPtr and UIntPtr fields follow the process pointer size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct NMCUSTOMDRAW
    {
        public NMHDR hdr;
        public uint dwDrawStage;
        public IntPtr hdc;
        public RECT rc;
        public UIntPtr dwItemSpec;  // this is control specific, but it's how to specify an item.  valid only with CDDS_ITEM bit set
        public Int32 uItemState;
        public IntPtr lItemlParam;
    }

    /// <summary>
    /// Fixed buffers keep the three coordinates inline, so the struct has a constant size and needs
    /// an unsafe context to access.
    /// </summary>
    public unsafe struct CS_VertexType
    {
        public Int32 kind;
        public fixed Single loc[3];
        public Int32 Colour;
    }
    public unsafe struct CS_EdgeType
    {
        public Int32 kind;
        public fixed Int32 Pnt[2];
        public Int32 Colour;
    }

    public enum TBCD : int
    {
        TBCD_TICS = 1,
        TBCD_THUMB = 2,
        TBCD_CHANNEL = 3
    }

    public enum NM : Int32
    {
        NM_FIRST = 0,
        /// <summary>
        /// NM_FIRST is 0, so this evaluates to -12, the value carried in NMHDR.code.
        /// </summary>
        NM_CUSTOMDRAW = NM.NM_FIRST - 12
    }

    public enum CDDS : int
    {
        CDDS_PREPAINT = 0x00000001,
        CDDS_POSTPAINT = 0x00000002,
        CDDS_PREERASE = 0x00000003,
        CDDS_POSTERASE = 0x00000004,
        // the 0x000010000 bit means it's individual item specific
        CDDS_ITEM = 0x00010000,
        /// <summary>
        /// Combining the item bit with PREPAINT gives 0x00010001.
        /// </summary>
        CDDS_ITEMPREPAINT = CDDS.CDDS_ITEM | CDDS.CDDS_PREPAINT,
        CDDS_ITEMPOSTPAINT = CDDS.CDDS_ITEM | CDDS.CDDS_POSTPAINT,
        CDDS_ITEMPREERASE = CDDS.CDDS_ITEM | CDDS.CDDS_PREERASE,
        CDDS_ITEMPOSTERASE = CDDS.CDDS_ITEM | CDDS.CDDS_POSTERASE,
        // the 0x00020000 bit means it's sub-item specific
        CDDS_SUBITEM = 0x00020000,
    }

    public enum CDRF : int
    {
        CDRF_DODEFAULT = 0x00000000,
        CDRF_NEWFONT = 0x00000002,
        CDRF_SKIPDEFAULT = 0x00000004,
        CDRF_NOTIFYPOSTPAINT = 0x00000010,
        CDRF_NOTIFYITEMDRAW = 0x00000020,
    }
}
