/*
 * Event handlers of a Windows Forms window that edit measurement planes, frequency choices,
 * speaker box settings and display options for three speaker groups. Most handlers follow one
 * path: read the changed control, update shared form state such as PlaneCoords, Box_model,
 * nBoxSel1 to nBoxSel3 or iFr0, clear the cached-result flags bIsoDataGood, bSPLDataGood or
 * bCalcIsoGL, and then start a new calculation with AcousticRestart, StartCalc or ColMapCalc.
 * ModelChange turns a box type plus its two toggle states into the Box_model index that the box
 * selection and toggle handlers store. Several handlers instead only set a flag and repaint a
 * panel synchronously.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

namespace GARVITIA
{
    public partial class CBT : Form
    {
		/// <summary>
		/// Removes the selected plane nSelPlane from the up to four planes in PlaneCoords and keeps
		/// the active planes packed at the start of the table. Frequency-response entries tied to
		/// the plane are switched off first, later rows then shift down one place, and the view
		/// that is showing is recomputed or repainted.
		/// </summary>
		private void deletePlaneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int i, j;
			int n = 0;

			// Every bFR slot that points at the deleted plane is turned off here, before the shift
			// below, so the renumbering inside the shift loop only ever touches entries of
			// surviving planes.
			for (i = 0; i < 6; i++)
			{
				if (bFR[i] && nNumPlane[i] == nSelPlane) // could there be more than one?
				{
					bFR[i] = false;
					chbMicArr[i].Checked = false;
					chbMicArr[i].Enabled = false;
					panFRtxt.Refresh();
				}
			}

			// Counts active planes in bDrawPL; the shift logic assumes the active ones occupy rows
			// 0 to n-1 without gaps.
			for (i = 0; i < 4; i++) 
				if (bDrawPL[i]) n++; // count up active planes
			// Example: with three active planes (n = 3) and nSelPlane = 0, rows 1 and 2 move to
			// rows 0 and 1, then row 2 is zeroed and bDrawPL[2] cleared. When nSelPlane is the
			// last active row (n-1), the else branch just clears it in place.
			if (nSelPlane < (n-1)) 
			{
				for (j = nSelPlane; j < (n-1); j++)
				{
					for (i = 0; i < 4; i++)
					{
						PlaneCoords[j, i] = PlaneCoords[j + 1, i];
						tbPlArr[j, i].Text = tbPlArr[j + 1, i].Text;
					}
					for (i = 0; i < 6; i++)
					{
						// An entry that referred to row j+1 now refers to row j, so its plane
						// index follows the moved coordinates.
						if (bFR[i] && nNumPlane[i] == j + 1) nNumPlane[i] = j;
					}
				}
				// After the shift the old last row duplicates the row above it, so it is zeroed,
				// its text boxes are reset to "0" and its draw flag is cleared.
				j = n - 1;
				for (i = 0; i < 4; i++)
				{
					PlaneCoords[j, i] = 0;
					tbPlArr[j, i].Text = "0";
				}
				bDrawPL[j] = false;
			}
			else
			{
				// Deleting the last active plane needs no shifting; the row is cleared in place.
				bDrawPL[nSelPlane] = false;
				for (i = 0; i < 4; i++)
				{
					PlaneCoords[nSelPlane, i] = 0;
					tbPlArr[nSelPlane, i].Text = "0";
				}
 			}
			// Only the view picked by the radio buttons is refreshed. The ISO and SPL views
			// discard all four cached data flags and restart the acoustic calculation, the colour
			// map restarts its worker with nCalcNum = 2, and otherwise the text panel is simply
			// repainted.
			if (rbISO.Checked) 
            {
                for(i=0;i<4;i++) bIsoDataGood[i] = false;
			    AcousticRestart();
            }
            else if (rbSPL1.Checked)
            {
                for (i = 0; i < 4; i++) bSPLDataGood[i] = false;
                AcousticRestart();
            }
            else if (rbColMap.Checked)
            {
                restartWorker = true;
                nCalcNum = 2;
                ColMapCalc(false);
            }
            else panelText.Refresh();
		}

        /// <summary>
        /// When this frequency radio becomes checked and its combo box holds an index other than
        /// iFr0, that index becomes the new iFr0, the three bCalcIsoGL flags are cleared and a
        /// calculation is started. The early return on uncheck matters because a radio group raises
        /// CheckedChanged on both the old and the new button.
        /// </summary>
        private void rbFreq1_CheckedChanged(object sender, EventArgs e)
        {
            int i;
            if (!bRecalc) return;
            if (!rbFreq1.Checked) return;
            // Picking the frequency already in use is a no-op, so no recalculation is started.
            if (iFr0 == cbFreq1.SelectedIndex) return;
            iFr0 = cbFreq1.SelectedIndex;
            for (i = 0; i < 3; i++) bCalcIsoGL[i] = false;
            StartCalc(true);
            DataChanged();
        }

        /// <summary>
        /// Same steps as rbFreq1_CheckedChanged, with cbFreq2 as the source of iFr0.
        /// </summary>
        private void rbFreq2_CheckedChanged(object sender, EventArgs e)
        {
            int i;
            if (!bRecalc) return;
            if (!rbFreq2.Checked) return;
            if (iFr0 == cbFreq2.SelectedIndex) return;
            for (i = 0; i < 3; i++) bCalcIsoGL[i] = false;
            iFr0 = cbFreq2.SelectedIndex;
            StartCalc(true);
            DataChanged();
        }

        /// <summary>
        /// Same steps as rbFreq1_CheckedChanged, with cbFreq3 as the source of iFr0.
        /// </summary>
        private void rbFreq3_CheckedChanged(object sender, EventArgs e)
        {
            int i;
            if (!bRecalc) return;
            if (!rbFreq3.Checked) return;
            if (iFr0 == cbFreq3.SelectedIndex) return;
            for (i = 0; i < 3; i++) bCalcIsoGL[i] = false;
            iFr0 = cbFreq3.SelectedIndex;
            StartCalc(true);
            DataChanged();
        }

        /// <summary>
        /// Same steps as rbFreq1_CheckedChanged, with cbFreq4 as the source of iFr0.
        /// </summary>
        private void rbFreq4_CheckedChanged(object sender, EventArgs e)
        {
            int i;
            if (!bRecalc) return;
            if (!rbFreq4.Checked) return;
            if (iFr0 == cbFreq4.SelectedIndex) return;
            for (i = 0; i < 3; i++) bCalcIsoGL[i] = false;
            if (iFr0 == cbFreq4.SelectedIndex) return;
            iFr0 = cbFreq4.SelectedIndex;
            StartCalc(true);
            DataChanged();
        }

		/// <summary>
		/// Clicking either picture box only sets bPass.
		/// </summary>
		private void pbLogo1a_Click(object sender, EventArgs e)
		{
			bPass = true;
		}

		private void pictureBox2_Click(object sender, EventArgs e)
		{
			bPass = true;
		}

		/// <summary>
		/// Sets bClipboard and repaints panelText with Refresh, which paints synchronously, so the
		/// paint path sees the flag before this handler returns.
		/// </summary>
		private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bClipboard = true;
			panelText.Refresh();
		}

        /// <summary>
        /// Writes PlaneCoords into the 4 by 4 grid of text boxes in the current display unit and
        /// resets the axis captions. When nUnits is not 1, each value is divided by m2Ft for
        /// display. This matches the box-selection handlers, which multiply typed Y values by m2Ft
        /// when nUnits is 2.
        /// </summary>
        private void SetCoords()
        {
            int i, j;
            float x;

            lblFrontX.Text = "Horiz.(X)";
            lblFrontY.Text = "Vert.(Y)";
            lblRearX.Text = "Horiz.(X)";
            lblRearY.Text = "Vert.(Y)";
            for (j = 0; j < 4; j++)
            {
                for (i = 0; i < 4; i++)
                {
                    // Zero is written as a plain "0" with no unit conversion.
                    if (PlaneCoords[j, i] == 0) tbPlArr[j, i].Text = "0";
                    else
                    {
                        if (nUnits == 1) x = PlaneCoords[j, i];
                        else x = PlaneCoords[j, i] / m2Ft; // it will get 0.49999997 errors
                        // A whole number such as 2 is shown as "2"; a fractional one such as 2.5
                        // is formatted with Form01.
                        if ((int)x == x) tbPlArr[j, i].Text = x.ToString();
                        else tbPlArr[j, i].Text = x.ToString(Form01);
                    }
                }
            }
        }

		/// <summary>
		/// Same pattern as the panelText copy: sets bClipboardFR and repaints panFR synchronously.
		/// </summary>
		private void copyToToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bClipboardFR = true;
			panFR.Refresh();
		}

		/// <summary>
		/// ShowDialog blocks until the about box closes. A form shown modally is not disposed when
		/// it closes, so it is disposed here.
		/// </summary>
		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var form = new AboutBox();
			form.ShowDialog();
			form.Dispose();
		}


		/// <summary>
		/// Shared CheckedChanged handler for the group 1 "M"/"S" toggles. The caption follows the
		/// check state. The model is recomputed only when speaker group 1 is on (chbSp1) and this
		/// toggle belongs to the box currently selected in that group.
		/// </summary>
		private void chbMS1_CheckedChanged(object sender, EventArgs e)
		{
			DataChanged();
			// Tag must hold a boxed int, the box index into chbMS_Arr1, chbBN_Arr1 and Box_type1;
			// any other Tag value makes the unboxing throw InvalidCastException.
			int n = (int)((CheckBox)sender).Tag;
			if (chbMS_Arr1[n].Checked)
			{
				chbMS_Arr1[n].Text = "S";
			}
			else
			{
				chbMS_Arr1[n].Text = "M";
			}
			if (chbSp1.Checked)
			{
				// nBoxSel1 is 1-based (the box radios set it to 1 to 4), hence n + 1. For example,
				// the toggle with Tag 2 acts only when nBoxSel1 is 3.
				if (nBoxSel1 == n + 1)
				{
					// Group index 0 selects Box_model[0]. Both toggles are passed because the
					// model index depends on the pair.
					ModelChange(0, Box_type1[n], chbMS_Arr1[n].Checked, chbBN_Arr1[n].Checked);
					panFRtxt.Refresh();
					AcousticRestart();
				}
			}
		}

		/// <summary>
		/// Group 2 version of chbMS1_CheckedChanged; it writes Box_model[1] when chbSp2 is on and n
		/// + 1 equals nBoxSel2.
		/// </summary>
		private void chbMS2_CheckedChanged(object sender, EventArgs e)
		{
			DataChanged();
			int n = (int)((CheckBox)sender).Tag;
			if (chbMS_Arr2[n].Checked)
			{
				chbMS_Arr2[n].Text = "S";
			}
			else
			{
				chbMS_Arr2[n].Text = "M";
			}
			if (chbSp2.Checked)
			{
				if (nBoxSel2 == n + 1)
				{
					ModelChange(1, Box_type2[n], chbMS_Arr2[n].Checked, chbBN_Arr2[n].Checked);
					panFRtxt.Refresh();
					AcousticRestart();
				}
			}
		}

		/// <summary>
		/// Group 3 version of chbMS1_CheckedChanged; it writes Box_model[2] and is gated by chbSp3
		/// and nBoxSel3.
		/// </summary>
		private void chbMS3_CheckedChanged(object sender, EventArgs e)
		{
			DataChanged();
			int n = (int)((CheckBox)sender).Tag;
			if (chbMS_Arr3[n].Checked)
			{
				chbMS_Arr3[n].Text = "S";
			}
			else
			{
				chbMS_Arr3[n].Text = "M";
			}
			if (chbSp3.Checked)
			{
				if (nBoxSel3 == n + 1)
				{
					ModelChange(2, Box_type3[n], chbMS_Arr3[n].Checked, chbBN_Arr3[n].Checked);

					panFRtxt.Refresh();
					AcousticRestart();
				}
			}
		}

		/// <summary>
		/// Same flow for the group 1 "B"/"N" toggles: checked shows "N" and unchecked shows "B".
		/// The selected box's model is recomputed from both toggles.
		/// </summary>
		private void chbBN1_CheckedChanged(object sender, EventArgs e)
		{
			DataChanged();
			int n = (int)((CheckBox)sender).Tag;
			if (chbBN_Arr1[n].Checked)
			{
				chbBN_Arr1[n].Text = "N";
			}
			else
			{
				chbBN_Arr1[n].Text = "B";
			}
			if (chbSp1.Checked)
			{
				if (nBoxSel1 == n + 1)
				{
					ModelChange(0, Box_type1[n], chbMS_Arr1[n].Checked, chbBN_Arr1[n].Checked);

					panFRtxt.Refresh();
					AcousticRestart();
				}
			}
		}


		/// <summary>
		/// Group 2 version of chbBN1_CheckedChanged, gated by chbSp2 and nBoxSel2.
		/// </summary>
		private void chbBN2_CheckedChanged(object sender, EventArgs e)
		{
			DataChanged();
			int n = (int)((CheckBox)sender).Tag;
			if (chbBN_Arr2[n].Checked)
			{
				chbBN_Arr2[n].Text = "N";
			}
			else
			{
				chbBN_Arr2[n].Text = "B";
			}
			if (chbSp2.Checked)
			{
				if (nBoxSel2 == n + 1)
				{
					ModelChange(1, Box_type2[n], chbMS_Arr2[n].Checked, chbBN_Arr2[n].Checked);
					panFRtxt.Refresh();
					AcousticRestart();
				}
			}
		}

		/// <summary>
		/// Group 3 version of chbBN1_CheckedChanged, gated by chbSp3 and nBoxSel3.
		/// </summary>
		private void chbBN3_CheckedChanged(object sender, EventArgs e)
		{
			DataChanged();
			int n = (int)((CheckBox)sender).Tag;
			if (chbBN_Arr3[n].Checked)
			{
				chbBN_Arr3[n].Text = "N";
			}
			else
			{
				chbBN_Arr3[n].Text = "B";
			}
			if (chbSp3.Checked)
			{
				if (nBoxSel3 == n + 1)
				{
					ModelChange(2, Box_type3[n], chbMS_Arr3[n].Checked, chbBN_Arr3[n].Checked);

					panFRtxt.Refresh();
					AcousticRestart();
				}
			}
		}

		/// <summary>
		/// Maps a box type and its two toggles to the model index stored in Box_model[nB]; callers
		/// here pass group 0, 1 or 2. Types that use both toggles follow base + 2 × MS + BN:
		/// CBT100LA gives 2 to 5, CBT70J 6 to 9, CBT70J_70JE 10 to 13 and CBT200LA_SYM 14 to 17.
		/// CBT50 and CBT200LA_PGC depend only on MS (0/1 and 18/19), CBT70JE always gives 20, and
		/// any other type leaves Box_model[nB] unchanged.
		/// </summary>
		private void ModelChange(int nB, BoxTypes BoxType, bool bMS, bool bBN)
		{
			if (BoxType == BoxTypes.CBT50)
			{
				if (bMS == false) Box_model[nB] = 0;
				else Box_model[nB] = 1;
			}
			else if (BoxType == BoxTypes.CBT100LA)
			{
				// Example: CBT100LA with MS checked and BN unchecked gives 2 + 2 × 1 + 0 = 4.
				if (bMS == false && bBN == false) Box_model[nB] = 2;
				else if (bMS == false && bBN == true) Box_model[nB] = 3;
				else if (bMS == true && bBN == false) Box_model[nB] = 4;
				else if (bMS == true && bBN == true) Box_model[nB] = 5;
			}
			else if (BoxType == BoxTypes.CBT70J)
			{
				// Example for CBT70J: MS unchecked and BN checked gives 6 + 0 + 1 = 7.
				if (bMS == false && bBN == false) Box_model[nB] = 6;
				else if (bMS == false && bBN == true) Box_model[nB] = 7;
				else if (bMS == true && bBN == false) Box_model[nB] = 8;
				else Box_model[nB] = 9;
			}
			else if (BoxType == BoxTypes.CBT70J_70JE)
			{
				if (bMS == false && bBN == false) Box_model[nB] = 10;
				else if (bMS == false && bBN == true) Box_model[nB] = 11;
				else if (bMS == true && bBN == false) Box_model[nB] = 12;
				else Box_model[nB] = 13;
			}
			else if (BoxType == BoxTypes.CBT200LA_SYM)
			{
				if (bMS == false && bBN == false) Box_model[nB] = 14;
				else if (bMS == false && bBN == true) Box_model[nB] = 15;
				else if (bMS == true && bBN == false) Box_model[nB] = 16;
				else Box_model[nB] = 17;
			}
			else if (BoxType == BoxTypes.CBT200LA_PGC)
			{
				// BN is ignored for this type, so its toggle state has no effect on the index.
				if (bMS == false) Box_model[nB] = 18;
				else Box_model[nB] = 19;
			}
			else if (BoxType == BoxTypes.CBT70JE)
			{
				Box_model[nB] = 20;
			}
		}

		/// <summary>
		/// Reacts to box 1 of group 1 being selected or deselected. Deselecting disables that row's
		/// controls and stops there. Selecting re-enables them, sets nBoxSel1 = 1, recomputes
		/// Box_model[0], points an open equaliser dialog at this box and, when group 1 is switched
		/// on, rebuilds the calculation.
		/// </summary>
		private void rbSp1_1_CheckedChanged(object sender, EventArgs e)
		{
			if (!bRecalc) return;
			// A radio group also raises CheckedChanged on the button that loses its check, so this
			// branch runs once per switch for the previously selected box.
			if (!rbSp1_1.Checked)
			{
				cbBox1_1.Enabled = false;
				chbMS1_1.Enabled = false;
				chbBN1_1.Enabled = false;
				cbTap1_1.Enabled = false;
				tbSA1_1.Enabled = false;
				vsbSA1d1_1.Enabled = false;
				tbSp1Y_1.Enabled = false;
				return;
			}
			cbBox1_1.Enabled = true;
			chbMS1_1.Enabled = true;
			cbTap1_1.Enabled = true;
			tbSA1_1.Enabled = true;
			vsbSA1d1_1.Enabled = true;
			tbSp1Y_1.Enabled = true;
			// The BN toggle does not apply to CBT50. The block below also turns both toggles off for
			// CBT70JE.
			if (Box_type1[0] == BoxTypes.CBT50) chbBN1_1.Enabled = false;
			else chbBN1_1.Enabled = true;
			if (Box_type1[0] == BoxTypes.CBT70JE) // no MS with 70JE
            {
                chbBN1_1.Enabled = false;
                chbMS1_1.Enabled = false;
            }
            else
            {
                chbMS1_1.Enabled = true;
            }

			// float.Parse throws FormatException if the Y text box does not hold a number in the
			// current culture's format. When nUnits is 2, the typed value is multiplied by m2Ft,
			// the factor SetCoords divides back out for display.
			Sp1Y = float.Parse(tbSp1Y_1.Text);
			if(nUnits == 2) Sp1Y = Sp1Y * m2Ft;
			DataChanged();
			// The toggle handlers compare Tag + 1 with this 1-based value, so from here on only
			// box 1's toggles recompute the model.
			nBoxSel1 = 1;
			ModelChange(0,Box_type1[0], chbMS_Arr1[0].Checked, chbBN_Arr1[0].Checked);

			// An open equaliser dialog is pointed at this box and loaded with its 21 band
			// attenuations from row 0 of nEqAttFr1.
			if (EqDlg1 != null && EqDlg1.Visible)
			{
				// nB tells the dialog which box row its values belong to; Reset runs only after
				// all 21 values have been copied in.
				EqDlg1.nB = 0;
				for(int j=0;j<21;j++) EqDlg1.nAttFr[j] = nEqAttFr1[0,j];
				EqDlg1.Reset();
			}

			// This runs only when group 1 is active. DLLInit(true) runs, and all four ISO and SPL
			// data flags plus the three bCalcIsoGL flags are cleared so that no cached result is
			// reused. The acoustic calculation then restarts.
			if (chbSp1.Checked)
			{
				DLLInit(true);
				for (int i = 0; i < 4; i++)
				{
					bIsoDataGood[i] = false;
					bSPLDataGood[i] = false;
				}
				for (int i = 0; i < 3; i++) bCalcIsoGL[i] = false;
				bRedraw = false;
				panFRtxt.Refresh();
				AcousticRestart();
			}
		}

		/// <summary>
		/// Box 2 of group 1: same steps as rbSp1_1_CheckedChanged with index 1, nBoxSel1 = 2 and
		/// row 1 of nEqAttFr1, but with no bRecalc check at the top.
		/// </summary>
		private void rbSp1_2_CheckedChanged(object sender, EventArgs e)
		{
			if (!rbSp1_2.Checked)
			{
				cbBox1_2.Enabled = false;
				chbMS1_2.Enabled = false;
				chbBN1_2.Enabled = false;
				cbTap1_2.Enabled = false;
				tbSA1_2.Enabled = false;
				vsbSA1d1_2.Enabled = false;
				tbSp1Y_2.Enabled = false;
				return;
			}
			cbBox1_2.Enabled = true;
			chbMS1_2.Enabled = true;
			cbTap1_2.Enabled = true;
			tbSA1_2.Enabled = true;
			vsbSA1d1_2.Enabled = true;
			tbSp1Y_2.Enabled = true;
			if (Box_type1[1] == BoxTypes.CBT50) chbBN1_2.Enabled = false;
			else chbBN1_2.Enabled = true;
			if (Box_type1[1] == BoxTypes.CBT70JE)
			{
				chbBN1_2.Enabled = false;
				chbMS1_2.Enabled = false;
			}
			else
			{
				chbMS1_2.Enabled = true;
			}
			Sp1Y = float.Parse(tbSp1Y_2.Text);
			if (nUnits == 2) Sp1Y = Sp1Y * m2Ft;
			DataChanged();
			nBoxSel1 = 2;
			ModelChange(0,Box_type1[1], chbMS_Arr1[1].Checked, chbBN_Arr1[1].Checked);

			if (EqDlg1 != null && EqDlg1.Visible)
			{
				EqDlg1.nB = 1;
				for (int j = 0; j < 21; j++) EqDlg1.nAttFr[j] = nEqAttFr1[1, j];
				EqDlg1.Reset();
			}

			if (chbSp1.Checked)
			{
				DLLInit(true);
				for (int i = 0; i < 4; i++)
				{
					bIsoDataGood[i] = false;
					bSPLDataGood[i] = false;
				}
				for (int i = 0; i < 3; i++) bCalcIsoGL[i] = false;
				bRedraw = false; 
				panFRtxt.Refresh();
				AcousticRestart();
			}
		}

		/// <summary>
		/// Box 3 of group 1: same steps with index 2, nBoxSel1 = 3 and row 2 of nEqAttFr1; the
		/// rebuild also repaints panelRoom.
		/// </summary>
		private void rbSp1_3_CheckedChanged(object sender, EventArgs e)
		{
			if (!rbSp1_3.Checked)
			{
				cbBox1_3.Enabled = false;
				chbMS1_3.Enabled = false;
				chbBN1_3.Enabled = false;
				cbTap1_3.Enabled = false;
				tbSA1_3.Enabled = false;
				vsbSA1d1_3.Enabled = false;
				tbSp1Y_3.Enabled = false;
				return;
			}
			cbBox1_3.Enabled = true;
			chbMS1_3.Enabled = true;
			cbTap1_3.Enabled = true;
			tbSA1_3.Enabled = true;
			vsbSA1d1_3.Enabled = true;
			tbSp1Y_3.Enabled = true;
			if (Box_type1[2] == BoxTypes.CBT50) chbBN1_3.Enabled = false;
			else chbBN1_3.Enabled = true;
			if (Box_type1[2] == BoxTypes.CBT70JE)
			{
				chbBN1_3.Enabled = false;
				chbMS1_3.Enabled = false;
			}
			else
			{
				chbMS1_3.Enabled = true;
			}
			Sp1Y = float.Parse(tbSp1Y_3.Text);
			if (nUnits == 2) Sp1Y = Sp1Y * m2Ft;
			DataChanged();
			nBoxSel1 = 3;
			ModelChange(0,Box_type1[2], chbMS_Arr1[2].Checked, chbBN_Arr1[2].Checked);

			if (EqDlg1 != null && EqDlg1.Visible)
			{
				EqDlg1.nB = 2;
				for (int j = 0; j < 21; j++) EqDlg1.nAttFr[j] = nEqAttFr1[2, j];
				EqDlg1.Reset();
			}

			if (chbSp1.Checked)
			{
				DLLInit(true);
				for (int i = 0; i < 4; i++)
				{
					bIsoDataGood[i] = false;
					bSPLDataGood[i] = false;
				}
				for (int i = 0; i < 3; i++) bCalcIsoGL[i] = false;
				panelRoom.Refresh();
				panFRtxt.Refresh();
				AcousticRestart();
			}
		}

		/// <summary>
		/// Box 4 of group 1: same steps with index 3, nBoxSel1 = 4 and row 3 of nEqAttFr1.
		/// </summary>
		private void rbSp1_4_CheckedChanged(object sender, EventArgs e)
		{
			if (!rbSp1_4.Checked)
			{
				cbBox1_4.Enabled = false;
				chbMS1_4.Enabled = false;
				chbBN1_4.Enabled = false;
				cbTap1_4.Enabled = false;
				tbSA1_4.Enabled = false;
				vsbSA1d1_4.Enabled = false;
				tbSp1Y_4.Enabled = false;
				return;
			}
			cbBox1_4.Enabled = true;
			chbMS1_4.Enabled = true;
			cbTap1_4.Enabled = true;
			tbSA1_4.Enabled = true;
			vsbSA1d1_4.Enabled = true;
			tbSp1Y_4.Enabled = true;
			if (Box_type1[3] == BoxTypes.CBT50) chbBN1_4.Enabled = false;
			else chbBN1_4.Enabled = true;
			if (Box_type1[3] == BoxTypes.CBT70JE)
			{
				chbBN1_4.Enabled = false;
				chbMS1_4.Enabled = false;
			}
			else
			{
				chbMS1_4.Enabled = true;
			}
			Sp1Y = float.Parse(tbSp1Y_4.Text);
			if (nUnits == 2) Sp1Y = Sp1Y * m2Ft;
			DataChanged();
			nBoxSel1 = 4;
			ModelChange(0,Box_type1[3], chbMS_Arr1[3].Checked, chbBN_Arr1[3].Checked);

			if (EqDlg1 != null && EqDlg1.Visible)
			{
				EqDlg1.nB = 3;
				for (int j = 0; j < 21; j++) EqDlg1.nAttFr[j] = nEqAttFr1[3, j];
				EqDlg1.Reset();
			}

			if (chbSp1.Checked)
			{
				DLLInit(true);
				for (int i = 0; i < 4; i++)
				{
					bIsoDataGood[i] = false;
					bSPLDataGood[i] = false;
				}
				for (int i = 0; i < 3; i++) bCalcIsoGL[i] = false;
				panelRoom.Refresh();
				panFRtxt.Refresh();
				AcousticRestart();
			}
		}

		/// <summary>
		/// Box 1 of group 2 mirrors rbSp1_1_CheckedChanged using Box_type2, Sp2Y, nBoxSel2,
		/// Box_model[1], EqDlg2 and nEqAttFr2, with the rebuild gated by chbSp2.
		/// </summary>
		private void rbSp2_1_CheckedChanged(object sender, EventArgs e)
		{
			if (!bRecalc) return;
			if (!rbSp2_1.Checked)
			{
				cbBox2_1.Enabled = false;
				chbMS2_1.Enabled = false;
				chbBN2_1.Enabled = false;
				cbTap2_1.Enabled = false;
				tbSA2_1.Enabled = false;
				vsbSA1d2_1.Enabled = false;
				tbSp2Y_1.Enabled = false;
				return;
			}
			cbBox2_1.Enabled = true;
			chbMS2_1.Enabled = true;
			cbTap2_1.Enabled = true;
			tbSA2_1.Enabled = true;
			vsbSA1d2_1.Enabled = true;
			tbSp2Y_1.Enabled = true;
			if (Box_type2[0] == BoxTypes.CBT50) chbBN2_1.Enabled = false;
			else chbBN2_1.Enabled = true;
			if (Box_type2[0] == BoxTypes.CBT70JE)
			{
				chbBN2_1.Enabled = false;
				chbMS2_1.Enabled = false;
			}
			else
			{
				chbMS2_1.Enabled = true;
			}
			// Same parsing rule as for Sp1Y: non-numeric text throws, and nUnits 2 scales the
			// value by m2Ft.
			Sp2Y = float.Parse(tbSp2Y_1.Text);
			if (nUnits == 2) Sp2Y = Sp2Y * m2Ft;
			DataChanged();
			nBoxSel2 = 1;
			ModelChange(1,Box_type2[0], chbMS_Arr2[0].Checked, chbBN_Arr2[0].Checked);
			if (EqDlg2 != null && EqDlg2.Visible)
			{
				EqDlg2.nB = 0;
				for (int j = 0; j < 21; j++) EqDlg2.nAttFr[j] = nEqAttFr2[0, j];
				EqDlg2.Reset();
			}
			if (chbSp2.Checked)
			{
				DLLInit(true);
				for (int i = 0; i < 4; i++)
				{
					bIsoDataGood[i] = false;
					bSPLDataGood[i] = false;
				}
				for (int i = 0; i < 3; i++) bCalcIsoGL[i] = false;
				panelRoom.Refresh();
				panFRtxt.Refresh();
				AcousticRestart();
			}
		}

		/// <summary>
		/// Box 2 of group 2: index 1, nBoxSel2 = 2 and row 1 of nEqAttFr2.
		/// </summary>
		private void rbSp2_2_CheckedChanged(object sender, EventArgs e)
		{
			if (!rbSp2_2.Checked)
			{
				cbBox2_2.Enabled = false;
				chbMS2_2.Enabled = false;
				chbBN2_2.Enabled = false;
				cbTap2_2.Enabled = false;
				tbSA2_2.Enabled = false;
				vsbSA1d2_2.Enabled = false;
				tbSp2Y_2.Enabled = false;
				return;
			}
			cbBox2_2.Enabled = true;
			chbMS2_2.Enabled = true;
			cbTap2_2.Enabled = true;
			tbSA2_2.Enabled = true;
			vsbSA1d2_2.Enabled = true;
			tbSp2Y_2.Enabled = true;
			if (Box_type2[1] == BoxTypes.CBT50) chbBN2_2.Enabled = false;
			else chbBN2_2.Enabled = true;
			if (Box_type2[1] == BoxTypes.CBT70JE)
			{
				chbBN2_2.Enabled = false;
				chbMS2_2.Enabled = false;
			}
			else
			{
				chbMS2_2.Enabled = true;
			}
			Sp2Y = float.Parse(tbSp2Y_2.Text);
			if (nUnits == 2) Sp2Y = Sp2Y * m2Ft;
			DataChanged();
			nBoxSel2 = 2;
			ModelChange(1,Box_type2[1], chbMS_Arr2[1].Checked, chbBN_Arr2[1].Checked);
			if (EqDlg2 != null && EqDlg2.Visible)
			{
				EqDlg2.nB = 1;
				for (int j = 0; j < 21; j++) EqDlg2.nAttFr[j] = nEqAttFr2[1, j];
				EqDlg2.Reset();
			}
			if (chbSp2.Checked)
			{
				DLLInit(true);
				for (int i = 0; i < 4; i++)
				{
					bIsoDataGood[i] = false;
					bSPLDataGood[i] = false;
				}
				for (int i = 0; i < 3; i++) bCalcIsoGL[i] = false;
				panelRoom.Refresh();
				panFRtxt.Refresh();
				AcousticRestart();
			}
		}

		/// <summary>
		/// Box 3 of group 2: index 2, nBoxSel2 = 3 and row 2 of nEqAttFr2.
		/// </summary>
		private void rbSp2_3_CheckedChanged(object sender, EventArgs e)
		{
			if (!rbSp2_3.Checked)
			{
				cbBox2_3.Enabled = false;
				chbMS2_3.Enabled = false;
				chbBN2_3.Enabled = false;
				cbTap2_3.Enabled = false;
				tbSA2_3.Enabled = false;
				vsbSA1d2_3.Enabled = false;
				tbSp2Y_3.Enabled = false;
				return;
			}
			cbBox2_3.Enabled = true;
			chbMS2_3.Enabled = true;
			cbTap2_3.Enabled = true;
			tbSA2_3.Enabled = true;
			vsbSA1d2_3.Enabled = true;
			tbSp2Y_3.Enabled = true;
			if (Box_type2[2] == BoxTypes.CBT50) chbBN2_3.Enabled = false;
			else chbBN2_3.Enabled = true;
			if (Box_type2[2] == BoxTypes.CBT70JE)
			{
				chbBN2_3.Enabled = false;
				chbMS2_3.Enabled = false;
			}
			else
			{
				chbMS2_3.Enabled = true;
			}
			Sp2Y = float.Parse(tbSp2Y_3.Text);
			if (nUnits == 2) Sp2Y = Sp2Y * m2Ft;
			DataChanged();
			nBoxSel2 = 3;
			ModelChange(1,Box_type2[2], chbMS_Arr2[2].Checked, chbBN_Arr2[2].Checked);
			if (EqDlg2 != null && EqDlg2.Visible)
			{
				EqDlg2.nB = 2;
				for (int j = 0; j < 21; j++) EqDlg2.nAttFr[j] = nEqAttFr2[2, j];
				EqDlg2.Reset();
			}
			if (chbSp2.Checked)
			{
				DLLInit(true);
				for (int i = 0; i < 4; i++)
				{
					bIsoDataGood[i] = false;
					bSPLDataGood[i] = false;
				}
				for (int i = 0; i < 3; i++) bCalcIsoGL[i] = false;
				panelRoom.Refresh();
				panFRtxt.Refresh();
				AcousticRestart();
			}
		}

		/// <summary>
		/// Box 4 of group 2: index 3, nBoxSel2 = 4 and row 3 of nEqAttFr2.
		/// </summary>
		private void rbSp2_4_CheckedChanged(object sender, EventArgs e)
		{
			if (!rbSp2_4.Checked)
			{
				cbBox2_4.Enabled = false;
				chbMS2_4.Enabled = false;
				chbBN2_4.Enabled = false;
				cbTap2_4.Enabled = false;
				tbSA2_4.Enabled = false;
				vsbSA1d2_4.Enabled = false;
				tbSp2Y_4.Enabled = false;
				return;
			}
			cbBox2_4.Enabled = true;
			chbMS2_4.Enabled = true;
			cbTap2_4.Enabled = true;
			tbSA2_4.Enabled = true;
			vsbSA1d2_4.Enabled = true;
			tbSp2Y_4.Enabled = true;
			if (Box_type2[3] == BoxTypes.CBT50) chbBN2_4.Enabled = false;
			else chbBN2_4.Enabled = true;
			if (Box_type2[3] == BoxTypes.CBT70JE)
			{
				chbBN2_4.Enabled = false;
				chbMS2_4.Enabled = false;
			}
			else
			{
				chbMS2_4.Enabled = true;
			}
			Sp2Y = float.Parse(tbSp2Y_4.Text);
			if (nUnits == 2) Sp2Y = Sp2Y * m2Ft;
			DataChanged();
			nBoxSel2 = 4;
			ModelChange(1,Box_type2[3], chbMS_Arr2[3].Checked, chbBN_Arr2[3].Checked);
			if (EqDlg2 != null && EqDlg2.Visible)
			{
				EqDlg2.nB = 3;
				for (int j = 0; j < 21; j++) EqDlg2.nAttFr[j] = nEqAttFr2[3, j];
				EqDlg2.Reset();
			}
			if (chbSp2.Checked)
			{
				DLLInit(true);
				for (int i = 0; i < 4; i++)
				{
					bIsoDataGood[i] = false;
					bSPLDataGood[i] = false;
				}
				for (int i = 0; i < 3; i++) bCalcIsoGL[i] = false;
				panelRoom.Refresh();
				panFRtxt.Refresh();
				AcousticRestart();
			}
		}

		/// <summary>
		/// Box 1 of group 3 mirrors rbSp1_1_CheckedChanged using Box_type3, Sp3Y, nBoxSel3,
		/// Box_model[2], EqDlg3 and nEqAttFr3, with the rebuild gated by chbSp3.
		/// </summary>
		private void rbSp3_1_CheckedChanged(object sender, EventArgs e)
		{
			if (!bRecalc) return;
			if (!rbSp3_1.Checked)
			{
				cbBox3_1.Enabled = false;
				chbMS3_1.Enabled = false;
				chbBN3_1.Enabled = false;
				cbTap3_1.Enabled = false;
				tbSA3_1.Enabled = false;
				vsbSA1d3_1.Enabled = false;
				tbSp3Y_1.Enabled = false;
				return;
			}
			cbBox3_1.Enabled = true;
			chbMS3_1.Enabled = true;
			cbTap3_1.Enabled = true;
			tbSA3_1.Enabled = true;
			vsbSA1d3_1.Enabled = true;
			tbSp3Y_1.Enabled = true;
			if (Box_type3[0] == BoxTypes.CBT50) chbBN3_1.Enabled = false;
			else chbBN3_1.Enabled = true;
			if (Box_type3[0] == BoxTypes.CBT70JE)
			{
				chbBN3_1.Enabled = false;
				chbMS3_1.Enabled = false;
			}
			else
			{
				chbMS3_1.Enabled = true;
			}
			Sp3Y = float.Parse(tbSp3Y_1.Text);
			if (nUnits == 2) Sp3Y = Sp3Y * m2Ft;
			DataChanged();
			nBoxSel3 = 1;
			ModelChange(2,Box_type3[0], chbMS_Arr3[0].Checked, chbBN_Arr3[0].Checked);
			if (EqDlg3 != null && EqDlg3.Visible)
			{
				EqDlg3.nB = 0;
				for (int j = 0; j < 21; j++) EqDlg3.nAttFr[j] = nEqAttFr3[0, j];
				EqDlg3.Reset();
			}
			// The ISO, SPL and bCalcIsoGL flags are single arrays shared by all groups, so a box
			// change in group 3 invalidates every cached result, not just this group's.
			if (chbSp3.Checked)
			{
				DLLInit(true);
				for (int i = 0; i < 4; i++)
				{
					bIsoDataGood[i] = false;
					bSPLDataGood[i] = false;
				}
				for (int i = 0; i < 3; i++) bCalcIsoGL[i] = false;
				panelRoom.Refresh();
				panFRtxt.Refresh();
				AcousticRestart();
			}
		}
	}
}
