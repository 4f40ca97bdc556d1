/*
 * Computes isoline radii for a coverage map and paints the OpenGL plan view of planes, markers,
 * speaker boxes, isolines and the level map, with optional export to the clipboard or to a print
 * bitmap. CalcCoverGL polls the background worker: it finds the peak level over the drawn planes,
 * then for each angle from nGrSt to nGrEnd searches outward for the radius where the level falls
 * to the isoline level, storing results in R2 and, after smoothing, in R2sm. GLwin_Draw reads
 * those smoothed radii through DrawIsoGL and sets bDrawPL, which the next CalcCoverGL uses to
 * choose its planes. GetFillColor3 maps a level to a legend colour for the exported legend bar,
 * while DrawFreq, DrawMnumber and the two circle helpers draw labels and markers in world units.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;


namespace GARVITIA
{
    public partial class CBT : Form
    {
        /// <summary>
        /// Returns true after filling R2[*, Ind] and the smoothed R2sm for isoline Ind. Returns
        /// false when BoxAngles is null or the worker is cancelled, and in that case
        /// bCalcIsoGL[Ind] is not set. It checks bgWorker.CancellationPending between steps and
        /// reports progress in 5% steps.
        /// </summary>
        private bool CalcCoverGL(int Ind)
        {
            if (BoxAngles == null) { return false; }
            SetSpData(SpData.IPValue);
            SetRoom();
            // The three offset vectors are zeroed before CalcCoords and passed to SetSpPositions3,
            // so no offset from an earlier call carries over.
            fX1[0] = 0; fX1[1] = 0; fX1[2] = 0;
            fX2[0] = 0; fX2[1] = 0; fX2[2] = 0;
            fX3[0] = 0; fX3[1] = 0; fX3[2] = 0;
            CalcCoords();
            SetSpPositions3(fX1, fX2, fX3);
            fXs[0] = 0;
            // MaxSPL for the current band iFr0 is rebuilt from 0 as the maximum over the 100
            // samples of each plane that bDrawPL marks. GLwin_Draw sets bDrawPL from non-zero
            // PlaneCoords. If no plane is marked, the peak stays 0.
            MaxSPL[iFr0] = 0;
            for (int m = 0; m < 4; m++)
            {
                if (bgWorker.CancellationPending == true) { return false; }
                if (bDrawPL[m])
                {
                    CalcPlaneSPL(m, iFr0);
                    for (int k = 0; k < 100; k++)
                    {
                        if (MaxSPL[iFr0] < SPLpl[k, m, iFr0]) MaxSPL[iFr0] = SPLpl[k, m, iFr0];
                    }
                }
            }
            float Lev = MaxSPL[iFr0];
            // The isoline level is set relative to the peak. The step per index is 3, 2 or 1 for
            // nIsoMode 1, 2 or 3, and any other mode uses the peak itself. Example: peak 100, mode
            // 2 and Ind 2 give Lev 104.
            if (nIsoMode == 1) { Lev = MaxSPL[iFr0] + Ind * 3; }
            else if (nIsoMode == 2) { Lev = MaxSPL[iFr0] + Ind * 2; }
            else if (nIsoMode == 3) { Lev = MaxSPL[iFr0] + Ind; }
            int nX = nGrSt;
            // This is the search direction for the first angle. The angle is negated and cos/sin
            // are divided by m2Ft, and DrawIsoGL negates it the same way when it plots the radius.
            float Alpha = -BoxAngles[nX] * DegRad;
            double Cosa = Math.Cos(Alpha) / m2Ft;
            double Sina = Math.Sin(Alpha) / m2Ft;
            float nStep2;
            // The base step R is RW divided by Fmin, multiplied by m2Ft in unit mode 2. The loops
            // below treat the four Lev4 values filled by each GetSPL4 call as samples spaced by
            // the step argument, here nr, nr+R, nr+2R and nr+3R. That is why the coarse march
            // jumps 4R, one block at a time.
            float R = RW / Fmin;
            if (nUnits == 2) R *= m2Ft;
            float nStep = 4 * R;
            int i;
            float nr = 0;
            // The coarse march goes outward until the last of the four samples is at or below Lev,
            // capped at radius 10000. Afterwards nr is the start of the block that holds the
            // crossing.
            while (nr < 10000)
            {
                if (bgWorker.CancellationPending == true) { return false; }
                GetSPL4(nr, Cosa, Sina, CalcPoint, R, Lev4, iFr0);
                if (Lev4[3] <= Lev)
                {
                    break;
                }
                nr += nStep;
            }
            if (bgWorker.CancellationPending == true) { return false; }
            // When the very first block already crosses, the level may rise before it falls, so
            // counting starts at the index k of the loudest sample instead of 0. Because k starts
            // at 1, a maximum at index 0 is still counted from index 1.
            if (nr == 0)
            {
                int k = 1;
                float X = Lev4[0];
                for (i = 1; i < 4; i++)
                {
                    if (Lev4[i] > X)
                    {
                        X = Lev4[i];
                        k = i;
                    }
                }
                nr = k * R;
                for (i = k; i < 4; i++)
                {
                    if (Lev4[i] <= Lev) break;
                    nr += R;
                }
            }
            else
            {
                for (i = 0; i < 4; i++)
                {
                    if (Lev4[i] <= Lev) break;
                    nr += R;
                }
            }
            // This steps back one sample so nr is the last position still above Lev. A negative
            // value means no sample was above it, and the radius becomes 0.
            nr -= R;
            if (bgWorker.CancellationPending == true) { return false; }
            if (nr < 0) R2[nX, Ind] = 0;
            else
            {
                // Three refinement passes follow, each five times finer (R/5, R/25, R/125). Each
                // pass starts one fine step past nr, advances while samples stay above Lev, then
                // steps back. Example with R = 2 and the crossing at 5.3: the coarse result is 4,
                // the passes give 5.2, 5.28 and 5.296, and 5.296 × 0.99 ≈ 5.243 is stored.
                nStep2 = R / 5;
                nr += nStep2;
                GetSPL4(nr, Cosa, Sina, CalcPoint, nStep2, Lev4, iFr0);
                i = 0;
                for (; i < 4; i++)
                {
                    if (Lev4[i] <= Lev) break;
                    nr += nStep2;
                }
                nr -= nStep2;
                nStep2 /= 5;
                nr += nStep2;
                if (bgWorker.CancellationPending == true) { return false; }
                GetSPL4(nr, Cosa, Sina, CalcPoint, nStep2, Lev4, iFr0);
                i = 0;
                for (; i < 4; i++)
                {
                    if (Lev4[i] <= Lev) break;
                    nr += nStep2;
                }
                nr -= nStep2;
                nStep2 /= 5;
                nr += nStep2;
                if (bgWorker.CancellationPending == true) { return false; }
                GetSPL4(nr, Cosa, Sina, CalcPoint, nStep2, Lev4, iFr0);
                i = 0;
                for (; i < 4; i++)
                {
                    if (Lev4[i] <= Lev) break;
                    nr += nStep2;
                }
                nr -= nStep2;
                // The 0.99 factor pulls the stored radius slightly inside the last position found
                // above Lev.
                R2[nX, Ind] = nr * 0.99f;
            }
            if (R2[nX, Ind] < 0) R2[nX, Ind] = 0;
            // Progress is reported only when the percentage passes the next multiple of 5.
            // Example: with 200 angles, the 12th gives Prog 6, so 5 is reported and SpC becomes
            // 10. The division runs only inside the loop, which is empty when max is 0 or 1.
            int Prog = 0;
            int max = (nGrEnd - nGrSt);
            int SpC = 5;
            bgWorker.ReportProgress(0);
            for (nX = nGrSt + 1; nX < nGrEnd; nX++)
            {
                if (bgWorker.CancellationPending == true) { return false; }
                Prog = (100 * (nX - nGrSt)) / max;
                if (Prog > SpC)
                {
                    bgWorker.ReportProgress(SpC);
                    SpC += 5;
                }
                // Each further angle starts from the previous angle's radius, but at least 4, so
                // the search usually begins near the crossing rather than at 0.
                if (nr < 4) nr = 4;
                Alpha = -BoxAngles[nX] * DegRad;
                Cosa = Math.Cos(Alpha) / m2Ft;
                Sina = Math.Sin(Alpha) / m2Ft;
                // Here the fine step is R/5 from the start, and the outward march jumps 4R/5, one
                // block of four samples.
                nStep2 = R / 5;
                nStep = nStep2 * 4;
                GetSPL4(nr, Cosa, Sina, CalcPoint, nStep2, Lev4, iFr0);
                // If the first sample is above Lev, the crossing is at or beyond nr, and the march
                // runs only while the whole block is still above. Otherwise the search restarts at
                // 0 with step nr/4, giving samples at 0, nr/4, nr/2 and 3nr/4.
                if (Lev4[0] > Lev)
                {
                    if (Lev4[3] > Lev)		//fourd > lev
                    {
                        while (nr < 10000)
                        {
                            GetSPL4(nr, Cosa, Sina, CalcPoint, nStep2, Lev4, iFr0);
                            if (Lev4[3] <= Lev) { break; }
                            nr += nStep;
                        }
                    }
                }
                else
                {
                    nStep2 = nr / 4;
                    nr = 0;
                    GetSPL4(nr, Cosa, Sina, CalcPoint, nStep2, Lev4, iFr0);
                }
                
                // This branch is reached only after the restart at 0, because nr is at least 4
                // otherwise. If even the loudest of the four samples is below Lev, there is no
                // crossing in this direction: the radius is 0 and nr stays 0, so the next angle
                // starts from 4.
                if (nr == 0)
                {
                    int k = 1;
                    float X = Lev4[0];
                    for (i = 1; i < 4; i++)
                    {
                        if (Lev4[i] > X)
                        {
                            X = Lev4[i];
                            k = i;
                        }
                    }
                    if (X < Lev)
                    {
                        R2[nX, Ind] = 0;
                        continue;
                    }
                    nr = k * nStep2;
                    for (i = k; i < 4; i++)
                    {
                        if (Lev4[i] <= Lev) break;
                        nr += nStep2;
                    }
                }
                else
                {
                    for (i = 0; i < 4; i++)
                    {
                        if (Lev4[i] <= Lev) break;
                        nr += nStep2;
                    }
                }
                // Here the first pass already used R/5, so the three passes that follow end at
                // R/625.
                nr -= nStep2;
                nStep2 /= 5;
                nr += nStep2;
                GetSPL4(nr, Cosa, Sina, CalcPoint, nStep2, Lev4, iFr0);
                i = 0;
                for (; i < 4; i++)
                {
                    if (Lev4[i] <= Lev) break;
                    nr += nStep2;
                }
                nr -= nStep2;
                nStep2 /= 5;
                nr += nStep2;
                GetSPL4(nr, Cosa, Sina, CalcPoint, nStep2, Lev4, iFr0);
                i = 0;
                for (; i < 4; i++)
                {
                    if (Lev4[i] <= Lev) break;
                    nr += nStep2;
                }
                nr -= nStep2;
                nStep2 /= 5;
                nr += nStep2;
                GetSPL4(nr, Cosa, Sina, CalcPoint, nStep2, Lev4, iFr0);
                i = 0;
                for (; i < 4; i++)
                {
                    if (Lev4[i] <= Lev) break;
                    nr += nStep2;
                }
                nr -= nStep2;
                R2[nX, Ind] = nr * 0.99f;
            }
            if (bgWorker.CancellationPending == true) { return false; }
            bgWorker.ReportProgress(100);
            // Smoothing fills R2sm (with R2smMax) from R2 for this index, and nSm is copied into
            // nSmMap next to it. bCalcIsoGL[Ind] is set last, and DrawIsoGL plots only isolines
            // with that flag.
            SmoothISO(R2, R2sm, R2smMax, Ind);
            nSmMap = nSm;
            bCalcIsoGL[Ind] = true;
            return true;
        }
        /// <summary>
        /// Maps level fP to an RGB colour with channels in 0..1 through a seven-stop table (nLev,
        /// nR, nG, nB). Each stop's nLev is divided by Fmin and compared with fP normalised to 0..1
        /// between Pmin and Pmax. As a side effect it refreshes Pdia and Pmed.
        /// </summary>
        private void GetFillColor3(float fP, out float fR, out float fG, out float fB)
        {
            fR = 0; fG = 0; fB = 0;
            // A level of exactly 0 yields black before any range test.
            if (fP == 0) return;
            Pdia = Pmax - Pmin;
            Pmed = Pmin + Pdia / 2f;
            float a, b, F1, F2, R1, R2, G1, G2, B1, B2;
            float fPn = (fP - Pmin) / Pdia;
            // Levels above the range are clamped to pure red, and levels below it to black.
            if (fP > Pmax)
            {
                fR = 1; fG = 0; fB = 0;
                return;
            }
            if (fP < Pmin)
            {
                fR = 0; fG = 0; fB = 0;
                return;
            }
            F1 = nLev[0] / Fmin;
            R1 = nR[0] / 255f;
            G1 = nG[0] / 255f;
            B1 = nB[0] / 255f;
            // Stops are scanned from index 1. The first stop whose normalised level is below fPn
            // is paired with the stop before it, so the table has to be ordered by falling level.
            // A value at or below the last stop falls through and stays black.
            for (int i = 1; i < 7; i++)
            {
                F2 = nLev[i] / Fmin;
                R2 = nR[i] / 255f;
                G2 = nG[i] / 255f;
                B2 = nB[i] / 255f;
                if (fPn > F2)
                {
                    float dx;
                    // Each channel lies on the straight line through (F1, C1) and (F2, C2), giving
                    // C1 at fPn = F1 and C2 at F2. Example: F1 0.8 with red 1, F2 0.6 with red 0
                    // and fPn 0.7 give a = 5, b = -3 and red 0.5. When neighbouring stop values
                    // are equal, the division is skipped and the constant is used.
                    dx = F1 - F2;
                    if (nR[i] == (nR[i - 1])) fR = R2;
                    else
                    {
                        a = (R1 - R2) / dx;
                        b = (R2 * F1 - R1 * F2) / dx;
                        fR = a * fPn + b;
                    }
                    if (nG[i] == (nG[i - 1])) fG = G2;
                    else
                    {
                        a = (G1 - G2) / dx;
                        b = (G2 * F1 - G1 * F2) / dx;
                        fG = a * fPn + b;
                    }
                    if (nB[i] == (nB[i - 1])) fB = B2;
                    else
                    {
                        a = (B1 - B2) / dx;
                        b = (B2 * F1 - B1 * F2) / dx;
                        fB = a * fPn + b;
                    }
                    return;
                }
                else
                {
                    F1 = F2;
                    R1 = R2;
                    G1 = G2;
                    B1 = B2;
                }
            }
            return;
        }
        /// <summary>
        /// Paint handler that renders the plan view with OpenGL and, when bClipboard or bPrint is
        /// set, captures the finished frame afterwards.
        /// </summary>
        private void GLwin_Draw(object sender, PaintEventArgs e)
        {
            if (nXb1 == -1 || nZb1 == -1) return;
            GrStop = false;
            // The first paint after bGLinit always draws. Later paints are skipped while the
            // worker runs unless bIsoDraw asks for an isoline redraw, and also whenever bRedraw is
            // false. bIsoDraw is cleared once a paint gets past this point.
            if (bGLinit)
            {
                bGLinit = false;
            }
            else
            {
                if (bgWorker.IsBusy == true && bIsoDraw == false) { return; }
                if (bRedraw == false) { return; }
            }
            bIsoDraw = false;
            // One-time sizing of the GL control from nPlaneHeight and nPlaneWidth, which also
            // saves those sizes and the aspect ratio.
            if (bInitGL)
            {
                this.GLwin.Height = nPlaneHeight;
                this.GLwin.Width = nPlaneWidth;
                nPlaneHeight0 = nPlaneHeight;
                nPlaneWidth0 = nPlaneWidth;
                Aspect = (float)GLwin.Width / (float)GLwin.Height;
                bInitGL = false;
            }

            // bBusy guards against re-entry. Every return after this point clears it, including
            // the CalcLevelsDLL branch and the metafile failure path.
            if (bBusy) return;
            bBusy = true;
            // With ScaleD above 2 and bRestart2 set, this paint only starts a new level
            // calculation with nCalcNum 1 and draws nothing.
            if (ScaleD > 2 && bRestart2)
            {
                nCalcNum = 1;
                CalcLevelsDLL();
                bBusy = false;
                return;
            }
            Xcntr = Xsd + Xvis / 2;
            Zcntr = Zsd + Zvis / 2;

            GL.glViewport(0, 0, nPlaneWidth, nPlaneHeight);
            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glLoadIdentity();
            // The orthographic projection spans 0..RW by 0..RH in world units. DrawFreq,
            // DrawMnumber and the mark labels convert pixels to world units with RW divided by the
            // control width.
            GL.glOrtho(0, RW, 0, RH, NearPlane, FarPlane);

            GL.glMatrixMode(GL.GL_MODELVIEW);
            // This push is matched by the glPopMatrix after DrawPlaneSmooth, so each transform
            // below is undone for the next frame.
            GL.glPushMatrix();

            GL.glEnable(GL.GL_DEPTH_TEST);
            GL.glClearColor(1.0f, 1.0f, 1.0f, 1.0f);
            GL.glClearAccum(1.0f, 1.0f, 1.0f, 1.0f);
            GL.glClearDepth(1);

            GL.glClear(GL.AttribMask.GL_DEPTH_BUFFER_BIT | GL.AttribMask.GL_ACCUM_BUFFER_BIT | GL.AttribMask.GL_COLOR_BUFFER_BIT);
            // The scene lies in the x-z plane at y = 0 and is tilted about the x axis by the
            // control's AngleX, then shifted by -1 in y.
            GL.glRotatef(GLwin.AngleX, 1.0f, 0.0f, 0.0f);
            GL.glColor3f(0.0f, 0.0f, 0.0f);
            GL.glPolygonMode(GL.DrawBufferMode.GL_FRONT_AND_BACK, GL.PolygonMode.GL_FILL);

            GL.glTranslatef(0, -1, 0);

            // The text colour comes from the map colour at (nXb2, nZb2). winbright is the HSL
            // lightness on a 0..240 scale, ((max + min) × 240 + 255) / 510. Example: grey 128,
            // 128, 128 gives about 121, so labels are black; darker colours get white unless green
            // exceeds 160. DrawFreq draws in this colour.
            float R = Rp[nXb2, nZb2] * 256;
            float B = Bp[nXb2, nZb2] * 256;
            float G = Gp[nXb2, nZb2] * 256;
            int color = 240;
            int range = 255;
            float col = Math.Max(Math.Max(R, G), B);
            float col2 = Math.Min(Math.Min(R, G), B);
            float winbright = (col + col2) * color + range;
            winbright /= (2 * range);
            if (winbright > 120 || (G > 160)) GL.glColor3f(0.0f, 0.0f, 0.0f);
            else GL.glColor3f(1.0f, 1.0f, 1.0f);

            DrawFreq(iFr0);

            GL.glLineWidth(2);
            GL.glColor3f(0f, 0f, 0.5f);
            // Each enabled box flag draws the same ring at mXb, mYb. In unit mode 2 the point is
            // multiplied by m2Ft here, and DrawCircle divides by m2Ft again.
            if (bBoxes1)
            {
                GL.glColor3f(0.0f, 0.0f, 0.0f);
                if (nUnits == 1)
                    DrawCircle(mXb - XGrmin, mYb - YGrmin, 1);
                else
                    DrawCircle((mXb - XGrmin) * m2Ft, (mYb - YGrmin) * m2Ft, 1);
            }
            if (bBoxes2)
            {
                GL.glColor3f(0.0f, 0.0f, 0.0f);
                if (nUnits == 1)
                    DrawCircle(mXb - XGrmin, mYb - YGrmin, 1);
                else
                    DrawCircle((mXb - XGrmin) * m2Ft, (mYb - YGrmin) * m2Ft, 1);
            }
            if (bBoxes3)
            {
                GL.glColor3f(0.0f, 0.0f, 0.0f);
                if (nUnits == 1)
                    DrawCircle(mXb - XGrmin, mYb - YGrmin, 1);
                else
                    DrawCircle((mXb - XGrmin) * m2Ft, (mYb - YGrmin) * m2Ft, 1);
            }

            GL.glLineWidth(2);

            // bDrawPL is refreshed for every plane here. A plane counts as present when any of its
            // four coordinates is non-zero, and CalcCoverGL samples only planes marked this way.
            // Indices 0 and 1 are the x of the start and end points, 2 and 3 their y, and the line
            // is drawn on the y = 0 plane.
            for (int i = 0; i < 4; i++)
            {
                if (PlaneCoords[i, 0] != 0 || PlaneCoords[i, 1] != 0 || PlaneCoords[i, 2] != 0 || PlaneCoords[i, 3] != 0)
                {
                    bDrawPL[i] = true;
                    // Planes with a centre, front, rear or selection flag are drawn red.
                    if (bCntrPl[i] || bFrPl[i] || bRrPl[i] || bSel[i])
                        GL.glColor3f(1f, 0f, 0f);     // red
                    else
                        GL.glColor3f(ListPlaneR / 255f, ListPlaneG / 255f, ListPlaneB / 255f);
                    GL.glBegin(GL.GL_LINES);
                    if (nUnits == 1)
                    {
                        GL.glVertex3f(PlaneCoords[i, 0] - XGrmin, 0, PlaneCoords[i, 2] - YGrmin);
                        GL.glVertex3f(PlaneCoords[i, 1] - XGrmin, 0, PlaneCoords[i, 3] - YGrmin);
                    }
                    else
                    {
                        GL.glVertex3f((PlaneCoords[i, 0] / m2Ft) - XGrmin, 0, (PlaneCoords[i, 2] / m2Ft) - YGrmin);
                        GL.glVertex3f((PlaneCoords[i, 1] / m2Ft) - XGrmin, 0, (PlaneCoords[i, 3] / m2Ft) - YGrmin);
                    }
                    GL.glEnd();
                    // The front flag rings the start point, the rear flag the end point and the
                    // centre flag the midpoint.
                    if (bFrPl[i])
                    {
                        GL.glColor3f(0f, 0f, 0f);       // black
                        if (nUnits == 1)
                            DrawCircle(PlaneCoords[i, 0] - XGrmin, PlaneCoords[i, 2] - YGrmin, 1);
                        else
                            DrawCircle(PlaneCoords[i, 0] - XGrmin * m2Ft, PlaneCoords[i, 2] - YGrmin * m2Ft, 1);
                    }
                    if (bRrPl[i])
                    {
                        GL.glColor3f(0f, 0f, 0f);       // black
                        if (nUnits == 1)
                            DrawCircle(PlaneCoords[i, 1] - XGrmin, PlaneCoords[i, 3] - YGrmin, 1);
                        else
                            DrawCircle(PlaneCoords[i, 1] - XGrmin * m2Ft, PlaneCoords[i, 3] - YGrmin * m2Ft, 1);
                    }
                    if (bCntrPl[i])
                    {
                        float cx = (PlaneCoords[i, 1] - PlaneCoords[i, 0]) / 2 + PlaneCoords[i, 0];
                        float cy = (PlaneCoords[i, 3] - PlaneCoords[i, 2]) / 2 + PlaneCoords[i, 2];
                        GL.glColor3f(0f, 0f, 0f);       // black
                        if (nUnits == 1)
                            DrawCircle(cx - XGrmin, cy - YGrmin, 1);
                        else
                            DrawCircle(cx - XGrmin * m2Ft, cy - YGrmin * m2Ft, 1);
                    }
                }
                else bDrawPL[i] = false;
            }
            // Front Rear Mark
            for (int i = 0; i < 6; i++)
            {
                // Up to six numbered marks are drawn. Each sits at offset (mXw, mYw) from the
                // start point of plane nNumPlane[i] and takes its colour from clrFR. The mark at
                // nSelFR is drawn 25% larger.
                if (bFR[i])
                {
                    float dX, dY;
                    if (nUnits == 1)
                    {
                        dX = mXw[i] + PlaneCoords[nNumPlane[i], 0] - XGrmin;
                        dY = mYw[i] + PlaneCoords[nNumPlane[i], 2] - YGrmin;
                    }
                    else
                    {
                        dX = mXw[i] + PlaneCoords[nNumPlane[i], 0] - XGrmin * m2Ft;
                        dY = mYw[i] + PlaneCoords[nNumPlane[i], 2] - YGrmin * m2Ft;
                    }

                    GL.glColor3f(clrFR[i].R / 256f, clrFR[i].G / 256f, clrFR[i].B / 256f);
                    if (i == nSelFR) DrawCircleFR(dX, dY, 2);
                    else DrawCircleFR(dX, dY, 1);
                    // d1 is seven screen pixels in world units, so the number is offset by +d1 in
                    // x and -d1 in y from the mark. In unit mode 2 the mark position is divided by
                    // m2Ft first.
                    float d1 = 7 * RW / this.GLwin.Width;
                    GL.glColor3f(0f, 0f, 0f);       // black
                    if (nUnits == 1)
                        DrawMnumber(i + 1, dX + d1, dY - d1);
                    else
                        DrawMnumber(i + 1, (dX / m2Ft) + d1, (dY / m2Ft) - d1);
                }
            }
            GL.glLineWidth(1);

            // Isolines are drawn only when nBoxNum is 1; the grid and the optional rays follow.
            if (nBoxNum == 1) DrawIsoGL();
            // Grid
            DrawGridGL(RW, RH);
            if (cbRays.Checked) DrawRaysGL();

            bool bD = false;

            GL.glLineWidth(1);
            // speaker boxes
            float sc1X = 0, sc1Y = 0;
            // X0 and Y0 keep the first box position Sp0X/Sp0Y, converted by m2Ft in unit mode 2,
            // and later place the level map. bBoxes1 moves only where box 1 is drawn, not the map.
            if (nUnits == 1)
            {
                sc1X = Sp0X;
                sc1Y = Sp0Y;
            }
            else
            {
                sc1X = Sp0X / m2Ft;
                sc1Y = Sp0Y / m2Ft;
            }
            X0 = sc1X;
            Y0 = sc1Y;
            if (bBoxes1)
            {
                sc1X = mXb;
                sc1Y = mYb;
            }
            bD = false;
            if (chbSp1.Checked)
            {
                // Each box gets its own push/pop, so its translation does not carry into the next
                // box.
                GL.glPushMatrix();
                GL.glTranslatef(sc1X - XGrmin, 0, sc1Y - YGrmin);
                DrawDllBoxes(SpData, bD, 1);
                GL.glPopMatrix();
            }
            if (chbSp2.Checked)
            {

                if (nUnits == 1)
                {
                    sc1X = Sp2X;
                    sc1Y = Sp2Y;
                }
                else
                {
                    sc1X = Sp2X / m2Ft;
                    sc1Y = Sp2Y / m2Ft;
                }
                if (bBoxes2)
                {
                    sc1X = mXb;
                    sc1Y = mYb;
                }
                GL.glPushMatrix();
                GL.glTranslatef(sc1X - XGrmin, 0, sc1Y - YGrmin);
                DrawDllBoxes(SpData, bD, 2);
                GL.glPopMatrix();
            }
            if (chbSp3.Checked)
            {
                if (nUnits == 1)
                {
                    sc1X = Sp3X;
                    sc1Y = Sp3Y;
                }
                else
                {
                    sc1X = Sp3X / m2Ft;
                    sc1Y = Sp3Y / m2Ft;
                }
                if (bBoxes3)
                {
                    sc1X = mXb;
                    sc1Y = mYb;
                }
                GL.glPushMatrix();
                GL.glTranslatef(sc1X - XGrmin, 0, sc1Y - YGrmin);
                DrawDllBoxes(SpData, bD, 3);
                GL.glPopMatrix();
            }

            GL.glPolygonMode(GL.DrawBufferMode.GL_FRONT_AND_BACK, GL.PolygonMode.GL_FILL);
            // The level map is shifted to the first box position X0, Y0 and drawn with smooth
            // shading.
            GL.glTranslatef(X0 - XGrmin, 0, Y0 - YGrmin);
            GL.glShadeModel(GL.ShadingModel.GL_SMOOTH);
            DrawPlaneSmooth();
            GL.glPopMatrix();

            panelLegend.Refresh();
            panelLegendText.Visible = true;
            panelLegendText.Refresh();

            // bBusy is released before export, which still reads the frame drawn above from the GL
            // buffer.
            bBusy = false;
            // Clipbrd
            if (bClipboard)
            {
                // The frame is read back into a 24-bit bitmap. OpenGL's BGR byte order matches
                // GDI+ 24bpp. Rotate180FlipX equals a vertical flip, which turns OpenGL's
                // bottom-up rows the right way up.
                int w = this.GLwin.Width;
                w -= this.Width % 4;
                int h = this.GLwin.Height;
                Bitmap bitmap = new Bitmap(w, h, PixelFormat.Format24bppRgb);
                BitmapData bitmapdata = bitmap.LockBits(new Rectangle(0, 0, w, h),
                        ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                GL.glReadPixels(0, 0, w, h, GL.GL_BGR_EXT, GL.GL_UNSIGNED_BYTE, bitmapdata.Scan0);
                bitmap.UnlockBits(bitmapdata);
                bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
                // EMF
                IntPtr hdc = e.Graphics.GetHdc();
                // The metafile is recorded against the paint surface's device context, which is
                // released right after creation. If creation fails, the frame is still swapped and
                // the GL context released before the message is shown.
                try
                {
                    mf = new Metafile(hdc, EmfType.EmfPlusDual);
                }
                catch (Exception ee)
                {
                    bClipboard = false;
                    e.Graphics.ReleaseHdc(hdc);
                    bitmap.Dispose();
                    GLwin.SwapBuffer();
                    GL.wglMakeCurrent(0, 0);
                    System.Windows.Forms.MessageBox.Show(ee.Message);
                    return;
                }
                e.Graphics.ReleaseHdc(hdc);
                // The captured frame, axis labels, legend bar and legend text are drawn into the
                // metafile. Disposing g ends the recording before the metafile goes to the
                // clipboard.
                Graphics g = Graphics.FromImage(mf);
                g.DrawImage(bitmap, new Point(0, 0));
                bitmap.Dispose();
                // X-axis
                StringFormat stringFormat2 = new System.Drawing.StringFormat();
                Font myFont = new Font("Arial", 8);
                try
                {
                    // Y-axis
                    float fontHeight = myFont.GetHeight(g);
                    float labelOffset = (fontHeight / 2) + 2;
                    stringFormat2.Alignment = StringAlignment.Far;
                    // Y labels show the values nYst × i. They are right-aligned at x = 0 and
                    // placed nYst × Yint × i pixels up from the panel bottom, shifted by half the
                    // font height plus 2. The loop stops past the panel height.
                    for (int i = 0; ; i++)
                    {
                        float X = nYst * i * Yint;
                        if (X > panelRoom.Height) break;
                        g.DrawString((nYst * i).ToString(), myFont, Brushes.Black, 0, panelRoom.Height - X - labelOffset, stringFormat2);
                    }
                    float u = panelRoom.Height;
                    stringFormat2.Alignment = StringAlignment.Center;
                    // X labels are centred under the positions nXst × Xint × i along the panel
                    // bottom, stopping past the panel width.
                    for (int i = 0; ; i++)
                    {
                        // x-axis
                        float X = nXst * i * Xint;
                        if (X > panelRoom.Width) break;
                        g.DrawString((nXst * i).ToString(), myFont, Brushes.Black, X, u, stringFormat2);
                    }
                }
                finally
                {
                    if (myFont != null) myFont.Dispose();
                    stringFormat2.Dispose();
                }

                // Legend bar
                int LegX = panelRoom.Location.X + panelRoom.Width + 20;
                // The legend bar sits 20 pixels right of panelRoom and has one 20-pixel line per
                // row from the top down, so row i gets level Pmax − i × dP. Example: Pmax 100,
                // Pmin 40 and a 300-pixel panel give dP 0.2, with row 1 at 99.8 and row 299 at
                // 40.2.
                float LegX1 = LegX - 4;
                int LegCnt = panelRoom.Height;
                int LegWidth = 20;
                float dP = (Pmax - Pmin) / LegCnt;
                float P = Pmax - dP;
                float R1=0, G1=0, B1=0;
                int LegX2 = LegX + LegWidth;
                // draw line of legend
                using (Pen drw = new Pen(Color.Blue))
                {

                    for (int i = 1; i < LegCnt; i++)
                    {
                        drw.Width = 1.5f;
                        GetFillColor3(P, out R1, out G1, out B1);
                        drw.Color = Color.FromArgb((int)(R1 * 255), (int)(G1 * 255), (int)(B1 * 255));
                        g.DrawLine(drw, LegX, i, LegX2, i);
                        P -= dP;
                    }
                }
                // A white frame is drawn around the bar, one pixel beyond it at top and bottom.
                using (Pen drw = new Pen(Color.White))
                {
                    g.DrawRectangle(drw, LegX, -1, LegWidth, LegCnt + 1);
                }
                // legend text
                DrawLegendText(g, LegX, 0, LegX1, LegWidth, LegCnt);
                g.Dispose();
                ClipboardMetafileHelper.PutEnhMetafileOnClipboard(this.Handle, mf);
                bClipboard = false;
                mf.Dispose();
            }
            // For printing, the frame is captured the same way into bmpPr, which stays on the
            // form.
            if (bPrint)
            {
                int w = this.GLwin.Width;
                int h = this.GLwin.Height;
                this.bmpPr = new Bitmap(w, h, PixelFormat.Format24bppRgb);
                BitmapData bitmapdata2 = bmpPr.LockBits(new Rectangle(0, 0, w, h),
                        ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                GL.glReadPixels(0, 0, w, h, GL.GL_BGR_EXT, GL.GL_UNSIGNED_BYTE, bitmapdata2.Scan0);
                bmpPr.UnlockBits(bitmapdata2);
                bmpPr.RotateFlip(RotateFlipType.Rotate180FlipX);
                bPrint = false;
            }
            // Shows the back buffer, flushes, and releases the current GL context from this
            // thread.
            GLwin.SwapBuffer();
            GL.glFlush();
            GL.wglMakeCurrent(0, 0);
        }
        /// <summary>
        /// Draws the label image for band index nFr as one GL point per pure-black pixel; indices 0
        /// to 20 pick images named from 100 Hz to 10000 Hz, and any other index uses D1. The image
        /// sits in the top-right corner, 10 pixels from the right and 5 from the top. mX converts
        /// one screen pixel to world units, and y = -0.1 keeps the points just off the y = 0 plane
        /// of the lines.
        /// </summary>
        private void DrawFreq(int nFr)
        {
            Bitmap img;
            switch (nFr)
            {
                case 0: img = Properties.Resources.F100Hz; break;
                case 1: img = Properties.Resources.F125Hz; break;
                case 2: img = Properties.Resources.F160Hz; break;
                case 3: img = Properties.Resources.F200Hz; break;
                case 4: img = Properties.Resources.F250Hz; break;
                case 5: img = Properties.Resources.F315Hz; break;
                case 6: img = Properties.Resources.F400Hz; break;
                case 7: img = Properties.Resources.F500Hz; break;
                case 8: img = Properties.Resources.F630Hz; break;
                case 9: img = Properties.Resources.F800Hz; break;
                case 10: img = Properties.Resources.F1000Hz; break;
                case 11: img = Properties.Resources.F1250Hz; break;
                case 12: img = Properties.Resources.F1600Hz; break;
                case 13: img = Properties.Resources.F2000Hz; break;
                case 14: img = Properties.Resources.F2500Hz; break;
                case 15: img = Properties.Resources.F3150Hz; break;
                case 16: img = Properties.Resources.F4000Hz; break;
                case 17: img = Properties.Resources.F5000Hz; break;
                case 18: img = Properties.Resources.F6300Hz; break;
                case 19: img = Properties.Resources.F8000Hz; break;
                case 20: img = Properties.Resources.F10000Hz; break;
                default: img = Properties.Resources.D1; break;
            }
            int w = img.Width;
            int h = img.Height;
            Color pixel = new Color();
            float mX = RW / this.GLwin.Width;
            float dY = RH - 5 * mX;
            float dX = RW - (img.Width + 10) * mX;
            GL.glLineWidth(2);
            GL.glBegin(GL.GL_POINTS);
            for (int y = 0; y < h; y++)
            {
                float X = dX;
                for (int x = 0; x < w; x++)
                {
                    pixel = img.GetPixel(x, y);
                    if (pixel.R == 0 && pixel.G == 0 && pixel.B == 0) GL.glVertex3f(X, -0.1f, dY);
                    X += mX;

                }
                dY -= mX;
            }
            GL.glEnd();
            img.Dispose();
        }
        /// <summary>
        /// Draws the digit image for 1 to 6 in black, with D1 used for 1 and any other value. Its
        /// top-left corner is at (X, Y), and each image row is drawn one pixel width lower in y.
        /// </summary>
        private void DrawMnumber(int nN, float X, float Y)
        {
            Bitmap img;
            switch (nN)
            {
                case 2: img = Properties.Resources.D2; break;
                case 3: img = Properties.Resources.D3; break;
                case 4: img = Properties.Resources.D4; break;
                case 5: img = Properties.Resources.D5; break;
                case 6: img = Properties.Resources.D6; break;
                default: img = Properties.Resources.D1; break;
            }

            int w = img.Width;
            int h = img.Height;
            Color pixel = new Color();
            float mX = RW / this.GLwin.Width;
            float X0 = X;
            GL.glLineWidth(2);
            GL.glColor3f(0f, 0f, 0f);       // black
            GL.glBegin(GL.GL_POINTS);
            for (int y = 0; y < h; y++)
            {
                X = X0;
                for (int x = 0; x < w; x++)
                {
                    pixel = img.GetPixel(x, y);
                    if (pixel.R == 0 && pixel.G == 0 && pixel.B == 0) GL.glVertex3f(X, -0.1f, Y);
                    X += mX;
                }
                Y -= mX;
            }
            GL.glEnd();
            img.Dispose();
        }
        /// <summary>
        /// Outlines a 16-sided ring of radius RH/65, 25% larger when nT is 2, then an inner ring at
        /// 80% in light grey, which leaves the current colour grey. In unit mode 2 the centre is
        /// divided by m2Ft. Example: RH 65 gives radius 1 and an inner ring of 0.8.
        /// </summary>
        private void DrawCircle(float Xc, float Yc, int nT)
        {
            GL.glLineWidth(2);
            double da = 2 * Math.PI / 16;
            double angle;
            float x, y;
            float R = RH / 65;
            if (nT == 2) R *= 1.25f;
            float x1, y1;
            if (nUnits == 1)
            {
                x1 = Xc;
                y1 = Yc;
            }
            else
            {
                x1 = Xc / m2Ft;
                y1 = Yc / m2Ft;
            }
            GL.glBegin(GL.GL_LINE_LOOP);
            for (int i = 0; i < 16; i++)
            {
                angle = da * i;
                x = (float)(x1 + R * Math.Cos(angle));
                y = (float)(y1 + R * Math.Sin(angle));
                GL.glVertex3f(x, 0, y);
            }
            GL.glEnd();
            GL.glColor3f(0.75f, 0.75f, 0.75f);
            R *= 0.8f;
            GL.glBegin(GL.GL_LINE_LOOP);
            for (int i = 0; i < 16; i++)
            {
                angle = da * i;
                x = (float)(x1 + R * Math.Cos(angle));
                y = (float)(y1 + R * Math.Sin(angle));
                GL.glVertex3f(x, 0, y);
            }
            GL.glEnd();
        }
        /// <summary>
        /// Fills a 16-sided disc with the same radius and unit rules as DrawCircle, at y = -0.1 in
        /// the current colour, which it leaves unchanged.
        /// </summary>
        private void DrawCircleFR(float Xc, float Yc, int nT)
        {
            GL.glLineWidth(2);
            double da = 2 * Math.PI / 16;
            double angle;
            float x, y;
            float R = RH / 65;
            if (nT == 2) R *= 1.25f;
            float x1, y1;
            if (nUnits == 1)
            {
                x1 = Xc;
                y1 = Yc;
            }
            else
            {
                x1 = Xc / m2Ft;
                y1 = Yc / m2Ft;
            }
            GL.glPolygonMode(GL.DrawBufferMode.GL_FRONT_AND_BACK, GL.PolygonMode.GL_FILL);
            GL.glBegin(GL.GL_POLYGON);
            for (int i = 0; i < 16; i++)
            {
                angle = da * i;
                x = (float)(x1 + R * Math.Cos(angle));
                y = (float)(y1 + R * Math.Sin(angle));
                GL.glVertex3f(x, -0.1f, y);
            }
            GL.glEnd();
        }
        /// <summary>
        /// Plots each isoline that CalcCoverGL has marked in bCalcIsoGL as a line strip of the
        /// smoothed radii R2sm. The strip is centred on the first checked speaker, or on speaker 3
        /// when none is checked, and shifted by CalcPoint[0]. The angle is negated as in
        /// CalcCoverGL, so each radius is drawn in the direction it was searched. Strips are drawn
        /// only while nAng is positive. In unit mode 1 CalcPoint is scaled by m2Ft; otherwise the
        /// speaker-plus-offset sum is divided by m2Ft.
        /// </summary>
        private void DrawIsoGL()
        {
            StAng = 15 - SpData.IPValue[6];
            float X, Y;
            if (chbSp1.Checked) { X = Sp1X; Y = Sp1Y; }
            else if (chbSp2.Checked) { X = Sp2X; Y = Sp2Y; }
            else { X = Sp3X; Y = Sp3Y; }
            // Draw iso
            for (int s = 0; s < 3; s++)
            {
                if (bCalcIsoGL[s])
                {
                    int Fr = cbFreq1.SelectedIndex;
                    GL.glColor3f(nIsoR[s] / 255f, nIsoG[s] / 255f, nIsoB[s] / 255f);
                    // Border
                    if (nAng > 0)
                    {
                        GL.glBegin(GL.GL_LINE_STRIP);
                        for (int i = nGrSt; i < nGrEnd; i++)
                        {
                            float a = -BoxAngles[i] * DegRad;
                            float r = R2sm[i, s];
                            float f1, f2;
                            if (nUnits == 1)
                            {
                                f1 = X + (CalcPoint[0].X * m2Ft) + (float)(r * Math.Cos(a));
                                f2 = Y + (CalcPoint[0].Y * m2Ft) + (float)(r * Math.Sin(a));
                            }
                            else
                            {
                                f1 = CalcPoint[0].X + (X + (float)(r * Math.Cos(a))) / m2Ft;
                                f2 = CalcPoint[0].Y + (Y + (float)(r * Math.Sin(a))) / m2Ft;
                            }
                            GL.glVertex3f(f1 - XGrmin, 0, f2 - YGrmin);
                        }
                        GL.glEnd();
                    }

                }
            }
        }
    }
}
