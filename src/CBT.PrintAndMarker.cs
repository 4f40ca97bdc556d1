/*
 * Runs the form's event handlers for the third speaker group's box rows, the speaker and
 * microphone check boxes, band level and flatness readouts, printing, room width entry, starting a
 * new project, and the frequency response marker. Several handlers return at once while bRecalc is
 * false, which newToolStripMenuItem_Click sets before resetting the project. DataChanged marks the
 * project as modified, and AcousticRestart follows most edits. For printing, PrintPrev and
 * PrintOut first copy the form's client area into MyImage, and prnDoc_PrintPage later scales that
 * bitmap onto the page. GetMarkFreq turns the marker's pixel position Xmark into a table frequency
 * Fmark and its index Nmark, and the mouse and key handlers rely on both.
 */
namespace GARVITIA {
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

public partial class CBT : Form {
	public struct BGWargs {
		public float Scale;
	}

	private static float Step0X=0.1f;
	private static float Step0Z=0.1f;
	private static float[,,] Mesh=null;
	private static float[,]
		Rp=null,
		Gp=null,
		Bp=null;

	/// <summary>
	/// Gives a field its bit width for PrimitiveConversion.ToLong, and a field can carry at most
	/// one of these.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	private sealed class BitfieldLengthAttribute : Attribute {
		uint length;
		public BitfieldLengthAttribute(uint length) {
			this.length = length;
		}

		public uint Length { get { return length; } }
	}

	private static class PrimitiveConversion {
		/// <summary>
		/// Packs the attributed public fields of t into one long, in the order GetFields returns
		/// them, with each field masked to its length and shifted left by the sum of the earlier
		/// lengths; for example, lengths 3 and 5 with values 5 and 2 give 5 | (2&lt;&lt;3) = 21.
		/// Fields without the attribute are skipped, and each attributed field must hold a uint
		/// because its boxed value is unboxed as uint.
		/// </summary>
		public static long ToLong<T>(T t) where T : struct {

			long bitfield = 0;
			int bits = 0;
			foreach (System.Reflection.FieldInfo field in t.GetType().GetFields()) {
				object[] attributes = field.GetCustomAttributes(typeof(BitfieldLengthAttribute), false);
				if (attributes.Length==1) {
					uint length = ((BitfieldLengthAttribute)attributes[0]).Length;
					long mask=0;
					for (int j=0; j<length; j++) {
						mask |= 1U<<j;
					}
					bitfield |= ((uint)field.GetValue(t) & mask) << bits;
					bits+= (int)length;
				}
			}
			return bitfield;
		}
	}

	/// <summary>
	/// Selecting this radio button makes box row index 1 the active box of group 3: it enables that
	/// row's controls, reads its height (scaled by m2Ft when nUnits is 2), updates the model and a
	/// visible EQ dialog, and, while group 3 is on, marks all cached iso and SPL data stale before
	/// restarting. Unchecking only disables the row's controls.
	/// </summary>
	private void rbSp3_2_CheckedChanged(object sender, EventArgs e) {
		if (!bRecalc) return;
		if (!rbSp3_2.Checked) {
			cbBox3_2.Enabled=false;
			chbMS3_2.Enabled=false;
			chbBN3_2.Enabled=false;
			cbTap3_2.Enabled=false;
			tbSA3_2.Enabled=false;
			vsbSA1d3_2.Enabled=false;
			tbSp3Y_2.Enabled=false;
			return;
		}
		cbBox3_2.Enabled=true;
		chbMS3_2.Enabled=true;
		cbTap3_2.Enabled=true;
		tbSA3_2.Enabled=true;
		vsbSA1d3_2.Enabled=true;
		tbSp3Y_2.Enabled=true;
		// The BN box is off for CBT50 and CBT70JE, while MS is off only for CBT70JE.
		chbBN3_2.Enabled = Box_type3[1]!=BoxTypes.CBT50;
		if (Box_type3[1]==BoxTypes.CBT70JE) {
			chbBN3_2.Enabled=false;
			chbMS3_2.Enabled=false;
		} else {
			chbMS3_2.Enabled=true;
		}
		Sp3Y=float.Parse(tbSp3Y_2.Text);
		if (nUnits==2) Sp3Y*=m2Ft;
		DataChanged();
		nBoxSel3=2;
		ModelChange(2, Box_type3[1], chbMS_Arr3[1].Checked, chbBN_Arr3[1].Checked);
		if (EqDlg3!=null && EqDlg3.Visible) {
			EqDlg3.nB=1;
			// The EQ dialog gets this box's 21 attenuation values from row 1 of nEqAttFr3.
			for (int i=0; i<21; i++) EqDlg3.nAttFr[i]=nEqAttFr3[1,i];
			EqDlg3.Reset();
		}
		if (chbSp3.Checked) {
			DLLInit(true);
			for (int i=0; i<4; i++) {
				bIsoDataGood[i]=false;
				bSPLDataGood[i]=false;
			}
			for (int i=0; i<3; i++) bCalcIsoGL[i]=false;
			panelRoom.Refresh();
			panFRtxt.Refresh();
			AcousticRestart();
		}
	}

