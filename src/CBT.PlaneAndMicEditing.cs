/*
 * Handles the frequency lists and the pointer on the room plan: picking, dragging and releasing
 * speakers, planes (line segments with a front and a rear end), the microphones placed along those
 * planes, and the speakers' aiming rays. XYCoords turns pointer positions into display units,
 * while PlaneCoords, speaker positions and microphone offsets are kept in feet, so metre mode
 * (nUnits 2) converts with m2Ft throughout. Moving the pointer without the left button, in
 * WinMouseMove, arms targets by setting flags such as bBoxes1, bFrPl, bCntrPl, nSelFR or nRayNum.
 * panelRoom_MouseDown then snapshots or selects what was armed, a left-button move changes it, and
 * panelRoom_MouseUp commits speaker positions, clears the plane flags and restarts the
 * calculation. The frequency handlers mark their slot's cached results stale and recompute the
 * chosen view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARVITIA
{
    public partial class CBT : Form
    {
        /// <summary>
        /// Reacts to a new choice in the second frequency list. Nothing happens while bRecalc is
        /// false. Slot 1 of bSPLDataGood and bIsoDataGood is marked stale before any other check,
        /// so even an early return below leaves this slot's cached results invalid. cbFreq3 and
        /// cbFreq4 below repeat the same steps for slots 2 and 3.
        /// </summary>
        private void cbFreq2_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (!bRecalc)
                return;
            bRedraw = false;
            bSPLDataGood[1] = false;
            bIsoDataGood[1] = false;
            // In colour-map mode only the list whose radio button is checked drives the map.
            // Choosing the frequency already held in iFr0 changes nothing. Both early returns also
            // skip the panel refresh and DataChanged.
            if (rbColMap.Checked)
            {
                if (!rbFreq2.Checked)
                    return;
                if (iFr0 == cbFreq2.SelectedIndex)
                    return;
                int i;
                // All three bCalcIsoGL flags are cleared before iFr0 changes, so StartCalc
                // rebuilds every one of them for the new frequency.
                for (i = 0; i <= 2; i++)
                    bCalcIsoGL[i] = false;
                iFr0 = cbFreq2.SelectedIndex;
                StartCalc(true);
            }
            else if (rbSPL1.Checked)
            {
                // The SPL and coverage views are recalculated at once here rather than through
                // StartCalc.
                CalcSPL1();
            }
            else if (rbISO.Checked)
            {
                CalcCover();
            }
            // Reached by every branch that did not return, including the colour-map path after
            // StartCalc has started.
            panelRoom.Refresh();
            DataChanged();
        }

        /// <summary>
        /// Same steps as cbFreq2_SelectedIndexChanged, for slot 2 and the rbFreq3 radio button.
        /// </summary>
        private void cbFreq3_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (!bRecalc)
                return;
            bRedraw = false;
            bSPLDataGood[2] = false;
            bIsoDataGood[2] = false;
            if (rbColMap.Checked)
            {
                if (!rbFreq3.Checked)
                    return;
                if (iFr0 == cbFreq3.SelectedIndex)
                    return;
                int i;
                for (i = 0; i <= 2; i++)
                    bCalcIsoGL[i] = false;
                iFr0 = cbFreq3.SelectedIndex;
                StartCalc(true);
            }
            else if (rbSPL1.Checked)
            {
                CalcSPL1();
            }
            else if (rbISO.Checked)
            {
                CalcCover();
            }
            panelRoom.Refresh();
            DataChanged();
        }

        /// <summary>
        /// Same steps as cbFreq2_SelectedIndexChanged, for slot 3 and the rbFreq4 radio button.
        /// </summary>
        private void cbFreq4_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (!bRecalc)
                return;
            bRedraw = false;
            bSPLDataGood[3] = false;
            bIsoDataGood[3] = false;
            if (rbColMap.Checked)
            {
                if (!rbFreq4.Checked)
                    return;
                if (iFr0 == cbFreq4.SelectedIndex)
                    return;
                int i;
                for (i = 0; i <= 2; i++)
                    bCalcIsoGL[i] = false;
                iFr0 = cbFreq4.SelectedIndex;
                StartCalc(true);
            }
            else if (rbSPL1.Checked)
            {
                CalcSPL1();
            }
            else if (rbISO.Checked)
            {
                CalcCover();
            }
            panelRoom.Refresh();
            DataChanged();
        }

        /// <summary>
        /// Starts an action on a mouse press. If WinMouseMove has already armed a plane handle, the
        /// handler returns at once. Otherwise it looks for a drawn plane under the pointer. On a
        /// plane, the right button opens the microphone menu and the left button picks a microphone
        /// to drag. A right press away from all planes opens the plane menu.
        /// </summary>
        private void panelRoom_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int n;
            float fX;
            float fY;
            float fDist;
            float fDx;
            float fDy;
            bool bHit;
            int nFRCount;
            int nPlanes;

            // mX0/mY0 are fields: they keep the press point in display units, and the centre drag
            // in WinMouseMove measures its offset from this point.
            XYCoords(e.X, e.Y, out mX0, out mY0);
            int i;
            // Planes are checked in index order, and the first one with an armed handle ends the
            // handler, so the lowest armed plane wins.
            for (i = 0; i <= 3; i++)
            {
                if (bCntrPl[i])
                {
                    // Saves the ends before the drag: PlX1/PlY1 are the front end (columns 0 and
                    // 2) and PlX2/PlY2 the rear end (columns 1 and 3). WinMouseMove adds the
                    // pointer offset to these copies, not to the live values, so the offsets do
                    // not pile up from move to move.
                    PlX1 = PlaneCoords[i, 0];
                    PlY1 = PlaneCoords[i, 2];
                    PlX2 = PlaneCoords[i, 1];
                    PlY2 = PlaneCoords[i, 3];
                    return;
                }
                else if (bFrPl[i] || bRrPl[i])
                {
                    // Front and rear end drags need no setup here, since WinMouseMove moves that
                    // end straight to the pointer.
                    return;
                }
            }
            // Hit tolerance scales with the room width, so picking feels the same at any zoom.
            // PlaneCoords are in feet, so in metre mode (nUnits 2) the tolerance is converted
            // with m2Ft.
            var fTol = RW / Fmin;
            if (nUnits == 2)
                fTol = fTol * m2Ft;
            // Clears any microphone drag left over; only the left-button branch below sets it
            // again.
            nNmove = -1;
            nPlanes = 0;
            // nPlanes counts the drawn planes. Below it decides which menu items are enabled and
            // whether the plane menu may open.
            for (i = 0; i <= 3; i++)
            {
                if (bDrawPL[i])
                {
                    nPlanes = nPlanes + 1;
                }
            }
            for (i = 0; i <= 3; i++)
            {
                if (bDrawPL[i])
                {
                    // Pointer coordinates are in display units; PlaneCoords are in feet, so metres
                    // are converted first.
                    if (nUnits == 1)
                    {
                        fX = mX0;
                        fY = mY0;
                    }
                    else
                    {
                        fX = mX0 * m2Ft;
                        fY = mY0 * m2Ft;
                    }
                    // Only the first drawn plane within tolerance is handled, because the return
                    // after this block ends the search.
                    if (PntToSegmentDistance(fX, fY, PlaneCoords[i, 0], PlaneCoords[i, 2], PlaneCoords[i, 1], PlaneCoords[i, 3]) < fTol)
                    {
                        // mXw0/mYw0 become a point on the plane's line near the pointer, in feet,
                        // and microphones are compared against that point.
                        mXw0 = fX;
                        // Equal X ends mean a vertical plane, where the slope would divide by
                        // zero. So the plane's X is kept and only the pointer Y is used.
                        if (PlaneCoords[i, 0] == PlaneCoords[i, 1])
                        {
                            mXw0 = PlaneCoords[i, 0];
                            mYw0 = fY;
                        }
                        else
                        {
                            // M is the slope between the two ends. A slope greater than Fmin takes
                            // the pointer Y and solves for X; any other slope takes the pointer X
                            // and solves for Y. Example: ends (0,0) and (4,8) give M 2, and on the
                            // first path a pointer Y of 6 gives X 3 from GetXcoord.
                            var M = (PlaneCoords[i, 2] - PlaneCoords[i, 3]) / (PlaneCoords[i, 0] - PlaneCoords[i, 1]);
                            if (M > Fmin)
                            {
                                mYw0 = fY;
                                mXw0 = GetXcoord(i, mYw0);
                            }
                            else
                            {
                                mYw0 = GetYcoord(i, mXw0);
                            }
                        }
                        if (e.Button == MouseButtons.Right)
                        {
                            // Right press on a plane: finds the first active microphone within
                            // tolerance. A microphone's absolute position is its offset mXw/mYw
                            // plus its plane's front end. nNrem holds that microphone's index, or
                            // -1 when none is near.
                            bHit = false;
                            nNrem = -1;
                            for (n = 0; n <= 5; n++)
                            {
                                if (bFR[n])
                                {
                                    fDx = mXw[n] + PlaneCoords[nNumPlane[n], 0] - mXw0;
                                    fDy = mYw[n] + PlaneCoords[nNumPlane[n], 2] - mYw0;
                                    fDist = (float)Math.Sqrt(fDx * fDx + fDy * fDy);
                                    if (fDist < fTol)
                                    {
                                        bHit = true;
                                        nNrem = n;
                                        break;
                                    }
                                }
                            }
                            // nSelPlane records the clicked plane even when no microphone was hit.
                            nSelPlane = i;
                            nFRCount = 0;
                            for (n = 0; n <= 5; n++)
                            {
                                if (bFR[n])
                                    nFRCount = nFRCount + 1;
                            }
                            // Item 0 is disabled once all six microphone slots are active. Item 5
                            // is disabled when only one plane is drawn, and item 4 when all four
                            // are drawn. Item 1 is enabled only when a microphone was hit.
                            if (nFRCount == 6)
                            {
                                contMenuFR1.Items[0].Enabled = false;
                            }
                            else
                            {
                                contMenuFR1.Items[0].Enabled = true;
                            }
                            if (nPlanes == 1)
                            {
                                contMenuFR1.Items[5].Enabled = false;
                            }
                            else
                            {
                                contMenuFR1.Items[5].Enabled = true;
                            }
                            if (nPlanes == 4)
                            {
                                contMenuFR1.Items[4].Enabled = false;
                            }
                            else
                            {
                                contMenuFR1.Items[4].Enabled = true;
                            }
                            contMenuFR1.Items[1].Enabled = bHit;
                            contMenuFR1.Show(panelRoom, e.Location);
                        }
                        else if (e.Button == MouseButtons.Left)
                        {
                            // Left press picks the first active microphone within tolerance for
                            // dragging. nSelPlane switches to that microphone's own plane, which
                            // may differ from plane i.
                            for (n = 0; n <= 5; n++)
                            {
                                if (bFR[n])
                                {
                                    fDx = mXw[n] + PlaneCoords[nNumPlane[n], 0] - mXw0;
                                    fDy = mYw[n] + PlaneCoords[nNumPlane[n], 2] - mYw0;
                                    fDist = (float)Math.Sqrt(fDx * fDx + fDy * fDy);
                                    if (fDist < fTol)
                                    {
                                        nNmove = n;
                                        nSelPlane = nNumPlane[n];
                                        // PlaneAng is the direction at right angles to the plane,
                                        // which WinMouseMove uses to project the pointer onto it.
                                        // A vertical plane gets PI, a horizontal direction.
                                        // Otherwise the line's angle is turned by PI/2; for
                                        // example, a plane at 45 degrees gives 135 degrees.
                                        if (PlaneCoords[nSelPlane, 1] == PlaneCoords[nSelPlane, 0])
                                        {
                                            PlaneAng = Math.PI;
                                        }
                                        else
                                        {
                                            PlaneAng = Math.PI / 2 + Math.Atan((PlaneCoords[nSelPlane, 3] - PlaneCoords[nSelPlane, 2]) / (PlaneCoords[nSelPlane, 1] - PlaneCoords[nSelPlane, 0]));
                                        }
                                        return;
                                    }
                                }
                            }
                        }
                        // A hit on a plane ends here whether or not a microphone was found, so the
                        // plane menu opens only for a right press away from every drawn plane.
                        return;
                    }
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // With four planes already drawn the plane menu is not shown.
                if (nPlanes == 4)
                    return;
                contMenuPlanes.Show(panelRoom, e.Location);
            }
        }

        /// <summary>
        /// Ends a drag. A speaker moved in WinMouseMove is written back only here: mXb/mYb go into
        /// Sp1X/Sp1Y (or speaker 2 or 3), converted to feet in metre mode. Then the plane handle
        /// flags are cleared, the centre handles are recomputed and the acoustic calculation
        /// restarts.
        /// </summary>
        private void panelRoom_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (bBoxes1)
            {
                // mXb/mYb hold display units during a drag; Sp1X and the other speaker coordinates
                // are in feet, so metres are converted on commit.
                if (nUnits == 1)
                {
                    Sp1X = mXb;
                    Sp1Y = mYb;
                }
                else
                {
                    Sp1X = mXb * m2Ft;
                    Sp1Y = mYb * m2Ft;
                }
                // Sp1YA is indexed by the 1-based nBoxSel1, so box 1 writes index 0.
                Sp1YA[nBoxSel1 - 1] = Sp1Y;
                bBoxes1 = false;
            }
            if (bBoxes2)
            {
                if (nUnits == 1)
                {
                    Sp2X = mXb;
                    Sp2Y = mYb;
                }
                else
                {
                    Sp2X = mXb * m2Ft;
                    Sp2Y = mYb * m2Ft;
                }
                Sp2YA[nBoxSel2 - 1] = Sp2Y;
                bBoxes2 = false;
            }
            if (bBoxes3)
            {
                if (nUnits == 1)
                {
                    Sp3X = mXb;
                    Sp3Y = mYb;
                }
                else
                {
                    Sp3X = mXb * m2Ft;
                    Sp3Y = mYb * m2Ft;
                }
                Sp3YA[nBoxSel3 - 1] = Sp3Y;
                bBoxes3 = false;
            }
            int i;
            // Every release clears all plane handle flags, so the next drag needs a new hover to
            // arm a handle. Each centre is the midpoint of the ends: front X 10 and rear X 4 give
            // (10 - 4) / 2 + 4 = 7.
            for (i = 0; i <= 3; i++)
            {
                bFrPl[i] = false;
                bRrPl[i] = false;
                bCntrPl[i] = false;
                CntrPlX[i] = (PlaneCoords[i, 0] - PlaneCoords[i, 1]) / 2 + PlaneCoords[i, 1];
                CntrPlY[i] = (PlaneCoords[i, 2] - PlaneCoords[i, 3]) / 2 + PlaneCoords[i, 3];
            }
            // Ends any microphone drag started in panelRoom_MouseDown.
            nNmove = -1;
            // When CheckSpCoords returns true, the cached results for all four slots and the three
            // bCalcIsoGL flags are invalidated before CalcAutoSize runs.
            if (CheckSpCoords())
            {
                for (i = 0; i <= 3; i++)
                {
                    bIsoDataGood[i] = false;
                    bSPLDataGood[i] = false;
                }
                for (i = 0; i <= 2; i++)
                    bCalcIsoGL[i] = false;
                float fOldRW;
                float fOldRH;
                // The old room size is kept so that the text panel is repainted only when
                // CalcAutoSize changed RW or RH.
                fOldRW = RW;
                fOldRH = RH;
                CalcAutoSize();
                if (fOldRW != RW || fOldRH != RH)
                {
                    panelText.Refresh();
                }
                // Only the worker for the view now shown is flagged to restart before
                // AcousticRestart.
                if (rbISO.Checked)
                {
                    restartWorkerIso = true;
                }
                else if (rbSPL1.Checked)
                {
                    restartWorkerSPL = true;
                }
                AcousticRestart();
            }
            else if (CheckPlaneCoords())
            {
                for (i = 0; i <= 3; i++)
                {
                    bIsoDataGood[i] = false;
                    bSPLDataGood[i] = false;
                }
                for (i = 0; i <= 2; i++)
                    bCalcIsoGL[i] = false;
                float fOldRW;
                float fOldRH;
                fOldRW = RW;
                fOldRH = RH;
                CalcAutoSize();
                if (fOldRW != RW || fOldRH != RH)
                {
                    panelText.Refresh();
                }
                else
                {
                    nCalcNum = 2;
                }
                if (rbISO.Checked)
                {
                    restartWorkerIso = true;
                }
                else if (rbSPL1.Checked)
                {
                    restartWorkerSPL = true;
                }
                AcousticRestart();
            }
            else
            {
                // When neither check returns true, no cached result is invalidated; the response
                // panel is repainted, the calculation restarted and DataChanged called.
                panFRtxt.Refresh();
                AcousticRestart();
                DataChanged();
            }
        }

        private void panelRoom_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The room panel passes 2 as nType, so WinMouseMove repaints panelText rather than
            // GLwin.
            WinMouseMove(e, 2);
        }

        /// <summary>
        /// Pointer-move handler shared by the room panel (nType 2) and GLwin (nType 1). nType picks
        /// which control is repainted and also turns on the seat readout. With the left button down
        /// it moves whatever is armed or picked: a speaker, a plane end, a whole plane, a
        /// microphone or a speaker's aiming angle. In any other button state it runs hit tests that
        /// arm speakers, plane handles, microphones and rays for the next press.
        /// </summary>
        private void WinMouseMove(System.Windows.Forms.MouseEventArgs e, int nType)
        {
            float fX;
            float fY;
            XYCoords(e.X, e.Y, out fX, out fY);
            float X_snap;
            float Y_snap;
            if (bSnapGrid)
            {
                // For positive values, snapping rounds to the nearest multiple of SnapSize. With
                // SnapSize 0.5, 3.3 / 0.5 + 0.5 = 7.1, which truncates to 7 and gives 3.5.
                X_snap = (int)(fX / SnapSize + 0.5) * SnapSize;
                Y_snap = (int)(fY / SnapSize + 0.5) * SnapSize;
            }
            else
            {
                X_snap = fX;
                Y_snap = fY;
            }
            // mXb/mYb restart from the stored position of the speaker being dragged, speaker 1 by
            // default, in display units. The left-button branch may then replace them with the
            // pointer.
            if (nUnits == 1)
            {
                mXb = Sp1X;
                mYb = Sp1Y;
                if (bBoxes2)
                {
                    mXb = Sp2X;
                    mYb = Sp2Y;
                }
                else if (bBoxes3)
                {
                    mXb = Sp3X;
                    mYb = Sp3Y;
                }
            }
            else
            {
                mXb = Sp1X / m2Ft;
                mYb = Sp1Y / m2Ft;
                if (bBoxes2)
                {
                    mXb = Sp2X / m2Ft;
                    mYb = Sp2Y / m2Ft;
                }
                else if (bBoxes3)
                {
                    mXb = Sp3X / m2Ft;
                    mYb = Sp3Y / m2Ft;
                }
            }
            int n;
            float fDx;
            float fDy;
            float fDist;
            float fSPL;
            float fOut2;
            float fOut3;
            int nRow1;
            int nRow2;
            int nRow3;
            float fLen;
            double dAng;
            float fMicDist;
            int nPl;
            float fDirX;
            float fDirY;
            float fStartX;
            float fStartY;
            double dCross;
            float fNewX;
            float fNewY;
            float fAng;
            int nAng;
            float fTol;
            int nOldSelFR;
            int nOldRayNum;
            float fRayDist;
            int nNext;
            float fMicX;
            float fMicY;
            if (e.Button == MouseButtons.Left)
            {
                // Seat readout, on GLwin only and only while no speaker is being dragged. fXs is
                // in metres relative to X0/Y0: the X difference goes negated into element 1 and
                // the Y difference into element 2. Feet mode divides by m2Ft, metre mode by 1.
                if (bShowP & nType == 1 && !bBoxes1 && !bBoxes2 && !bBoxes3)
                {
                    fXs[0] = 0;
                    fXs[1] = -(fX - X0) / (nUnits == 1 ? m2Ft : 1);
                    fXs[2] = (fY - Y0) / (nUnits == 1 ? m2Ft : 1);
                    SetSeatPosition(fXs);
                    fOut3 = 0;
                    fSPL = 0;
                    fOut2 = 0;
                    // The sound level at the seat for frequency index iFr0 is shown next to the
                    // pointer position.
                    GetCompFR1(1, iFr0, out fSPL, out fOut2, out fOut3);
                    lblPosSPL.Text = fX.ToString(Form01) + Sep + " " + fY.ToString(Form01) + ": " + fSPL.ToString(Form01) + " dB";
                }
                // Speaker drag: only mXb/mYb and the text boxes change here, and this method does
                // not touch Sp1X/Sp1Y until panelRoom_MouseUp commits them. The Y text box is the
                // row picked by the rbSp1 radio buttons, or row 0 when none of rbSp1_2 to rbSp1_4
                // is checked.
                if (bBoxes1)
                {
                    mXb = X_snap;
                    mYb = Y_snap;
                    tbSp1X.Text = mXb.ToString(Form01);
                    nRow1 = 0;
                    if (rbSp1_2.Checked)
                    {
                        nRow1 = 1;
                    }
                    else if (rbSp1_3.Checked)
                    {
                        nRow1 = 2;
                    }
                    else if (rbSp1_4.Checked)
                    {
                        nRow1 = 3;
                    }
                    tbSpY_Arr1[nRow1].Text = mYb.ToString(Form01);
                    CalcFR();
                    if (nType == 1)
                    {
                        GLwin.Refresh();
                    }
                    else
                    {
                        panelText.Refresh();
                    }
                }
                else if (bBoxes2)
                {
                    mXb = X_snap;
                    mYb = Y_snap;
                    tbSp2X.Text = mXb.ToString(Form01);
                    nRow2 = 0;
                    if (rbSp2_2.Checked)
                    {
                        nRow2 = 1;
                    }
                    else if (rbSp2_3.Checked)
                    {
                        nRow2 = 2;
                    }
                    else if (rbSp2_4.Checked)
                    {
                        nRow2 = 3;
                    }
                    tbSpY_Arr2[nRow2].Text = mYb.ToString(Form01);
                    CalcFR();
                    if (nType == 1)
                    {
                        GLwin.Refresh();
                    }
                    else
                    {
                        panelText.Refresh();
                    }
                }
                else if (bBoxes3)
                {
                    mXb = X_snap;
                    mYb = Y_snap;
                    tbSp3X.Text = mXb.ToString(Form01);
                    nRow3 = 0;
                    if (rbSp3_2.Checked)
                    {
                        nRow3 = 1;
                    }
                    else if (rbSp3_3.Checked)
                    {
                        nRow3 = 2;
                    }
                    else if (rbSp3_4.Checked)
                    {
                        nRow3 = 3;
                    }
                    tbSpY_Arr3[nRow3].Text = mYb.ToString(Form01);
                    CalcFR();
                    if (nType == 1)
                    {
                        GLwin.Refresh();
                    }
                    else
                    {
                        panelText.Refresh();
                    }
                }
                else
                {
                    int pl;
                    // Plane edits act on every plane with an armed flag. PlaneCoords are written
                    // in feet and the text boxes in display units.
                    for (pl = 0; pl <= 3; pl++)
                    {
                        // Front end drag: columns 0 and 2 follow the snapped pointer.
                        if (bFrPl[pl])
                        {
                            if (nUnits == 1)
                            {
                                PlaneCoords[pl, 0] = X_snap;
                                PlaneCoords[pl, 2] = Y_snap;
                            }
                            else
                            {
                                PlaneCoords[pl, 0] = X_snap * m2Ft;
                                PlaneCoords[pl, 2] = Y_snap * m2Ft;
                            }
                            tbPlArr[pl, 0].Text = X_snap.ToString(Form01);
                            tbPlArr[pl, 2].Text = Y_snap.ToString(Form01);
                            // fLen is the new plane length and dAng the direction from the front
                            // end to the rear end, both worked out in feet.
                            fDx = PlaneCoords[pl, 0] - PlaneCoords[pl, 1];
                            fDy = PlaneCoords[pl, 2] - PlaneCoords[pl, 3];
                            fLen = (float)Math.Sqrt(fDx * fDx + fDy * fDy);
                            // Equal X ends are treated as straight up or down (PI/2 or -PI/2, as
                            // the rear end lies), so Atan2 is not given a zero X difference.
                            if (PlaneCoords[pl, 1] == PlaneCoords[pl, 0])
                            {
                                dAng = PlaneCoords[pl, 3] < PlaneCoords[pl, 2] ? -Math.PI / 2 : Math.PI / 2;
                            }
                            else
                            {
                                dAng = Math.Atan2(PlaneCoords[pl, 3] - PlaneCoords[pl, 2], PlaneCoords[pl, 1] - PlaneCoords[pl, 0]);
                            }
                            // Microphones on this plane keep their distance from the front end and
                            // are turned onto the new direction. A microphone at or beyond the new
                            // length is switched off, and its check box is unchecked and disabled.
                            // Example: a microphone at distance 6 is removed when the plane
                            // shrinks to 5, but stays 6 from the front end on a plane of length
                            // 10.
                            for (n = 0; n <= 5; n++)
                            {
                                if (bFR[n] && nNumPlane[n] == pl)
                                {
                                    fMicDist = (float)Math.Sqrt(mXw[n] * mXw[n] + mYw[n] * mYw[n]);
                                    if (fMicDist < fLen)
                                    {
                                        mXw[n] = (float)(fMicDist * Math.Cos(dAng));
                                        mYw[n] = (float)(fMicDist * Math.Sin(dAng));
                                    }
                                    else
                                    {
                                        bFR[n] = false;
                                        chbMicArr[n].Checked = false;
                                        chbMicArr[n].Enabled = false;
                                    }
                                }
                            }
                            CalcFR();
                            if (nType == 1)
                            {
                                GLwin.Refresh();
                            }
                            else
                            {
                                panelText.Refresh();
                            }
                        }
                        // Rear end drag: columns 1 and 3 follow the pointer, and the same
                        // microphone rules as for the front end apply.
                        if (bRrPl[pl])
                        {
                            if (nUnits == 1)
                            {
                                PlaneCoords[pl, 1] = X_snap;
                                PlaneCoords[pl, 3] = Y_snap;
                            }
                            else
                            {
                                PlaneCoords[pl, 1] = X_snap * m2Ft;
                                PlaneCoords[pl, 3] = Y_snap * m2Ft;
                            }
                            tbPlArr[pl, 1].Text = X_snap.ToString(Form01);
                            tbPlArr[pl, 3].Text = Y_snap.ToString(Form01);
                            fDx = PlaneCoords[pl, 0] - PlaneCoords[pl, 1];
                            fDy = PlaneCoords[pl, 2] - PlaneCoords[pl, 3];
                            fLen = (float)Math.Sqrt(fDx * fDx + fDy * fDy);
                            if (PlaneCoords[pl, 1] == PlaneCoords[pl, 0])
                            {
                                dAng = PlaneCoords[pl, 3] < PlaneCoords[pl, 2] ? -Math.PI / 2 : Math.PI / 2;
                            }
                            else
                            {
                                dAng = Math.Atan2(PlaneCoords[pl, 3] - PlaneCoords[pl, 2], PlaneCoords[pl, 1] - PlaneCoords[pl, 0]);
                            }
                            for (n = 0; n <= 5; n++)
                            {
                                if (bFR[n] && nNumPlane[n] == pl)
                                {
                                    fMicDist = (float)Math.Sqrt(mXw[n] * mXw[n] + mYw[n] * mYw[n]);
                                    if (fMicDist < fLen)
                                    {
                                        mXw[n] = (float)(fMicDist * Math.Cos(dAng));
                                        mYw[n] = (float)(fMicDist * Math.Sin(dAng));
                                    }
                                    else
                                    {
                                        bFR[n] = false;
                                        chbMicArr[n].Checked = false;
                                        chbMicArr[n].Enabled = false;
                                    }
                                }
                            }
                            CalcFR();
                            if (nType == 1)
                            {
                                GLwin.Refresh();
                            }
                            else
                            {
                                panelText.Refresh();
                            }
                        }
                        // Centre drag moves the whole plane by the pointer's offset from the press
                        // point mX0/mY0, added to the ends saved in panelRoom_MouseDown. The
                        // offset is converted to feet first. With snapping on, each end is rounded
                        // to SnapSize in those stored units. Microphones keep their place on the
                        // plane, since they are stored relative to the front end.
                        if (bCntrPl[pl])
                        {
                            fDx = fX - mX0;
                            fDy = fY - mY0;
                            if (nUnits == 2)
                            {
                                fDx = fDx * m2Ft;
                                fDy = fDy * m2Ft;
                            }
                            if (bSnapGrid)
                            {
                                PlaneCoords[pl, 0] = (int)((PlX1 + fDx) / SnapSize + 0.5) * SnapSize;
                                PlaneCoords[pl, 2] = (int)((PlY1 + fDy) / SnapSize + 0.5) * SnapSize;
                                PlaneCoords[pl, 1] = (int)((PlX2 + fDx) / SnapSize + 0.5) * SnapSize;
                                PlaneCoords[pl, 3] = (int)((PlY2 + fDy) / SnapSize + 0.5) * SnapSize;
                            }
                            else
                            {
                                PlaneCoords[pl, 0] = PlX1 + fDx;
                                PlaneCoords[pl, 2] = PlY1 + fDy;
                                PlaneCoords[pl, 1] = PlX2 + fDx;
                                PlaneCoords[pl, 3] = PlY2 + fDy;
                            }
                            // Text boxes show display units, so metre mode divides the stored feet
                            // by m2Ft.
                            if (nUnits == 1)
                            {
                                tbPlArr[pl, 0].Text = PlaneCoords[pl, 0].ToString(Form01);
                                tbPlArr[pl, 1].Text = PlaneCoords[pl, 1].ToString(Form01);
                                tbPlArr[pl, 2].Text = PlaneCoords[pl, 2].ToString(Form01);
                                tbPlArr[pl, 3].Text = PlaneCoords[pl, 3].ToString(Form01);
                            }
                            else
                            {
                                tbPlArr[pl, 0].Text = (PlaneCoords[pl, 0] / m2Ft).ToString(Form01);
                                tbPlArr[pl, 1].Text = (PlaneCoords[pl, 1] / m2Ft).ToString(Form01);
                                tbPlArr[pl, 2].Text = (PlaneCoords[pl, 2] / m2Ft).ToString(Form01);
                                tbPlArr[pl, 3].Text = (PlaneCoords[pl, 3] / m2Ft).ToString(Form01);
                            }
                            CalcFR();
                            if (nType == 1)
                            {
                                GLwin.Refresh();
                            }
                            else
                            {
                                panelText.Refresh();
                            }
                        }
                    }
                }
                // Microphone drag: a line is cast 100 units from the pointer along PlaneAng, at
                // right angles to the plane, and passed to LineSLineS with the plane's ends. The
                // dCross it returns is used as the fraction along that cast line.
                if (nNmove != -1)
                {
                    nPl = nNumPlane[nNmove];
                    fDirX = (float)(fX + 100 * Math.Cos(PlaneAng));
                    fDirY = (float)(fY + 100 * Math.Sin(PlaneAng));
                    fStartX = fX;
                    fStartY = fY;
                    // The cast line is built in display units and then converted to feet to match
                    // PlaneCoords.
                    if (nUnits == 2)
                    {
                        fDirX = fDirX * m2Ft;
                        fDirY = fDirY * m2Ft;
                        fStartX = fStartX * m2Ft;
                        fStartY = fStartY * m2Ft;
                    }
                    LineSLineS(new PointF(fStartX, fStartY), new PointF(fDirX, fDirY), new PointF(PlaneCoords[nPl, 0], PlaneCoords[nPl, 2]), new PointF(PlaneCoords[nPl, 1], PlaneCoords[nPl, 3]), out dCross);
                    fNewX = (float)(fStartX + dCross * (fDirX - fStartX));
                    fNewY = (float)(fStartY + dCross * (fDirY - fStartY));
                    // The result is clamped to the box between the front and rear ends, whichever
                    // of them has the larger X or Y.
                    if (fNewX < Math.Min(PlaneCoords[nPl, 0], PlaneCoords[nPl, 1]))
                    {
                        fNewX = Math.Min(PlaneCoords[nPl, 0], PlaneCoords[nPl, 1]);
                    }
                    if (fNewX > Math.Max(PlaneCoords[nPl, 0], PlaneCoords[nPl, 1]))
                    {
                        fNewX = Math.Max(PlaneCoords[nPl, 0], PlaneCoords[nPl, 1]);
                    }
                    if (fNewY < Math.Min(PlaneCoords[nPl, 2], PlaneCoords[nPl, 3]))
                    {
                        fNewY = Math.Min(PlaneCoords[nPl, 2], PlaneCoords[nPl, 3]);
                    }
                    if (fNewY > Math.Max(PlaneCoords[nPl, 2], PlaneCoords[nPl, 3]))
                    {
                        fNewY = Math.Max(PlaneCoords[nPl, 2], PlaneCoords[nPl, 3]);
                    }
                    // The microphone is stored as an offset from its plane's front end, the same
                    // form the hit tests add back.
                    mXw[nNmove] = fNewX - PlaneCoords[nNumPlane[nNmove], 0];
                    mYw[nNmove] = fNewY - PlaneCoords[nNumPlane[nNmove], 2];
                    CalcFR();
                    if (nType == 1)
                    {
                        GLwin.Refresh();
                    }
                    else
                    {
                        panelText.Refresh();
                    }
                }
                // Aiming drag: takes the angle in degrees from the ray start pRst to the pointer.
                // It is clamped to -90..90 and rounded half away from zero, so 30.4 gives 30 and
                // -30.6 gives -31. The text box shows nAng, while SA_Arr1 to SA_Arr3 store its
                // negation in the row of the selected box.
                if (nRayNum >= 0)
                {
                    fAng = (float)(Math.Atan2(fY - pRst[nRayNum].Y, fX - pRst[nRayNum].X) / DegRad);
                    if (fAng > 90)
                    {
                        nAng = 90;
                    }
                    else if (fAng < -90)
                    {
                        nAng = -90;
                    }
                    else if (fAng < 0)
                    {
                        nAng = (int)(fAng - 0.5);
                    }
                    else
                    {
                        nAng = (int)(fAng + 0.5);
                    }
                    if (nRayNum == 0)
                    {
                        tbSA_Arr1[nBoxSel1 - 1].Text = nAng.ToString();
                        // Update repaints the text box at once instead of waiting for the next
                        // paint.
                        tbSA_Arr1[nBoxSel1 - 1].Update();
                        SA_Arr1[nBoxSel1 - 1] = -nAng;
                    }
                    else if (nRayNum == 1)
                    {
                        tbSA_Arr2[nBoxSel2 - 1].Text = nAng.ToString();
                        tbSA_Arr2[nBoxSel2 - 1].Update();
                        SA_Arr2[nBoxSel2 - 1] = -nAng;
                    }
                    else if (nRayNum == 2)
                    {
                        tbSA_Arr3[nBoxSel3 - 1].Text = nAng.ToString();
                        tbSA_Arr3[nBoxSel3 - 1].Update();
                        SA_Arr3[nBoxSel3 - 1] = -nAng;
                    }
                    if (nType == 1)
                    {
                        GLwin.Refresh();
                    }
                    else
                    {
                        panFRtxt.Refresh();
                        panelText.Refresh();
                    }
                }
            }
            else
            {
                // No left button: hover tests. In metre mode the pointer and the tolerance are
                // turned into feet so they match the stored coordinates.
                if (nUnits == 2)
                {
                    fX = fX * m2Ft;
                    fY = fY * m2Ft;
                }
                fTol = RW / Fmin;
                if (nUnits == 2)
                {
                    fTol = fTol * m2Ft;
                }
                // Speakers are tested in the order 1, 2, 3. The first enabled one within tolerance
                // is armed unless cbLockSp is checked, and the others are disarmed. Arming only
                // sets bBoxes and mXb/mYb; the speaker moves only when the left button is held.
                if (Distance(fX, fY, Sp1X, Sp1Y) < fTol && chbSp1.Checked)
                {
                    if (!bBoxes1)
                    {
                        if (!cbLockSp.Checked)
                        {
                            bBoxes1 = true;
                            if (bBoxes2)
                            {
                                bBoxes2 = false;
                            }
                            if (bBoxes3)
                            {
                                bBoxes3 = false;
                            }
                            if (nUnits == 1)
                            {
                                mXb = Sp1X;
                                mYb = Sp1Y;
                            }
                            else
                            {
                                mXb = Sp1X / m2Ft;
                                mYb = Sp1Y / m2Ft;
                            }
                            if (nType == 1)
                            {
                                GLwin.Refresh();
                            }
                            else
                            {
                                panelText.Refresh();
                            }
                        }
                    }
                }
                else if (Distance(fX, fY, Sp2X, Sp2Y) < fTol && chbSp2.Checked)
                {
                    if (!bBoxes2)
                    {
                        if (!cbLockSp.Checked)
                        {
                            bBoxes2 = true;
                            if (bBoxes1)
                            {
                                bBoxes1 = false;
                            }
                            if (bBoxes3)
                            {
                                bBoxes3 = false;
                            }
                            if (nUnits == 1)
                            {
                                mXb = Sp2X;
                                mYb = Sp2Y;
                            }
                            else
                            {
                                mXb = Sp2X / m2Ft;
                                mYb = Sp2Y / m2Ft;
                            }
                            if (nType == 1)
                            {
                                GLwin.Refresh();
                            }
                            else
                            {
                                panelText.Refresh();
                            }
                        }
                    }
                }
                else if (Distance(fX, fY, Sp3X, Sp3Y) < fTol && chbSp3.Checked)
                {
                    if (!bBoxes3)
                    {
                        if (!cbLockSp.Checked)
                        {
                            bBoxes3 = true;
                            if (bBoxes1)
                            {
                                bBoxes1 = false;
                            }
                            if (bBoxes2)
                            {
                                bBoxes2 = false;
                            }
                            if (nUnits == 1)
                            {
                                mXb = Sp3X;
                                mYb = Sp3Y;
                            }
                            else
                            {
                                mXb = Sp3X / m2Ft;
                                mYb = Sp3Y / m2Ft;
                            }
                            if (nType == 1)
                            {
                                GLwin.Refresh();
                            }
                            else
                            {
                                panelText.Refresh();
                            }
                        }
                    }
                }
                else
                {
                    // Away from every enabled speaker, each armed speaker is disarmed and the view
                    // repainted.
                    if (bBoxes1)
                    {
                        bBoxes1 = false;
                        if (nType == 1)
                        {
                            GLwin.Refresh();
                        }
                        else
                        {
                            panelText.Refresh();
                        }
                    }
                    if (bBoxes2)
                    {
                        bBoxes2 = false;
                        if (nType == 1)
                        {
                            GLwin.Refresh();
                        }
                        else
                        {
                            panelText.Refresh();
                        }
                    }
                    if (bBoxes3)
                    {
                        bBoxes3 = false;
                        if (nType == 1)
                        {
                            GLwin.Refresh();
                        }
                        else
                        {
                            panelText.Refresh();
                        }
                    }
                }
                int pl;
                // For each drawn plane the front end, rear end and centre are tested in that
                // order. Arming a handle repaints and returns, so later planes, microphones and
                // rays are not tested on that move. Moving away from a handle disarms it.
                // cbLockPlanes prevents arming but not disarming.
                for (pl = 0; pl <= 3; pl++)
                {
                    if (bDrawPL[pl])
                    {
                        if (Distance(fX, fY, PlaneCoords[pl, 0], PlaneCoords[pl, 2]) < fTol)
                        {
                            if (!bFrPl[pl])
                            {
                                if (!cbLockPlanes.Checked)
                                {
                                    bFrPl[pl] = true;
                                    if (nType == 1)
                                    {
                                        GLwin.Refresh();
                                    }
                                    else
                                    {
                                        panelText.Refresh();
                                    }
                                    return;
                                }
                            }
                        }
                        else if (bFrPl[pl])
                        {
                            bFrPl[pl] = false;
                            if (nType == 1)
                            {
                                GLwin.Refresh();
                            }
                            else
                            {
                                panelText.Refresh();
                            }
                        }
                        if (Distance(fX, fY, PlaneCoords[pl, 1], PlaneCoords[pl, 3]) < fTol)
                        {
                            if (!bRrPl[pl])
                            {
                                if (!cbLockPlanes.Checked)
                                {
                                    bRrPl[pl] = true;
                                    if (nType == 1)
                                    {
                                        GLwin.Refresh();
                                    }
                                    else
                                    {
                                        panelText.Refresh();
                                    }
                                    return;
                                }
                            }
                        }
                        else if (bRrPl[pl])
                        {
                            bRrPl[pl] = false;
                            if (nType == 1)
                            {
                                GLwin.Refresh();
                            }
                            else
                            {
                                panelText.Refresh();
                            }
                        }
                        if (Distance(fX, fY, CntrPlX[pl], CntrPlY[pl]) < fTol)
                        {
                            if (!bCntrPl[pl])
                            {
                                if (!cbLockPlanes.Checked)
                                {
                                    bCntrPl[pl] = true;
                                    if (nType == 1)
                                    {
                                        GLwin.Refresh();
                                    }
                                    else
                                    {
                                        panelText.Refresh();
                                    }
                                    return;
                                }
                            }
                        }
                        else if (bCntrPl[pl])
                        {
                            bCntrPl[pl] = false;
                            if (nType == 1)
                            {
                                GLwin.Refresh();
                            }
                            else
                            {
                                panelText.Refresh();
                            }
                        }
                        // Nearness to the segment only sets the bSel highlight. It neither returns
                        // nor depends on the lock.
                        if (PntToSegmentDistance(fX, fY, PlaneCoords[pl, 0], PlaneCoords[pl, 2], PlaneCoords[pl, 1], PlaneCoords[pl, 3]) < fTol)
                        {
                            if (!bSel[pl])
                            {
                                bSel[pl] = true;
                                if (nType == 1)
                                {
                                    GLwin.Refresh();
                                }
                                else
                                {
                                    panelText.Refresh();
                                }
                            }
                        }
                        else if (bSel[pl])
                        {
                            bSel[pl] = false;
                            if (nType == 1)
                            {
                                GLwin.Refresh();
                            }
                            else
                            {
                                panelText.Refresh();
                            }
                        }
                    }
                }
                // nSelFR becomes the first active microphone within tolerance, or -1 when none is
                // near.
                nOldSelFR = nSelFR;
                nSelFR = -1;
                for (n = 0; n <= 5; n++)
                {
                    if (bFR[n])
                    {
                        fDx = mXw[n] + PlaneCoords[nNumPlane[n], 0] - fX;
                        fDy = mYw[n] + PlaneCoords[nNumPlane[n], 2] - fY;
                        fDist = (float)Math.Sqrt(fDx * fDx + fDy * fDy);
                        if (fDist < fTol)
                        {
                            nSelFR = n;
                            break;
                        }
                    }
                }
                nOldRayNum = nRayNum;
                nRayNum = -1;
                // An aiming ray can be picked only while no speaker and no plane handle is armed.
                if (!bBoxes1 && !bBoxes2 && !bBoxes3 && !bCntrPl[0] && !bCntrPl[1] && !bCntrPl[2] && !bCntrPl[3] && !bFrPl[0] && !bFrPl[1] && !bFrPl[2] && !bFrPl[3] && !bRrPl[0] && !bRrPl[1] && !bRrPl[2] && !bRrPl[3])
                {
                    for (n = 0; n <= 2; n++)
                    {
                        if (n == 0 && !chbSp1.Checked)
                            continue;
                        if (n == 1 && !chbSp2.Checked)
                            continue;
                        if (n == 2 && !chbSp3.Checked)
                            continue;
                        // The snapped pointer is measured against each enabled speaker's ray, the
                        // segment from pRst to pRend.
                        fRayDist = PntToSegmentDistance(X_snap, Y_snap, pRst[n].X, pRst[n].Y, pRend[n].X, pRend[n].Y);
                        if (fRayDist < fTol)
                        {
                            // While n is below nBoxNum - 1 and the next ray is closer still, this
                            // ray is skipped so that the closer one can win.
                            if (n < nBoxNum - 1)
                            {
                                nNext = n + 1;
                                if (PntToSegmentDistance(X_snap, Y_snap, pRst[nNext].X, pRst[nNext].Y, pRend[nNext].X, pRend[nNext].Y) < fRayDist)
                                {
                                    continue;
                                }
                            }
                            // A hovered microphone near the pointer takes priority over the ray.
                            // Its position is turned back into display units for the comparison.
                            if (nSelFR >= 0)
                            {
                                fMicX = mXw[nSelFR] + PlaneCoords[nNumPlane[nSelFR], 0];
                                fMicY = mYw[nSelFR] + PlaneCoords[nNumPlane[nSelFR], 2];
                                if (nUnits == 2)
                                {
                                    fMicX = fMicX / m2Ft;
                                    fMicY = fMicY / m2Ft;
                                }
                                if (Distance(X_snap, Y_snap, fMicX, fMicY) < fTol)
                                {
                                    nRayNum = -1;
                                    continue;
                                }
                            }
                            nRayNum = n;
                            break;
                        }
                    }
                }
                // Repaints happen only when the hovered ray or microphone changed, not on every
                // move.
                if (nOldRayNum != nRayNum)
                {
                    if (nType == 1)
                    {
                        GLwin.Refresh();
                    }
                    else
                    {
                        panelText.Refresh();
                    }
                }
                if (nOldSelFR != nSelFR)
                {
                    if (nType == 1)
                    {
                        GLwin.Refresh();
                    }
                    else
                    {
                        panelText.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Maps a pixel on the plane panel to display units. X scales by RW / nPlaneWidth from
        /// XGrmin, and Y is flipped because pixel rows grow downward. Example: width 500 px, RW 20,
        /// XGrmin -2 and pixel X 250 give 8; height 400 px, RH 16, YGrmin 0 and pixel Y 100 give (1
        /// - 0.25) * 16 = 12.
        /// </summary>
        private void XYCoords(System.Int32 nX, System.Int32 nY, out float X, out float Y)
        {
            X = nX * RW / nPlaneWidth + XGrmin;
            Y = (1 - (float)nY / (float)nPlaneHeight) * RH + YGrmin;
        }

        /// <summary>
        /// Distance from (X0,Y0) to the segment from (X1,Y1) to (X2,Y2). u is the point's
        /// projection onto the line as a fraction of the segment: below 0 the first end is nearest,
        /// above 1 the second end, otherwise the foot of the perpendicular. Example: segment
        /// (0,0)-(10,0) and point (4,3) give u 0.4 and distance 3; point (-2,0) gives u -0.2 and
        /// distance 2. A zero-length segment returns 1 for any point.
        /// </summary>
        private float PntToSegmentDistance(float X0, float Y0, float X1, float Y1, float X2, float Y2)
        {
            float Dx;
            float Dy;
            float u;
            Dx = X2 - X1;
            Dy = Y2 - Y1;
            if (Dx == 0 && Dy == 0)
            {
                return 1;
            }
            u = ((X0 - X1) * Dx + (Y0 - Y1) * Dy) / (Dx * Dx + Dy * Dy);
            if (u < 0)
            {
                return Distance(X0, Y0, X1, Y1);
            }
            else if (u > 1)
            {
                return Distance(X0, Y0, X2, Y2);
            }
            else
            {
                return Distance(X0, Y0, (1 - u) * X1 + u * X2, (1 - u) * Y1 + u * Y2);
            }
        }

        /// <summary>
        /// Solves the plane's line y = mA x + mB for X at height mY. mA is the slope between the
        /// ends, and mB the intercept, taken through the rear end. It needs distinct end X values
        /// and a non-zero slope; panelRoom_MouseDown calls it only for a non-vertical plane whose
        /// slope exceeds Fmin.
        /// </summary>
        private float GetXcoord(int nPl, float mY)
        {
            float mA;
            float mB;
            mA = (PlaneCoords[nPl, 2] - PlaneCoords[nPl, 3]) / (PlaneCoords[nPl, 0] - PlaneCoords[nPl, 1]);
            mB = PlaneCoords[nPl, 3] - mA * PlaneCoords[nPl, 1];
            return (mY - mB) / mA;
        }

        /// <summary>
        /// Evaluates the same line at mX. Example: ends (0,0) and (4,8) give mA 2 and mB 8 - 2 * 4
        /// = 0, so X 3 gives Y 6. It needs distinct end X values, which panelRoom_MouseDown checks
        /// before calling it.
        /// </summary>
        private float GetYcoord(int nPl, float mX)
        {
            float mA;
            float mB;
            mA = (PlaneCoords[nPl, 2] - PlaneCoords[nPl, 3]) / (PlaneCoords[nPl, 0] - PlaneCoords[nPl, 1]);
            mB = PlaneCoords[nPl, 3] - mA * PlaneCoords[nPl, 1];
            return mA * mX + mB;
        }
    }
}
