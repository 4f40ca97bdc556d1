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
				W.Write((int)tbProject.Text.Length);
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
				W.Write((int)this.hsbSmooth.Value);
				W.Write((int)this.hsbZoom.Value);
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
					W.Write((int)nNumPlane[i]);
				}
				W.Write(bSnapGrid);
				W.Write((float)SnapSize);
				W.Write((int)nIsoMode);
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
			}
			catch(Exception e)
			{
				// A write error is reported here, but the code below still renames the window and
				// clears the unsaved-changes flag.
				MessageBox.Show(e.Message, "ERROR",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Closing the writer also closes fout, and a second Close on the stream has no effect.
			if(W!=null)
				W.Close();
			fout.Close();
			this.Text = "DRADETIA CBT Calculator - " + System.IO.Path.GetFileName(FileName) ;
			bFileChange = false;
/********************/
		}
		private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			OpenProject(null);
		}
	}
}
