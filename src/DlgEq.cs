/*
 * A 21-band equalizer dialog in which each band has a vertical Fader and a text box, both tied to
 * one slot of nAttFr, the band level in dB where -19 means OFF. The host fills nAttFr, SlGroup,
 * nDlg and nB, and Load or Reset then pushes them into the controls. Moving a fader or committing
 * a box writes nAttFr and raises Apply, so the host sees live values. Ctrl+clicking faders
 * collects them into one of eight groups whose members move together by the same step. Copy and
 * paste go through nAttFr0 and the static SlGroup0.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GARVITIA
{
	//----------------------------------------------
	//
	// 	Equalizer dialog
	//
	//----------------------------------------------
	
	public class DlgEq : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Band levels, indexed 0..20 in the same order as SlArr and TbArr; the working range is
		/// -18..6, and -19 stands for OFF.
		/// </summary>
		public sbyte[] nAttFr = new sbyte[21];
		/// <summary>
		/// Copy buffer written by btnCopy_Click and read by btnPaste_Click; unlike SlGroup0 it
		/// belongs to this instance.
		/// </summary>
		public sbyte[] nAttFr0 = new sbyte[21];
		/// <summary>
		/// nDlg and nB are used here only to build the window title; the box number is shown as nB
		/// + 1.
		/// </summary>
		public int nDlg;
		public int nB;
		/// <summary>
		/// Index of the band most recently scrolled or left by its text box.
		/// </summary>
		public int nFreqNum;
		/// <summary>
		/// Set by btnCopy_Click and not read in this class.
		/// </summary>
		public bool bCopy;
		/// <summary>
		/// Eight group slots, each with a bGroup active flag and a bSlNum membership flag per band.
		/// </summary>
		public eqGROUP[] SlGroup = new eqGROUP[8];

		/// <summary>
		/// Static, so all dialogs share one copy buffer for group layouts; it is created by the
		/// first constructor that finds a slot null.
		/// </summary>
		private static eqGROUP[] SlGroup0 = new eqGROUP[8];
		public int nBoxNum = -1;
		/// <summary>
		/// SlArr and TbArr are index-aligned, and each control's Tag holds its index so the shared
		/// handlers can find the band.
		/// </summary>
		private Fader[] SlArr = new Fader[21];
		private TextBox[] TbArr = new TextBox[21];
		/// <summary>
		/// True while Ctrl+clicks are still collecting members for the group slot nGr.
		/// </summary>
		private bool bGrStart;
		private int nGr;
		/// <summary>
		/// Fader index of the last mouse click; btnUngroup_Click dissolves that fader's group.
		/// </summary>
		private int nFocus;
		private Fader trbFreq1;
		private Fader trbFreq2;
		private Fader trbFreq3;
		private Fader trbFreq4;
		private Fader trbFreq5;
		private Fader trbFreq6;
		private Fader trbFreq7;
		private Fader trbFreq8;
		private Fader trbFreq9;
		private Fader trbFreq10;
		private Fader trbFreq11;
		private Fader trbFreq12;
		private Fader trbFreq13;
		private Fader trbFreq14;
		private Fader trbFreq15;
		private Fader trbFreq16;
		private Fader trbFreq17;
		private Fader trbFreq18;
		private Fader trbFreq19;
		private Fader trbFreq20;
		private Fader trbFreq21;
		private System.Windows.Forms.Label lblFr1;
		private System.Windows.Forms.Label lblFr2;
		private System.Windows.Forms.Label lblFr3;
		private System.Windows.Forms.Label lblFr4;
		private System.Windows.Forms.Label lblFr5;
		private System.Windows.Forms.Label lblFr6;
		private System.Windows.Forms.Label lblFr7;
		private System.Windows.Forms.Label lblFr8;
		private System.Windows.Forms.Label lblFr9;
		private System.Windows.Forms.Label lblFr10;
		private System.Windows.Forms.Label lblFr11;
		private System.Windows.Forms.Label lblFr12;
		private System.Windows.Forms.Label lblFr13;
		private System.Windows.Forms.Label lblFr14;
		private System.Windows.Forms.Label lblFr15;
		private System.Windows.Forms.Label lblFr16;
		private System.Windows.Forms.Label lblFr17;
		private System.Windows.Forms.Label lblFr18;
		private System.Windows.Forms.Label lblFr19;
		private System.Windows.Forms.Label lblFr20;
		private System.Windows.Forms.Label lblFr21;
		private System.Windows.Forms.Label lblLev1;
		private System.Windows.Forms.Label lblLev2;
		private System.Windows.Forms.Label lblLev3;
		private System.Windows.Forms.Label lblLev4;
		private System.Windows.Forms.Label lblLev5;
		private System.Windows.Forms.TextBox tbValFreq1;
		private System.Windows.Forms.TextBox tbValFreq2;
		private System.Windows.Forms.TextBox tbValFreq3;
		private System.Windows.Forms.TextBox tbValFreq4;
		private System.Windows.Forms.TextBox tbValFreq5;
		private System.Windows.Forms.TextBox tbValFreq6;
		private System.Windows.Forms.TextBox tbValFreq7;
		private System.Windows.Forms.TextBox tbValFreq8;
		private System.Windows.Forms.TextBox tbValFreq9;
		private System.Windows.Forms.TextBox tbValFreq10;
		private System.Windows.Forms.TextBox tbValFreq11;
		private System.Windows.Forms.TextBox tbValFreq12;
		private System.Windows.Forms.TextBox tbValFreq13;
		private System.Windows.Forms.TextBox tbValFreq14;
		private System.Windows.Forms.TextBox tbValFreq15;
		private System.Windows.Forms.TextBox tbValFreq16;
		private System.Windows.Forms.TextBox tbValFreq17;
		private System.Windows.Forms.TextBox tbValFreq18;
		private System.Windows.Forms.TextBox tbValFreq19;
		private System.Windows.Forms.TextBox tbValFreq20;
		private System.Windows.Forms.TextBox tbValFreq21;
		private System.Windows.Forms.Button btnFlat;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblLev6;
		private System.Windows.Forms.Button btnApply;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Every fader spans -19..6, so its lowest notch is the OFF position; all 21 boxes and
		/// faders share the same handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblFr1 = new System.Windows.Forms.Label();
			this.lblFr2 = new System.Windows.Forms.Label();
			this.lblFr3 = new System.Windows.Forms.Label();
			this.lblFr4 = new System.Windows.Forms.Label();
			this.lblFr5 = new System.Windows.Forms.Label();
			this.lblFr6 = new System.Windows.Forms.Label();
			this.lblFr7 = new System.Windows.Forms.Label();
			this.lblFr8 = new System.Windows.Forms.Label();
			this.lblFr9 = new System.Windows.Forms.Label();
			this.lblFr10 = new System.Windows.Forms.Label();
			this.lblFr11 = new System.Windows.Forms.Label();
			this.lblFr12 = new System.Windows.Forms.Label();
			this.lblFr13 = new System.Windows.Forms.Label();
			this.lblFr14 = new System.Windows.Forms.Label();
			this.lblFr15 = new System.Windows.Forms.Label();
			this.lblFr16 = new System.Windows.Forms.Label();
			this.lblFr17 = new System.Windows.Forms.Label();
			this.lblFr18 = new System.Windows.Forms.Label();
			this.lblFr19 = new System.Windows.Forms.Label();
			this.lblFr20 = new System.Windows.Forms.Label();
			this.lblFr21 = new System.Windows.Forms.Label();
			this.lblLev1 = new System.Windows.Forms.Label();
			this.lblLev2 = new System.Windows.Forms.Label();
			this.lblLev3 = new System.Windows.Forms.Label();
			this.lblLev4 = new System.Windows.Forms.Label();
			this.lblLev5 = new System.Windows.Forms.Label();
			this.tbValFreq1 = new System.Windows.Forms.TextBox();
			this.tbValFreq2 = new System.Windows.Forms.TextBox();
			this.tbValFreq3 = new System.Windows.Forms.TextBox();
			this.tbValFreq4 = new System.Windows.Forms.TextBox();
			this.tbValFreq5 = new System.Windows.Forms.TextBox();
			this.tbValFreq6 = new System.Windows.Forms.TextBox();
			this.tbValFreq7 = new System.Windows.Forms.TextBox();
			this.tbValFreq8 = new System.Windows.Forms.TextBox();
			this.tbValFreq9 = new System.Windows.Forms.TextBox();
			this.tbValFreq10 = new System.Windows.Forms.TextBox();
			this.tbValFreq11 = new System.Windows.Forms.TextBox();
			this.tbValFreq12 = new System.Windows.Forms.TextBox();
			this.tbValFreq13 = new System.Windows.Forms.TextBox();
			this.tbValFreq14 = new System.Windows.Forms.TextBox();
			this.tbValFreq15 = new System.Windows.Forms.TextBox();
			this.tbValFreq16 = new System.Windows.Forms.TextBox();
			this.tbValFreq17 = new System.Windows.Forms.TextBox();
			this.tbValFreq18 = new System.Windows.Forms.TextBox();
			this.tbValFreq19 = new System.Windows.Forms.TextBox();
			this.tbValFreq20 = new System.Windows.Forms.TextBox();
			this.tbValFreq21 = new System.Windows.Forms.TextBox();
			this.btnFlat = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblLev6 = new System.Windows.Forms.Label();
			this.btnApply = new System.Windows.Forms.Button();
			this.trbFreq1 = new Fader();
			this.trbFreq2 = new Fader();
			this.trbFreq3 = new Fader();
			this.trbFreq4 = new Fader();
			this.trbFreq5 = new Fader();
			this.trbFreq6 = new Fader();
			this.trbFreq7 = new Fader();
			this.trbFreq8 = new Fader();
			this.trbFreq9 = new Fader();
			this.trbFreq10 = new Fader();
			this.trbFreq11 = new Fader();
			this.trbFreq12 = new Fader();
			this.trbFreq13 = new Fader();
			this.trbFreq14 = new Fader();
			this.trbFreq15 = new Fader();
			this.trbFreq16 = new Fader();
			this.trbFreq17 = new Fader();
			this.trbFreq18 = new Fader();
			this.trbFreq19 = new Fader();
			this.trbFreq20 = new Fader();
			this.trbFreq21 = new Fader();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq21)).BeginInit();
			this.SuspendLayout();
			// 
			// lblFr1
			// 
			this.lblFr1.AutoSize = true;
			this.lblFr1.Location = new System.Drawing.Point(44, 1);
			this.lblFr1.Name = "lblFr1";
			this.lblFr1.Size = new System.Drawing.Size(25, 13);
			this.lblFr1.TabIndex = 1;
			this.lblFr1.Text = "100";
			this.lblFr1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr2
			// 
			this.lblFr2.AutoSize = true;
			this.lblFr2.Location = new System.Drawing.Point(73, 1);
			this.lblFr2.Name = "lblFr2";
			this.lblFr2.Size = new System.Drawing.Size(25, 13);
			this.lblFr2.TabIndex = 7;
			this.lblFr2.Text = "125";
			this.lblFr2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr3
			// 
			this.lblFr3.AutoSize = true;
			this.lblFr3.Location = new System.Drawing.Point(101, 1);
			this.lblFr3.Name = "lblFr3";
			this.lblFr3.Size = new System.Drawing.Size(25, 13);
			this.lblFr3.TabIndex = 8;
			this.lblFr3.Text = "160";
			this.lblFr3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr4
			// 
			this.lblFr4.AutoSize = true;
			this.lblFr4.Location = new System.Drawing.Point(129, 1);
			this.lblFr4.Name = "lblFr4";
			this.lblFr4.Size = new System.Drawing.Size(25, 13);
			this.lblFr4.TabIndex = 9;
			this.lblFr4.Text = "200";
			this.lblFr4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr5
			// 
			this.lblFr5.AutoSize = true;
			this.lblFr5.Location = new System.Drawing.Point(157, 1);
			this.lblFr5.Name = "lblFr5";
			this.lblFr5.Size = new System.Drawing.Size(25, 13);
			this.lblFr5.TabIndex = 10;
			this.lblFr5.Text = "250";
			this.lblFr5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr6
			// 
			this.lblFr6.AutoSize = true;
			this.lblFr6.Location = new System.Drawing.Point(185, 1);
			this.lblFr6.Name = "lblFr6";
			this.lblFr6.Size = new System.Drawing.Size(25, 13);
			this.lblFr6.TabIndex = 11;
			this.lblFr6.Text = "315";
			this.lblFr6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr7
			// 
			this.lblFr7.AutoSize = true;
			this.lblFr7.Location = new System.Drawing.Point(212, 1);
			this.lblFr7.Name = "lblFr7";
			this.lblFr7.Size = new System.Drawing.Size(25, 13);
			this.lblFr7.TabIndex = 12;
			this.lblFr7.Text = "400";
			this.lblFr7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr8
			// 
			this.lblFr8.AutoSize = true;
			this.lblFr8.Location = new System.Drawing.Point(241, 1);
			this.lblFr8.Name = "lblFr8";
			this.lblFr8.Size = new System.Drawing.Size(25, 13);
			this.lblFr8.TabIndex = 13;
			this.lblFr8.Text = "500";
			this.lblFr8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr9
			// 
			this.lblFr9.AutoSize = true;
			this.lblFr9.Location = new System.Drawing.Point(268, 1);
			this.lblFr9.Name = "lblFr9";
			this.lblFr9.Size = new System.Drawing.Size(25, 13);
			this.lblFr9.TabIndex = 14;
			this.lblFr9.Text = "630";
			this.lblFr9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr10
			// 
			this.lblFr10.AutoSize = true;
			this.lblFr10.Location = new System.Drawing.Point(297, 1);
			this.lblFr10.Name = "lblFr10";
			this.lblFr10.Size = new System.Drawing.Size(25, 13);
			this.lblFr10.TabIndex = 15;
			this.lblFr10.Text = "800";
			this.lblFr10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr11
			// 
			this.lblFr11.AutoSize = true;
			this.lblFr11.Location = new System.Drawing.Point(327, 1);
			this.lblFr11.Name = "lblFr11";
			this.lblFr11.Size = new System.Drawing.Size(19, 13);
			this.lblFr11.TabIndex = 16;
			this.lblFr11.Text = "1k";
			this.lblFr11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr12
			// 
			this.lblFr12.AutoSize = true;
			this.lblFr12.Location = new System.Drawing.Point(349, 1);
			this.lblFr12.Name = "lblFr12";
			this.lblFr12.Size = new System.Drawing.Size(34, 13);
			this.lblFr12.TabIndex = 17;
			this.lblFr12.Text = "1.25k";
			this.lblFr12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr13
			// 
			this.lblFr13.AutoSize = true;
			this.lblFr13.Location = new System.Drawing.Point(380, 1);
			this.lblFr13.Name = "lblFr13";
			this.lblFr13.Size = new System.Drawing.Size(28, 13);
			this.lblFr13.TabIndex = 18;
			this.lblFr13.Text = "1.6k";
			this.lblFr13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr14
			// 
			this.lblFr14.AutoSize = true;
			this.lblFr14.Location = new System.Drawing.Point(412, 1);
			this.lblFr14.Name = "lblFr14";
			this.lblFr14.Size = new System.Drawing.Size(19, 13);
			this.lblFr14.TabIndex = 19;
			this.lblFr14.Text = "2k";
			this.lblFr14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr15
			// 
			this.lblFr15.AutoSize = true;
			this.lblFr15.Location = new System.Drawing.Point(436, 1);
			this.lblFr15.Name = "lblFr15";
			this.lblFr15.Size = new System.Drawing.Size(28, 13);
			this.lblFr15.TabIndex = 20;
			this.lblFr15.Text = "2.5k";
			this.lblFr15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr16
			// 
			this.lblFr16.AutoSize = true;
			this.lblFr16.Location = new System.Drawing.Point(463, 1);
			this.lblFr16.Name = "lblFr16";
			this.lblFr16.Size = new System.Drawing.Size(34, 13);
			this.lblFr16.TabIndex = 21;
			this.lblFr16.Text = "3.15k";
			this.lblFr16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr17
			// 
			this.lblFr17.AutoSize = true;
			this.lblFr17.Location = new System.Drawing.Point(496, 1);
			this.lblFr17.Name = "lblFr17";
			this.lblFr17.Size = new System.Drawing.Size(19, 13);
			this.lblFr17.TabIndex = 22;
			this.lblFr17.Text = "4k";
			this.lblFr17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr18
			// 
			this.lblFr18.AutoSize = true;
			this.lblFr18.Location = new System.Drawing.Point(524, 1);
			this.lblFr18.Name = "lblFr18";
			this.lblFr18.Size = new System.Drawing.Size(19, 13);
			this.lblFr18.TabIndex = 23;
			this.lblFr18.Text = "5k";
			this.lblFr18.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr19
			// 
			this.lblFr19.AutoSize = true;
			this.lblFr19.Location = new System.Drawing.Point(548, 1);
			this.lblFr19.Name = "lblFr19";
			this.lblFr19.Size = new System.Drawing.Size(28, 13);
			this.lblFr19.TabIndex = 24;
			this.lblFr19.Text = "6.3k";
			this.lblFr19.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr20
			// 
			this.lblFr20.AutoSize = true;
			this.lblFr20.Location = new System.Drawing.Point(580, 1);
			this.lblFr20.Name = "lblFr20";
			this.lblFr20.Size = new System.Drawing.Size(19, 13);
			this.lblFr20.TabIndex = 25;
			this.lblFr20.Text = "8k";
			this.lblFr20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFr21
			// 
			this.lblFr21.AutoSize = true;
			this.lblFr21.Location = new System.Drawing.Point(604, 1);
			this.lblFr21.Name = "lblFr21";
			this.lblFr21.Size = new System.Drawing.Size(25, 13);
			this.lblFr21.TabIndex = 26;
			this.lblFr21.Text = "10k";
			this.lblFr21.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblLev1
			// 
			this.lblLev1.AutoSize = true;
			this.lblLev1.Location = new System.Drawing.Point(4, 14);
			this.lblLev1.Name = "lblLev1";
			this.lblLev1.Size = new System.Drawing.Size(35, 13);
			this.lblLev1.TabIndex = 43;
			this.lblLev1.Text = "+6 dB";
			// 
			// lblLev2
			// 
			this.lblLev2.AutoSize = true;
			this.lblLev2.Location = new System.Drawing.Point(10, 43);
			this.lblLev2.Name = "lblLev2";
			this.lblLev2.Size = new System.Drawing.Size(29, 13);
			this.lblLev2.TabIndex = 44;
			this.lblLev2.Text = "0 dB";
			// 
			// lblLev3
			// 
			this.lblLev3.AutoSize = true;
			this.lblLev3.Location = new System.Drawing.Point(7, 73);
			this.lblLev3.Name = "lblLev3";
			this.lblLev3.Size = new System.Drawing.Size(32, 13);
			this.lblLev3.TabIndex = 45;
			this.lblLev3.Text = "-6 dB";
			// 
			// lblLev4
			// 
			this.lblLev4.AutoSize = true;
			this.lblLev4.Location = new System.Drawing.Point(1, 101);
			this.lblLev4.Name = "lblLev4";
			this.lblLev4.Size = new System.Drawing.Size(38, 13);
			this.lblLev4.TabIndex = 46;
			this.lblLev4.Text = "-12 dB";
			// 
			// lblLev5
			// 
			this.lblLev5.AutoSize = true;
			this.lblLev5.BackColor = System.Drawing.Color.Transparent;
			this.lblLev5.Location = new System.Drawing.Point(1, 131);
			this.lblLev5.Name = "lblLev5";
			this.lblLev5.Size = new System.Drawing.Size(38, 13);
			this.lblLev5.TabIndex = 47;
			this.lblLev5.Text = "-18 dB";
			// 
			// tbValFreq1
			// 
			this.tbValFreq1.Location = new System.Drawing.Point(40, 151);
			this.tbValFreq1.Name = "tbValFreq1";
			this.tbValFreq1.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq1.TabIndex = 48;
			this.tbValFreq1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq1.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq1.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq2
			// 
			this.tbValFreq2.Location = new System.Drawing.Point(68, 151);
			this.tbValFreq2.Name = "tbValFreq2";
			this.tbValFreq2.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq2.TabIndex = 49;
			this.tbValFreq2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq2.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq2.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq3
			// 
			this.tbValFreq3.Location = new System.Drawing.Point(96, 151);
			this.tbValFreq3.Name = "tbValFreq3";
			this.tbValFreq3.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq3.TabIndex = 50;
			this.tbValFreq3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq3.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq3.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq4
			// 
			this.tbValFreq4.Location = new System.Drawing.Point(124, 151);
			this.tbValFreq4.Name = "tbValFreq4";
			this.tbValFreq4.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq4.TabIndex = 51;
			this.tbValFreq4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq4.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq4.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq5
			// 
			this.tbValFreq5.Location = new System.Drawing.Point(152, 151);
			this.tbValFreq5.Name = "tbValFreq5";
			this.tbValFreq5.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq5.TabIndex = 52;
			this.tbValFreq5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq5.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq5.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq6
			// 
			this.tbValFreq6.Location = new System.Drawing.Point(180, 151);
			this.tbValFreq6.Name = "tbValFreq6";
			this.tbValFreq6.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq6.TabIndex = 53;
			this.tbValFreq6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq6.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq6.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq7
			// 
			this.tbValFreq7.Location = new System.Drawing.Point(208, 151);
			this.tbValFreq7.Name = "tbValFreq7";
			this.tbValFreq7.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq7.TabIndex = 54;
			this.tbValFreq7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq7.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq7.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq8
			// 
			this.tbValFreq8.Location = new System.Drawing.Point(236, 151);
			this.tbValFreq8.Name = "tbValFreq8";
			this.tbValFreq8.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq8.TabIndex = 55;
			this.tbValFreq8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq8.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq8.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq9
			// 
			this.tbValFreq9.Location = new System.Drawing.Point(264, 151);
			this.tbValFreq9.Name = "tbValFreq9";
			this.tbValFreq9.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq9.TabIndex = 56;
			this.tbValFreq9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq9.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq9.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq10
			// 
			this.tbValFreq10.Location = new System.Drawing.Point(292, 151);
			this.tbValFreq10.Name = "tbValFreq10";
			this.tbValFreq10.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq10.TabIndex = 57;
			this.tbValFreq10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq10.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq10.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq11
			// 
			this.tbValFreq11.Location = new System.Drawing.Point(320, 151);
			this.tbValFreq11.Name = "tbValFreq11";
			this.tbValFreq11.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq11.TabIndex = 58;
			this.tbValFreq11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq11.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq11.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq12
			// 
			this.tbValFreq12.Location = new System.Drawing.Point(348, 151);
			this.tbValFreq12.Name = "tbValFreq12";
			this.tbValFreq12.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq12.TabIndex = 59;
			this.tbValFreq12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq12.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq12.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq13
			// 
			this.tbValFreq13.Location = new System.Drawing.Point(376, 151);
			this.tbValFreq13.Name = "tbValFreq13";
			this.tbValFreq13.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq13.TabIndex = 60;
			this.tbValFreq13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq13.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq13.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq14
			// 
			this.tbValFreq14.Location = new System.Drawing.Point(404, 151);
			this.tbValFreq14.Name = "tbValFreq14";
			this.tbValFreq14.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq14.TabIndex = 61;
			this.tbValFreq14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq14.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq14.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq14.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq15
			// 
			this.tbValFreq15.Location = new System.Drawing.Point(432, 151);
			this.tbValFreq15.Name = "tbValFreq15";
			this.tbValFreq15.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq15.TabIndex = 62;
			this.tbValFreq15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq15.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq15.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq15.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq16
			// 
			this.tbValFreq16.Location = new System.Drawing.Point(460, 151);
			this.tbValFreq16.Name = "tbValFreq16";
			this.tbValFreq16.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq16.TabIndex = 63;
			this.tbValFreq16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq16.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq16.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq16.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq17
			// 
			this.tbValFreq17.Location = new System.Drawing.Point(488, 151);
			this.tbValFreq17.Name = "tbValFreq17";
			this.tbValFreq17.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq17.TabIndex = 64;
			this.tbValFreq17.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq17.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq17.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq17.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq18
			// 
			this.tbValFreq18.Location = new System.Drawing.Point(516, 151);
			this.tbValFreq18.Name = "tbValFreq18";
			this.tbValFreq18.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq18.TabIndex = 65;
			this.tbValFreq18.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq18.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq18.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq18.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq19
			// 
			this.tbValFreq19.Location = new System.Drawing.Point(544, 151);
			this.tbValFreq19.Name = "tbValFreq19";
			this.tbValFreq19.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq19.TabIndex = 66;
			this.tbValFreq19.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq19.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq19.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq19.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq20
			// 
			this.tbValFreq20.Location = new System.Drawing.Point(572, 151);
			this.tbValFreq20.Name = "tbValFreq20";
			this.tbValFreq20.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq20.TabIndex = 67;
			this.tbValFreq20.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq20.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq20.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq20.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// tbValFreq21
			// 
			this.tbValFreq21.Location = new System.Drawing.Point(600, 151);
			this.tbValFreq21.Name = "tbValFreq21";
			this.tbValFreq21.Size = new System.Drawing.Size(32, 20);
			this.tbValFreq21.TabIndex = 68;
			this.tbValFreq21.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbValFreq21.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbValFreq_KeyDown);
			this.tbValFreq21.Leave += new System.EventHandler(this.tbValFreq_Leave);
			this.tbValFreq21.Enter += new System.EventHandler(this.tbValFreq_Enter);
			// 
			// btnFlat
			// 
			this.btnFlat.Location = new System.Drawing.Point(41, 175);
			this.btnFlat.Name = "btnFlat";
			this.btnFlat.Size = new System.Drawing.Size(60, 22);
			this.btnFlat.TabIndex = 71;
			this.btnFlat.Text = "Flat";
			this.btnFlat.UseVisualStyleBackColor = true;
			this.btnFlat.Click += new System.EventHandler(this.btnFlat_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(503, 175);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(60, 22);
			this.btnOK.TabIndex = 74;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(568, 175);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 22);
			this.btnCancel.TabIndex = 75;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblLev6
			// 
			this.lblLev6.AutoSize = true;
			this.lblLev6.Location = new System.Drawing.Point(10, 142);
			this.lblLev6.Name = "lblLev6";
			this.lblLev6.Size = new System.Drawing.Size(27, 13);
			this.lblLev6.TabIndex = 76;
			this.lblLev6.Text = "OFF";
			// 
			// btnApply
			// 
			this.btnApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnApply.Location = new System.Drawing.Point(438, 175);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(60, 22);
			this.btnApply.TabIndex = 95;
			this.btnApply.Text = "Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// trbFreq1
			// 
			this.trbFreq1.AutoSize = false;
			this.trbFreq1.Location = new System.Drawing.Point(35, 7);
			this.trbFreq1.Margin = new System.Windows.Forms.Padding(0);
			this.trbFreq1.Maximum = 6;
			this.trbFreq1.Minimum = -19;
			this.trbFreq1.Name = "trbFreq1";
			this.trbFreq1.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq1.Size = new System.Drawing.Size(31, 150);
			this.trbFreq1.TabIndex = 0;
			this.trbFreq1.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq1.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq1.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq1.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq2
			// 
			this.trbFreq2.AutoSize = false;
			this.trbFreq2.Location = new System.Drawing.Point(63, 7);
			this.trbFreq2.Maximum = 6;
			this.trbFreq2.Minimum = -19;
			this.trbFreq2.Name = "trbFreq2";
			this.trbFreq2.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq2.Size = new System.Drawing.Size(31, 150);
			this.trbFreq2.TabIndex = 2;
			this.trbFreq2.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq2.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq2.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq2.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq3
			// 
			this.trbFreq3.AutoSize = false;
			this.trbFreq3.Location = new System.Drawing.Point(91, 7);
			this.trbFreq3.Maximum = 6;
			this.trbFreq3.Minimum = -19;
			this.trbFreq3.Name = "trbFreq3";
			this.trbFreq3.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq3.Size = new System.Drawing.Size(31, 150);
			this.trbFreq3.TabIndex = 3;
			this.trbFreq3.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq3.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq3.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq3.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq4
			// 
			this.trbFreq4.AutoSize = false;
			this.trbFreq4.Location = new System.Drawing.Point(119, 7);
			this.trbFreq4.Maximum = 6;
			this.trbFreq4.Minimum = -19;
			this.trbFreq4.Name = "trbFreq4";
			this.trbFreq4.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq4.Size = new System.Drawing.Size(31, 150);
			this.trbFreq4.TabIndex = 4;
			this.trbFreq4.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq4.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq4.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq4.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq5
			// 
			this.trbFreq5.AutoSize = false;
			this.trbFreq5.Location = new System.Drawing.Point(147, 7);
			this.trbFreq5.Maximum = 6;
			this.trbFreq5.Minimum = -19;
			this.trbFreq5.Name = "trbFreq5";
			this.trbFreq5.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq5.Size = new System.Drawing.Size(31, 150);
			this.trbFreq5.TabIndex = 5;
			this.trbFreq5.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq5.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq5.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq5.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq6
			// 
			this.trbFreq6.AutoSize = false;
			this.trbFreq6.Location = new System.Drawing.Point(175, 7);
			this.trbFreq6.Maximum = 6;
			this.trbFreq6.Minimum = -19;
			this.trbFreq6.Name = "trbFreq6";
			this.trbFreq6.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq6.Size = new System.Drawing.Size(31, 150);
			this.trbFreq6.TabIndex = 6;
			this.trbFreq6.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq6.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq6.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq6.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq7
			// 
			this.trbFreq7.AutoSize = false;
			this.trbFreq7.Location = new System.Drawing.Point(203, 7);
			this.trbFreq7.Maximum = 6;
			this.trbFreq7.Minimum = -19;
			this.trbFreq7.Name = "trbFreq7";
			this.trbFreq7.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq7.Size = new System.Drawing.Size(31, 150);
			this.trbFreq7.TabIndex = 27;
			this.trbFreq7.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq7.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq7.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq7.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq8
			// 
			this.trbFreq8.AutoSize = false;
			this.trbFreq8.Location = new System.Drawing.Point(231, 7);
			this.trbFreq8.Maximum = 6;
			this.trbFreq8.Minimum = -19;
			this.trbFreq8.Name = "trbFreq8";
			this.trbFreq8.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq8.Size = new System.Drawing.Size(31, 150);
			this.trbFreq8.TabIndex = 28;
			this.trbFreq8.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq8.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq8.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq8.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq9
			// 
			this.trbFreq9.AutoSize = false;
			this.trbFreq9.Location = new System.Drawing.Point(259, 7);
			this.trbFreq9.Maximum = 6;
			this.trbFreq9.Minimum = -19;
			this.trbFreq9.Name = "trbFreq9";
			this.trbFreq9.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq9.Size = new System.Drawing.Size(31, 150);
			this.trbFreq9.TabIndex = 29;
			this.trbFreq9.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq9.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq9.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq9.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq10
			// 
			this.trbFreq10.AutoSize = false;
			this.trbFreq10.Location = new System.Drawing.Point(287, 7);
			this.trbFreq10.Maximum = 6;
			this.trbFreq10.Minimum = -19;
			this.trbFreq10.Name = "trbFreq10";
			this.trbFreq10.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq10.Size = new System.Drawing.Size(31, 150);
			this.trbFreq10.TabIndex = 30;
			this.trbFreq10.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq10.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq10.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq10.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq11
			// 
			this.trbFreq11.AutoSize = false;
			this.trbFreq11.Location = new System.Drawing.Point(315, 7);
			this.trbFreq11.Maximum = 6;
			this.trbFreq11.Minimum = -19;
			this.trbFreq11.Name = "trbFreq11";
			this.trbFreq11.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq11.Size = new System.Drawing.Size(31, 150);
			this.trbFreq11.TabIndex = 31;
			this.trbFreq11.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq11.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq11.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq11.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq12
			// 
			this.trbFreq12.AutoSize = false;
			this.trbFreq12.Location = new System.Drawing.Point(343, 7);
			this.trbFreq12.Maximum = 6;
			this.trbFreq12.Minimum = -19;
			this.trbFreq12.Name = "trbFreq12";
			this.trbFreq12.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq12.Size = new System.Drawing.Size(31, 150);
			this.trbFreq12.TabIndex = 32;
			this.trbFreq12.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq12.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq12.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq12.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq13
			// 
			this.trbFreq13.AutoSize = false;
			this.trbFreq13.Location = new System.Drawing.Point(371, 7);
			this.trbFreq13.Maximum = 6;
			this.trbFreq13.Minimum = -19;
			this.trbFreq13.Name = "trbFreq13";
			this.trbFreq13.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq13.Size = new System.Drawing.Size(31, 150);
			this.trbFreq13.TabIndex = 33;
			this.trbFreq13.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq13.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq13.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq13.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq14
			// 
			this.trbFreq14.AutoSize = false;
			this.trbFreq14.Location = new System.Drawing.Point(399, 7);
			this.trbFreq14.Maximum = 6;
			this.trbFreq14.Minimum = -19;
			this.trbFreq14.Name = "trbFreq14";
			this.trbFreq14.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq14.Size = new System.Drawing.Size(31, 150);
			this.trbFreq14.TabIndex = 34;
			this.trbFreq14.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq14.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq14.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq14.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq15
			// 
			this.trbFreq15.AutoSize = false;
			this.trbFreq15.Location = new System.Drawing.Point(427, 7);
			this.trbFreq15.Maximum = 6;
			this.trbFreq15.Minimum = -19;
			this.trbFreq15.Name = "trbFreq15";
			this.trbFreq15.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq15.Size = new System.Drawing.Size(31, 150);
			this.trbFreq15.TabIndex = 35;
			this.trbFreq15.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq15.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq15.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq15.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq16
			// 
			this.trbFreq16.AutoSize = false;
			this.trbFreq16.Location = new System.Drawing.Point(455, 7);
			this.trbFreq16.Maximum = 6;
			this.trbFreq16.Minimum = -19;
			this.trbFreq16.Name = "trbFreq16";
			this.trbFreq16.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq16.Size = new System.Drawing.Size(31, 150);
			this.trbFreq16.TabIndex = 36;
			this.trbFreq16.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq16.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq16.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq16.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq17
			// 
			this.trbFreq17.AutoSize = false;
			this.trbFreq17.Location = new System.Drawing.Point(483, 7);
			this.trbFreq17.Maximum = 6;
			this.trbFreq17.Minimum = -19;
			this.trbFreq17.Name = "trbFreq17";
			this.trbFreq17.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq17.Size = new System.Drawing.Size(31, 150);
			this.trbFreq17.TabIndex = 37;
			this.trbFreq17.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq17.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq17.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq17.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq18
			// 
			this.trbFreq18.AutoSize = false;
			this.trbFreq18.Location = new System.Drawing.Point(511, 7);
			this.trbFreq18.Maximum = 6;
			this.trbFreq18.Minimum = -19;
			this.trbFreq18.Name = "trbFreq18";
			this.trbFreq18.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq18.Size = new System.Drawing.Size(31, 150);
			this.trbFreq18.TabIndex = 38;
			this.trbFreq18.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq18.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq18.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq18.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq19
			// 
			this.trbFreq19.AutoSize = false;
			this.trbFreq19.Location = new System.Drawing.Point(539, 7);
			this.trbFreq19.Maximum = 6;
			this.trbFreq19.Minimum = -19;
			this.trbFreq19.Name = "trbFreq19";
			this.trbFreq19.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq19.Size = new System.Drawing.Size(31, 150);
			this.trbFreq19.TabIndex = 40;
			this.trbFreq19.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq19.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq19.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq19.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq20
			// 
			this.trbFreq20.AutoSize = false;
			this.trbFreq20.Location = new System.Drawing.Point(567, 7);
			this.trbFreq20.Maximum = 6;
			this.trbFreq20.Minimum = -19;
			this.trbFreq20.Name = "trbFreq20";
			this.trbFreq20.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq20.Size = new System.Drawing.Size(31, 150);
			this.trbFreq20.TabIndex = 41;
			this.trbFreq20.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq20.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq20.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq20.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// trbFreq21
			// 
			this.trbFreq21.AutoSize = false;
			this.trbFreq21.Location = new System.Drawing.Point(595, 7);
			this.trbFreq21.Maximum = 6;
			this.trbFreq21.Minimum = -19;
			this.trbFreq21.Name = "trbFreq21";
			this.trbFreq21.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trbFreq21.Size = new System.Drawing.Size(31, 150);
			this.trbFreq21.TabIndex = 42;
			this.trbFreq21.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trbFreq21.Leave += new System.EventHandler(this.trbFreq_Leave);
			this.trbFreq21.Scroll += new System.EventHandler(this.trbFreq_Scroll);
			this.trbFreq21.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trbFreq_MouseDown);
			this.trbFreq21.Enter += new System.EventHandler(this.trbFreq_Enter);
			// 
			// DlgEq
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(637, 202);
			this.Controls.Add(this.tbValFreq1);
			this.Controls.Add(this.tbValFreq2);
			this.Controls.Add(this.tbValFreq3);
			this.Controls.Add(this.tbValFreq4);
			this.Controls.Add(this.tbValFreq5);
			this.Controls.Add(this.tbValFreq6);
			this.Controls.Add(this.tbValFreq7);
			this.Controls.Add(this.tbValFreq8);
			this.Controls.Add(this.tbValFreq9);
			this.Controls.Add(this.tbValFreq10);
			this.Controls.Add(this.tbValFreq11);
			this.Controls.Add(this.tbValFreq12);
			this.Controls.Add(this.tbValFreq13);
			this.Controls.Add(this.tbValFreq14);
			this.Controls.Add(this.tbValFreq15);
			this.Controls.Add(this.tbValFreq16);
			this.Controls.Add(this.tbValFreq17);
			this.Controls.Add(this.tbValFreq18);
			this.Controls.Add(this.tbValFreq19);
			this.Controls.Add(this.tbValFreq20);
			this.Controls.Add(this.tbValFreq21);
			this.Controls.Add(this.lblLev5);
			this.Controls.Add(this.lblFr21);
			this.Controls.Add(this.lblFr20);
			this.Controls.Add(this.lblFr19);
			this.Controls.Add(this.lblFr18);
			this.Controls.Add(this.lblFr17);
			this.Controls.Add(this.lblFr16);
			this.Controls.Add(this.lblFr15);
			this.Controls.Add(this.lblFr14);
			this.Controls.Add(this.lblFr13);
			this.Controls.Add(this.lblFr12);
			this.Controls.Add(this.lblFr11);
			this.Controls.Add(this.lblFr10);
			this.Controls.Add(this.lblFr9);
			this.Controls.Add(this.lblFr8);
			this.Controls.Add(this.lblFr7);
			this.Controls.Add(this.lblFr6);
			this.Controls.Add(this.lblFr5);
			this.Controls.Add(this.lblFr4);
			this.Controls.Add(this.lblFr3);
			this.Controls.Add(this.lblFr2);
			this.Controls.Add(this.lblFr1);
			this.Controls.Add(this.trbFreq1);
			this.Controls.Add(this.trbFreq2);
			this.Controls.Add(this.trbFreq3);
			this.Controls.Add(this.trbFreq4);
			this.Controls.Add(this.trbFreq5);
			this.Controls.Add(this.trbFreq6);
			this.Controls.Add(this.trbFreq7);
			this.Controls.Add(this.trbFreq8);
			this.Controls.Add(this.trbFreq9);
			this.Controls.Add(this.trbFreq10);
			this.Controls.Add(this.trbFreq11);
			this.Controls.Add(this.trbFreq12);
			this.Controls.Add(this.trbFreq13);
			this.Controls.Add(this.trbFreq14);
			this.Controls.Add(this.trbFreq15);
			this.Controls.Add(this.trbFreq16);
			this.Controls.Add(this.trbFreq17);
			this.Controls.Add(this.trbFreq18);
			this.Controls.Add(this.trbFreq19);
			this.Controls.Add(this.trbFreq20);
			this.Controls.Add(this.trbFreq21);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.lblLev6);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnFlat);
			this.Controls.Add(this.lblLev4);
			this.Controls.Add(this.lblLev3);
			this.Controls.Add(this.lblLev2);
			this.Controls.Add(this.lblLev1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "DlgEq";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Equalizer";
			this.Load += new System.EventHandler(this.DlgEq_Load);
			((System.ComponentModel.ISupportInitialize)(this.trbFreq1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbFreq21)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public DlgEq()
		{
			// The controls must exist before the loops below can put them into SlArr and TbArr.
			this.InitializeComponent();

			for (int i = 0; i < 21; i++)
			{
				nAttFr[i] = 0;
				nAttFr0[i] = 0;
			}
			nBoxNum = -1;

			SlArr[0] = this.trbFreq1;
			SlArr[1] = this.trbFreq2;
			SlArr[2] = this.trbFreq3;
			SlArr[3] = this.trbFreq4;
			SlArr[4] = this.trbFreq5;
			SlArr[5] = this.trbFreq6;
			SlArr[6] = this.trbFreq7;
			SlArr[7] = this.trbFreq8;
			SlArr[8] = this.trbFreq9;
			SlArr[9] = this.trbFreq10;
			SlArr[10] = this.trbFreq11;
			SlArr[11] = this.trbFreq12;
			SlArr[12] = this.trbFreq13;
			SlArr[13] = this.trbFreq14;
			SlArr[14] = this.trbFreq15;
			SlArr[15] = this.trbFreq16;
			SlArr[16] = this.trbFreq17;
			SlArr[17] = this.trbFreq18;
			SlArr[18] = this.trbFreq19;
			SlArr[19] = this.trbFreq20;
			SlArr[20] = this.trbFreq21;

			TbArr[0] = this.tbValFreq1;
			TbArr[1] = this.tbValFreq2;
			TbArr[2] = this.tbValFreq3;
			TbArr[3] = this.tbValFreq4;
			TbArr[4] = this.tbValFreq5;
			TbArr[5] = this.tbValFreq6;
			TbArr[6] = this.tbValFreq7;
			TbArr[7] = this.tbValFreq8;
			TbArr[8] = this.tbValFreq9;
			TbArr[9] = this.tbValFreq10;
			TbArr[10] = this.tbValFreq11;
			TbArr[11] = this.tbValFreq12;
			TbArr[12] = this.tbValFreq13;
			TbArr[13] = this.tbValFreq14;
			TbArr[14] = this.tbValFreq15;
			TbArr[15] = this.tbValFreq16;
			TbArr[16] = this.tbValFreq17;
			TbArr[17] = this.tbValFreq18;
			TbArr[18] = this.tbValFreq19;
			TbArr[19] = this.tbValFreq20;
			TbArr[20] = this.tbValFreq21;

			for (int i = 0; i < 21; i++)
			{
				// The shared handlers cast Tag back to int, so each control must carry its band
				// index here.
				SlArr[i].Tag = i;
				TbArr[i].Tag = i;
			}
			for (int i = 0; i < 8; i++)
			{
				SlGroup[i]=new eqGROUP();
				// Only missing slots are filled, so a copy made in an earlier dialog survives when
				// a new dialog is created.
				if(SlGroup0[i] == null) SlGroup0[i] = new eqGROUP();
			}
			bGrStart = false;
			nGr = -1;

		}
		
		/// <summary>
		/// Runs when the form is first shown, so the host must set nAttFr, SlGroup, nDlg and nB
		/// before then.
		/// </summary>
		private void DlgEq_Load(object sender, System.EventArgs e)
		{
			float dpiX = 96f;
			using (System.Drawing.Graphics g = this.CreateGraphics())
			{
				dpiX = g.DpiX;
			}
				
			// At 120 DPI or more, smaller fonts are set, because AutoScaleMode is None and the
			// pixel layout does not grow.
			if (dpiX >= 120)
			{
				System.Drawing.Font fontFr = new System.Drawing.Font(this.lblFr1.Font.FontFamily, 7F);
				System.Drawing.Font fontLev = new System.Drawing.Font(this.lblFr1.Font.FontFamily, 6.5F);
				System.Drawing.Font fontButt = new System.Drawing.Font(this.btnFlat.Font.FontFamily, 6.5F);
				lblFr16.Font = fontFr;
				lblFr17.Font = fontFr;
				lblFr18.Font = fontFr;
				lblFr19.Font = fontFr;
				lblFr20.Font = fontFr;
				lblFr21.Font = fontFr;
				
				lblFr1.Font = fontFr;
				lblFr2.Font = fontFr;
				lblFr3.Font = fontFr;
				lblFr4.Font = fontFr;
				lblFr5.Font = fontFr;
				lblFr6.Font = fontFr;
				lblFr7.Font = fontFr;
				lblFr8.Font = fontFr;
				lblFr9.Font = fontFr;
				lblFr10.Font = fontFr;
				lblFr11.Font = fontFr;
				lblFr12.Font = fontFr;
				lblFr13.Font = fontFr;
				lblFr14.Font = fontFr;
				lblFr15.Font = fontFr;

				lblLev1.Font = fontLev;
				lblLev2.Font = fontLev;
				lblLev3.Font = fontLev;
				lblLev4.Font = fontLev;
				lblLev5.Font = fontLev;
				lblLev6.Font = fontLev;

				btnFlat.Font = fontButt;
				btnApply.Font = fontButt;
				btnOK.Font = fontButt;
				btnCancel.Font = fontButt;
			}
			for(int k = 0; k < 21; k++) 
			{
				// Values outside -19..6 would be out of the fader's range, so they are reset to 0
				// (flat) first.
				if(nAttFr[k] < -19 || nAttFr[k] > 6) nAttFr[k] = 0;
				SlArr[k].Value = nAttFr[k];
				SlArr[k].Parent = this;
				SetEditText(TbArr[k], nAttFr[k]);
				TbArr[k].BackColor = System.Drawing.SystemColors.ButtonFace;
			}
			// Marks every member of an active group on its fader, with the group slot as both
			// nGroup and nGroupCol.
			for(int i = 0; i < 8; i++)
			{
				if(SlGroup[i].bGroup)
				{
					for(int j = 0; j < 21; j++)
					{
						if(SlGroup[i].bSlNum[j])
						{
							SlArr[j].bGroup = true;
							SlArr[j].nGroup = i;
							SlArr[j].nGroupCol = i;
						}
					}
				}
			}
			bGrStart = false;
			nGr = -1;
			this.Text = "EQ Sp " + nDlg.ToString() + " - Box " + (nB + 1).ToString();
		}

		public event System.EventHandler Apply;
		/// <summary>
		/// Shows -19 as "OFF" and any other value as plain digits, such as -5 shown as "-5".
		/// </summary>
		private void SetEditText(TextBox tb, sbyte nAtt)
		{
			if(nAtt == -19)
			{
				tb.Text = "OFF";
				return;
			}
			tb.Text = nAtt.ToString();
			return;
		}

		/// <summary>
		/// An ungrouped fader writes its value straight into nAttFr. A grouped fader moves every
		/// member by nD, the change from the stored value. Example: members at 0 and -3; dragging
		/// the first to 2 gives nD = 2, so the other becomes -1.
		/// </summary>
		private void trbFreq_Scroll(object sender, System.EventArgs e)
		{
			Fader tb=(Fader)sender;
			int t=(int)tb.Tag;
			nFreqNum=t;
			if(tb.bGroup && tb.nGroup!=-1)
			{
				int j,nGroup=tb.nGroup;
				// A group index outside the eight slots is ignored and nothing is raised.
				if(nGroup < 0 || nGroup > 7)
				{
					return;
				}
				int nF=nAttFr[t];
				int nV=tb.Value;
				int nD=nV-nF;
				if(nD>0 && tb.Value==25)
				{
					tb.Value=24;
					return;
				}				
				for(j=0;j<21;j++)
				{
					
					if(SlGroup[nGroup].bSlNum[j])
					{
						if(j==t)
						{
							nAttFr[j]=(sbyte)tb.Value;
						}
						else
						{
							nAttFr[j] += (sbyte)nD;
						}
						// Members pushed past +6 or below -18 are shown and placed at that limit,
						// so grouped bands never reach OFF.
						if(nAttFr[j] > 6)
						{
							SetEditText(TbArr[j],6);
							SlArr[j].Value=6;
						}
						else if(nAttFr[j] < -18)
						{
							SetEditText(TbArr[j],-18);
							SlArr[j].Value=-18;
						}
						else
						{
							SetEditText(TbArr[j],nAttFr[j]);
							SlArr[j].Value=nAttFr[j];
						}
					}
				}
			}
			else
			{
				// Here the OFF position (-19) is stored as is.
				nAttFr[t]=(sbyte)tb.Value;
				SetEditText(TbArr[t],nAttFr[t]);
			}
			// Raised on every scroll step so the host can apply the change at once.
			if(Apply != null) Apply(this, (new System.EventArgs()));
		}
		/// <summary>
		/// The band's text box takes the Window color while its fader has focus and goes back to
		/// ButtonFace on Leave.
		/// </summary>
		private void trbFreq_Enter(object sender, System.EventArgs e)
		{
			Fader tb=(Fader)sender;
			int t=(int)tb.Tag;
			TbArr[t].BackColor = System.Drawing.SystemColors.Window;
		}

		private void trbFreq_Leave(object sender, System.EventArgs e)
		{
			Fader tb=(Fader)sender;
			int t=(int)tb.Tag;
			TbArr[t].BackColor = System.Drawing.SystemColors.ButtonFace;
		}

		private void tbValFreq_Enter(object sender, System.EventArgs e)
		{
			TextBox tb=(TextBox)(sender);
			tb.BackColor = System.Drawing.SystemColors.Window;
			// With no AcceptButton, Enter in a box commits the value instead of pressing OK;
			// tbValFreq_Leave restores it.
			this.AcceptButton = null;

		}
		
		/// <summary>
		/// Enter commits the typed text; Up and Down step the level by one. Only the band itself
		/// changes, and group members do not follow.
		/// </summary>
		private void tbValFreq_KeyDown(object sender, KeyEventArgs e)
		{
			TextBox tb=(TextBox)(sender);
			int t=(int)tb.Tag;
			Fader fd=SlArr[t];
			string str;
			int val=0;
			if(e.KeyCode == Keys.Enter) 
			{
					str=tb.Text;
					// A grouped band may not be set to OFF, so the text is reselected for editing.
					if(fd.bGroup && fd.nGroup!=-1 && str.ToLower()=="off")
					{
						MessageBox.Show("For group are allowed values from +6 dB to -18 dB");
						tb.Focus();
						tb.SelectAll();
						return;
					}
					if(str.ToLower()=="off") 
					{
						val=-19;
						SlArr[t].Value=SlArr[t].Minimum;
					}
					else
					{
						try 
						{
							val = int.Parse(str);
						}
						catch(Exception ex) 
						{ 
							MessageBox.Show(ex.Message.ToString());
							tb.Focus();
							tb.SelectAll();
							return;
						}
						// Typed numbers must lie in -18..6; OFF can only be entered as the word
						// "off", in any letter case.
						if(val > 6 || val < -18) 
						{
							MessageBox.Show("The entered value is out of limits");
							tb.Focus();
							tb.SelectAll();
							return;
						}
						SlArr[t].Value=val; 
					}
					nAttFr[t]=(sbyte)val;
					if(Apply != null) Apply(this, (new System.EventArgs()));
					e.Handled=true;
					return;
			}
			if(e.KeyCode == Keys.Up) 
			{
					str=tb.Text;
					// Up from OFF starts at -19 and is incremented to -18; at +6 nothing happens.
					if(str.ToLower()=="off") 
					{
						val=-19;
					}
					else
					{
						try 
						{
							val = int.Parse(str);
						}
						catch(Exception ex) 
						{ 
							MessageBox.Show(ex.Message.ToString());
							return;
						}
						if(val > 6 || val < -18) 
						{
							MessageBox.Show("The entered value is out of limits");
							return;
						}
					}
					if(val==6) return;
					val++;
					SlArr[t].Value=val;
					nAttFr[t]=(sbyte)val;
					SetEditText(tb,nAttFr[t]);
					if(Apply != null) Apply(this, (new System.EventArgs()));
					return;
			}
			if(e.KeyCode == Keys.Down) 
			{
					str=tb.Text;
					// Down does nothing at OFF; from -18 it steps to -19, which SetEditText shows
					// as "OFF".
					if(str.ToLower()=="off")
					{
						return;
					}
					try 
					{
						val = int.Parse(str);
					}
					catch(Exception ex) 
					{ 
						MessageBox.Show(ex.Message.ToString());
						return;
					}
					if(val > 6 || val < -18) 
					{
						MessageBox.Show("The entered value is out of limits");
						return;
					}
					val--;
					SlArr[t].Value=val;
					nAttFr[t]=(sbyte)val;
					SetEditText(tb,nAttFr[t]);
					if(Apply != null) Apply(this, (new System.EventArgs()));
					return;
			}
			
		}
		/// <summary>
		/// Ctrl+click starts or extends a pending group. On the first such click it claims the
		/// first slot whose bGroup is false, and it returns if all eight are taken. A fader already
		/// in a finished group (nGroup != -1) is skipped. A plain click while collecting drops the
		/// pending selection.
		/// </summary>
		private void trbFreq_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int i;
			Fader tb=(Fader) sender;
			int t=(int)tb.Tag;
			nFocus = t;
			if(System.Windows.Forms.Control.ModifierKeys == Keys.Control)
			{
				if(bGrStart == false)
				{
					nGr = -1;
					for(i = 0; i < 8; i++)
					{
						if(SlGroup[i].bGroup == false)
						{
							nGr = i;
							break;
						}
					}
					if(nGr == -1) return;
				}
				if(SlArr[t].nGroup != -1) return;
				bGrStart = true;
				SlArr[t].bGroup = true;
				SlArr[t].nGroupCol = nGr;
				SlGroup[nGr].bSlNum[t] = true;
				return;
			}
			else if(bGrStart && nGr != -1)
			{
				for(i = 0; i < 21; i++)
				{
					if(SlGroup[nGr].bSlNum[i])
					{
						SlArr[i].bGroup = false;
						SlArr[i].Refresh();
						SlGroup[nGr].bSlNum[i] = false;
					}
				}
			}
			bGrStart = false;
		}


		/// <summary>
		/// Finishes the pending group: the slot becomes active and every member gets nGroup = nGr.
		/// It does nothing unless collection is under way.
		/// </summary>
		private void btnGroup_Click(object sender, System.EventArgs e)
		{
			int i;
			if(bGrStart == false) return;
			SlGroup[nGr].bGroup = true;
			for(i = 0; i < 21; i++)
			{
				if(SlGroup[nGr].bSlNum[i])
				{
					SlArr[i].nGroup = nGr;
					SlArr[i].Refresh();
				}
			}
			bGrStart = false;
			return;

		}

		/// <summary>
		/// Dissolves the group of the last clicked fader, clearing the slot's flags and each
		/// member's marks; a fader with no group changes nothing.
		/// </summary>
		private void btnUngroup_Click(object sender, System.EventArgs e)
		{
			int i;
			bGrStart = false;
			int t=SlArr[nFocus].nGroup;
			if(t >= 0 && t < 8) 
			{
				SlGroup[t].bGroup = false;
			}
			else return;
			for(i = 0; i < 21; i++)
			{
				if(SlArr[i].nGroup == t)
				{
					SlArr[i].bGroup = false;
					SlArr[i].nGroup = -1;
					SlArr[i].Refresh();
				}
				SlGroup[t].bSlNum[i] = false;
			}

		}

		/// <summary>
		/// Sets every band, including OFF ones, to 0; the group layout is kept and redrawn by
		/// UpdateDlg.
		/// </summary>
		private void btnFlat_Click(object sender, System.EventArgs e)
		{
			for(int i = 0; i < 21; i++)
			{
				nAttFr[i] = 0;
			}
			UpdateDlg();
			if(Apply != null) Apply(this, (new System.EventArgs()));
		}

		/// <summary>
		/// Pushes nAttFr into faders and boxes, clears every fader's bGroup, then sets it again for
		/// members of active groups.
		/// </summary>
		private void UpdateDlg()
		{
			int i,j;
			for(i = 0; i < 21; i++)
			{
				SlArr[i].Value = nAttFr[i];
				SetEditText(TbArr[i], nAttFr[i]);
				SlArr[i].bGroup = false;
			}
			for(i = 0; i < 8; i++)
			{
				if(SlGroup[i].bGroup)
				{
					for(j = 0; j < 21; j++)
					{
						if(SlGroup[i].bSlNum[j])
						{
							SlArr[j].bGroup = true;
							SlArr[j].nGroup = i;
							SlArr[j].Refresh();
						}
					}
				}
			}
		}

		/// <summary>
		/// Snapshots levels into nAttFr0 and the group layout into the static SlGroup0, then raises
		/// EqCopy.
		/// </summary>
		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			int i,j;
			for(i = 0; i < 21; i++)
			{
				nAttFr0[i] = nAttFr[i];
			}
			for(i = 0; i < 8; i++)
			{
				SlGroup0[i].bGroup = SlGroup[i].bGroup;
				for(j = 0; j < 21; j++)
				{
					SlGroup0[i].bSlNum[j] = SlGroup[i].bSlNum[j];
				}
			}
			bCopy = true;
			if(EqCopy != null) EqCopy(this, (new System.EventArgs()));
		}

		/// <summary>
		/// Restores levels and groups from the copy buffers and redraws. Unlike Flat it does not
		/// raise Apply.
		/// </summary>
		private void btnPaste_Click(object sender, System.EventArgs e)
		{
			int i,j;
			for(i = 0; i < 21; i++)
			{
				nAttFr[i] = nAttFr0[i];
			}
			for(i = 0; i < 8; i++)
			{
				SlGroup[i].bGroup = SlGroup0[i].bGroup;
				for(j = 0; j < 21; j++)
				{
					SlGroup[i].bSlNum[j] = SlGroup0[i].bSlNum[j];
				}
				if(SlGroup[i].bGroup)
				{
					for(j = 0; j < 21; j++)
					{
						if(SlGroup[i].bSlNum[j])
						{
							SlArr[j].bGroup = true;
							SlArr[j].nGroup = i;
							SlArr[j].nGroupCol = i;
						}
					}
				}
			}
			UpdateDlg();
		}

		private void tbValFreq_Leave(object sender, System.EventArgs e)
		{
			TextBox tb=(TextBox)(sender);
			int t=(int)tb.Tag;
			nFreqNum=t;
			Fader fd=SlArr[t];
			int val=0;
			string str=((TextBox)sender).Text;
			// Uses the same checks as Enter. On rejection focus is forced back to the box, so it
			// cannot be left holding an invalid value.
			if(fd.bGroup && fd.nGroup!=-1 && str.ToLower()=="off")
			{
				MessageBox.Show("For group are allowed values from +6 dB to -18 dB");
				tb.Focus();
				tb.SelectAll();
				return;
			}
			if(str.ToLower()=="off") 
			{
				val=-19;
				SlArr[t].Value=SlArr[t].Minimum;
			}
			else
			{
				try 
				{
					val = int.Parse(str);
				}
				catch(Exception ex) 
				{ 
					MessageBox.Show(ex.Message.ToString());
					tb.Focus();
					tb.SelectAll();
					return;
				}
				if(val > 6 || val < -18) 
				{
					MessageBox.Show("The entered value is out of limits");
					tb.Focus();
					tb.SelectAll();
					return;
				}
				SlArr[t].Value=val;
			}
			nAttFr[t]=(sbyte)val;

			tb.BackColor = System.Drawing.SystemColors.ButtonFace;
			// Gives the Enter key back to OK now that editing is done.
			this.AcceptButton = this.btnOK;
			if(Apply != null) Apply(this, (new System.EventArgs()));
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			if(Apply != null) Apply(this, (new System.EventArgs()));
		}

		/// <summary>
		/// Reloads the dialog from nAttFr and SlGroup, for when the host reuses an open dialog with
		/// new data. Unlike Load, it first clears every fader's group marks and then redraws all 21
		/// faders.
		/// </summary>
		public void Reset()
		{
			int i;
			for(i = 0; i < 21; i++)
			{
				if(nAttFr[i] < -19 || nAttFr[i] > 6) nAttFr[i] = 0;
				SlArr[i].Value = nAttFr[i];
				SlArr[i].Parent = this;
				SetEditText(TbArr[i], nAttFr[i]);
				TbArr[i].BackColor = System.Drawing.SystemColors.ButtonFace;
			}
			for(i = 0; i < 21; i++)
			{
				SlArr[i].bGroup = false;
				SlArr[i].nGroup = -1;
				SlArr[i].nGroupCol = -1;
			}
			for(i = 0; i < 8; i++)
			{
				if(SlGroup[i].bGroup)
				{
					for(int j = 0; j < 21; j++)
					{
						if(SlGroup[i].bSlNum[j])
						{
							SlArr[j].bGroup = true;
							SlArr[j].nGroup = i;
							SlArr[j].nGroupCol = i;
						}
					}
				}
			}
			for(i = 0; i < 21; i++)
			{
				SlArr[i].Refresh();
			}
			bGrStart = false;
			nGr = -1;
			this.Text = "EQ Sp " + nDlg.ToString() + " - Box " + (nB + 1).ToString();
		}

		public event System.EventHandler Cancel;
		/// <summary>
		/// Raises Apply with the final values before closing; the button also returns
		/// DialogResult.OK.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(Apply != null) Apply(this, (new System.EventArgs()));
			this.Close();
		}

		/// <summary>
		/// The dialog does not roll back nAttFr here; the Cancel event lets the host undo the
		/// changes.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if(Cancel != null) Cancel(this, (new System.EventArgs()));
			this.Close();
		}
		public event System.EventHandler EqCopy;
	}
}
