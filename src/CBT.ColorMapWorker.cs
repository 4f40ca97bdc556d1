/*
 * Drives the color-map mode of the CBT form: it swaps the frequency checkboxes for single-choice
 * radio buttons, runs the SPL calculation on a BackgroundWorker and draws the result in GLwin.
 * ColMapCalc copies the speaker and plane positions and starts the worker. DoWork runs the
 * isolines, the mesh and then Calculate in that order, checking for cancellation between stages.
 * Calculate reaches GraphPlane, which widens the grid bounds, fills SPL through SPL_DllRD and
 * turns it into Rp, Gp and Bp colors in CalcPlane, or, on a one-shot scaled run, fills SPL2 and
 * Rp2, Gp2, Bp2 instead. The completed handler restarts, recolors or shows the map depending on
 * restartWorker, bReColor and nCalcNum, while CalcFR separately computes frequency responses for
 * up to six flagged points.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace GARVITIA
{
    public partial class CBT : System.Windows.Forms.Form
    {
		// Radio button click event
		private void rbColMap_CheckedChanged(object sender, System.EventArgs e)
		{
			// While bRecalc is false, this handler returns at once; the code below clears it
			// around its own change to rbFreq1 so that programmatic change is not treated as a
			// user action.
			if (!bRecalc)
				return;
			DataChanged();
			if (rbColMap.Checked)
			{
				// Each radio button is moved onto its checkbox's spot, so the single-choice
				// selectors appear exactly where the multi-choice checkboxes and their panels are
				// hidden.
				rbFreq1.Location = new Point(chbFreq1.Location.X, chbFreq1.Location.Y);
				rbFreq2.Location = new Point(chbFreq2.Location.X, chbFreq2.Location.Y);
				rbFreq3.Location = new Point(chbFreq3.Location.X, chbFreq3.Location.Y);
				rbFreq4.Location = new Point(chbFreq4.Location.X, chbFreq4.Location.Y);
				chbFreq1.Enabled = false;
				chbFreq2.Enabled = false;
				chbFreq3.Enabled = false;
				chbFreq4.Enabled = false;
				chbFreq1.Visible = false;
				chbFreq2.Visible = false;
				chbFreq3.Visible = false;
				chbFreq4.Visible = false;
				panelFrq1.Visible = false;
				panelFrq2.Visible = false;
				panelFrq3.Visible = false;
				panelFrq4.Visible = false;
				// Do not do anything
				bRecalc = false;
				// Guarantees that one frequency is chosen, defaulting to the first; ColMapCalc
				// reads iFr0 only from a checked radio button.
				if (!rbFreq1.Checked && !rbFreq2.Checked && !rbFreq3.Checked && !rbFreq4.Checked)
					rbFreq1.Checked = true;
				bRecalc = true;
				rbFreq1.Enabled = true;
				rbFreq2.Enabled = true;
				rbFreq3.Enabled = true;
				rbFreq4.Enabled = true;
				rbFreq1.Visible = true;
				rbFreq2.Visible = true;
				rbFreq3.Visible = true;
				rbFreq4.Visible = true;
				// Smooth slider disable
				lblSPLzoom.Enabled = false;
				hsbZoom.Enabled = false;
				// Recalculate smooth array for later color map drawing if needed:
				if (nSmMap != nSm)
				{
					// Smoothing is redone only when the smoothing count differs from the one used
					// for the last map, and only for those of the three isoline sets whose
					// bCalcIsoGL flag is set; storing nSm in nSmMap skips this work next time.
					for (int i = 0; i < 3; i++)
					{
						if (bCalcIsoGL[i])
							SmoothISO(R2, R2sm, R2smMax, i);
					}
					nSmMap = nSm;
				}
				
				// The relative option is usable only in color-map mode and is disabled again in
				// the other branch.
				chbRel.Enabled = true;
			}
			else
			{
				rbFreq1.Enabled = false;
				rbFreq2.Enabled = false;
				rbFreq3.Enabled = false;
				rbFreq4.Enabled = false;
				rbFreq1.Visible = false;
				rbFreq2.Visible = false;
				rbFreq3.Visible = false;
				rbFreq4.Visible = false;
				chbFreq1.Enabled = true;
				chbFreq2.Enabled = true;
				chbFreq3.Enabled = true;
				chbFreq4.Enabled = true;
				chbFreq1.Visible = true;
				chbFreq2.Visible = true;
				chbFreq3.Visible = true;
				chbFreq4.Visible = true;
				panelFrq1.Visible = true;
				panelFrq2.Visible = true;
				panelFrq3.Visible = true;
				panelFrq4.Visible = true;
				chbRel.Enabled = false;
			}
			// Both branches end here: in map mode this starts a calculation; otherwise ColMapCalc
			// cancels a running worker and brings back panelRoom.
			ColMapCalc(true);
		}
		// Calculate Color Map 
		private void ColMapCalc(bool bInit)
		{
			if (rbColMap.Checked)
			{
				// A zero room width, height or grid interval makes CalcAutoSize run and panelText
				// refresh before RW and RH are copied into Xlen and Zlen.
				if (RW == 0 || RH == 0 || Xint == 0 || Yint == 0)
				{
					CalcAutoSize();
					panelText.Refresh();
				}
				// Maximum room sizes
				Xlen = RW;
				Zlen = RH;
				// Frequency special choice
				if (rbFreq1.Checked)
					iFr0 = cbFreq1.SelectedIndex;
				else if (rbFreq2.Checked)
					iFr0 = cbFreq2.SelectedIndex;
				else if (rbFreq3.Checked)
					iFr0 = cbFreq3.SelectedIndex;
				else if (rbFreq4.Checked)
					iFr0 = cbFreq4.SelectedIndex;
				else
				{
					// With no frequency selected, the first one is checked and the method returns
					// without starting the worker, leaving iFr0 unchanged.
					rbFreq1.Checked = true;
					return;
				}
				// Calculate all
				bReColor = false;
				// Save initial data
				Sp1X0 = Sp1X; Sp1Y0 = Sp1Y;
				// Speaker positions and the 4 x 4 plane coordinates are copied element by element
				// into the *0 fields before StartCalc, so they hold the inputs of the run being
				// started.
				Sp2X0 = Sp2X; Sp2Y0 = Sp2Y;
				Sp3X0 = Sp3X; Sp3Y0 = Sp3Y;
				for (int i = 0; i < 4; i++)
					for (int n = 0; n < 4; n++)
						PlaneCoords0[i, n] = PlaneCoords[i, n];
				// Run Backgroundworker
				StartCalc(bInit);
			}
			else
			{
				if (bgWorker.IsBusy)
				{
					// Clearing restartWorker keeps RunWorkerCompleted from launching a new run
					// after this cancel, and nCalcNum 0 matches none of its drawing branches.
					restartWorker = false;
					bgWorker.CancelAsync();
					nCalcNum = 0;
					ScaleD = 1.0f;
				}
				GLwin.Visible = false;
				panelRoom.Visible = true;
			}
		}
		// Checkbox check event
		private void cbRays_CheckedChanged(object sender, System.EventArgs e)
		{
			// Redraws whichever view is showing, GLwin in color-map mode and panelRoom otherwise.
			if (rbColMap.Checked)
				GLwin.Refresh();
			else
				panelRoom.Refresh();
		}
		// BackgroundWorker DoWork event
		private void bgWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) 
		{
			if (bgWorker.CancellationPending) 
			{
				// Cancellation is checked before each stage, and every early exit sets e.Cancel so
				// RunWorkerCompleted sees e.Cancelled.
				e.Cancel = true;
				return;
			}
			// Calculate isolines
			if (nBoxNum == 1 && nCalcNum >= 2)
			{
				// Calculate maximum angle
				nAng = CalcBoxAngs();
				// Isolines are computed only with a single box and nCalcNum of 2 or more. R2 and
				// R2sm hold nAng rows of 3 values and are reallocated only when too small: with
				// room for nAng 100 (300 values), a later nAng of 80 (240) keeps the larger
				// arrays.
				if (R2 == null || R2sm == null)
				{
					R2 = new float[nAng, 3];
					R2sm = new float[nAng, 3];
				}
				// allocate memory if need
				else if (R2.Length < nAng * 3)
				{
					R2 = new float[nAng, 3];
					R2sm = new float[nAng, 3];
				}
				// Make 3 isoline calculations
				for (int i = 0; i < 3; i++)
				{
					if (bgWorker.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					// A false result from CalcCoverGL for any of the three isoline sets ends the
					// work as cancelled.
					if (!CalcCoverGL(i))
					{
						e.Cancel = true;
						return;
					}
				}
				// With nCalcNum 3 the run stops after the isolines, skipping the mesh and the 2D
				// level calculation.
				if (nCalcNum == 3)
					return;
			}
			if (bgWorker.CancellationPending) 
			{
				e.Cancel = true;
				return;
			}
			// Calculate 2D mesh
			if (!CalcMesh())
			{
				e.Cancel = true;
				return;
			}
			if (bgWorker.CancellationPending)
			{
				e.Cancel = true;
				return;
			}
			// BGW 2D calculation
			if (!Calculate((CBT.BGWargs)e.Argument))
			{
				// Calculate gets e.Argument cast to BGWargs; a false result, as when GraphPlane
				// notices a pending cancel, marks the run cancelled.
				e.Cancel = true;
				return;
			}
		}
		// BackgroundWorker ProgressChanged event
		private void bgWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e) 
		{
			// Draw isolines
			if (e.ProgressPercentage == -1)
			{
				// Negative progress values are signals to draw the isolines, not percentages;
				// the others go to the progress bar.
				bIsoDraw = true;
				GLwin.Refresh();
			}
			// Draw isolines
			else if (e.ProgressPercentage == -2)
			{
				bIsoDraw = true;
				GLwin.Refresh();
			}
			// Draw isolines
			else if (e.ProgressPercentage == -3)
			{
				bIsoDraw = true;
				GLwin.Refresh();
			}
			// Draw additional isolines
			else if (e.ProgressPercentage == -4)
			{
				// The -4 signal redraws only while nCalcNum is 2; values 0 to 100 from SPL_DllRD
				// and SPL_DllRD2 set the progress bar instead.
				if (nCalcNum == 2)
				{
					bIsoDraw = true;
					GLwin.Refresh();
				}
			}
			else pbProgress.Value = e.ProgressPercentage;
		}
		// BackgroundWorker RunWorkerCompleted event
		private void bgWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null) 
			{
				// On an error the handler only shows the message and returns, so no restart,
				// recolor or drawing follows.
				MessageBox.Show("BGW ERROR: " + e.Error.Message);
				return;
			}
			// A restart asked for while the work ran starts it again with the current scale instead
			// of drawing that run's result, also when the run ended before the cancel reached it.
			// A run started afresh clears the request.
			if (restartWorker)
			{
				restartWorker = false;
				Prm.Scale = ScaleD;
				bgWorker.RunWorkerAsync(Prm);
				return;
			}
			// A recolor run only changed the color arrays, so a redraw is enough, and the flag is
			// cleared for the next run.
			if (bReColor)
			{
				GLwin.Refresh();
				bReColor = false;
				return;
			}
			// The first finished run in map mode sizes GLwin to the plane and puts it in place of
			// panelRoom.
			if (!GLwin.Visible && rbColMap.Checked)
			{
				GLwin.Width = nPlaneWidth;
				GLwin.Height = nPlaneHeight;
				panelRoom.Visible = false;
				GLwin.Visible = true;
			}

			// With nCalcNum 1 an uncancelled run computes draw coordinates, redraws and then
			// computes the SPL levels, in that order.
			if (nCalcNum == 1)
			{
				if (!e.Cancelled)
				{
					// Calculate coordinates
					CalcDrawCoords();
					// Refresh work window
					GLwin.Refresh();
					// SPL levels calculations
					CalcLevelsDLL();
				}
				if (!GLwin.Visible && rbColMap.Checked)
				{
					GLwin.Width = nPlaneWidth;
					GLwin.Height = nPlaneHeight;
					GLwin.Location = panelRoom.Location;
					panelRoom.Visible = false;
					GLwin.Visible = true;
				}
			}
			else if (nCalcNum == 2)
			{
				if (!e.Cancelled)
					GLwin.Refresh();
			}
			else if (nCalcNum == 3)
			{
				// It's all done
				if (!e.Cancelled)
					GLwin.Refresh();
			}
		}

		// Calculate Frequencies (with calculation flag enabled only)
		private void CalcFR()
		{
			int i, n;
			// bDoit becomes true if any of the six bFR flags is set; with none set, only panFRtxt
			// is refreshed.
			bool bDoit = false;
			
			for (i = 0; i < 6; i++)
				if (bFR[i]) bDoit = true;
			float P = 0;
			if (bDoit)
			{
				DLLInit(true);
				SetRoom();
				// All three offset vectors start at zero; fX1 stays zero, and fX2 and fX3 get the
				// X and Y offsets of the other boxes divided by m2Ft, with X negated. For example,
				// Sp2X 5 and mXb 3 give fX2[1] = -2 / m2Ft.
				fX1[0] = 0;
				fX1[1] = 0;
				fX1[2] = 0;
				fX2[0] = 0;
				fX2[1] = 0;
				fX2[2] = 0;
				fX3[0] = 0;
				fX3[1] = 0;
				fX3[2] = 0;
				CalcCoords();
				if (nBoxNum == 2)
				{
					if (chbSp1.Checked)
					{
						if (chbSp2.Checked)
						{
							if (bBoxes1)
							{
								fX2[1] = -(Sp2X - mXb) / m2Ft;
								fX2[2] = (Sp2Y - mYb) / m2Ft;
							}
							else if (bBoxes2)
							{
								fX2[1] = -(mXb - Sp1X) / m2Ft;
								fX2[2] = (mYb - Sp1Y) / m2Ft;
							}
						}
						else if (chbSp3.Checked)
						{
							if (bBoxes1)
							{
								fX2[1] = -(Sp3X - mXb) / m2Ft;
								fX2[2] = (Sp3Y - mYb) / m2Ft;
							}
							else if (bBoxes3)
							{
								fX2[1] = -(mXb - Sp1X) / m2Ft;
								fX2[2] = (mYb - Sp1Y) / m2Ft;
							}
						}
					}
					else if (chbSp2.Checked)
					{
						// Sp0X and Sp0Y are set only in this branch, where speaker 1 is unchecked
						// and speaker 2 is checked.
						Sp0X = Sp2X;
						Sp0Y = Sp2Y;
						if (bBoxes2)
						{
							fX2[1] = -(Sp3X - mXb) / m2Ft;
							fX2[2] = (Sp3Y - mYb) / m2Ft;
						}
						else if (bBoxes3)
						{
							fX2[1] = -(mXb - Sp2X) / m2Ft;
							fX2[2] = (mYb - Sp2Y) / m2Ft;
						}
					}
				}
				else if (nBoxNum == 3)
				{
					if (bBoxes1)
					{
						fX2[1] = -(Sp2X - mXb) / m2Ft;
						fX2[2] = (Sp2Y - mYb) / m2Ft;
						fX3[1] = -(Sp3X - mXb) / m2Ft;
						fX3[2] = (Sp3Y - mYb) / m2Ft;
					}
					else if (bBoxes2)
					{
						fX2[1] = -(mXb - Sp1X) / m2Ft;
						fX2[2] = (mYb - Sp1Y) / m2Ft;
					}
					else if (bBoxes3)
					{
						fX3[1] = -(mXb - Sp1X) / m2Ft;
						fX3[2] = (mYb - Sp1Y) / m2Ft;
					}
				}
				SetSpPositions3(fX1, fX2, fX3);
				// The reference point X0, Y0 is the first checked speaker of 1 and 2, else speaker
				// 3, taken as mXb, mYb when that speaker's bBoxes flag is set and as its own
				// position otherwise.
				if (chbSp1.Checked)
				{
					if (bBoxes1)
					{
						X0 = mXb;
						Y0 = mYb;
					}
					else
					{
						X0 = Sp1X;
						Y0 = Sp1Y;
					}
				}
				else if (chbSp2.Checked)
				{
					if (bBoxes2)
					{
						X0 = mXb;
						Y0 = mYb;
					}
					else
					{
						X0 = Sp2X;
						Y0 = Sp2Y;
					}
				}
				else
				{
					if (bBoxes3)
					{
						X0 = mXb;
						Y0 = mYb;
					}
					else
					{
						X0 = Sp3X;
						Y0 = Sp3Y;
					}
				}
				// For each flagged point the 21 level and phase bands are cleared, the seat is
				// placed relative to X0, Y0 after adding the X and Z coordinates of its plane, and
				// GetCompFR's levels are copied into row i of LevFR.
				SetFreqs(0);
				for (i = 0; i < 6; i++)
				{
					if (bFR[i])
					{
						bDoit = true;
						// Set SPL to zero
						for (n = 0; n < 21; n++)
						{
							Lev[n] = 0;
							Pha[n] = 0;
						}
						if (nUnits == 1)
						{
							Xs[1] = -(mXw[i] + PlaneCoords[nNumPlane[i], 0] - X0) / m2Ft;
							Xs[2] = (mYw[i] + PlaneCoords[nNumPlane[i], 2] - Y0) / m2Ft;
						}
						else
						{
							Xs[1] = -(mXw[i] + PlaneCoords[nNumPlane[i], 0] - X0) / m2Ft;
							Xs[2] = (mYw[i] + PlaneCoords[nNumPlane[i], 2] - Y0) / m2Ft;
						}
						SetSeatPosition(Xs);
						GetCompFR(1, Lev, Pha, out P);
						for (n = 0; n < 21; n++)
							LevFR[i, n] = Lev[n];
						CalcSPLflat(i);
					}
				}
				// Calculate Maximum SPL and reduce it to 40 dB
				PminFR = PmaxFR - 40;
			}
			// Runs whether or not any response was computed.
			this.panFRtxt.Refresh();
		}
		// Calculations
		private bool Calculate(CBT.BGWargs CalPrm)
		{
			// Unlike CalcFR, all three offset vectors stay zero when passed to SetSpPositions3,
			// after the speaker data, room and coordinates are set.
			SetSpData(SpData.IPValue);
			SetRoom();
			fX1[0] = 0;
			fX1[1] = 0;
			fX1[2] = 0;
			fX2[0] = 0;
			fX2[1] = 0;
			fX2[2] = 0;
			fX3[0] = 0;
			fX3[1] = 0;
			fX3[2] = 0;
			CalcCoords();
			SetSpPositions3(fX1, fX2, fX3);
			// Calculate SPL
			if (!GraphPlane(Pha, CalPrm))
				return false;
			return true;
		}
  
		// Auxilary procedures
		// Draw plane
		private bool GraphPlane(float[] Pha, CBT.BGWargs CalPrm)
		{
			float Dx, Dz;
			// Dx and Dz are the plane start relative to the speaker's position above the grid
			// minimum; outside unit mode 1, Sp0X and Sp0Y are first divided by m2Ft.
			if (nUnits == 1)
			{
				Dx = DistX - (Sp0X - XGrmin);
				Dz = DistZ - (Sp0Y - YGrmin);
			}
			else
			{
				Dx = DistX - ((Sp0X / m2Ft) - XGrmin);
				Dz = DistZ - ((Sp0Y / m2Ft) - YGrmin);
			}
			float xMax = Dx + Xlen;
			float yMax = Dz + Zlen;
			// The casts truncate: with Dx 1.0, Step0X 0.25 and Xlen 4, nX1 = 4, xMax = 5 and nX2 =
			// 21.
			int nX1 = (int)(Dx / Step0X);
			int nZ1 = (int)(Dz / Step0Z);
			int nX2 = (int)(xMax / Step0X) + 1;
			int nZ2 = (int)(yMax / Step0Z) + 1;
			int nX1t, nZ1t;
			float[] Lev = new float[21];
			// Draw interpolated values
			if (CalPrm.Scale > 2 && bRestart2)
			{
				// A one-shot pass: when Scale exceeds 2 and bRestart2 is set, the flag is cleared
				// and the double-resolution grid is filled (unless only recoloring) and colored,
				// leaving the bounds and SPL untouched.
				bRestart2 = false;
				if (!bReColor)
				{
					SPL_DllRD2(Lev, Pha);
				}
				CalcPlane2();
				return true;
			}

			// Recalculate boundaries
			nX1t = (nX1 / 4) * 4;
			// The lower bound is rounded down to a multiple of 4 and can only move lower; -1 means
			// unset. nX1 = 6 gives 4.
			if (nXb1 == -1 || nXb1 > nX1t)
				nXb1 = nX1t;

			// The upper bound is rounded up to a multiple of 4 and can only grow: nX2 = 21 gives
			// 24, nX2 = 20 stays 20. So across runs the bounds cover every area calculated so far.
			int nTemp = (nX2 / 4) * 4;
			if (nTemp == nX2)
				nX1t = nX2;
			else
				nX1t = nTemp + 4;
			if (nXb2 < nX1t)
				nXb2 = nX1t;
			// npXrm is the bound width used by SPL_DllRD and SPL_DllRD2 to turn the column index
			// into a percentage.
			npXrm = nXb2 - nXb1;

			nZ1t = (nZ1 / 4) * 4;
			if (nZb1 == -1 || nZb1 > nZ1t)
				nZb1 = nZ1t;

			nTemp = (nZ2 / 4) * 4;
			if (nTemp == nZ2)
				nZ1t = nZ2;
			else
				nZ1t = nTemp + 4;
			if (nZb2 < nZ1t) 
				nZb2 = nZ1t;
			npZrm = nZb2 - nZb1;

			// Calculate points
			if (!bReColor)
			{
				// In a recolor run SPL keeps its previous values and only the colors are rebuilt
				// by CalcPlane.
				if (!SPL_DllRD(Pha, nXb1, nXb2, nZb1, nZb2))
					return false;
			}
			// Recalculate polygons
			StepA = Step0X;
			// CalcPlane reads nStep as the neighbour offset, so it is 1 here, the full grid
			// resolution.
			nStep = 1;
			CalcPlane();
			// CalcPlane returns silently on cancellation, so the flag is checked again to report
			// failure before the bounds are saved.
			if (bgWorker.CancellationPending)
				return false;
			// Save calculated values
			nXb1t = nXb1; nXb2t = nXb2;
			// The bounds just used are copied into the *t fields, and bRedraw is raised.
			nZb1t = nZb1; nZb2t = nZb2;
			bRedraw = true;
			return true;
		}
		// Calculate plane points
		private void CalcPlane()
		{
			// Exit if cancelled
			if (bgWorker.CancellationPending)
				return;
			// Recalculate polygons
			int nXk, nZk;
			// In point mode the range is extended by one, so the point one past nXb2 and nZb2 is
			// also colored.
			nXk = nXb2;
			nZk = nZb2;
			if (!bPatches)
			{
				nXk += 1;
				nZk += 1;
			}
			// Linear interpolation
			if (bPatches)
			{
				for (int i = nXb1; i <= nXk; i++)
				{
					for (int n = nZb1; n <= nZk; n++)
					{
						// A negative lower bound, such as the unset value -1, stops the coloring
						// before any array is indexed with it.
						if (nXb1 < 0 || nZb1 < 0)
							return;
						// Exit if cancelled
						if (bgWorker.CancellationPending)
							return;
						// Interpolate grayscale
						float Dg1 = SPL[i, n, iFr0];
						float Dg2 = SPL[i + nStep, n, iFr0];
						float Dg3 = SPL[i + nStep, n + nStep, iFr0];
						float Dg4 = SPL[i, n + nStep, iFr0];
						// Patch mode colors each cell with the mean of its four corners: 60, 62,
						// 64 and 66 give 63 for GetFillColor3.
						float DColor = (Dg1 + Dg2 + Dg3 + Dg4)/4;
						float Rr, Gr, Br;
						GetFillColor3(DColor, out Rr, out Gr, out Br);
						Rp[i, n] = Rr;
						Bp[i, n] = Br;
						Gp[i, n] = Gr; 
					}
				}
			}
			// Point by point calculation
			else
			{
				for (int i = nXb1; i <= nXk; i++)
				{
					for (int n = nZb1; n <= nZk; n++)
					{
						if (nXb1 < 0 || nZb1 < 0)
							return;
						// Exit if cancelled
						if (bgWorker.CancellationPending)
							return;
						float DColor = SPL[i, n, iFr0];
						float Rr, Gr, Br;
						GetFillColor3(DColor, out Rr, out Gr, out Br);
						Rp[i, n] = Rr;
						Bp[i, n] = Br;
						Gp[i, n] = Gr;
					}
				}
			}
		}
		// Calculate plane points for double step
		private void CalcPlane2()
		{
			// Recalculate polygons
			int nXk, nZk;
			int nXkk, nZkk;
			// Index 2*i in the double-resolution arrays matches index i in SPL, as SPL_DllRD2
			// fills them, so the bounds are doubled and neighbours are one index apart; this loop
			// has no cancellation checks.
			nXkk = 2 * nXb1;
			nZkk = 2 * nZb1;
			nXk = 2 * nXb2;
			nZk = 2 * nZb2;
			if (!bPatches)
			{
				nXk += 1;
				nZk += 1;
			}
			// Linear interpolation
			if (bPatches)
			{
				for (int i = nXkk; i <= nXk; i++)
				{
					for (int n = nZkk; n <= nZk; n++)
					{
						// Interpolate grayscale
						float Dg1 = SPL2[i, n, iFr0];
						float Dg2 = SPL2[i + 1, n, iFr0];
						float Dg3 = SPL2[i + 1, n + 1, iFr0];
						float Dg4 = SPL2[i, n + 1, iFr0];
						float DColor = (Dg1 + Dg2 + Dg3 + Dg4) / 4;
						float Rr, Gr, Br;
						GetFillColor3(DColor, out Rr, out Gr, out Br);
						Rp2[i, n] = Rr;
						Bp2[i, n] = Br;
						Gp2[i, n] = Gr;
					}
				}
			}
			// Point by point calculation
			else
			{
				for (int i = nXkk; i <= nXk; i++)
				{
					for (int n = nZkk; n <= nZk; n++)
					{
						float DColor = SPL2[i, n, iFr0];
						float Rr, Gr, Br;
						GetFillColor3(DColor, out Rr, out Gr, out Br);
						Rp2[i, n] = Rr;
						Bp2[i, n] = Br;
						Gp2[i, n] = Gr;
					}
				}
			}
		}

		// Fill RoomDLL coordinates, used nXb1, nXb2, nZb1, nZb2 indexes
		private bool SPL_DllRD(float[] Pha, int nXl1, int nXl2, int nZl1, int nZl2)
		{
			// Exit if requested by background worker
			if (bgWorker.CancellationPending)
				return false;
			// Only elements 1 and 2 of the position vectors are set per point below, so element 0
			// stays zero for every call.
			fXs[0] = 0;
			fXs1[0] = 0;
			fXs2[0] = 0;
			fXs3[0] = 0;
			fXs4[0] = 0;
			int i, ind, nD;
			int nPr = 0;
			SetFreqs(iFr0);
			int A, B, C, D;
			int nStep4;
			bool bStart = true;
			// Each outer step handles four columns A, B, C and D spaced nStep apart, so a step at
			// ind writes columns ind to ind + 3*nStep, and the last one reaches past nXl2.
			nStep4 = nStep * 4;
			int nW = Mesh.GetLength(0);
			int nH = Mesh.GetLength(1);
			for (ind = nXl1; ind <= nXl2; ind += nStep4)
			{
				if (ind == nXl2)
					ind = nXl2;
				if (npXrm > 0)
				{
					// Progress is reported only when the percentage enters a new 5% bucket: with
					// npXrm 40 and ind 12 past nXl1, nD = 30 and 30/5 = 6 exceeds nPr, so 30 is
					// sent and nPr becomes 6.
					nD = (((ind - nXl1) * 100) / npXrm);
					if (nD / 5 > nPr)
					{
						bgWorker.ReportProgress(nD);
						nPr = nD / 5;
					}
				}
				for (nD = nZl1; nD <= nZl2; nD += nStep)
				{
					// Exit if cancelled
					if (bgWorker.CancellationPending)
						return false;
					// Position coordinates
					if (nUnits == 1)
					{
						// In unit mode 1 the mesh coordinates are divided by m2Ft; in both modes X
						// is negated before the four seats go to Set4SeatPosition.
						A = ind;
						fXs1[1] = - Mesh[A, nD, 0] / m2Ft;
						fXs1[2] = Mesh[A, nD, 1] / m2Ft;

						B = A + nStep;
						fXs2[1] = - Mesh[B, nD, 0] / m2Ft;
						fXs2[2] = Mesh[B, nD, 1] / m2Ft;

						C = B + nStep;
						fXs3[1] = - Mesh[C, nD, 0] / m2Ft;
						fXs3[2] = Mesh[C, nD, 1] / m2Ft;

						D = C + nStep;
						fXs4[1] = - Mesh[D, nD, 0] / m2Ft;
						fXs4[2] = Mesh[D, nD, 1] / m2Ft;
					}
					else
					{
						A = ind;
						fXs1[1] = - Mesh[A, nD, 0];
						fXs1[2] = Mesh[A, nD, 1];

						B = A + nStep;
						fXs2[1] = - Mesh[B, nD, 0];
						fXs2[2] = Mesh[B, nD, 1];

						C = B + nStep;
						fXs3[1] = - Mesh[C, nD, 0];
						fXs3[2] = Mesh[C, nD, 1];

						D = C + nStep;
						fXs4[1] = - Mesh[D, nD, 0];
						fXs4[2] = Mesh[D, nD, 1];
					}
					// Calculate SPL
					Set4SeatPosition(fXs1, fXs2, fXs3, fXs4);
					Lev4[0] = 0;
					Lev4[1] = 0;
					Lev4[2] = 0;
					Lev4[3] = 0;
					for (i = 0; i < 21; i++)
						Pha[i] = 0;
					ArrTime[0] = 0;
					ArrTime[1] = 0;
					ArrTime[2] = 0;
					ArrTime[3] = 0;
                    // Generate tables for time calculation on first iteration
                    if (ind == nXb1 && nD == nZb1)
                        GetCompFR4(1, iFr0, Lev4, Pha, ArrTime, 1);
                    else
						GetCompFR4(1, iFr0, Lev4, Pha, ArrTime, 0);
                    // GetCompFR4 returned one level per seat in Lev4, stored here for the selected
                    // frequency only.
                    SPL[A, nD, iFr0] = Lev4[0];
                    SPL[B, nD, iFr0] = Lev4[1];
                    SPL[C, nD, iFr0] = Lev4[2];
                    SPL[D, nD, iFr0] = Lev4[3];
					// Minimum and maximum are tracked only when nStep exceeds 1, seeded from the
					// first level by bStart.
					if (bAutoScSPL || Pmax == 0)
					{
						if (nStep > 1)
						{
							if (bStart)
							{
								Pmax = Lev4[0];
								Pmin = Lev4[0];
								bStart = false;
							}
							if (Pmax < Lev4[0])
								Pmax = Lev4[0];
							if (Pmin > Lev4[0])
								Pmin = Lev4[0];
							if (Pmax < Lev4[1])
								Pmax = Lev4[1];
							if (Pmin > Lev4[1])
								Pmin = Lev4[1];
							if (Pmax < Lev4[2])
								Pmax = Lev4[2];
							if (Pmin > Lev4[2])
								Pmin = Lev4[2];
							if (Pmax < Lev4[3])
								Pmax = Lev4[3];
							if (Pmin > Lev4[3])
								Pmin = Lev4[3];
						}
					}
					if (nStep > 1)
					{
						float Pd, Pd1, Pd2;
						// With nStep above 1, the gaps between A, B, C and D are filled by equal
						// increments: SPL[A] = 60 and SPL[B] = 64 with nStep 2 give Pd = 2 and
						// SPL[A+1] = 62.
						Pd = (SPL[B, nD, iFr0] - SPL[A, nD, iFr0]) / nStep;
						Pd1 = (SPL[C, nD, iFr0] - SPL[B, nD, iFr0]) / nStep;
						Pd2 = (SPL[D, nD, iFr0] - SPL[C, nD, iFr0]) / nStep;
						int j, k;
						for (j = 1; j < nStep; j++)
						{
							SPL[A + j, nD, iFr0] = SPL[A + j - 1, nD, iFr0] + Pd;
							SPL[B + j, nD, iFr0] = SPL[B + j - 1, nD, iFr0] + Pd1;
							SPL[C + j, nD, iFr0] = SPL[C + j - 1, nD, iFr0] + Pd2;
						}
						if (ind > nXb1)
						{
							// After the first block, the gap between the previous block's last
							// column and A is filled in the same way.
							Pd = (SPL[A, nD, iFr0] - SPL[A - nStep, nD, iFr0]) / nStep;
							j = A - nStep;
							for (k = 1; k < nStep; k++)
							{
								SPL[j + k, nD, iFr0] = SPL[j + k - 1, nD, iFr0] + Pd;
							}
						}
						if (nD > nZb1)
						{
							// After the first row, each column from j up to D - 1 is filled
							// between rows nD - nStep and nD.
							j = A;
							if (ind > nXb1)
								j -= nStep;
							for (int y = j; y < D; y++)
							{
								Pd = (SPL[y, nD, iFr0] - SPL[y, nD - nStep, iFr0]) / nStep;
								for (k = 1; k < nStep; k++)
								{
									SPL[y, nD - nStep + k, iFr0] = SPL[y, nD - nStep + k - 1, iFr0] + Pd;
								}
							}
						}
					}
				}
			}
			// Sends 100 at the end, whatever the bucket logic sent before.
			bgWorker.ReportProgress(100);
			return true;
		}
		// Fill RoomDLL coordinates, used nXb1, nXb2, nZb1, nZb2 indexes
		// x2 times higher accuracy
		private bool SPL_DllRD2(float[] Lev, float[] Pha)
		{
			// Exit if requested by background worker
			if (bgWorker.CancellationPending)
				return false;
			fXs[0] = 0;
			int i, ind, nD;
			int nPr = 0;
			SetFreqs(iFr0);
			// Walks every index of the double-resolution grid; bCalc2 marks filled cells, so a
			// later pass skips them and only new area costs work.
			for (ind = nXb1 * 2; ind <= nXb2 * 2; ind ++)
			{
				if (npXrm > 0)
				{
					// Integer division maps the doubled index back: ind = 2*nXb1 + 5 gives 2
					// columns done.
					nD = (ind / 2 - nXb1) * 100 / npXrm;
					if (nD / 5 > nPr)
					{
						bgWorker.ReportProgress(nD);
						nPr = nD / 5;
					}
				}
				for (nD = nZb1*2; nD <= nZb2*2; nD ++)
				{
					// Exit if cancelled
					if (bgWorker.CancellationPending)
						return false;
					if (!bCalc2[ind, nD])
					{
						// Even-even cells coincide with SPL points and copy all 21 bands; the
						// others use Mesh2, without the m2Ft division, as the seat.
						if (ind % 2 == 0 && nD % 2 == 0)
						{
							for (i = 0; i < 21; i++)
								SPL2[ind, nD, i] = SPL[ind / 2, nD / 2, i];
							bCalc2[ind, nD] = true;
						}
						else
						{
							fXs[1] = -Mesh2[ind, nD, 0];
							fXs[2] = Mesh2[ind, nD, 1];
							SetSeatPosition(fXs);
							// Calculate SPL
							for (i = 0; i < 21; i++)
							{
								Lev[i] = 0;
								Pha[i] = 0;
							}
							float X1 = 0, Y1 = 0, Z1 = 0;
							GetCompFR1(1, iFr0, out X1, out Y1, out Z1);
							// GetCompFR1's first output goes into the selected band only; the
							// other 20 bands stay zero and are copied as zero into SPL2.
							Lev[iFr0] = X1;
							for (i = 0; i < 21; i++)
								SPL2[ind, nD, i] = Lev[i];
							bCalc2[ind, nD] = true;
						}
					}
				}
			}
			bgWorker.ReportProgress(100);
			return true;
		}

    }
}
