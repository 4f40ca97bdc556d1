/*
 * Computes sound pressure levels along up to four room planes, seen from the speaker position in a
 * 2-D top view, as a partial part of the CBT form that runs on the bgWorkerSPL background worker.
 * CalcSPL_BGW first loads speaker and room data and places the speakers. It then casts rays from a
 * source point at each angle index between nGrSt and nGrEnd to find, for each plane, the range of
 * angles whose ray hits that plane before any other plane. For each angle in that range it calls
 * CalcPlaneSPL for every enabled frequency slot whose data is stale and tracks the per-frequency
 * maximum. It marks the slots good and smooths the results. Form fields such as bSPLDataGood,
 * PlaneCoords, nAngS and nAngE carry state between the steps and to the code that draws the
 * results.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace GARVITIA
{
    public partial class CBT : System.Windows.Forms.Form
    {

        /// <summary>
        /// Returns false as soon as CancellationPending is seen at one of its checkpoints. It
        /// returns true when it finishes, or at once when no checked frequency needs recomputing.
        /// Progress goes to the worker through ReportProgress in steps of 5.
        /// </summary>
        private bool CalcSPL_BGW()    // calculate speaker SPL levels on background thread
        {
            // check for enabled frequencies
            bool bNChecks = true;
            // When RW is zero, CalcAutoSize runs before anything else.
            if (RW == 0)
                CalcAutoSize();
            // bNChecks stays true only if every checked frequency box already has good data. An
            // unchecked box never clears it, so with no box checked the method returns true
            // without calculating anything.
            if (chbFreq1.Checked == true && !bSPLDataGood[0])
                bNChecks = false;
            if (chbFreq2.Checked == true && !bSPLDataGood[1])
                bNChecks = false;
            if (chbFreq3.Checked == true && !bSPLDataGood[2])
                bNChecks = false;
            if (chbFreq4.Checked == true && !bSPLDataGood[3])
                bNChecks = false;
            if (bNChecks == true)
                return true;
            // get speaker data
            this.SetSpData(SpData.IPValue);

            if (this.bgWorkerSPL.CancellationPending)
                return false;
            SetRoom();
            // set speaker horizontal position
            float fX, fY;
            // fX and fY are the base of the ray origin for a single box: the first checked of Sp1
            // and Sp2, otherwise Sp3 whether or not chbSp3 is checked. With more boxes they hold
            // Sp1, but the origin below is built from the Sp1/Sp2 midpoint instead.
            if (nBoxNum == 1)
            {  // single speaker case
                if (chbSp1.Checked == true)
                {
                    fX = this.Sp1X;
                    fY = this.Sp1Y;
                }
                else
                {
                    if (chbSp2.Checked == true)
                    {
                        fX = this.Sp2X;
                        fY = this.Sp2Y;
                    }
                    else
                    {
                        fX = this.Sp3X;
                        fY = this.Sp3Y;
                    }
                }
            }
            else
            {  // 2-3 speakers case, fixed horizontal speaker position
                fX = this.Sp1X;
                fY = this.Sp1Y;
            }
            // set calculated speaker coordinates
            if (chbSp1.Checked == true)
            {
                // X0 and Y0 follow the same checkbox preference as above, but they are chosen
                // regardless of nBoxNum.
                X0 = this.Sp1X;
                Y0 = this.Sp1Y;
            }
            else
            {
                if (chbSp2.Checked == true)
                {
                    X0 = this.Sp2X;
                    Y0 = this.Sp2Y;
                }
                else
                {
                    X0 = this.Sp3X;
                    Y0 = this.Sp3Y;
                }
            }
            // The three arrays are zeroed before CalcCoords and SetSpPositions3 run, and
            // SetSpPositions3 receives them.
            fX1[0] = 0F; fX1[1] = 0F; fX1[2] = 0F;
            fX2[0] = 0F; fX2[1] = 0F; fX2[2] = 0F;
            fX3[0] = 0F; fX3[1] = 0F; fX3[2] = 0F;
            CalcCoords();
            SetSpPositions3(fX1, fX2, fX3);
            fXs[0] = 0F;

            // end set speaker coordinates
            PointF Ptgen = new PointF();
            PointF Pt1 = new PointF();
            PointF Pt2 = new PointF();
            PointF[] PL1 = new PointF[4];
            PointF[] PL2 = new PointF[4];
            PointF P11 = new PointF();
            PointF P22 = new PointF();

            // If no visible plane has a positive end Y below, the highest plane stays plane 0.
            nHPl = 0;
            // find visible planes
            for (int k = 0; k < 4; k++)
            {
                // Each PlaneCoords row is read as start X, end X, start Y, end Y, as the PL1/PL2
                // points built below show. A row of four zeros marks a plane that takes no part in
                // any later step.
                if (PlaneCoords[k, 0] != 0F || PlaneCoords[k, 1] != 0F || PlaneCoords[k, 2] != 0F || PlaneCoords[k, 3] != 0F)
                    bDrawPL[k] = true;
                else
                    bDrawPL[k] = false;
            }
            nAng = CalcBoxAngs();

            double U, U1;
            bool bNOk = false;
            float fdist, fdist1, fdist2, fdist3, fdist4;
            float max = 0F;
            U = 0.0;
            // ZoomN is reset to 1 for all four planes, and bCr for the first three, because bCr is
            // only set for plane np-1. The highest plane is the visible one with the largest end
            // Y. Because max starts at 0, only positive values win, and on a tie the lower index
            // is kept.
            for (int j = 0; j < 4; j++)
            {  // find angle plane number 
                ZoomN[j] = 1F;
                if (j != 3)
                    bCr[j] = false;
                if (bDrawPL[j])
                {
                    if (max < PlaneCoords[j, 3])
                    {
                        max = PlaneCoords[j, 3];
                        nHPl = j;
                    }
                }
            }

            // For each visible plane, this first pass finds nAngS and nAngE, the first and last
            // angle indices whose ray reaches this plane before any other visible plane. Either
            // value stays -1 when no such angle exists.
            for (int np = 0; np < 4; np++)
            {  // find plane angles
                if (this.bgWorkerSPL.CancellationPending)
                    return false;
                if (bDrawPL[np])
                {
                    nAngS[np] = -1;
                    nAngE[np] = -1;
                    PL1[np].X = PlaneCoords[np, 0];
                    PL1[np].Y = PlaneCoords[np, 2];
                    PL2[np].X = PlaneCoords[np, 1];
                    PL2[np].Y = PlaneCoords[np, 3];
                    // PlAng is the slope angle of the plane. A vertical plane gets pi/2 to avoid
                    // dividing by zero. Atan only returns values between -pi/2 and pi/2, so the
                    // direction of the segment does not change the result.
                    if (PL2[np].X == PL1[np].X) PlAng[np] = (float)(Math.PI / 2.0);
                    else PlAng[np] = (float)Math.Atan((PL2[np].Y - PL1[np].Y) / (PL2[np].X - PL1[np].X));
                    U1 = 0.0;
                    bool bNew = true;
                    // Scans the angle indices upward for the start angle.
                    for (int i = nGrSt; i < nGrEnd; i++)
                    {  // start angle
                        if (this.bgWorkerSPL.CancellationPending)
                            return false;
                        // BoxAngles values are negated and scaled by DegRad before Cos and Sin are
                        // applied.
                        float fAng = -BoxAngles[i] * DegRad;

                        // The ray origin for one box is fX,fY plus CalcPoint[0]. For more boxes it
                        // is the Sp1/Sp2 midpoint plus the mean of CalcPoint[0] and CalcPoint[1].
                        // CalcPoint is scaled by m2Ft when nUnits is 1. Example with nUnits not 1:
                        // Sp1X=2, Sp2X=4 and CalcPoint X values of 0.1 and 0.3 give 3 + 0.2 = 3.2.
                        if (nBoxNum == 1)
                        {
                            if (nUnits == 1)
                            {
                                Ptgen.X = fX + CalcPoint[0].X * m2Ft;
                                Ptgen.Y = fY + CalcPoint[0].Y * m2Ft;
                            }
                            else
                            {
                                Ptgen.X = fX + CalcPoint[0].X;
                                Ptgen.Y = fY + CalcPoint[0].Y;
                            }
                        }
                        else
                        {
                            if (nUnits == 1)
                            {
                                Ptgen.X = (Sp1X + Sp2X) / 2F + (CalcPoint[0].X + CalcPoint[1].X) * m2Ft / 2F;
                                Ptgen.Y = (Sp1Y + Sp2Y) / 2F + (CalcPoint[0].Y + CalcPoint[1].Y) * m2Ft / 2F;
                            }
                            else
                            {
                                Ptgen.X = (Sp1X + Sp2X) / 2F + (CalcPoint[0].X + CalcPoint[1].X) / 2F;
                                Ptgen.Y = (Sp1Y + Sp2Y) / 2F + (CalcPoint[0].Y + CalcPoint[1].Y) / 2F;
                            }
                        }
                        // Pt1 lies 10 units along the angle from Ptgen, and the two points give
                        // the ray direction passed to LineSLineS.
                        Pt1.X = Ptgen.X + (float)(10F * Math.Cos(fAng));
                        Pt1.Y = Ptgen.Y + (float)(10F * Math.Sin(fAng));
                        // U is the parameter along PL1→PL2, so a point on the plane is PL1 +
                        // U*(PL2-PL1).
                        if (LineSLineS(PL1[np], PL2[np], Ptgen, Pt1, out U))
                        {
                            // Pt2 is built from U1, which is the parameter of the previous angle
                            // that hit this plane, or the current one on the first hit. So fdist
                            // measures to the preceding ray's plane point, and only then does U1
                            // advance to the current U.
                            if (bNew)
                            {
                                U1 = U;
                                bNew = false;
                            }
                            Pt2.X = (float)(PL1[np].X + U1 * (PL2[np].X - PL1[np].X));
                            Pt2.Y = (float)(PL1[np].Y + U1 * (PL2[np].Y - PL1[np].Y));
                            U1 = U;
                            fdist = CalcDist(Ptgen, Pt2);
                            bNOk = false;
                            // A ray counts as blocked when any other visible plane is crossed by
                            // it nearer to Ptgen than fdist. The first such plane ends the check.
                            for (int j = 0; j < 4; j++)
                                if (bDrawPL[j])
                                {
                                    if (j != np)
                                    {
                                        P11.X = PlaneCoords[j, 0];
                                        P11.Y = PlaneCoords[j, 2];
                                        P22.X = PlaneCoords[j, 1];
                                        P22.Y = PlaneCoords[j, 3];
                                        if (LineSLineS(P11, P22, Ptgen, Pt1, out U))
                                        {
                                            Pt2.X = (float)(P11.X + U * (P22.X - P11.X));
                                            Pt2.Y = (float)(P11.Y + U * (P22.Y - P11.Y));
                                            fdist2 = CalcDist(Ptgen, Pt2);
                                            if (fdist2 < fdist)
                                            {
                                                bNOk = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            // The first unblocked angle sets the start one index back, or to nGrSt
                            // when it is the first index scanned. Example: nGrSt=0 and i=5 give
                            // nAngS=4.
                            if (!bNOk)
                            {
                                if (i > nGrSt)
                                {
                                    if (i > 1)
                                        nAngS[np] = i - 1;
                                    else
                                        nAngS[np] = 0;
                                }
                                else
                                    nAngS[np] = nGrSt;
                                break;
                            }
                        }
                    }
                    // end start angle

                    if (nHPl == np && nAngS[np] != -1)
                    {
                        // For the highest plane, nTopAng keeps the found start, and the start is
                        // then moved back to the first index whose angle is at least 30 below it,
                        // or to nGrSt. Example: with angles 0, 5, 10 and so on, a start at index 9
                        // (45) gives a threshold of 15, so the new start is index 3.
                        nTopAng = nAngS[np];
                        float F2BAngr = BoxAngles[nAngS[np]] - 30.0F;
                        if (F2BAngr <= BoxAngles[nGrSt])
                            nAngS[np] = nGrSt;
                        else
                        {
                            for (int i = nGrSt; i < nAngS[np]; i++)
                                if (BoxAngles[i] >= F2BAngr)
                                {
                                    nAngS[np] = i;
                                    break;
                                }
                        }
                    }

                    // end angle
                    if (nAngS[np] == -1)
                        nAngE[np] = -1;
                    else
                    {
                        // Scans down from nGrEnd-1 and stops above nAngS, so an end angle is
                        // always greater than the start. This pass uses the current U directly
                        // rather than the lagged one. If every ray is blocked or misses, nAngE
                        // stays -1 and the plane is skipped in the SPL loop.
                        for (int i = nGrEnd - 1; i > nAngS[np]; i--)
                        {
                            if (this.bgWorkerSPL.CancellationPending)
                                return false;
                            float fAng = -BoxAngles[i] * DegRad;

                            if (nBoxNum == 1)
                            {
                                if (nUnits == 1)
                                {
                                    Ptgen.X = fX + CalcPoint[0].X * m2Ft;
                                    Ptgen.Y = fY + CalcPoint[0].Y * m2Ft;
                                }
                                else
                                {
                                    Ptgen.X = fX + CalcPoint[0].X;
                                    Ptgen.Y = fY + CalcPoint[0].Y;
                                }
                            }
                            else
                            {
                                if (nUnits == 1)
                                {
                                    Ptgen.X = (Sp1X + Sp2X) / 2F + (CalcPoint[0].X + CalcPoint[1].X) * m2Ft / 2F;
                                    Ptgen.Y = (Sp1Y + Sp2Y) / 2F + (CalcPoint[0].Y + CalcPoint[1].Y) * m2Ft / 2F;
                                }
                                else
                                {
                                    Ptgen.X = (Sp1X + Sp2X) / 2F + (CalcPoint[0].X + CalcPoint[1].X) / 2F;
                                    Ptgen.Y = (Sp1Y + Sp2Y) / 2F + (CalcPoint[0].Y + CalcPoint[1].Y) / 2F;
                                }
                            }
                            Pt1.X = Ptgen.X + (float)(10F * Math.Cos(fAng));
                            Pt1.Y = Ptgen.Y + (float)(10F * Math.Sin(fAng));
                            if (LineSLineS(PL1[np], PL2[np], Ptgen, Pt1, out U))
                            {
                                Pt2.X = (float)(PL1[np].X + U * (PL2[np].X - PL1[np].X));
                                Pt2.Y = (float)(PL1[np].Y + U * (PL2[np].Y - PL1[np].Y));
                                fdist3 = CalcDist(Ptgen, Pt2);
                                bNOk = false;
                                for (int j = 0; j < 4; j++)
                                    if (bDrawPL[j])
                                    {
                                        if (j != np)
                                        {
                                            P11.X = PlaneCoords[j, 0];
                                            P11.Y = PlaneCoords[j, 2];
                                            P22.X = PlaneCoords[j, 1];
                                            P22.Y = PlaneCoords[j, 3];
                                            if (LineSLineS(P11, P22, Ptgen, Pt1, out U))
                                            {
                                                Pt2.X = (float)(P11.X + U * (P22.X - P11.X));
                                                Pt2.Y = (float)(P11.Y + U * (P22.Y - P11.Y));
                                                fdist4 = CalcDist(Ptgen, Pt2);
                                                if (fdist4 < fdist3)
                                                {
                                                    bNOk = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                if (!bNOk)
                                {
                                    nAngE[np] = i;
                                    break;
                                }
                            }
                        }
                    }
                    // end end angle
                    if (this.bgWorkerSPL.CancellationPending)
                        return false;

                    //check plane2 perpendicular to plane1 
                    if (np > 0)
                    {
                        // Two planes meet at a corner when the start of plane np equals the end of
                        // plane np-1 exactly. The corner is flagged and stored, and its SPL is
                        // computed for each checked, stale frequency. Here the frequency index is
                        // taken from the combo box's SelectedIndex.
                        if (PlaneCoords[np, 0] == PlaneCoords[np - 1, 1] && PlaneCoords[np, 2] == PlaneCoords[np - 1, 3])
                        {
                            bCr[np - 1] = true;
                            PntsDrCr[np - 1] = new PointF(PlaneCoords[np, 0], PlaneCoords[np, 2]);
                            if (bSPLDataGood[0] == false && chbFreq1.Checked == true)
                            {
                                int k = cbFreq1.SelectedIndex;
                                // Lev is a shared output array: CalcPlaneSPL leaves the level for
                                // index k in Lev[k], and that value is copied into SPLplCr before
                                // the next call can overwrite it.
                                CalcPlaneSPL(np - 1, PntsDrCr[np - 1], Lev, k);
                                SPLplCr[np - 1, k] = Lev[k];
                            }
                            if (bSPLDataGood[1] == false && chbFreq2.Checked == true)
                            {
                                int k = cbFreq2.SelectedIndex;
                                CalcPlaneSPL(np - 1, PntsDrCr[np - 1], Lev, k);
                                SPLplCr[np - 1, k] = Lev[k];
                            }
                            if (bSPLDataGood[2] == false && chbFreq3.Checked == true)
                            {
                                int k = cbFreq3.SelectedIndex;
                                CalcPlaneSPL(np - 1, PntsDrCr[np - 1], Lev, k);
                                SPLplCr[np - 1, k] = Lev[k];
                            }
                            if (bSPLDataGood[3] == false && chbFreq4.Checked == true)
                            {
                                int k = cbFreq4.SelectedIndex;
                                CalcPlaneSPL(np - 1, PntsDrCr[np - 1], Lev, k);
                                SPLplCr[np - 1, k] = Lev[k];
                            }
                        }
                    }
                    // end check plane2 perpendicular to plane1 


                    //end if(bDrawPL...)
                }
            } // end find plane angles



            // for two planes find correct angle range

            for (int np = 0; np < 4; np++)
            {
                if (this.bgWorkerSPL.CancellationPending)
                    return false;
                // This second pass sets ZoomN for each visible plane after the first, based on its
                // relation to the previous plane.
                if (bDrawPL[np] && np > 0)
                {
                    if (bCr[np - 1] == true)
                    { // more than 90 deg
                        if (nBoxNum == 1)
                        {
                            if (nUnits == 1)
                            {
                                Ptgen.X = fX + CalcPoint[0].X * m2Ft;
                                Ptgen.Y = fY + CalcPoint[0].Y * m2Ft;
                            }
                            else
                            {
                                Ptgen.X = fX + CalcPoint[0].X;
                                Ptgen.Y = fY + CalcPoint[0].Y;
                            }
                        }
                        else
                        {
                            if (nUnits == 1)
                            {
                                Ptgen.X = (Sp1X + Sp2X) / 2F + (CalcPoint[0].X + CalcPoint[1].X) * m2Ft / 2F;
                                Ptgen.Y = (Sp1Y + Sp2Y) / 2F + (CalcPoint[0].Y + CalcPoint[1].Y) * m2Ft / 2F;
                            }
                            else
                            {
                                Ptgen.X = (Sp1X + Sp2X) / 2F + (CalcPoint[0].X + CalcPoint[1].X) / 2F;
                                Ptgen.Y = (Sp1Y + Sp2Y) / 2F + (CalcPoint[0].Y + CalcPoint[1].Y) / 2F;
                            }
                        }

                        // For a corner, fdist holds the angle from the ray origin to the corner
                        // point. The Y difference is taken as origin minus corner, while PlAng
                        // uses end minus start. ZoomN becomes 0 only when this angle and PlAng of
                        // the previous plane sum to exactly zero.
                        if (PntsDrCr[np - 1].X == Ptgen.X)
                            fdist = (float)(Math.PI / 2.0);
                        else
                            fdist = (float)Math.Atan((Ptgen.Y - PntsDrCr[np - 1].Y) / (PntsDrCr[np - 1].X - Ptgen.X));
                        if (fdist + PlAng[np - 1] == 0.0F)
                            ZoomN[np] = 0F;
                        else
                            ZoomN[np] = 1F;
                    }
                    else
                        if (nAngS[np - 1] != -1 && nAngE[np] != -1)
                        {
                            // Without a corner, the ranges of the two planes are tested for
                            // overlap: the previous plane starts after this plane ends. When they
                            // are adjacent, the previous start is pulled down to this end;
                            // otherwise the midpoint index is tested. Example: 20 and 10 give
                            // i=15.
                            if (nAngS[np - 1] > nAngE[np])
                            {

                                if (nAngE[np] != -1)
                                {
                                    int i;
                                    if (nAngS[np - 1] == nAngE[np] + 1)
                                    {
                                        nAngS[np - 1] = nAngE[np];
                                        i = nAngE[np];
                                    }
                                    else
                                        i = (nAngS[np - 1] + nAngE[np]) / 2;
                                    fdist1 = BoxAngles[i] * DegRad;
                                    if (fdist1 + PlAng[np - 1] == 0.0F)
                                        ZoomN[np] = 0F;
                                    else
                                        ZoomN[np] = 1F;
                                }
                                else
                                    ZoomN[np] = 0F;
                            }
                        }
                }
            }
            // Progress starts at 0 before the main SPL loop.
            this.bgWorkerSPL.ReportProgress(0);
            int nProgrInt = nGrEnd - nGrSt;
            int nProgrVal = 0;
            int nPrVNext = 5;
            // The maximum is cleared only for enabled, stale slots, so that it is rebuilt from the
            // new levels below. This loop selects slots by the bFreq flags and nFreqInd indices
            // rather than by the checkboxes.
            if (bFreq1 && bSPLDataGood[0] == false)
                MaxSPL[nFreqInd1] = 0F;
            if (bFreq2 && bSPLDataGood[1] == false)
                MaxSPL[nFreqInd2] = 0F;
            if (bFreq3 && bSPLDataGood[2] == false)
                MaxSPL[nFreqInd3] = 0F;
            if (bFreq4 && bSPLDataGood[3] == false)
                MaxSPL[nFreqInd4] = 0F;
            for (int j = 0; j < 4; j++)
            { // calculate the SPL			
                if (this.bgWorkerSPL.CancellationPending)
                    return false;
                // Only planes with a valid angle range get buffers and SPL values.
                if (bDrawPL[j] && nAngS[j] != -1 && nAngE[j] != -1 && nAngE[j] >= nAngS[j])
                {
                    // There is one row per angle in the range and 21 columns, one per frequency
                    // index. Length of a 2-D array is rows times columns, which is why the check
                    // compares len2. Example: a range of 10..30 gives len1=21 and len2=441.
                    // Buffers are reallocated only when the size changes, so a reused buffer keeps
                    // old values in columns that are not recomputed.
                    int len1 = nAngE[j] - nAngS[j] + 1;
                    int len2 = len1 * 21;
                    if (SPLpl0[j] == null)
                        SPLpl0[j] = new float[len1, 21];
                    else
                    {
                        if (SPLpl0[j].Length != len2) 
                            SPLpl0[j] = new float[len1, 21];
                    }
                    if (SPLsm[j] == null)
                        SPLsm[j] = new float[len1, 21];
                    else
                    {
                        if (SPLsm[j].Length != len2)
                            SPLsm[j] = new float[len1, 21];
                    }
                    if (PntsPl1[j] == null)
                        PntsPl1[j] = new PointF[len1];
                    else
                    {
                        if (PntsPl1[j].Length != len1)
                            PntsPl1[j] = new PointF[len1];
                    }
                    if (PntsPl2[j] == null)
                        PntsPl2[j] = new PointF[len1];
                    else
                    {
                        if (PntsPl2[j].Length != len1)
                            PntsPl2[j] = new PointF[len1];
                    }
                    if (PntsPl3[j] == null)
                        PntsPl3[j] = new PointF[len1];
                    else
                    {
                        if (PntsPl3[j].Length != len1)
                            PntsPl3[j] = new PointF[len1];
                    }
                    if (PntsPl4[j] == null)
                        PntsPl4[j] = new PointF[len1];
                    else
                    {
                        if (PntsPl4[j].Length != len1)
                            PntsPl4[j] = new PointF[len1];
                    }
                    if (PntsDr[j] == null)
                        PntsDr[j] = new PointF[len1];
                    else
                    {
                        if (PntsDr[j].Length != len1)
                            PntsDr[j] = new PointF[len1];
                    }
                    if (nAngS[j] != -1 && nAngE[j] != -1 && nAngE[j] >= nAngS[j])
                    {
                        // Progress restarts for each plane, so the reported value climbs again
                        // from 5 for every plane.
                        nProgrInt = nAngE[j] - nAngS[j];   // report progress
                        nProgrVal = 0;
                        nPrVNext = 5;     // end report progress

                        for (int i = nAngS[j]; i <= nAngE[j]; i++)
                        {  // calc SPL loop	
                            if (this.bgWorkerSPL.CancellationPending)
                                return false;

                            // Progress is the percentage of the range done, and it is reported in
                            // fixed steps of 5, at most one step per angle. Example: a range of
                            // 10..30 with i=12 gives 10, which is above 5, so 5 is reported and
                            // the next threshold becomes 10.
                            nProgrVal = (100 * (i - nAngS[j])) / nProgrInt;   // report progress
                            if (nProgrVal > nPrVNext)
                            {
                                this.bgWorkerSPL.ReportProgress(nPrVNext);
                                nPrVNext = nPrVNext + 5;     // end report progress
                            }
                            float fAng = -BoxAngles[i] * DegRad;
                            if (nBoxNum == 1)
                            {
                                if (nUnits == 1)
                                {
                                    Ptgen.X = fX + CalcPoint[0].X * m2Ft;
                                    Ptgen.Y = fY + CalcPoint[0].Y * m2Ft;
                                }
                                else
                                {
                                    Ptgen.X = fX + CalcPoint[0].X;
                                    Ptgen.Y = fY + CalcPoint[0].Y;
                                }
                            }
                            else
                            {
                                if (nUnits == 1)
                                {
                                    Ptgen.X = (Sp1X + Sp2X) / 2F + (CalcPoint[0].X + CalcPoint[1].X) * m2Ft / 2F;
                                    Ptgen.Y = (Sp1Y + Sp2Y) / 2F + (CalcPoint[0].Y + CalcPoint[1].Y) * m2Ft / 2F;
                                }
                                else
                                {
                                    Ptgen.X = (Sp1X + Sp2X) / 2F + (CalcPoint[0].X + CalcPoint[1].X) / 2F;
                                    Ptgen.Y = (Sp1Y + Sp2Y) / 2F + (CalcPoint[0].Y + CalcPoint[1].Y) / 2F;
                                }
                            }
                            Pt1.X = Ptgen.X + (float)(10.0 * Math.Cos(fAng));
                            Pt1.Y = Ptgen.Y + (float)(10.0 * Math.Sin(fAng));
                            // The bool result is not tested here, unlike in the scans above; U is
                            // used as the call leaves it.
                            LineSLineS(PL1[j], PL2[j], Ptgen, Pt1, out U);
                            Pt2.X = (float)(PL1[j].X + U * (PL2[j].X - PL1[j].X));
                            Pt2.Y = (float)(PL1[j].Y + U * (PL2[j].Y - PL1[j].Y));
                            // PntsDr stores the plane hit point for each angle, indexed from the
                            // plane's start angle.
                            PntsDr[j][i - nAngS[j]] = Pt2;

                            // Each enabled, stale slot writes its level into column nFreqInd of
                            // the row for this angle and raises MaxSPL for that frequency. A
                            // negative index skips the slot.
                            if (bFreq1 && bSPLDataGood[0] == false)
                            {
                                int k = nFreqInd1;
                                if (k >= 0)
                                {
                                    CalcPlaneSPL(j, Pt2, Lev, k);
                                    SPLpl0[j][i - nAngS[j], k] = Lev[k];
                                    if (MaxSPL[k] < Lev[k])
                                        MaxSPL[k] = Lev[k];
                                }
                            }
                            if (bFreq2 && bSPLDataGood[1] == false)
                            {
                                int k = nFreqInd2;
                                if (k >= 0)
                                {
                                    CalcPlaneSPL(j, Pt2, Lev, k);
                                    SPLpl0[j][i - nAngS[j], k] = Lev[k];
                                    if (MaxSPL[k] < Lev[k])
                                        MaxSPL[k] = Lev[k];
                                }
                            }
                            if (bFreq3 && bSPLDataGood[2] == false)
                            {
                                int k = nFreqInd3;
                                if (k >= 0)
                                {
                                    CalcPlaneSPL(j, Pt2, Lev, k);
                                    SPLpl0[j][i - nAngS[j], k] = Lev[k];
                                    if (MaxSPL[k] < Lev[k])
                                        MaxSPL[k] = Lev[k];
                                }
                            }
                            if (bFreq4 && bSPLDataGood[3] == false)
                            {
                                int k = nFreqInd4;
                                if (k >= 0)
                                {
                                    CalcPlaneSPL(j, Pt2, Lev, k);
                                    SPLpl0[j][i - nAngS[j], k] = Lev[k];
                                    if (MaxSPL[k] < Lev[k])
                                        MaxSPL[k] = Lev[k];
                                }
                            }
                        }
                    }
                }
            }

            // done with main calc loop
            if (this.bgWorkerSPL.CancellationPending)
                return false;

            // A cancellation after the loop still returns false before completion is reported or
            // any slot is marked good.
            this.bgWorkerSPL.ReportProgress(100);

            // Every enabled slot is marked good, including slots that were already good and were
            // not recomputed in this call.
            if (bFreq1)
                bSPLDataGood[0] = true;
            if (bFreq2)
                bSPLDataGood[1] = true;
            if (bFreq3)
                bSPLDataGood[2] = true;
            if (bFreq4)
                bSPLDataGood[3] = true;

            // smooth SPL
            for (int k = 0; k < 4; k++)
            {
                // Smoothing runs for each good slot on every visible plane, including slots that
                // were not recomputed. The slot number 0–3 is passed to SmoothSPLGr, not the
                // frequency index.
                if (bSPLDataGood[k] == true)
                {
                    for (int np = 0; np < 4; np++)
                        if (bDrawPL[np])
                            SmoothSPLGr(np, k);
                }
            }
            // True tells the caller that the calculation ran to the end without being cancelled.
            return true;

        }

    }
}
