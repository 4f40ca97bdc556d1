/*
 * Draws a frequency-response chart with up to six level curves on a logarithmic frequency axis and
 * a 40 dB level axis, and also handles the room editor's speaker-position and plane-distance text
 * boxes, form closing, and mouse clicks in the room view. panFR_Paint caches the panel size in Xw,
 * Yh and CoefX; DrawGridFR, DrawFR and DrawFRmf all read these, so they must run after it. When
 * bClipboardFR is set, the same paint first records the chart into an enhanced metafile, clips
 * curves at PminFR, and puts the metafile on the clipboard. Each text-box handler parses its
 * value, scales it by m2Ft when nUnits is 2, and stores it. If the value changed, the handler
 * recomputes room size and repaints before calling AcousticRestart. The mouse handler maps a click
 * to room coordinates and tests it against the drawn planes and active seats to pick a plane or
 * seat or to show a context menu.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

namespace GARVITIA
{
    public partial class CBT : System.Windows.Forms.Form
    {
        /// <summary>
        /// Paints the axis labels around the chart, offset by panFR.Location. Five level labels go
        /// down the left side and ten frequency labels go along the bottom. Any exception is
        /// swallowed, so a bad value leaves the labels partly drawn instead of failing the paint.
        /// </summary>
        private void panFRtxt_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                float level;
                float x;
                float y;
                System.Drawing.Graphics g = e.Graphics;
                System.Drawing.StringFormat format = new StringFormat();
                using (Font font = new Font("Arial", nFRsize))
                {
                    float height = font.GetHeight(g);
                    // Far alignment right-aligns each level label so it ends a quarter of the font
                    // height to the left of the chart.
                    x = panFR.Location.X - (height / 4f);
                    format.Alignment = StringAlignment.Far;
                    level = PmaxFR;
                    // The labels sit at 0, 1/4, 1/2, 3/4 and the full panel height, falling 10 dB
                    // each time. With PmaxFR = 100 they read 100, 90, 80, 70 and 60. The -6 raises
                    // each label so it sits roughly on its grid line.
                    for (int k = 0; k < 5; k++)
                    {
                        y = panFR.Location.Y + k * panFR.Height / 4;
                        g.DrawString(level.ToString(), font, Brushes.Black, x, y - 6f, format);
                        level -= 10f;
                    }
                    format.Alignment = StringAlignment.Center;
                    y = panFR.Location.Y + panFR.Height;
                    // CoefX is pixels per decade, because the axis spans three decades starting at
                    // 20 Hz. With a width of 600, CoefX = 200, so 200 Hz (log10(10) = 1) lands at
                    // x = 200 and 20 kHz lands at 600.
                    CoefX = (float)(panFR.Width / Math.Log10(1000.0));
                    for (int m = 0; m < 10; m++)
                    {
                        x = panFR.Location.X + ((float)(CoefX * Math.Log10(nMF[m] / 20f)));
                        g.DrawString(strMF[m], font, Brushes.Black, x + 2f, y, format);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Repainting the labels also forces the chart panel to repaint, which keeps the two in
            // step.
            panFR.Refresh();
        }

        /// <summary>
        /// Caches Xw, Yh and CoefX before any drawing, because the grid and curve routines read
        /// them. The metafile branch runs first and returns early if the metafile cannot be
        /// created, skipping the screen drawing for that paint.
        /// </summary>
        private void panFR_Paint(object sender, PaintEventArgs e)
        {
            Xw = panFR.Width;
            Yh = panFR.Height;
            CoefX = (float)(Xw / Math.Log10(1000.0));
            System.Drawing.Graphics graphics = e.Graphics;
            if (bClipboardFR)
            {
                // The panel's device context serves only as the metafile's reference device. It is
                // released on both paths, because the Graphics object cannot be drawn on while its
                // HDC is held.
                IntPtr hdc = e.Graphics.GetHdc();
                try
                {
                    mf = new System.Drawing.Imaging.Metafile(hdc, System.Drawing.Imaging.EmfType.EmfPlusDual);               
                }
                catch (Exception ex)
                {
                    // Clearing the flag stops the next paint from trying to build the metafile
                    // again.
                    bClipboardFR = false;
                    e.Graphics.ReleaseHdc(hdc);
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return;
                }
                e.Graphics.ReleaseHdc(hdc);
                System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(mf);
                // The metafile uses DrawFRmf instead of DrawFR, so curves are cut where they drop
                // below PminFR and no marker or legend is drawn.
                DrawGridFR(gr);
                DrawFRmf(gr);
                using (Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black))
                {
                    pen.Width = 0.5f;
                    gr.DrawRectangle(pen, 0, 0, panFR.Width, panFR.Height);
                }
                // The labels are placed relative to the metafile's origin: level labels at
                // negative x and frequency labels below panFR.Height. They therefore fall outside
                // the 0..Width by 0..Height chart rectangle.
                System.Drawing.Font font = new Font("Arial", 8f);
                float height = font.GetHeight(gr);
                float textX = -height / 4f;
                float textY;
                System.Drawing.StringFormat format = new StringFormat
                {
                    Alignment = StringAlignment.Far
                };
                float level = PmaxFR;
                for (int j = 0; j < 5; j++)
                {
                    textY = j * panFR.Height / 4;
                    // Subtracting half the font height centres each level label vertically on its
                    // grid line.
                    gr.DrawString(level.ToString(), font, Brushes.Black, textX, textY - (height / 2f), format);
                    level -= 10f;
                }
                format.Alignment = StringAlignment.Center;
                textY = panFR.Height + 2;
                CoefX = (float)(panFR.Width / Math.Log10(1000.0));
                for (int k = 0; k < 10; k++)
                {
                    textX = (float)(CoefX * Math.Log10(nMF[k] / 20f));
                    gr.DrawString(strMF[k], font, Brushes.Black, textX, textY, format);
                }
                font.Dispose();
                gr.Dispose();
                // After the copy is handed to the clipboard, the flag is cleared so each request
                // produces exactly one copy.
                ClipboardMetafileHelper.PutEnhMetafileOnClipboard(base.Handle, mf);
                bClipboardFR = false;
                mf.Dispose();
            }
            // Exceptions during screen drawing are swallowed so one bad value does not break every
            // repaint.
            try
            {
                DrawGridFR(graphics);
                DrawFR(graphics);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws three horizontal lines at quarter heights, leaving out the top and bottom edges.
        /// The vertical lines go at 30 to 100 Hz, 200 to 1000 Hz and 2000 to 10000 Hz, using x =
        /// CoefX·log10(f/20). With CoefX = 200, 1000 Hz gives log10(50) ≈ 1.699, so x ≈ 340.
        /// </summary>
        private void DrawGridFR(System.Drawing.Graphics gr)
        {
            int[] freqs = new[] { 20, 30, 40, 50, 60, 70, 80, 90, 100 };
            float mult = 1f;
            float step = Yh / 4f;
            Pen pen = new System.Drawing.Pen(System.Drawing.Color.LightGray);
            try
            {
                for (int i = 1; i < 4; i++)
                {
                    float y = step * i;
                    gr.DrawLine(pen, 0f, y, Xw, y);
                }
                // Starting at index 1 skips 20 Hz, which maps to x = 0, the left edge.
                for (int j = 1; j < 9; j++)
                {
                    float f = freqs[j] * mult;
                    float x = (float)(CoefX * Math.Log10(f / 20f));
                    gr.DrawLine(pen, x, 0f, x, Yh);
                }
                mult *= 10f;
                // The two remaining decades reuse the table scaled by 10 and then 100, including
                // index 0 (200 and 2000 Hz).
                for (int k = 1; k < 3; k++)
                {
                    for (int m = 0; m < 9; m++)
                    {
                        float f = freqs[m] * mult;
                        float x = (float)(CoefX * Math.Log10(f / 20f));
                        gr.DrawLine(pen, x, 0f, x, Yh);
                    }
                    mult *= 10f;
                }
            }
            finally
            {
                // The pen is disposed in finally, so it is released even if a DrawLine call
                // throws.
                if (pen != null)
                    pen.Dispose();
            }
        }

        /// <summary>
        /// Plots each curve flagged in bFR from its 21 levels in LevFR, at the frequencies in
        /// Frequency, using the curve's colour in clrFR. The level axis has 40 dB over Yh pixels,
        /// so y = (PmaxFR - level)·Yh/40. With Yh = 400 and PmaxFR = 100, a level of 85 dB gives y
        /// = 150. Levels below PmaxFR - 40 land below the panel, because there is no clipping here.
        /// </summary>
        private void DrawFR(System.Drawing.Graphics gr)
        {
            Pen pen;
            // One point buffer is shared by every curve; all 21 entries are rewritten before each
            // DrawLines.
            System.Drawing.PointF[] pts = new PointF[21];
            float scale = Yh / 40f;
            System.Drawing.Drawing2D.SmoothingMode sm = gr.SmoothingMode;
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < 6; i++)
            {
                if (this.bFR[i])
                {
                    for (int j = 0; j < 21; j++)
                    {
                        pts[j].X = (float)(CoefX * Math.Log10(this.Frequency[j] / 20f));
                        pts[j].Y = (this.PmaxFR - this.LevFR[i, j]) * scale;
                    }
                    pen = new System.Drawing.Pen(this.clrFR[i])
                    {
                        Width = 2f
                    };
                    gr.DrawLines(pen, pts);
                    pen.Dispose();
                }
            }
            // The caller's smoothing mode is restored so later drawing is not forced into
            // anti-aliasing.
            gr.SmoothingMode = sm;
            // The marker is a crosshair in the colour of curve NumCurve. The vertical line is at
            // Fmark, and the horizontal line is at that curve's level at index Nmark. Both values
            // are also printed.
            if (this.bShowMarker)
            {
                float x = (float)(CoefX * Math.Log10(this.Fmark / 20f));
                pen = new System.Drawing.Pen(this.clrFR[this.NumCurve]);
                gr.DrawLine(pen, new System.Drawing.PointF(x, 0f), new System.Drawing.PointF(x, this.panFR.Height));
                float y = (this.PmaxFR - this.LevFR[this.NumCurve, this.Nmark]) * scale;
                gr.DrawLine(pen, new System.Drawing.PointF(0f, y), new System.Drawing.PointF(this.panFR.Width, y));
                pen.Dispose();
                System.Drawing.Font font = new System.Drawing.Font("Arial", this.nFRsize);
                this.strForm.Alignment = StringAlignment.Near;
                string s;
                // Frequencies of 1000 and up are shown in kHz; for example, 2500 prints as "F =
                // 2.5 kHz,".
                if (Fmark >= 1000)
                {
                    float f3 = Fmark / 1000f;
                    s = "F = " + f3.ToString() + " kHz,";
                }
                else
                {
                    s = "F = " + Fmark.ToString() + " Hz,";
                }
                // The legend sits at the top edge unless bLegendTop is false, in which case it
                // moves 20 pixels above the bottom.
                int legendY = 0;
                if (!this.bLegendTop)
                {
                    legendY = this.panFR.Height - 20;
                }
                gr.DrawString(s, font, Brushes.Black, this.panFR.Width - 140, legendY, this.strForm);
                // The level text is placed 70 pixels from the right edge, after the frequency text
                // that starts 140 pixels from it, and the level is formatted with Form01.
                gr.DrawString("P = " + this.LevFR[this.NumCurve, this.Nmark].ToString(this.Form01) + " dB", font, Brushes.Black, this.panFR.Width - 70, legendY, this.strForm);
                font.Dispose();
            }
        }

        /// <summary>
        /// Draws the same curves as DrawFR, split into runs of consecutive points at or above
        /// PminFR. Each run is drawn as its own polyline. Where a run begins or ends between two
        /// points, the segment is cut at the panel's bottom edge, using the fraction ua returned by
        /// LineSLineS.
        /// </summary>
        private void DrawFRmf(Graphics gr)
        {
            PointF[] pts = new PointF[21], ptsi = null;
            float scale = Yh / 40;
            SmoothingMode sm = gr.SmoothingMode;
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            bool bFirst = true;
            int N = 0;
            // ptStart to ptEnd is the panel's bottom edge, the line that segments leaving the run
            // are cut against.
            PointF ptStart = new PointF(0f, panFR.Height),
                  ptEnd = new PointF(panFR.Width, panFR.Height);

            for (int i = 0; i < 6; i++)
            {
                if (bFR[i])
                {
                    // A true bFirst means no run is open; it is reset for each curve so runs never
                    // join across curves.
                    bFirst = true;
                    int j;
                    for (j = 0; j < 21; j++)
                    {
                        if (LevFR[i, j] >= PminFR)
                        {
                            if (bFirst)
                            {
                                bFirst = false;
                                if (j > 0)
                                {
                                    float x1 = (float)(CoefX * Math.Log10(Frequency[j - 1] / 20));
                                    float y1 = (PmaxFR - LevFR[i, j - 1]) * scale;
                                    float x2 = (float)(CoefX * Math.Log10(Frequency[j] / 20));
                                    float y2 = (PmaxFR - LevFR[i, j]) * scale;
                                    // ua is the fraction along the segment, from the last point
                                    // below PminFR to the first one above, where it crosses the
                                    // bottom edge. pts[0] becomes that crossing instead of the
                                    // lower point, and the upper point follows it.
                                    LineSLineS(
                                        new PointF(x1, y1), new PointF(x2, y2),
                                        ptStart, ptEnd,
                                        out double ua, out double ub);
                                    pts[0].X = (float)(x1 + ua * (x2 - x1));
                                    pts[0].Y = (float)(y1 + ua * (y2 - y1));
                                    pts[1].X = x2;
                                    pts[1].Y = y2;
                                    N = 2;
                                }
                                else
                                {
                                    // When the very first point already meets PminFR, there is no
                                    // earlier point to cut against, so the run simply starts
                                    // there.
                                    pts[0].X = (float)(CoefX * Math.Log10(Frequency[j] / 20));
                                    pts[0].Y = (PmaxFR - LevFR[i, j]) * scale;
                                    N = 1;
                                }
                            }
                            else
                            {
                                // A run never needs more than the 21 slots. For example, a start
                                // crossing, points 1 to 19 and an end crossing make exactly 21.
                                pts[N].X = (float)(CoefX * Math.Log10(Frequency[j] / 20));
                                pts[N].Y = (PmaxFR - LevFR[i, j]) * scale;
                                N++;
                            }
                        }
                        else
                        {
                            // A point below PminFR closes any open run: the segment from the last
                            // kept point toward it is cut at the bottom edge and the run is drawn.
                            if (!bFirst)
                            {
                                PointF AA = pts[N - 1], 
                                      BB = new PointF((float)(CoefX * Math.Log10(Frequency[j] / 20)),
                                                     (PmaxFR - LevFR[i, j]) * scale);

                                LineSLineS(
                                    AA, BB,
                                    ptStart, ptEnd,
                                    out double ua, out double ub);
                                pts[N].X = (float)(AA.X + ua * (BB.X - AA.X));
                                pts[N].Y = (float)(AA.Y + ua * (BB.Y - AA.Y));
                                N++;
                                // Only the first N points are copied out, because DrawLines draws
                                // every element of the array it is given.
                                ptsi = new PointF[N];
                                for (int k = 0; k < N; k++)
                                {
                                    ptsi[k] = pts[k];
                                }
                                Pen pen = new Pen(clrFR[i])
                                {
                                    Width = 2
                                };
                                gr.DrawLines(pen, ptsi);
                                pen.Dispose();
                                // Resetting bFirst lets the next point at or above PminFR start a
                                // new run with its own entry crossing.
                                bFirst = true;
                            }
                        }
                    }
                    // A run still open after the last point is drawn as it stands, with no closing
                    // crossing.
                    if (!bFirst)
                    {
                        ptsi = new PointF[N];
                        for (int l = 0; l < N; l++)
                        {
                            ptsi[l] = pts[l];
                        }
                        Pen pen = new Pen(clrFR[i])
                        {
                            Width = 2
                        };
                        gr.DrawLines(pen, ptsi);
                        pen.Dispose();
                    }
                }
            }
            gr.SmoothingMode = sm;
        }

        /// <summary>
        /// Enter runs the same validation and update as leaving the box; Handled stops the key from
        /// being processed further.
        /// </summary>
        private void tbDist_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbDist_Leave(sender, new System.EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// The box's Tag holds {plane number, coordinate index}. Indexes 0 and 1 are the X values
        /// of the plane's two ends, and indexes 2 and 3 are their Y values. A parse error shows a
        /// message and keeps focus in the box so the value can be re-entered.
        /// </summary>
        private void tbDist_Leave(object sender, EventArgs e)
        {
            float r2;
            DataChanged();
            TextBox box = (TextBox)sender;
            nInd2 = (int[])box.Tag;
            int pnum = nInd2[0],
                index = nInd2[1];
            try
            {
                r2 = float.Parse(box.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Error! Please reenter value for distance.");
                box.Focus();
                box.SelectAll();

                return;
            }

            // The value is scaled by m2Ft when nUnits is 2 before it is compared and stored.
            if (nUnits == 2)
                r2 *= m2Ft;
            // An unchanged value skips all recomputation.
            if (PlaneCoords[pnum, index] == r2)
                return;

            PlaneCoords[pnum, index] = r2;

            // (a - b)/2 + b is the midpoint; ends at 2 and 6 give a centre of 4.
            CntrPlX[pnum] = (PlaneCoords[pnum, 0] - PlaneCoords[pnum, 1]) / 2 + PlaneCoords[pnum, 1];
            CntrPlY[pnum] = (PlaneCoords[pnum, 2] - PlaneCoords[pnum, 3]) / 2 + PlaneCoords[pnum, 3];
            float dx = PlaneCoords[pnum, 0] - PlaneCoords[pnum, 1],
                  dy = PlaneCoords[pnum, 2] - PlaneCoords[pnum, 3];
            // The new plane length caps how far along the plane a seat may sit.
            float planelen = (float)Math.Sqrt(dx * dx + dy * dy);
            double ang;
            // A vertical plane is given π/2 directly, or -π/2 when its second end lies below its first.
            if (PlaneCoords[pnum, 1] == PlaneCoords[pnum, 0])
                ang = PlaneCoords[pnum, 3] < PlaneCoords[pnum, 2] ? -Math.PI / 2 : Math.PI / 2;
            else
                ang = Math.Atan2(PlaneCoords[pnum, 3] - PlaneCoords[pnum, 2],
                                 PlaneCoords[pnum, 1] - PlaneCoords[pnum, 0]);
            // Each active seat on this plane keeps the length of its offset (mXw, mYw) from the
            // plane's first end but is turned to the new direction. For example, offset (3, 4) has
            // length 5; on a plane at angle π/2 and longer than 5, it becomes about (0, 5). A seat
            // at least as long as the plane is switched off, and its checkbox is cleared and
            // disabled.
            for (int i = 0; i < 6; i++)
            {
                if (bFR[i])
                {
                    if (nNumPlane[i] == pnum)
                    {
                        float seatLen = (float)Math.Sqrt(mXw[i] * mXw[i] + mYw[i] * mYw[i]);
                        if (seatLen < planelen)
                        {
                            mXw[i] = (float)(seatLen * Math.Cos(ang));
                            mYw[i] = (float)(seatLen * Math.Sin(ang));
                        }
                        else
                        {
                            bFR[i] = false;
                            chbMicArr[i].Checked = false;
                            chbMicArr[i].Enabled = false;
                        }
                    }
                }
            }
            // CalcAutoSize may change RW and RH; panelText is repainted only if they did.
            float oldRW = RW,
                  oldRH = RH;
            CalcAutoSize();
            if (oldRW != RW || oldRH != RH)
                panelText.Refresh();

            panFRtxt.Refresh();
            AcousticRestart();
        }

        /// <summary>
        /// Validates speaker 1's X. The bounds check 0..RW runs on the value as typed, before the
        /// m2Ft scaling below. An invalid entry shows a message and keeps focus in the box.
        /// </summary>
        private void tbSp1X_Leave(object sender, EventArgs e)
        {
            float r2;
            try
            {
                r2 = float.Parse(tbSp1X.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Wrong value for horizontal distance");
                tbSp1X.Focus();
                tbSp1X.SelectAll();

                return;
            }
            if ((r2 < 0f) || (r2 > RW))
            {
                MessageBox.Show("Speaker is outside the room boundaries");
                tbSp1X.Focus();
                tbSp1X.SelectAll();

                return;
            }
            if (nUnits == 2)
                r2 *= m2Ft;
            // An unchanged value returns before DataChanged, so the project is not marked
            // modified.
            if (Sp1X == r2)
                return;

            DataChanged();

            Sp1X = r2;
            // The new position is always stored, but room size and acoustics are recomputed only
            // while speaker 1 is enabled.
            if (chbSp1.Checked)
            {
                float pRW = RW,
                      pRH = RH;
                CalcAutoSize();
                if (pRW != RW || pRH != RH)
                    panelText.Refresh();
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        private void tbSp1X_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbSp1X_Leave(sender, new System.EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validates one vertical-position box of speaker 1. Its Tag is an int index into
        /// tbSpY_Arr1 and Sp1YA. The value is checked against 0..RH as typed, then stored both in
        /// Sp1Y and in Sp1YA at that index.
        /// </summary>
        private void tbSp1Y_Leave(object sender, EventArgs e)
        {
            float r2;
            int index = (int)((TextBox)sender).Tag;
            try
            {
                r2 = float.Parse(tbSpY_Arr1[index].Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Wrong value for vertical distance");
                tbSpY_Arr1[index].Focus();
                tbSpY_Arr1[index].SelectAll();

                return;
            }
            if ((r2 < 0f) || (r2 > RH))
            {
                MessageBox.Show("Speaker is outside the room boundaries");
                tbSpY_Arr1[index].Focus();
                tbSpY_Arr1[index].SelectAll();

                return;
            }
            if (nUnits == 2)
                r2 *= m2Ft;
            // Nothing changes when both the array's height and this box's entry already hold it.
            if (Sp1Y == r2 && Sp1YA[index] == r2)
                return;

            DataChanged();

            Sp1Y = r2;
            Sp1YA[index] = r2;

            if (chbSp1.Checked)
            {
                float pRW = RW,
                      pRH = RH;
                CalcAutoSize();
                if (pRW != RW || pRH != RH)
                    panelText.Refresh();
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        private void tbSp1Y_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbSp1Y_Leave(sender, new System.EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same steps as tbSp1X_Leave, applied to speaker 2's X; chbSp2 gates the recompute.
        /// </summary>
        private void tbSp2X_Leave(object sender, EventArgs e)
        {
            float r2;
            try
            {
                r2 = float.Parse(tbSp2X.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Wrong value for horizontal distance");
                tbSp2X.Focus();
                tbSp2X.SelectAll();

                return;
            }
            if ((r2 < 0f) || (r2 > RW))
            {
                MessageBox.Show("Speaker is outside the room boundaries");
                tbSp2X.Focus();
                tbSp2X.SelectAll();

                return;
            }
            if (nUnits == 2)
                r2 *= m2Ft;
            if (Sp2X == r2)
                return;

            DataChanged();

            Sp2X = r2;
            if (chbSp2.Checked)
            {
                float pRW = RW,
                      pRH = RH;
                CalcAutoSize();
                if (pRW != RW || pRH != RH)
                    panelText.Refresh();
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        private void tbSp2X_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbSp2X_Leave(sender, new System.EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same steps as tbSp1Y_Leave for speaker 2, using tbSpY_Arr2, Sp2Y and Sp2YA; chbSp2 gates
        /// the recompute.
        /// </summary>
        private void tbSp2Y_Leave(object sender, EventArgs e)
        {
            float r2;
            int index = (int)((TextBox)sender).Tag;
            try
            {
                r2 = float.Parse(tbSpY_Arr2[index].Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Wrong value for vertical distance");
                tbSpY_Arr2[index].Focus();
                tbSpY_Arr2[index].SelectAll();

                return;
            }
            if ((r2 < 0f) || (r2 > RH))
            {
                MessageBox.Show("Speaker is outside the room boundaries");
                tbSpY_Arr2[index].Focus();
                tbSpY_Arr2[index].SelectAll();

                return;
            }
            if (nUnits == 2)
                r2 *= m2Ft;
            // Nothing changes when both the shared height and this box's entry already hold the
            // value.
            if (Sp2Y == r2 && Sp2YA[index] == r2)
                return;

            DataChanged();

            Sp2Y = r2;
            Sp2YA[index] = r2;

            if (chbSp2.Checked)
            {
                float pRW = RW,
                      pRH = RH;
                CalcAutoSize();
                if (pRW != RW || pRH != RH)
                    panelText.Refresh();
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        private void tbSp2Y_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbSp2Y_Leave(sender, new System.EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter runs the same handler as leaving speaker 3's X box.
        /// </summary>
        private void tbSp3X_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbSp3X_Leave(sender, new System.EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same steps as tbSp1X_Leave, applied to speaker 3's X; chbSp3 gates the recompute.
        /// </summary>
        private void tbSp3X_Leave(object sender, EventArgs e)
        {
            float r2;
            try
            {
                r2 = float.Parse(tbSp3X.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Wrong value for horizontal distance");
                tbSp3X.Focus();
                tbSp3X.SelectAll();

                return;
            }
            if ((r2 < 0f) || (r2 > RW))
            {
                MessageBox.Show("Speaker is outside the room boundaries");
                tbSp3X.Focus();
                tbSp3X.SelectAll();

                return;
            }
            if (nUnits == 2)
                r2 *= m2Ft;
            if (Sp3X == r2)
                return;

            DataChanged();

            Sp3X = r2;
            if (chbSp3.Checked)
            {
                float pRW = RW,
                      pRH = RH;
                CalcAutoSize();
                if (pRW != RW || pRH != RH)
                    panelText.Refresh();
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        /// <summary>
        /// Enter runs the same handler as leaving a speaker 3 vertical box.
        /// </summary>
        private void tbSp3Y_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                tbSp3Y_Leave(sender, new System.EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same steps as tbSp1Y_Leave for speaker 3, using tbSpY_Arr3, Sp3Y and Sp3YA; chbSp3 gates
        /// the recompute.
        /// </summary>
        private void tbSp3Y_Leave(object sender, EventArgs e)
        {
            float r2;
            int index = (int)((TextBox)sender).Tag;
            try
            {
                r2 = float.Parse(tbSpY_Arr3[index].Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Wrong value for vertical distance");
                tbSpY_Arr3[index].Focus();
                tbSpY_Arr3[index].SelectAll();

                return;
            }
            if ((r2 < 0f) || (r2 > RH))
            {
                MessageBox.Show("Speaker is outside the room boundaries");
                tbSpY_Arr3[index].Focus();
                tbSpY_Arr3[index].SelectAll();

                return;
            }
            if (nUnits == 2)
                r2 *= m2Ft;
            if (Sp3Y == r2 && Sp3YA[index] == r2)
                return;

            DataChanged();

            Sp3Y = r2;
            Sp3YA[index] = r2;

            if (chbSp3.Checked)
            {
                float pRW = RW,
                      pRH = RH;
                CalcAutoSize();
                if (pRW != RW || pRH != RH)
                    panelText.Refresh();
                panFRtxt.Refresh();
                AcousticRestart();
            }
        }

        /// <summary>
        /// If there are unsaved changes, asks whether to save. The prompt names "Untitled" when
        /// FileName is empty (saving with null) and the file name otherwise (saving to FileName).
        /// Yes saves, No closes without saving, and Cancel keeps the form open. Once closing goes
        /// ahead, cleanup and the settings save run.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bFileChange)
            {
                DialogResult res = DialogResult.Cancel;
                if (FileName.Length == 0)
                {
                    res = MessageBox.Show("Do you want to save the changes to \"Untitled\"", "",
                                                MessageBoxButtons.YesNoCancel, 
                                                MessageBoxIcon.Exclamation);
                    if (res == DialogResult.Yes)
                    {
                        SaveProject(null);
                    }
                    else
                    if (res == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    res = MessageBox.Show("Do you want to save the changes to \"" + Path.GetFileName(FileName) + "\"",
                                                    "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                    if (res == DialogResult.Yes)
                    {
                        SaveProject(FileName);
                    }
                    else
                    if (res == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // A save that failed or was cancelled keeps the form open.
                if (res == DialogResult.Yes && bFileChange)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Detached once the form really closes, so panFR_Arrow no longer runs while it does.
            panFR.Arrow -= new EventHandler(panFR_Arrow);
            // FreeLibrary is called only when a library handle is held.
            if (hDll != IntPtr.Zero)
                FreeLibrary(hDll);

            // The default units survive to the next run through the application settings.
            GARVITIA.Properties.Settings.Default.nDefUnits = nDefUnits;
            GARVITIA.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Maps the click into room coordinates mX0, mY0, then stops early if any plane is in a
        /// mode flagged by bCntrPl, bFrPl or bRrPl. For the first such plane, bCntrPl copies its
        /// end points into PlX1, PlY1, PlX2 and PlY2. Otherwise the click is tested against each
        /// drawn plane. A near plane picks a seat or shows the seat menu; a click away from all
        /// planes shows the planes menu or computes the level at that point.
        /// </summary>
        private void GLwin_MouseDown(object sender, MouseEventArgs e)
        {            
            XYCoords(e.X, e.Y, out mX0, out mY0);

            for (int p = 0; p < 4; p++)
            {
                if (bCntrPl[p])
                {
                    PlX1 = PlaneCoords[p, 0];
                    PlY1 = PlaneCoords[p, 2];

                    PlX2 = PlaneCoords[p, 1];
                    PlY2 = PlaneCoords[p, 3];

                    return;
                }
                else
                if ((bFrPl[p] == true) || (bRrPl[p] == true))
                    return;
            }
            // A running background calculation is asked to cancel before the selection changes.
            if (bgWorker.IsBusy)
            {
                bgWorker.CancelAsync();
            }

            // The pick tolerance is RW divided by Fmin, scaled by m2Ft when nUnits is 2.
            float dMessure = RW / Fmin;
            if (nUnits == 2)
                dMessure *= m2Ft;
            nNmove = -1;
            int nPlanes = 0;
            int i, j;
            for (i = 0; i < 4; i++)
                if (bDrawPL[i])
                    nPlanes++;

            // The first drawn plane whose segment from (P0, P2) to (P1, P3) lies within the
            // tolerance of the click handles the click. The click is then snapped onto that plane
            // as (mXw0, mYw0).
            for (i = 0; i < 4; i++)
            {
                if (bDrawPL[i])
                {
                    float X, Y;
                    if (nUnits == 1)
                    {
                        X = mX0;
                        Y = mY0;
                    }
                    else
                    {
                        X = mX0 * m2Ft;
                        Y = mY0 * m2Ft;
                    }
                    
                    if (PntToSegmentDistance(X, Y, PlaneCoords[i, 0], PlaneCoords[i, 2],
                                                    PlaneCoords[i, 1], PlaneCoords[i, 3]) < dMessure)
                    {
                        mXw0 = X;
                        // For a vertical plane, X is taken from the plane and Y from the click.
                        if (PlaneCoords[i, 0] == PlaneCoords[i, 1])
                        {
                            mXw0 = PlaneCoords[i, 0];
                            mYw0 = Y;
                        }
                        else
                        {
                            // k is the plane's slope. Above Fmin, Y is kept and X is solved from
                            // it; otherwise X is kept and Y is solved.
                            float k = (PlaneCoords[i, 2] - PlaneCoords[i, 3]) /
                                            (PlaneCoords[i, 0] - PlaneCoords[i, 1]);
                            if (k > Fmin)
                            {
                                mYw0 = Y;
                                mXw0 = GetXcoord(i, Y);
                            }
                            else
                            {
                                mYw0 = GetYcoord(i, X);
                            }
                        }
                        // On a right click, the first active seat within the tolerance of the
                        // snapped point is recorded in nNrem, and the menu is enabled to match. A
                        // seat's position is its plane's first end plus (mXw, mYw). Item 0 is
                        // disabled when all six seats are active, item 4 when four planes are
                        // drawn, and item 5 when only one plane is drawn. Item 1 is enabled only
                        // if a seat was hit.
                        if (e.Button == MouseButtons.Right)
                        {
                            bool bAdeq = false;
                            nNrem = -1;
                            for (j = 0; j < 6; j++)
                            {
                                if (bFR[j])
                                {
                                    float difX = mXw[j] + PlaneCoords[nNumPlane[j], 0] - mXw0,
                                          difY = mYw[j] + PlaneCoords[nNumPlane[j], 2] - mYw0;
                                    float dPl = (float)Math.Sqrt(difX * difX + difY * difY);
                                    if (dPl < dMessure)
                                    {
                                        bAdeq = true;
                                        nNrem = j;
                                        break;
                                    }
                                }
                            }
                            nSelPlane = i;
                            int cF = 0;
                            for (j = 0; j < 6; j++)
                            {
                                if (bFR[j])
                                    cF++;
                            }
                            if (cF == 6)
                                contMenuFR1.Items[0].Enabled = false;
                            else
                                contMenuFR1.Items[0].Enabled = true;

                            if (nPlanes == 1)
                                contMenuFR1.Items[5].Enabled = false;
                            else
                                contMenuFR1.Items[5].Enabled = true;

                            if (nPlanes == 4)
                                contMenuFR1.Items[4].Enabled = false;
                            else
                                contMenuFR1.Items[4].Enabled = true;

                            contMenuFR1.Items[1].Enabled = bAdeq;

                            contMenuFR1.Show(panelRoom, e.Location);
                        }
                        else
                        if (e.Button == MouseButtons.Left)
                        {
                            // On a left click, the first nearby active seat becomes nNmove, and
                            // its own plane becomes nSelPlane. PlaneAng is the plane's slope angle
                            // plus π/2, or π for a vertical plane. A slope of 1 gives π/4 + π/2 =
                            // 3π/4.
                            for (j = 0; j < 6; j++)
                            {
                                if (bFR[j])
                                {
                                    float difX = mXw[j] + PlaneCoords[nNumPlane[j], 0] - mXw0,
                                          difY = mYw[j] + PlaneCoords[nNumPlane[j], 2] - mYw0;
                                    float dPl = (float)Math.Sqrt(difX * difX + difY * difY);
                                    if (dPl < dMessure)
                                    {
                                        nNmove = j;
                                        nSelPlane = nNumPlane[j];
                                        if (PlaneCoords[nSelPlane, 1] == PlaneCoords[nSelPlane, 0])
                                            PlaneAng = Math.PI;
                                        else
                                            PlaneAng = Math.Atan((PlaneCoords[nSelPlane, 3] - PlaneCoords[nSelPlane, 2]) /
                                                                 (PlaneCoords[nSelPlane, 1] - PlaneCoords[nSelPlane, 0])) +
                                                       Math.PI / 2;
                                        break;
                                    }
                                }
                            }
                        }
                        // Returning here means only the first plane within the tolerance is
                        // considered.
                        return;
                    }
                }
            }
            // The click was not near any drawn plane. A right click offers the planes menu, but
            // not when four planes already exist.
            if (e.Button == MouseButtons.Right)
            {
                if (nPlanes == 4)
                    return;

                contMenuPlanes.Show(panelRoom, e.Location);
            }
            else
            if (e.Button == MouseButtons.Left)
            {
                // Level at the clicked point, computed only when no boxes are shown. fXs[1] and
                // fXs[2] are the offsets from X0 and Y0 in metres (feet divided by m2Ft), with X
                // negated.
                if (!bBoxes1 && !bBoxes2 && !bBoxes3)
                {
                    fXs[0] = 0;
                    fXs[1] = -(mX0 - X0) / (nUnits == 1 ? m2Ft : 1);    //Lx
                    fXs[2] = (mY0 - Y0) / (nUnits == 1 ? m2Ft : 1);     //Ly

                    // The offsets are passed to SetSeatPosition, GetCompFR1 computes levels at
                    // frequency index iFr0, and the LonS result is shown with the clicked
                    // coordinates.
                    SetSeatPosition(fXs);
                    float L0, LonS, LoffS;
                    GetCompFR1(1, iFr0, out LonS, out LoffS, out L0);

                    lblPosSPL.Text = mX0.ToString(Form01) + Sep + " " + mY0.ToString(Form01) + ": "
                                   + LonS.ToString(Form01) + " dB";                    
                }
                // bShowP is set on every left click away from the planes, even when boxes are
                // shown and no level was computed.
                bShowP = true;
            }
        }
    }
}
