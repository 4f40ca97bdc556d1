/*
 * Sets up the CBT main form and the state that the rest of the partial class shares. The
 * constructor swaps the print preview's print button for one routed to printButton_Click,
 * allocates the per-group arrays and the three equaliser dialogs inside a guarded block, then
 * wires printing and GL drawing and fills the colour tables. Form1_Load runs afterwards and
 * indexes the control arrays the constructor allocated. It then adapts fonts to the screen DPI,
 * swaps the frequency check boxes for radio buttons, loads the DLL and initialises the project,
 * opening one named on the command line. panFR_Arrow lets arrow keys move a frequency marker and
 * step between enabled curves.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace GARVITIA
{
  public partial class CBT : Form
    {
        /// <summary>
        /// Its PrintPage handler and landscape orientation are set near the end of the constructor.
        /// </summary>
        protected PrintDocument prnDoc = new PrintDocument();
        protected PrintDialog prnDlg = new PrintDialog();
        protected PrintPreviewDialog prevDlg = new PrintPreviewDialog();
        /// <summary>
        /// Starts as an empty strip; the constructor replaces it with the preview dialog's second
        /// control, or with null when that control is not a ToolStrip.
        /// </summary>
        private ToolStrip TS = new ToolStrip();
        // constructor
        public CBT()
        {
          InitializeComponent();
          panFR.Arrow += new EventHandler(panFR_Arrow);
          // The as cast gives null when the dialog's second control is something else, and then
          // the whole toolbar rebuild below is skipped.
          TS = prevDlg.Controls[1] as ToolStrip;
          if (TS != null)
          {
          // Copies every item except the first, shifted down by one: a strip of N items gives N-1
          // entries, with item i+1 stored in slot i.
          ToolStripItem[] myItems = new ToolStripItem[TS.Items.Count - 1];
          for (int i = 0; i < myItems.Length; i++)
          {
            myItems[i] = TS.Items[i + 1];
          }
          ToolStripButton stdBtn = (ToolStripButton)TS.Items[0];
          stdBtn.Visible = false;
          // Only the tooltip is copied from the standard button, so the new button's click reaches
          // printButton_Click rather than the dialog's own printing.
          myPrintButton = new ToolStripButton();
          myPrintButton.ToolTipText = stdBtn.ToolTipText;
          myPrintButton.ImageIndex = 0;
          // After the clear only four buttons come back: the new print button and original items
          // 1, 2 and 9 (myItems[0], [1] and [8]). The original strip therefore needs at least ten
          // items, and every other original item is dropped.
          TS.Items.Clear();
          TS.Items.Add(myPrintButton);
          TS.Items.Add(myItems[0]);
          TS.Items.Add(myItems[1]);
          TS.Items.Add(myItems[8]);
          myPrintButton.Click += printButton_Click;
          }
          // Mono's preview dialog holds a ToolBar instead, whose first button is its print button.
          ToolBar TB = prevDlg.Controls[0] as ToolBar;
          // ButtonClick fires for any button on the bar; the lambda forwards a click only when it
          // came from Buttons[0].
          if (TB != null) TB.ButtonClick += (s, e) => { if (e.Button == TB.Buttons[0]) printButton_Click(s, e); };
          // If any allocation below throws, a message is shown and the constructor returns at
          // once. InitControls, the print wiring and all the colour tables after this block are
          // then never set.
          try
          {
            //дата
            data = new Data();
            Bdat = new DataBoxes();
            SpData = new SpeakerData();
            // Each of these holds 1 + 4 = 5 floats, one more than the four-slot control arrays
            // next to it.
            SA_Arr1 = new float[1 + 4];
            SA_Arr2 = new float[1 + 4];
            SA_Arr3 = new float[1 + 4];
            cbBoxArr1 = new ComboBox[4];
            cbBoxArr2 = new ComboBox[4];
            cbBoxArr3 = new ComboBox[4];
            tbSA_Arr1 = new TextBox[4];
            tbSA_Arr2 = new TextBox[4];
            tbSA_Arr3 = new TextBox[4];
            tbSpY_Arr1 = new TextBox[4];
            tbSpY_Arr2 = new TextBox[4];
            tbSpY_Arr3 = new TextBox[4];
            vsbSA1_Arr1 = new VScrollBar[4];
            vsbSA1_Arr2 = new VScrollBar[4];
            vsbSA1_Arr3 = new VScrollBar[4];
            chbMS_Arr1 = new CheckBox[4];
            chbMS_Arr2 = new CheckBox[4];
            chbMS_Arr3 = new CheckBox[4];
            chbBN_Arr1 = new CheckBox[4];
            chbBN_Arr2 = new CheckBox[4];
            chbBN_Arr3 = new CheckBox[4];
            cbTapArr1 = new ComboBox[4];
            cbTapArr2 = new ComboBox[4];
            cbTapArr3 = new ComboBox[4];
            rbSpArr1 = new RadioButton[4];
            rbSpArr2 = new RadioButton[4];
            rbSpArr3 = new RadioButton[4];
            tbPlArr = new TextBox[4, 4];
            chbMicArr = new CheckBox[6];
            tbSPLbMicArr = new TextBox[6];
            tbSPLnMicArr = new TextBox[6];
            tbFlatbMicArr = new TextBox[6];
            tbFlatnMicArr = new TextBox[6];
            // The second dimension of 21 matches the 21 bands in Frequency.
            nEqAttFr1 = new sbyte[4, 21];
            nEqAttFr2 = new sbyte[4, 21];
            nEqAttFr3 = new sbyte[4, 21];
            nEqAttFr01 = new sbyte[4, 21];
            nEqAttFr02 = new sbyte[4, 21];
            nEqAttFr03 = new sbyte[4, 21];
            SlGroup1 = new eqGROUP[4, 8];
            SlGroup2 = new eqGROUP[4, 8];
            SlGroup3 = new eqGROUP[4, 8];
            SlGroup01 = new eqGROUP[4, 8];
            SlGroup02 = new eqGROUP[4, 8];
            SlGroup03 = new eqGROUP[4, 8];
            Box_model = new Int32[3];
            CalcPoint = new PointF[3];
            Box_type1 = new BoxTypes[4];
            Box_type2 = new BoxTypes[4];
            Box_type3 = new BoxTypes[4];
            // new Int32[3] already holds zeros; these three assignments state that starting value
            // explicitly.
            Box_model[0] = 0;
            Box_model[1] = 0;
            Box_model[2] = 0;
            // Each group's four box slots start as CBT50LA. Every one of the 4 x 8 cells in all
            // six SlGroup arrays gets its own eqGROUP instance, so no cell is left null.
            for (int i = 0; i < 4; i++)
            {
              Box_type1[i] = BoxTypes.CBT50LA;
              Box_type2[i] = BoxTypes.CBT50LA;
              Box_type3[i] = BoxTypes.CBT50LA;

              for (int j = 0; j < 8; j++)
              {
                SlGroup1[i, j] = new eqGROUP();
                SlGroup2[i, j] = new eqGROUP();
                SlGroup3[i, j] = new eqGROUP();
                SlGroup01[i, j] = new eqGROUP();
                SlGroup02[i, j] = new eqGROUP();
                SlGroup03[i, j] = new eqGROUP();
              }
            }
            MaxSPL = new float[21];
            // 100 x 4 x 21: the last dimension again matches the 21 frequency bands.
            SPLpl = new float[100, 4, 21];
            EqDlg1 = new DlgEq();
            EqDlg1.Owner = this;
            // All three equaliser dialogs share EqDlg_Apply and EqDlg_Cancel; nDlg tells the
            // handler which group raised the event.
            EqDlg1.Apply += new EventHandler(EqDlg_Apply);
            EqDlg1.Cancel += new EventHandler(EqDlg_Cancel);
            // Each dialog is numbered 1, 2 or 3, matching its EqDlg field, so the shared handlers
            // can pick the right group.
            EqDlg1.nDlg = 1;
            EqDlg2 = new DlgEq();
            EqDlg2.Owner = this;
            EqDlg2.Apply += new EventHandler(EqDlg_Apply);
            EqDlg2.Cancel += new EventHandler(EqDlg_Cancel);
            EqDlg2.nDlg = 2;
            EqDlg3 = new DlgEq();
            EqDlg3.Owner = this;
            EqDlg3.Apply += new EventHandler(EqDlg_Apply);
            EqDlg3.Cancel += new EventHandler(EqDlg_Cancel);
            EqDlg3.nDlg = 3;
          }
          catch (Exception e)
          {
            MessageBox.Show("Error init data. Reason: " + e.Message, "ERROR",
            MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return;
          }

          // The room panel's size is captured before InitControls runs.
          nPlaneWidth = panelRoom.Width;
          nPlaneHeight = panelRoom.Height;

          InitControls();

          prnDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(prnDoc_PrintPage);
          prnDoc.DefaultPageSettings.Landscape = true;

          // Seven rows pair a threshold with an RGB colour at the same index: 100 red (255,0,0),
          // 72 yellow (255,252,0), 55 green, 40 cyan, 8 dark blue, 0 black, and a closing -1 also
          // black. The thresholds descend, and the declarations size each array to exactly seven
          // entries.
          nLev[0] = 100;
          nR[0] = 255; nG[0] = 0; nB[0] = 0;
          nLev[1] = 72;
          nR[1] = 255; nG[1] = 252; nB[1] = 0;
          nLev[2] = 55;
          nR[2] = 0; nG[2] = 180; nB[2] = 57;
          nLev[3] = 40;
          nR[3] = 0; nG[3] = 234; nB[3] = 255;
          nLev[4] = 8;
          nR[4] = 0; nG[4] = 3; nB[4] = 144;
          nLev[5] = 0;
          nR[5] = 0; nG[5] = 0; nB[5] = 0;
          nLev[6] = -1;
          nR[6] = 0; nG[6] = 0; nB[6] = 0;

          // All three entries get the same dark blue (0,0,127).
          nIsoR[0] = 0; nIsoG[0] = 0; nIsoB[0] = 127;
          nIsoR[1] = 0; nIsoG[1] = 0; nIsoB[1] = 127;
          nIsoR[2] = 0; nIsoG[2] = 0; nIsoB[2] = 127;

          // Each per-plane flag is reset to false. That includes bDrawFR, and the bIsoDataGood and
          // bSPLDataGood flags whose declaration comment calls them recalculation flags.
          for (int i = 0; i < 4; i++)
          {
            bIsoDataGood[i] = false;
            bSPLDataGood[i] = false;
            bFrPl[i] = false;
            bRrPl[i] = false;
            bCntrPl[i] = false;
            bDrawFR[i] = false;
          }
          bBoxes1 = bBoxes2 = bBoxes3 = false;

          for (int i = 0; i < 3; i++)
          {
            bCalcIsoGL[i] = false;
          }
          // The polygon line colours for indices 0 to 3 are red, black, green and blue.
          nLineR[0] = 255; nLineG[0] = 0; nLineB[0] = 0;
          nLineR[1] = 0; nLineG[1] = 0; nLineB[1] = 0;
          nLineR[2] = 0; nLineG[2] = 128; nLineB[2] = 0;
          nLineR[3] = 0; nLineG[3] = 0; nLineB[3] = 255;

          // The room panel background is (206,255,206), and its grid is drawn in grey
          // (192,192,192).
          panRoomR = 206;
          panRoomG = 255;
          panRoomB = 206;
          panRoomGridR = 192;
          panRoomGridG = 192;
          panRoomGridB = 192;

          ListPlaneR = 0;
          ListPlaneG = 0;
          ListPlaneB = 127;
					// Multiplying degrees by pi/180 gives radians, for example 90 * DegRad is
					// about 1.5708.
					DegRad = 0.017453292f;
          GLwin.Draw += new PaintEventHandler(GLwin_Draw);
        }

        /// <summary>
        /// Handles arrow keys on the frequency-response panel. Left and Right move the frequency
        /// marker, Up and Down step through the curves enabled in bFR, and the text panel is then
        /// redrawn.
        /// </summary>
        private void panFR_Arrow(object sender, EventArgs e)
        {
          // Nothing happens unless the marker is shown and panFR has focus.
          if (bShowMarker)
            if (panFR.Focused)
            {
              // nn counts the curves enabled in bFR. Switching curves with Up or Down needs at
              // least two of them.
              int nn = 0;
              for (int i = 0; i < 6; i++)
              {
                if (bFR[i])
                {
                  nn++;
                }
              }
              // The old value tells whether the forward search found a curve. If NumCurve is
              // unchanged, the search wraps around.
              int nOldCurve = NumCurve;
              // Nmark is kept in 0..20, the valid indices of the 21-entry Frequency table. For
              // example, Nmark 10 (1000 Hz) with Right becomes 11 and Fmark becomes 1250, while
              // Right at 20 does nothing.
              if (panFR.ArrowKey == Keys.Left)
              {
                if (Nmark > 0)
                {
                  Nmark--;
                  Fmark = Frequency[Nmark];
                }
              }
              else
                if (panFR.ArrowKey == Keys.Right)
                  if (Nmark < 20)
                  {
                    Nmark++;
                    Fmark = Frequency[Nmark];
                  }
              if (nn > 1)
              {
                // Up picks the first enabled curve above NumCurve. With bFR = {T,F,T,F,F,T} and
                // NumCurve 2, the result is 5.
                if (panFR.ArrowKey == Keys.Up)
                {
                  for (int k = 0; k < 6; k++)
                  {
                    if (bFR[k])
                      if (k > NumCurve)
                      {
                        NumCurve = k;
                        break;
                      }
                  }
                  // If no enabled curve lies above, the search wraps to the lowest enabled index
                  // below. From 5 in the example above, the result is 0.
                  if (nOldCurve == NumCurve)
                  {
                    for (int k = 0; k < NumCurve; k++)
                    {
                      if (bFR[k])
                      {
                        NumCurve = k;
                        break;
                      }
                    }
                  }
                }
                else
                  if (panFR.ArrowKey == Keys.Down)
                  {
                    // Down mirrors Up. It takes the nearest enabled curve below NumCurve; if there
                    // is none, it wraps to the highest enabled curve above. With the same bFR and
                    // NumCurve 0, the result is 5.
                    for (int k = 5; k >= 0; k--)
                    {
                      if (bFR[k])
                        if (k < NumCurve)
                        {
                          NumCurve = k;
                          break;
                        }
                    }
                    if (nOldCurve == NumCurve)
                    {
                      for (int k = 5; k > NumCurve; k--)
                      {
                        if (bFR[k])
                        {
                          NumCurve = k;
                          break;
                        }
                      }
                    }
                  }
              }
              // The text panel is redrawn after any handled key, even when neither the marker nor
              // the curve changed.
              panFRtxt.Refresh();
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
          using (Graphics graph = this.CreateGraphics())
          {
            dpiX = graph.DpiX;
            dpiY = graph.DpiY;
          }
          // These fonts are created on every load, but they are only assigned on the high-DPI
          // branch below.
          Font font1 = new Font(lblProject.Font.FontFamily, 7.0f, FontStyle.Bold);
          Font font2 = new Font(tbProject.Font.FontFamily, 7.0f);
          Font font3 = new Font(grbRoomDef.Font.FontFamily, 7.0f);
          Font font4 = new Font(lblSmooth.Font.FontFamily, 7.0f);
          Font font5 = new Font(tbSp1X.Font.FontFamily, 6.5f);
          Font font6 = new Font(cbLockSp.Font.FontFamily, 7.0f);
          Font font7 = new Font(btnBoxEQ1.Font.FontFamily, 6.5f);
          Font font13 = new Font(lblRev.Font.FontFamily, 5.5f);
          Font font8 = new Font(cbBox1_1.Font.FontFamily, 7.0f);
          Font font9 = new Font(chbMS1_1.Font.FontFamily, 6.0f);
          //High DPI screens
          if (dpiX >= 120.0f)
          {
            // 120 dpi is 125% of the 96 dpi baseline. At that scale or above, smaller fonts are
            // set, and nFRsize drops from 8 to 7 and nFrfnt from 14 to 12.
            lblProject.Font = font1;
            tbProject.Font = font2;
            grbRoomDef.Font = font3;
            grbUnits.Font = font3;
            grbSpSel.Font = font3;
            grbSPL.Font = font3;
            grbGrType.Font = font3;
            grbFreq.Font = font3;
            lblGain.Font = font4;
            lblDelay.Font = font4;
            lblSpLoc.Font = font4;
            lblSp.Font = font4;
            lblHor.Font = font4;
            lblVer.Font = font4;
            lblSetting.Font = font4;
            lblTap.Font = font4;
            lblBoxAngle.Font = font4;
            lbl1deg.Font = font4;
            lblF1.Font = font4;
            lblF2.Font = font4;
            lblF3.Font = font4;
            lblF4.Font = font4;
            lblSPL1.Font = font4;
            lblSPL2.Font = font4;
            lblFlatn1.Font = font4;
            lblFlatn2.Font = font4;
            lblFront.Font = font4;
            lblRear.Font = font4;
            lblFrontX.Font = font4;
            lblFrontY.Font = font4;
            lblRearX.Font = font4;
            lblRearY.Font = font4;
            lblPlane1.Font = font4;
            lblPlane2.Font = font4;
            lblPlane3.Font = font4;
            lblPlane4.Font = font4;
            lblPl1.Font = font4;
            lblPl2.Font = font4;
            lblPl3.Font = font4;
            lblPl4.Font = font4;
            lblRightCl.Font = font4;
            lblSPLplot.Font = font4;
            lblRoomD.Font = font4;
            lblSPLzoom.Font = font4;
            lblRev.Font = font13;
            chbSp1.Font = font6;
            chbSp2.Font = font6;
            chbSp3.Font = font6;
            chbMic1.Font = font6;
            chbMic2.Font = font6;
            chbMic3.Font = font6;
            chbMic4.Font = font6;
            chbMic5.Font = font6;
            chbMic6.Font = font6;
            cbLockSp.Font = font6;
            cbLockPlanes.Font = font6;
            cbRays.Font = font6;
            chbRel.Font = font6;
            tbSp1X.Font = font5;
            tbSp2X.Font = font5;
            tbSp3X.Font = font5;
            // These loops index the four-slot control arrays and the 4 x 4 tbPlArr allocated in
            // the constructor. The elements must already hold controls here.
            for (int i = 0; i < 4; i++)
            {
              tbSA_Arr1[i].Font = font5;
              tbSA_Arr2[i].Font = font5;
              tbSA_Arr3[i].Font = font5;
              tbSpY_Arr1[i].Font = font5;
              tbSpY_Arr2[i].Font = font5;
              tbSpY_Arr3[i].Font = font5;
              cbBoxArr1[i].Font = font8;
              cbBoxArr2[i].Font = font8;
              cbBoxArr3[i].Font = font8;
              cbTapArr1[i].Font = font8;
              cbTapArr2[i].Font = font8;
              cbTapArr3[i].Font = font8;
              chbMS_Arr1[i].Font = font9;
              chbMS_Arr2[i].Font = font9;
              chbMS_Arr3[i].Font = font9;
              chbBN_Arr1[i].Font = font9;
              chbBN_Arr2[i].Font = font9;
              chbBN_Arr3[i].Font = font9;
              for (int j = 0; j < 4; j++)
              {
                tbPlArr[i, j].Font = font5;
              }
            }
            for (int i = 0; i < 6; i++)
            {
              tbSPLbMicArr[i].Font = font5;
              tbFlatbMicArr[i].Font = font5;
              tbSPLnMicArr[i].Font = font5;
              tbFlatnMicArr[i].Font = font5;
            }
            tbXmax.Font = font5;
            cbFreq1.Font = font8;
            cbFreq2.Font = font8;
            cbFreq3.Font = font8;
            cbFreq4.Font = font8;
            btnBoxEQ1.Font = font7;
            btnBoxEQ2.Font = font7;
            nFRsize = 7;
            nFrfnt = 12;
          }
          // Tooltips are set for all three groups at every DPI, not only on high-DPI screens.
          ToolTip ttp = new ToolTip();
          for (int i = 0; i < 4; i++)
          {
            ttp.SetToolTip(chbMS_Arr1[i], "M/S (music/speech)");
            ttp.SetToolTip(chbMS_Arr2[i], "M/S (music/speech)");
            ttp.SetToolTip(chbMS_Arr3[i], "M/S (music/speech)");
            ttp.SetToolTip(chbBN_Arr1[i], "B/N (broad/narrow)");
            ttp.SetToolTip(chbBN_Arr2[i], "B/N (broad/narrow)");
            ttp.SetToolTip(chbBN_Arr3[i], "B/N (broad/narrow)");
            ttp.SetToolTip(cbTapArr1[i], "Tap (transformer)");
            ttp.SetToolTip(cbTapArr2[i], "Tap (transformer)");
            ttp.SetToolTip(cbTapArr3[i], "Tap (transformer)");
          }

          using (Graphics graph = this.CreateGraphics())
          {
            dpiX = graph.DpiX;
            dpiY = graph.DpiY;
          }
          // bRecalc is declared true and is cleared here, before the project is initialised.
          bRecalc = false;
          // Each radio button is moved onto its check box's position. The check boxes and their
          // panels are then disabled or hidden, which leaves the radio buttons as the visible
          // frequency selector.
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
          rbFreq1.Enabled = true;
          rbFreq2.Enabled = true;
          rbFreq3.Enabled = true;
          rbFreq4.Enabled = true;
          rbFreq1.Visible = true;
          rbFreq2.Visible = true;
          rbFreq3.Visible = true;
          rbFreq4.Visible = true;
          // These keep the starting grid cell sizes, 21 and 24 pixels according to the field
          // comments.
          Xsc0 = Xsc;
          Ysc0 = Ysc;
          // When DllLoad returns false, the handle is reset to zero and Close is requested. The
          // statements after this line in the method still run.
          if (!DllLoad()) { hDll = IntPtr.Zero; Close(); }
          ProjectInit();
          // Curve colours 0..5 are reused as the text colours of chbMic1..chbMic6, so microphone n
          // is shown in the colour of curve n-1.
          clrFR[0] = Color.Red;
          clrFR[1] = Color.Blue;
          clrFR[2] = Color.Green;
          clrFR[3] = Color.Magenta;
          clrFR[4] = Color.Cyan;
          clrFR[5] = Color.Gray;
          // если параметр в командной строке - открыть проект
          string[] args = Environment.GetCommandLineArgs();
          // args[0] is the program path, so the first user argument is args[1]. Any further
          // arguments are ignored.
          if (args.Length > 1)
          {
            OpenProject(args[1]);
          }
          chbMic1.ForeColor = clrFR[0];
          chbMic2.ForeColor = clrFR[1];
          chbMic3.ForeColor = clrFR[2];
          chbMic4.ForeColor = clrFR[3];
          chbMic5.ForeColor = clrFR[4];
          chbMic6.ForeColor = clrFR[5];
          GraphInit();
          // The start-up project is calculated as New calculates it, unless the unit switch
          // has already started that calculation.
          if (!bgWorker.IsBusy) ColMapCalc(true);
        }

    #region Переменные класса
    //-----------------------------------------------------
        #region Звук, линии, списки, Global
    private bool bSp2
    {
      // The property stores nothing; it reads the check box on every access.
      get { return chbSp2.Checked; }
    }
    /// <summary>
    /// Set back to IntPtr.Zero in Form1_Load when DllLoad fails.
    /// </summary>
    IntPtr hDll = IntPtr.Zero;
    float[] Sp1YA = new float[4], Sp2YA = new float[4], Sp3YA = new float[4];
    int nBoxSel1 = 1, nBoxSel2 = 1, nBoxSel3 = 1;
    int nDefUnits = 1;
    /// <summary>
    /// The default of 8 is lowered to 7 in Form1_Load on screens of 120 dpi or more.
    /// </summary>
    int nFRsize = 8;
    float XGrmax = 50f;
    bool bRedraw = true;
    //DPI screen resolution 96dpi is 100% 
    float dpiX = 96.0f;
    /// <summary>
    /// These defaults are overwritten from the form's Graphics in Form1_Load.
    /// </summary>
    float dpiY = 96.0f;
		bool bRoomDraw = true; // первая прорисовка экрана в GL. потом установить в false

		bool bGLinit = true;
		bool bRaysSh = true;
		//имя проекта
		string FileName = "";
		int nXst = 10, nYst = 5, nNL = 2;
		//угловой шаг рисования изолиний
		float SnapSize = 0.5f;
		float[,] PlaneCoords = new float[4, 4], PlaneCoords0 = new float[4, 4];
		//размеры сетки изолиний
		float[] CntrPlX = new float[4], CntrPlY = new float[4];
		// цвета линий изолиний
		int[] nR = new int[7], nG = new int[7], nB = new int[7], nLev = new int[7];
		// цвета линий, обозначающих 2 сигнала
		int[] nIsoR = new int[3], nIsoG = new int[3], nIsoB = new int[3];
		// цвета линий полигонов
		int[] nLineR = new int[4], nLineG = new int[4], nLineB = new int[4];
		//режим показа изолиний - 50/50, 100/0, 0/100 и 50/0 и 0/50
		int nIsoMode = 1;
		//флаг - нужны ли перерасчеты
		bool[] bIsoDataGood = new bool[4];
		/// <summary>
		/// One flag per plane, four in all, each reset to false in the constructor.
		/// </summary>
		bool[] bSPLDataGood = new bool[4];
		bool[] bCalcIsoGL = new bool[3];

    bool[] bFrPl = new bool[4];  //перед нет/есть
    bool[] bRrPl = new bool[4]; //зад нет/есть
    bool[] bCntrPl = new bool[4]; //центр есть/сам центр- боксы не берем. результаты считаем только для центра
    //выбранные полигоны - для редактирования
    bool[] bSel = new bool[4];
    bool[] bDrawFR = new bool[4];

    // режим 1, 2 или 3 боксов
    int nBoxNum = 1;
    // размер одного квадратика в пикселях
    float Xsc = 21.0f; // 21
    // размер одного квадратика в пикселях 24
    float Ysc = 24.0f;
    /// <summary>
    /// A format string; its value is passed as-is wherever the class uses it.
    /// </summary>
    string Form01 = "F01";

    /// одиночный график или список
    int nSelFR = -1; // какой Box выбран для показа

    int nUnits = 1; //m or ft
    float Temp = 22f;
    float Humid = 50f;
    bool bRecalc = true;
    StringFormat strForm = new StringFormat();
    /// <summary>
    /// The metres-to-feet factor: for example, 10 m * 3.281 = 32.81 ft.
    /// </summary>
    float m2Ft = 3.281f;
    float RW = 50f;
    float RWuser = 50f;
    int nRWunit = 1;

    // для перерисовки зоны отображения комнаты
			bool bInitGL = true;
			//Aspect ratio of the viewport
			public float Aspect = 1;
			//Near, Far clipping planes
			public float NearPlane = -500, FarPlane = 500;

    float[] fXs = new float[3];

    /// <summary>
    /// One value per entry of Frequency, 21 in all.
    /// </summary>
    float[] Pha = new float[21]; // SPL A-weighted
    float[] fXs1 = new float[3], fXs2 = new float[3], fXs3 = new float[3], fXs4 = new float[3];
    // --
    float[] Psum1 = new float[6], Psum2 = new float[6]; // накопление A-weighted
    //переменные для общей системы
    float[,] LevFR = new float[6, 21];
    float Pmax = 120f;
    float Pmin = 70f;
    int iFr0 = 10;
    // переменные для вывода списка SPL
    float[] Lmax1 = new float[6], Lmax2 = new float[6];
    float[] Lmin1 = new float[6], Lmin2 = new float[6];
    int nFrfnt = 14;
    float PmaxFR = 110f;
    float PminFR = 70f;
    /// <summary>
    /// The 21 third-octave centre frequencies from 100 Hz to 10 kHz. Nmark indexes this table, so
    /// it must stay within 0..20.
    /// </summary>
    float[] Frequency = new float[] { 100f, 125f, 160f, 200f, 250f, 315f, 400f, 500f, 630f, 800f, 1000f,
                                      1250f, 1600f, 2000f, 2500f, 3150f, 4000f, 5000f, 6300f, 8000f, 10000f };
    // переменные для вывода СНЧ-отклика
    float[] R1smMax = new float[4], R2smMax = new float[4]; // для области СНЧ отклика
    int nSm = 4;
    float Zoom = 0.7f;
    float[] ZoomN = new float[4];
    // переменные для вывода графика SPL
    bool[] bCr = new bool[4];
    //переменные для рисования полигонов
    float[] PlAng = new float[4];
    Int32[] nAngS = new Int32[4];
    Int32[] nAngE = new Int32[4];
    PointF[][] PntsDr = new PointF[4][];
    PointF[] PntsDrCr = new PointF[3];
    float[,] SPLplCr = new float[3, 21];
    PointF[,] PntsCr = new PointF[3, 4];
    float[] Xp = new float[3];
    float[][,] SPLpl0 = new float[4][,],
                                        SPLsm = new float[4][,];
    PointF[][] PntsPl1 = new PointF[4][],
    PntsPl2 = new PointF[4][],
    PntsPl3 = new PointF[4][],
    PntsPl4 = new PointF[4][];
    PointF[] Pnt3a = new PointF[4], Pnt3b = new PointF[4],
            Pnt6a = new PointF[4], Pnt6b = new PointF[4],
            Pnt9a = new PointF[4], Pnt9b = new PointF[4];
    int nPixStepX = 1, nPixStepY = 1;
    float StepA = 0.1f;
    int nXb1 = -1, nXb2 = -1, nZb1 = -1, nZb2 = -1, nStep = 1;
    bool bRestart2 = true;
    // пользовательские установки - по умолчанию
    bool[] bDrawPL = new bool[4];


    /// временной штрих до прихода сигнала
    public float ScaleD = 1.0f;
    float[] ArrTime = new float[] { 0, 0, 0, 0 };

    // MF
    int[] nMF = new int[] { 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000 };
    /// <summary>
    /// Parallel to nMF: both have ten entries, and label i names value i, with thousands written as
    /// k (1000 is "1k").
    /// </summary>
    string[] strMF = new string[] { "20", "50", "100", "200", "500", "1k", "2k", "5k", "10k", "20k" };
    float DelStep = 0.022f;
    int[] nInd2 = new int[2];

    BGWargs Prm = default(BGWargs);

    float[] fX = new float[3], fXa = new float[3], Xs = new float[3];
    float[] fX1 = new float[3], fX2 = new float[3], fX3 = new float[3];
    float[] Lev = new float[21];
    float[] Lev4 = new float[4];

    float[] mXw = new float[6];
    float[] mYw = new float[6];
    /// <summary>
    /// One enable flag per curve; panFR_Arrow reads these to count curves and to find the next one.
    /// </summary>
    bool[] bFR = new bool[6];
    /// <summary>
    /// -1 is the starting value here and for nNmove.
    /// </summary>
    private int nNrem = -1;
    private int nNmove = -1;
    int[] nNumPlane = new int[6];
    Color[] clrFR = new Color[6];

    /// <summary>
    /// Starts at -1, as does nSelFR.
    /// </summary>
    int nRayNum = -1;
    PointF[] pRst = new PointF[4];
    PointF[] pRend = new PointF[4];

    char DS = '.'; //decimal separator
    char Sep = ','; //comma separator
    //**********************
    bool bLegendTop = true;

      #endregion
    //---------------------------------------
    #endregion

  }

}