	/// <summary>
	/// Follows the same steps as rbSp3_2_CheckedChanged, but for box row index 2 and nBoxSel3 set
	/// to 3.
	/// </summary>
	private void rbSp3_3_CheckedChanged(object sender, EventArgs e) {
		if (!bRecalc) return;
		if (!rbSp3_3.Checked) {
			cbBox3_3.Enabled=false;
			chbMS3_3.Enabled=false;
			chbBN3_3.Enabled=false;
			cbTap3_3.Enabled=false;
			tbSA3_3.Enabled=false;
			vsbSA1d3_3.Enabled=false;
			tbSp3Y_3.Enabled=false;
			return;
		}
		cbBox3_3.Enabled=true;
		chbMS3_3.Enabled=true;
		cbTap3_3.Enabled=true;
		tbSA3_3.Enabled=true;
		vsbSA1d3_3.Enabled=true;
		tbSp3Y_3.Enabled=true;
		chbBN3_3.Enabled = Box_type3[2]!=BoxTypes.CBT50;
		if (Box_type3[2]==BoxTypes.CBT70JE) {
			chbBN3_3.Enabled=false;
			chbMS3_3.Enabled=false;
		} else {
			chbMS3_3.Enabled=true;
		}
		Sp3Y=float.Parse(tbSp3Y_3.Text);
		if (nUnits==2) Sp3Y*=m2Ft;
		DataChanged();
		nBoxSel3=3;
		ModelChange(2, Box_type3[2], chbMS_Arr3[2].Checked, chbBN_Arr3[2].Checked);
		if (EqDlg3!=null && EqDlg3.Visible) {
			EqDlg3.nB=2;
			for (int i=0; i<21; i++) EqDlg3.nAttFr[i]=nEqAttFr3[2,i];
			EqDlg3.Reset();
		}
		if (chbSp3.Checked) {
			DLLInit(true);
			for (int i=0; i<4; i++) {
				bIsoDataGood[i]=false;
				bSPLDataGood[i]=false;
			}
			for (int i=0; i<3; i++) bCalcIsoGL[i]=false;
			panelRoom.Refresh();
			panFRtxt.Refresh();
			AcousticRestart();
		}
	}

	/// <summary>
	/// Follows the same steps as rbSp3_2_CheckedChanged, but for box row index 3 and nBoxSel3 set
	/// to 4.
	/// </summary>
	private void rbSp3_4_CheckedChanged(object sender, EventArgs e) {
		if (!bRecalc) return;
		if (!rbSp3_4.Checked) {
			cbBox3_4.Enabled=false;
			chbMS3_4.Enabled=false;
			chbBN3_4.Enabled=false;
			cbTap3_4.Enabled=false;
			tbSA3_4.Enabled=false;
			vsbSA1d3_4.Enabled=false;
			tbSp3Y_4.Enabled=false;
			return;
		}
		cbBox3_4.Enabled=true;
		chbMS3_4.Enabled=true;
		cbTap3_4.Enabled=true;
		tbSA3_4.Enabled=true;
		vsbSA1d3_4.Enabled=true;
		tbSp3Y_4.Enabled=true;
		chbBN3_4.Enabled = Box_type3[3]!=BoxTypes.CBT50;
		if (Box_type3[3]==BoxTypes.CBT70JE) {
			chbBN3_4.Enabled=false;
			chbMS3_4.Enabled=false;
		} else {
			chbMS3_4.Enabled=true;
		}
		Sp3Y=float.Parse(tbSp3Y_4.Text);
		if (nUnits==2) Sp3Y*=m2Ft;
		DataChanged();
		nBoxSel3=4;
		ModelChange(2, Box_type3[3], chbMS_Arr3[3].Checked, chbBN_Arr3[3].Checked);
		if (EqDlg3!=null && EqDlg3.Visible) {
			EqDlg3.nB=3;
			for (int i=0; i<21; i++) EqDlg3.nAttFr[i]=nEqAttFr3[3,i];
			EqDlg3.Reset();
		}
		if (chbSp3.Checked) {
			DLLInit(true);
			for (int i=0; i<4; i++) {
				bIsoDataGood[i]=false;
				bSPLDataGood[i]=false;
			}
			for (int i=0; i<3; i++) bCalcIsoGL[i]=false;
			panelRoom.Refresh();
			panFRtxt.Refresh();
			AcousticRestart();
		}
	}

