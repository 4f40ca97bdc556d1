/*
 * Draws rays and a background grid on panelRoom and prepares a four-point level calculation.
 * DrawRay rotates an offset point (CalcPoint[N]) by AngRad0 around one of several origins and
 * casts a ray from it along AngRad. The ray stops at the nearest enabled PlaneCoords segment, or
 * failing that at an edge of the rectangle XGrmin..XGrmin+RW by YGrmin..YGrmin+RH, and is mapped
 * to pixels with Y flipped. DrawGrid uses the same pixel mapping, with a bottom-left origin.
 * GetSPL4 lays out four points along a line and passes them, with zeroed outputs, to GetCompFR4.
 * CalcSPL1 copies the frequency controls into fields and starts bgWorkerSPL, or asks a running
 * worker to cancel and sets restartWorkerSPL.
 */
namespace GARVITIA
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public partial class CBT : Form
    {
        /// <summary>
        /// N picks the offset point and origin (0, 1, or anything else for the third). Ang is only
        /// compared against ±90 to choose walls, while AngRad sets the ray's direction. With nType
        /// 1 the endpoints are also kept in pRst[N]/pRend[N], and only ray nRayNum is drawn solid.
        /// </summary>
        private void DrawRay(Graphics gr, int N, float AngRad0, float Ang, float AngRad, int nType)
        {
            double dE, dM;
            float fX = 0f, fY = 0f, X, Y;
            var pen = new Pen(Color.Black);
            try
            {
                // dE and dM give a clockwise rotation by AngRad0 in a Y-up frame. For example,
                // AngRad0 = π/2 turns the offset (1,0) into (0,-1): X = 1·0 + 0·1 = 0, Y = -1·1 +
                // 0·0 = -1.
                dE = Math.Sin(AngRad0);
                dM = Math.Cos(AngRad0);

                pen.Width = 0.7f;
                // && binds tighter than ||, so each box flag only applies to its own N. When that
                // flag is set, the point is placed around mXb/mYb instead of the Sp origins.
                if (bBoxes1 && N == 0 || bBoxes2 && N == 1 || bBoxes3 && N == 2)
                {
                    // With nUnits 1, only the offset is scaled by m2Ft before rotation. Otherwise
                    // the raw offset is rotated and the whole sum, including mXb/mYb, is scaled.
                    // Either way the start point ends up in m2Ft-scaled units.
                    if (nUnits == 1)
                    {
                        fX = CalcPoint[N].X * m2Ft;
                        fY = CalcPoint[N].Y * m2Ft;
                        X = mXb + (float)(fX * dM + fY * dE);
                        Y = mYb + (float)(-fX * dE + fY * dM);
                    }
                    else
                    {
                        fX = CalcPoint[N].X;
                        fY = CalcPoint[N].Y;
                        X = (mXb + (float)(fX * dM + fY * dE)) * m2Ft;
                        Y = (mYb + (float)(-fX * dE + fY * dM)) * m2Ft;
                    }
                }
                else
                {
                    // Outside box mode the offset is always scaled by m2Ft and then added to the
                    // per-ray origin. Any N other than 0 or 1 uses Sp3X/Sp3Y.
                    fX = CalcPoint[N].X * m2Ft;
                    fY = CalcPoint[N].Y * m2Ft;
                    if (N == 0)
                    {
                        X = Sp1X + (float)(fX * dM + fY * dE);
                        Y = Sp1Y + (float)(-fX * dE + fY * dM);
                    }
                    else if (N == 1)
                    {
                        X = Sp2X + (float)(fX * dM + fY * dE);
                        Y = Sp2Y + (float)(-fX * dE + fY * dM);
                    }
                    else
                    {
                        X = Sp3X + (float)(fX * dM + fY * dE);
                        Y = Sp3Y + (float)(-fX * dE + fY * dM);
                    }
                }
                PointF ptStart;
                PointF ptDir;
                double tParam;
                float[] fDist;
                bool[] bHit;
                PointF ptA = new PointF();
                PointF ptB = new PointF();
                PointF ptFrom;
                PointF ptTo;
                PointF[] ptHits = new PointF[4];
                fDist = new float[4];
                bHit = new bool[4];
                bool bAnyHit = false;
                ptStart = new PointF(X, Y);
                // ptDir is a second point 10 units along the ray, used only to give LineSLineS a
                // direction. Y is subtracted, so AngRad = π/2 gives (X, Y - 10), which appears
                // higher on screen because the panel mapping flips Y.
                ptDir = new PointF(ptStart.X + (float)(10.0 * Math.Cos(AngRad)), ptStart.Y - (float)(10.0 * Math.Sin(AngRad)));
                pen.DashStyle = DashStyle.Dash;
                // The selected ray (N == nRayNum) is solid and the other type-1 rays use a short
                // 5/3 dash. All other ray types use a longer 10/6 dash.
                if (nType == 1)
                {
                    if (N == nRayNum)
                    {
                        pen.DashStyle = DashStyle.Solid;
                    }
                    else
                    {
                        pen.DashPattern = new float[] { 5f, 3f };
                    }
                }
                else
                {
                    pen.DashPattern = new float[] { 10f, 6f };
                }
                bAnyHit = false;
                ptFrom = new PointF();
                ptTo = new PointF();
                // Plane segments are only tested when bRaysSh is set. If it is clear, bAnyHit
                // stays false and the ray falls through to the rectangle walls.
                if (bRaysSh)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (bDrawPL[i])
                        {
                            // Row i of PlaneCoords holds x1, x2, y1, y2 in that order, so columns
                            // 0 and 2 form the first endpoint and columns 1 and 3 the second.
                            ptA.X = PlaneCoords[i, 0];
                            ptA.Y = PlaneCoords[i, 2];
                            ptB.X = PlaneCoords[i, 1];
                            ptB.Y = PlaneCoords[i, 3];
                            tParam = 0.0;
                            // tParam is the position along the plane segment A→B, so the hit point
                            // is A + t·(B − A). For example, A = (0,0), B = (4,0) and t = 0.25
                            // gives (1,0).
                            if (LineSLineS(ptA, ptB, ptStart, ptDir, out tParam))
                            {
                                ptHits[i].X = (float)(ptA.X + (tParam * (ptB.X - ptA.X)));
                                ptHits[i].Y = (float)(ptA.Y + (tParam * (ptB.Y - ptA.Y)));
                                // The distance from the ray start to each hit is kept so that the
                                // closest plane, not the first one tested, ends the ray.
                                fDist[i] = Distance(ptStart.X, ptStart.Y, ptHits[i].X, ptHits[i].Y);
                                bHit[i] = true;
                                bAnyHit = true;
                            }
                            else
                            {
                                bHit[i] = false;
                            }
                        }
                    }
                }
                else
                {
                    bAnyHit = false;
                }
                // The loop keeps the smallest distance among enabled planes that were hit.
                // Starting MM at 10000 means a hit only replaces index 0 if it is closer than
                // that.
                float MM = 10000f;
                int nNearest = 0;
                if (bAnyHit)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (bDrawPL[i] && bHit[i] && MM > fDist[i])
                        {
                            MM = fDist[i];
                            nNearest = i;
                        }
                    }
                    // For nType 1 the endpoints are stored in pRst/pRend before drawing, in the
                    // same units as XGrmin.
                    if (nType == 1)
                    {
                        if (nUnits == 1)
                        {
                            pRst[N] = ptStart;
                            pRend[N] = ptHits[nNearest];
                        }
                        else
                        {
                            // The computation ran in m2Ft-scaled units, so dividing by m2Ft brings
                            // both points back to the grid's units before pixel mapping.
                            pRst[N] = new PointF(ptStart.X / m2Ft, ptStart.Y / m2Ft);
                            pRend[N] = new PointF(ptHits[nNearest].X / m2Ft, ptHits[nNearest].Y / m2Ft);
                        }
                        // Pixel x = (x - XGrmin)·Xint and pixel y = Height - (y - YGrmin)·Yint,
                        // which puts world Y up. With XGrmin = YGrmin = 0, Xint = Yint = 20 and
                        // Height = 400, the point (3,3) maps to (60,340).
                        gr.DrawLine(pen, (pRst[N].X - XGrmin) * Xint, panelRoom.Height - ((pRst[N].Y - YGrmin) * Yint), (pRend[N].X - XGrmin) * Xint, panelRoom.Height - ((pRend[N].Y - YGrmin) * Yint));
                    }
                    else
                    {
                        if (nUnits == 1)
                        {
                            ptFrom = ptStart;
                            ptTo = ptHits[nNearest];
                        }
                        else
                        {
                            ptFrom = new PointF(ptStart.X / m2Ft, ptStart.Y / m2Ft);
                            ptTo = new PointF(ptHits[nNearest].X / m2Ft, ptHits[nNearest].Y / m2Ft);
                        }
                        gr.DrawLine(pen, (ptFrom.X - XGrmin) * Xint, panelRoom.Height - ((ptFrom.Y - YGrmin) * Yint), (ptTo.X - XGrmin) * Xint, panelRoom.Height - ((ptTo.Y - YGrmin) * Yint));
                    }
                }
                else
                {
                    // When no plane is hit, the ray is clipped to the rectangle's edges instead.
                    // Which edges are tried depends on Ang, and every successful branch returns
                    // after drawing.
                    PointF ptRayStart;
                    PointF ptHit;
                    // For Ang from -90 to 90 the right edge x = XGrmin + RW is tried first. Its
                    // endpoints are scaled by m2Ft when nUnits is not 1, to match the start point.
                    if ((Ang >= -90f) && (Ang <= 90f))
                    {
                        if (nUnits == 1)
                        {
                            ptA.X = XGrmin + RW;
                            ptA.Y = YGrmin;
                            ptB.Y = YGrmin + RH;
                        }
                        else
                        {
                            ptA.X = (XGrmin + RW) * m2Ft;
                            ptA.Y = YGrmin * m2Ft;
                            ptB.Y = (YGrmin + RH) * m2Ft;
                        }
                        // Setting ptB.X equal to ptA.X makes the edge vertical, running from the
                        // bottom to the top of the rectangle.
                        ptB.X = ptA.X;
                        if (LineSLineS(ptA, ptB, ptStart, ptDir, out tParam))
                        {
                            ptHit = new PointF();
                            ptHit.X = (float)(ptA.X + (tParam * (ptB.X - ptA.X)));
                            ptHit.Y = (float)(ptA.Y + (tParam * (ptB.Y - ptA.Y)));
                            if (nType == 1)
                            {
                                if (nUnits == 1)
                                {
                                    pRst[N] = ptStart;
                                    pRend[N] = ptHit;
                                }
                                else
                                {
                                    pRst[N] = new PointF(ptStart.X / m2Ft, ptStart.Y / m2Ft);
                                    pRend[N] = new PointF(ptHit.X / m2Ft, ptHit.Y / m2Ft);
                                }
                                gr.DrawLine(pen, (pRst[N].X - XGrmin) * Xint, panelRoom.Height - ((pRst[N].Y - YGrmin) * Yint), (pRend[N].X - XGrmin) * Xint, panelRoom.Height - ((pRend[N].Y - YGrmin) * Yint));
                                // Returning here keeps the horizontal-edge test from also drawing
                                // the same ray.
                                return;
                            }
                            if (nUnits == 1)
                            {
                                ptRayStart = ptStart;
                            }
                            else
                            {
                                ptRayStart = new PointF(ptStart.X / m2Ft, ptStart.Y / m2Ft);
                                ptHit = new PointF(ptHit.X / m2Ft, ptHit.Y / m2Ft);
                            }
                            gr.DrawLine(pen, (ptRayStart.X - XGrmin) * Xint, panelRoom.Height - ((ptRayStart.Y - YGrmin) * Yint), (ptHit.X - XGrmin) * Xint, panelRoom.Height - ((ptHit.Y - YGrmin) * Yint));
                            return;
                        }
                        // If the right edge is missed, one horizontal edge is tried: the bottom
                        // (YGrmin) when Ang is from 0 to 90, otherwise the top (YGrmin + RH).
                        if (nUnits == 1)
                        {
                            ptA.X = XGrmin;
                            ptB.X = XGrmin + RW;
                            if ((Ang >= 0f) && (Ang <= 90f))
                            {
                                ptA.Y = YGrmin;
                            }
                            else
                            {
                                ptA.Y = YGrmin + RH;
                            }
                        }
                        else
                        {
                            ptA.X = XGrmin * m2Ft;
                            ptB.X = (XGrmin + RW) * m2Ft;
                            if ((Ang >= 0f) && (Ang <= 90f))
                            {
                                ptA.Y = YGrmin * m2Ft;
                            }
                            else
                            {
                                ptA.Y = (YGrmin + RH) * m2Ft;
                            }
                        }
                        ptB.Y = ptA.Y;
                        if (LineSLineS(ptA, ptB, ptStart, ptDir, out tParam))
                        {
                            ptHit = new PointF();
                            ptHit.X = (float)(ptA.X + (tParam * (ptB.X - ptA.X)));
                            ptHit.Y = (float)(ptA.Y + (tParam * (ptB.Y - ptA.Y)));
                            if (nType == 1)
                            {
                                if (nUnits == 1)
                                {
                                    pRst[N] = ptStart;
                                    pRend[N] = ptHit;
                                }
                                else
                                {
                                    pRst[N] = new PointF(ptStart.X / m2Ft, ptStart.Y / m2Ft);
                                    pRend[N] = new PointF(ptHit.X / m2Ft, ptHit.Y / m2Ft);
                                }
                                gr.DrawLine(pen, (pRst[N].X - XGrmin) * Xint, panelRoom.Height - ((pRst[N].Y - YGrmin) * Yint), (pRend[N].X - XGrmin) * Xint, panelRoom.Height - ((pRend[N].Y - YGrmin) * Yint));
                                return;
                            }
                            if (nUnits == 1)
                            {
                                ptRayStart = ptStart;
                            }
                            else
                            {
                                ptRayStart = new PointF(ptStart.X / m2Ft, ptStart.Y / m2Ft);
                                ptHit = new PointF(ptHit.X / m2Ft, ptHit.Y / m2Ft);
                            }
                            gr.DrawLine(pen, (ptRayStart.X - XGrmin) * Xint, panelRoom.Height - ((ptRayStart.Y - YGrmin) * Yint), (ptHit.X - XGrmin) * Xint, panelRoom.Height - ((ptHit.Y - YGrmin) * Yint));
                        }
                        // This return covers both a hit and a miss on the horizontal edge, so the
                        // Ang > 90 branch below never runs for angles from -90 to 90.
                        return;
                    }
                    // For Ang above 90 the bottom edge is tried first, then the left edge x =
                    // XGrmin. Ang below -90 matches neither branch and draws nothing.
                    if (Ang > 90f)
                    {
                        if (nUnits == 1)
                        {
                            ptA.X = XGrmin;
                            ptA.Y = YGrmin;
                            ptB.X = XGrmin + RW;
                        }
                        else
                        {
                            ptA.X = XGrmin * m2Ft;
                            ptA.Y = YGrmin * m2Ft;
                            ptB.X = (XGrmin + RW) * m2Ft;
                        }
                        ptB.Y = ptA.Y;
                        if (LineSLineS(ptA, ptB, ptStart, ptDir, out tParam))
                        {
                            ptHit = new PointF();
                            ptHit.X = (float)(ptA.X + (tParam * (ptB.X - ptA.X)));
                            ptHit.Y = (float)(ptA.Y + (tParam * (ptB.Y - ptA.Y)));
                            if (nType == 1)
                            {
                                if (nUnits == 1)
                                {
                                    pRst[N] = ptStart;
                                    pRend[N] = ptHit;
                                }
                                else
                                {
                                    pRst[N] = new PointF(ptStart.X / m2Ft, ptStart.Y / m2Ft);
                                    pRend[N] = new PointF(ptHit.X / m2Ft, ptHit.Y / m2Ft);
                                }
                                gr.DrawLine(pen, (pRst[N].X - XGrmin) * Xint, panelRoom.Height - ((pRst[N].Y - YGrmin) * Yint), (pRend[N].X - XGrmin) * Xint, panelRoom.Height - ((pRend[N].Y - YGrmin) * Yint));
                                return;
                            }
                            if (nUnits == 1)
                            {
                                ptRayStart = ptStart;
                            }
                            else
                            {
                                ptRayStart = new PointF(ptStart.X / m2Ft, ptStart.Y / m2Ft);
                                ptHit = new PointF(ptHit.X / m2Ft, ptHit.Y / m2Ft);
                            }
                            gr.DrawLine(pen, (ptRayStart.X - XGrmin) * Xint, panelRoom.Height - ((ptRayStart.Y - YGrmin) * Yint), (ptHit.X - XGrmin) * Xint, panelRoom.Height - ((ptHit.Y - YGrmin) * Yint));
                            return;
                        }
                        if (nUnits == 1)
                        {
                            ptA.X = XGrmin;
                            ptA.Y = YGrmin;
                            ptB.Y = YGrmin + RH;
                        }
                        else
                        {
                            ptA.X = XGrmin * m2Ft;
                            ptA.Y = YGrmin * m2Ft;
                            ptB.Y = (YGrmin + RH) * m2Ft;
                        }
                        ptB.X = ptA.X;
                        if (LineSLineS(ptA, ptB, ptStart, ptDir, out tParam))
                        {
                            ptHit = new PointF();
                            ptHit.X = (float)(ptA.X + (tParam * (ptB.X - ptA.X)));
                            ptHit.Y = (float)(ptA.Y + (tParam * (ptB.Y - ptA.Y)));
                            if (nType == 1)
                            {
                                if (nUnits == 1)
                                {
                                    pRst[N] = ptStart;
                                    pRend[N] = ptHit;
                                }
                                else
                                {
                                    pRst[N] = new PointF(ptStart.X / m2Ft, ptStart.Y / m2Ft);
                                    pRend[N] = new PointF(ptHit.X / m2Ft, ptHit.Y / m2Ft);
                                }
                                gr.DrawLine(pen, (pRst[N].X - XGrmin) * Xint, panelRoom.Height - ((pRst[N].Y - YGrmin) * Yint), (pRend[N].X - XGrmin) * Xint, panelRoom.Height - ((pRend[N].Y - YGrmin) * Yint));
                                return;
                            }
                            if (nUnits == 1)
                            {
                                ptRayStart = ptStart;
                            }
                            else
                            {
                                ptRayStart = new PointF(ptStart.X / m2Ft, ptStart.Y / m2Ft);
                                ptHit = new PointF(ptHit.X / m2Ft, ptHit.Y / m2Ft);
                            }
                            gr.DrawLine(pen, (ptRayStart.X - XGrmin) * Xint, panelRoom.Height - ((ptRayStart.Y - YGrmin) * Yint), (ptHit.X - XGrmin) * Xint, panelRoom.Height - ((ptHit.Y - YGrmin) * Yint));
                        }
                    }
                }
            }
            finally
            {
                // The pen is disposed in finally because any of the early returns above, or an
                // exception, would otherwise skip disposal.
                if (pen != null)
                {
                    pen.Dispose();
                }
            }
        }

        /// <summary>
        /// Lines are spaced nYst·Yint pixels vertically and nXst·Xint pixels horizontally, counted
        /// from the panel's bottom-left corner so they line up with the pixel mapping DrawRay uses.
        /// </summary>
        private void DrawGrid(Graphics gr, float RW, float RH)
        {
            int i;
            float X, Y;
            var pen = new Pen(Color.FromArgb(panRoomGridR, panRoomGridG, panRoomGridB));
            try
            {
                X = panelRoom.Width;
                // Rows start at the bottom edge and move upward until Y goes negative, so each
                // step must be positive for the loop to end. For example, Height 400, nYst 1 and
                // Yint 50 gives rows at 400, 350, …, 0, which is nine lines.
                for (i = 0; ; i++)
                {
                    Y = panelRoom.Height - (nYst * i * Yint);
                    if (Y < 0) break;
                    gr.DrawLine(pen, 0, Y, X, Y);
                }

                Y = panelRoom.Height;
                // Columns start at x = 0 and stop once X exceeds the panel width, so a column
                // falling exactly on the width is still drawn.
                for (i = 0; ; i++)
                {
                    X = nXst * i * Xint;
                    if (X > panelRoom.Width) break;
                    gr.DrawLine(pen, X, 0, X, Y);
                }
            }
            finally
            {
                if (pen != null)
                {
                    pen.Dispose();
                }
            }
        }

        /// <summary>
        /// Four points are spaced Ri apart along the direction given by C1 and C2, starting R
        /// beyond pnt[0]. Element 0 of each fXs array is set to zero, X is stored negated in
        /// element 1, and Y goes in element 2.
        /// </summary>
        private void GetSPL4(float R, double C1, double C2, PointF[] pnt, float Ri, float[] LevSPL, int iFr)
        {
            float fRidC1 = (float)(Ri * C1);
            float fRidC2 = (float)(Ri * C2);

            fXs1[0] = 0;
            // The first point is pnt[0] moved R along the direction, with X negated. For example,
            // pnt[0] = (2,1), R = 1, C1 = 1, C2 = 0 gives fXs1 = (0, -3, 1).
            fXs1[1] = -(pnt[0].X + (float)(R * C1));
            fXs1[2] = pnt[0].Y + (float)(R * C2);

            fXs2[0] = 0;
            // Each later point steps by (-Ri·C1, +Ri·C2) from the one before. Continuing the
            // example with Ri = 0.5 gives X values of -3.5, -4 and -4.5, with Y staying at 1.
            fXs2[1] = fXs1[1] - fRidC1;
            fXs2[2] = fXs1[2] + fRidC2;

            fXs3[0] = 0;
            fXs3[1] = fXs2[1] - fRidC1;
            fXs3[2] = fXs2[2] + fRidC2;

            fXs4[0] = 0;
            fXs4[1] = fXs3[1] - fRidC1;
            fXs4[2] = fXs3[2] + fRidC2;

            // The four positions are handed over before the outputs are zeroed and GetCompFR4
            // runs.
            Set4SeatPosition(fXs1, fXs2, fXs3, fXs4);

            // LevSPL, Pha[iFr] and ArrTime are cleared so that GetCompFR4 starts from zero for
            // this frequency index.
            LevSPL[0] = 0;
            LevSPL[1] = 0;
            LevSPL[2] = 0;
            LevSPL[3] = 0;
            Pha[iFr] = 0;
            ArrTime[0] = 0;
            ArrTime[1] = 0;
            ArrTime[2] = 0;
            ArrTime[3] = 0;

            SetFreqs(iFr);

            // SetFreqs(iFr) is called first, then GetCompFR4 is given the cleared LevSPL, Pha and
            // ArrTime arrays for index iFr.
            GetCompFR4(1, iFr, LevSPL, Pha, ArrTime, 1);
        }

        /// <summary>
        /// bDataSPL is cleared at the start of every call, whether or not a worker run begins.
        /// </summary>
        private void CalcSPL1()
        {
            bDataSPL = false;
            // RunWorkerAsync throws when the worker is already busy. So a running job is asked to
            // cancel, restartWorkerSPL is set, and the method returns without starting a new run.
            if (bgWorkerSPL.IsBusy)
            {
                restartWorkerSPL = true;
                bgWorkerSPL.CancelAsync();
                return;
            }

            // The checkbox and combo box values are copied into fields here on the UI thread,
            // before the worker starts, because the worker's DoWork handler runs on a thread-pool
            // thread.
            bFreq1 = chbFreq1.Checked;
            bFreq2 = chbFreq2.Checked;
            bFreq3 = chbFreq3.Checked;
            bFreq4 = chbFreq4.Checked;
            nFreqInd1 = cbFreq1.SelectedIndex;
            nFreqInd2 = cbFreq2.SelectedIndex;
            nFreqInd3 = cbFreq3.SelectedIndex;
            nFreqInd4 = cbFreq4.SelectedIndex;

            bgWorkerSPL.RunWorkerAsync();
        }
    }
}
