/*
 * Handles the form's toolbar open and save buttons, three sets of per-row box controls, and the
 * axis labels and scale of the room plot. Each set of scrollbars and combo boxes shares one
 * handler per set. The handler finds its row through the control's Tag, updates that row's entry
 * in SA_Arr1..3 or Box_type1..3, and calls DataChanged. When the row is the selected box
 * (nBoxSel1..3), the handler also reruns the acoustic calculation. Painting calls CalcAutoSize
 * first, so RW, RH, Xint, Yint and the tick steps nXst/nYst are current before labels are drawn.
 * GraphInit fills the coordinate text boxes in the current units, then sets mXb/mYb before calling
 * SetCoords.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;

namespace GARVITIA
{
	public partial class CBT : System.Windows.Forms.Form
	{
#region CBT code

		#region Menu code
		/// <summary>
		/// Passes null rather than a path to OpenProject.
		/// </summary>
		private void openToolStripButton_Click(object sender, System.EventArgs e)
		{
			OpenProject(null);
		}

		private void saveToolStripButton_Click(object sender, System.EventArgs e)
		{
			// An empty FileName means no path is known yet, so SaveProject gets null; otherwise
			// the current path is reused.
			if (FileName.Length == 0)
			{
				SaveProject(null);
			}
			else
			{
				SaveProject(FileName);
			}

		}

		#endregion

		#region  Speaker management code

		/// <summary>
		/// Scroll handler for every row scrollbar of set 1, with the row index in the Tag. SA_Arr1
		/// holds the negative of the number shown, so SmallDecrement lowers the array and raises
		/// the text. For example, text "3" becomes -3, one SmallDecrement gives -4, and the text
		/// becomes "4".
		/// </summary>
		private void vsbSA1d1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Ignores scrolling while the background worker is cancelling.
			if (bgWorker.CancellationPending) {return;}

			if (e.Type == ScrollEventType.EndScroll) {return;}

			// The scrollbar's Tag must hold a boxed int row index, or this cast throws.
			int n = (int)((VScrollBar)sender).Tag ;

			float a = 0;
			bool bRC = true;

			// Rereads the text box first so a typed value becomes the step's starting point. If
			// parsing fails, as for "2.5" or an empty box, the array keeps its previous value.
			try
			{
				a = int.Parse(tbSA_Arr1[n].Text);
			}
			catch
			{
				bRC = false;
			}
			if (bRC) {SA_Arr1[n] = -1 * a;}

			// Only single-step events change the value; large steps and thumb drags return here
			// after the text has been reread, without refresh or DataChanged.
			if ( e.Type == ScrollEventType.SmallDecrement )
			{
				SA_Arr1[n] -= 1;
				tbSA_Arr1[n].Text = (-SA_Arr1[n]).ToString();
			}
			else if ( e.Type == ScrollEventType.SmallIncrement )
			{
				SA_Arr1[n] += 1;
				tbSA_Arr1[n].Text = (-SA_Arr1[n]).ToString();
			}
			else
			{
				return;
			}

			tbSA_Arr1[n].Refresh();

			// nBoxSel1 is one-based while n is zero-based, so row 0 matches a selection of 1. The
			// recalculation runs only when speaker 1 is enabled and this row is the selected one.
			if (chbSp1.Checked && nBoxSel1 == (n+1))
			{
				panFRtxt.Refresh();
				AcousticRestart();
			}
			DataChanged();

		}

		/// <summary>
		/// Same stepping as the set 1 handler, applied to SA_Arr2 and tbSA_Arr2, gated by chbSp2
		/// and nBoxSel2.
		/// </summary>
		private void vsbSA1d2_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if (bgWorker.CancellationPending) {return;}

			if (e.Type == ScrollEventType.EndScroll) {return;}

			int n = (int)((VScrollBar)sender).Tag ;

			float a = 0;
			bool bRC = true;

			try
			{
				a = int.Parse(tbSA_Arr2[n].Text);
			}
			catch
			{
				bRC = false;
			}
			if (bRC) {SA_Arr2[n] = -1 * a;}


			if ( e.Type == ScrollEventType.SmallDecrement )
			{
				SA_Arr2[n] -= 1;
				tbSA_Arr2[n].Text = (-SA_Arr2[n]).ToString();
			}
			else if ( e.Type == ScrollEventType.SmallIncrement )
			{
				SA_Arr2[n] += 1;
				tbSA_Arr2[n].Text = (-SA_Arr2[n]).ToString();
			}
			else
			{
				return;
			}

			tbSA_Arr2[n].Refresh();

			if (chbSp2.Checked && nBoxSel2 == (n+1))
			{
				panFRtxt.Refresh();
				AcousticRestart();
			}
			DataChanged();

		}

		/// <summary>
		/// Same stepping for set 3, using SA_Arr3, tbSA_Arr3, chbSp3 and nBoxSel3.
		/// </summary>
		private void vsbSA1d3_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if (bgWorker.CancellationPending) {return;}

			if (e.Type == ScrollEventType.EndScroll) {return;}

			int n = (int)((VScrollBar)sender).Tag ;

			float a = 0;
			bool bRC = true;

			try
			{
				a = int.Parse(tbSA_Arr3[n].Text);
			}
			catch
			{
				bRC = false;
			}
			if (bRC) {SA_Arr3[n] = -1 * a;}

			if ( e.Type == ScrollEventType.SmallDecrement )
			{
				SA_Arr3[n] -= 1;
				tbSA_Arr3[n].Text = (-SA_Arr3[n]).ToString();
			}
			else if ( e.Type == ScrollEventType.SmallIncrement )
			{
				SA_Arr3[n] += 1;
				tbSA_Arr3[n].Text = (-SA_Arr3[n]).ToString();
			}
			else
			{
				return;
			}

			tbSA_Arr3[n].Refresh();

			if (chbSp3.Checked && nBoxSel3 == (n+1))
			{
				panFRtxt.Refresh();
				AcousticRestart();
			}
			DataChanged();

		}

		private void cbBox1_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The combo index is cast straight to BoxTypes, so the combo's item order must match the
		/// enum's order.
		/// </summary>
		private void cbBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataChanged();

			int n = (int)((ComboBox)sender).Tag ;
			Box_type1[n] = (BoxTypes) cbBoxArr1[n].SelectedIndex;

			// Rebuilds the tap list for the chosen type. The first entry is always an impedance,
			// and index 0 selects it.
			cbTapArr1[n].Items.Clear();
			
			if (Box_type1[n] == BoxTypes.Generic)
			{
				cbTapArr1[n].Items.Add("8 Ω");
				cbTapArr1[n].Items.Add("7.5 W");
				cbTapArr1[n].Items.Add("15 W");
				cbTapArr1[n].Items.Add("30 W");
				cbTapArr1[n].Items.Add("60 W");
			}
			else if (Box_type1[n] == BoxTypes.CBT100LA)
			{
				cbTapArr1[n].Items.Add("8 Ω");
				cbTapArr1[n].Items.Add("7.5 W");
				cbTapArr1[n].Items.Add("15 W");
				cbTapArr1[n].Items.Add("30 W");
				cbTapArr1[n].Items.Add("60 W");
				cbTapArr1[n].Items.Add("120 W");
			}
			else if (Box_type1[n] == BoxTypes.CBT200LA_SYM || Box_type1[n] == BoxTypes.CBT200LA_PGC)
			{
				cbTapArr1[n].Items.Add("4 Ω");
				cbTapArr1[n].Items.Add("30 W");
				cbTapArr1[n].Items.Add("60 W");
				cbTapArr1[n].Items.Add("120 W");
				cbTapArr1[n].Items.Add("240 W");
			}
			else if (Box_type1[n] == BoxTypes.CBT70J)
			{
				cbTapArr1[n].Items.Add("8 Ω");
			}
			else if (Box_type1[n] == BoxTypes.CBT70J_70JE)
			{
				cbTapArr1[n].Items.Add("4 Ω");
			}
			else if (Box_type1[n] == BoxTypes.CBT70JE)
			{
				cbTapArr1[n].Items.Add("8 Ω");
			}

			cbTapArr1[n].SelectedIndex = 0;

			// The BN checkbox is disabled for Generic, CBT200LA_PGC and CBT70JE, and MS only for
			// CBT70JE. Only Enabled changes, so a checked box stays checked and its state still
			// reaches ModelChange.
			if (Box_type1[n] == BoxTypes.Generic || 
				Box_type1[n] == BoxTypes.CBT200LA_PGC ||
					Box_type1[n] == BoxTypes.CBT70JE)
			{
				chbBN_Arr1[n].Enabled = false;
			}
			else
			{
				chbBN_Arr1[n].Enabled = true;
			}
            if (Box_type1[n] == BoxTypes.CBT70JE)
            {
                chbMS_Arr1[n].Enabled = false;
            }
            else
            {
                chbMS_Arr1[n].Enabled = true;
            }

            // ModelChange is called only for the selected row, with 0 as the set index. For set 1
            // the recalculation depends on the row's radio button alone.
            if (nBoxSel1 == (n + 1))
            {
                ModelChange( 0, Box_type1[n], chbMS_Arr1[n].Checked, chbBN_Arr1[n].Checked);

				if (rbSpArr1[n].Checked)
				{
					panFRtxt.Refresh();
					AcousticRestart();
				}
            }

		}


		private void cbBox2_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Set 2 version of the box-type handler. It passes 1 to ModelChange and also requires
		/// chbSp2 before recalculating.
		/// </summary>
		private void cbBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataChanged();

			int n = (int)((ComboBox)sender).Tag ;
			Box_type2[n] = (BoxTypes) cbBoxArr2[n].SelectedIndex;

			cbTapArr2[n].Items.Clear();

			if (Box_type2[n] == BoxTypes.Generic)
			{
				cbTapArr2[n].Items.Add("8 Ω");
				cbTapArr2[n].Items.Add("7.5 W");
				cbTapArr2[n].Items.Add("15 W");
				cbTapArr2[n].Items.Add("30 W");
				cbTapArr2[n].Items.Add("60 W");
			}
			else if (Box_type2[n] == BoxTypes.CBT100LA)
			{
				cbTapArr2[n].Items.Add("8 Ω");
				cbTapArr2[n].Items.Add("7.5 W");
				cbTapArr2[n].Items.Add("15 W");
				cbTapArr2[n].Items.Add("30 W");
				cbTapArr2[n].Items.Add("60 W");
				cbTapArr2[n].Items.Add("120 W");
			}
			else if (Box_type2[n] == BoxTypes.CBT200LA_SYM || Box_type2[n] == BoxTypes.CBT200LA_PGC)
			{
				cbTapArr2[n].Items.Add("4 Ω");
				cbTapArr2[n].Items.Add("30 W");
				cbTapArr2[n].Items.Add("60 W");
				cbTapArr2[n].Items.Add("120 W");
				cbTapArr2[n].Items.Add("240 W");
			}
			else if (Box_type2[n] == BoxTypes.CBT70J)
			{
				cbTapArr2[n].Items.Add("8 Ω");
			}
			else if (Box_type2[n] == BoxTypes.CBT70J_70JE)
			{
				cbTapArr2[n].Items.Add("4 Ω");
			}
			else if (Box_type2[n] == BoxTypes.CBT70JE)
			{
				cbTapArr2[n].Items.Add("8 Ω");
			}

			cbTapArr2[n].SelectedIndex = 0;

			if (Box_type2[n] == BoxTypes.Generic || 
				Box_type2[n] == BoxTypes.CBT200LA_PGC ||
					Box_type2[n] == BoxTypes.CBT70JE)
			{
				chbBN_Arr2[n].Enabled = false;
			}
			else
			{
				chbBN_Arr2[n].Enabled = true;
			}
            if (Box_type2[n] == BoxTypes.CBT70JE)
            {
                chbMS_Arr2[n].Enabled = false;
            }
            else
            {
                chbMS_Arr2[n].Enabled = true;
            }

            if (nBoxSel2 == (n + 1))
            {
                ModelChange(1, Box_type2[n], chbMS_Arr2[n].Checked, chbBN_Arr2[n].Checked);
				if (chbSp2.Checked && rbSpArr2[n].Checked)
				{
					panFRtxt.Refresh();
					AcousticRestart();
				}
            }
		}

		/// <summary>
		/// Set 3 version of the box-type handler. It passes 2 to ModelChange and also requires
		/// chbSp3 before recalculating.
		/// </summary>
		private void cbBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataChanged();

			int n = (int)((ComboBox)sender).Tag ;
			Box_type3[n] = (BoxTypes) cbBoxArr3[n].SelectedIndex;

			cbTapArr3[n].Items.Clear();

			if (Box_type3[n] == BoxTypes.Generic)
			{
				cbTapArr3[n].Items.Add("8 Ω");
				cbTapArr3[n].Items.Add("7.5 W");
				cbTapArr3[n].Items.Add("15 W");
				cbTapArr3[n].Items.Add("30 W");
				cbTapArr3[n].Items.Add("60 W");
			}
			else if (Box_type3[n] == BoxTypes.CBT100LA)
			{
				cbTapArr3[n].Items.Add("8 Ω");
				cbTapArr3[n].Items.Add("7.5 W");
				cbTapArr3[n].Items.Add("15 W");
				cbTapArr3[n].Items.Add("30 W");
				cbTapArr3[n].Items.Add("60 W");
				cbTapArr3[n].Items.Add("120 W");
			}
			else if (Box_type3[n] == BoxTypes.CBT200LA_SYM || Box_type3[n] == BoxTypes.CBT200LA_PGC)
			{
				cbTapArr3[n].Items.Add("4 Ω");
				cbTapArr3[n].Items.Add("30 W");
				cbTapArr3[n].Items.Add("60 W");
				cbTapArr3[n].Items.Add("120 W");
				cbTapArr3[n].Items.Add("240 W");
			}
			else if (Box_type3[n] == BoxTypes.CBT70J)
			{
				cbTapArr3[n].Items.Add("8 Ω");
			}
			else if (Box_type3[n] == BoxTypes.CBT70J_70JE)
			{
				cbTapArr3[n].Items.Add("4 Ω");
			}
			else if (Box_type3[n] == BoxTypes.CBT70JE)
			{
				cbTapArr3[n].Items.Add("8 Ω");
			}

			cbTapArr3[n].SelectedIndex = 0;

			if (Box_type3[n] == BoxTypes.Generic || 
				Box_type3[n] == BoxTypes.CBT200LA_PGC ||
					Box_type3[n] == BoxTypes.CBT70JE)
			{
				chbBN_Arr3[n].Enabled = false;
			}
			else
			{
				chbBN_Arr3[n].Enabled = true;
			}
            if (Box_type3[n] == BoxTypes.CBT70JE)
            {
                chbMS_Arr3[n].Enabled = false;
            }
            else
            {
                chbMS_Arr3[n].Enabled = true;
            }

            if (nBoxSel3 == (n + 1))
            {
                ModelChange(2, Box_type3[n], chbMS_Arr3[n].Checked, chbBN_Arr3[n].Checked);
				if (chbSp3.Checked && rbSpArr3[n].Checked)
				{
					panFRtxt.Refresh();
					AcousticRestart();
				}
            }
		}

		#endregion

		#region Graph display code

		private void panelText_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				Graphics g = e.Graphics;
				float OldRW = RW;
				float OldRH = RH;

				// Recomputes the scale on every paint and compares it with the old RW and RH to
				// detect a size change.
				CalcAutoSize();

				if (RW != OldRW || RH != OldRH)
				{
					// Pauses 200 ms when the left mouse button is down while the size has changed.
					if((Control.MouseButtons == MouseButtons.Left))
					{
						Thread.Sleep(200);
					}
					// bRoomDraw starts the room redraw only from the second size change on. It is
					// set to true after the first change, so the first change updates the labels
					// only.
					if (bRoomDraw)
					{
						if(rbColMap.Checked)
						{
							ColMapCalc(true);
						}
						else
						{
							panelRoom.Refresh();
						}
					}
					bRoomDraw = true;
				}

				int n;
				float xp;
				float yp;

				StringFormat yformat = new StringFormat();
                // Turns a distance above panelRoom's bottom edge into a y coordinate in panelText,
                // plus 2 pixels. Half a font height is added below to center each label on its
                // tick.
                float adj = panelText.Height - panelRoom.Height - panelRoom.Location.Y + 2;
                float xpos = panelRoom.Location.X;

				using (Font arial = new Font("Arial", nFRsize))
				{
					float fH = arial.GetHeight(g);
					adj += (fH / 2);
					xpos -= (fH / 4);

					yformat.Alignment = StringAlignment.Far;

					// Y labels are drawn right-aligned just left of panelRoom, every nYst units
					// from YGrmin upward, until the pixel offset passes the panel height. For
					// example, nYst 5 with Yint 2 px puts a label every 10 px.
					for (n = 0; ; n++) //y
					{
						yp = nYst * n * Yint;
						if(yp > panelRoom.Height)
						{
							break;
						}

						g.DrawString((nYst * n + YGrmin).ToString(), arial, 
							Brushes.Black, 
							xpos,
							panelText.Height - yp - adj, 
							yformat);
					} // for

					// X labels are centered on their ticks just below panelRoom's bottom edge,
					// every nXst units from XGrmin.
					yp = panelRoom.Height + panelRoom.Location.Y;
					yformat.Alignment = StringAlignment.Center;
					xpos = panelRoom.Location.X;

					for (n = 0; ; n++) //x
					{
						xp = nXst * n * Xint;
						if(xp > panelRoom.Width)
						{
							break;
						}
						g.DrawString((nXst * n + XGrmin).ToString(), arial, 
							Brushes.Black, 
							xp + xpos,
							yp,  
							yformat);
					} // for

					// Shows the plotted right edge, which is the width after rounding offset by
					// XGrmin.
					tbXmax.Text = (RW+XGrmin).ToString();
				} // using
				yformat.Dispose();
			}
			catch (Exception)
			{
			}
		}

		private void CalcAutoSize()
		{
			// Default steps are 10/5, or 2/1 when nUnits is 2. Either default survives the tables
			// below only for small widths, such as RW of 10 or less outside unit 1.
			nXst = 10;
			nYst = 5;

			if (nUnits == 2)
			{
				nXst = 2;
				nYst = 1;
			}

			// RWuser is converted only when nUnits differs from the unit it was stored in,
			// nRWunit. Unit 1 multiplies by m2Ft and any other unit divides.
			if (nUnits == nRWunit) 
			{
				RW = RWuser;
			}
			else if (nUnits == 1)
			{
				RW = RWuser * m2Ft;
			}
			else
			{
				RW = RWuser/m2Ft;
			}
			// The plot height is fixed at 15/32 of its width.
			RH = 15.0f*RW/32.0f;

			// Picks coarser ticks as the width grows; in unit 1 the smallest threshold is Fmin.
			// For example, RW 120 outside unit 1 gives nXst 10 and nYst 5.
			if (nUnits == 1)
			{
				if (RW > 1000.0f) { nXst = 100; nYst = 50; }
				else if (RW > 500.0f) { nXst = 50; nYst = 25;}
				else if (RW > 320.0f) { nXst = 40; nYst = 20; }
				else if (RW > Fmin) {nXst = 20; nYst = 10;}
			}
			else
			{
				if (RW > 1000.0f) {nXst = 100; nYst = 50;}
				else if (RW > 500.0f) {nXst = 50; nYst = 25;}
				else if (RW > 320.0f) {nXst = 40; nYst = 20;}
				else if (RW > 200.0f) {nXst = 20; nYst = 10;}
				else if (RW > 50.0f) {nXst = 10; nYst = 5;}
				else if (RW > 20.0f) {nXst = 4; nYst = 2;}
				else if (RW > 10.0f) {nXst = 2; nYst = 1;}
			}

			// Rounds RW to the nearest multiple of nXst, with ties going up. With nXst 10, RW 123
			// gives 120, while 125 gives 130 because 5 > 5 is false.
			if (bRecalc)
			{
				float RWdown = (int)(RW / nXst) * nXst;
				float RWup = RWdown + nXst;
				if ((RWup - RW) > (RW - RWdown))
				{
					RW = RWdown;
				}
				else
				{
					RW = RWup;
				}
				RH = 15.0f*RW/32.0f;
			}
			// Pixels per unit use RW's final value, after the rounding.
			Xint = panelRoom.Width/RW;
			// Using the same pixels per unit on both axes keeps the plot's scale square.
			Yint = Xint;
		}

		/// <summary>
		/// Applies the stored colors and records the plane panel size. It calls DLLInit, fills the
		/// speaker and plane coordinate boxes, chooses the visible view, and sets mXb/mYb in
		/// display units before SetCoords.
		/// </summary>
		private void GraphInit()
		{
			panelRoom.BackColor = Color.FromArgb(panRoomR, panRoomG, panRoomB);
			panelFrq1.BackColor = Color.FromArgb(nLineR[0], nLineG[0], nLineB[0]);
			panelFrq2.BackColor = Color.FromArgb(nLineR[1], nLineG[1], nLineB[1]);
			panelFrq3.BackColor = Color.FromArgb(nLineR[2], nLineG[2], nLineB[2]);
			panelFrq4.BackColor = Color.FromArgb(nLineR[3], nLineG[3], nLineB[3]);

			nPlaneWidth = panelRoom.Width;
			nPlaneHeight = panelRoom.Height;

            DLLInit(true);

            int n;
            int m;
			// Stored coordinates are shown unchanged when nUnits is 1, under "(ft)" labels, and
			// divided by m2Ft otherwise. Whole values print with plain ToString, others with
			// Form01.
			if (nUnits == 1)
			{
				lblPl1.Text = "(ft)";
				lblPl2.Text = "(ft)";
				lblPl3.Text = "(ft)";
				lblPl4.Text = "(ft)";
				lblSp.Text = "(ft)";

				if ((int) Sp1X == Sp1X)
				{
					tbSp1X.Text = Sp1X.ToString();
				}
				else
				{
					tbSp1X.Text = Sp1X.ToString(Form01);
				}
				if ((int) Sp1Y == Sp1Y)
				{
					tbSp1Y_1.Text = Sp1Y.ToString();
				}
				else
				{
					tbSp1Y_1.Text = Sp1Y.ToString(Form01);
				}

				if ((int) Sp2X == Sp2X)
				{
					tbSp2X.Text = Sp2X.ToString();
				}
				else
				{
					tbSp2X.Text = Sp2X.ToString(Form01);
				}
				if ((int) Sp2Y == Sp2Y)
				{
					tbSp2Y_1.Text = Sp2Y.ToString();
				}
				else
				{
					tbSp2Y_1.Text = Sp2Y.ToString(Form01);
				}

				if ((int) Sp3X == Sp3X)
				{
					tbSp3X.Text = Sp3X.ToString();
				}
				else
				{
					tbSp3X.Text = Sp3X.ToString(Form01);
				}
				if ((int) Sp3Y == Sp3Y)
				{
					tbSp3Y_1.Text = Sp3Y.ToString();
				}
				else
				{
					tbSp3Y_1.Text = Sp3Y.ToString(Form01);
				}

				for (n=0; n<4; n++)
				{
					for (m=0; m<4; m++)
					{
						// A zero coordinate is written as "0" directly; the non-zero path tests
						// whole values the same way as the speakers.
						if (PlaneCoords[n,m] == 0.0)
						{
							tbPlArr[n, m].Text = "0";
						}
						else if ((int) PlaneCoords[n,m] == PlaneCoords[n,m])
						{
							tbPlArr[n, m].Text = PlaneCoords[n,m].ToString();
						}
						else
						{
							tbPlArr[n, m].Text = PlaneCoords[n,m].ToString(Form01);
						}
					}
				}

			}
			else
			{
				lblPl1.Text = "(m)";
				lblPl2.Text = "(m)";
				lblPl3.Text = "(m)";
				lblPl4.Text = "(m)";
				lblSp.Text = "(m)";

				float f = Sp1X / m2Ft;
				if ((int) f == f)
				{
					tbSp1X.Text = f.ToString();
				}
				else
				{
					tbSp1X.Text = f.ToString(Form01);
				}

				f = Sp1Y/m2Ft;
				if ((int) f == f)
				{
					tbSp1Y_1.Text = f.ToString();
				}
				else
				{
					tbSp1Y_1.Text = f.ToString(Form01);
				}

				f = Sp2X / m2Ft;
				if ((int) f == f)
				{
					tbSp2X.Text = f.ToString();
				}
				else
				{
					tbSp2X.Text = f.ToString(Form01);
				}

				f = Sp2Y/m2Ft;
				if ((int) f == f)
				{
					tbSp2Y_1.Text = f.ToString();
				}
				else
				{
					tbSp2Y_1.Text = f.ToString(Form01);
				}

				f = Sp3X / m2Ft;
				if ((int) f == f)
				{
					tbSp3X.Text = f.ToString();
				}
				else
				{
					tbSp3X.Text = f.ToString(Form01);
				}

				f = Sp3Y/m2Ft;
				if ((int) f == f)
				{
					tbSp3Y_1.Text = f.ToString();
				}
				else
				{
					tbSp3Y_1.Text = f.ToString(Form01);
				}
				for (n=0; n<4; n++)
				{
					for (m=0; m<4; m++)
					{
						if (PlaneCoords[n,m] == 0.0)
						{
							tbPlArr[n, m].Text = "0";
						}
						else
						{
							f = PlaneCoords[n,m]/m2Ft;
							if ((int) f == f)
							{
								tbPlArr[n, m].Text = f.ToString();
							}
							else
							{
								tbPlArr[n, m].Text = f.ToString(Form01);
							}
						}
					}
				}
			}

			// The second to fourth Y boxes of each speaker always mirror the first.
			tbSp1Y_2.Text = tbSp1Y_1.Text;
			tbSp1Y_3.Text = tbSp1Y_1.Text;
			tbSp1Y_4.Text = tbSp1Y_1.Text;

			tbSp2Y_2.Text = tbSp2Y_1.Text;
			tbSp2Y_3.Text = tbSp2Y_1.Text;
			tbSp2Y_4.Text = tbSp2Y_1.Text;

			tbSp3Y_2.Text = tbSp3Y_1.Text;
			tbSp3Y_3.Text = tbSp3Y_1.Text;
			tbSp3Y_4.Text = tbSp3Y_1.Text;

			// If no view radio button is checked, color map is checked; visibility is not changed
			// in this call on that path.
			if (rbISO.Checked || 
				rbSPL1.Checked)
			{
				panelRoom.Visible = true;
				GLwin.Visible = false;
				panelLegendText.Visible = false;
			}
			else if (rbColMap.Checked)
			{
				panelRoom.Visible = false;
				GLwin.Visible = true;
			}
			else if (!rbISO.Checked &&
				!rbSPL1.Checked &&
				!rbColMap.Checked)
			{
				rbColMap.Checked = true;
			}
			// The reference point is speaker 1 if enabled, else speaker 2 if enabled, else speaker
			// 3 whether or not it is enabled, converted like the text boxes above.
			if (nUnits == 1)
			{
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

			SetCoords();
			panFRtxt.Refresh();
		}
		#endregion
#endregion

	} // CBT
} // GARVITIA
