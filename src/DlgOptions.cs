/*
 * Shows a service options dialog that edits colour-map levels and colours, isobar, line, room,
 * grid and plane-list colours, a scale stop and an over-attenuation value, all kept in public
 * fields. The caller fills the fields before showing the form, and DlgOptions_Load copies them
 * into the controls. Each Leave, Click or ValueChanged handler then writes its edit straight back
 * to the matching field. The control arrays built in the constructor tie each control to the same
 * index in the field arrays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARVITIA
{
	/// <summary>
	/// Hidden service options dialog (OptionsStart). It is the DlgOptionsN dialog plus the colour,
	/// level and over-attenuation values that CBT hands in and reads back on Apply. Each edit is
	/// stored in its public field at once, so the values stand there when Apply is raised.
	/// </summary>
	public class DlgOptions : DlgOptionsN
	{
		/// <summary>
		/// Index i links nLev[i] and nR/nG/nB[i] to tbLevs[i] and btnCols[i]. Every colour
		/// component must lie in 0..255, or Color.FromArgb in DlgOptions_Load throws.
		/// </summary>
		public int[] nLev = new int[7], nR = new int[7], nG = new int[7], nB = new int[7];
		public int[] nIsoR = new int[3], nIsoG = new int[3], nIsoB = new int[3];
		public int[] nLineR = new int[4], nLineG = new int[4], nLineB = new int[4];
		public int nNL;
		public int panRoomR, panRoomG, panRoomB;
		public int panRoomGridR, panRoomGridG, panRoomGridB;
		public int ListPlaneR, ListPlaneG, ListPlaneB;
		/// <summary>
		/// It is shown and parsed with the current culture's float format, so a value read in comes
		/// out in the form it was entered.
		/// </summary>
		public float OverAtt;

		// Controls
		private System.Windows.Forms.GroupBox grbMap;
		private System.Windows.Forms.TextBox tbLev0;
		private System.Windows.Forms.TextBox tbLev1;
		private System.Windows.Forms.TextBox tbLev2;
		private System.Windows.Forms.TextBox tbLev3;
		private System.Windows.Forms.TextBox tbLev4;
		private System.Windows.Forms.TextBox tbLev5;
		private System.Windows.Forms.TextBox tbLev6;
		private System.Windows.Forms.Button btnCol0;
		private System.Windows.Forms.Button btnCol1;
		private System.Windows.Forms.Button btnCol2;
		private System.Windows.Forms.Button btnCol3;
		private System.Windows.Forms.Button btnCol4;
		private System.Windows.Forms.Button btnCol5;
		private System.Windows.Forms.Button btnCol6;
		private System.Windows.Forms.GroupBox grbScale;
		private System.Windows.Forms.Label lblNL;
		private System.Windows.Forms.NumericUpDown nudNL;
		private System.Windows.Forms.Label lblOverAtt;
		private System.Windows.Forms.TextBox tbOverAtt;
		private System.Windows.Forms.GroupBox grbColors;
		private System.Windows.Forms.Label lblIso;
		private System.Windows.Forms.Button btnIso0;
		private System.Windows.Forms.Button btnIso1;
		private System.Windows.Forms.Button btnIso2;
		private System.Windows.Forms.Label lblLine;
		private System.Windows.Forms.Button btnLine0;
		private System.Windows.Forms.Button btnLine1;
		private System.Windows.Forms.Button btnLine2;
		private System.Windows.Forms.Button btnLine3;
		private System.Windows.Forms.Label lblRoom;
		private System.Windows.Forms.Button btnRoom;
		private System.Windows.Forms.Label lblRoomGrid;
		private System.Windows.Forms.Button btnRoomGrid;
		private System.Windows.Forms.Label lblListPlane;
		private System.Windows.Forms.Button btnListPlane;
		private System.Windows.Forms.ColorDialog colorDialog1;

		/// <summary>
		/// They are filled after InitializeComponent has created the controls, so that element
		/// order matches the field arrays that Array.IndexOf looks up.
		/// </summary>
		private TextBox[] tbLevs;
		private Button[] btnCols, btnIsos, btnLines;

		/// <summary>
		/// Constructor
		/// </summary>
		public DlgOptions()
		{
			InitializeComponent();
			tbLevs = new TextBox[] { tbLev0, tbLev1, tbLev2, tbLev3, tbLev4, tbLev5, tbLev6 };
			btnCols = new Button[] { btnCol0, btnCol1, btnCol2, btnCol3, btnCol4, btnCol5, btnCol6 };
			btnIsos = new Button[] { btnIso0, btnIso1, btnIso2 };
			btnLines = new Button[] { btnLine0, btnLine1, btnLine2, btnLine3 };
			// The base form was scaled to the font when it was built; what is added here is scaled alike.
			SizeF k = new SizeF(CurrentAutoScaleDimensions.Width / 6F, CurrentAutoScaleDimensions.Height / 13F);
			// The factor is the current font's autoscale size over a 6 by 13 basis. For example, a
			// 7 by 15 basis gives k ≈ (1.167, 1.154), so the 539-wide client area becomes 629.
			grbMap.Scale(k); grbScale.Scale(k); grbColors.Scale(k);
			ClientSize = Size.Round(new SizeF(ClientSize.Width * k.Width, ClientSize.Height * k.Height));
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grbMap = new System.Windows.Forms.GroupBox();
			this.tbLev0 = new System.Windows.Forms.TextBox();
			this.tbLev1 = new System.Windows.Forms.TextBox();
			this.tbLev2 = new System.Windows.Forms.TextBox();
			this.tbLev3 = new System.Windows.Forms.TextBox();
			this.tbLev4 = new System.Windows.Forms.TextBox();
			this.tbLev5 = new System.Windows.Forms.TextBox();
			this.tbLev6 = new System.Windows.Forms.TextBox();
			this.btnCol0 = new System.Windows.Forms.Button();
			this.btnCol1 = new System.Windows.Forms.Button();
			this.btnCol2 = new System.Windows.Forms.Button();
			this.btnCol3 = new System.Windows.Forms.Button();
			this.btnCol4 = new System.Windows.Forms.Button();
			this.btnCol5 = new System.Windows.Forms.Button();
			this.btnCol6 = new System.Windows.Forms.Button();
			this.grbScale = new System.Windows.Forms.GroupBox();
			this.lblNL = new System.Windows.Forms.Label();
			this.nudNL = new System.Windows.Forms.NumericUpDown();
			this.lblOverAtt = new System.Windows.Forms.Label();
			this.tbOverAtt = new System.Windows.Forms.TextBox();
			this.grbColors = new System.Windows.Forms.GroupBox();
			this.lblIso = new System.Windows.Forms.Label();
			this.btnIso0 = new System.Windows.Forms.Button();
			this.btnIso1 = new System.Windows.Forms.Button();
			this.btnIso2 = new System.Windows.Forms.Button();
			this.lblLine = new System.Windows.Forms.Label();
			this.btnLine0 = new System.Windows.Forms.Button();
			this.btnLine1 = new System.Windows.Forms.Button();
			this.btnLine2 = new System.Windows.Forms.Button();
			this.btnLine3 = new System.Windows.Forms.Button();
			this.lblRoom = new System.Windows.Forms.Label();
			this.btnRoom = new System.Windows.Forms.Button();
			this.lblRoomGrid = new System.Windows.Forms.Label();
			this.btnRoomGrid = new System.Windows.Forms.Button();
			this.lblListPlane = new System.Windows.Forms.Label();
			this.btnListPlane = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.grbMap.SuspendLayout();
			this.grbScale.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudNL)).BeginInit();
			this.grbColors.SuspendLayout();
			this.SuspendLayout();
			// 
			// grbMap
			// 
			this.grbMap.Controls.Add(this.tbLev0);
			this.grbMap.Controls.Add(this.tbLev1);
			this.grbMap.Controls.Add(this.tbLev2);
			this.grbMap.Controls.Add(this.tbLev3);
			this.grbMap.Controls.Add(this.tbLev4);
			this.grbMap.Controls.Add(this.tbLev5);
			this.grbMap.Controls.Add(this.tbLev6);
			this.grbMap.Controls.Add(this.btnCol0);
			this.grbMap.Controls.Add(this.btnCol1);
			this.grbMap.Controls.Add(this.btnCol2);
			this.grbMap.Controls.Add(this.btnCol3);
			this.grbMap.Controls.Add(this.btnCol4);
			this.grbMap.Controls.Add(this.btnCol5);
			this.grbMap.Controls.Add(this.btnCol6);
			this.grbMap.Location = new System.Drawing.Point(15, 110);
			this.grbMap.Name = "grbMap";
			this.grbMap.Size = new System.Drawing.Size(237, 78);
			this.grbMap.TabIndex = 971;
			this.grbMap.TabStop = false;
			this.grbMap.Text = "Colour Map (level %)";
			// 
			// tbLev0
			// 
			this.tbLev0.Location = new System.Drawing.Point(8, 19);
			this.tbLev0.Name = "tbLev0";
			this.tbLev0.Size = new System.Drawing.Size(28, 20);
			this.tbLev0.TabIndex = 972;
			this.tbLev0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbLev0.Leave += new System.EventHandler(this.tbLev_Leave);
			// 
			// tbLev1
			// 
			this.tbLev1.Location = new System.Drawing.Point(41, 19);
			this.tbLev1.Name = "tbLev1";
			this.tbLev1.Size = new System.Drawing.Size(28, 20);
			this.tbLev1.TabIndex = 973;
			this.tbLev1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbLev1.Leave += new System.EventHandler(this.tbLev_Leave);
			// 
			// tbLev2
			// 
			this.tbLev2.Location = new System.Drawing.Point(74, 19);
			this.tbLev2.Name = "tbLev2";
			this.tbLev2.Size = new System.Drawing.Size(28, 20);
			this.tbLev2.TabIndex = 974;
			this.tbLev2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbLev2.Leave += new System.EventHandler(this.tbLev_Leave);
			// 
			// tbLev3
			// 
			this.tbLev3.Location = new System.Drawing.Point(107, 19);
			this.tbLev3.Name = "tbLev3";
			this.tbLev3.Size = new System.Drawing.Size(28, 20);
			this.tbLev3.TabIndex = 975;
			this.tbLev3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbLev3.Leave += new System.EventHandler(this.tbLev_Leave);
			// 
			// tbLev4
			// 
			this.tbLev4.Location = new System.Drawing.Point(140, 19);
			this.tbLev4.Name = "tbLev4";
			this.tbLev4.Size = new System.Drawing.Size(28, 20);
			this.tbLev4.TabIndex = 976;
			this.tbLev4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbLev4.Leave += new System.EventHandler(this.tbLev_Leave);
			// 
			// tbLev5
			// 
			this.tbLev5.Location = new System.Drawing.Point(173, 19);
			this.tbLev5.Name = "tbLev5";
			this.tbLev5.Size = new System.Drawing.Size(28, 20);
			this.tbLev5.TabIndex = 977;
			this.tbLev5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbLev5.Leave += new System.EventHandler(this.tbLev_Leave);
			// 
			// tbLev6
			// 
			this.tbLev6.Location = new System.Drawing.Point(206, 19);
			this.tbLev6.Name = "tbLev6";
			this.tbLev6.Size = new System.Drawing.Size(28, 20);
			this.tbLev6.TabIndex = 978;
			this.tbLev6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbLev6.Leave += new System.EventHandler(this.tbLev_Leave);
			// 
			// btnCol0
			// 
			this.btnCol0.Location = new System.Drawing.Point(8, 45);
			this.btnCol0.Name = "btnCol0";
			this.btnCol0.Size = new System.Drawing.Size(28, 23);
			this.btnCol0.TabIndex = 979;
			this.btnCol0.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnCol1
			// 
			this.btnCol1.Location = new System.Drawing.Point(41, 45);
			this.btnCol1.Name = "btnCol1";
			this.btnCol1.Size = new System.Drawing.Size(28, 23);
			this.btnCol1.TabIndex = 980;
			this.btnCol1.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnCol2
			// 
			this.btnCol2.Location = new System.Drawing.Point(74, 45);
			this.btnCol2.Name = "btnCol2";
			this.btnCol2.Size = new System.Drawing.Size(28, 23);
			this.btnCol2.TabIndex = 981;
			this.btnCol2.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnCol3
			// 
			this.btnCol3.Location = new System.Drawing.Point(107, 45);
			this.btnCol3.Name = "btnCol3";
			this.btnCol3.Size = new System.Drawing.Size(28, 23);
			this.btnCol3.TabIndex = 982;
			this.btnCol3.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnCol4
			// 
			this.btnCol4.Location = new System.Drawing.Point(140, 45);
			this.btnCol4.Name = "btnCol4";
			this.btnCol4.Size = new System.Drawing.Size(28, 23);
			this.btnCol4.TabIndex = 983;
			this.btnCol4.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnCol5
			// 
			this.btnCol5.Location = new System.Drawing.Point(173, 45);
			this.btnCol5.Name = "btnCol5";
			this.btnCol5.Size = new System.Drawing.Size(28, 23);
			this.btnCol5.TabIndex = 984;
			this.btnCol5.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnCol6
			// 
			this.btnCol6.Location = new System.Drawing.Point(206, 45);
			this.btnCol6.Name = "btnCol6";
			this.btnCol6.Size = new System.Drawing.Size(28, 23);
			this.btnCol6.TabIndex = 985;
			this.btnCol6.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// grbScale
			// 
			this.grbScale.Controls.Add(this.lblNL);
			this.grbScale.Controls.Add(this.nudNL);
			this.grbScale.Controls.Add(this.lblOverAtt);
			this.grbScale.Controls.Add(this.tbOverAtt);
			this.grbScale.Location = new System.Drawing.Point(388, 12);
			this.grbScale.Name = "grbScale";
			this.grbScale.Size = new System.Drawing.Size(137, 93);
			this.grbScale.TabIndex = 986;
			this.grbScale.TabStop = false;
			this.grbScale.Text = "Level Scale";
			// 
			// lblNL
			// 
			this.lblNL.AutoSize = true;
			this.lblNL.Location = new System.Drawing.Point(8, 26);
			this.lblNL.Name = "lblNL";
			this.lblNL.Size = new System.Drawing.Size(58, 13);
			this.lblNL.TabIndex = 987;
			this.lblNL.Text = "Scale stop";
			// 
			// nudNL
			// 
			this.nudNL.Location = new System.Drawing.Point(85, 23);
			this.nudNL.Maximum = new decimal(new int[] {5, 0, 0, 0});
			this.nudNL.Name = "nudNL";
			this.nudNL.Size = new System.Drawing.Size(40, 20);
			this.nudNL.TabIndex = 988;
			this.nudNL.ValueChanged += new System.EventHandler(this.nudNL_ValueChanged);
			// 
			// lblOverAtt
			// 
			this.lblOverAtt.AutoSize = true;
			this.lblOverAtt.Location = new System.Drawing.Point(8, 58);
			this.lblOverAtt.Name = "lblOverAtt";
			this.lblOverAtt.Size = new System.Drawing.Size(75, 13);
			this.lblOverAtt.TabIndex = 989;
			this.lblOverAtt.Text = "Over Att. (dB)";
			// 
			// tbOverAtt
			// 
			this.tbOverAtt.Location = new System.Drawing.Point(85, 55);
			this.tbOverAtt.Name = "tbOverAtt";
			this.tbOverAtt.Size = new System.Drawing.Size(40, 20);
			this.tbOverAtt.TabIndex = 990;
			this.tbOverAtt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbOverAtt.Leave += new System.EventHandler(this.tbOverAtt_Leave);
			// 
			// grbColors
			// 
			this.grbColors.Controls.Add(this.lblIso);
			this.grbColors.Controls.Add(this.btnIso0);
			this.grbColors.Controls.Add(this.btnIso1);
			this.grbColors.Controls.Add(this.btnIso2);
			this.grbColors.Controls.Add(this.lblLine);
			this.grbColors.Controls.Add(this.btnLine0);
			this.grbColors.Controls.Add(this.btnLine1);
			this.grbColors.Controls.Add(this.btnLine2);
			this.grbColors.Controls.Add(this.btnLine3);
			this.grbColors.Controls.Add(this.lblRoom);
			this.grbColors.Controls.Add(this.btnRoom);
			this.grbColors.Controls.Add(this.lblRoomGrid);
			this.grbColors.Controls.Add(this.btnRoomGrid);
			this.grbColors.Controls.Add(this.lblListPlane);
			this.grbColors.Controls.Add(this.btnListPlane);
			this.grbColors.Location = new System.Drawing.Point(15, 196);
			this.grbColors.Name = "grbColors";
			this.grbColors.Size = new System.Drawing.Size(510, 78);
			this.grbColors.TabIndex = 991;
			this.grbColors.TabStop = false;
			this.grbColors.Text = "Colours";
			// 
			// lblIso
			// 
			this.lblIso.AutoSize = true;
			this.lblIso.Location = new System.Drawing.Point(8, 24);
			this.lblIso.Name = "lblIso";
			this.lblIso.Size = new System.Drawing.Size(42, 13);
			this.lblIso.TabIndex = 992;
			this.lblIso.Text = "Isobars";
			// 
			// btnIso0
			// 
			this.btnIso0.Location = new System.Drawing.Point(70, 19);
			this.btnIso0.Name = "btnIso0";
			this.btnIso0.Size = new System.Drawing.Size(28, 23);
			this.btnIso0.TabIndex = 993;
			this.btnIso0.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnIso1
			// 
			this.btnIso1.Location = new System.Drawing.Point(102, 19);
			this.btnIso1.Name = "btnIso1";
			this.btnIso1.Size = new System.Drawing.Size(28, 23);
			this.btnIso1.TabIndex = 994;
			this.btnIso1.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnIso2
			// 
			this.btnIso2.Location = new System.Drawing.Point(134, 19);
			this.btnIso2.Name = "btnIso2";
			this.btnIso2.Size = new System.Drawing.Size(28, 23);
			this.btnIso2.TabIndex = 995;
			this.btnIso2.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// lblLine
			// 
			this.lblLine.AutoSize = true;
			this.lblLine.Location = new System.Drawing.Point(190, 24);
			this.lblLine.Name = "lblLine";
			this.lblLine.Size = new System.Drawing.Size(50, 13);
			this.lblLine.TabIndex = 996;
			this.lblLine.Text = "SPL lines";
			// 
			// btnLine0
			// 
			this.btnLine0.Location = new System.Drawing.Point(252, 19);
			this.btnLine0.Name = "btnLine0";
			this.btnLine0.Size = new System.Drawing.Size(28, 23);
			this.btnLine0.TabIndex = 997;
			this.btnLine0.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnLine1
			// 
			this.btnLine1.Location = new System.Drawing.Point(284, 19);
			this.btnLine1.Name = "btnLine1";
			this.btnLine1.Size = new System.Drawing.Size(28, 23);
			this.btnLine1.TabIndex = 998;
			this.btnLine1.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnLine2
			// 
			this.btnLine2.Location = new System.Drawing.Point(316, 19);
			this.btnLine2.Name = "btnLine2";
			this.btnLine2.Size = new System.Drawing.Size(28, 23);
			this.btnLine2.TabIndex = 999;
			this.btnLine2.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnLine3
			// 
			this.btnLine3.Location = new System.Drawing.Point(348, 19);
			this.btnLine3.Name = "btnLine3";
			this.btnLine3.Size = new System.Drawing.Size(28, 23);
			this.btnLine3.TabIndex = 1000;
			this.btnLine3.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// lblRoom
			// 
			this.lblRoom.AutoSize = true;
			this.lblRoom.Location = new System.Drawing.Point(8, 52);
			this.lblRoom.Name = "lblRoom";
			this.lblRoom.Size = new System.Drawing.Size(35, 13);
			this.lblRoom.TabIndex = 1001;
			this.lblRoom.Text = "Room";
			// 
			// btnRoom
			// 
			this.btnRoom.Location = new System.Drawing.Point(70, 47);
			this.btnRoom.Name = "btnRoom";
			this.btnRoom.Size = new System.Drawing.Size(28, 23);
			this.btnRoom.TabIndex = 1002;
			this.btnRoom.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// lblRoomGrid
			// 
			this.lblRoomGrid.AutoSize = true;
			this.lblRoomGrid.Location = new System.Drawing.Point(116, 52);
			this.lblRoomGrid.Name = "lblRoomGrid";
			this.lblRoomGrid.Size = new System.Drawing.Size(26, 13);
			this.lblRoomGrid.TabIndex = 1003;
			this.lblRoomGrid.Text = "Grid";
			// 
			// btnRoomGrid
			// 
			this.btnRoomGrid.Location = new System.Drawing.Point(150, 47);
			this.btnRoomGrid.Name = "btnRoomGrid";
			this.btnRoomGrid.Size = new System.Drawing.Size(28, 23);
			this.btnRoomGrid.TabIndex = 1004;
			this.btnRoomGrid.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// lblListPlane
			// 
			this.lblListPlane.AutoSize = true;
			this.lblListPlane.Location = new System.Drawing.Point(190, 52);
			this.lblListPlane.Name = "lblListPlane";
			this.lblListPlane.Size = new System.Drawing.Size(53, 13);
			this.lblListPlane.TabIndex = 1005;
			this.lblListPlane.Text = "Plane list";
			// 
			// btnListPlane
			// 
			this.btnListPlane.Location = new System.Drawing.Point(252, 47);
			this.btnListPlane.Name = "btnListPlane";
			this.btnListPlane.Size = new System.Drawing.Size(28, 23);
			this.btnListPlane.TabIndex = 1006;
			this.btnListPlane.Click += new System.EventHandler(this.btnColor_Click);

			// 
			// grbAir, groupBox2, chbAirAbs: air parameters and SPL autoscale are not handed in here
			// nor read back on Apply.
			// 
			this.grbAir.Visible = false;
			this.groupBox2.Visible = false;
			this.chbAirAbs.Visible = false;
			// 
			// DlgOptions
			// 
			this.ClientSize = new System.Drawing.Size(539, 286);
			this.Controls.Add(this.grbMap);
			this.Controls.Add(this.grbScale);
			this.Controls.Add(this.grbColors);
			this.Name = "DlgOptions";
			this.Load += new System.EventHandler(this.DlgOptions_Load);
			this.grbMap.ResumeLayout(false);
			this.grbMap.PerformLayout();
			this.grbScale.ResumeLayout(false);
			this.grbScale.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudNL)).EndInit();
			this.grbColors.ResumeLayout(false);
			this.grbColors.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The values must be set before the form is shown, because Load reads them only once.
		/// </summary>
		private void DlgOptions_Load(object sender, System.EventArgs e)
		{
			for(int i = 0; i < 7; i++)
			{
				tbLevs[i].Text = nLev[i].ToString();
				btnCols[i].BackColor = Color.FromArgb(nR[i], nG[i], nB[i]);
			}
			for(int i = 0; i < 3; i++)
				btnIsos[i].BackColor = Color.FromArgb(nIsoR[i], nIsoG[i], nIsoB[i]);
			for(int i = 0; i < 4; i++)
				btnLines[i].BackColor = Color.FromArgb(nLineR[i], nLineG[i], nLineB[i]);
			btnRoom.BackColor = Color.FromArgb(panRoomR, panRoomG, panRoomB);
			btnRoomGrid.BackColor = Color.FromArgb(panRoomGridR, panRoomGridG, panRoomGridB);
			btnListPlane.BackColor = Color.FromArgb(ListPlaneR, ListPlaneG, ListPlaneB);
			// nNL must lie in 0..5, or NumericUpDown throws. Setting the value also raises
			// nudNL_ValueChanged, which writes back the same number.
			nudNL.Value = nNL;
			tbOverAtt.Text = OverAtt.ToString();
		}

		/// <summary>
		/// Picks the colour of the clicked button and stores it in the field the button shows.
		/// </summary>
		private void btnColor_Click(object sender, System.EventArgs e)
		{
			Button				btn = (Button) sender;
			Color				c;
			int					i;

			colorDialog1.Color = btn.BackColor;
			// If the dialog is cancelled, the button and every field are left as they were.
			if(colorDialog1.ShowDialog() != DialogResult.OK) return;
			c = colorDialog1.Color;
			btn.BackColor = c;

			// The arrays are checked in turn, and the index found picks the slot in the matching
			// R/G/B arrays. For example, btnIso2 gives i = 2 and writes nIsoR[2], nIsoG[2] and
			// nIsoB[2].
			if((i = Array.IndexOf(btnCols, btn)) >= 0)
			{
				nR[i] = c.R; nG[i] = c.G; nB[i] = c.B;
			}
			else if((i = Array.IndexOf(btnIsos, btn)) >= 0)
			{
				nIsoR[i] = c.R; nIsoG[i] = c.G; nIsoB[i] = c.B;
			}
			else if((i = Array.IndexOf(btnLines, btn)) >= 0)
			{
				nLineR[i] = c.R; nLineG[i] = c.G; nLineB[i] = c.B;
			}
			else if(btn == btnRoom)
			{
				panRoomR = c.R; panRoomG = c.G; panRoomB = c.B;
			}
			else if(btn == btnRoomGrid)
			{
				panRoomGridR = c.R; panRoomGridG = c.G; panRoomGridB = c.B;
			}
			else
			{
				// Every button not matched above ends up here, and in the wiring only btnListPlane
				// reaches this branch.
				ListPlaneR = c.R; ListPlaneG = c.G; ListPlaneB = c.B;
			}
		}

		/// <summary>
		/// As for Temp and Humid, a parse failure returns focus to the box and leaves the stored
		/// value unchanged.
		/// </summary>
		private void tbLev_Leave(object sender, System.EventArgs e)
		{
			TextBox				tb = (TextBox) sender;
			int					n;

			try
			{
				// An empty box, non-numeric text, or a number outside the int range throws and is
				// caught below. Any integer that does parse is stored, for example -5.
				n = int.Parse(tb.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Wrong input data. Reason: " + ex.Message , "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tb.Focus();
				tb.SelectAll();
				return;
			}
			// The sender's position in tbLevs gives its slot in nLev, so tbLev3 writes nLev[3].
			nLev[Array.IndexOf(tbLevs, tb)] = n;
		}

		private void tbOverAtt_Leave(object sender, System.EventArgs e)
		{
			float				f;

			try
			{
				// The text is parsed with the current culture, matching how DlgOptions_Load
				// formatted it.
				f = float.Parse(tbOverAtt.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Wrong input data. Reason: " + ex.Message , "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tbOverAtt.Focus();
				tbOverAtt.SelectAll();
				return;
			}
			OverAtt = f;
		}

		/// <summary>
		/// nNL + 1 is the stop whose level sets the scale on Apply, so nudNL runs from 0 to 5.
		/// </summary>
		private void nudNL_ValueChanged(object sender, System.EventArgs e)
		{
			// DecimalPlaces keeps its default of 0, so the decimal value is a whole number in 0..5
			// and the cast loses nothing.
			nNL = (int) nudNL.Value;
		}
	}
}
