using System.Runtime.InteropServices;

namespace GARVITIA
{
    /// <summary>
    /// The 21 EQ bytes of one speaker (ch, -19 = band off) read back as 7 words (lL) for IPValue:
    /// byte m lands in lL[m / 4] at byte m % 4, low byte first.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    public unsafe struct unAttSt
    {
        [FieldOffset(0)] public fixed sbyte ch[28];
        [FieldOffset(0)] public fixed int lL[7];
    }
}
