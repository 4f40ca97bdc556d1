/*
 * Commits mouse drags on the graphics window, draws the colour-map legend scale, handles Escape
 * and a numeric-keypad sequence, and edits the delay and gain of entries 1–3 through text boxes
 * and scroll bars. Each edit parses the box, checks the value, rounds it into Bdat and rewrites
 * the box. Delay is rounded to the DelStep grid, and gain to 0.5 steps kept as a positive
 * attenuation. It then refreshes panFRtxt and calls AcousticRestart when that entry's chbSp box is
 * ticked, and reports the change through DataChanged. Mouse release writes dragged positions into
 * the Sp* fields and their boxes. It then compares them and the plane corners against stored
 * baselines to choose between a full recalculation, a lighter colour-map pass or a plain acoustic
 * restart.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;

namespace GARVITIA
{
    public partial class CBT : System.Windows.Forms.Form
    {
        /// <summary>
        /// Ends any drag on the graphics window: nNmove is reset first so later mouse moves drag
        /// nothing. If the probe display was on, it is switched off and its label cleared. When no
        /// box drag is also active, the method stops there, so plane centres and positions are left
        /// unchanged.
        /// </summary>
        private void GLwin_MouseUp(object sender, MouseEventArgs e)
        {
            nNmove = -1;
            if (bShowP)
            {
                bShowP = false;
                lblPosSPL.Text = "";
                if (rbColMap.Checked)
                {
                    // In colour-map mode with a ray selected (nRayNum not negative), leaving the
                    // probe restarts the acoustic results and reports the change at once.
                    if (nRayNum >= 0)
                    {
                        panFRtxt.Refresh();
                        AcousticRestart();
                        DataChanged();
                    }
                }
                if (!bBoxes1 && !bBoxes2 && !bBoxes3)
                    return;
            }
            // Clears the front, rear and centre drag flags of all four planes and recomputes each
            // centre as the midpoint of its corners: (a - b) / 2 + b, so corners 6 and 2 give 4.
            // Indices 0 and 1 feed X, 2 and 3 feed Y.
            for (int k = 0; k < 4; k++)
            {
                bFrPl[k] = false;
                bRrPl[k] = false;
                bCntrPl[k] = false;
                CntrPlX[k] = (PlaneCoords[k, 0] - PlaneCoords[k, 1]) / 2f + PlaneCoords[k, 1];
                CntrPlY[k] = (PlaneCoords[k, 2] - PlaneCoords[k, 3]) / 2f + PlaneCoords[k, 3];
            }

            if (rbColMap.Checked)
            {
                if (bBoxes1)
                {
                    // With nUnits equal to 1 the mouse coordinates are stored as they are.
                    // Integral values are shown without decimals, for example 3, and others go
                    // through Form01.
                    if (nUnits == 1)
                    {
                        Sp1X = mXb;
                        Sp1Y = mYb;
                        if ((int)Sp1X == Sp1X)
                            tbSp1X.Text = Sp1X.ToString();
                        else
                            tbSp1X.Text = Sp1X.ToString(Form01);
                        // nBoxSel1 is a 1-based row number, so 1 selects element 0. X is one
                        // shared value, while Y is kept per row in Sp1YA and tbSpY_Arr1.
                        int n = nBoxSel1 - 1;
                        Sp1YA[n] = Sp1Y;
                        if ((int)Sp1Y == Sp1Y)
                            tbSpY_Arr1[n].Text = Sp1Y.ToString();
                        else
                            tbSpY_Arr1[n].Text = Sp1Y.ToString(Form01);
                    }
                    else
                    {
                        // In the other unit mode the stored value is the mouse value times m2Ft,
                        // and the box shows it divided back. A mouse value of 1.5 is therefore
                        // stored as 1.5 * m2Ft and displayed as 1.5.
                        Sp1X = mXb * m2Ft;
                        Sp1Y = mYb * m2Ft;
                        float tmp = Sp1X / m2Ft;
                        if ((int)tmp == tmp)
                            tbSp1X.Text = tmp.ToString();
                        else
                            tbSp1X.Text = tmp.ToString(Form01);
                        tmp = Sp1Y / m2Ft;
                        int n = nBoxSel1 - 1;
                        // Only the selected row's element of the Y array follows the drag. Other
                        // elements keep their values.
                        Sp1YA[n] = Sp1Y;
                        if ((int)tmp == tmp)
                            tbSpY_Arr1[n].Text = tmp.ToString();
                        else
                            tbSpY_Arr1[n].Text = tmp.ToString(Form01);
                    }
                }
                // Same storing and display rules as the first box, for the second position, its
                // row nBoxSel2 and the arrays Sp2YA and tbSpY_Arr2.
                if (bBoxes2)
                {
                    if (nUnits == 1)
                    {
                        Sp2X = mXb;
                        Sp2Y = mYb;
                        if ((int)Sp2X == Sp2X)
                            tbSp2X.Text = Sp2X.ToString();
                        else
                            tbSp2X.Text = Sp2X.ToString(Form01);
                        int n = nBoxSel2 - 1;
                        Sp2YA[n] = Sp2Y;
                        if ((int)Sp2Y == Sp2Y)
                            tbSpY_Arr2[n].Text = Sp2Y.ToString();
                        else
                            tbSpY_Arr2[n].Text = Sp2Y.ToString(Form01);
                    }
                    else
                    {
                        Sp2X = mXb * m2Ft;
                        Sp2Y = mYb * m2Ft;
                        float tmp = Sp2X / m2Ft;
                        if ((int)tmp == tmp)
                            tbSp2X.Text = tmp.ToString();
                        else
                            tbSp2X.Text = tmp.ToString(Form01);
                        tmp = Sp2Y / m2Ft;
                        int n = nBoxSel2 - 1;
                        Sp2YA[n] = Sp2Y;
                        if ((int)tmp == tmp)
                            tbSpY_Arr2[n].Text = tmp.ToString();
                        else
                            tbSpY_Arr2[n].Text = tmp.ToString(Form01);
                    }
                }
                // Same rules again for the third position, using nBoxSel3, Sp3YA and tbSpY_Arr3.
                if (bBoxes3)
                {
                    if (nUnits == 1)
                    {
                        Sp3X = mXb;
                        Sp3Y = mYb;
                        if ((int)Sp3X == Sp3X)
                            tbSp3X.Text = Sp3X.ToString();
                        else
                            tbSp3X.Text = Sp3X.ToString(Form01);
                        int n = nBoxSel3 - 1;
                        Sp3YA[n] = Sp3Y;
                        if ((int)Sp3Y == Sp3Y)
                            tbSpY_Arr3[n].Text = Sp3Y.ToString();
                        else
                            tbSpY_Arr3[n].Text = Sp3Y.ToString(Form01);
                    }
                    else
                    {
                        Sp3X = mXb * m2Ft;
                        Sp3Y = mYb * m2Ft;
                        float tmp = Sp3X / m2Ft;
                        if ((int)tmp == tmp)
                            tbSp3X.Text = tmp.ToString();
                        else
                            tbSp3X.Text = tmp.ToString(Form01);
                        tmp = Sp3Y / m2Ft;
                        int n = nBoxSel3 - 1;
                        Sp3YA[n] = Sp3Y;
                        if ((int)tmp == tmp)
                            tbSpY_Arr3[n].Text = tmp.ToString();
                        else
                            tbSpY_Arr3[n].Text = tmp.ToString(Form01);
                    }
                }
                // CheckXcoord runs once after every dragged box has been written, and before the
                // comparison with the baselines.
                if (bBoxes1 || bBoxes2 || bBoxes3)
                    CheckXcoord();
                // A moved position invalidates the cached iso and SPL data for all four slots and
                // the three bCalcIsoGL flags, so nothing stale is drawn.
                if (CheckSpCoords())
                {
                    for (int n = 0; n < 4; n++)
                    {
                        bIsoDataGood[n] = false;
                        bSPLDataGood[n] = false;
                    }
                    for (int n = 0; n < 3; n++)
                        bCalcIsoGL[n] = false;

                    // Room size and grid origin are saved before CalcAutoSize, so panelText is
                    // repainted only when the automatic sizing actually changed one of them.
                    float tmpRW = RW;
                    float tmpRH = RH;
                    float tmpXGrmin = XGrmin;
                    float tmpYGrmin = YGrmin;
                    CalcAutoSize();
                    // The worker restart and stop flags are set before DLLInit(true) and the full
                    // ColMapCalc(true), so any running calculation yields to the new one.
                    restartWorker = true;
                    GrStop = true;
                    DLLInit(true);
                    ColMapCalc(true);
                    if (tmpRW != RW || tmpRH != RH || tmpXGrmin != XGrmin || tmpYGrmin != YGrmin)
                        panelText.Refresh();
                }
                else
                if (CheckPlaneCoords())
                {
                    // Only plane corners moved: the same caches are invalidated, but DLLInit is
                    // not called.
                    for (int n = 0; n < 4; n++)
                    {
                        bIsoDataGood[n] = false;
                        bSPLDataGood[n] = false;
                    }
                    for (int n = 0; n < 3; n++)
                        bCalcIsoGL[n] = false;
                    float tmpRW = RW;
                    float tmpRH = RH;
                    float tmpXGrmin = XGrmin;
                    float tmpYGrmin = YGrmin;
                    CalcAutoSize();
                    restartWorker = true;
                    // If the automatic size changed, the text panel is repainted and a full
                    // ColMapCalc(true) runs. Otherwise nCalcNum is set to 2 and ColMapCalc(false)
                    // is used instead.
                    if (tmpRW != RW || tmpRH != RH || tmpXGrmin != XGrmin || tmpYGrmin != YGrmin)
                    {
                        panelText.Refresh();
                        ColMapCalc(true);
                    }
                    else
                    {
                        nCalcNum = 2;
                        ColMapCalc(false);
                    }
                }
                else
                {
                    // Neither positions nor planes differ from their baselines, so only the
                    // acoustic view is refreshed and restarted and the change reported.
                    panFRtxt.Refresh();
                    AcousticRestart();
                    DataChanged();
                }
            }
        }

        private void GLwin_MouseMove(object sender, MouseEventArgs e)
        {
            WinMouseMove(e, 1);
        }

        /// <summary>
        /// Compares the six position values with their Sp*0 baselines and returns true at the first
        /// difference. Neither check method updates the baselines.
        /// </summary>
        private bool CheckSpCoords()
        {
            if (Sp1X != Sp1X0)
                return true;
            if (Sp1Y != Sp1Y0)
                return true;
            if (Sp2X != Sp2X0)
                return true;
            if (Sp2Y != Sp2Y0)
                return true;
            if (Sp3X != Sp3X0)
                return true;
            if (Sp3Y != Sp3Y0)
                return true;
            return false;
        }

        /// <summary>
        /// Scans the 4 by 4 PlaneCoords grid against PlaneCoords0 and returns true at the first
        /// corner value that differs.
        /// </summary>
        private bool CheckPlaneCoords()
        {
            for (int n = 0; n < 4; n++)
            {
                for (int k = 0; k < 4; k++)
                {
                    if (PlaneCoords[n, k] != PlaneCoords0[n, k])
                        return true;
                }
            }
            return false;
        }

        private void panelLegendText_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            // Draws only in colour-map mode. A zero room width or height skips drawing, and equal
            // Pmax and Pmin are skipped because DrawLegendText divides by their difference.
            if (!rbColMap.Checked)
                return;
            if (RW == 0 || RH == 0)
                return;
            if (Pmax == Pmin)
                return;
            int X, Y;
            float Xl;

            // The scale is positioned from panelLegend's Location, so ticks line up with the
            // legend panel. Label right edges sit one fifth of the legend width to its left.
            X = panelLegend.Location.X;
            Y = panelLegend.Location.Y;
            Xl = X - panelLegend.Width / 5;
            DrawLegendText(gr, X, Y, Xl, panelLegend.Width, panelLegend.Height);
        }

        /// <summary>
        /// Draws 5 dB ticks and labels down the left of the legend, then a marker at MaxSPL[iFr0]
        /// on its right. dy is pixels per dB: a height of 300 over Pmax 100 and Pmin 70 gives 10.
        /// Both loops are do-while, so at least one tick is drawn. The shared strForm is left
        /// right-aligned.
        /// </summary>
        private void DrawLegendText(Graphics gr, float X, float Y, float Xl,
            float W, float H)
        {
            strForm.Alignment = StringAlignment.Far;
            int P0;
            float dy = H / (Pmax - Pmin);
            float h, dh;
            float Ys;
            // Ys is the marker's vertical position: MaxSPL[iFr0] lies (Pmax - MaxSPL) dB below the
            // top of the legend.
            Ys = Y + (Pmax - MaxSPL[iFr0]) * dy;
            using (Font fn = new Font("Arial", nFRsize))
            {
                float fh = fn.GetHeight(gr);
                // Relative labels count dB from MaxSPL[iFr0]. With Pmax 100, MaxSPL 88, Pmin 70
                // and dy 10: P0 = (int)(12 / 5) * 5 = 10 at Y + 20. Labels 10, 5, 0, -5, -10 and
                // -15 follow, and the loop stops below -18.
                if (chbRel.Checked)
                {
                    P0 = (int)((Pmax - MaxSPL[iFr0]) / 5) * 5;
                    h = Y + (Pmax - MaxSPL[iFr0] - P0) * dy;
                    dh = 5 * dy;
                    using (Pen p = new Pen(Color.Black))
                    {
                        do
                        {
                            gr.DrawString(P0.ToString(), fn, Brushes.Black, Xl, h - fh / 2f, strForm);
                            gr.DrawLine(p, Xl, h, X, h);
                            P0 -= 5;
                            h += dh;
                        } while (P0 >= Pmin - MaxSPL[iFr0]);
                        X += W;
                        Xl = X + 15;
                        p.Width = 2;
                        gr.DrawLine(p, X + 2, Ys, Xl, Ys);
                    }
                }
                else
                {
                    // Absolute labels start at the multiple of 5 at or below Pmax, taken toward
                    // zero by the cast. Pmax 97 gives 95 drawn 2 dB below the top, then every 5 dB
                    // down to Pmin.
                    P0 = (int)(Pmax / 5) * 5;
                    h = Y + (Pmax - P0) * dy;
                    dh = 5 * dy;
                    using (Pen p = new Pen(Color.Black))
                    {
                        do
                        {
                            gr.DrawString(P0.ToString(), fn, Brushes.Black, Xl, h - fh / 2f, strForm);
                            gr.DrawLine(p, Xl, h, X, h);
                            P0 -= 5;
                            h += dh;
                        } while (P0 >= Pmin);
                        // After the ticks, X moves to the legend's right edge, and a 2-pixel line
                        // from just past it marks the MaxSPL level at Ys.
                        X += W;
                        Xl = X + 15;
                        p.Width = 2;
                        gr.DrawLine(p, X + 2, Ys, Xl, Ys);
                    }
                }
            }
            // A filled triangle with its tip at the legend's right edge points at Ys. It is about
            // a quarter of the legend width high on each side of Ys and 1.6 times that long. The
            // previous smoothing mode is restored afterwards.
            SmoothingMode sm = gr.SmoothingMode;
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            float sz = W / 4f;
            PointF[] pl = new PointF[3];
            pl[1] = new PointF(X + sz * 1.6f, Ys - sz - 1);
            pl[0] = new PointF(X - 1, Ys);
            pl[2] = new PointF(X + sz * 1.6f, Ys + sz);
            gr.FillPolygon(Brushes.Black, pl);
            gr.SmoothingMode = sm;
        }

        private void tabCntrMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 27 is Escape. It cancels the worker that belongs to the selected view. For
            // the colour map it only requests cancellation, resets nCalcNum to 0 and ScaleD to 1,
            // and does not wait.
            if (e.KeyValue == 27)
            {
                if (rbColMap.Checked && bgWorker.IsBusy)
                {
                    bgWorker.CancelAsync();
                    nCalcNum = 0;
                    ScaleD = 1;
                }
                if (rbISO.Checked && bgWorkerIso.IsBusy)
                {
                    bgWorkerIso.CancelAsync();
                    // Waits for the iso worker to stop, pumping messages with DoEvents so the UI
                    // thread keeps handling events meanwhile.
                    while (bgWorkerIso.IsBusy)
                        Application.DoEvents();
                }
                if (rbSPL1.Checked && bgWorkerSPL.IsBusy)
                {
                    bgWorkerSPL.CancelAsync();
                    while (bgWorkerSPL.IsBusy)
                        Application.DoEvents();
                }
            }
            else
            {
                // While bPass is set, the keys NumPad1, NumPad2 and NumPad3 must come in that
                // order to call OptionsStart. Any other key clears only bPass. A keypad key out of
                // order clears all four flags.
                if (bPass)
                {
                    if (e.KeyCode != Keys.NumPad1 && e.KeyCode != Keys.NumPad2 && e.KeyCode != Keys.NumPad3)
                    {
                        bPass = false;
                        return;
                    }
                    if (e.KeyCode == Keys.NumPad1 && !bPass1)
                    {
                        bPass1 = true;
                        return;
                    }
                    if (e.KeyCode == Keys.NumPad2 && bPass1 && !bPass2)
                    {
                        bPass2 = true;
                        return;
                    }
                    if (e.KeyCode == Keys.NumPad3 && bPass1 && bPass2 && !bPass3)
                    {
                        bPass3 = true;
                        OptionsStart();
                        return;
                    }
                    bPass = false;
                    bPass1 = false;
                    bPass2 = false;
                    bPass3 = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Enter applies the value at once through the Leave handler. Marking it handled stops the
        /// carriage return from reaching the box.
        /// </summary>
        private void tbDel1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbDel1_Leave(sender, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Commits the delay for entry 1. A parse error or a negative value shows an error, returns
        /// focus to the box with its text selected, and leaves Bdat unchanged.
        /// </summary>
        private void tbDel1_Leave(object sender, EventArgs e)
        {
            float tmp = 0;
            try
            {
                tmp = float.Parse(tbDel1.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message,
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel1.Focus();
                tbDel1.SelectAll();
                return;
            }
            // The unchanged check compares the raw typed value before rounding. A text equal to
            // the stored delay therefore does nothing, and skips DataChanged.
            if (Bdat.Del[0] == tmp)
                return;
            if (tmp < 0)
            {
                MessageBox.Show("Delay value can not be negative", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel1.Focus();
                tbDel1.SelectAll();
                return;
            }
            DataChanged();
            // Rounds to the nearest multiple of DelStep. With a step of 0.5, an input of 1.3 gives
            // (int)(2.6 + 0.5) = 3, so 1.5. The rounded value is written back to the box.
            Bdat.Del[0] = (int)(tmp / DelStep + 0.5f) * DelStep;
            if ((int)Bdat.Del[0] == Bdat.Del[0])
                tbDel1.Text = Bdat.Del[0].ToString();
            else
                tbDel1.Text = Bdat.Del[0].ToString(Form01);
            // The acoustic view is restarted only when entry 1 is ticked in chbSp1, while
            // DataChanged above runs either way.
            if (chbSp1.Checked)
            {
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        /// <summary>
        /// Enter applies the value through tbDel2_Leave and is marked handled, as for the first
        /// delay box.
        /// </summary>
        private void tbDel2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbDel2_Leave(sender, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same parsing, validation and DelStep rounding as the first delay, stored in Bdat.Del[1]
        /// and gated by chbSp2.
        /// </summary>
        private void tbDel2_Leave(object sender, EventArgs e)
        {
            float tmp = 0;
            try
            {
                tmp = float.Parse(tbDel2.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message,
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel2.Focus();
                tbDel2.SelectAll();
                return;
            }
            if (Bdat.Del[1] == tmp)
                return;
            if (tmp < 0)
            {
                MessageBox.Show("Delay value can not be negative", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel2.Focus();
                tbDel2.SelectAll();
                return;
            }
            DataChanged();
            Bdat.Del[1] = (int)(tmp / DelStep + 0.5f) * DelStep;
            if ((int)Bdat.Del[1] == Bdat.Del[1])
                tbDel2.Text = Bdat.Del[1].ToString();
            else
                tbDel2.Text = Bdat.Del[1].ToString(Form01);
            if (chbSp2.Checked)
            {
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        /// <summary>
        /// Enter applies the value through tbDel3_Leave and is marked handled, as for the first
        /// delay box.
        /// </summary>
        private void tbDel3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbDel3_Leave(sender, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same steps as the first delay, for Bdat.Del[2], with the restart gated by chbSp3.
        /// </summary>
        private void tbDel3_Leave(object sender, EventArgs e)
        {
            float tmp = 0;
            try
            {
                tmp = float.Parse(tbDel3.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message,
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel3.Focus();
                tbDel3.SelectAll();
                return;
            }
            if (Bdat.Del[2] == tmp)
                return;
            if (tmp < 0)
            {
                MessageBox.Show("Delay value can not be negative", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel3.Focus();
                tbDel3.SelectAll();
                return;
            }
            DataChanged();
            Bdat.Del[2] = (int)(tmp / DelStep + 0.5f) * DelStep;
            if ((int)Bdat.Del[2] == Bdat.Del[2])
                tbDel3.Text = Bdat.Del[2].ToString();
            else
                tbDel3.Text = Bdat.Del[2].ToString(Form01);
            if (chbSp3.Checked)
            {
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        /// <summary>
        /// Enter applies the gain through tbAtt1_Leave and is marked handled.
        /// </summary>
        private void tbAtt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbAtt1_Leave(sender, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Commits gain 1. The box holds a gain of zero or below, while Bdat.Att keeps its
        /// negation, a positive attenuation. Positive input is rejected.
        /// </summary>
        private void tbAtt1_Leave(object sender, EventArgs e)
        {
            float tmp = 0;
            try
            {
                tmp = float.Parse(tbAtt1.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message,
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt1.Focus();
                tbAtt1.SelectAll();
                return;
            }
            // Typed -3 matches a stored 3, so an unchanged value returns early without rounding or
            // notification.
            if (Bdat.Att[0] == -tmp)
                return;
            if (tmp > 0)
            {
                MessageBox.Show("Gain value can not be positive", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt1.Focus();
                tbAtt1.SelectAll();
                return;
            }
            DataChanged();
            // Rounds to the nearest 0.5 dB, with halves going away from zero. Typed -3.3 gives
            // (int)(-6.6 - 0.5) = -7, so Att becomes 3.5 and the box shows -3.5.
            if (tmp < 0)
                Bdat.Att[0] = -(int)(tmp / 0.5f - 0.5f) * 0.5f;
            else
                Bdat.Att[0] = -(int)(tmp / 0.5f + 0.5f) * 0.5f;
            if ((int)Bdat.Att[0] == Bdat.Att[0])
                tbAtt1.Text = (-Bdat.Att[0]).ToString();
            else
                tbAtt1.Text = (-Bdat.Att[0]).ToString(Form01);
            if (chbSp1.Checked)
            {
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        /// <summary>
        /// Enter applies the gain through tbAtt2_Leave and is marked handled.
        /// </summary>
        private void tbAtt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbAtt2_Leave(sender, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same parsing, sign check and 0.5 dB rounding as gain 1, stored negated in Bdat.Att[1]
        /// and gated by chbSp2.
        /// </summary>
        private void tbAtt2_Leave(object sender, EventArgs e)
        {
            float tmp = 0;
            try
            {
                tmp = float.Parse(tbAtt2.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message,
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt2.Focus();
                tbAtt2.SelectAll();
                return;
            }
            if (Bdat.Att[1] == -tmp)
                return;
            if (tmp > 0)
            {
                MessageBox.Show("Gain value can not be positive", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt2.Focus();
                tbAtt2.SelectAll();
                return;
            }
            DataChanged();
            if (tmp < 0)
                Bdat.Att[1] = -(int)(tmp / 0.5f - 0.5f) * 0.5f;
            else
                Bdat.Att[1] = -(int)(tmp / 0.5f + 0.5f) * 0.5f;
            if ((int)Bdat.Att[1] == Bdat.Att[1])
                tbAtt2.Text = (-Bdat.Att[1]).ToString();
            else
                tbAtt2.Text = (-Bdat.Att[1]).ToString(Form01);
            if (chbSp2.Checked)
            {
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        /// <summary>
        /// Enter applies the gain through tbAtt3_Leave and is marked handled.
        /// </summary>
        private void tbAtt3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbAtt3_Leave(sender, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same steps as gain 1, for Bdat.Att[2], with the restart gated by chbSp3.
        /// </summary>
        private void tbAtt3_Leave(object sender, EventArgs e)
        {
            float tmp = 0;
            try
            {
                tmp = float.Parse(tbAtt3.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message,
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt3.Focus();
                tbAtt3.SelectAll();
                return;
            }
            if (Bdat.Att[2] == -tmp)
                return;
            if (tmp > 0)
            {
                MessageBox.Show("Gain value can not be positive", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt3.Focus();
                tbAtt3.SelectAll();
                return;
            }
            DataChanged();
            if (tmp < 0)
                Bdat.Att[2] = -(int)(tmp / 0.5f - 0.5f) * 0.5f;
            else
                Bdat.Att[2] = -(int)(tmp / 0.5f + 0.5f) * 0.5f;
            if ((int)Bdat.Att[2] == Bdat.Att[2])
                tbAtt3.Text = (-Bdat.Att[2]).ToString();
            else
                tbAtt3.Text = (-Bdat.Att[2]).ToString(Form01);
            if (chbSp3.Checked)
            {
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        /// <summary>
        /// Steps gain 1 by 0.5 dB per arrow event. The scroll bar's own position is never read,
        /// only the event type. Nothing happens while the main worker is cancelling, or on the
        /// closing EndScroll event.
        /// </summary>
        private void vsbAtt1_Scroll(object sender, ScrollEventArgs e)
        {
            if (bgWorker.CancellationPending)
                return;
            if (e.Type == ScrollEventType.EndScroll)
                return;
            // The box is re-read and rounded first, so the step starts from what is displayed even
            // if it was edited without being committed.
            float tmp = 0;
            try
            {
                tmp = float.Parse(tbAtt1.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message,
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt1.Focus();
                tbAtt1.SelectAll();
                return;
            }
            if (tmp > 0)
            {
                MessageBox.Show("Gain value can not be positive", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt1.Focus();
                tbAtt1.SelectAll();
                return;
            }
            if (tmp <= 0)
                Bdat.Att[0] = -(int)(tmp / 0.5f - 0.5f) * 0.5f;
            // SmallDecrement lowers the attenuation toward 0 and stops there. SmallIncrement adds
            // 0.5 dB with no upper limit. Other event types only re-round the current value.
            if (e.Type == ScrollEventType.SmallDecrement)
            {
                if (Bdat.Att[0] == 0)
                    return;
                Bdat.Att[0] -= 0.5f;
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
                Bdat.Att[0] += 0.5f;
            if ((int)Bdat.Att[0] == Bdat.Att[0])
                tbAtt1.Text = (-Bdat.Att[0]).ToString();
            else
                tbAtt1.Text = (-Bdat.Att[0]).ToString(Form01);
            // Refreshing the box right away keeps the number visible while an arrow is held down.
            tbAtt1.Refresh();
            // When entry 1 is active, cached iso and SPL data are invalidated and bRedraw is
            // cleared before restarting. DataChanged runs whether or not it is active.
            if (chbSp1.Checked)
            {
                for (int k = 0; k < 4; k++)
                {
                    bIsoDataGood[k] = false;
                    bSPLDataGood[k] = false;
                }
                bRedraw = false;
                panFRtxt.Refresh();
                AcousticRestart();
            }
            DataChanged();
        }

        /// <summary>
        /// Scroll stepping for gain 2, with the same guards, 0.5 dB steps and zero floor, acting on
        /// Bdat.Att[1] and tbAtt2.
        /// </summary>
        private void vsbAtt2_Scroll(object sender, ScrollEventArgs e)
        {
            if (bgWorker.CancellationPending)
                return;
            if (e.Type == ScrollEventType.EndScroll)
                return;
            float tmp = 0;
            try
            {
                tmp = float.Parse(tbAtt2.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message,
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt2.Focus();
                tbAtt2.SelectAll();
                return;
            }
            if (tmp > 0)
            {
                MessageBox.Show("Gain value can not be positive", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt2.Focus();
                tbAtt2.SelectAll();
                return;
            }
            if (tmp <= 0)
                Bdat.Att[1] = -(int)(tmp / 0.5f - 0.5f) * 0.5f;
            if (e.Type == ScrollEventType.SmallDecrement)
            {
                if (Bdat.Att[1] == 0)
                    return;
                Bdat.Att[1] -= 0.5f;
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
                Bdat.Att[1] += 0.5f;
            if ((int)Bdat.Att[1] == Bdat.Att[1])
                tbAtt2.Text = (-Bdat.Att[1]).ToString();
            else
                tbAtt2.Text = (-Bdat.Att[1]).ToString(Form01);
            tbAtt2.Refresh();
            if (chbSp2.Checked)
            {
                for (int k = 0; k < 4; k++)
                {
                    bIsoDataGood[k] = false;
                    bSPLDataGood[k] = false;
                }
                bRedraw = false;
                panFRtxt.Refresh();
                AcousticRestart();
            }
            DataChanged();
        }

        /// <summary>
        /// Scroll stepping for gain 3 on Bdat.Att[2] and tbAtt3, gated by chbSp3.
        /// </summary>
        private void vsbBoxAtt3_Scroll(object sender, ScrollEventArgs e)
        {
            if (bgWorker.CancellationPending)
                return;
            if (e.Type == ScrollEventType.EndScroll)
                return;
            float tmp = 0;
            try
            {
                tmp = float.Parse(tbAtt3.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message,
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt3.Focus();
                tbAtt3.SelectAll();
                return;
            }
            if (tmp > 0)
            {
                MessageBox.Show("Gain value can not be positive", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbAtt3.Focus();
                tbAtt3.SelectAll();
                return;
            }
            if (tmp <= 0)
                Bdat.Att[2] = -(int)(tmp / 0.5f - 0.5f) * 0.5f;
            if (e.Type == ScrollEventType.SmallDecrement)
            {
                if (Bdat.Att[2] == 0)
                    return;
                Bdat.Att[2] -= 0.5f;
            }
            else if (e.Type == ScrollEventType.SmallIncrement)
                Bdat.Att[2] += 0.5f;
            if ((int)Bdat.Att[2] == Bdat.Att[2])
                tbAtt3.Text = (-Bdat.Att[2]).ToString();
            else
                tbAtt3.Text = (-Bdat.Att[2]).ToString(Form01);
            tbAtt3.Refresh();
            if (chbSp3.Checked)
            {
                for (int k = 0; k < 4; k++)
                {
                    bIsoDataGood[k] = false;
                    bSPLDataGood[k] = false;
                }
                bRedraw = false;
                panFRtxt.Refresh();
                AcousticRestart();
            }
            DataChanged();
        }

        /// <summary>
        /// Steps delay 1 by DelStep per arrow event. The direction is the reverse of the gain bars:
        /// SmallDecrement adds a step, and SmallIncrement subtracts one but stops at 0.
        /// </summary>
        private void vsbDel1_Scroll(object sender, ScrollEventArgs e)
        {
            if (bgWorker.CancellationPending)
                return;
            if (e.Type == ScrollEventType.EndScroll)
                return;
            float tmp = 0;
            try
            {
                tmp = float.Parse(tbDel1.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message,
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel1.Focus();
                tbDel1.SelectAll();
                return;
            }
            if (tmp < 0)
            {
                MessageBox.Show("Delay value can not be negative", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel1.Focus();
                tbDel1.SelectAll();
                return;
            }
            // The typed delay is re-rounded to the DelStep grid before stepping, after the same
            // parse and sign checks as the Leave handler.
            Bdat.Del[0] = (int)(tmp / DelStep + 0.5f) * DelStep;
            if (e.Type == ScrollEventType.SmallDecrement)
                Bdat.Del[0] += DelStep;
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                if (Bdat.Del[0] == 0)
                    return;
                Bdat.Del[0] -= DelStep;
            }
            // The box is rewritten with plain ToString.
            tbDel1.Text = Bdat.Del[0].ToString();
            tbDel1.Refresh();
            // Unlike the gain bars, DataChanged is called here only when entry 1 is ticked,
            // together with the cache invalidation and the restart.
            if (chbSp1.Checked)
            {
                for (int k = 0; k < 4; k++)
                {
                    bIsoDataGood[k] = false;
                    bSPLDataGood[k] = false;
                }
                AcousticRestart();
                DataChanged();
            }
        }

        /// <summary>
        /// Scroll stepping for delay 2 on Bdat.Del[1] and tbDel2, with the same reversed direction
        /// and zero floor, gated by chbSp2.
        /// </summary>
        private void vsbDel2_Scroll(object sender, ScrollEventArgs e)
        {
            if (bgWorker.CancellationPending)
                return;
            if (e.Type == ScrollEventType.EndScroll)
                return;
            float tmp = 0;
            try
            {
                tmp = float.Parse(tbDel2.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong input data. Reason: " + ex.Message,
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel2.Focus();
                tbDel2.SelectAll();
                return;
            }
            if (tmp < 0)
            {
                MessageBox.Show("Delay value can not be negative", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDel2.Focus();
                tbDel2.SelectAll();
                return;
            }
            Bdat.Del[1] = (int)(tmp / DelStep + 0.5f) * DelStep;
            if (e.Type == ScrollEventType.SmallDecrement)
                Bdat.Del[1] += DelStep;
            else if (e.Type == ScrollEventType.SmallIncrement)
            {
                if (Bdat.Del[1] == 0)
                    return;
                Bdat.Del[1] -= DelStep;
            }
            tbDel2.Text = Bdat.Del[1].ToString();
            tbDel2.Refresh();
            if (chbSp2.Checked)
            {
                for (int k = 0; k < 4; k++)
                {
                    bIsoDataGood[k] = false;
                    bSPLDataGood[k] = false;
                }
                AcousticRestart();
                DataChanged();
            }
        }
    }
}
