namespace GARVITIA
{
    /// <summary>
    /// Box outlines for drawing, in metres, box-local with the tilt at 0: origin at the speaker
    /// reference point (top rear), x forward, y up. Xradc/Yradc is the acoustic centre, the start of
    /// the rays. Set 1 = CBT50LA, 2 = CBT100LA, 3 = CBT70J, 4 = CBT70J_70JE, 5 = CBT200LA_SYM and
    /// CBT200LA_PGC, 6 = CBT70JE. The sizes are placeholders (length from the type name) and must
    /// stay equal to the BOX_L/BOX_D table in stubs/lacprimb.c.
    /// </summary>
    public class Data
    {
        public int nBPnts1 = 4;
        public float[] Xcrd1 = { 0f, 0.15f, 0.15f, 0f };
        public float[] Ycrd1 = { 0f, 0f, -0.50f, -0.50f };
        public float Xradc1 = 0.15f, Yradc1 = -0.25f;

        public int nBPnts2 = 4;
        public float[] Xcrd2 = { 0f, 0.15f, 0.15f, 0f };
        public float[] Ycrd2 = { 0f, 0f, -1.00f, -1.00f };
        public float Xradc2 = 0.15f, Yradc2 = -0.50f;

        public int nBPnts3 = 4;
        public float[] Xcrd3 = { 0f, 0.25f, 0.25f, 0f };
        public float[] Ycrd3 = { 0f, 0f, -0.70f, -0.70f };
        public float Xradc3 = 0.25f, Yradc3 = -0.35f;

        public int nBPnts4 = 4;
        public float[] Xcrd4 = { 0f, 0.25f, 0.25f, 0f };
        public float[] Ycrd4 = { 0f, 0f, -1.40f, -1.40f };
        public float Xradc4 = 0.25f, Yradc4 = -0.70f;

        public int nBPnts5 = 4;
        public float[] Xcrd5 = { 0f, 0.15f, 0.15f, 0f };
        public float[] Ycrd5 = { 0f, 0f, -2.00f, -2.00f };
        public float Xradc5 = 0.15f, Yradc5 = -1.00f;

        public int nBPnts6 = 4;
        public float[] Xcrd6 = { 0f, 0.25f, 0.25f, 0f };
        public float[] Ycrd6 = { 0f, 0f, -0.70f, -0.70f };
        public float Xradc6 = 0.25f, Yradc6 = -0.35f;
    }
}