	/// <summary>
	/// nBoxNum counts the checked speaker groups. Checking a group moves the view off ISO and
	/// disables it, and unchecking re-enables ISO. When the count reaches zero, checking group 2
	/// raises that box's handler, which counts it back up to one, so at least one group stays on.
	/// </summary>
	private void chbSp1_CheckedChanged(object sender, EventArgs e) {
		DataChanged();
		if (chbSp1.Checked) {
			nBoxNum++;
			if (rbISO.Checked) rbColMap.Checked=true;
			rbISO.Enabled=false;
		} else {
			nBoxNum--;
			if (nBoxNum==0) {
				bRedraw=false;
				chbSp2.Checked=true;
			}
			rbISO.Enabled=true;
		}
		AcousticRestart();
	}

	/// <summary>
	/// Follows the same pattern as chbSp1, and falls back to group 1 when no group is left on.
	/// </summary>
	private void chbSp2_CheckedChanged(object sender, EventArgs e) {
		DataChanged();
		if (chbSp2.Checked) {
			nBoxNum++;
			if (rbISO.Checked) rbColMap.Checked=true;
			rbISO.Enabled=false;
		} else {
			nBoxNum--;
			if (nBoxNum==0) chbSp1.Checked=true;
			rbISO.Enabled=true;
		}
		AcousticRestart();
	}

	private void chbSp3_CheckedChanged(object sender, EventArgs e) {
		DataChanged();
		if (chbSp3.Checked) {
			nBoxNum++;
			if (rbISO.Checked) rbColMap.Checked=true;
			rbISO.Enabled=false;
		} else {
			nBoxNum--;
			if (nBoxNum==0) chbSp1.Checked=true;
			rbISO.Enabled=true;
		}
		AcousticRestart();
	}

	/// <summary>
	/// The check box's Tag holds the microphone index. CalcSPLflat does nothing for an unchecked
	/// microphone, so its four readouts are cleared here.
	/// </summary>
	private void chbMic_CheckedChanged(object sender, EventArgs e) {
		int mic=(int)((CheckBox)sender).Tag;
		CalcSPLflat(mic);
		if (!chbMicArr[mic].Checked) {
			tbSPLbMicArr[mic].Text="";
			tbSPLnMicArr[mic].Text="";
			tbFlatbMicArr[mic].Text="";
			tbFlatnMicArr[mic].Text="";
		}
	}

	/// <summary>
	/// For microphone N it computes two bands, b and n, each from combo indices over LevFR. It
	/// averages power 10^(L/10) over the inclusive bins, converts the mean back to dB, and shows
	/// flatness as +(max−mean)/−(mean−min). For example, levels 80 and 90 dB average to
	/// 10·log10(5.5e8) ≈ 87.4 dB, which shows as +2.6/−7.4.
	/// </summary>
	private void CalcSPLflat(int N) {
		if (!chbMicArr[N].Checked) return;
		int b1=cbFrB1.SelectedIndex;
		int b2=cbFrB2.SelectedIndex;
		// An end index at or below the start index is rejected. A bad b band returns before the n
		// band is computed at all.
		if (b2<=b1) {
			MessageBox.Show("Wrong Frequency Range", "Error");
			tbSPLbMicArr[N].Text="";
			tbFlatbMicArr[N].Text="";
			return;
		}
		int n1=cbFrN1.SelectedIndex;
		int n2=cbFrN2.SelectedIndex;
		if (n2<=n1) {
			MessageBox.Show("Wrong Frequency Range", "Error");
			tbSPLnMicArr[N].Text="";
			tbFlatnMicArr[N].Text="";
			return;
		}
		Psum1[N]=0f;
		Lmax1[N]=LevFR[N,b1];
		Lmin1[N]=LevFR[N,b1];
		for (int i=b1; i<=b2; i++) {
			Psum1[N]+=(float)Math.Pow(10d, LevFR[N,i]/10d);
			if (Lmax1[N]<LevFR[N,i]) Lmax1[N]=LevFR[N,i];
			if (Lmin1[N]>LevFR[N,i]) Lmin1[N]=LevFR[N,i];
		}
		Psum1[N]/=b2-b1+1;
		float spl=(float)(10d*Math.Log10(Psum1[N]));
		tbSPLbMicArr[N].Text=spl.ToString(Form01);
		tbFlatbMicArr[N].Text="+"+(Lmax1[N]-spl).ToString(Form01)+"/-"+(spl-Lmin1[N]).ToString(Form01);

		Psum2[N]=0f;
		Lmax2[N]=LevFR[N,n1];
		Lmin2[N]=LevFR[N,n1];
		for (int i=n1; i<=n2; i++) {
			Psum2[N]+=(float)Math.Pow(10d, LevFR[N,i]/10d);
			if (Lmax2[N]<LevFR[N,i]) Lmax2[N]=LevFR[N,i];
			if (Lmin2[N]>LevFR[N,i]) Lmin2[N]=LevFR[N,i];
		}
		Psum2[N]/=n2-n1+1;
		spl=(float)(10d*Math.Log10(Psum2[N]));
		tbSPLnMicArr[N].Text=spl.ToString(Form01);
		tbFlatnMicArr[N].Text="+"+(Lmax2[N]-spl).ToString(Form01)+"/-"+(spl-Lmin2[N]).ToString(Form01);
	}

