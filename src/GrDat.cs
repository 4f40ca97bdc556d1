/*
 * Stores eight 32-bit EQ group words in GroopBitSt.lL. Each GroopN property wraps lL and one index
 * in a new GrDat, so every read and write through its Gr..Gr21 properties goes straight into lL[N]
 * and nothing is cached. Those properties use bits 0 to 21 of the word, one bit each, and treat
 * any nonzero value written as 1.
 */
namespace GARVITIA
{
    /// <summary>
    /// One EQ group word: bit 0 = Gr (group registered), bit k = Grk (band k - 1 in the group).
    /// A GrDat is a view onto one word of GroopBitSt.lL, so bits set through it land in lL.
    /// </summary>
    public class GrDat
    {
        /// <summary>
        /// Holds the caller's array itself, so if lL is later replaced by a new array, older GrDat
        /// objects keep pointing at the old one.
        /// </summary>
        readonly int[] w;
        readonly int ix;
        internal GrDat(int[] words, int index) { w = words; ix = index; }
        /// <summary>
        /// Always returns 0 or 1; the &amp; 1 removes any sign bits that the arithmetic shift of a
        /// negative word brings in.
        /// </summary>
        uint Get(int b) { return (uint)((w[ix] >> b) & 1); }
        /// <summary>
        /// Other bits are kept. For example, with w[ix] = 1, setting Gr1 = 1 gives 3, and setting
        /// Gr = 0 afterwards gives 2. Writing 5 sets the bit just as writing 1 does.
        /// </summary>
        void Set(int b, uint v) { if (v != 0) w[ix] |= 1 << b; else w[ix] &= ~(1 << b); }

        public uint Gr { get { return Get(0); } set { Set(0, value); } }
        public uint Gr1 { get { return Get(1); } set { Set(1, value); } }
        public uint Gr2 { get { return Get(2); } set { Set(2, value); } }
        public uint Gr3 { get { return Get(3); } set { Set(3, value); } }
        public uint Gr4 { get { return Get(4); } set { Set(4, value); } }
        public uint Gr5 { get { return Get(5); } set { Set(5, value); } }
        public uint Gr6 { get { return Get(6); } set { Set(6, value); } }
        public uint Gr7 { get { return Get(7); } set { Set(7, value); } }
        public uint Gr8 { get { return Get(8); } set { Set(8, value); } }
        public uint Gr9 { get { return Get(9); } set { Set(9, value); } }
        public uint Gr10 { get { return Get(10); } set { Set(10, value); } }
        public uint Gr11 { get { return Get(11); } set { Set(11, value); } }
        public uint Gr12 { get { return Get(12); } set { Set(12, value); } }
        public uint Gr13 { get { return Get(13); } set { Set(13, value); } }
        public uint Gr14 { get { return Get(14); } set { Set(14, value); } }
        public uint Gr15 { get { return Get(15); } set { Set(15, value); } }
        public uint Gr16 { get { return Get(16); } set { Set(16, value); } }
        public uint Gr17 { get { return Get(17); } set { Set(17, value); } }
        public uint Gr18 { get { return Get(18); } set { Set(18, value); } }
        public uint Gr19 { get { return Get(19); } set { Set(19, value); } }
        public uint Gr20 { get { return Get(20); } set { Set(20, value); } }
        /// <summary>
        /// Bit 21 is the highest one reachable, so bits 22 to 31 are never changed through these
        /// properties.
        /// </summary>
        public uint Gr21 { get { return Get(21); } set { Set(21, value); } }
    }

    /// <summary>
    /// The eight EQ group words of one speaker (IPValue 314 + 8 * nID ...), reached as Groop0..7.
    /// </summary>
    public class GroopBitSt
    {
        /// <summary>
        /// Must keep length 8, because Groop7 indexes element 7.
        /// </summary>
        public int[] lL = new int[8];
        /// <summary>
        /// Each access creates a new GrDat, so two reads of Groop0 are different objects that write
        /// to the same word.
        /// </summary>
        public GrDat Groop0 { get { return new GrDat(lL, 0); } }
        public GrDat Groop1 { get { return new GrDat(lL, 1); } }
        public GrDat Groop2 { get { return new GrDat(lL, 2); } }
        public GrDat Groop3 { get { return new GrDat(lL, 3); } }
        public GrDat Groop4 { get { return new GrDat(lL, 4); } }
        public GrDat Groop5 { get { return new GrDat(lL, 5); } }
        public GrDat Groop6 { get { return new GrDat(lL, 6); } }
        public GrDat Groop7 { get { return new GrDat(lL, 7); } }
    }
}
