using System;
using System.Windows.Forms;
using System.IO;

namespace GARVITIA
{
	public partial class CBT : System.Windows.Forms.Form
	{
		// FILE ROUTUNES
		private void SaveProject(string fname)
		{
/********************/
			//File save
			if(fname==null)
			{
				// If the dialog throws, the error is shown and the save still continues, using the
				// previous FileName.
				try
				{
					saveFileDialog1.FileName = "";
					// A cancelled dialog ends the save with nothing written and leaves the
					// unsaved-changes flag as it was.
					if(saveFileDialog1.ShowDialog(this)!=DialogResult.OK) return;
					FileName = saveFileDialog1.FileName;
				}
				catch(Exception e)
				{
					MessageBox.Show(e.Message.ToString());
					this.Invalidate();
				}
			}
			else FileName = fname;

			FileStream fout = null;
			
			try
			{
				// FileMode.Create empties an existing file, so a failure later on leaves a partial
				// file on disk.
				fout = new FileStream(FileName, FileMode.Create, FileAccess.Write);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "ERROR",MessageBoxButtons.OK, MessageBoxIcon.Error);
				if(fout!=null) fout.Close();
				this.Invalidate();
				return;
			}
			// Moving focus makes any pending edit in the project text box commit before its text
			// is written.
			if(!tbProject.Focused) tbProject.Focus();
			else grbSpSel.Focus();
			BinaryWriter W = null;
			int nVersion = 6;
			try
			{
				W = new BinaryWriter(fout);
				// The header string and version number open the file; the loader needs both before
				// it can interpret anything that follows.
				W.Write("CBT Calculator - DRADETIA Professional");
				W.Write(nVersion);
				// The length is written before the text so that an empty project name writes no
				// string at all; the reader must check the length first.
				W.Write(tbProject.Text.Length);
				if(tbProject.Text.Length > 0)
					W.Write(tbProject.Text);
				// Every field below is read back strictly in this order, so any addition goes at
				// the end under a new version number.
				W.Write(nUnits);
				W.Write(nBoxNum);
				W.Write(rbSp1_1.Checked);
				W.Write(rbSp1_2.Checked);
				W.Write(rbSp1_3.Checked);
				W.Write(rbSp1_4.Checked);
				// rbSp1_4 is written twice, and rbSp2_4 too, so the same number of values must be
				// read back at these positions.
				W.Write(rbSp1_4.Checked);
				W.Write(rbSp2_1.Checked);
				W.Write(rbSp2_2.Checked);
				W.Write(rbSp2_3.Checked);
				W.Write(rbSp2_4.Checked);
				W.Write(rbSp2_4.Checked);
				W.Write(rbSp3_1.Checked);
				W.Write(rbSp3_2.Checked);
				W.Write(rbSp3_3.Checked);
				W.Write(rbSp3_4.Checked);
				for(int i=0; i<4; i++)
					W.Write(cbBoxArr1[i].SelectedIndex);
				for(int i=0; i<4; i++)
					W.Write(cbBoxArr2[i].SelectedIndex);
				for(int i=0; i<4; i++)
					W.Write(cbBoxArr3[i].SelectedIndex);
				for(int i=0; i<4; i++)
					W.Write(chbMS_Arr1[i].Checked);
				for(int i=0; i<4; i++)
					W.Write(chbMS_Arr2[i].Checked);
				for(int i=0; i<4; i++)
					W.Write(chbMS_Arr3[i].Checked);
				for(int i=0; i<4; i++)
					W.Write(chbBN_Arr1[i].Checked);
				for(int i=0; i<4; i++)
					W.Write(chbBN_Arr2[i].Checked);
				for(int i=0; i<4; i++)
					W.Write(chbBN_Arr3[i].Checked);
				for(int i=0; i<4; i++)
					W.Write(cbTapArr1[i].SelectedIndex);
				for(int i=0; i<4; i++)
					W.Write(cbTapArr2[i].SelectedIndex);
				for(int i=0; i<4; i++)
					W.Write(cbTapArr3[i].SelectedIndex);
				for(int i=0; i<4; i++)
					W.Write(this.SA_Arr1[i]);
				for(int i=0; i<4; i++)
					W.Write(this.SA_Arr2[i]);
				for(int i=0; i<4; i++)
					W.Write(this.SA_Arr3[i]);
				W.Write(Bdat.nAirAbsorb);
				W.Write(Sp1X);
				W.Write(Sp1Y);
				W.Write(Sp2X);
				W.Write(Sp2Y);
				W.Write(Sp3X);
				W.Write(Sp3Y);
				for(int i=0; i<4; i++)
					W.Write(this.Sp1YA[i]);
				for(int i=0; i<4; i++)
					W.Write(this.Sp2YA[i]);
				for(int i=0; i<4; i++)
					W.Write(this.Sp3YA[i]);
				W.Write(chbSp2.Checked);
				W.Write(chbSp3.Checked);
				W.Write(chbSp1.Checked);
				for(int i=0; i<3; i++)
					W.Write(Bdat.Att[i]);
				for(int i=0; i<3; i++)
					W.Write(Bdat.Del[i]);
				// PlaneCoords is written row by row, 16 values in total.
				for(int i=0; i<4; i++)
					for(int j=0; j<4; j++)
						W.Write(PlaneCoords[i,j]);

				W.Write(cbRays.Checked);
				W.Write(this.cbFreq1.SelectedIndex);
				W.Write(this.cbFreq2.SelectedIndex);
				W.Write(this.cbFreq3.SelectedIndex);
				W.Write(this.cbFreq4.SelectedIndex);
				W.Write(this.chbFreq1.Checked);
				W.Write(this.chbFreq2.Checked);
				W.Write(this.chbFreq3.Checked);
				W.Write(this.chbFreq4.Checked);
				W.Write(rbISO.Checked);
				W.Write(rbSPL1.Checked);
				W.Write(rbColMap.Checked);
				for(int i=0; i<7; i++)
				{
					W.Write(nLev[i]);
					W.Write(this.nR[i]);
					W.Write(this.nG[i]);
					W.Write(this.nB[i]);
				}
				for(int i=0; i<3; i++)
				{
					W.Write(nIsoR[i]);
					W.Write(this.nIsoG[i]);
					W.Write(this.nIsoB[i]);
				}
				for(int i=0; i<4; i++)
				{
					W.Write(nLineR[i]);
					W.Write(this.nLineG[i]);
					W.Write(this.nLineB[i]);
				}
				W.Write(nNL);
				W.Write(panRoomR);
				W.Write(panRoomG);
				W.Write(panRoomB);
				W.Write(panRoomGridR);
				W.Write(panRoomGridG);
				W.Write(panRoomGridB);
				W.Write(ListPlaneR);
				W.Write(ListPlaneG);
				W.Write(ListPlaneB);


				//v.5
				for(int i=0; i<4; i++)
					for(int j=0; j<21; j++)
						W.Write(this.nEqAttFr1[i,j]);
				for(int i=0; i<4; i++)
					for(int j=0; j<21; j++)
						W.Write(this.nEqAttFr2[i,j]);
				for(int i=0; i<4; i++)
					for(int j=0; j<21; j++)
						W.Write(this.nEqAttFr3[i,j]);

				for(int i=0; i<4; i++)
					for(int j=0; j<8; j++)
					{
						W.Write(this.SlGroup1[i,j].bGroup);
						for(int k=0; k<21; k++)
							W.Write(SlGroup1[i,j].bSlNum[k]);
					}
				for(int i=0; i<4; i++)
					for(int j=0; j<8; j++)
					{
						W.Write(this.SlGroup2[i,j].bGroup);
						for(int k=0; k<21; k++)
							W.Write(SlGroup2[i,j].bSlNum[k]);
					}
				for(int i=0; i<4; i++)
					for(int j=0; j<8; j++)
					{
						W.Write(this.SlGroup3[i,j].bGroup);
						for(int k=0; k<21; k++)
							W.Write(SlGroup3[i,j].bSlNum[k]);
					}
				W.Write(this.Temp);
				W.Write(this.Humid);
				W.Write(this.cbLockSp.Checked);
				W.Write(this.cbLockPlanes.Checked);
				W.Write(chbRel.Checked);
				W.Write(this.hsbSmooth.Value);
				W.Write(this.hsbZoom.Value);
				W.Write(rbFreq1.Checked);
				W.Write(rbFreq2.Checked);
				W.Write(rbFreq3.Checked);
				W.Write(rbFreq4.Checked);

				//v.6
				for(int i=0; i<6; i++)
				{
					W.Write(bFR[i]);
					W.Write(mXw[i]);
					W.Write(mYw[i]);
					W.Write(nNumPlane[i]);
				}
				W.Write(bSnapGrid);
				W.Write(SnapSize);
				W.Write(nIsoMode);
				W.Write(this.bRaysSh);
				W.Write(cbFrB1.SelectedIndex);
				W.Write(cbFrB2.SelectedIndex);
				W.Write(cbFrN1.SelectedIndex);
				W.Write(cbFrN2.SelectedIndex);
				for(int i=0; i<6; i++)
					W.Write(this.chbMicArr[i].Checked);
				W.Write(RW);
				W.Write(XGrmax);
				W.Write(XGrmin);
				// What the stream still holds is written out here, so a failing write is caught below.
				W.Flush();
			}
			catch(Exception e)
			{
				// A write error is reported and the project stays unsaved. Closing tries the held
				// bytes once more and may fail again; the file is closed all the same.
				MessageBox.Show(e.Message, "ERROR",MessageBoxButtons.OK, MessageBoxIcon.Error);
				try { fout.Close(); } catch(IOException) { }
				this.Invalidate();
				return;
			}
			// Closing the writer also closes fout, and a second Close on the stream has no effect.
			if(W!=null)
				W.Close();
			fout.Close();
			this.Text = "DRADETIA CBT Calculator - " + System.IO.Path.GetFileName(FileName) ;
			bFileChange = false;
/********************/
		}
		private void OpenProject(string fname)
		{
			// Unsaved changes are offered for saving first, as New does.
			if(bFileChange)
			{
				DialogResult res = MessageBox.Show("Do you want to save the changes to \"" + (FileName.Length==0 ? "Untitled" : Path.GetFileName(FileName)) + "\"", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
				if(res==DialogResult.Yes) SaveProject(FileName.Length==0 ? null : FileName);
				else if(res==DialogResult.Cancel) return;
				// A save that failed or was cancelled keeps the project.
				if(res==DialogResult.Yes && bFileChange) return;
			}
			if(fname==null)
			{
				openFileDialog1.FileName = "";
				if(openFileDialog1.ShowDialog(this)!=DialogResult.OK) return;
				fname = openFileDialog1.FileName;
			}

			// The whole file is read into locals, in the order SaveProject writes it, before anything
			// is changed: a foreign, truncated or other-version file is reported and the project stays.
			string proj = "";
			int units, boxNum, air, smooth, zoom, isoMode;
			float temp, humid, snapSize, rw, xmax, xmin;
			bool rays, snap, raysSh;
			int[] sel = new int[3], freq = new int[4], col = new int[59], frb = new int[4], np = new int[6];
			bool[] chk = new bool[3], chf = new bool[4], view = new bool[3], lk = new bool[3], rbf = new bool[4], fr = new bool[6], mic = new bool[6];
			float[] sp = new float[6], att = new float[3], del = new float[3], mx = new float[6], my = new float[6];
			int[,] box = new int[3,4], tap = new int[3,4];
			bool[,] ms = new bool[3,4], bn = new bool[3,4];
			float[,] sa = new float[3,4], ya = new float[3,4], pc = new float[4,4];
			sbyte[,,] eq = new sbyte[3,4,21];
			// [c,i,j,0..20] hold bSlNum, [c,i,j,21] holds bGroup.
			bool[,,,] grp = new bool[3,4,8,22];
			try
			{
				using(BinaryReader R = new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read)))
				{
					if(R.ReadString()!="CBT Calculator - DRADETIA Professional" || R.ReadInt32()!=6)
						throw new InvalidDataException(Path.GetFileName(fname) + " is not a project file of this version.");
					if(R.ReadInt32() > 0)
						proj = R.ReadString();
					units = R.ReadInt32();
					boxNum = R.ReadInt32();
					// The selected box of each column; the second copies of rbSp1_4 and rbSp2_4 are skipped.
					for(int c=0; c<3; c++)
					{
						for(int i=0; i<4; i++)
							if(R.ReadBoolean()) sel[c] = i;
						if(c<2) R.ReadBoolean();
					}
					for(int c=0; c<3; c++)
						for(int i=0; i<4; i++)
							box[c,i] = R.ReadInt32();
					for(int c=0; c<3; c++)
						for(int i=0; i<4; i++)
							ms[c,i] = R.ReadBoolean();
					for(int c=0; c<3; c++)
						for(int i=0; i<4; i++)
							bn[c,i] = R.ReadBoolean();
					for(int c=0; c<3; c++)
						for(int i=0; i<4; i++)
							tap[c,i] = R.ReadInt32();
					for(int c=0; c<3; c++)
						for(int i=0; i<4; i++)
							sa[c,i] = R.ReadSingle();
					air = R.ReadInt32();
					for(int i=0; i<6; i++)
						sp[i] = R.ReadSingle();
					for(int c=0; c<3; c++)
						for(int i=0; i<4; i++)
							ya[c,i] = R.ReadSingle();
					for(int i=0; i<3; i++)
						chk[i] = R.ReadBoolean();
					for(int i=0; i<3; i++)
						att[i] = R.ReadSingle();
					for(int i=0; i<3; i++)
						del[i] = R.ReadSingle();
					for(int i=0; i<4; i++)
						for(int j=0; j<4; j++)
							pc[i,j] = R.ReadSingle();
					rays = R.ReadBoolean();
					for(int i=0; i<4; i++)
						freq[i] = R.ReadInt32();
					for(int i=0; i<4; i++)
						chf[i] = R.ReadBoolean();
					for(int i=0; i<3; i++)
						view[i] = R.ReadBoolean();
					// The colours, nNL and the panel colours: 59 ints, given out below in the same order.
					for(int i=0; i<59; i++)
						col[i] = R.ReadInt32();
					//v.5
					for(int c=0; c<3; c++)
						for(int i=0; i<4; i++)
							for(int j=0; j<21; j++)
								eq[c,i,j] = R.ReadSByte();
					for(int c=0; c<3; c++)
						for(int i=0; i<4; i++)
							for(int j=0; j<8; j++)
							{
								grp[c,i,j,21] = R.ReadBoolean();
								for(int k=0; k<21; k++)
									grp[c,i,j,k] = R.ReadBoolean();
							}
					temp = R.ReadSingle();
					humid = R.ReadSingle();
					for(int i=0; i<3; i++)
						lk[i] = R.ReadBoolean();
					smooth = R.ReadInt32();
					zoom = R.ReadInt32();
					for(int i=0; i<4; i++)
						rbf[i] = R.ReadBoolean();
					//v.6
					for(int i=0; i<6; i++)
					{
						fr[i] = R.ReadBoolean();
						mx[i] = R.ReadSingle();
						my[i] = R.ReadSingle();
						np[i] = R.ReadInt32();
					}
					snap = R.ReadBoolean();
					snapSize = R.ReadSingle();
					isoMode = R.ReadInt32();
					raysSh = R.ReadBoolean();
					for(int i=0; i<4; i++)
						frb[i] = R.ReadInt32();
					for(int i=0; i<6; i++)
						mic[i] = R.ReadBoolean();
					rw = R.ReadSingle();
					xmax = R.ReadSingle();
					xmin = R.ReadSingle();
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "ERROR",MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Applied with bRecalc off, so the guarded handlers stay quiet; the single recalculation
			// follows at the end.
			bRecalc = false;
			tbProject.Text = proj;
			nUnits = units;
			ComboBox[][] cbBoxA = { cbBoxArr1, cbBoxArr2, cbBoxArr3 }, cbTapA = { cbTapArr1, cbTapArr2, cbTapArr3 };
			CheckBox[][] chbMSA = { chbMS_Arr1, chbMS_Arr2, chbMS_Arr3 }, chbBNA = { chbBN_Arr1, chbBN_Arr2, chbBN_Arr3 };
			TextBox[][] tbSAA = { tbSA_Arr1, tbSA_Arr2, tbSA_Arr3 }, tbSpYA = { tbSpY_Arr1, tbSpY_Arr2, tbSpY_Arr3 };
			VScrollBar[][] vsbSAA = { vsbSA1_Arr1, vsbSA1_Arr2, vsbSA1_Arr3 };
			RadioButton[][] rbSpA = { rbSpArr1, rbSpArr2, rbSpArr3 };
			float[][] SAA = { SA_Arr1, SA_Arr2, SA_Arr3 }, SpYA = { Sp1YA, Sp2YA, Sp3YA };
			BoxTypes[][] BoxTypeA = { Box_type1, Box_type2, Box_type3 };
			for(int c=0; c<3; c++)
			{
				// The box handler rebuilds the tap list and resets the tap, so the box goes first.
				for(int i=0; i<4; i++)
				{
					cbBoxA[c][i].SelectedIndex = box[c,i];
					chbMSA[c][i].Checked = ms[c,i];
					chbBNA[c][i].Checked = bn[c,i];
					cbTapA[c][i].SelectedIndex = tap[c,i];
					SAA[c][i] = sa[c,i];
					tbSAA[c][i].Text = (-sa[c,i]).ToString();
					SpYA[c][i] = ya[c,i];
				}
				// The rbSp*_1 handlers do nothing while bRecalc is off, so the selection's work, as
				// those handlers do it, is done here for every column; the B/N tick is enabled as the
				// box handlers leave it for the model.
				rbSpA[c][sel[c]].Checked = true;
				for(int i=0; i<4; i++)
				{
					cbBoxA[c][i].Enabled = cbTapA[c][i].Enabled = tbSAA[c][i].Enabled = vsbSAA[c][i].Enabled = tbSpYA[c][i].Enabled = i==sel[c];
					chbMSA[c][i].Enabled = i==sel[c] && BoxTypeA[c][i]!=BoxTypes.CBT70JE;
					chbBNA[c][i].Enabled = chbMSA[c][i].Enabled && BoxTypeA[c][i]!=BoxTypes.CBT50LA && BoxTypeA[c][i]!=BoxTypes.CBT200LA_PGC;
				}
				ModelChange(c, BoxTypeA[c][sel[c]], ms[c,sel[c]], bn[c,sel[c]]);
			}
			// The EQ dialogs are closed as ProjectInit does; only now, because the rbSp*_2..4
			// handlers above still call Reset on them.
			foreach(DlgEq dlg in new DlgEq[] { EqDlg1, EqDlg2, EqDlg3 })
				if(dlg!=null && dlg.Visible) dlg.Close();
			nBoxSel1 = sel[0] + 1;
			nBoxSel2 = sel[1] + 1;
			nBoxSel3 = sel[2] + 1;
			Bdat.nAirAbsorb = air;
			Sp1X = sp[0]; Sp1Y = sp[1];
			Sp2X = sp[2]; Sp2Y = sp[3];
			Sp3X = sp[4]; Sp3Y = sp[5];
			// Set in the written order 2, 3, 1, so a speaker that a handler re-checks on the way (to
			// keep one checked) is set again afterwards.
			CheckBox[] chbSpA = { chbSp2, chbSp3, chbSp1 };
			for(int i=0; i<3; i++)
				chbSpA[i].Checked = chk[i];
			nBoxNum = boxNum;
			TextBox[] tbAttA = { tbAtt1, tbAtt2, tbAtt3 }, tbDelA = { tbDel1, tbDel2, tbDel3 };
			for(int i=0; i<3; i++)
			{
				Bdat.Att[i] = att[i];
				Bdat.Del[i] = del[i];
				tbAttA[i].Text = (-att[i]).ToString((int)att[i]==att[i] ? "" : Form01);
				tbDelA[i].Text = del[i].ToString((int)del[i]==del[i] ? "" : Form01);
			}
			for(int i=0; i<4; i++)
			{
				for(int j=0; j<4; j++)
					PlaneCoords[i,j] = pc[i,j];
				CntrPlX[i] = (PlaneCoords[i,0] - PlaneCoords[i,1]) / 2 + PlaneCoords[i,1];
				CntrPlY[i] = (PlaneCoords[i,2] - PlaneCoords[i,3]) / 2 + PlaneCoords[i,3];
			}
			cbRays.Checked = rays;
			ComboBox[] cbFreqA = { cbFreq1, cbFreq2, cbFreq3, cbFreq4 };
			CheckBox[] chbFreqA = { chbFreq1, chbFreq2, chbFreq3, chbFreq4 };
			RadioButton[] rbFreqA = { rbFreq1, rbFreq2, rbFreq3, rbFreq4 }, rbViewA = { rbISO, rbSPL1, rbColMap };
			for(int i=0; i<4; i++)
			{
				cbFreqA[i].SelectedIndex = freq[i];
				chbFreqA[i].Checked = chf[i];
			}
			for(int i=0; i<3; i++)
				if(view[i]) rbViewA[i].Checked = true;
			int n = 0;
			for(int i=0; i<7; i++)
			{
				nLev[i] = col[n++];
				nR[i] = col[n++];
				nG[i] = col[n++];
				nB[i] = col[n++];
			}
			for(int i=0; i<3; i++)
			{
				nIsoR[i] = col[n++];
				nIsoG[i] = col[n++];
				nIsoB[i] = col[n++];
			}
			for(int i=0; i<4; i++)
			{
				nLineR[i] = col[n++];
				nLineG[i] = col[n++];
				nLineB[i] = col[n++];
			}
			nNL = col[n++];
			panRoomR = col[n++]; panRoomG = col[n++]; panRoomB = col[n++];
			panRoomGridR = col[n++]; panRoomGridG = col[n++]; panRoomGridB = col[n++];
			ListPlaneR = col[n++]; ListPlaneG = col[n++]; ListPlaneB = col[n++];

			//v.5: the equaliser settings also go to the Cancel backups nEqAttFr01.. and SlGroup01..
			sbyte[][,] EqA = { nEqAttFr1, nEqAttFr2, nEqAttFr3, nEqAttFr01, nEqAttFr02, nEqAttFr03 };
			eqGROUP[][,] GrA = { SlGroup1, SlGroup2, SlGroup3, SlGroup01, SlGroup02, SlGroup03 };
			for(int m=0; m<6; m++)
				for(int i=0; i<4; i++)
				{
					for(int j=0; j<21; j++)
						EqA[m][i,j] = eq[m%3,i,j];
					for(int j=0; j<8; j++)
					{
						GrA[m][i,j].bGroup = grp[m%3,i,j,21];
						for(int k=0; k<21; k++)
							GrA[m][i,j].bSlNum[k] = grp[m%3,i,j,k];
					}
				}
			Temp = temp;
			Humid = humid;
			cbLockSp.Checked = lk[0];
			cbLockPlanes.Checked = lk[1];
			chbRel.Checked = lk[2];
			// Setting Value in code raises no Scroll, so nSm and Zoom are set as the handlers would.
			hsbSmooth.Value = nSm = smooth;
			hsbZoom.Value = zoom;
			Zoom = 0.1f * zoom;
			for(int i=0; i<4; i++)
				if(rbf[i]) rbFreqA[i].Checked = true;

			//v.6
			for(int i=0; i<6; i++)
			{
				bFR[i] = fr[i];
				mXw[i] = mx[i];
				mYw[i] = my[i];
				nNumPlane[i] = np[i];
				chbMicArr[i].Enabled = fr[i];
			}
			bSnapGrid = snap;
			SnapSize = snapSize;
			nIsoMode = isoMode;
			bRaysSh = raysSh;
			// A checked microphone box runs CalcSPLflat, which reads the band limits, so these go first.
			ComboBox[] cbFrA = { cbFrB1, cbFrB2, cbFrN1, cbFrN2 };
			for(int i=0; i<4; i++)
				cbFrA[i].SelectedIndex = frb[i];
			for(int i=0; i<6; i++)
				chbMicArr[i].Checked = mic[i];
			// CalcAutoSize takes the width from RWuser, kept in units nRWunit.
			RW = RWuser = rw;
			nRWunit = units;
			XGrmax = xmax;
			XGrmin = xmin;
			if(units==1) rbFtLbM.Checked = true;
			else rbMKgM.Checked = true;

			// Redisplay and recalculate: GraphInit shows the loaded view, rbColMap_CheckedChanged
			// lays out its frequency controls, rbFtLbM_CheckedChanged fills the position boxes,
			// sizes the room and restarts the calculation.
			bRecalc = true;
			GraphInit();
			rbColMap_CheckedChanged(rbColMap, EventArgs.Empty);
			lblSPLzoom.Enabled = hsbZoom.Enabled = rbSPL1.Checked;
			rbFtLbM_CheckedChanged(rbFtLbM, EventArgs.Empty);
			// Every handler above may have marked the project as changed, so this comes last.
			FileName = fname;
			this.Text = "DRADETIA CBT Calculator - " + System.IO.Path.GetFileName(FileName) ;
			bFileChange = false;
		}
		private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			OpenProject(null);
		}
	}
}
