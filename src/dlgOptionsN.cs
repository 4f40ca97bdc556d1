/*
 * Shows and edits the application options: grid snapping, isobar spacing, default units, air
 * temperature and humidity, SPL scale limits, ray shadowing and air absorption. The caller fills
 * the public fields and properties, and the Load handler copies the fields into the controls. Temp
 * and Humid are written back whenever their box loses focus, takes Enter or is scrolled. Snap
 * size, SPL limits and isobar mode are read back only by the Apply logic, which then raises Apply
 * so a subscriber can pick up the fields. OK runs the same logic and closes the dialog itself when
 * it is shown modeless.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace GARVITIA
{
	/// <summary>
	/// Summary description for dlgOptions.
	/// </summary>
	public class DlgOptionsN : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		// Controls
		private GroupBox groupBox1;
		private RadioButton rbIso3;
		private RadioButton rbIso2;
		private RadioButton rbIso1;
		private TextBox tbSnapGrid;
		private Label label39;
		private System.Windows.Forms.CheckBox chbSnap;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox chbRaysSh;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton rbMKg;
		private System.Windows.Forms.RadioButton rbFtLb;
		protected System.Windows.Forms.GroupBox grbAir;
		private System.Windows.Forms.Label lblTemp;
		private System.Windows.Forms.TextBox tbTemp;
		private System.Windows.Forms.VScrollBar vsbTemp;
		private System.Windows.Forms.Label label91;
		private System.Windows.Forms.TextBox tbHumid;
		private System.Windows.Forms.VScrollBar vsbHumid;
		private System.Windows.Forms.Label label92;
		private System.Windows.Forms.Label label93;
		private System.Windows.Forms.CheckBox chbAutoSc;
		protected System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox tbScaleMax;
		private System.Windows.Forms.VScrollBar vsbScaleMax;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tbScaleMin;
		private System.Windows.Forms.VScrollBar vsbScaleMin;
		protected System.Windows.Forms.CheckBox chbAirAbs;
		private System.Windows.Forms.Label lblGrid;

		/// <summary>
		/// Delegate behind the Apply event; it stays null until a subscriber attaches, which is why
		/// the raise is guarded.
		/// </summary>
		EventHandler applyHandler;											// Declare an event

		/// <summary>
		/// Values 1 to 3 select rbIso1 to rbIso3 at Load, and Apply writes them back; any other
		/// value leaves no isobar button checked.
		/// </summary>
		public int nIsoMode;												// Output data
		public float SnapSize = 0.5f;
		public float SPLmax = 120;
		public float SPLmin = 70;
		/// <summary>
		/// Held in degrees Celsius whatever nUnits is; it is converted to Fahrenheit only for
		/// display and converted back on each edit.
		/// </summary>
		public float Temp;
		public float Humid;
		/// <summary>
		/// 1 shows feet and °F; any other value shows metres and °C. This only drives the labels
		/// and conversions, not the default-units radio buttons.
		/// </summary>
		public int nUnits; 

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgOptionsN));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbIso3 = new System.Windows.Forms.RadioButton();
			this.rbIso2 = new System.Windows.Forms.RadioButton();
			this.rbIso1 = new System.Windows.Forms.RadioButton();
			this.tbSnapGrid = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.chbSnap = new System.Windows.Forms.CheckBox();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblGrid = new System.Windows.Forms.Label();
			this.chbRaysSh = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.rbMKg = new System.Windows.Forms.RadioButton();
			this.rbFtLb = new System.Windows.Forms.RadioButton();
			this.grbAir = new System.Windows.Forms.GroupBox();
			this.lblTemp = new System.Windows.Forms.Label();
			this.tbTemp = new System.Windows.Forms.TextBox();
			this.vsbTemp = new System.Windows.Forms.VScrollBar();
			this.label91 = new System.Windows.Forms.Label();
			this.tbHumid = new System.Windows.Forms.TextBox();
			this.vsbHumid = new System.Windows.Forms.VScrollBar();
			this.label92 = new System.Windows.Forms.Label();
			this.label93 = new System.Windows.Forms.Label();
			this.chbAutoSc = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tbScaleMin = new System.Windows.Forms.TextBox();
			this.vsbScaleMin = new System.Windows.Forms.VScrollBar();
			this.tbScaleMax = new System.Windows.Forms.TextBox();
			this.vsbScaleMax = new System.Windows.Forms.VScrollBar();
			this.chbAirAbs = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.grbAir.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbIso3);
			this.groupBox1.Controls.Add(this.rbIso2);
			this.groupBox1.Controls.Add(this.rbIso1);
			this.groupBox1.Location = new System.Drawing.Point(173, 11);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(102, 93);
			this.groupBox1.TabIndex = 161;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Isobars (dB)";
			// 
			// rbIso3
			// 
			this.rbIso3.AutoSize = true;
			this.rbIso3.Location = new System.Drawing.Point(15, 63);
			this.rbIso3.Name = "rbIso3";
			this.rbIso3.Size = new System.Drawing.Size(67, 17);
			this.rbIso3.TabIndex = 2;
			this.rbIso3.TabStop = true;
			this.rbIso3.Text = "0, +1, +2";
			this.rbIso3.UseVisualStyleBackColor = true;
			// 
			// rbIso2
			// 
			this.rbIso2.AutoSize = true;
			this.rbIso2.Location = new System.Drawing.Point(15, 41);
			this.rbIso2.Name = "rbIso2";
			this.rbIso2.Size = new System.Drawing.Size(67, 17);
			this.rbIso2.TabIndex = 1;
			this.rbIso2.TabStop = true;
			this.rbIso2.Text = "0, +2, +4";
			this.rbIso2.UseVisualStyleBackColor = true;
			// 
			// rbIso1
			// 
			this.rbIso1.AutoSize = true;
			this.rbIso1.Location = new System.Drawing.Point(15, 19);
			this.rbIso1.Name = "rbIso1";
			this.rbIso1.Size = new System.Drawing.Size(67, 17);
			this.rbIso1.TabIndex = 0;
			this.rbIso1.TabStop = true;
			this.rbIso1.Text = "0, +3, +6";
			this.rbIso1.UseVisualStyleBackColor = true;
			// 
			// tbSnapGrid
			// 
			this.tbSnapGrid.Location = new System.Drawing.Point(66, 56);
			this.tbSnapGrid.Name = "tbSnapGrid";
			this.tbSnapGrid.Size = new System.Drawing.Size(40, 20);
			this.tbSnapGrid.TabIndex = 160;
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(8, 59);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(52, 13);
			this.label39.TabIndex = 159;
			this.label39.Text = "Grid Size:";
			// 
			// chbSnap
			// 
			this.chbSnap.AutoSize = true;
			this.chbSnap.Location = new System.Drawing.Point(21, 26);
			this.chbSnap.Name = "chbSnap";
			this.chbSnap.Size = new System.Drawing.Size(85, 17);
			this.chbSnap.TabIndex = 158;
			this.chbSnap.Text = "Snap to Grid";
			this.chbSnap.UseVisualStyleBackColor = true;
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(370, 165);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 164;
			this.btnApply.Text = "Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(451, 165);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 165;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lblGrid);
			this.groupBox3.Controls.Add(this.tbSnapGrid);
			this.groupBox3.Controls.Add(this.label39);
			this.groupBox3.Controls.Add(this.chbSnap);
			this.groupBox3.Location = new System.Drawing.Point(15, 11);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(145, 93);
			this.groupBox3.TabIndex = 166;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Grid Option";
			// 
			// lblGrid
			// 
			this.lblGrid.AutoSize = true;
			this.lblGrid.Location = new System.Drawing.Point(113, 59);
			this.lblGrid.Name = "lblGrid";
			this.lblGrid.Size = new System.Drawing.Size(19, 13);
			this.lblGrid.TabIndex = 162;
			this.lblGrid.Text = "(ft)";
			// 
			// chbRaysSh
			// 
			this.chbRaysSh.AutoSize = true;
			this.chbRaysSh.Checked = true;
			this.chbRaysSh.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbRaysSh.Location = new System.Drawing.Point(374, 123);
			this.chbRaysSh.Name = "chbRaysSh";
			this.chbRaysSh.Size = new System.Drawing.Size(104, 17);
			this.chbRaysSh.TabIndex = 167;
			this.chbRaysSh.Text = "Rays shadowing";
			this.chbRaysSh.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.rbMKg);
			this.groupBox4.Controls.Add(this.rbFtLb);
			this.groupBox4.Location = new System.Drawing.Point(288, 12);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(87, 93);
			this.groupBox4.TabIndex = 168;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Default Units";
			// 
			// rbMKg
			// 
			this.rbMKg.AutoSize = true;
			this.rbMKg.Location = new System.Drawing.Point(23, 55);
			this.rbMKg.Name = "rbMKg";
			this.rbMKg.Size = new System.Drawing.Size(33, 17);
			this.rbMKg.TabIndex = 158;
			this.rbMKg.TabStop = true;
			this.rbMKg.Text = "m";
			this.rbMKg.UseVisualStyleBackColor = true;
			// 
			// rbFtLb
			// 
			this.rbFtLb.AutoSize = true;
			this.rbFtLb.Location = new System.Drawing.Point(23, 26);
			this.rbFtLb.Name = "rbFtLb";
			this.rbFtLb.Size = new System.Drawing.Size(31, 17);
			this.rbFtLb.TabIndex = 0;
			this.rbFtLb.TabStop = true;
			this.rbFtLb.Text = "ft";
			this.rbFtLb.UseVisualStyleBackColor = true;
			// 
			// grbAir
			// 
			this.grbAir.Controls.Add(this.lblTemp);
			this.grbAir.Controls.Add(this.tbTemp);
			this.grbAir.Controls.Add(this.vsbTemp);
			this.grbAir.Controls.Add(this.label91);
			this.grbAir.Controls.Add(this.tbHumid);
			this.grbAir.Controls.Add(this.vsbHumid);
			this.grbAir.Controls.Add(this.label92);
			this.grbAir.Controls.Add(this.label93);
			this.grbAir.Location = new System.Drawing.Point(388, 12);
			this.grbAir.Name = "grbAir";
			this.grbAir.Size = new System.Drawing.Size(137, 93);
			this.grbAir.TabIndex = 961;
			this.grbAir.TabStop = false;
			this.grbAir.Text = "Air Parameters";
			// 
			// lblTemp
			// 
			this.lblTemp.AutoSize = true;
			this.lblTemp.Location = new System.Drawing.Point(108, 30);
			this.lblTemp.Name = "lblTemp";
			this.lblTemp.Size = new System.Drawing.Size(23, 13);
			this.lblTemp.TabIndex = 453;
			this.lblTemp.Text = "(°F)";
			// 
			// tbTemp
			// 
			this.tbTemp.Location = new System.Drawing.Point(58, 27);
			this.tbTemp.Margin = new System.Windows.Forms.Padding(0);
			this.tbTemp.Name = "tbTemp";
			this.tbTemp.Size = new System.Drawing.Size(30, 20);
			this.tbTemp.TabIndex = 55;
			this.tbTemp.Text = "72";
			this.tbTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbTemp.Leave += new System.EventHandler(this.tbTemp_Leave);
			this.tbTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbTemp_KeyPress);
			// 
			// vsbTemp
			// 
			this.vsbTemp.Location = new System.Drawing.Point(88, 27);
			this.vsbTemp.Maximum = 10;
			this.vsbTemp.Name = "vsbTemp";
			this.vsbTemp.Size = new System.Drawing.Size(20, 20);
			this.vsbTemp.TabIndex = 56;
			this.vsbTemp.Value = 10;
			this.vsbTemp.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbTemp_Scroll);
			// 
			// label91
			// 
			this.label91.AutoSize = true;
			this.label91.Location = new System.Drawing.Point(109, 57);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(21, 13);
			this.label91.TabIndex = 452;
			this.label91.Text = "(%)";
			// 
			// tbHumid
			// 
			this.tbHumid.Location = new System.Drawing.Point(58, 54);
			this.tbHumid.Margin = new System.Windows.Forms.Padding(0);
			this.tbHumid.Name = "tbHumid";
			this.tbHumid.Size = new System.Drawing.Size(30, 20);
			this.tbHumid.TabIndex = 57;
			this.tbHumid.Text = "50";
			this.tbHumid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tbHumid.Leave += new System.EventHandler(this.tbHumid_Leave);
			this.tbHumid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbHumid_KeyPress);
			// 
			// vsbHumid
			// 
			this.vsbHumid.Location = new System.Drawing.Point(88, 54);
			this.vsbHumid.Maximum = 10;
			this.vsbHumid.Name = "vsbHumid";
			this.vsbHumid.Size = new System.Drawing.Size(20, 20);
			this.vsbHumid.TabIndex = 58;
			this.vsbHumid.Value = 10;
			this.vsbHumid.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbHumid_Scroll);
			// 
			// label92
			// 
			this.label92.AutoSize = true;
			this.label92.Location = new System.Drawing.Point(5, 57);
			this.label92.Name = "label92";
			this.label92.Size = new System.Drawing.Size(47, 13);
			this.label92.TabIndex = 451;
			this.label92.Text = "Humidity";
			// 
			// label93
			// 
			this.label93.AutoSize = true;
			this.label93.Location = new System.Drawing.Point(16, 30);
			this.label93.Name = "label93";
			this.label93.Size = new System.Drawing.Size(37, 13);
			this.label93.TabIndex = 450;
			this.label93.Text = "Temp.";
			// 
			// chbAutoSc
			// 
			this.chbAutoSc.AutoSize = true;
			this.chbAutoSc.Location = new System.Drawing.Point(8, 22);
			this.chbAutoSc.Name = "chbAutoSc";
			this.chbAutoSc.Size = new System.Drawing.Size(73, 17);
			this.chbAutoSc.TabIndex = 962;
			this.chbAutoSc.Text = "Autoscale";
			this.chbAutoSc.UseVisualStyleBackColor = true;
			this.chbAutoSc.CheckedChanged += new System.EventHandler(this.chbAutoSc_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.tbScaleMin);
			this.groupBox2.Controls.Add(this.vsbScaleMin);
			this.groupBox2.Controls.Add(this.tbScaleMax);
			this.groupBox2.Controls.Add(this.vsbScaleMax);
			this.groupBox2.Controls.Add(this.chbAutoSc);
			this.groupBox2.Location = new System.Drawing.Point(15, 110);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(237, 78);
			this.groupBox2.TabIndex = 963;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "SPL Mapping Autoscale";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(204, 51);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(26, 13);
			this.label3.TabIndex = 970;
			this.label3.Text = "(dB)";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(204, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 13);
			this.label2.TabIndex = 966;
			this.label2.Text = "(dB)";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(86, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(46, 13);
			this.label4.TabIndex = 969;
			this.label4.Text = "SPL min";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(86, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(49, 13);
			this.label1.TabIndex = 965;
			this.label1.Text = "SPL max";
			// 
			// tbScaleMin
			// 
			this.tbScaleMin.Location = new System.Drawing.Point(135, 46);
			this.tbScaleMin.Margin = new System.Windows.Forms.Padding(0);
			this.tbScaleMin.Name = "tbScaleMin";
			this.tbScaleMin.Size = new System.Drawing.Size(44, 20);
			this.tbScaleMin.TabIndex = 967;
			this.tbScaleMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// vsbScaleMin
			// 
			this.vsbScaleMin.Location = new System.Drawing.Point(179, 46);
			this.vsbScaleMin.Maximum = 10;
			this.vsbScaleMin.Name = "vsbScaleMin";
			this.vsbScaleMin.Size = new System.Drawing.Size(20, 20);
			this.vsbScaleMin.TabIndex = 968;
			this.vsbScaleMin.Value = 10;
			this.vsbScaleMin.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbScaleMin_Scroll);
			// 
			// tbScaleMax
			// 
			this.tbScaleMax.Location = new System.Drawing.Point(135, 20);
			this.tbScaleMax.Margin = new System.Windows.Forms.Padding(0);
			this.tbScaleMax.Name = "tbScaleMax";
			this.tbScaleMax.Size = new System.Drawing.Size(44, 20);
			this.tbScaleMax.TabIndex = 963;
			this.tbScaleMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// vsbScaleMax
			// 
			this.vsbScaleMax.Location = new System.Drawing.Point(179, 20);
			this.vsbScaleMax.Maximum = 10;
			this.vsbScaleMax.Name = "vsbScaleMax";
			this.vsbScaleMax.Size = new System.Drawing.Size(20, 20);
			this.vsbScaleMax.TabIndex = 964;
			this.vsbScaleMax.Value = 10;
			this.vsbScaleMax.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbScaleMax_Scroll);
			// 
			// chbAirAbs
			// 
			this.chbAirAbs.AutoSize = true;
			this.chbAirAbs.Checked = true;
			this.chbAirAbs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbAirAbs.Location = new System.Drawing.Point(374, 142);
			this.chbAirAbs.Name = "chbAirAbs";
			this.chbAirAbs.Size = new System.Drawing.Size(91, 17);
			this.chbAirAbs.TabIndex = 964;
			this.chbAirAbs.Text = "Air Absorption";
			this.chbAirAbs.UseVisualStyleBackColor = true;
			// 
			// DlgOptionsN
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(539, 200);
			this.Controls.Add(this.chbAirAbs);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.grbAir);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.chbRaysSh);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgOptionsN";
			this.ShowInTaskbar = false;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.DlgOptionsN_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.grbAir.ResumeLayout(false);
			this.grbAir.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// Output Data 

		/// <summary>
		/// Declare Event Hanlder
		/// </summary>
		public event EventHandler Apply
		{
			add { applyHandler += value; }
			remove { applyHandler -= value; }
		}


		/// <summary>
		/// Reads and writes the checkbox directly, so the value is live and needs no Apply.
		/// </summary>
		public bool bSnapGrid
		{
			get{return chbSnap.Checked;}
			set{chbSnap.Checked = value;}
		}

		public bool bAirAbs
		{
			get{return chbAirAbs.Checked;}
			set{chbAirAbs.Checked = value;}
		}

		public int nDefUnits			
		{
			get
			{
				// Returns 2 whenever feet is unchecked, including when neither radio button is
				// checked.
				if(rbFtLb.Checked)
					return 1;
				else
					return 2; 	
			}
			set
			{
				// Any value other than 1 selects metres.
				if(value == 1)
					rbFtLb.Checked = true;
				else
					rbMKg.Checked = true;
			}
		}

		public bool bRaysSh
		{
			get{return chbRaysSh.Checked;}
			set{chbRaysSh.Checked = value;}
		}

		

		/// <summary>
		/// If Autoscale checbox is checked
		/// </summary>
		public bool bAutoSc
		{
			get{return chbAutoSc.Checked;}
			set{chbAutoSc.Checked = value;}
		}
		

		/// <summary>
		/// Constructor
		/// </summary>
		public DlgOptionsN()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Clicked APPLY
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// Get edited data
			try
			{
				// Parsing follows the current culture, and the three fields are assigned in order.
				// If SPLmin fails, SnapSize and SPLmax have already been changed, while nIsoMode
				// keeps its old value and Apply is not raised.
				SnapSize = float.Parse(tbSnapGrid.Text);
				SPLmax = float.Parse(tbScaleMax.Text);
				SPLmin = float.Parse(tbScaleMin.Text);
			}
			catch(Exception ex)
			{	
				MessageBox.Show(ex.Message);
				// Keeps the dialog open when this runs from OK.
				DialogResult = DialogResult.None;
				return;
			}

			// Iso mode
			if(rbIso1.Checked) nIsoMode = 1;
			else if(rbIso2.Checked) nIsoMode = 2;
			else if(rbIso3.Checked) nIsoMode = 3;

			// Raise the event 
			if(applyHandler != null)
				applyHandler(this, System.EventArgs.Empty);
		}

		private void DlgOptionsN_Load(object sender, System.EventArgs e)
		{
			tbSnapGrid.Text = SnapSize.ToString();

			// Iso mode
			if(nIsoMode == 1) rbIso1.Checked = true;
			else if(nIsoMode == 2) rbIso2.Checked = true;
			else if(nIsoMode == 3) rbIso3.Checked = true;

			// Air parameters
			if(nUnits == 1)
			{
				lblTemp.Text = "(°F)";
				// Example: Temp 22 °C gives 22 × 9 / 5 + 32.5 = 72.1, which truncates to 72.
				// Adding 32.5 rather than 32 rounds to the nearest degree before the int cast.
				tbTemp.Text = ( (int) ((Temp * 9.0f / 5.0f) + 32.5f) ).ToString();
			}
			else
			{
				lblTemp.Text = "(°C)";
				// Adding 0.5 before truncation rounds, so 21.6 °C is shown as 22.
				tbTemp.Text = ( (int) (Temp + 0.5) ).ToString();
			}
			tbHumid.Text = Humid.ToString();

			// SPL Mapping
			tbScaleMax.Text = SPLmax.ToString("F01");
			tbScaleMin.Text = SPLmin.ToString("F01");
	
			// Informational tooltips
			ToolTip toolTip = new ToolTip();
			// Both unit buttons share this tooltip text, and a new ToolTip is created each time
			// the form loads.
			string text = "Changes default units next time LAC is\n"+
						  "restarted or when a new document is created.\n\n"+
						  "To change units in current document use units\n"+
						  "selection on main acoustical and array\n" +
						  "configuration tabs.";
			toolTip.SetToolTip(rbFtLb, text);
			toolTip.SetToolTip(rbMKg, text );

			// Units
			if(nUnits == 1)
				lblGrid.Text = "(ft)";
			else
				lblGrid.Text = "(m)";
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{

		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A parse failure sets DialogResult to None, which keeps a modal dialog open and skips
			// the Close below.
			btnApply_Click(sender, e);
			// Shown modeless (OptionsStart), the button's DialogResult does not close the dialog.
			if(!Modal && DialogResult != DialogResult.None) Close();
		}

		private void vsbTemp_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			float				f;

			try
			{
				f = float.Parse(tbTemp.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Wrong input data. Reason: " + ex.Message , "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tbTemp.Focus();
				tbTemp.SelectAll();
				return;
			}
			// On a vertical scrollbar the up arrow sends SmallDecrement, so it raises the number
			// by 1. Thumb and large-step events leave f unchanged but still rewrite the text and
			// Temp.
			if(e.Type == ScrollEventType.SmallDecrement) f += 1;
			else if(e.Type == ScrollEventType.SmallIncrement) f -= 1;

			tbTemp.Text = f.ToString();

			// Converts back to Celsius; for example, 72 °F gives (72 − 32) × 5 / 9 ≈ 22.2 °C.
			if(nUnits == 1)
				Temp = (f - 32.0f) * 5.0f / 9.0f;
			else
				Temp = f; 
		}

		private void vsbHumid_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			float				f;

			try
			{
				f = float.Parse(tbHumid.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Wrong input data. Reason: " + ex.Message , "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tbHumid.Focus();
				tbHumid.SelectAll();
				return;
			}
			if(e.Type == ScrollEventType.SmallDecrement) f += 1;
			else if(e.Type == ScrollEventType.SmallIncrement) f -= 1;

			tbHumid.Text = f.ToString();

			// Stored as typed, with no unit conversion and no range limit.
			Humid = f;	
		}
		
		private void tbTemp_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter (character 13) commits the value the same way leaving the box does. Marking it
			// handled stops the key from getting default processing.
			if (e.KeyChar == (char) 13)
			{
				tbTemp_Leave(sender, new System.EventArgs());
				e.Handled = true;
			}		
		}
		
		private void tbTemp_Leave(object sender, System.EventArgs e)
		{
			float				f;

			try
			{
				// On a parse error, focus is put back in the box with the text selected, and Temp
				// keeps its previous value.
				f = float.Parse(tbTemp.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Wrong input data. Reason: " + ex.Message , "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tbTemp.Focus();
				tbTemp.SelectAll();
				return;
			}

			if(nUnits == 1)
				Temp = (f - 32.0f) * 5.0f / 9.0f;
			else
				Temp = f; 
		
		}

		private void tbHumid_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char) 13)
			{
				tbHumid_Leave(sender, new System.EventArgs());
				e.Handled = true;
			}		
		}
		
		private void tbHumid_Leave(object sender, System.EventArgs e)
		{
			float				f;

			try
			{
				f = float.Parse(tbHumid.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Wrong input data. Reason: " + ex.Message , "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tbHumid.Focus();
				tbHumid.SelectAll();
				return;
			}
			// Humid changes only when the text parses; otherwise the previous value stays.
			Humid = f;		
		}

		private void chbAutoSc_CheckedChanged(object sender, System.EventArgs e)
		{
		}
		
		private void vsbScaleMax_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			float				f;

			try
			{
				// SPL scrolling changes only the text box; SPLmax itself is updated when Apply or
				// OK parses the box.
				f = float.Parse(tbScaleMax.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Wrong input data. Reason: " + ex.Message , "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tbScaleMax.Focus();
				tbScaleMax.SelectAll();
				return;
			}
			if(e.Type == ScrollEventType.SmallDecrement) f += 1;
			else if(e.Type == ScrollEventType.SmallIncrement) f -= 1;

			tbScaleMax.Text = f.ToString();
		}
		
		private void vsbScaleMin_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			float				f;

			try
			{
				f = float.Parse(tbScaleMin.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Wrong input data. Reason: " + ex.Message , "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tbScaleMin.Focus();
				tbScaleMin.SelectAll();
				return;
			}
			// Same direction rule as the other spinners: the up arrow adds 1 dB to the minimum.
			if(e.Type == ScrollEventType.SmallDecrement) f += 1;
			else if(e.Type == ScrollEventType.SmallIncrement) f -= 1;

			tbScaleMin.Text = f.ToString();
		}
	}
}
