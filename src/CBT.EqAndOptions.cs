/*
 * Form event handlers that carry the user's edits into the shared model and restart the work that
 * depends on it. Option and equalizer dialogs are filled from the form's fields before they are
 * shown, and their Apply handlers copy the values back; equalizer dialogs keep a backup that
 * Cancel restores. Edits to delay, attenuation, equalizer or air-absorption settings clear the
 * per-slot data-good flags or call AcousticRestart, ColMapCalc or CalcFR, then repaint GLwin in
 * color-map mode or panelRoom otherwise. The isobar and SPL background workers report results
 * through bDataISO and bDataSPL and can be restarted once after a cancel. Plane handlers place a
 * new plane in the first slot whose bDrawPL is false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using System.Resources;
using GARVITIA.Properties;
using OpenTK;
using System.Xml.Serialization;

namespace GARVITIA
{
    public partial class CBT : Form
    {
        //--------------------------------------------------------------
        // Icon Parameters' Change
        //--------------------------------------------------------------
        private void vsbDel3_Scroll(object sender, ScrollEventArgs e)
        {
            // Nothing is done while bgWorker is being cancelled. EndScroll arrives after every
            // step, so only the step event itself changes the value.
            if (bgWorker.CancellationPending) return;
            if (e.Type == ScrollEventType.EndScroll) return;
            float del;
            try
            {
                // float.Parse uses the current culture; any parse failure shows the message,
                // focuses the box and selects its text so the user can retype it.
                del = float.Parse(tbDel3.Text);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Wrong input data. Reason: " + exc.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel3.Focus();
                tbDel3.SelectAll();
                return;
            }
            if (del < 0.0)
            {
                MessageBox.Show("Delay value can not be negative", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel3.Focus();
                tbDel3.SelectAll();
                return;
            }
            // Snaps the typed delay to the nearest multiple of DelStep by adding 0.5 before
            // truncating, which rounds correctly because del is non-negative here. With DelStep
            // 0.5 and input 1.3: 2.6 + 0.5 = 3.1, truncated to 3, stored as 1.5.
            Bdat.Del[2] = (int)((del / DelStep) + 0.5f) * DelStep;
            // The direction is reversed: SmallDecrement adds a step and SmallIncrement removes
            // one.
            if (e.Type == ScrollEventType.SmallDecrement)
                Bdat.Del[2] += DelStep;
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                // At zero the handler returns before the text box is rewritten, so the box keeps
                // the typed text while Bdat.Del[2] already holds the rounded value.
                if (Bdat.Del[2] == 0.0f) return;
                else
                    Bdat.Del[2] -= DelStep;
            }
            tbDel3.Text = "" + Bdat.Del[2];
            tbDel3.Refresh();
            // Only while chbSp3 is checked does the new delay invalidate the cached data of all
            // four slots and restart the calculation.
            if (chbSp3.Checked)
            {
                for (int i = 0; i < 4; i++)
                {
                    bIsoDataGood[i] = false;
                    bSPLDataGood[i] = false;
                }
                AcousticRestart();
                DataChanged();
            }
        }
        /// <summary>
        /// DataChanged is called and bRedraw cleared before the index moves, because setting
        /// SelectedIndex raises the combo's SelectedIndexChanged event. The index is kept within
        /// 0..20, the same 21 positions used by the equalizer arrays, and SmallDecrement moves it
        /// up.
        /// </summary>
        private void vsbFreq1_Scroll(object sender, ScrollEventArgs e)
        {
            DataChanged();
            bRedraw = false;
            if (e.Type == ScrollEventType.SmallDecrement)
            {
                if (cbFreq1.SelectedIndex < 20)
                    cbFreq1.SelectedIndex++;
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                if (cbFreq1.SelectedIndex > 0)
                    cbFreq1.SelectedIndex--;
            }
        }
        /// <summary>
        /// Same stepping as vsbFreq1_Scroll, applied to cbFreq2.
        /// </summary>
        private void vsbFreq2_Scroll(object sender, ScrollEventArgs e)
        {
            DataChanged();
            bRedraw = false;
            if (e.Type == ScrollEventType.SmallDecrement)
            {
                if (cbFreq2.SelectedIndex < 20)
                    cbFreq2.SelectedIndex++;
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                if (cbFreq2.SelectedIndex > 0)
                    cbFreq2.SelectedIndex--;
            }
        }
        /// <summary>
        /// Same stepping as vsbFreq1_Scroll, applied to cbFreq3.
        /// </summary>
        private void vsbFreq3_Scroll(object sender, ScrollEventArgs e)
        {
            DataChanged();
            bRedraw = false;
            if (e.Type == ScrollEventType.SmallDecrement)
            {
                if (cbFreq3.SelectedIndex < 20)
                    cbFreq3.SelectedIndex++;
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                if (cbFreq3.SelectedIndex > 0)
                    cbFreq3.SelectedIndex--;
            }
        }
        /// <summary>
        /// Same stepping as vsbFreq1_Scroll, applied to cbFreq4.
        /// </summary>
        private void vsbFreq4_Scroll(object sender, ScrollEventArgs e)
        {
            DataChanged();
            bRedraw = false;
            if (e.Type == ScrollEventType.SmallDecrement)
            {
                if (cbFreq4.SelectedIndex < 20)
                    cbFreq4.SelectedIndex++;
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                if (cbFreq4.SelectedIndex > 0)
                    cbFreq4.SelectedIndex--;
            }
        }

        /// <summary>
        /// The dialog receives copies of seven level and color entries, three isobar colors, four
        /// line colors and the scalar settings. Show() leaves the dialog modeless, so nothing is
        /// read back here; DlgOpt_Apply does that when the dialog raises Apply.
        /// </summary>
        private void OptionsStart()
        {
            // opens dlg box with the current colors and sizes
            bPass = false; bPass1 = false; bPass2 = false; bPass3 = false;

            DlgOpt = new DlgOptions();
            DlgOpt.Owner = this;
            DlgOpt.Apply += new System.EventHandler(this.DlgOpt_Apply);
            for (int i = 0; i < 7; i++)
            {
                DlgOpt.nLev[i] = nLev[i];
                DlgOpt.nR[i] = nR[i];
                DlgOpt.nG[i] = nG[i];
                DlgOpt.nB[i] = nB[i];
            }
            for (int i = 0; i < 3; i++)
            {
                DlgOpt.nIsoR[i] = nIsoR[i];
                DlgOpt.nIsoG[i] = nIsoG[i];
                DlgOpt.nIsoB[i] = nIsoB[i];
            }
            for (int i = 0; i < 4; i++)
            {
                DlgOpt.nLineR[i] = nLineR[i];
                DlgOpt.nLineG[i] = nLineG[i];
                DlgOpt.nLineB[i] = nLineB[i];
            }
            DlgOpt.nNL = nNL;
            DlgOpt.panRoomR = panRoomR; DlgOpt.panRoomG = panRoomG; DlgOpt.panRoomB = panRoomB;
            DlgOpt.panRoomGridR = panRoomGridR; DlgOpt.panRoomGridG = panRoomGridG; DlgOpt.panRoomGridB = panRoomGridB;
            DlgOpt.ListPlaneR = ListPlaneR; DlgOpt.ListPlaneG = ListPlaneG; DlgOpt.ListPlaneB = ListPlaneB;
            DlgOpt.bSnapGrid = bSnapGrid; DlgOpt.SnapSize = SnapSize; DlgOpt.nIsoMode = nIsoMode;
            DlgOpt.nDefUnits = nDefUnits; DlgOpt.nUnits = nUnits;
            DlgOpt.bRaysSh = bRaysSh;
            DlgOpt.OverAtt = Bdat.OverAtt;
            DlgOpt.Show();
        }
        /// <summary>
        /// The values are copied in before ShowDialog, which blocks until the dialog closes.
        /// Accepted values come back through DlgOptN_Apply.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)	// optionsToolStripMenuItem ( .. dropdown ) 
        {
            DlgOptN = new DlgOptionsN();
            DlgOptN.Owner = this;
            DlgOptN.Apply += new System.EventHandler(this.DlgOptN_Apply);
            DlgOptN.bSnapGrid = bSnapGrid; DlgOptN.SnapSize = SnapSize;
            DlgOptN.nIsoMode = nIsoMode; DlgOptN.nDefUnits = nDefUnits;
            DlgOptN.bRaysSh = bRaysSh;
            DlgOptN.nUnits = nUnits; DlgOptN.Temp = Temp; DlgOptN.Humid = Humid;
            DlgOptN.bAutoSc = bAutoScSPL; DlgOptN.SPLmax = Pmax; DlgOptN.SPLmin = Pmin;
            // Any non-zero nAirAbsorb counts as air absorption switched on.
            if (Bdat.nAirAbsorb == 0) DlgOptN.bAirAbs = false;
			else DlgOptN.bAirAbs = true;
            DlgOptN.ShowDialog();
        }
        private void DlgOptN_Apply(object sender, EventArgs e)
        {
		// called when btnOK clicked on DlgOptN box 

            bSnapGrid = DlgOptN.bSnapGrid; SnapSize = DlgOptN.SnapSize;
            Temp = DlgOptN.Temp; Humid = DlgOptN.Humid;
            // The isobar mode is taken only in color-map mode. The early return then skips the
            // units, rays, SPL scale, air absorption and settings save below. Snap and climate
            // values have already been copied at that point.
            if (rbColMap.Checked && (nIsoMode != DlgOptN.nIsoMode))	// changes in ISO mode
            {
                nIsoMode = DlgOptN.nIsoMode;
                restartWorker = true;
                nCalcNum = 2;
                ColMapCalc(false);
                return;
            }
            nDefUnits = DlgOptN.nDefUnits;
            // The view is repainted only when the rays flag actually changes.
            if (bRaysSh != DlgOptN.bRaysSh)
            {
                bRaysSh = DlgOptN.bRaysSh;
                if (rbColMap.Checked) GLwin.Refresh();
                else panelRoom.Refresh();
            }
            // With manual scaling the dialog's SPL limits are taken whenever they differ, and the
            // color map is recalculated even if they did not change.
            if (!DlgOptN.bAutoSc)
            {
                if ((Pmax != DlgOptN.SPLmax) || (Pmin != DlgOptN.SPLmin))	// SPLmax & SPLmin changed
                {
                    Pmax = DlgOptN.SPLmax; Pmin = DlgOptN.SPLmin;
                }
                bAutoScSPL = DlgOptN.bAutoSc;
                if (rbColMap.Checked) ColMapCalc(true);
            }
            else if (bAutoScSPL != DlgOptN.bAutoSc)
            {
                bAutoScSPL = DlgOptN.bAutoSc;
                if (bAutoScSPL)
                {
                    Pmax = 0.0f; Pmin = 1000.0f;
                }
                else
                {
                    Pmax = DlgOptN.SPLmax; Pmin = DlgOptN.SPLmin;
                }
                if (rbColMap.Checked) ColMapCalc(true);
            }
            if (DlgOptN.bAirAbs)
                Bdat.nAirAbsorb = 1;
            else Bdat.nAirAbsorb = 0;
            // The restart happens only when the stored flag differs from the value the engine last
            // received.
            if (SpData.IPValue[3] != Bdat.nAirAbsorb) AcousticRestart();	// the engine reads the flag from the record DLLInit fills
            // Only the default-units choice is saved to the user settings.
            Properties.Settings.Default.nDefUnits = nDefUnits;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Reverses the copy done in OptionsStart. The arrays must keep the same lengths (7, 3 and
        /// 4) on both sides.
        /// </summary>
        private void DlgOpt_Apply(object sender, EventArgs e)
        {
            // OptionsStart->DlgOpt->DlgOpt_Apply

            for (int i = 0; i < 7; i++)
            {
                nLev[i] = DlgOpt.nLev[i];
                nR[i] = DlgOpt.nR[i]; nG[i] = DlgOpt.nG[i]; nB[i] = DlgOpt.nB[i];
            }
            for (int i = 0; i < 3; i++)
            {
                nIsoR[i] = DlgOpt.nIsoR[i]; nIsoG[i] = DlgOpt.nIsoG[i]; nIsoB[i] = DlgOpt.nIsoB[i];
            }
            for (int i = 0; i < 4; i++)
            {
                nLineR[i] = DlgOpt.nLineR[i]; nLineG[i] = DlgOpt.nLineG[i]; nLineB[i] = DlgOpt.nLineB[i];
            }
            nNL = DlgOpt.nNL;
            panRoomR = DlgOpt.panRoomR; panRoomG = DlgOpt.panRoomG; panRoomB = DlgOpt.panRoomB;
            panRoomGridR = DlgOpt.panRoomGridR; panRoomGridG = DlgOpt.panRoomGridG; panRoomGridB = DlgOpt.panRoomGridB;
            ListPlaneR = DlgOpt.ListPlaneR; ListPlaneG = DlgOpt.ListPlaneG; ListPlaneB = DlgOpt.ListPlaneB;
            bSnapGrid = DlgOpt.bSnapGrid; SnapSize = DlgOpt.SnapSize;
            if (rbColMap.Checked)
            {
                // A changed isobar mode starts a fresh color-map calculation and returns. The
                // rays, OverAtt and background-color steps below are skipped in that case.
                if (nIsoMode != DlgOpt.nIsoMode)	// changes in ISO mode
                {
                    nIsoMode = DlgOpt.nIsoMode;
                    restartWorker = true;
                    nCalcNum = 2;
                    ColMapCalc(false);
                    return;
                }     // end iso mode changes
                else
                {
                    bReColor = true;
                    // Pmin is chosen so that level nLev[nNL+1] maps to MaxSPL[iFr0]. With L =
                    // nLev[nNL+1]: Pmin = (MaxSPL - L*Pmax/Fmin) / (1 - L/Fmin). For MaxSPL 90, L
                    // 10, Pmax 100 and Fmin 40: (90 - 25) / 0.75 = 86.67. nNL+1 must stay below 7,
                    // and L equal to Fmin makes the divisor zero.
                    nCalcNum = 0; Pmin = (MaxSPL[iFr0] - nLev[nNL + 1] * Pmax / Fmin) / (1.0f - nLev[nNL + 1] / Fmin);
                    CalcLevelsDLL();
                }                // Levels and/or doubtful was changed
            }
            if (bRaysSh != DlgOpt.bRaysSh)
            {
                bRaysSh = DlgOpt.bRaysSh;
                if (rbColMap.Checked) GLwin.Refresh();
                else panelRoom.Refresh();
            }
            // A new OverAtt value invalidates the isobar and SPL data of all four slots before the
            // restart.
            if (Bdat.OverAtt != DlgOpt.OverAtt)
            {
                Bdat.OverAtt = DlgOpt.OverAtt;
                for (int i = 0; i < 4; i++)
                {
                    bIsoDataGood[i] = false;
                    bSPLDataGood[i] = false;
                }
                AcousticRestart();
            }
            // The isobar mode is taken here on the paths that did not return early.
            nDefUnits = DlgOpt.nDefUnits; nIsoMode = DlgOpt.nIsoMode;
            // Color.FromArgb throws ArgumentException if any of the three components lies outside
            // 0..255.
            panelRoom.BackColor = Color.FromArgb(panRoomR, panRoomG, panRoomB);
            panelRoom.Refresh();
        }
        //----------------------------------------------------------

        private void btnBox1EQ_Click(object sender, EventArgs e)
        {
            // The checked radio button picks one of four rows (0..3) of nEqAttFr1, and the dialog
            // edits that row's 21 attenuation values.
            int Ngr = 0;
            if (rbSp1_2.Checked) Ngr = 1;
            else if (rbSp1_3.Checked) Ngr = 2;
            else if (rbSp1_4.Checked) Ngr = 3;

            // A missing or hidden dialog is replaced by a new instance wired to the shared Apply
            // and Cancel handlers, with nDlg 1 telling those handlers which box it belongs to.
            if (EqDlg1 == null || EqDlg1.Visible == false)
            {
                EqDlg1 = new DlgEq();
                EqDlg1.Owner = this;
                EqDlg1.Apply += new EventHandler(EqDlg_Apply);
                EqDlg1.Cancel += new EventHandler(EqDlg_Cancel);
                EqDlg1.nDlg = 1;
            }
            else
            {
                // When the dialog is already open, its current sliders are saved into the row it
                // was showing (its nB) before the newly chosen row is loaded, so switching rows
                // keeps the unapplied edits.
                for (int t = 0; t < 21; t++)
                    nEqAttFr1[EqDlg1.nB, t] = EqDlg1.nAttFr[t];
            }

            for (int t = 0; t < 21; t++)
                EqDlg1.nAttFr[t] = nEqAttFr1[Ngr, t];
            EqDlg1.nB = Ngr;
            // The backup is taken only when the dialog first opens. Cancel therefore restores the
            // state from before opening, not from before the last row switch.
            if (EqDlg1.Visible == false)
            {
                for (int i = 0; i < 4; i++)
                    for (int t = 0; t < 21; t++)
                        nEqAttFr01[i, t] = nEqAttFr1[i, t];	// backup to be used at Cancel
                EqDlg1.Show();
            }
            else
                EqDlg1.Reset();

            DataChanged();
        }
        /// <summary>
        /// Same flow as btnBox1EQ_Click for box 2, using nEqAttFr2, the backup nEqAttFr02 and nDlg
        /// 2.
        /// </summary>
        private void btnBox2EQ_Click(object sender, EventArgs e)
        {
            int Ngr = 0;
            if (rbSp2_2.Checked) Ngr = 1;
            else if (rbSp2_3.Checked) Ngr = 2;
            else if (rbSp2_4.Checked) Ngr = 3;

            if (EqDlg2 == null || EqDlg2.Visible == false)
            {
                EqDlg2 = new DlgEq();
                EqDlg2.Owner = this;
                EqDlg2.Apply += new EventHandler(EqDlg_Apply);
                EqDlg2.Cancel += new EventHandler(EqDlg_Cancel);
                EqDlg2.nDlg = 2;
            }
            else
            {
                for (int t = 0; t < 21; t++)
                    nEqAttFr2[EqDlg2.nB, t] = EqDlg2.nAttFr[t];
            }

            for (int t = 0; t < 21; t++)
                EqDlg2.nAttFr[t] = nEqAttFr2[Ngr, t];
            EqDlg2.nB = Ngr;
            if (EqDlg2.Visible == false)
            {
                for (int i = 0; i < 4; i++)
                    for (int t = 0; t < 21; t++)
                        nEqAttFr02[i, t] = nEqAttFr2[i, t];	// backup to be used at Cancel
                EqDlg2.Show();
            }
            else
                EqDlg2.Reset();

            DataChanged();
        }
        /// <summary>
        /// Same flow as btnBox1EQ_Click for box 3, using nEqAttFr3, the backup nEqAttFr03 and nDlg
        /// 3.
        /// </summary>
        private void btnBox3EQ_Click(object sender, EventArgs e)
        {
            int Ngr = 0;
            if (rbSp3_2.Checked) Ngr = 1;
            else if (rbSp3_3.Checked) Ngr = 2;
            else if (rbSp3_4.Checked) Ngr = 3;

            if (EqDlg3 == null || EqDlg3.Visible == false)
            {
                EqDlg3 = new DlgEq();
                EqDlg3.Owner = this;
                EqDlg3.Apply += new EventHandler(EqDlg_Apply);
                EqDlg3.Cancel += new EventHandler(EqDlg_Cancel);
                EqDlg3.nDlg = 3;
            }
            else
            {
                for (int t = 0; t < 21; t++)
                    nEqAttFr3[EqDlg3.nB, t] = EqDlg3.nAttFr[t];
            }

            for (int t = 0; t < 21; t++)
                EqDlg3.nAttFr[t] = nEqAttFr3[Ngr, t];
            EqDlg3.nB = Ngr;
            if (EqDlg3.Visible == false)
            {
                for (int i = 0; i < 4; i++)
                    for (int t = 0; t < 21; t++)
                        nEqAttFr03[i, t] = nEqAttFr3[i, t];	// backup to be used at Cancel
                EqDlg3.Show();
            }
            else
                EqDlg3.Reset();

            DataChanged();
        }
        private void EqDlg_Cancel(object sender, EventArgs e)
        {
            // nDlg selects the set to restore: 1 and 2 pick their own arrays, and any other value
            // restores box 3. All four rows of 21 attenuations and all eight slider groups are
            // copied back from the backups.
            int n, m = ((DlgEq)sender).nDlg;
            for (int k = 0; k < 4; k++)
            {
                for (int t = 0; t < 21; t++)
                {
                    if (m == 1) nEqAttFr1[k, t] = nEqAttFr01[k, t];
                    else if (m == 2) nEqAttFr2[k, t] = nEqAttFr02[k, t];
                    else nEqAttFr3[k, t] = nEqAttFr03[k, t];
                }
                for (int t = 0; t < 8; t++)
                {
                    if (m == 1)
                    {
                        SlGroup1[k, t].bGroup = SlGroup01[k, t].bGroup;
                        for (n = 0; n < 21; n++) SlGroup1[k, t].bSlNum[n] = SlGroup01[k, t].bSlNum[n];
                    }
                    else if (m == 2)
                    {
                        SlGroup2[k, t].bGroup = SlGroup02[k, t].bGroup;
                        for (n = 0; n < 21; n++) SlGroup2[k, t].bSlNum[n] = SlGroup02[k, t].bSlNum[n];
                    }
                    else
                    {
                        SlGroup3[k, t].bGroup = SlGroup03[k, t].bGroup;
                        for (n = 0; n < 21; n++) SlGroup3[k, t].bSlNum[n] = SlGroup03[k, t].bSlNum[n];
                    }
                }
            }
            panFRtxt.Refresh();
            // The calculation is restarted because the restored values may differ from what was
            // last computed.
            AcousticRestart();
        }
        private void EqDlg_Apply(object sender, EventArgs e)
        {
            // The edited values are read from the dialog field for the box (EqDlg1, 2 or 3) rather
            // than from sender, and written into the row the dialog is showing.
            int Ngr = ((DlgEq)sender).nDlg, Nb = ((DlgEq)sender).nB;
            for (int t = 0; t < 21; t++)
            {
                if (Ngr == 1)
                    nEqAttFr1[Nb, t] = EqDlg1.nAttFr[t];
                else if (Ngr == 2)
                    nEqAttFr2[Nb, t] = EqDlg2.nAttFr[t];
                else
                    nEqAttFr3[Nb, t] = EqDlg3.nAttFr[t];
            }

            // DLLInit runs before the early returns, so the engine receives the new values even
            // when the speaker is switched off.
            DLLInit(true);
            int Nc = ((DlgEq)sender).nFreqNum;

            // Boxes 1 and 2 stop here when their speaker checkbox is cleared; box 3 has no such
            // check.
            if (Ngr == 1 && chbSp1.Checked == false) return;
            if (Ngr == 2 && chbSp2.Checked == false) return;
            // In color-map mode bgWorker is asked to cancel without waiting. A restart follows
            // only if the edited frequency index is the one shown (iFr0).
            if (rbColMap.Checked)
            {
                if (bgWorker.IsBusy == true) bgWorker.CancelAsync();
                CalcFR();

                if (Nc == iFr0)
                {
                    AcousticRestart();
                }
            }
            else
            {
                // A redraw is needed only if the edited frequency is selected in one of the four
                // enabled frequency combos.
                bool bDraw = false;
                if (chbFreq1.Checked && Nc == cbFreq1.SelectedIndex) bDraw = true;
                if (chbFreq2.Checked && Nc == cbFreq2.SelectedIndex) bDraw = true;
                if (chbFreq3.Checked && Nc == cbFreq3.SelectedIndex) bDraw = true;
                if (chbFreq4.Checked && Nc == cbFreq4.SelectedIndex) bDraw = true;

                if (rbISO.Checked)
                {
                    // Messages are pumped until the active worker has stopped, so CalcFR does not
                    // run while the worker still uses the data.
                    if (bgWorkerIso.IsBusy == true) { bgWorkerIso.CancelAsync(); while (bgWorkerIso.IsBusy == true) Application.DoEvents(); }
                }
                else
                {
                    if (bgWorkerSPL.IsBusy == true) { bgWorkerSPL.CancelAsync(); while (bgWorkerSPL.IsBusy == true) Application.DoEvents(); }
                }

                CalcFR();
                if (bDraw) AcousticRestart();
            }
        }
        private void EqDlg_Copy(object sender, EventArgs e)
        {
            // Copies the dialog's attenuations, its eight slider groups and its bCopy flag into
            // the row nB of the box given by nDlg. Any nDlg other than 1 or 2 is treated as box 3.
            int n, Ngr = ((DlgEq)sender).nDlg, Nb = ((DlgEq)sender).nB;
            for (int t = 0; t < 21; t++)
            {
                if (Ngr == 1) nEqAttFr1[Nb, t] = EqDlg1.nAttFr[t];
                else if (Ngr == 2) nEqAttFr2[Nb, t] = EqDlg2.nAttFr[t];
                else nEqAttFr3[Nb, t] = EqDlg3.nAttFr[t];
            }
            for (int t = 0; t < 8; t++)
            {
                if (Ngr == 1)
                {
                    SlGroup1[Nb, t].bGroup = EqDlg1.SlGroup[t].bGroup;
                    for (n = 0; n < 21; n++) SlGroup1[Nb, t].bSlNum[n] = EqDlg1.SlGroup[t].bSlNum[n];
                }
                else if (Ngr == 2)
                {
                    SlGroup2[Nb, t].bGroup = EqDlg2.SlGroup[t].bGroup;
                    for (n = 0; n < 21; n++) SlGroup2[Nb, t].bSlNum[n] = EqDlg2.SlGroup[t].bSlNum[n];
                }
                else
                {
                    SlGroup3[Nb, t].bGroup = EqDlg3.SlGroup[t].bGroup;
                    for (n = 0; n < 21; n++) SlGroup3[Nb, t].bSlNum[n] = EqDlg3.SlGroup[t].bSlNum[n];
                }
            }
            if (Ngr==1) bCopyEq = EqDlg1.bCopy;
            else if (Ngr==2) bCopyEq = EqDlg2.bCopy;
            else bCopyEq = EqDlg3.bCopy;
        }

        private void showFRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Takes the first of six free response-marker slots. When all six are in use, nothing
            // is added but CalcFR and the repaint still run.
            int fr = -1;
            for (int i = 0; i < 6; i++)
            {
                if (!bFR[i]) { fr = i; break; }
            }
            if (fr != -1)
            {
                // The marker position is stored relative to the first x (index 0) and first y
                // (index 2) coordinate of the selected plane.
                mXw[fr] = mXw0 - PlaneCoords[nSelPlane, 0];
                mYw[fr] = mYw0 - PlaneCoords[nSelPlane, 2];
                bFR[fr] = true; nNumPlane[fr] = nSelPlane;
                chbMicArr[fr].Enabled = true;
            }
            CalcFR();
            if (rbColMap.Checked) GLwin.Refresh();
            else panelRoom.Refresh();
        }

        private void hideFRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // nNrem of -1 means no marker is chosen. Hiding one marker leaves nNrem pointing at
            // the now-hidden slot.
            if (nNrem == -1) return;
            bFR[nNrem] = false;
            chbMicArr[nNrem].Checked = false; chbMicArr[nNrem].Enabled = false;
            if (rbColMap.Checked) GLwin.Refresh();
            else panelRoom.Refresh();
            panFRtxt.Refresh();
        }

        private void hideAllFRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears all six slots and resets nNrem so a later single hide does nothing.
            for (int i = 0; i < 6; i++)
            {
                bFR[i] = false;
                chbMicArr[i].Checked = false; chbMicArr[i].Enabled = false;
            }
            nNrem = -1;
            if (rbColMap.Checked) GLwin.Refresh();
            else panelRoom.Refresh();
            panFRtxt.Refresh();
        }

        //-------------------------------------------------------------
        #region Isobar background worker functions
        //-------------------------------------------------------------
        private void bgWorkerIso_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. A false result from CalcCoverBGW is reported as a cancel.
            if (!CalcCoverBGW()) e.Cancel = true;
        }
        private void bgWorkerIso_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // After an error the message is shown and bDataISO keeps its previous value.
            if (e.Error != null)
            {
                MessageBox.Show("BGW ERROR: " + e.Error.Message);
                return;
            }
            // A cancel requested for a restart starts the worker again. The flag is cleared first,
            // so each request gives one restart. RunWorkerAsync is allowed here because the worker
            // is no longer busy when this event fires.
            if (e.Cancelled && restartWorkerIso)
            {
                restartWorkerIso = false;
                bgWorkerIso.RunWorkerAsync();
                return;
            }
            // The isobar data counts as valid only after a run that finished without cancel.
            if (e.Cancelled) bDataISO = false;
            else bDataISO = true;

            panelRoom.Refresh();
        }
        private void bgWorkerIso_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The ProgressBar throws ArgumentOutOfRangeException for a value outside its
            // Minimum..Maximum.
            pbProgress.Value = e.ProgressPercentage;
        }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------
        #region SPL background worker functions
        //-------------------------------------------------------------
        private void bgWorkerSPL_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same contract as bgWorkerIso_DoWork, with CalcSPL_BGW deciding whether the run
            // counts as cancelled.
            if (!CalcSPL_BGW()) e.Cancel = true;
        }
        private void bgWorkerSPL_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pbProgress.Value = e.ProgressPercentage;
        }
        private void bgWorkerSPL_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Mirrors bgWorkerIso_RunWorkerCompleted, using restartWorkerSPL and bDataSPL.
            if (e.Error != null)
            {
                MessageBox.Show("BGW ERROR: " + e.Error.Message);
                return;
            }
            if (e.Cancelled && restartWorkerSPL)
            {
                restartWorkerSPL = false;
                bgWorkerSPL.RunWorkerAsync();
                return;
            }
            if (e.Cancelled) bDataSPL = false;
            else bDataSPL = true;

            panelRoom.Refresh();
        }
		//-------------------------------------------------------------
		#endregion	// SPLbackground worker functions
		//-------------------------------------------------------------

        // PrintOut (icon png) in toolbar
        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            // The toolbar button prints without the menu cleanup the File-menu path performs.
            PrintOut();
        }
        // PrintOut in File dropdown
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The File drop-down is closed and the form with all its children repainted first, so the
            // copy of the window holds no menu.
            fileToolStripMenuItem.HideDropDown();
            Refresh();
            Application.DoEvents();
            PrintOut();
        }
        private void printButton_Click(object sender, EventArgs e)
        {
            // Prints through PrintFromPrevOut instead of PrintOut.
            PrintFromPrevOut();
        }


        //-------------------------------------------------------------
        #region GUI functions
        //-------------------------------------------------------------
        // Add plane next to the visible plane nearest to the view center
        private void addPlaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The new plane is a copy of the chosen drawn plane, shifted so it passes through the
            // view center (mX0, mY0). Coordinates 0 and 1 are the two x values and 2 and 3 the two
            // y values of a plane segment. At least one plane must have bDrawPL set, since Ns is
            // used as an index below, and nothing is added when all four are drawn.
            int i, j;
            double alfa;

            float LenC = 0.0f; float dEdge = 0.0f;
            PointF cCntr = new PointF(), pMet = new PointF(), pPl1 = new PointF(), pCntrM = new PointF(), pPl2 = new PointF();
            float LenPl2;
            float dx1 = 0.0f, dy1 = 0.0f, dxSel = 0.0f, dySel = 0.0f;
            int Ns = -1;
            for (i = 0; i < 4; i++)
            {
                if (!bDrawPL[i]) continue;
                // alfa is the direction normal to the segment: its slope angle plus 90 degrees. A
                // segment with equal x values gets PI, a horizontal normal.
                if (PlaneCoords[i, 1] == PlaneCoords[i, 0]) alfa = Math.PI;
                else alfa = Math.Atan((PlaneCoords[i, 3] - PlaneCoords[i, 2]) / (PlaneCoords[i, 1] - PlaneCoords[i, 0])) + Math.PI / 2;
                pPl1.X = PlaneCoords[i, 0]; pPl1.Y = PlaneCoords[i, 2]; pPl2.X = PlaneCoords[i, 1]; pPl2.Y = PlaneCoords[i, 3];
				// The view center is scaled by m2Ft when nUnits isn't 1, so it matches the units
				// of PlaneCoords.
				if (nUnits == 1) { cCntr.X = mX0; cCntr.Y = mY0;}
				else { cCntr.X = mX0 * m2Ft; cCntr.Y = mY0 * m2Ft; }
                pMet.X = (float)(cCntr.X + 100.0 * Math.Cos(alfa));
                pMet.Y = (float)(cCntr.Y + 100.0 * Math.Sin(alfa));
                double u;
                // A 100-unit ray along the normal from the center is intersected with the segment.
                // A u strictly between 0 and 1 means the foot of the perpendicular lies inside the
                // segment.
                LineSLineS(pPl1, pPl2, cCntr, pMet, out u);
                if (u > 0.0 && u < 1.0)
                {
                    pCntrM.X = (float)(pPl1.X + u * (pPl2.X - pPl1.X));
                    pCntrM.Y = (float)(pPl1.Y + u * (pPl2.Y - pPl1.Y));
                    dx1 = cCntr.X - pCntrM.X; dy1 = cCntr.Y - pCntrM.Y;
                    LenPl2 = (float)Math.Sqrt(dx1 * dx1 + dy1 * dy1);
                    // LenC of 0 stands for "no candidate yet", so a plane through the exact center
                    // is replaced by the next candidate. dx1 and dy1 hold the shift from the foot
                    // to the center. Example: segment (0,0)-(10,0) with center (4,3) gives alfa
                    // PI/2, foot (4,0), u 0.4 and a shift of (0,3).
                    if (LenC == 0.0f) { LenC = LenPl2; Ns = i; dxSel = dx1; dySel = dy1; }
                    else
                    {
                        if (LenC > LenPl2) { LenC = LenPl2; Ns = i; dxSel = dx1; dySel = dy1; }
                    }
                }
            }
            // If no perpendicular foot fell inside any segment, the plane with the nearest
            // endpoint is chosen instead, and the shift is from that endpoint to the center.
            if (Ns == -1)
            {
                LenC = 0.0f;
                for (i = 0; i < 4; i++)
                {
                    if (bDrawPL[i])
                    {
						if (nUnits == 1) { dx1 = mX0 - PlaneCoords[i, 0]; dy1 = mY0 - PlaneCoords[i, 2]; }
						else { dx1 = mX0 * m2Ft - PlaneCoords[i, 0]; dy1 = mY0 * m2Ft - PlaneCoords[i, 2]; }
                        LenPl2 = (float)Math.Sqrt(dx1 * dx1 + dy1 * dy1);
                        if (LenC == 0.0f) { LenC = LenPl2; Ns = i; dxSel = dx1; dySel = dy1; }
                        else
                        {
                            if (LenC > LenPl2) { LenC = LenPl2; Ns = i; dxSel = dx1; dySel = dy1; }
                        }
						if (nUnits == 1) { dx1 = mX0 - PlaneCoords[i, 1]; dy1 = mY0 - PlaneCoords[i, 3]; }
						else { dx1 = mX0 * m2Ft - PlaneCoords[i, 1]; dy1 = mY0 * m2Ft - PlaneCoords[i, 3]; }
                        LenPl2 = (float)Math.Sqrt(dx1 * dx1 + dy1 * dy1);
                        if (LenC == 0.0f) { LenC = LenPl2; Ns = i; dxSel = dx1; dySel = dy1; }
                        else
                        {
                            if (LenC > LenPl2) { LenC = LenPl2; Ns = i; dxSel = dx1; dySel = dy1; }
                        }
                    }
                }
            }
            // The first undrawn slot gets the chosen plane moved by the shift; in the example
            // above it becomes (0,3)-(10,3), through the center. Only that one slot is filled
            // before the break.
            for (i = 0; i < 4; i++)
                if (!bDrawPL[i])
                {
                    PlaneCoords[i, 0] = PlaneCoords[Ns, 0] + dxSel; 
                    PlaneCoords[i, 1] = PlaneCoords[Ns, 1] + dxSel;
                    PlaneCoords[i, 2] = PlaneCoords[Ns, 2] + dySel;
                    PlaneCoords[i, 3] = PlaneCoords[Ns, 3] + dySel;
                    for (j = 0; j < 4; j++)
                    {
						if (nUnits == 1) dEdge = PlaneCoords[i, j];
                        else dEdge = PlaneCoords[i, j] / m2Ft;
                        // Whole values are shown unformatted and others with Form01, after
                        // converting back from feet when nUnits isn't 1.
                        if ((int)dEdge == dEdge) tbPlArr[i, j].Text = "" + dEdge;
                        else tbPlArr[i, j].Text = "" + dEdge.ToString( Form01 );
                    }
                    // The midpoint of the segment, written as half the difference plus the second
                    // coordinate.
                    CntrPlX[i] = (PlaneCoords[i, 0] - PlaneCoords[i, 1]) / 2 + PlaneCoords[i, 1];
                    CntrPlY[i] = (PlaneCoords[i, 2] - PlaneCoords[i, 3]) / 2 + PlaneCoords[i, 3];
                    AcousticRestart();
                    break;
                }
        }
        private void addPlaneToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Adds a copy of the selected plane, offset by RW/64 along its normal, in the first
            // undrawn slot.
            int i, j;
            double alfa;
            float dxpl = 0.0f, dypl = 0.0f, sn, dP;
            // alfa is the slope angle minus 90 degrees. Equal x values give 0, a shift along +x. A
            // horizontal plane gets -PI/2, so with RW 64 the copy lands 1 unit lower in y.
            if (PlaneCoords[nSelPlane, 1] == PlaneCoords[nSelPlane, 0]) alfa = 0.0f;
            else alfa = Math.Atan((PlaneCoords[nSelPlane, 3] - PlaneCoords[nSelPlane, 2]) / (PlaneCoords[nSelPlane, 1] - PlaneCoords[nSelPlane, 0])) - Math.PI / 2;
            sn = RW / 64f;
            dxpl = (float)(sn * Math.Cos(alfa));
            dypl = (float)(sn * Math.Sin(alfa));
			// The offset is scaled to feet only when nUnits is 2.
			if ( nUnits == 2 ) { dxpl *= m2Ft; dypl *= m2Ft; }

            for (i = 0; i < 4; i++)
            {
                if (!bDrawPL[i])
                {
                    PlaneCoords[i, 0] = PlaneCoords[nSelPlane, 0] + dxpl; PlaneCoords[i, 1] = PlaneCoords[nSelPlane, 1] + dxpl;
                    PlaneCoords[i, 2] = PlaneCoords[nSelPlane, 2] + dypl; PlaneCoords[i, 3] = PlaneCoords[nSelPlane, 3] + dypl;
                    for (j = 0; j < 4; j++)
                    {
						if (nUnits == 1) dP = PlaneCoords[i, j];
                        else dP = PlaneCoords[i, j] / m2Ft;
                        // As in the other add-plane handler, whole values are shown unformatted
                        // and others with Form01.
                        if ((int)dP == dP) tbPlArr[i, j].Text = "" + dP;
                        else tbPlArr[i, j].Text = "" + dP.ToString( Form01 );
                    }
                    CntrPlX[i] = (PlaneCoords[i, 0] - PlaneCoords[i, 1]) / 2 + PlaneCoords[i, 1];
                    CntrPlY[i] = (PlaneCoords[i, 2] - PlaneCoords[i, 3]) / 2 + PlaneCoords[i, 3];
                    AcousticRestart();
                    break;
                }
            }
        }
        //-------------------------------------------------------------
		#endregion	// GUI functions
		//-------------------------------------------------------------
    }
}