	/// <summary>
	/// Validates the b band once for all six microphones and clears their b readouts if it is
	/// reversed. Otherwise it recomputes every microphone that has a curve in bFR.
	/// </summary>
	private void cbFrB1_SelectedIndexChanged(object sender, EventArgs e) {
		if (!bRecalc) return;
		if (cbFrB2.SelectedIndex<=cbFrB1.SelectedIndex) {
			MessageBox.Show("Wrong Frequency Range", "Error");
			for (int i=0; i<6; i++) {
				tbSPLbMicArr[i].Text="";
				tbFlatbMicArr[i].Text="";
			}
			return;
		}
		for (int i=0; i<6; i++) {
			if (bFR[i]) CalcSPLflat(i);
		}
	}

	/// <summary>
	/// Does the same as cbFrB1_SelectedIndexChanged and is raised by the other end of the b band.
	/// </summary>
	private void cbFrB2_SelectedIndexChanged(object sender, EventArgs e) {
		if (!bRecalc) return;
		if (cbFrB2.SelectedIndex<=cbFrB1.SelectedIndex) {
			MessageBox.Show("Wrong Frequency Range", "Error");
			for (int i=0; i<6; i++) {
				tbSPLbMicArr[i].Text="";
				tbFlatbMicArr[i].Text="";
			}
			return;
		}
		for (int i=0; i<6; i++) {
			if (bFR[i]) CalcSPLflat(i);
		}
	}

	/// <summary>
	/// Does the same check for the n band and clears only the n readouts.
	/// </summary>
	private void cbFrN1_SelectedIndexChanged(object sender, EventArgs e) {
		if (!bRecalc) return;
		if (cbFrN2.SelectedIndex<=cbFrN1.SelectedIndex) {
			MessageBox.Show("Wrong Frequency Range", "Error");
			for (int i=0; i<6; i++) {
				tbSPLnMicArr[i].Text="";
				tbFlatnMicArr[i].Text="";
			}
			return;
		}
		for (int i=0; i<6; i++) {
			if (bFR[i]) CalcSPLflat(i);
		}
	}

	/// <summary>
	/// Does the same as cbFrN1_SelectedIndexChanged and is raised by the other end of the n band.
	/// </summary>
	private void cbFrN2_SelectedIndexChanged(object sender, EventArgs e) {
		if (!bRecalc) return;
		if (cbFrN2.SelectedIndex<=cbFrN1.SelectedIndex) {
			MessageBox.Show("Wrong Frequency Range", "Error");
			for (int i=0; i<6; i++) {
				tbSPLnMicArr[i].Text="";
				tbFlatnMicArr[i].Text="";
			}
			return;
		}
		for (int i=0; i<6; i++) {
			if (bFR[i]) CalcSPLflat(i);
		}
	}

	/// <summary>
	/// PmaxFR is the level at the plot's top edge, as panFR_MouseDown uses it. A small decrement
	/// raises it by 5 dB and a small increment lowers it, and other scroll types change nothing.
	/// </summary>
	private void vsbPmax_Scroll(object sender, ScrollEventArgs e) {
		if (e.Type==ScrollEventType.EndScroll) return;
		if (e.Type==ScrollEventType.SmallDecrement) {
			PmaxFR+=5f;
			panFRtxt.Refresh();
		} else if (e.Type==ScrollEventType.SmallIncrement) {
			PmaxFR-=5f;
			panFRtxt.Refresh();
		}
	}

