/*
 * Resets the CBT form to a new-project state, keeps the displayed lengths in step with the chosen
 * unit system, and restarts the acoustic calculation. ProjectInit fills defaults for speakers,
 * planes, frequencies, equalization and which controls are enabled. It then allows recalculation
 * and applies the saved default unit, which goes through rbFtLbM_CheckedChanged into
 * AcousticRestart. Lengths are stored in feet and divided by m2Ft only when shown in metres.
 * AcousticRestart checks the X range, picks each active column's calculation point through
 * SetCalcPoints, snapshots positions, clears cached results and reruns whichever graph is
 * selected. The splay-angle handlers feed the same restart, and the menu items open help or save
 * the project.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using GARVITIA.Properties;

namespace GARVITIA
{
    public partial class CBT: Form
    {
        // Init
        void ProjectInit()
        {
            // An empty name marks a project that has never been saved, so the Save menu item then
            // calls SaveProject(null), the same call Save As makes.
            FileName = "";

            // Each speaker column gets the same box choice per row: row 1 takes index 6, row 2
            // index 4, row 3 index 1 and row 4 index 0.
            cbBox1_1.SelectedIndex = 6;
            cbBox1_2.SelectedIndex = 4; 
            cbBox1_3.SelectedIndex = 1;
            cbBox1_4.SelectedIndex = 0;
            cbBox2_1.SelectedIndex = 6;
            cbBox2_2.SelectedIndex = 4;
            cbBox2_3.SelectedIndex = 1;
            cbBox2_4.SelectedIndex = 0;
            cbBox3_1.SelectedIndex = 6;
            cbBox3_2.SelectedIndex = 4;
            cbBox3_3.SelectedIndex = 1;
            cbBox3_4.SelectedIndex = 0;

            // Positions are in the stored feet units: all three speakers share X = 1 and are
            // stacked at Y 15, 10 and 5.
            Sp1X = 1.0f; Sp1Y = 15.0f;
            Sp2X = 1.0f; Sp2Y = 10.0f;
            Sp3X = 1.0f; Sp3Y = 5.0f;

            // Plane 0 is the only plane given bounds (5, 20, 2, 2); planes 1 to 3 are zeroed in
            // the loop below.
            PlaneCoords[0, 0] = 5; PlaneCoords[0, 1] = 20;
            PlaneCoords[0, 2] = 2; PlaneCoords[0, 3] = 2;

            // Every one of a speaker's four box rows starts at that speaker's Y, so Sp1YA holds 15
            // four times, Sp2YA 10 and Sp3YA 5.
            for (int i = 0; i < 4; i++)
            {
                Sp1YA[i] = Sp1Y;
                Sp2YA[i] = Sp2Y;
                Sp3YA[i] = Sp3Y;
            }

            // Starts at 1 because plane 0 was filled just above; rows 1 to 3 clear their plane
            // bounds and tap choices and put the M and B boxes back to unchecked with their
            // default captions.
            for (int i = 1; i < 4; i++)
            {
                PlaneCoords[i, 0] = 0; PlaneCoords[i, 1] = 0;
                PlaneCoords[i, 2] = 0; PlaneCoords[i, 3] = 0;

                cbTapArr1[i].SelectedIndex = 0;
                cbTapArr2[i].SelectedIndex = 0;
                cbTapArr3[i].SelectedIndex = 0;

                chbMS_Arr1[i].Text = "M";
                chbMS_Arr2[i].Text = "M";
                chbMS_Arr3[i].Text = "M";
                chbMS_Arr1[i].Checked = false;
                chbMS_Arr2[i].Checked = false;
                chbMS_Arr3[i].Checked = false;

                chbBN_Arr1[i].Text = "B";
                chbBN_Arr2[i].Text = "B";
                chbBN_Arr3[i].Text = "B";
                chbBN_Arr1[i].Checked = false;
                chbBN_Arr2[i].Checked = false;
                chbBN_Arr3[i].Checked = false;
            }

            // The plane 0 centre is the midpoint of each pair of bounds: X is (5 - 20) / 2 + 20 =
            // 12.5 and Y is (2 - 2) / 2 + 2 = 2.
            CntrPlX[0] = ((PlaneCoords[0, 0] - PlaneCoords[0, 1]) / 2) + PlaneCoords[0, 1];
            CntrPlY[0] = ((PlaneCoords[0, 2] - PlaneCoords[0, 3]) / 2) + PlaneCoords[0, 3];

            // frequency defaults:
            cbFreq1.SelectedIndex = 7;

            // The remaining pickers follow cbFreq1 at index 7, three list steps apart: 10, 13 and
            // 16.
            cbFreq2.SelectedIndex = 10;
            cbFreq3.SelectedIndex = 13;
            cbFreq4.SelectedIndex = 16;

            chbFreq1.Checked = true;

            // All six frequency-response flags and their mic boxes are cleared and disabled, so
            // none of them can be ticked until other code enables them.
            for (int i = 0; i < 6; i++)
            {
                bFR[i] = false;
                chbMicArr[i].Checked = false;
                chbMicArr[i].Enabled = false;
            }

            // jump to color
            rbColMap.Checked = true;
            rbSp1_1.Checked = true;
            rbSp2_1.Checked = true;
            rbSp3_1.Checked = true;

            // Box num
            nBoxSel1 = 1;
            // Box selections are 1-based: AcousticRestart reads Box_type1..3 at nBoxSel - 1, so 1
            // picks the first box.
            nBoxSel2 = 1;
            nBoxSel3 = 1;

            Box_model[0] = 10;
            Box_model[1] = 10;
            Box_model[2] = 10;

            // frequences
            cbFrB1.SelectedIndex = 0;
            cbFrB2.SelectedIndex = 20;
            cbFrN1.SelectedIndex = 10;
            cbFrN2.SelectedIndex = 16;

            //units
            nDefUnits = GARVITIA.Properties.Settings.Default.nDefUnits;
            // Splay angles start at zero in both the text boxes and SA_Arr1..3, so the tbSA Leave
            // handlers see no change until a different angle is typed.
            for (int i = 0; i < 4; i++)
            {
                tbSA_Arr1[i].Text = "0";
                tbSA_Arr2[i].Text = "0";
                tbSA_Arr3[i].Text = "0";
                SA_Arr1[i] = 0;
                SA_Arr2[i] = 0;
                SA_Arr3[i] = 0;
            }
            tbProject.Text = "";
            // Only speaker 1 starts active, with a single box counted in nBoxNum.
            chbSp1.Checked = true;
            chbSp2.Checked = false;
            chbSp3.Checked = false;
            nBoxNum = 1;

            // Attenuation and delay are zeroed both in the text boxes and in Bdat, so the shown
            // text and the stored values agree.
            tbAtt1.Text = "0";
            tbAtt2.Text = "0";
            tbAtt3.Text = "0";
            tbDel1.Text = "0";
            tbDel2.Text = "0";
            tbDel3.Text = "0";
            Bdat.Att[0] = 0.0f;
            Bdat.Att[1] = 0.0f;
            Bdat.Att[2] = 0.0f;
            Bdat.Del[0] = 0.0f;
            Bdat.Del[1] = 0.0f;
            Bdat.Del[2] = 0.0f;

            // close equalization Dialogs
            if (EqDlg1 != null && EqDlg1.Visible)
                EqDlg1.Close();
            if (EqDlg2 != null && EqDlg2.Visible)
                EqDlg2.Close();
            if (EqDlg3 != null && EqDlg3.Visible)
                EqDlg3.Close();

            // The equalization tables hold 4 boxes by 21 bands, plus 8 slider groups per box with
            // 21 member flags each. The 01..03 copies are cleared as well, so no band value or
            // group survives from the previous project.
            for (int k = 0; k < 4; k++)
            {
                for (int l = 0; l < 21; l++)
                {
                    nEqAttFr1[k, l] = 0;
                    nEqAttFr2[k, l] = 0;
                    nEqAttFr3[k, l] = 0;
                    nEqAttFr01[k, l] = 0;
                    nEqAttFr02[k, l] = 0;
                    nEqAttFr03[k, l] = 0;
                }
                for (int l = 0; l < 8; l++)
                {
                    SlGroup1[k, l].bGroup = false;
                    SlGroup2[k, l].bGroup = false;
                    SlGroup3[k, l].bGroup = false;
                    SlGroup01[k, l].bGroup = false;
                    SlGroup02[k, l].bGroup = false;
                    SlGroup03[k, l].bGroup = false;

                    for (int m = 0; m < 21; m++)
                    {
                        SlGroup1[k, l].bSlNum[m] = false;
                        SlGroup2[k, l].bSlNum[m] = false;
                        SlGroup3[k, l].bSlNum[m] = false;
                        SlGroup01[k, l].bSlNum[m] = false;
                        SlGroup02[k, l].bSlNum[m] = false;
                        SlGroup03[k, l].bSlNum[m] = false;
                    }
                }
            }

            // Feet are selected here, ahead of the point below where bRecalc is set, so any
            // restart this raises is not the one the new project relies on.
            nUnits = 1;
            rbFtLbM.Checked = true;
            rbMKgM.Checked = false;

            // Room width starts at 50, matching tbXmax and the X graph range of 0 to 50 set
            // further down.
            RW = 50.0f;
            RWuser = 50.0f;
            nRWunit = 1;

            tbXmax.Text = "50";

            // Only box row 1 of each speaker column is editable at first; rows 2 to 4 are disabled
            // to match one box per speaker.
            cbBox1_1.Enabled = true;
           chbMS1_1.Enabled = true;
            chbBN1_1.Enabled = true;
            cbTap1_1.Enabled = true;
            tbSA1_1.Enabled = true;
            vsbSA1d1_1.Enabled = true;
            tbSp1Y_1.Enabled = true;

            cbBox2_1.Enabled = true;
            chbMS2_1.Enabled = true;
            chbBN2_1.Enabled = true;
            cbTap2_1.Enabled = true;
            tbSA2_1.Enabled = true;
            vsbSA1d2_1.Enabled = true;
            tbSp2Y_1.Enabled = true;

            cbBox3_1.Enabled = true;
            chbMS3_1.Enabled = true;
            chbBN3_1.Enabled = true;
            cbTap3_1.Enabled = true;
            tbSA3_1.Enabled = true;
            vsbSA1d3_1.Enabled = true;
            tbSp3Y_1.Enabled = true;

            cbBox1_2.Enabled = false;
            chbMS1_2.Enabled = false;
            chbBN1_2.Enabled = false;
            cbTap1_2.Enabled = false;
            tbSA1_2.Enabled = false;
            vsbSA1d1_2.Enabled = false;
            tbSp1Y_2.Enabled = false;

            cbBox1_3.Enabled = false;
            chbMS1_3.Enabled = false;
            chbBN1_3.Enabled = false;
            cbTap1_3.Enabled = false;
            tbSA1_3.Enabled = false;
            vsbSA1d1_3.Enabled = false;
            tbSp1Y_3.Enabled = false;

            cbBox1_4.Enabled = false;
            chbMS1_4.Enabled = false;
            chbBN1_4.Enabled = false;
            cbTap1_4.Enabled = false;
            tbSA1_4.Enabled = false;
            vsbSA1d1_4.Enabled = false;
            tbSp1Y_4.Enabled = false;

            cbBox2_2.Enabled = false;
            chbMS2_2.Enabled = false;
            chbBN2_2.Enabled = false;
            cbTap2_2.Enabled = false;
            tbSA2_2.Enabled = false;
            vsbSA1d2_2.Enabled = false;
            tbSp2Y_2.Enabled = false;

            cbBox2_3.Enabled = false;
            chbMS2_3.Enabled = false;
            chbBN2_3.Enabled = false;
            cbTap2_3.Enabled = false;
            tbSA2_3.Enabled = false;
            vsbSA1d2_3.Enabled = false;
            tbSp2Y_3.Enabled = false;

            cbBox2_4.Enabled = false;
            chbMS2_4.Enabled = false;
            chbBN2_4.Enabled = false;
            cbTap2_4.Enabled = false;
            tbSA2_4.Enabled = false;
            vsbSA1d2_4.Enabled = false;
            tbSp2Y_4.Enabled = false;

            cbBox3_2.Enabled = false;
            chbMS3_2.Enabled = false;
            chbBN3_2.Enabled = false;
            cbTap3_2.Enabled = false;
            tbSA3_2.Enabled = false;
            vsbSA1d3_2.Enabled = false;
            tbSp3Y_2.Enabled = false;

            cbBox3_3.Enabled = false;
            chbMS3_3.Enabled = false;
            chbBN3_3.Enabled = false;
            cbTap3_3.Enabled = false;
            tbSA3_3.Enabled = false;
            vsbSA1d3_3.Enabled = false;
            tbSp3Y_3.Enabled = false;

            cbBox3_4.Enabled = false;
            chbMS3_4.Enabled = false;
            chbBN3_4.Enabled = false;
            cbTap3_4.Enabled = false;
            tbSA3_4.Enabled = false;
            vsbSA1d3_4.Enabled = false;
            tbSp3Y_4.Enabled = false;

            rbFreq1.Checked = true;

            // CheckXcoord later lowers XGrmin below zero when an active speaker reaches a negative
            // X.
            XGrmax = 50;
            XGrmin = 0;

            // Recalculation is allowed again only now, so the unit choice just below runs the
            // single full restart against complete default data. Feet are checked already and
            // raise no change, so their handler is called.
            bRecalc = true;
            if (nDefUnits == 1)
                rbFtLbM_CheckedChanged(rbFtLbM, EventArgs.Empty);
            else
                rbMKgM.Checked = true;

            // Reset after the unit handler and its DataChanged call have run, so the flag ends
            // false for the new project.
            bFileChange = false;
            this.Text = "DRADETIA CBT Calculator";
        }

        // **************  Common  **************

        private void rbFtLbM_CheckedChanged(object sender, EventArgs e)
        {
            DataChanged();

            // nUnits is 1 for feet and 2 for metres; any state other than feet being checked
            // counts as metres.
            if (rbFtLbM.Checked)
                nUnits = 1;
            else
                nUnits = 2;

            // Feet branch: the stored values are already in feet and are shown as they are. Whole
            // numbers print with no format, so 15 shows as "15"; other values use Form01.
            if (nUnits == 1)
            {
                lblPl1.Text = "(ft)";
                lblPl2.Text = "(ft)";
                lblPl3.Text = "(ft)";
                lblPl4.Text = "(ft)";
                lblSp.Text = "(ft)";

                // current speaker1
                if (Sp1X == (int)Sp1X)
                    tbSp1X.Text = Sp1X.ToString();
                else
                    tbSp1X.Text = Sp1X.ToString(Form01);

                for (int j = 0; j < 4; j++)
                {
                    if (Sp1YA[j] == (int)Sp1YA[j])
                        tbSpY_Arr1[j].Text = Sp1YA[j].ToString();
                    else
                        tbSpY_Arr1[j].Text = Sp1YA[j].ToString(Form01);
                }

                // current speaker2
                if (Sp2X == (int)Sp2X)
                    tbSp2X.Text = Sp2X.ToString();
                else
                    tbSp2X.Text = Sp2X.ToString(Form01);

                for (int j = 0; j < 4; j++)
                {
                    if (Sp2YA[j] == (int)Sp2YA[j])
                        tbSpY_Arr2[j].Text = Sp2YA[j].ToString();
                    else
                        tbSpY_Arr2[j].Text = Sp2YA[j].ToString(Form01);
                }

                // current speaker3
                if (Sp3X == (int)Sp3X)
                    tbSp3X.Text = Sp3X.ToString();
                else
                    tbSp3X.Text = Sp3X.ToString(Form01);

                for (int j = 0; j < 4; j++)
                {
                    if (Sp3YA[j] == (int)Sp3YA[j])
                        tbSpY_Arr3[j].Text = Sp3YA[j].ToString();
                    else
                        tbSpY_Arr3[j].Text = Sp3YA[j].ToString(Form01);
                }

                // Covers all 4 planes by 4 bounds; a zero bound is written as "0" directly.
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (PlaneCoords[i, j] == 0)
                            tbPlArr[i, j].Text = "0";
                        else if (PlaneCoords[i, j] == (int)PlaneCoords[i, j])
                            tbPlArr[i, j].Text = PlaneCoords[i, j].ToString();
                        else
                            tbPlArr[i, j].Text = PlaneCoords[i, j].ToString(Form01);
                    }
                }

                // mXb and mYb follow the first checked speaker in the order 1, 2, 3, and fall to
                // speaker 3 when none is checked. The base SpnY is used, not the per-row SpnYA.
                if (chbSp1.Checked)
                {
                    mXb = Sp1X;
                    mYb = Sp1Y;
                }
                else if (chbSp2.Checked)
                {
                    mXb = Sp2X;
                    mYb = Sp2Y;
                }
                else
                {
                    mXb = Sp3X;
                    mYb = Sp3Y;
                }
            }
            else
            {

                // Metre branch: each stored feet value is divided by m2Ft for display only. No
                // stored field is changed, so switching units back and forth does not alter any
                // position.
                lblPl1.Text = "(m)";
                lblPl2.Text = "(m)";
                lblPl3.Text = "(m)";
                lblPl4.Text = "(m)";
                lblSp.Text = "(m)";

                // current speaker1
                float value = Sp1X / m2Ft;
                // The whole-number test is made after conversion, so a converted length that is
                // not a whole number uses Form01.
                if (value == (int)value)
                    tbSp1X.Text = value.ToString();
                else
                    tbSp1X.Text = value.ToString(Form01);

                for (int j = 0; j < 4; j++)
                {

                    value = Sp1YA[j] / m2Ft;
                    if (value == (int)value)
                        tbSpY_Arr1[j].Text = value.ToString();
                    else
                        tbSpY_Arr1[j].Text = value.ToString(Form01);
                }

                // current speaker2
                value = Sp2X / m2Ft;
                if (value == (int)value)
                    tbSp2X.Text = value.ToString();
                else
                    tbSp2X.Text = value.ToString(Form01);

                for (int j = 0; j < 4; j++)
                {
                    value = Sp2YA[j] / m2Ft;
                    if (value == (int)value)
                        tbSpY_Arr2[j].Text = value.ToString();
                    else
                        tbSpY_Arr2[j].Text = value.ToString(Form01);
                }

                // current speaker3
                value = Sp3X / m2Ft;
                if (value == (int)value)
                    tbSp3X.Text = value.ToString();
                else
                    tbSp3X.Text = value.ToString(Form01);

                for (int j = 0; j < 4; j++)
                {
                    value = Sp3YA[j] / m2Ft;
                    if (value == (int)value)
                        tbSpY_Arr3[j].Text = value.ToString();
                    else
                        tbSpY_Arr3[j].Text = value.ToString(Form01);
                }

                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // A zero bound skips the division and prints "0".
                        if (PlaneCoords[i, j] == 0)
                            tbPlArr[i, j].Text = "0";
                        else
                        {
                            value = PlaneCoords[i, j] / m2Ft;
                            if (value == (int)value)
                                tbPlArr[i, j].Text = value.ToString();
                            else
                                tbPlArr[i, j].Text = value.ToString(Form01);
                        }
                    }
                }

                // Same speaker priority as the feet branch, but here mXb and mYb hold metres.
                if (chbSp1.Checked)
                {
                    mXb = Sp1X / m2Ft;
                    mYb = Sp1Y / m2Ft;
                }
                else if (chbSp2.Checked)
                {
                    mXb = Sp2X / m2Ft;
                    mYb = Sp2Y / m2Ft;
                }
                else
                {
                    mXb = Sp3X / m2Ft;
                    mYb = Sp3Y / m2Ft;
                }
            }
            // Sizes are recomputed for the new units and bRedraw is cleared while the colour map
            // is shown. The text panel then repaints, and the acoustic restart comes last so it
            // works from the updated values.
            CalcAutoSize();

            if (rbColMap.Checked)
                bRedraw = false;
            panelText.Refresh();

            // reset acoustic data
            AcousticRestart();
        }

        /// <summary>
        /// Extends the X graph range below zero when an active speaker reaches a negative X. XGrmin
        /// is first reset to 0. For each checked speaker, x is replaced, not summed, by the
        /// CheckCoordsBoxes result plus that speaker's X, in metres when nUnits is 2. A negative x
        /// sets XGrmin to -10 in feet or -2 in metres. Only a real change to XGrmin rebuilds
        /// RWuser, for example 50 - (-10) = 60, and refreshes the sizes and the text panel.
        /// </summary>
        private void CheckXcoord()
        {
            float x = 0, oldmin;
            oldmin = XGrmin;
            XGrmin = 0;
            if (chbSp1.Checked)
            {
                x = CheckCoordsBoxes(SpData, 1);
                if (nUnits == 1)
                {
                    x += Sp1X;
                    if (x < 0)
                        XGrmin = -10;
                }
                else
                {
                    x += Sp1X / m2Ft;
                    if (x < 0)
                        XGrmin = -2.0f;
                }
            }

            if (chbSp2.Checked)
            {
                x = CheckCoordsBoxes(SpData, 2);
                if (nUnits == 1)
                {
                    x += Sp2X;
                    if (x < 0)
                        XGrmin = -10;
                }
                else
                {
                    x += Sp2X / m2Ft;
                    if (x < 0)
                        XGrmin = -2.0f;
                }
            }

            if (chbSp3.Checked)
            {
                x = CheckCoordsBoxes(SpData, 3);
                if (nUnits == 1)
                {
                    x += Sp3X;
                    if (x < 0)
                        XGrmin = -10;
                }
                else
                {
                    x += Sp3X / m2Ft;
                    if (x < 0)
                        XGrmin = -2.0f;
                }
            }
            if (oldmin != XGrmin)
            {
                RWuser = XGrmax - XGrmin;
                CalcAutoSize();
                panelText.Refresh();
            }
        }

        private void AcousticRestart()
        {
            // Returns at once while bRecalc is false, so handlers that fire during setup do no
            // calculation.
            if (!bRecalc) return;

            // checking Xcoords
            CheckXcoord();

            // speaker 1
            BoxTypes bt = Box_type1[nBoxSel1 - 1];
            // Speaker 1's point is set even when chbSp1 is unchecked; nBoxSel is 1-based, hence
            // the - 1.
            SetCalcPoints(bt, 0);

            if (chbSp2.Checked)   // speaker 2
            {
                bt = Box_type2[nBoxSel2 - 1];
                SetCalcPoints(bt, 1);
            }

            if (chbSp3.Checked)   // speaker 3
            {
                bt = Box_type3[nBoxSel3 - 1];
                SetCalcPoints(bt, 2);
            }

            // Copies the current speaker positions and all plane bounds into the ...0 fields, the
            // state this calculation is made from.
            Sp1X0 = Sp1X; Sp1Y0 = Sp1Y;
            Sp2X0 = Sp2X; Sp2Y0 = Sp2Y;
            Sp3X0 = Sp3X; Sp3Y0 = Sp3Y;
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    PlaneCoords0[i, j] = PlaneCoords[i, j];

            DLLInit(true);

            // Marks the cached iso and SPL results for all four boxes, and the three iso flags, as
            // stale, so later drawing does not use results from before the change.
            for (int i = 0; i < 4; i++)
            {
                bIsoDataGood[i] = false;
                bSPLDataGood[i] = false;
            }
            for (int i = 0; i < 3; i++)
                bCalcIsoGL[i] = false;

            bRoomDraw = false;

            // check last graph state
            if (rbISO.Checked)
            {
                // Only the graph now shown is recomputed. Its background worker is asked to cancel
                // first; CancelAsync only signals the worker and does not wait for it.
                if (bgWorkerIso.IsBusy) bgWorkerIso.CancelAsync();
                CalcFR();
                CalcCover();
            }
            else if (rbSPL1.Checked)
            {
                if (bgWorkerSPL.IsBusy) bgWorkerSPL.CancelAsync();
                CalcFR();
                CalcSPL1();
            }
            else if (rbColMap.Checked)  // color acoustic map
            {
                if (bgWorker.IsBusy) bgWorker.CancelAsync();
                CalcFR();
                ColMapCalc(true);   // eq lines = true
            }
            else
            {
                // With no calculated graph selected, only the room view repaints.
                panelRoom.Refresh();
            }
        }

        /// <summary>
        /// This picks the reference point for column slot N (0..2) by box type. CBT50LA, whose value
        /// the Generic and other CBT50 names share, uses the Xradc1/Yradc1 point.
        /// </summary>
        private void SetCalcPoints(BoxTypes BT, int N)
        {
            // A BoxTypes value with no case here leaves CalcPoint[N] as it was.
            switch (BT)
            {
                case BoxTypes.CBT70J_70JE:   // CBT 70 J + 70 JE
                    CalcPoint[N] = new PointF(data.Xradc4, data.Yradc4);
                    break;

                case BoxTypes.CBT100LA:   // CBT 100 LA
                    CalcPoint[N] = new PointF(data.Xradc2, data.Yradc2);
                    break;

                case BoxTypes.CBT70J:   // CBT 70 J
                    CalcPoint[N] = new PointF(data.Xradc3, data.Yradc3);
                    break;

                case BoxTypes.CBT200LA_SYM:   // CBT 200 LA  SYM
                case BoxTypes.CBT200LA_PGC:   // CBT 200 LA  PGC
                    CalcPoint[N] = new PointF(data.Xradc5, data.Yradc5);
                    break;

                case BoxTypes.CBT70JE:   // CBT 70 JE
                    CalcPoint[N] = new PointF(data.Xradc6, data.Yradc6);
                    break;

                case BoxTypes.CBT50LA:   // CBT 50 LA
                    CalcPoint[N] = new PointF(data.Xradc1, data.Yradc1);
                    break;
            }
        }

        // CBT Settings

        private void tbSA1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) commits the angle at once through the Leave handler; Handled
            // stops the text box from processing the key further.
            if (e.KeyChar == 13)
            {
                tbSA1_Leave(sender, new EventArgs());
                e.Handled=true;
            }
        }

        private void tbSA1_Leave(object sender, EventArgs e)
        {
            // Tag holds the row index 0..3, so this one handler serves all four angle boxes of
            // speaker 1.
            int i = (int)(sender as TextBox).Tag;
            float angle = 0;
            try
            {
                // Only whole numbers parse; text such as 2.5 or an empty box goes to the error
                // message.
                angle = int.Parse(tbSA_Arr1[i].Text);
            }
            catch (Exception)
            {
                // Retry returns focus to the box with its text selected for another attempt;
                // Cancel puts the previous angle back.
                if (MessageBox.Show("WRONG ANGLE!", "ERROR", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.Retry)
                {
                    tbSA_Arr1[i].Focus();
                    tbSA_Arr1[i].SelectAll();
                    return;
                }
                else
                {
                    // SA_Arr1 stores the negated angle, so a stored -5 is shown again as 5.
                    tbSA_Arr1[i].Text = (-SA_Arr1[i]).ToString();
                    return;
                }
            }

            // Entering the same angle again returns early, with no restart and no change flag.
            if (SA_Arr1[i] == -angle)
                return;

            // Stored with the sign reversed: typing 5 keeps -5.
            SA_Arr1[i] = -angle;

            // Recalculates only when this row is the selected box of an active speaker 1; other
            // rows just record the value and mark the data changed.
            if (chbSp1.Checked && nBoxSel1 == i + 1) // current speaker
            {
                panFRtxt.Refresh();
                AcousticRestart();
            }
            DataChanged();
        }

        private void tbSA2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                tbSA2_Leave(sender, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same steps as tbSA1_Leave, applied to speaker 2's angle boxes, SA_Arr2, chbSp2 and
        /// nBoxSel2.
        /// </summary>
        private void tbSA2_Leave(object sender, EventArgs e)
        {
            int i = (int)(sender as TextBox).Tag;
            float angle = 0;
            try
            {
                angle = int.Parse(tbSA_Arr2[i].Text);
            }
            catch (Exception)
            {
                if (MessageBox.Show("WRONG ANGLE!", "ERROR", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.Retry)
                {
                    tbSA_Arr2[i].Focus();
                    tbSA_Arr2[i].SelectAll();
                    return;
                }
                else
                {
                    tbSA_Arr2[i].Text = (-SA_Arr2[i]).ToString();
                    return;
                }

            }

            // The stored value is the negated angle, so typing 5 compares against -5 and unchanged
            // input skips the restart.
            if (SA_Arr2[i] == -angle)
                return;

            SA_Arr2[i] = -angle;

            if (chbSp2.Checked && nBoxSel2 == i + 1) // current speaker
            {
                panFRtxt.Refresh();
                AcousticRestart();

            }
            DataChanged();
        }

        private void tbSA3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                tbSA3_Leave(sender, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same steps as tbSA1_Leave, applied to speaker 3's angle boxes, SA_Arr3, chbSp3 and
        /// nBoxSel3.
        /// </summary>
        private void tbSA3_Leave(object sender, EventArgs e)
        {
            int i = (int)(sender as TextBox).Tag;
            float angle = 0;
            try
            {
                angle = int.Parse(tbSA_Arr3[i].Text);
            }
            catch (Exception)
            {
                if (MessageBox.Show("WRONG ANGLE!", "ERROR", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.Retry)
                {
                    tbSA_Arr3[i].Focus();
                    tbSA_Arr3[i].SelectAll();
                    return;
                }
                else
                {
                    tbSA_Arr3[i].Text = (-SA_Arr3[i]).ToString();
                    return;
                }

            }

            if (SA_Arr3[i] == -angle)
                return;

            SA_Arr3[i] = -angle;

            // A restart happens only for speaker 3's selected box row while that speaker is
            // active.
            if (chbSp3.Checked && nBoxSel3 == i + 1) // current speaker
            {
                panFRtxt.Refresh();
                AcousticRestart();
            }
            DataChanged();
        }

        // Help
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Repaints before switching to the wait cursor, so the form is fully drawn while the
            // viewer starts.
            this.Refresh();
            this.Cursor = Cursors.WaitCursor;
            // The path is built from the application's startup folder; Process.Start opens the
            // file with whatever program the system has registered for PDF.
            string pdfFile = Application.StartupPath + "\\Help\\User's Manual for CBT Calculator Rev 1.1.0.0.pdf";
            try
            {
                Process.Start(pdfFile);
            }
            catch (Exception)
            {
                // Any exception from Process.Start, whatever its cause, ends here with the same
                // message.
                MessageBox.Show("To view a Help please install Adobe Reader");
            }
            this.Cursor = Cursors.Default;
        }

        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
      
        }
        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            // The toolbar help button reuses the menu handler.
            contentsToolStripMenuItem_Click(sender, e);
        }

        private void panelTopFrPrintout_Paint(object sender, PaintEventArgs e)
        {
        }

        private void DrawTextOffset(Graphics gr, Rectangle rect, string Text, System.Drawing.Font font)
        {
            // Rectangle is a struct passed by value, so the 2-pixel shift affects only this draw
            // and not the caller's rectangle.
            rect.Offset(2, 2);
            gr.DrawString(Text, font, Brushes.Black, rect, strForm);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no file name yet, this makes the same call as Save As; otherwise it saves to
            // the known path.
            if (FileName.Length == 0)
                SaveProject(null);
            else
                SaveProject(FileName);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProject(null);
        }
    }
}
