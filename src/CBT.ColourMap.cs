/*
 * Renders the room plan in OpenGL and reacts to display controls. The drawing covers a reference
 * grid, each speaker's aim and coverage-edge rays, filled box outlines turned to their aim angle,
 * and a colour map made of per-corner coloured quads, plus a WinForms legend strip. DrawRaysGL
 * calls DrawRayGL once per ray, and each axis ray (nType 1) leaves its clipped ends in pRst/pRend.
 * CalcDrawCoords must run before DrawPlaneSmooth because it sets the nXb1dr..nZb2dr cell window
 * that DrawPlaneSmooth loops over. The event handlers mark per-frequency results stale, re-smooth
 * or recompute them, and then repaint panelRoom, panelText or GLwin.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml.Serialization;

namespace GARVITIA
{
    public partial class CBT : System.Windows.Forms.Form
    {

        /// <summary>
        /// Draws the grey grid as one GL_LINES batch in the y = 0 plane. Lines of constant z are
        /// spaced nYst apart and run from x = 0 to RW, and lines of constant x are spaced nXst
        /// apart and run from z = 0 to RH. Both loops stop on panelRoom's Height and Width, not on
        /// RH and RW, so the line count follows the panel size. nYst and nXst must be positive, or
        /// the loops never end.
        /// </summary>
        private void DrawGridGL(float RW, float RH)
        {
            {
                GL.glLineWidth(1.0F);
                GL.glColor3f(0.5F, 0.5F, 0.5F);
                GL.glBegin((uint)GL.DrawGLConst.GL_LINES);
                int i = 0;
                // xst is the length of every constant-z line in the first loop, and the second
                // loop reuses it as the running x position.
                float xst = RW;
                while (true) {
                    float zst = nYst * i;
                    // Example: with nYst = 50 and a panel 220 high, lines are emitted at z = 0,
                    // 50, 100, 150 and 200, and z = 250 ends the loop.
                    if (zst > panelRoom.Height) {
                        break;
                    }
                    GL.glVertex3f(0, 0, zst);
                    GL.glVertex3f(xst, 0f, zst);
                    i += 1;
                }
                i = 0;
                while (true)
                {
                    xst = nXst * i;
                    if (xst > panelRoom.Width)
                    {
                        break;
                    }
                    GL.glVertex3f(xst, 0f, 0f);
                    GL.glVertex3f(xst, 0f, RH);
                    i += 1;
                }
                GL.glEnd();

            }
        }

        /// <summary>
        /// Draws rays for each of the three speaker groups whose chbSp checkbox is ticked: a
        /// central aim ray and two edge rays marking the coverage spread. The aim angle comes from
        /// the group's selected box, and the spread on each side comes from the box type and its
        /// chbBN checkbox. Line stipple stays enabled for the whole pass. Width and stipple are set
        /// before each DrawRayGL call because that method opens its own glBegin block, and GL does
        /// not accept those state changes inside one.
        /// </summary>
        private void DrawRaysGL()
        {
            {
                float Ang1;

                float SA = 0;
                float SA_Rad = 0;
                float AngRad0 = 0;
                float Disper = 0;
                float BDisper = 0;

                // One dark grey colour applies to every ray in the pass, since nothing below
                // changes it.
                GL.glColor3f(0.2F, 0.2F, 0.2F);
                GL.glEnable((uint)GL.DrawGLConst.GL_LINE_STIPPLE);

                // i selects speaker group 0, 1 or 2, and the three nested empty branches skip a
                // group whose chbSp checkbox is clear.
                int nrays = 3;
                for (int i = 0; i <= nrays - 1; i++)
                {
                    if (i == 0 && !chbSp1.Checked)
                    {

                    }
                    else
                    {
                        if (i == 1 && !chbSp2.Checked)
                        {

                        }
                        else
                        {
                            if (i == 2 && !chbSp3.Checked)
                            {

                            }
                            else
                            {


                                // The group equal to nRayNum gets a thicker, solid axis ray:
                                // pattern 65535 sets all 16 stipple bits, while 43690 sets every
                                // other bit and gives a dashed line.
                                if (i == nRayNum)
                                {
                                    GL.glLineWidth(1.5F);
                                    GL.glLineStipple(3, 65535);

                                }
                                else
                                {
                                    GL.glLineWidth(1.0F);
                                    GL.glLineStipple(3, 43690);
                                }
                                // jj is the zero-based index of the group's selected box, so
                                // nBoxSel1..3 are one-based and must be at least 1 for the array
                                // reads below.
                                int jj;
                                if (i == 0)
                                {
                                    jj = nBoxSel1 - 1;
                                    SA = SA_Arr1[jj];
                                }
                                else if (i == 1)
                                {
                                    jj = nBoxSel2 - 1;
                                    SA = SA_Arr2[jj];
                                }
                                else
                                {
                                    jj = nBoxSel3 - 1;
                                    SA = SA_Arr3[jj];
                                }


                                // AngRad0 keeps the axis angle, so the edge rays drawn later start
                                // from the same rotated start point as the axis ray and differ
                                // only in direction.
                                Ang1 = SA;
                                SA_Rad = SA * DegRad;
                                AngRad0 = SA_Rad;
                                // nType 1 makes DrawRayGL store this axis ray's clipped ends in
                                // pRst[i] and pRend[i].
                                DrawRayGL(i, AngRad0, SA, SA_Rad, 1);
                                // Disper is the spread in degrees on the minus side of the axis
                                // and BDisper on the plus side. A CBT70JE box leaves through
                                // continue, so it gets an axis ray but no edge rays. For example,
                                // CBT100LA gives ±12.5 with chbBN ticked and ±22.5 without, and
                                // CBT200LA_PGC gives 7.5 below and 15 above the axis.
                                if (i == 0)
                                {
                                    if (Box_type1[jj] == BoxTypes.CBT70JE)
                                    {
                                        continue;
                                    }
                                    else if (Box_type1[jj] == BoxTypes.CBT50LA)
                                    {
                                        Disper = 10;
                                        BDisper = 10;
                                    }
                                    else if (Box_type1[jj] == BoxTypes.CBT100LA)
                                    {
                                        if (chbBN_Arr1[jj].Checked)
                                        {
                                            Disper = 12.5F;
                                            BDisper = 12.5F;
                                        }
                                        else
                                        {
                                            Disper = 22.5F;
                                            BDisper = 22.5F;
                                        }

                                    }
                                    else if (Box_type1[jj] == BoxTypes.CBT200LA_SYM)
                                    {
                                        if (chbBN_Arr1[jj].Checked == true)
                                        {
                                            Disper = 7.5F;
                                            BDisper = 7.5F;
                                        }
                                        else
                                        {
                                            Disper = 15;
                                            BDisper = 15;
                                        }
                                    }
                                    else if (Box_type1[jj] == BoxTypes.CBT200LA_PGC)
                                    {
                                        Disper = 7.5F;
                                        BDisper = 15;
                                    }
                                    else if (Box_type1[jj] == BoxTypes.CBT70JE)
                                    {
                                        Disper = 15;
                                        BDisper = 15;
                                    }
                                    else
                                    {
                                        // Any box type not matched above, such as CBT70J or
                                        // CBT70J_70JE, gets an asymmetric spread: 7.5 below and
                                        // 17.5 above with chbBN ticked, otherwise 17.5 and 27.5.
                                        if (chbBN_Arr1[jj].Checked == true)
                                        {
                                            Disper = 7.5F;
                                            BDisper = 17.5F;
                                        }
                                        else
                                        {
                                            Disper = 17.5F;
                                            BDisper = 27.5F;
                                        }

                                    }
                                }
                                else if (i == 1)
                                {
                                    // Groups 1 and 2 apply the same type table as group 0, using
                                    // Box_type2/chbBN_Arr2 and Box_type3/chbBN_Arr3 respectively.
                                    if (Box_type2[jj] == BoxTypes.CBT70JE)
                                    {
                                        continue;
                                    }
                                    else if (Box_type2[jj] == BoxTypes.CBT50LA)
                                    {
                                        Disper = 10;
                                        BDisper = 10;
                                    }
                                    else if (Box_type2[jj] == BoxTypes.CBT100LA)
                                    {
                                        if (chbBN_Arr2[jj].Checked)
                                        {
                                            Disper = 12.5F;
                                            BDisper = 12.5F;
                                        }
                                        else
                                        {
                                            Disper = 22.5F;
                                            BDisper = 22.5F;
                                        }

                                    }
                                    else if (Box_type2[jj] == BoxTypes.CBT200LA_SYM)
                                    {
                                        if (chbBN_Arr2[jj].Checked == true)
                                        {
                                            Disper = 7.5F;
                                            BDisper = 7.5F;
                                        }
                                        else
                                        {
                                            Disper = 15;
                                            BDisper = 15;
                                        }
                                    }
                                    else if (Box_type2[jj] == BoxTypes.CBT200LA_PGC)
                                    {
                                        Disper = 7.5F;
                                        BDisper = 15;
                                    }
                                    else if (Box_type2[jj] == BoxTypes.CBT70JE)
                                    {
                                        Disper = 15;
                                        BDisper = 15;
                                    }
                                    else
                                    {

                                        if (chbBN_Arr2[jj].Checked == true)
                                        {
                                            Disper = 7.5F;
                                            BDisper = 17.5F;
                                        }
                                        else
                                        {
                                            Disper = 17.5F;
                                            BDisper = 27.5F;
                                        }

                                    }
                                }
                                else
                                {
                                    if (Box_type3[jj] == BoxTypes.CBT70JE)
                                    {
                                        continue;
                                    }
                                    else if (Box_type3[jj] == BoxTypes.CBT50LA)
                                    {
                                        Disper = 10;
                                        BDisper = 10;
                                    }
                                    else if (Box_type3[jj] == BoxTypes.CBT100LA)
                                    {
                                        if (chbBN_Arr3[jj].Checked)
                                        {
                                            Disper = 12.5F;
                                            BDisper = 12.5F;
                                        }
                                        else
                                        {
                                            Disper = 22.5F;
                                            BDisper = 22.5F;
                                        }

                                    }
                                    else if (Box_type3[jj] == BoxTypes.CBT200LA_SYM)
                                    {
                                        if (chbBN_Arr3[jj].Checked == true)
                                        {
                                            Disper = 7.5F;
                                            BDisper = 7.5F;
                                        }
                                        else
                                        {
                                            Disper = 15;
                                            BDisper = 15;
                                        }
                                    }
                                    else if (Box_type3[jj] == BoxTypes.CBT200LA_PGC)
                                    {
                                        Disper = 7.5F;
                                        BDisper = 15;
                                    }
                                    else if (Box_type3[jj] == BoxTypes.CBT70JE)
                                    {
                                        Disper = 15;
                                        BDisper = 15;
                                    }
                                    else
                                    {
                                        if (chbBN_Arr3[jj].Checked == true)
                                        {
                                            Disper = 7.5F;
                                            BDisper = 17.5F;
                                        }
                                        else
                                        {
                                            Disper = 17.5F;
                                            BDisper = 27.5F;
                                        }

                                    }
                                }


                                // Edge rays are thin and use stipple factor 6, which repeats each
                                // pattern bit over six pixels and so gives longer dashes than the
                                // unselected axis rays.
                                GL.glLineWidth(1.0F);
                                GL.glLineStipple(6, 43690);
                                // Worked example: an axis at SA = -20 on a CBT50LA gives edge rays
                                // at -30 and -10 degrees, and both are passed AngRad0 so they
                                // start where the axis ray starts.
                                Ang1 = SA - Disper;
                                SA_Rad = Ang1 * DegRad;
                                DrawRayGL(i, AngRad0, Ang1, SA_Rad, 2);
                                Ang1 = SA + BDisper;
                                SA_Rad = Ang1 * DegRad;
                                // When nBoxNum == 1, the plus-side edge ray is drawn for the first
                                // ticked group (chbSp1, then chbSp2, else group 2) instead of
                                // group i. The minus-side edge ray above always uses i.
                                if (nBoxNum == 1)
                                {
                                    if (chbSp1.Checked)
                                    {
                                        DrawRayGL(0, AngRad0, Ang1, SA_Rad, 2);
                                    }
                                    else if (chbSp2.Checked)
                                    {
                                        DrawRayGL(1, AngRad0, Ang1, SA_Rad, 2);
                                    }
                                    else
                                    {
                                        DrawRayGL(2, AngRad0, Ang1, SA_Rad, 2);
                                    }
                                }
                                else
                                {
                                    DrawRayGL(i, AngRad0, Ang1, SA_Rad, 2);
                                }


                            }
                        }
                    }
                }

                // Stipple is switched off so that line drawing done after this pass is not dashed.
                GL.glDisable((uint)GL.DrawGLConst.GL_LINE_STIPPLE);
            }
        }

        /// <summary>
        /// Draws one ray as a GL_LINES pair from a start point tied to speaker N. It ends at the
        /// nearest wall hit, or at the grid rectangle's edge when no wall is hit. The start point
        /// is CalcPoint[N] rotated by the axis angle AngRad0 and offset by the speaker's position,
        /// while the direction comes from AngRad. With nType 1 the ends are also stored in
        /// pRst[N]/pRend[N]. Vertices are relative to XGrmin/YGrmin with GL y = 0, so plan Y
        /// becomes GL z.
        /// </summary>
        private void DrawRayGL(int N, float AngRad0, float Ang, float AngRad, int nType)
        {
            {

                int i;
                int k;
                double sa;
                double ca;
                float Xstart = 0;
                float Ystart = 0;
                PointF pR1 = new PointF();
                PointF pR2 = new PointF();
                PointF p1 = new PointF();
                PointF p2 = new PointF();
                PointF p3 = new PointF();
                // P, bInt and mindist2 hold, per wall index 0..3, the hit point, whether a hit was
                // found and its distance from the start point.
                PointF[] P = new PointF[4];
                bool[] bInt = new bool[4];
                float[] mindist2 = new float[4];
                bool bRayLine;
                float MinDist2 = 0;
                int nIndexPl;
                double u;

                GL.glBegin((uint)GL.DrawGLConst.GL_LINES);
                // The rotation is x' = x·cos + y·sin and y' = -x·sin + y·cos. With a 90-degree
                // axis, a CalcPoint offset of (1, 0) becomes (0, -1).
                sa = Math.Sin(AngRad0);
                ca = Math.Cos(AngRad0);
                // Because == binds tighter than &, this is bBoxes1 AND (N == 0) without
                // short-circuiting. When a bBoxes flag matches N, the offset is mXb/mYb; otherwise
                // it is the group's own Sp1X..Sp3X position.
                if (bBoxes1 & N == 0)
                {
                    // Units differ by branch. With nUnits == 1, only the local offset is scaled by
                    // m2Ft before mXb/mYb is added; otherwise the whole sum is scaled. The final
                    // else branch always scales the local offset and never the Sp position.
                    if (nUnits == 1)
                    {
                        Xstart = CalcPoint[0].X * m2Ft;
                        Ystart = CalcPoint[0].Y * m2Ft;
                        pR1.X = (mXb + (float)(Xstart * ca + Ystart * sa));
                        pR1.Y = (mYb + (float)(-Xstart * sa + Ystart * ca));
                    }
                    else
                    {
                        Xstart = CalcPoint[0].X;
                        Ystart = CalcPoint[0].Y;
                        pR1.X = (mXb + (float)(Xstart * ca + Ystart * sa)) * m2Ft;
                        pR1.Y = (mYb + (float)(-Xstart * sa + Ystart * ca)) * m2Ft;
                    }
                }
                else if (bBoxes2 & N == 1)
                {
                    if (nUnits == 1)
                    {
                        Xstart = CalcPoint[1].X * m2Ft;
                        Ystart = CalcPoint[1].Y * m2Ft;
                        pR1.X = (mXb + (float)(Xstart * ca + Ystart * sa));
                        pR1.Y = (mYb + (float)(-Xstart * sa + Ystart * ca));
                    }
                    else
                    {
                        Xstart = CalcPoint[1].X;
                        Ystart = CalcPoint[1].Y;
                        pR1.X = (mXb + (float)(Xstart * ca + Ystart * sa)) * m2Ft;
                        pR1.Y = (mYb + (float)(-Xstart * sa + Ystart * ca)) * m2Ft;
                    }

                }
                else if (bBoxes3 & N == 2)
                {
                    if (nUnits == 1)
                    {
                        Xstart = CalcPoint[2].X * m2Ft;
                        Ystart = CalcPoint[2].Y * m2Ft;
                        pR1.X = (mXb + (float)(Xstart * ca + Ystart * sa));
                        pR1.Y = (mYb + (float)(-Xstart * sa + Ystart * ca));
                    }
                    else
                    {
                        Xstart = CalcPoint[2].X;
                        Ystart = CalcPoint[2].Y;
                        pR1.X = (mXb + (float)(Xstart * ca + Ystart * sa)) * m2Ft;
                        pR1.Y = (mYb + (float)(-Xstart * sa + Ystart * ca)) * m2Ft;
                    }

                }
                else
                {
                    Xstart = CalcPoint[N].X * m2Ft;
                    Ystart = CalcPoint[N].Y * m2Ft;
                    if (N == 0)
                    {
                        pR1.X = Sp1X + (float)(Xstart * ca + Ystart * sa);
                        pR1.Y = Sp1Y + (float)(-Xstart * sa + Ystart * ca);
                    }
                    else if (N == 1)
                    {
                        pR1.X = Sp2X + (float)(Xstart * ca + Ystart * sa);
                        pR1.Y = Sp2Y + (float)(-Xstart * sa + Ystart * ca);
                    }
                    else
                    {
                        pR1.X = Sp3X + (float)(Xstart * ca + Ystart * sa);
                        pR1.Y = Sp3Y + (float)(-Xstart * sa + Ystart * ca);
                    }

                }
                // pR2 lies 10 units along the ray and only defines the ray line for LineSLineS. Y
                // is subtracted, so a positive angle heads toward smaller Y: at AngRad = 0, pR2 is
                // pR1 plus (10, 0).
                pR2.X = pR1.X + (float)(10 * Math.Cos(AngRad));
                pR2.Y = pR1.Y - (float)(10 * Math.Sin(AngRad));



                bRayLine = false;

                // With bRaysSh set, each enabled wall is tested. Its segment ends are read from
                // PlaneCoords columns 0/2 and 1/3, u is the position along that wall, and the hit
                // point is p1 + u·(p2 - p1).
                if (bRaysSh)
                {

                    for (i = 0; i <= 3; i++)
                    {
                        if (bDrawPL[i])
                        {
                            p1.X = PlaneCoords[i, 0];
                            p1.Y = PlaneCoords[i, 2];
                            p2.X = PlaneCoords[i, 1];
                            p2.Y = PlaneCoords[i, 3];
                            u = 0;
                            if (LineSLineS(p1, p2, pR1, pR2, out u))
                            {
                                P[i].X = (float)(p1.X + u * (p2.X - p1.X));
                                P[i].Y = (float)(p1.Y + u * (p2.Y - p1.Y));
                                mindist2[i] = Distance(pR1.X, pR1.Y, P[i].X, P[i].Y);
                                bInt[i] = true;
                                bRayLine = true;
                            }
                            else
                            {
                                bInt[i] = false;
                            }

                        }
                    }

                }
                else
                {
                    bRayLine = false;
                }

                // The nearest hit wins. MinDist2 starts at 10000, so a hit at that distance or
                // farther is never chosen, and if no distance is smaller nIndexPl stays at wall 0.
                nIndexPl = 0;
                MinDist2 = 10000.0F;
                if (bRayLine)
                {
                    for (i = 0; i <= 3; i++)
                    {
                        if (bDrawPL[i] && bInt[i] && MinDist2 > mindist2[i])
                        {
                            MinDist2 = mindist2[i];
                            nIndexPl = i;
                        }
                    }


                    // The axis ray's ends are divided back by m2Ft when nUnits is not 1, then
                    // stored in pRst/pRend, and those stored values are what is drawn.
                    if (nType == 1)
                    {
                        if (nUnits == 1)
                        {
                            pRst[N] = pR1;
                            pRend[N] = P[nIndexPl];
                        }
                        else
                        {
                            pRst[N] = new PointF(pR1.X / m2Ft, pR1.Y / m2Ft);
                            pRend[N] = new PointF(P[nIndexPl].X / m2Ft, P[nIndexPl].Y / m2Ft);
                        }
                        // Уст-ка начала и конца в начало отсчета сетки
                        GL.glVertex3f(pRst[N].X - XGrmin, 0, pRst[N].Y - YGrmin);
                        GL.glVertex3f(pRend[N].X - XGrmin, 0, pRend[N].Y - YGrmin);

                    }
                    else
                    {
                        // Edge rays go through the same conversion into p3 and p1, but pRst/pRend
                        // are left untouched.
                        if (nUnits == 1)
                        {
                            p3 = pR1;
                            p1 = P[nIndexPl];
                        }
                        else
                        {
                            p3 = new PointF(pR1.X / m2Ft, pR1.Y / m2Ft);
                            p1 = new PointF(P[nIndexPl].X / m2Ft, P[nIndexPl].Y / m2Ft);
                        }

                        GL.glVertex3f(p3.X - XGrmin, 0, p3.Y - YGrmin);
                        GL.glVertex3f(p1.X - XGrmin, 0, p1.Y - YGrmin);
                    }


                }
                else
                {
                    // Нет пересечения лучей с боками помещения

                    if (nUnits == 2)
                    {
                        // Перевод в метры
                        pR1.X = pR1.X / m2Ft;
                        pR1.Y = pR1.Y / m2Ft;
                        pR2.X = pR2.X / m2Ft;
                        pR2.Y = pR2.Y / m2Ft;
                    }

                    // With no wall hit, the ray is clipped to the rectangle XGrmin..XGrmin+RW by
                    // YGrmin..YGrmin+RH. Rays from -90 to 90 degrees are tried first against the
                    // right edge, and if that test fails, against a horizontal edge.
                    if (Ang >= -90 & Ang <= 90)
                    {
                        p1.X = (XGrmin + RW);
                        p1.Y = YGrmin;
                        p2.X = p1.X;
                        p2.Y = (YGrmin + RH);
                        if (LineSLineS(p1, p2, pR1, pR2, out u))
                        {
                            p3.X = (float)(p1.X + u * (p2.X - p1.X));
                            p3.Y = (float)(p1.Y + u * (p2.Y - p1.Y));
                            GL.glVertex3f(pR1.X - XGrmin, 0, pR1.Y - YGrmin);
                            GL.glVertex3f(p3.X - XGrmin, 0, p3.Y - YGrmin);
                            if (nType == 1)
                            {
                                pRst[N] = pR1;
                                pRend[N] = p3;
                            }
                        }
                        else
                        {
                            p1.X = XGrmin;
                            // A positive angle moves toward smaller Y because pR2 subtracts the
                            // sine, so 0..90 tries y = YGrmin and negative angles try y = YGrmin +
                            // RH. Example: at Ang = 45, a ray missing the right edge is tested
                            // against y = YGrmin.
                            if (Ang >= 0 & Ang <= 90)
                            {
                                p1.Y = YGrmin;
                            }
                            else
                            {
                                p1.Y = (YGrmin + RH);
                            }

                            p2.X = (XGrmin + RW);
                            p2.Y = p1.Y;
                            if (LineSLineS(p1, p2, pR1, pR2, out u))
                            {
                                p3.X = (float)(p1.X + u * (p2.X - p1.X));
                                p3.Y = (float)(p1.Y + u * (p2.Y - p1.Y));
                                GL.glVertex3f(pR1.X - XGrmin, 0, pR1.Y - YGrmin);
                                GL.glVertex3f(p3.X - XGrmin, 0, p3.Y - YGrmin);
                                if (nType == 1)
                                {
                                    pRst[N] = pR1;
                                    pRend[N] = p3;
                                }
                            }
                        }
                    }
                    else if (Ang > 90)
                    {
                        // Above 90 degrees the ray heads toward smaller X and smaller Y, so the
                        // YGrmin edge is tried before the left edge x = XGrmin.
                        p1.X = XGrmin;
                        p1.Y = YGrmin;
                        p2.X = (XGrmin + RW);
                        p2.Y = p1.Y;
                        if (LineSLineS(p1, p2, pR1, pR2, out u))
                        {
                            p3.X = (float)(p1.X + u * (p2.X - p1.X));
                            p3.Y = (float)(p1.Y + u * (p2.Y - p1.Y));
                            GL.glVertex3f(pR1.X - XGrmin, 0, pR1.Y - YGrmin);
                            GL.glVertex3f(p3.X - XGrmin, 0, p3.Y - YGrmin);
                            if (nType == 1)
                            {
                                pRst[N] = pR1;
                                pRend[N] = p3;
                            }
                        }
                        else
                        {
                            p1.X = XGrmin;
                            p1.Y = YGrmin;
                            p2.X = XGrmin;
                            p2.Y = (YGrmin + RH);
                            if (LineSLineS(p1, p2, pR1, pR2, out u))
                            {
                                p3.X = (float)(p1.X + u * (p2.X - p1.X));
                                p3.Y = (float)(p1.Y + u * (p2.Y - p1.Y));
                                GL.glVertex3f(pR1.X - XGrmin, 0, pR1.Y - YGrmin);
                                GL.glVertex3f(p3.X - XGrmin, 0, p3.Y - YGrmin);
                                if (nType == 1)
                                {
                                    pRst[N] = pR1;
                                    pRend[N] = p3;
                                }
                            }
                        }
                    }

                }

                // glEnd closes the batch even when no vertex was emitted. Angles below -90 match
                // no branch, and a failed edge test draws nothing; in both cases an nType 1 call
                // leaves pRst[N]/pRend[N] as they were.
                GL.glEnd();
            }
        }


        /// <summary>
        /// Returns the smallest X of the selected outline of group nBox (1..3) after rotating each
        /// point by the box's aim angle, with points scaled by m2Ft first when nUnits is 1. minXrot
        /// starts at 0, so the result is never above 0. Outline X values of -0.2 and 0.3 at angle 0
        /// give -0.2, while an outline wholly at positive X, an empty outline or an untabled type
        /// gives 0. An nBox outside 1..3 leaves angle 0 and type CBT50LA.
        /// </summary>
        private float CheckCoordsBoxes(SpeakerData SpData, int nBox)
        {
            int i;
            int jj = 0;
            int N = 0;
            float x = 0;
            float Xrot;
            float Xmin = 0;
            float y = 0;
            float Yrot;
            float minXrot = 0;
            BoxTypes Box_typ = BoxTypes.CBT50LA;
            float SA_Rad = 0;
            double sa;
            double ca;

            if (nBox == 1)
            {
                jj = nBoxSel1 - 1;
                SA_Rad = SA_Arr1[jj] * DegRad;
                Box_typ = Box_type1[nBoxSel1 - 1];
            }
            else if (nBox == 2)
            {
                jj = nBoxSel2 - 1;
                SA_Rad = SA_Arr2[jj] * DegRad;
                Box_typ = Box_type2[nBoxSel2 - 1];
            }
            else if (nBox == 3)
            {
                jj = nBoxSel3 - 1;
                SA_Rad = SA_Arr3[jj] * DegRad;
                Box_typ = Box_type3[nBoxSel3 - 1];
            }

            // Each box type reads its own outline table, and both CBT200LA variants share table 5.
            // A type not listed keeps N = 0, so the loop below does nothing.
            if (Box_typ == BoxTypes.CBT50LA)
            {
                N = data.nBPnts1;
            }
            else if (Box_typ == BoxTypes.CBT100LA)
            {
                N = data.nBPnts2;
            }
            else if (Box_typ == BoxTypes.CBT70J)
            {
                N = data.nBPnts3;
            }
            else if (Box_typ == BoxTypes.CBT70J_70JE)
            {
                N = data.nBPnts4;
            }
            else if (Box_typ == BoxTypes.CBT200LA_SYM | Box_typ == BoxTypes.CBT200LA_PGC)
            {
                N = data.nBPnts5;
            }
            else if (Box_typ == BoxTypes.CBT70JE)
            {
                N = data.nBPnts6;
            }
            sa = Math.Sin(SA_Rad);
            ca = Math.Cos(SA_Rad);
            for (i = 0; i < N; i++)
            {
                if (nUnits == 1)
                {
                    if (Box_typ == BoxTypes.CBT50LA)
                    {
                        x = (data.Xcrd1[i] * m2Ft);
                        y = (data.Ycrd1[i] * m2Ft);
                    }
                    else if (Box_typ == BoxTypes.CBT100LA)
                    {
                        x = (data.Xcrd2[i] * m2Ft);
                        y = (data.Ycrd2[i] * m2Ft);
                    }
                    else if (Box_typ == BoxTypes.CBT70J)
                    {
                        x = (data.Xcrd3[i] * m2Ft);
                        y = (data.Ycrd3[i] * m2Ft);
                    }
                    else if (Box_typ == BoxTypes.CBT70J_70JE)
                    {
                        x = (data.Xcrd4[i] * m2Ft);
                        y = (data.Ycrd4[i] * m2Ft);
                    }
                    else if (Box_typ == BoxTypes.CBT200LA_SYM | Box_typ == BoxTypes.CBT200LA_PGC)
                    {
                        x = (data.Xcrd5[i] * m2Ft);
                        y = (data.Ycrd5[i] * m2Ft);
                    }
                    else if (Box_typ == BoxTypes.CBT70JE)
                    {
                        x = (data.Xcrd6[i] * m2Ft);
                        y = (data.Ycrd6[i] * m2Ft);
                    }
                }
                else
                {
                    if (Box_typ == BoxTypes.CBT50LA)
                    {
                        x = data.Xcrd1[i];
                        y = (data.Ycrd1[i]);
                    }
                    else if (Box_typ == BoxTypes.CBT100LA)
                    {
                        x = data.Xcrd2[i];
                        y = (data.Ycrd2[i]);
                    }
                    else if (Box_typ == BoxTypes.CBT70J)
                    {
                        x = data.Xcrd3[i];
                        y = (data.Ycrd3[i]);
                    }
                    else if (Box_typ == BoxTypes.CBT70J_70JE)
                    {
                        x = data.Xcrd4[i];
                        y = (data.Ycrd4[i]);
                    }
                    else if (Box_typ == BoxTypes.CBT200LA_SYM | Box_typ == BoxTypes.CBT200LA_PGC)
                    {
                        x = data.Xcrd5[i];
                        y = (data.Ycrd5[i]);
                    }
                    else if (Box_typ == BoxTypes.CBT70JE)
                    {
                        x = (data.Xcrd6[i]);
                        y = (data.Ycrd6[i]);
                    }
                }


                // Only the rotated X is tracked.
                Xrot = (float)(x * ca + y * sa);
                if (minXrot > Xrot)
                {
                    minXrot = Xrot;
                }
            }
            return minXrot;
        }


        /// <summary>
        /// Fills the selected outline of group nBox as one GL_POLYGON, blue when bHL is set and
        /// black otherwise. Points are chosen and scaled as in CheckCoordsBoxes and rotated by the
        /// box's aim angle. No position offset is added, so where the shape lands depends on the GL
        /// transform current at the call. GL_POLYGON fills correctly only for a convex outline
        /// whose points are in order around it.
        /// </summary>
        private void DrawDllBoxes(SpeakerData SpData, bool bHL, int nBox)
        {
            if (bHL)
            {
                GL.glColor3f(0, 0, 1);
            }
            else
            {
                GL.glColor3f(0, 0, 0);
            }

            int i;
            int jj = 0;
            int N = 0;
            float x = 0;
            float Xrot;
            float Xmin = 0;
            float y = 0;
            float Yrot;
            float Ymin = 0;
            BoxTypes Box_typ = BoxTypes.CBT50LA;
            float SA_Rad = 0;


            if (nBox == 1)
            {
                jj = nBoxSel1 - 1;
                SA_Rad = SA_Arr1[jj] * DegRad;
                Box_typ = Box_type1[nBoxSel1 - 1];
            }
            else if (nBox == 2)
            {
                jj = nBoxSel2 - 1;
                SA_Rad = SA_Arr2[jj] * DegRad;
                Box_typ = Box_type2[nBoxSel2 - 1];
            }
            else if (nBox == 3)
            {
                jj = nBoxSel3 - 1;
                SA_Rad = SA_Arr3[jj] * DegRad;
                Box_typ = Box_type3[nBoxSel3 - 1];
            }

            if (Box_typ == BoxTypes.CBT50LA)
            {
                N = data.nBPnts1;
            }
            else if (Box_typ == BoxTypes.CBT100LA)
            {
                N = data.nBPnts2;
            }
            else if (Box_typ == BoxTypes.CBT70J)
            {
                N = data.nBPnts3;
            }
            else if (Box_typ == BoxTypes.CBT70J_70JE)
            {
                N = data.nBPnts4;
            }
            else if (Box_typ == BoxTypes.CBT200LA_SYM | Box_typ == BoxTypes.CBT200LA_PGC)
            {
                N = data.nBPnts5;
            }
            else if (Box_typ == BoxTypes.CBT70JE)
            {
                N = data.nBPnts6;
            }

            // Math.Sin and Math.Cos return double, so each rotated vertex is cast back to float
            // below.
            var sa = Math.Sin(SA_Rad);
            var ca = Math.Cos(SA_Rad);

            GL.glPolygonMode(GL.DrawBufferMode.GL_FRONT_AND_BACK, GL.PolygonMode.GL_FILL);
            GL.glBegin((uint)GL.DrawGLConst.GL_POLYGON);
            for (i = 0; i < N; i++)
            {
                if (nUnits == 1)
                {
                    if (Box_typ == BoxTypes.CBT50LA)
                    {
                        x = (data.Xcrd1[i] * m2Ft);
                        y = (data.Ycrd1[i] * m2Ft);
                    }
                    else if (Box_typ == BoxTypes.CBT100LA)
                    {
                        x = (data.Xcrd2[i] * m2Ft);
                        y = (data.Ycrd2[i] * m2Ft);
                    }
                    else if (Box_typ == BoxTypes.CBT70J)
                    {
                        x = (data.Xcrd3[i] * m2Ft);
                        y = (data.Ycrd3[i] * m2Ft);
                    }
                    else if (Box_typ == BoxTypes.CBT70J_70JE)
                    {
                        x = (data.Xcrd4[i] * m2Ft);
                        y = (data.Ycrd4[i] * m2Ft);
                    }
                    else if (Box_typ == BoxTypes.CBT200LA_SYM | Box_typ == BoxTypes.CBT200LA_PGC)
                    {
                        x = (data.Xcrd5[i] * m2Ft);
                        y = (data.Ycrd5[i] * m2Ft);
                    }
                    else if (Box_typ == BoxTypes.CBT70JE)
                    {
                        x = (data.Xcrd6[i] * m2Ft);
                        y = (data.Ycrd6[i] * m2Ft);
                    }
                }
                else
                {
                    if (Box_typ == BoxTypes.CBT50LA)
                    {
                        x = data.Xcrd1[i];
                        y = (data.Ycrd1[i]);
                    }
                    else if (Box_typ == BoxTypes.CBT100LA)
                    {
                        x = data.Xcrd2[i];
                        y = (data.Ycrd2[i]);
                    }
                    else if (Box_typ == BoxTypes.CBT70J)
                    {
                        x = data.Xcrd3[i];
                        y = (data.Ycrd3[i]);
                    }
                    else if (Box_typ == BoxTypes.CBT70J_70JE)
                    {
                        x = data.Xcrd4[i];
                        y = (data.Ycrd4[i]);
                    }
                    else if (Box_typ == BoxTypes.CBT200LA_SYM | Box_typ == BoxTypes.CBT200LA_PGC)
                    {
                        x = data.Xcrd5[i];
                        y = (data.Ycrd5[i]);
                    }
                    else if (Box_typ == BoxTypes.CBT70JE)
                    {
                        x = (data.Xcrd6[i]);
                        y = (data.Ycrd6[i]);
                    }
                }


                // This is the same rotation as DrawRayGL's start point, and plan Y is sent to GL z
                // with y = 0.
                Xrot = (float)(x * ca + y * sa);
                Yrot = (float)(-x * sa + y * ca);
                GL.glVertex3f(Xrot, 0, Yrot);
            }
            GL.glEnd();
            // Line width is reset to 1 after the fill; the polygon itself does not use it.
            GL.glLineWidth(1);
        }

        /// <summary>
        /// Works out the mesh cell window nXb1dr..nXb2dr by nZb1dr..nZb2dr that covers the room and
        /// that DrawPlaneSmooth loops over, so it must run before drawing. The room start is
        /// shifted by the reference point X0/Y0 (Sp0X/Sp0Y, divided by m2Ft unless nUnits is 1) and
        /// by the grid origin. Cell indices come from dividing by Step0X/Step0Z.
        /// </summary>
        private void CalcDrawCoords()
        {
            if (nUnits == 1)
            {
                X0 = Sp0X;
                Y0 = Sp0Y;
            }
            else
            {
                X0 = Sp0X / m2Ft;
                Y0 = Sp0Y / m2Ft;
            }


            float XrmStart = (DistX - X0 + XGrmin);
            float ZrmStart = (DistZ - Y0 + YGrmin);

            float XrmEnd = (XrmStart + Xlen);
            float ZrmEnd = (ZrmStart + Zlen);

            // The (int) cast truncates toward zero, and the end index gets one extra cell to cover
            // a partial last cell. For example, XrmStart = 1.9 with Step0X = 0.5 gives nStX1 = 3.
            int nStX1 = (int)(XrmStart / Step0X);
            int nStZ1 = (int)(ZrmStart / Step0Z);
            int nStX2 = (int)(XrmEnd / Step0X) + 1;
            int nStZ2 = (int)(ZrmEnd / Step0Z) + 1;



            // Start indices are rounded down and end indices up to multiples of 4: nStX1 = 7 gives
            // 4, nStX2 = 10 gives 12, and nStX2 = 12 stays 12. Division truncates toward zero, so
            // a negative start such as -5 becomes -4.
            nXb1dr = (nStX1 / 4) * 4; // Первое значение массива R1, G1, B1 (по одной оси)
            int i = (nStX2 / 4) * 4;
            if ((i == nStX2))
            {
                nXb2dr = nStX2;
            }
            else
            {
                nXb2dr = i + 4;
            }

            npXrm = (nXb2 - nXb1);
            nZb1dr = (nStZ1 / 4) * 4; // Первое значение массива R1, G1, B1 (по одной оси)
            i = (nStZ2 / 4) * 4;
            if ((i == nStZ2))
            {
                nZb2dr = nStZ2;
            }
            else
            {
                nZb2dr = i + 4;
            }


        }

        /// <summary>
        /// Draws the colour map as quads in the y = 0 plane over the window set by CalcDrawCoords,
        /// one GL_QUADS batch per column. Each quad's corners are the Mesh entry plus a step,
        /// coloured from the arrays at (i,j), (i+1,j), (i+1,j+1) and (i,j+1), so GL blends colour
        /// across the cell under smooth shading. ScaleD below 2 uses Mesh and Rp/Gp/Bp with step
        /// StepA; otherwise Mesh2 and Rp2/Gp2/Bp2 at doubled indices with half the step.
        /// </summary>
        private void DrawPlaneSmooth()
        {
            int i;
            int A;
            int j;
            int B;
            int k;
            int C;
            int n;
            int m;
            int A1;
            int B1;
            int C1;
            int n1;
            int m1;
            float XS;

            // Xp is the shared vertex buffer for glVertex3fv. Index 1, the height, stays 0 for
            // every vertex, and only indices 0 and 2 change.
            Xp[1] = 0;
            XS = StepA / 2.0F;

            if (ScaleD < 2.0F)
            {
                for (i = nXb1dr; i < nXb2dr; i++)
                {
                    // Each column's quads are sent in a separate batch, and all of them are closed
                    // by the glEnd after the inner loop.
                    GL.glBegin((uint)GL.DrawGLConst.GL_QUADS);
                    A = i;
                    for (j = nZb1dr; j < nZb2dr; j++)
                    {
                        Xp[0] = Mesh[i, j, 0];
                        B = i;
                        k = j;
                        C = j;
                        GL.glColor3f(Rp[B, k], Gp[B, k], Bp[B, k]);
                        Xp[2] = Mesh[i, j, 1];
                        GL.glVertex3fv(Xp);

                        // Corners go around the cell as (x,z), (x+StepA,z), (x+StepA,z+StepA),
                        // (x,z+StepA). The colour arrays therefore need entries one past nXb2dr-1
                        // and nZb2dr-1.
                        n = i + 1;
                        GL.glColor3f(Rp[n, k], Gp[n, k], Bp[n, k]);
                        Xp[0] = Xp[0] + StepA;
                        GL.glVertex3fv(Xp);

                        m = j + 1;
                        GL.glColor3f(Rp[n, m], Gp[n, m], Bp[n, m]);
                        Xp[2] = Xp[2] + StepA;
                        GL.glVertex3fv(Xp);


                        n = i;
                        GL.glColor3f(Rp[n, m], Gp[n, m], Bp[n, m]);
                        Xp[0] = Mesh[i, j, 0];
                        GL.glVertex3fv(Xp);
                    }
                    GL.glEnd();
                }
            }
            else
            {

                // The fine mesh has two cells per coarse cell on each axis, so the window doubles:
                // nXb1dr = 4 and nXb2dr = 12 become fine columns 8 through 23.
                A1 = nXb1dr * 2;
                B1 = nXb2dr * 2;
                C1 = nZb1dr * 2;
                n1 = nZb2dr * 2;

                XS = StepA / 2.0F;
                for (i = A1; i < B1; i++)
                {
                    GL.glBegin((uint)GL.DrawGLConst.GL_QUADS);
                    A = i;
                    for (j = C1; j < n1; j++)
                    {
                        Xp[0] = Mesh2[i, j, 0];
                        B = i;
                        k = j;
                        C = j;
                        GL.glColor3f(Rp2[B, k], Gp2[B, k], Bp2[B, k]);
                        Xp[2] = Mesh2[i, j, 1];
                        GL.glVertex3fv(Xp);

                        n = i + 1;
                        GL.glColor3f(Rp2[n, k], Gp2[n, k], Bp2[n, k]);
                        Xp[0] = Xp[0] + XS;
                        GL.glVertex3fv(Xp);

                        m = j + 1;
                        GL.glColor3f(Rp2[n, m], Gp2[n, m], Bp2[n, m]);
                        Xp[2] = Xp[2] + XS;
                        GL.glVertex3fv(Xp);

                        n = i;
                        GL.glColor3f(Rp2[n, m], Gp2[n, m], Bp2[n, m]);
                        Xp[0] = Mesh2[i, j, 0];
                        GL.glVertex3fv(Xp);
                    }
                    GL.glEnd();
                }
            }
        }

        /// <summary>
        /// Paints the colour-map legend as one horizontal line per pixel row, from Pmax at the top
        /// down to Pmin, coloured by GetFillColor3. Nothing is painted unless colour-map mode is on
        /// and Pmax is non-zero and differs from Pmin.
        /// </summary>
        private void panelLegend_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

            float PminP;
            float PstP;
            float Pc;
            float r = 0;
            float g = 0;
            float b = 0;
            int i;
            int nPic = panelLegend.Height;
            int nWidth = panelLegend.Width;
            Graphics g1 = e.Graphics;

            if (!rbColMap.Checked)
                return;

            if (Pmax == 0 || Pmax == Pmin)
                return;

            PminP = Pmin;
            // Example: Pmax = 100, Pmin = 80 and a 200-pixel panel give a step of 0.1, so row 0 is
            // 100, row 100 is 90 and row 200 is 80. The loop includes nPic, so it draws nPic + 1
            // rows.
            PstP = (Pmax - Pmin) / nPic;
            Pc = Pmax;


            using (var p = new Pen(Color.Blue))
            {
                for (i = 0; i <= nPic; i++)
                {
                    GetFillColor3(Pc, out r, out g, out b);
                    // Components from GetFillColor3 are on a 0..1 scale and are truncated to
                    // 0..255. Color.FromArgb throws if any result falls outside that range.
                    p.Color = Color.FromArgb((int)(r * 255F), (int)(g * 255F), (int)(b * 255F));
                    g1.DrawLine(p, 0, i, nWidth, i);
                    Pc = Pc - PstP;
                }
            }
        }

        /// <summary>
        /// Only repaints panelText; nothing is recomputed.
        /// </summary>
        private void chbRel_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            panelText.Refresh();
        }

        /// <summary>
        /// Handles the first frequency checkbox, which maps to slot 0 of bIsoDataGood, and does
        /// nothing while bRecalc is false. Otherwise DataChanged runs first. Ticking in ISO mode
        /// recomputes coverage only when slot 0 is not valid and just repaints otherwise, while
        /// ticking in SPL1 mode always runs CalcSPL1. Unticking only repaints panelRoom, and
        /// ticking with neither mode selected does nothing more.
        /// </summary>
        private void chbFreq1_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (!bRecalc)
            {
                return;
            }

            DataChanged();

            if (chbFreq1.Checked)
            {
                if (rbISO.Checked)
                {
                    if (!bIsoDataGood[0])
                        CalcCover();
                    else
                        panelRoom.Refresh();
                }
                else if (rbSPL1.Checked)
                {
                    CalcSPL1();
                }

            }
            else
            {
                panelRoom.Refresh();
            }
        }
        /// <summary>
        /// Same flow as chbFreq1_CheckedChanged, for slot 1.
        /// </summary>
        private void chbFreq2_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (!bRecalc)
            {
                return;
            }


            DataChanged();

            if (chbFreq2.Checked)
            {
                if (rbISO.Checked)
                {
                    if (!bIsoDataGood[1])
                        CalcCover();
                    else
                        panelRoom.Refresh();
                }
                else if (rbSPL1.Checked)
                {
                    CalcSPL1();
                }

            }
            else
            {
                panelRoom.Refresh();
            }
        }
        /// <summary>
        /// Same flow as chbFreq1_CheckedChanged, for slot 2.
        /// </summary>
        private void chbFreq3_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (!bRecalc)
            {
                return;
            }

            DataChanged();

            if (chbFreq3.Checked)
            {
                if (rbISO.Checked)
                {
                    if (!bIsoDataGood[2])
                        CalcCover();
                    else
                        panelRoom.Refresh();
                }
                else if (rbSPL1.Checked)
                {
                    CalcSPL1();
                }

            }
            else
            {
                panelRoom.Refresh();
            }
        }
        /// <summary>
        /// Same flow as chbFreq1_CheckedChanged, for slot 3.
        /// </summary>
        private void chbFreq4_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (!bRecalc)
            {
                return;
            }

            DataChanged();

            if (chbFreq4.Checked)
            {
                if (rbISO.Checked)
                {
                    if (!bIsoDataGood[3])
                        CalcCover();
                    else
                        panelRoom.Refresh();
                }
                else if (rbSPL1.Checked)
                {
                    CalcSPL1();
                }

            }
            else
            {
                panelRoom.Refresh();
            }

        }

        /// <summary>
        /// Sets Zoom to a tenth of the scroll value, so 25 gives 2.5, and does nothing while
        /// bRecalc is false. In SPL1 mode the SPL maps are re-smoothed for every frequency slot i
        /// on every enabled wall j before panelRoom repaints, whether or not bSPLDataGood is set.
        /// </summary>
        private void hsbZoom_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            int i;
            int j;

            if (!bRecalc)
            {
                return;
            }
            Zoom = 0.1F * e.NewValue;

            if (rbSPL1.Checked)
            {

                for (i = 0; i < 4; i++)
                {
                    // Пересчет сглаживания карт SPL
                    for (j = 0; j < 4; j++)
                    {
                        if (bDrawPL[j])
                        {
                            SmoothSPLGr(j, i);
                        }
                    }
                }
                panelRoom.Refresh();
            }

            panelRoom.Refresh();
        }

        /// <summary>
        /// Applies a new smoothing level nSm to each checked display mode, returning early while
        /// bRecalc is false or when the value is unchanged. ISO and SPL1 re-smooth only slots
        /// flagged valid, SPL per enabled wall, and repaint panelRoom. Colour-map mode calls
        /// SmoothISO on R2, R2sm and R2smMax for the three bCalcIsoGL slots and repaints GLwin.
        /// Each mode records its level in nSmIso, nSmSPL or nSmMap.
        /// </summary>
        private void hsbSmooth_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            int i;
            int j;

            if (!bRecalc)
            {
                return;
            }
            if (nSm == e.NewValue)
            {
                return;
            }
            nSm = e.NewValue;

            // The three mode checks are separate ifs, so every checked mode is processed in turn.
            if (rbISO.Checked)
            {
                for (i = 0; i < 4; i++)
                {
                    if (bIsoDataGood[i])
                    {
                        SmoothISO(R1, R1sm, R1smMax, i);
                    }
                }
                nSmIso = nSm;
                panelRoom.Refresh();
            }

            if (rbSPL1.Checked)
            {
                for (i = 0; i < 4; i++)
                {
                    if (bSPLDataGood[i])
                    {
                        for (j = 0; j < 4; j++)
                        {
                            if (bDrawPL[j])
                            {

                                SmoothSPLGr(j, i);
                            }
                        }
                    }
                }
                nSmSPL = nSm;
                panelRoom.Refresh();
            }


            if (rbColMap.Checked)
            {
                for (i = 0; i < 3; i++)
                {
                    if (bCalcIsoGL[i])
                    {
                        SmoothISO(R2, R2sm, R2smMax, i);
                    }
                }
                nSmMap = nSm;
                GLwin.Refresh();
            }
        }

        /// <summary>
        /// Handles a new choice in the first frequency list and does nothing while bRecalc is
        /// false. Otherwise it clears bRedraw and marks slot 0 stale. In colour-map mode it goes on
        /// only if rbFreq1 is checked and the index differs from iFr0; it then clears the
        /// bCalcIsoGL flags, stores the index and calls StartCalc(true). Other modes run CalcSPL1
        /// or CalcCover and repaint panelRoom. Both early returns skip DataChanged and leave
        /// bRedraw false.
        /// </summary>
        private void cbFreq1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            int i;
            if (!bRecalc)
            {
                return;
            }

            bRedraw = false;


            // Slot 0 is invalidated even when an early return follows, so the ISO checkbox path
            // and the smoothing handler treat it as not valid afterwards.
            bSPLDataGood[0] = false;
            bIsoDataGood[0] = false;

            if (rbColMap.Checked)
            {
                if (!rbFreq1.Checked)
                    return;

                if (iFr0 == cbFreq1.SelectedIndex)
                {
                    return;
                }
                // With all three bCalcIsoGL entries cleared, hsbSmooth_Scroll skips colour-map
                // smoothing until those flags are set again.
                for (i = 0; i < 3; i++)
                {
                    bCalcIsoGL[i] = false;
                }
                iFr0 = (cbFreq1.SelectedIndex);
                StartCalc(true);
            }
            else
            {
                if (rbSPL1.Checked)
                {
                    CalcSPL1();
                }
                else if (rbISO.Checked)
                {
                    CalcCover();
                }

                panelRoom.Refresh();
            }

            DataChanged();
        }
    }
}