	/// <summary>
	/// Tag is the row index k. Only the selected row with box index 3 or lower marks the project as
	/// changed, and a restart follows only while group 1 is on. The two handlers below do the same
	/// for groups 2 and 3.
	/// </summary>
	private void cbTap1_SelectedIndexChanged(object sender, EventArgs e) {
		int k=(int)((ComboBox)sender).Tag;
		if (!rbSpArr1[k].Checked) return;
		if (cbBoxArr1[k].SelectedIndex>3) return;
		DataChanged();
		if (chbSp1.Checked) AcousticRestart();
	}

	private void cbTap2_SelectedIndexChanged(object sender, EventArgs e) {
		int k=(int)((ComboBox)sender).Tag;
		if (!rbSpArr2[k].Checked) return;
		if (cbBoxArr2[k].SelectedIndex>3) return;
		DataChanged();
		if (chbSp2.Checked) AcousticRestart();
	}

	private void cbTap3_SelectedIndexChanged(object sender, EventArgs e) {
		int k=(int)((ComboBox)sender).Tag;
		if (!rbSpArr3[k].Checked) return;
		if (cbBoxArr3[k].SelectedIndex>3) return;
		DataChanged();
		if (chbSp3.Checked) AcousticRestart();
	}

	private void printPreviewToolStripButton_Click(object sender, EventArgs e) {
		PrintPrev();
	}

