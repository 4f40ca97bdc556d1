/*
 * Draws sound-pressure overlays on the room panel and the speakers' coverage rays. For each of
 * four planes enabled in bDrawPL it draws green -3, -6 and -9 dB level lines, then one polyline
 * per checked frequency. Every world point is turned into panel pixels the same way: subtract
 * XGrmin/YGrmin, scale by Xint/Yint and flip Y against panelRoom.Height, dividing by m2Ft first
 * when nUnits is not 1. DrawSPL1 sizes the shared pntsSPL buffer for each plane from the bCr
 * crossing flags, then calls DrawSPLline, which fills that buffer and clips each curve to the
 * panel rectangle with LineSLineS. DrawRays reads each checked speaker's selected cabinet and
 * picks its edge-ray offsets from the cabinet type and a checkbox.
 */
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;

namespace GARVITIA
{
    public partial class CBT : Form
    {
        /// <summary>
        /// Nothing is drawn while bgWorkerSPL is cancelling or before bDataSPL is set. Otherwise
        /// each enabled plane with more than one angle step gets its three level lines. Then
        /// pntsSPL is resized for that plane and DrawSPLline is called once per checked frequency.
        /// </summary>
        private void DrawSPL1(Graphics gr) // Draw the -3, -6 and -9 dB lines and the SPL lines
                                            // of every selected frequency.
        {
            // Cancellation is checked only once, on entry; a request made while drawing is not
            // seen until the next call.
            if (bgWorkerSPL.CancellationPending) return;
            if (!bDataSPL) return;
            PointF Pnt1;
            PointF Pnt2;
            // The font height is measured on this Graphics, so each dB label sits one text line
            // above the left end of its line.
            Font font = new Font("Arial", 8);
            float ffHeight = font.GetHeight(gr);
            // X0 and Y0 take the origin of the first checked speaker in the order 1, 2, 3; when
            // neither of the first two boxes is checked, speaker 3's values are used even if its
            // box is unchecked too.
            if (chbSp1.Checked) { X0 = Sp1X; Y0 = Sp1Y; }
            else if (chbSp2.Checked) { X0 = Sp2X; Y0 = Sp2Y; }
            else { X0 = Sp3X; Y0 = Sp3Y; }
            int PntsCount;
            // Planes 0 to 3 are handled in order, and a plane whose bDrawPL flag is false draws
            // nothing.
            for (int nIpl = 0; nIpl < 4; nIpl++)
            {
                if (!bDrawPL[nIpl]) continue;
                // Angle steps in this plane, counting both ends: nAngS 10 and nAngE 14 give 5. A
                // plane with a single step or a reversed range is skipped.
                PntsCount = nAngE[nIpl] - nAngS[nIpl] + 1;
                if (PntsCount > 1) // Draw SPL vector planes
                {
                    // One green pen draws all three level lines of this plane and is disposed when
                    // they are done.
                    using (Pen penMinSPL = new Pen(Color.Green))
                    {
                        if (nUnits == 1)
                        {
                            // World to panel mapping: with XGrmin 0 and Xint 50, X = 2 maps to 100
                            // px; with YGrmin 0, Yint 50 and a panel 400 px high, Y = 1 maps to
                            // 400 - 50 = 350, so larger world Y is drawn higher.
                            Pnt1 = new PointF((Pnt3a[nIpl].X - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt3a[nIpl].Y - YGrmin) * Yint);
                            Pnt2 = new PointF((Pnt3b[nIpl].X - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt3b[nIpl].Y - YGrmin) * Yint);
                        }
                        else
                        {
                            // Same mapping, except the stored coordinates are first divided by
                            // m2Ft because nUnits is not 1.
                            Pnt1 = new PointF((Pnt3a[nIpl].X / m2Ft - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt3a[nIpl].Y / m2Ft - YGrmin) * Yint);
                            Pnt2 = new PointF((Pnt3b[nIpl].X / m2Ft - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt3b[nIpl].Y / m2Ft - YGrmin) * Yint);
                        }
                        gr.DrawLine(penMinSPL, Pnt1, Pnt2);
                        // Only the plane equal to nHstPl is labelled, so each dB label appears
                        // once and not on every plane.
                        if (nIpl == nHstPl)
                        { gr.DrawString("-3dB", font, Brushes.Black, Pnt1.X, Pnt1.Y - ffHeight); }

                        // Next draw the -6 dB lines:
                        if (nUnits == 1)
                        {
                            // The -6 dB ends come from Pnt6a/Pnt6b and follow the same unit branch
                            // and the same labelling rule as the -3 dB line.
                            Pnt1 = new PointF((Pnt6a[nIpl].X - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt6a[nIpl].Y - YGrmin) * Yint);
                            Pnt2 = new PointF((Pnt6b[nIpl].X - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt6b[nIpl].Y - YGrmin) * Yint);
                        }
                        else
                        {
                            Pnt1 = new PointF((Pnt6a[nIpl].X / m2Ft - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt6a[nIpl].Y / m2Ft - YGrmin) * Yint);
                            Pnt2 = new PointF((Pnt6b[nIpl].X / m2Ft - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt6b[nIpl].Y / m2Ft - YGrmin) * Yint);
                        }
                        gr.DrawLine(penMinSPL, Pnt1, Pnt2);
                        if (nIpl == nHstPl)
                        { gr.DrawString("-6dB", font, Brushes.Black, Pnt1.X, Pnt1.Y - ffHeight); }
                        // Finally the -9 dB lines:
                        if (nUnits == 1)
                        {
                            Pnt1 = new PointF((Pnt9a[nIpl].X - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt9a[nIpl].Y - YGrmin) * Yint);
                            Pnt2 = new PointF((Pnt9b[nIpl].X - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt9b[nIpl].Y - YGrmin) * Yint);
                        }
                        else
                        {
                            Pnt1 = new PointF((Pnt9a[nIpl].X / m2Ft - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt9a[nIpl].Y / m2Ft - YGrmin) * Yint);
                            Pnt2 = new PointF((Pnt9b[nIpl].X / m2Ft - XGrmin) * Xint,
                                    panelRoom.Height - (Pnt9b[nIpl].Y / m2Ft - YGrmin) * Yint);
                        }
                        gr.DrawLine(penMinSPL, Pnt1, Pnt2);
                        if (nIpl == nHstPl)
                        { gr.DrawString("-9dB", font, Brushes.Black, Pnt1.X, Pnt1.Y - ffHeight); }
                    }

                    // Next draw the SPL lines of the selected frequencies
                    PntsCount = nAngE[nIpl] - nAngS[nIpl] + 1;
                    // Same expression as above with nothing changed in between, so this test
                    // passes whenever the outer one did.
                    if (PntsCount > 1)
                    {
                        bool bStart = false;            // Add Inters. pt this trail to SPL pts
                        bool bEnd = false;              // Add Inters. pt next trail to SPL pts

                        // pntsSPL is a shared buffer that DrawSPLline writes into. It is
                        // reallocated here for each plane and reused by all four frequency calls,
                        // so its length is PntsCount plus one slot for each crossing point the
                        // plane may add. Plane 0 can only gain a start crossing, from bCr[0].
                        if (nIpl == 0)
                        {
                            if (bCr[0])
                            { pntsSPL = new PointF[PntsCount + 1]; bStart = true; }
                            else
                            { pntsSPL = new PointF[PntsCount]; }
                        }
                        else if (nIpl == 3)
                        {
                            // For sector 3, bCr[2] is the appended-crossing flag, and
                            // DrawSPLline reads the appended point from PntsCr[2, nFr].
                            if (bCr[2])
                            { pntsSPL = new PointF[PntsCount + 1]; bEnd = true; }
                            else
                            { pntsSPL = new PointF[PntsCount]; }
                        }
                        else
                        {
                            // Middle planes can gain both crossings: for plane 1 with PntsCount 5
                            // and bCr[0] and bCr[1] both true, bEnd and bStart are set and the
                            // buffer holds 7 points.
                            int nPS = PntsCount;
                            if (bCr[nIpl - 1])
                            { nPS++; bEnd = true; }
                            if (bCr[nIpl])
                            { nPS++; bStart = true; }
                            pntsSPL = new PointF[nPS];
                        }
                        // Each checked frequency uses its own colour. It passes its slot 0 to 3 as
                        // nFr, so DrawSPLline reads the matching column of PntsCr, and it supplies
                        // its own point set PntsPl1 to PntsPl4.
                        if (chbFreq1.Checked)
                        {
                            using (Pen penFrSPL = new Pen(Color.Red))
                            {
                                // Each pen is disposed by its using block as soon as its curve has
                                // been drawn.
                                penFrSPL.Width = 2;
                                DrawSPLline(gr, penFrSPL, bStart, nIpl, PntsCount, bEnd,
                                            cbFreq1.SelectedIndex, 0, PntsPl1);
                            }
                        }
                        if (chbFreq2.Checked)
                        {
                            using (Pen penFrSPL = new Pen(Color.Black))
                            {
                                penFrSPL.Width = 2;
                                DrawSPLline(gr, penFrSPL, bStart, nIpl, PntsCount, bEnd,
                                            cbFreq2.SelectedIndex, 1, PntsPl2);
                            }
                        }
                        if (chbFreq3.Checked)
                        {
                            using (Pen penFrSPL = new Pen(Color.Green))
                            {
                                penFrSPL.Width = 2;
                                DrawSPLline(gr, penFrSPL, bStart, nIpl, PntsCount, bEnd,
                                            cbFreq3.SelectedIndex, 2, PntsPl3);
                            }
                        }
                        if (chbFreq4.Checked)
                        {
                            using (Pen penFrSPL = new Pen(Color.Blue))
                            {
                                penFrSPL.Width = 2;
                                DrawSPLline(gr, penFrSPL, bStart, nIpl, PntsCount, bEnd,
                                            cbFreq4.SelectedIndex, 3, PntsPl4);
                            }
                        }
                    }
                }
            }
            // Reached only at the normal end; both early returns happen before the font exists.
            font.Dispose();
        }
        /// <summary>
        /// Draws one frequency's curve for plane iPl, clipped to panelRoom. Points of PntsPl[iPl]
        /// up to nP are mapped to pixels, and runs of inside points are collected in pntsSPL and
        /// drawn as polylines. Where the curve leaves or enters the panel, its crossing with the
        /// border (from LineSLineS) is added to the run. bS prepends PntsCr[iPl, nFr] and bL
        /// appends PntsCr[iPl - 1, nFr], each only if it lands inside the panel.
        /// </summary>
        private void DrawSPLline(Graphics gr, Pen pen, bool bS, int iPl, int nP, bool bL, int Ind, int nFr, PointF[][] PntsPl)
        {
            int i, i1;
            float X1, Y1;
            float X2 = 0.0f;
            float Y2 = 0.0f;
            float XE = 0.0f;
            float YE = 0.0f;
            PointF[] Pts;
            // bZero is true while no run is open, nPts counts the points of the open run in
            // pntsSPL, and XE/YE hold the previous mapped point, which starts each border test.
            bool bZero = true;
            int nPts = 0;
            double dX0, dY0;
            // Panel corners: P1 top-left, P2 top-right, P3 bottom-left, P4 bottom-right. So P1-P2
            // is the top edge, P3-P4 the bottom, P1-P3 the left and P2-P4 the right.
            PointF P1 = new PointF(0.0f, 0.0f);
            PointF P2 = new PointF(panelRoom.Width, 0.0f);
            PointF P3 = new PointF(0.0f, panelRoom.Height);
            PointF P4 = new PointF(panelRoom.Width, panelRoom.Height);

            // Adding the Intersection point between planes if necessary: BEGIN
            if (bS)
            {
                // The start crossing is mapped like any other point and opens the run at slot 0;
                // if it falls outside, nothing is stored and nPts stays 0.
                if (nUnits == 1)
                {
                    X1 = (PntsCr[iPl, nFr].X - XGrmin) * Xint;
                    Y1 = panelRoom.Height - (PntsCr[iPl, nFr].Y - YGrmin) * Yint;
                }
                else
                {
                    X1 = (PntsCr[iPl, nFr].X / m2Ft - XGrmin) * Xint;
                    Y1 = panelRoom.Height - (PntsCr[iPl, nFr].Y / m2Ft - YGrmin) * Yint;
                }
                // The inside test includes the border itself, so a point lying exactly on an edge
                // counts as inside.
                if (X1 >= 0.0f && X1 <= panelRoom.Width && Y1 >= 0.0f && Y1 <= panelRoom.Height)
                {
                    if (bZero)
                    {
                        bZero = false;
                        pntsSPL[0] = new PointF(X1, Y1);
                        nPts = 1;
                        XE = X1;
                        YE = Y1;
                    }
                }
            }

            // Adding the Intersection point between planes if necessary: END
            PointF P1A;
            PointF P2A;
            int xj = 0;
            // When a start crossing is present, plane point i would occupy slot i + 1, so the loop
            // guard below adds that offset.
            if (bS) { xj = 1; }

            for (i = 0; i < nP; i++)
            {
                // The loop stops at the end of the plane's point array, or when the next slot
                // would lie past the end of pntsSPL.
                if ((i >= PntsPl[iPl].Length) || ((i + xj) >= pntsSPL.Length)) { break; }
                if (nUnits == 1)
                {
                    X1 = (PntsPl[iPl][i].X - XGrmin) * Xint;
                    Y1 = panelRoom.Height - (PntsPl[iPl][i].Y - YGrmin) * Yint;
                }
                else
                {
                    X1 = (PntsPl[iPl][i].X / m2Ft - XGrmin) * Xint;
                    Y1 = panelRoom.Height - (PntsPl[iPl][i].Y / m2Ft - YGrmin) * Yint;
                }
                if (X1 >= 0.0f && X1 <= panelRoom.Width && Y1 >= 0.0f && Y1 <= panelRoom.Height)
                {
                    // The point is inside and no run is open, so a new run begins here.
                    if (bZero)
                    {
                        bZero = false;
                        // The plane's first point has no previous point to clip against, so it
                        // starts the run alone.
                        if (i == 0)
                        {
                            pntsSPL[0] = new PointF(X1, Y1);
                            nPts = 1;
                        }
                        else
                        {
                            // Entering from outside: the segment from the previous point is tested
                            // only against edges on the side where that point lay, two edges for a
                            // corner region. If no edge is hit, the current point is used as the
                            // entry.
                            P1A = new PointF(XE, YE);
                            P2A = new PointF(X1, Y1);
                            if (XE < 0.0)
                            {
                                if (YE < 0.0)
                                {
                                    // dX0 is scaled by the edge length: a hit 0.25 along the top
                                    // edge of a 600 px wide panel gives X2 = 150, Y2 = 0.
                                    if (LineSLineS(P1, P2, P1A, P2A, out dX0, out dY0))
                                    { X2 = (float)(dX0 * panelRoom.Width); Y2 = 0.0f; }
                                    else if (LineSLineS(P1, P3, P1A, P2A, out dX0, out dY0))
                                    { X2 = 0.0f; Y2 = (float)(dX0 * panelRoom.Height); }
                                    else
                                    { X2 = X1; Y2 = Y1; }
                                }
                                else if (YE > panelRoom.Height)
                                {
                                    if (LineSLineS(P3, P4, P1A, P2A, out dX0, out dY0))
                                    { X2 = (float)(dX0 * panelRoom.Width); Y2 = panelRoom.Height; }
                                    else if (LineSLineS(P1, P3, P1A, P2A, out dX0, out dY0))
                                    { X2 = 0.0f; Y2 = (float)(dX0 * panelRoom.Height); }
                                    else
                                    { X2 = X1; Y2 = Y1; }
                                }
                                else
                                {
                                    if (LineSLineS(P1, P3, P1A, P2A, out dX0, out dY0))
                                    { X2 = 0.0f; Y2 = (float)(dX0 * panelRoom.Height); }
                                    else
                                    { X2 = X1; Y2 = Y1; }
                                }
                            }
                            else if (XE > panelRoom.Width)
                            {
                                if (YE < 0.0f)
                                {
                                    if (LineSLineS(P1, P2, P1A, P2A, out dX0, out dY0))
                                    { X2 = (float)(dX0 * panelRoom.Width); Y2 = 0.0f; }
                                    else if (LineSLineS(P2, P4, P1A, P2A, out dX0, out dY0))
                                    { X2 = panelRoom.Width; Y2 = (float)(dX0 * panelRoom.Height); }
                                    else
                                    { X2 = X1; Y2 = Y1; }
                                }
                                else if (YE > panelRoom.Height)
                                {
                                    if (LineSLineS(P3, P4, P1A, P2A, out dX0, out dY0))
                                    { X2 = (float)(dX0 * panelRoom.Width); Y2 = panelRoom.Height; }
                                    else if (LineSLineS(P2, P4, P1A, P2A, out dX0, out dY0))
                                    { X2 = panelRoom.Width; Y2 = (float)(dX0 * panelRoom.Height); }
                                    else
                                    { X2 = X1; Y2 = Y1; }
                                }
                                else
                                {
                                    if (LineSLineS(P2, P4, P1A, P2A, out dX0, out dY0))
                                    { X2 = panelRoom.Width; Y2 = (float)(dX0 * panelRoom.Height); }
                                    else
                                    { X2 = X1; Y2 = Y1; }
                                }
                            }
                            else if (YE < 0.0f)
                            {
                                if (LineSLineS(P1, P2, P1A, P2A, out dX0, out dY0))
                                { X2 = (float)(dX0 * panelRoom.Width); Y2 = 0.0f; }
                                else
                                { X2 = X1; Y2 = Y1; }
                            }
                            else if (YE > panelRoom.Height)
                            {
                                if (LineSLineS(P3, P4, P1A, P2A, out dX0, out dY0))
                                { X2 = (float)(dX0 * panelRoom.Width); Y2 = panelRoom.Height; }
                                else
                                { X2 = X1; Y2 = Y1; }
                            }
                            // The new run holds the border entry in slot 0 and the current point
                            // in slot 1, overwriting whatever an earlier closed run left there.
                            pntsSPL[0] = new PointF(X2, Y2);
                            pntsSPL[1] = new PointF(X1, Y1);
                            nPts = 2;
                        }
                    }
                    else
                    {
                        // Inside with a run already open: the point is simply appended.
                        pntsSPL[nPts] = new PointF(X1, Y1);
                        nPts++;
                    }
                }
                else
                {
                    // The plane starts outside with nothing collected, so there is no segment yet;
                    // the point is only remembered as the previous point.
                    if (i == 0 && nPts == 0) { XE = X1; YE = Y1; continue; }

                    P1A = new PointF(XE, YE);
                    P2A = new PointF(X1, Y1);
                    // Leaving the panel closes the run. The exit is sought on the bottom, top,
                    // left and right edges in that order, falling back to the current point, and
                    // the run is drawn at once.
                    if (!bZero)
                    {
                        bZero = true;
                        if (LineSLineS(P3, P4, P1A, P2A, out dX0, out dY0))
                        { X2 = (float)(dX0 * panelRoom.Width); Y2 = panelRoom.Height; }
                        else if (LineSLineS(P1, P2, P1A, P2A, out dX0, out dY0))
                        { X2 = (float)(dX0 * panelRoom.Width); Y2 = 0.0f; }
                        else if (LineSLineS(P1, P3, P1A, P2A, out dX0, out dY0))
                        { X2 = 0.0f; Y2 = (float)(dX0 * panelRoom.Height); }
                        else if (LineSLineS(P2, P4, P1A, P2A, out dX0, out dY0))
                        { X2 = panelRoom.Width; Y2 = (float)(dX0 * panelRoom.Height); }
                        else
                        { X2 = X1; Y2 = Y1; }

                        pntsSPL[nPts] = new PointF(X2, Y2);
                        nPts++;

                        // DrawLines draws the whole array, so the run is copied into one of
                        // exactly nPts points. nPts is not reset because the next entry rewrites
                        // from slot 0.
                        Pts = new PointF[nPts];
                        for (i1 = 0; i1 < nPts; i1++)
                        { Pts[i1] = pntsSPL[i1]; }
                        gr.DrawLines(pen, Pts);
                    }
                    else if (LineSLineS(P3, P4, P1A, P2A, out dX0, out dY0))
                    {
                        Pts = new PointF[2];
                        X2 = (float)(dX0 * panelRoom.Width); Y2 = panelRoom.Height;
                        Pts[0] = new PointF(X2, Y2);
                        if (LineSLineS(P1, P3, P1A, P2A, out dX0, out dY0))
                        {
                            X2 = 0.0f; Y2 = (float)(dX0 * panelRoom.Height);
                            Pts[1] = new PointF(X2, Y2);
                            gr.DrawLine(pen, Pts[0], Pts[1]);
                        }
                        else if (LineSLineS(P2, P4, P1A, P2A, out dX0, out dY0))
                        {
                            X2 = panelRoom.Width; Y2 = (float)(dX0 * panelRoom.Height);
                            Pts[1] = new PointF(X2, Y2);
                            gr.DrawLine(pen, Pts[0], Pts[1]);
                        }
                        else if (LineSLineS(P1, P2, P1A, P2A, out dX0, out dY0))
                        {
                            X2 = (float)(dX0 * panelRoom.Width); Y2 = 0.0f;
                            Pts[1] = new PointF(X2, Y2);
                            gr.DrawLine(pen, Pts[0], Pts[1]);
                        }
                    }
                    else if (LineSLineS(P1, P2, P1A, P2A, out dX0, out dY0))
                    {
                        Pts = new PointF[2];
                        X2 = (float)(dX0 * panelRoom.Width); Y2 = 0.0f;
                        Pts[0] = new PointF(X2, Y2);
                        if (LineSLineS(P1, P3, P1A, P2A, out dX0, out dY0))
                        {
                            X2 = 0.0f; Y2 = (float)(dX0 * panelRoom.Height);
                            Pts[1] = new PointF(X2, Y2);
                            gr.DrawLine(pen, Pts[0], Pts[1]);
                        }
                        else if (LineSLineS(P2, P4, P1A, P2A, out dX0, out dY0))
                        {
                            X2 = panelRoom.Width; Y2 = (float)(dX0 * panelRoom.Height);
                            Pts[1] = new PointF(X2, Y2);
                            gr.DrawLine(pen, Pts[0], Pts[1]);
                        }
                    }
                    else if (LineSLineS(P1, P3, P1A, P2A, out dX0, out dY0))
                    {
                        Pts = new PointF[2];
                        X2 = 0.0f; Y2 = (float)(dX0 * panelRoom.Height);
                        Pts[0] = new PointF(X2, Y2);
                        if (LineSLineS(P2, P4, P1A, P2A, out dX0, out dY0))
                        {
                            X2 = panelRoom.Width; Y2 = (float)(dX0 * panelRoom.Height);
                            Pts[1] = new PointF(X2, Y2);
                            gr.DrawLine(pen, Pts[0], Pts[1]);
                        }
                    }
                }
                // Every processed point becomes the previous point for the next segment's border
                // tests.
                XE = X1;
                YE = Y1;
            }
            // The closing crossing with the previous sector is added only while a piece is open.
            if (bL && !bZero)
            {
                // The end crossing comes from the previous plane's row of PntsCr; for plane 3 that
                // is row 2, matching the bCr[2] flag that set bL.
                if (nUnits == 1)
                {
                    X1 = (PntsCr[iPl - 1, nFr].X - XGrmin) * Xint;
                    Y1 = panelRoom.Height - (PntsCr[iPl - 1, nFr].Y - YGrmin) * Yint;
                }
                else
                {
                    X1 = (PntsCr[iPl - 1, nFr].X / m2Ft - XGrmin) * Xint;
                    Y1 = panelRoom.Height - (PntsCr[iPl - 1, nFr].Y / m2Ft - YGrmin) * Yint;
                }

                // The end crossing is added only if it lies inside the panel; otherwise the run
                // ends at its last plane point.
                if (X1 >= 0.0f && X1 <= panelRoom.Width && Y1 >= 0.0f && Y1 <= panelRoom.Height)
                {
                    pntsSPL[nPts] = new PointF(X1, Y1);
                    nPts++;
                }
            }
            // A run still open after the last point is drawn here; runs that closed on leaving the
            // panel were already drawn in the loop.
            if (!bZero)
            {
                Pts = new PointF[nPts];
                for (i1 = 0; i1 < nPts; i1++)
                { Pts[i1] = pntsSPL[i1]; }
                gr.DrawLines(pen, Pts);
            }
        }
        /// <summary>
        /// For each checked speaker, DrawRays draws the aiming ray at angle SA1, then two
        /// coverage-edge rays. The lower ray is at SA1 minus Disper and the upper ray at SA1 plus
        /// BDisper, both in degrees. The offsets depend on the cabinet type and on the chbBN checkbox.
        /// </summary>
        private void DrawRays(Graphics gr)
        {
            // D1 keeps the aiming angle in degrees and D02 the same angle in radians; D2 and S1R2
            // are reused for both edge rays.
            float SA1, D1, S1R;
            float D2, Disper;
            float D02, BDisper;
            float S1R2;
            for (int i = 0; i < 3; i++)
            {
                // A speaker index is handled only if its checkbox is checked, so any combination
                // of the three speakers may draw.
                if (i == 0 && !chbSp1.Checked) { continue; }
                if (i == 1 && !chbSp2.Checked) { continue; }
                if (i == 2 && !chbSp3.Checked) { continue; }
                int nBoxSel;
                if (i == 0)
                {
                    // nBoxSel1 is one-based; subtracting 1 gives the index into SA_Arr1, Box_type1
                    // and chbBN_Arr1.
                    nBoxSel = nBoxSel1 - 1;
                    SA1 = SA_Arr1[nBoxSel];
                }
                else if (i == 1)
                {
                    nBoxSel = nBoxSel2 - 1;
                    SA1 = SA_Arr2[nBoxSel];
                }
                else
                {
                    nBoxSel = nBoxSel3 - 1;
                    SA1 = SA_Arr3[nBoxSel];
                }
                D1 = SA1;
                // The degree value is converted with DegRad. D02 carries this aiming angle into
                // every DrawRay call for the speaker, including both edge rays.
                S1R = SA1 * DegRad;
                D02 = S1R;
                // The last argument is 1 for the aiming ray and 2 for the edge rays.
                DrawRay(gr, i, D02, SA1, S1R, 1);
                if (i == 0)
                {
                    // For CBT70JE only the aiming ray is drawn, because the loop moves on before
                    // any offsets are chosen.
                    if (Box_type1[nBoxSel] == BoxTypes.CBT70JE) { continue; }
                    // Offsets (below/above the aim) by type: CBT50HJ 10/10; CBT100LA 12.5/12.5
                    // when checked, else 22.5/22.5; CBT200LA_SYM 7.5/7.5 or 15/15; CBT200LA_PGC
                    // 7.5/15; any other type 7.5/17.5 when checked, else 17.5/27.5.
                    if (Box_type1[nBoxSel] == BoxTypes.CBT50HJ)
                    {
                        Disper = 10.0f; BDisper = 10.0f;
                    }
                    else if (Box_type1[nBoxSel] == BoxTypes.CBT100LA)
                    {
                        // The checkbox is read per cabinet index, so each cabinet in the list
                        // keeps its own setting.
                        if (chbBN_Arr1[nBoxSel].Checked)
                        { Disper = 12.5f; BDisper = 12.5f; }
                        else
                        { Disper = 22.5f; BDisper = 22.5f; }
                    }
                    else if (Box_type1[nBoxSel] == BoxTypes.CBT200LA_SYM)
                    {
                        if (chbBN_Arr1[nBoxSel].Checked)
                        { Disper = 7.5f; BDisper = 7.5f; }
                        else
                        { Disper = 15.0f; BDisper = 15.0f; }
                    }
                    else if (Box_type1[nBoxSel] == BoxTypes.CBT200LA_PGC)
                    {
                        Disper = 7.5f; BDisper = 15.0f;
                    }
                    else if (Box_type1[nBoxSel] == BoxTypes.CBT70JE)
                    {
                        Disper = 15.0f; BDisper = 15.0f;
                    }
                    else if (chbBN_Arr1[nBoxSel].Checked)
                    { Disper = 7.5f; BDisper = 17.5f; }
                    else
                    { Disper = 17.5f; BDisper = 27.5f; }
                }
                else if (i == 1)
                {
                    // Same offset table as speaker 1, read from Box_type2 and chbBN_Arr2.
                    if (Box_type2[nBoxSel] == BoxTypes.CBT70JE) { continue; }
                    if (Box_type2[nBoxSel] == BoxTypes.CBT50HJ)
                    {
                        Disper = 10.0f; BDisper = 10.0f;
                    }
                    else if (Box_type2[nBoxSel] == BoxTypes.CBT100LA)
                    {
                        if (chbBN_Arr2[nBoxSel].Checked)
                        { Disper = 12.5f; BDisper = 12.5f; }
                        else
                        { Disper = 22.5f; BDisper = 22.5f; }
                    }
                    else if (Box_type2[nBoxSel] == BoxTypes.CBT200LA_SYM)
                    {
                        if (chbBN_Arr2[nBoxSel].Checked)
                        { Disper = 7.5f; BDisper = 7.5f; }
                        else
                        { Disper = 15.0f; BDisper = 15.0f; }
                    }
                    else if (Box_type2[nBoxSel] == BoxTypes.CBT200LA_PGC)
                    {
                        Disper = 7.5f; BDisper = 15.0f;
                    }
                    else if (Box_type2[nBoxSel] == BoxTypes.CBT70JE)
                    {
                        Disper = 15.0f; BDisper = 15.0f;
                    }
                    else if (chbBN_Arr2[nBoxSel].Checked)
                    { Disper = 7.5f; BDisper = 17.5f; }
                    else
                    { Disper = 17.5f; BDisper = 27.5f; }
                }
                else
                {
                    // Same offset table for speaker 3, read from Box_type3 and chbBN_Arr3.
                    if (Box_type3[nBoxSel] == BoxTypes.CBT70JE) { continue; }
                    if (Box_type3[nBoxSel] == BoxTypes.CBT50HJ)
                    {
                        Disper = 10.0f; BDisper = 10.0f;
                    }
                    else if (Box_type3[nBoxSel] == BoxTypes.CBT100LA)
                    {
                        if (chbBN_Arr3[nBoxSel].Checked)
                        { Disper = 12.5f; BDisper = 12.5f; }
                        else
                        { Disper = 22.5f; BDisper = 22.5f; }
                    }
                    else if (Box_type3[nBoxSel] == BoxTypes.CBT200LA_SYM)
                    {
                        if (chbBN_Arr3[nBoxSel].Checked)
                        { Disper = 7.5f; BDisper = 7.5f; }
                        else
                        { Disper = 15.0f; BDisper = 15.0f; }
                    }
                    else if (Box_type3[nBoxSel] == BoxTypes.CBT200LA_PGC)
                    {
                        Disper = 7.5f; BDisper = 15.0f;
                    }
                    else if (Box_type3[nBoxSel] == BoxTypes.CBT70JE)
                    {
                        Disper = 15.0f; BDisper = 15.0f;
                    }
                    else if (chbBN_Arr3[nBoxSel].Checked)
                    { Disper = 7.5f; BDisper = 17.5f; }
                    else
                    { Disper = 17.5f; BDisper = 27.5f; }
                }
                // Lower edge: with SA1 = -5 and an unchecked cabinet of an unlisted type, D2 = -5
                // - 17.5 = -22.5 degrees.
                D2 = D1 - Disper;
                S1R2 = D2 * DegRad;
                DrawRay(gr, i, D02, D2, S1R2, 2);

                // Upper edge: in the same case D2 = -5 + 27.5 = 22.5. The two edges sit unevenly
                // about the aim whenever Disper and BDisper differ.
                D2 = D1 + BDisper;
                S1R2 = D2 * DegRad;
                DrawRay(gr, i, D02, D2, S1R2, 2);
            }
        }
    }
}