	/// <summary>
	/// Closes the menu and pumps messages first, so the drop-down is gone from the form's pixels
	/// before PrintPrev copies them.
	/// </summary>
	private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e) {
		fileToolStripMenuItem.HideDropDown();
		this.Refresh();
		Application.DoEvents();
		PrintPrev();
	}

	/// <summary>
	/// Copies the client area into MyImage with BitBlt. In colour map view it also draws bmpPr at
	/// the GL window's offset after setting bPrint and refreshing GLwin, then opens the preview.
	/// Any exception is shown in a message box.
	/// </summary>
	private void PrintPrev() {
		try {
			Graphics gForm=this.CreateGraphics();
			MyImage?.Dispose();
			MyImage=new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, gForm);
			Graphics gImage=Graphics.FromImage(MyImage);
			IntPtr hdcForm=gForm.GetHdc();
			IntPtr hdcImage=gImage.GetHdc();
			BitBlt(hdcImage, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, hdcForm, 0, 0, 0x00CC0020);
			// Each HDC is released before its Graphics is disposed, since a Graphics cannot be
			// used while its HDC is held.
			gForm.ReleaseHdc(hdcForm);
			gImage.ReleaseHdc(hdcImage);
			gForm.Dispose();
			gImage.Dispose();
			if (rbColMap.Checked) {
				// The panel and GL window locations are added together to place the map inside the
				// captured image.
				int x0=panelText.Location.X+GLwin.Location.X;
				int y0=panelText.Location.Y+GLwin.Location.Y;
				for (int i=0; i<100; i++) {
					for (int j=0; j<100; j++) {
						MyImage.SetPixel(x0+i, y0+j, Color.FromArgb(255, 0, 0));
					}
				}
				bPrint=true;
				GLwin.Refresh();
				Graphics gMap=Graphics.FromImage(MyImage);
				gMap.DrawImage(bmpPr, new Point(x0, y0));
				gMap.Dispose();
			}
			// Mono's print dialog and preview each leave their own print controller on prnDoc, so a
			// plain one is set before each preview and print dialog.
			prnDoc.PrintController=new StandardPrintController();
			// The document name includes FileName once a file has been named.
			prevDlg.Document=prnDoc;
			if (FileName.Length==0)
				prevDlg.Document.DocumentName="DRADETIA CBT Calculator";
			else
				prevDlg.Document.DocumentName="DRADETIA CBT Calculator - "+FileName;
			prevDlg.WindowState=FormWindowState.Maximized;
			prevDlg.ShowDialog();
		} catch (Exception ex) {
			MessageBox.Show(ex.ToString());
		}
	}

	/// <summary>
	/// Scales MyImage to fit the margin bounds with its aspect ratio kept, using the side that
	/// overflows more. For example, a 1000×500 image in 650×900 margins gives 1.54 &gt; 0.56, so it
	/// prints at 650×325 (integer division truncates). Only one page is printed.
	/// </summary>
	private void prnDoc_PrintPage(object sender, PrintPageEventArgs e) {
		Graphics g=e.Graphics;
		Image img=MyImage;
		Rectangle margins=e.MarginBounds;
		int w=img.Width;
		int h=img.Height;
		if ((float)w/margins.Width > (float)h/margins.Height) {
			w=margins.Width;
			h=img.Height*margins.Width/img.Width;
		} else {
			h=margins.Height;
			w=img.Width*margins.Height/img.Height;
		}
		Rectangle dest=new Rectangle(margins.X, margins.Y, w, h);
		// dest is in the page's 1/100 inch, but Mono draws the printer page's default unit as
		// points; drawn in points scaled by 72/100 it lands in the margins on .NET and Mono alike.
		g.PageUnit=GraphicsUnit.Point;
		g.ScaleTransform(0.72f, 0.72f);
		g.DrawImage(img, dest, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
	}

	/// <summary>
	/// Captures the form as PrintPrev does but without the GL overlay, and prints only if the
	/// dialog returns OK.
	/// </summary>
	private void PrintOut() {
		Graphics gForm=this.CreateGraphics();
		MyImage?.Dispose();
		MyImage=new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, gForm);
		Graphics gImage=Graphics.FromImage(MyImage);
		IntPtr hdcForm=gForm.GetHdc();
		IntPtr hdcImage=gImage.GetHdc();
		BitBlt(hdcImage, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, hdcForm, 0, 0, 0x00CC0020);
		gForm.ReleaseHdc(hdcForm);
		gImage.ReleaseHdc(hdcImage);
		gForm.Dispose();
		gImage.Dispose();
		prnDoc.PrintController=new StandardPrintController();
		prnDlg.Document=prnDoc;
		if (prnDlg.ShowDialog()==DialogResult.OK) prnDoc.Print();
	}

	/// <summary>
	/// Prints the existing MyImage without taking a new capture, so it relies on an earlier
	/// PrintPrev or PrintOut.
	/// </summary>
	private void PrintFromPrevOut() {
		prnDoc.PrintController=new StandardPrintController();
		prnDlg.Document=prnDoc;
		if (prnDlg.ShowDialog()==DialogResult.OK) prnDoc.Print();
	}

	/// <summary>
	/// Only stores the stream and its type in fields.
	/// </summary>
	public void StartPrint(Stream streamToPrint, string streamType) {
		this.streamToPrint=streamToPrint;
		this.streamType=streamType;
	}

	/// <summary>
	/// Rejects text that is not a number or is negative, then returns focus to the box. The room
	/// width RW is the entered value minus XGrmin, so 10 with XGrmin 2 gives 8. An unchanged RW
	/// stops here.
	/// </summary>
	private void tbXmax_Leave(object sender, EventArgs e) {
		float width=0f;
		bool valid=true;
		try {
			width=float.Parse(tbXmax.Text);
		} catch (Exception) {
			valid=false;
		}
		if (!valid || width<0f) {
			MessageBox.Show("Error! Please reenter value for room width.");
			tbXmax.Focus();
			tbXmax.SelectAll();
			return;
		}
		XGrmax=width;
		RWuser=width-XGrmin;
		nRWunit=nUnits;
		if (RW==RWuser) return;
		RW=RWuser;
		CalcAutoSize();
		// Speaker X positions are clamped to the new RW and Y positions to RH as it stands after
		// CalcAutoSize. Each clamped value is written back to its text box, and for Y that is the
		// box of the selected row (row 0 when no other row is checked).
		if (Sp1X>RW) {
			Sp1X=RW;
			tbSp1X.Text=Sp1X.ToString(Form01);
		}
		if (Sp2X>RW) {
			Sp2X=RW;
			tbSp2X.Text=Sp2X.ToString(Form01);
		}
		if (Sp3X>RW) {
			Sp3X=RW;
			tbSp3X.Text=Sp3X.ToString(Form01);
		}
		if (Sp1Y>RH) {
			Sp1Y=RH;
			int k=0;
			if (rbSp1_2.Checked) k=1;
			else if (rbSp1_3.Checked) k=2;
			else if (rbSp1_4.Checked) k=3;
			tbSpY_Arr1[k].Text=Sp1Y.ToString(Form01);
		}
		if (Sp2Y>RH) {
			Sp2Y=RH;
			int k=0;
			if (rbSp2_2.Checked) k=1;
			else if (rbSp2_3.Checked) k=2;
			else if (rbSp2_4.Checked) k=3;
			tbSpY_Arr2[k].Text=Sp2Y.ToString(Form01);
		}
		if (Sp3Y>RH) {
			Sp3Y=RH;
			int k=0;
			if (rbSp3_2.Checked) k=1;
			else if (rbSp3_3.Checked) k=2;
			else if (rbSp3_4.Checked) k=3;
			tbSpY_Arr3[k].Text=Sp3Y.ToString(Form01);
		}
		CalcFR();
		panelText.Refresh();
		AcousticRestart();
	}

	/// <summary>
	/// Enter commits the value as leaving the box would, and Handled stops any further processing
	/// of the key.
	/// </summary>
	private void tbXmax_KeyPress(object sender, KeyPressEventArgs e) {
		if (e.KeyChar=='\r') {
			tbXmax_Leave(sender, new EventArgs());
			e.Handled=true;
		}
	}

	private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
		Close();
	}

	/// <summary>
	/// With unsaved changes it asks first: Yes saves (untitled projects go through
	/// SaveProject(null)), No discards, and Cancel aborts.
	/// </summary>
	private void newToolStripMenuItem_Click(object sender, EventArgs e) {
		if (bFileChange) {
			DialogResult res;
			if (FileName.Length==0) {
				res=MessageBox.Show("Do you want to save the changes to \"Untitled\"", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
				if (res==DialogResult.Yes) SaveProject(null);
				else if (res==DialogResult.Cancel) return;
			} else {
				res=MessageBox.Show("Do you want to save the changes to \""+Path.GetFileName(FileName)+"\"", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
				if (res==DialogResult.Yes) SaveProject(FileName);
				else if (res==DialogResult.Cancel) return;
			}
			// A save that failed or was cancelled keeps the project.
			if (res==DialogResult.Yes && bFileChange) return;
		}
		// bRecalc is cleared so that handlers fired during the reset return at once. nBoxNum
		// restarts at 1, the count of checked speaker groups.
		bRecalc=false;
		nBoxNum=1;
		cbLockSp.Checked=false;
		cbLockPlanes.Checked=false;
		ProjectInit();
		GraphInit();
		CalcAutoSize();
		panelText.Refresh();
		ColMapCalc(true);
		panelText.Refresh();
	}

	/// <summary>
	/// Sets the modified flag once, so the title gets a single asterisk no matter how many edits
	/// follow.
	/// </summary>
	private void DataChanged() {
		if (bFileChange) return;
		bFileChange=true;
		this.Text+="*";
	}

	private void tbProject_TextChanged(object sender, EventArgs e) {
		DataChanged();
	}

	private void cbLockSp_CheckedChanged(object sender, EventArgs e) {
		DataChanged();
	}

	private void cbLockPlanes_CheckedChanged(object sender, EventArgs e) {
		DataChanged();
	}

	/// <summary>
	/// Clears the hover and selection flags for all four planes and the three box groups, so
	/// nothing stays highlighted after the pointer leaves.
	/// </summary>
	private void GLwin_MouseLeave(object sender, EventArgs e) {
		for (int i=0; i<4; i++) {
			bCntrPl[i]=false;
			bFrPl[i]=false;
			bRrPl[i]=false;
			bSel[i]=false;
		}
		bBoxes1=false;
		bBoxes2=false;
		bBoxes3=false;
		GLwin.Refresh();
	}

	private void panelRoom_MouseLeave(object sender, EventArgs e) {
		for (int i=0; i<4; i++) {
			bCntrPl[i]=false;
			bFrPl[i]=false;
			bRrPl[i]=false;
			bSel[i]=false;
		}
		bBoxes1=false;
		bBoxes2=false;
		bBoxes3=false;
		panelRoom.Refresh();
	}

	/// <summary>
	/// Fmark and Nmark are refreshed when the marker is turned on, so the plot shows a current
	/// position.
	/// </summary>
	private void showMarkerToolStripMenuItem_Click(object sender, EventArgs e) {
		showMarkerToolStripMenuItem.Checked=!showMarkerToolStripMenuItem.Checked;
		bShowMarker=showMarkerToolStripMenuItem.Checked;
		if (bShowMarker) GetMarkFreq();
		panFRtxt.Refresh();
	}

	/// <summary>
	/// The x axis is CoefX·log10(f/20), which puts 20 Hz at pixel 0. Anything past 10 kHz's
	/// position maps to 10000 Hz at index 20, and anything at or left of 0 maps to Fmin at index 0.
	/// Otherwise it snaps to the nearer of two neighbouring table entries; for example, Xmark 105
	/// between positions 100 and 120 picks the lower one.
	/// </summary>
	private void GetMarkFreq() {
		Fmark=-1f;
		float prevPos=0f;
		float pos=(float)(CoefX*Math.Log10(500d));
		if (Xmark>pos) {
			Fmark=10000f;
			Nmark=20;
			return;
		}
		if (Xmark<=0) {
			Fmark=Fmin;
			Nmark=0;
			return;
		}
		for (int i=0; i<Frequency.Length; i++) {
			pos=(float)(CoefX*Math.Log10(Frequency[i]/20f));
			// Snaps to whichever neighbouring table frequency is closer on the log axis; left of
			// the first one it snaps to that one.
			if (pos>Xmark) {
				if (i==0 || pos-Xmark<Xmark-prevPos) {
					Fmark=Frequency[i];
					Nmark=i;
				} else {
					Fmark=Frequency[i-1];
					Nmark=i-1;
				}
				break;
			}
			prevPos=pos;
		}
		// If no table position lies right of Xmark, the marker falls back to 1000 Hz at index 16.
		if (Fmark==-1f) {
			Fmark=1000f;
			Nmark=16;
		}
	}

	private void legendAtBottomToolStripMenuItem_Click(object sender, EventArgs e) {
		legendAtBottomToolStripMenuItem.Checked=!legendAtBottomToolStripMenuItem.Checked;
		// bLegendTop is always the opposite of the menu item's check mark.
		bLegendTop=!legendAtBottomToolStripMenuItem.Checked;
		panFRtxt.Refresh();
	}

	/// <summary>
	/// A right click enables the first context menu item only when at least one curve is shown. A
	/// left click moves the marker and turns Y into a level at Yh/40 pixels per dB, so Yh 400,
	/// PmaxFR 100 and Y 150 give 85 dB. It then selects the curve closest at Nmark, provided it is
	/// less than 40 dB away.
	/// </summary>
	private void panFR_MouseDown(object sender, MouseEventArgs e) {
		if (e.Button==MouseButtons.Right) {
			bool anyCurve=false;
			for (int i=0; i<6; i++) {
				if (bFR[i]) anyCurve=true;
			}
			contMenuFrResp.Items[0].Enabled=anyCurve;
			return;
		}
		if (e.Button==MouseButtons.Left && bShowMarker) {
			Xmark=e.X;
			GetMarkFreq();
			float scale=Yh/40f;
			float level=PmaxFR-e.Y/scale;
			float best=40f;
			for (int i=0; i<6; i++) {
				if (bFR[i] && best>Math.Abs(level-LevFR[i,Nmark])) {
					best=Math.Abs(level-LevFR[i,Nmark]);
					NumCurve=i;
				}
			}
			panFRtxt.Refresh();
		}
	}

	/// <summary>
	/// Dragging moves the marker but keeps the selected curve.
	/// </summary>
	private void panFR_MouseMove(object sender, MouseEventArgs e) {
		if (e.Button==MouseButtons.Left && bShowMarker) {
			Xmark=e.X;
			GetMarkFreq();
			panFRtxt.Refresh();
		}
	}

	/// <summary>
	/// Works only while the marker is shown and panFR has focus. Left and Right step Nmark within 0
	/// to 26. With more than one curve shown, Up picks the next higher-indexed visible curve,
	/// wrapping to the lowest, and Down picks the next lower, wrapping to the highest. Every key is
	/// marked handled while these conditions hold.
	/// </summary>
	private void CBT_KeyDown(object sender, KeyEventArgs e) {
		if (!bShowMarker || !panFR.Focused) return;
		int curves=0;
		for (int i=0; i<6; i++) {
			if (bFR[i]) curves++;
		}
		int startCurve=NumCurve;
		if (e.KeyCode==Keys.Left) {
			if (Nmark>0) {
				Nmark--;
				Fmark=Frequency[Nmark];
			}
		} else if (e.KeyCode==Keys.Right && Nmark<26) {
			Nmark++;
			Fmark=Frequency[Nmark];
		}
		if (curves>1) {
			if (e.KeyCode==Keys.Up) {
				for (int i=0; i<6; i++) {
					if (bFR[i] && i>NumCurve) {
						NumCurve=i;
						break;
					}
				}
				if (startCurve==NumCurve) {
					for (int i=0; i<NumCurve; i++) {
						if (bFR[i]) {
							NumCurve=i;
							break;
						}
					}
				}
			} else if (e.KeyCode==Keys.Down) {
				for (int i=5; i>=0; i--) {
					if (bFR[i] && i<NumCurve) {
						NumCurve=i;
						break;
					}
				}
				if (startCurve==NumCurve) {
					for (int i=5; i>NumCurve; i--) {
						if (bFR[i]) {
							NumCurve=i;
							break;
						}
					}
				}
			}
		}
		e.Handled=true;
		panFRtxt.Refresh();
	}
}
}
