namespace GARVITIA
{
	partial class CBT
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bgWorker = new System.ComponentModel.BackgroundWorker();
			this.bgWorkerIso = new System.ComponentModel.BackgroundWorker();
			this.bgWorkerSPL = new System.ComponentModel.BackgroundWorker();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.printPreviewToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.contMenuFR1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.showFRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hideFRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hideAllFRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.addPlaneToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.deletePlaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contMenuPlanes = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addPlaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contMenuFrResp = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.showMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.legendAtBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lblProject = new System.Windows.Forms.Label();
			this.tbProject = new System.Windows.Forms.TextBox();
			this.grbSpSel = new System.Windows.Forms.GroupBox();
			this.lblSpLoc = new System.Windows.Forms.Label();
			this.lblSp = new System.Windows.Forms.Label();
			this.lblHor = new System.Windows.Forms.Label();
			this.lblSetting = new System.Windows.Forms.Label();
			this.lblTap = new System.Windows.Forms.Label();
			this.lblBoxAngle = new System.Windows.Forms.Label();
			this.lbl1deg = new System.Windows.Forms.Label();
			this.lblVer = new System.Windows.Forms.Label();
			this.lblGain = new System.Windows.Forms.Label();
			this.lblDelay = new System.Windows.Forms.Label();
			this.chbSp1 = new System.Windows.Forms.CheckBox();
			this.tbSp1X = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rbSp1_1 = new System.Windows.Forms.RadioButton();
			this.cbBox1_1 = new System.Windows.Forms.ComboBox();
			this.chbMS1_1 = new System.Windows.Forms.CheckBox();
			this.chbBN1_1 = new System.Windows.Forms.CheckBox();
			this.cbTap1_1 = new System.Windows.Forms.ComboBox();
			this.tbSA1_1 = new System.Windows.Forms.TextBox();
			this.vsbSA1d1_1 = new System.Windows.Forms.VScrollBar();
			this.tbSp1Y_1 = new System.Windows.Forms.TextBox();
			this.rbSp1_2 = new System.Windows.Forms.RadioButton();
			this.cbBox1_2 = new System.Windows.Forms.ComboBox();
			this.chbMS1_2 = new System.Windows.Forms.CheckBox();
			this.chbBN1_2 = new System.Windows.Forms.CheckBox();
			this.cbTap1_2 = new System.Windows.Forms.ComboBox();
			this.tbSA1_2 = new System.Windows.Forms.TextBox();
			this.vsbSA1d1_2 = new System.Windows.Forms.VScrollBar();
			this.tbSp1Y_2 = new System.Windows.Forms.TextBox();
			this.rbSp1_3 = new System.Windows.Forms.RadioButton();
			this.cbBox1_3 = new System.Windows.Forms.ComboBox();
			this.chbMS1_3 = new System.Windows.Forms.CheckBox();
			this.chbBN1_3 = new System.Windows.Forms.CheckBox();
			this.cbTap1_3 = new System.Windows.Forms.ComboBox();
			this.tbSA1_3 = new System.Windows.Forms.TextBox();
			this.vsbSA1d1_3 = new System.Windows.Forms.VScrollBar();
			this.tbSp1Y_3 = new System.Windows.Forms.TextBox();
			this.rbSp1_4 = new System.Windows.Forms.RadioButton();
			this.cbBox1_4 = new System.Windows.Forms.ComboBox();
			this.chbMS1_4 = new System.Windows.Forms.CheckBox();
			this.chbBN1_4 = new System.Windows.Forms.CheckBox();
			this.cbTap1_4 = new System.Windows.Forms.ComboBox();
			this.tbSA1_4 = new System.Windows.Forms.TextBox();
			this.vsbSA1d1_4 = new System.Windows.Forms.VScrollBar();
			this.tbSp1Y_4 = new System.Windows.Forms.TextBox();
			this.tbAtt1 = new System.Windows.Forms.TextBox();
			this.vsbAtt1 = new System.Windows.Forms.VScrollBar();
			this.tbDel1 = new System.Windows.Forms.TextBox();
			this.vsbDel1 = new System.Windows.Forms.VScrollBar();
			this.btnBoxEQ1 = new System.Windows.Forms.Button();
			this.chbSp2 = new System.Windows.Forms.CheckBox();
			this.tbSp2X = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.rbSp2_1 = new System.Windows.Forms.RadioButton();
			this.cbBox2_1 = new System.Windows.Forms.ComboBox();
			this.chbMS2_1 = new System.Windows.Forms.CheckBox();
			this.chbBN2_1 = new System.Windows.Forms.CheckBox();
			this.cbTap2_1 = new System.Windows.Forms.ComboBox();
			this.tbSA2_1 = new System.Windows.Forms.TextBox();
			this.vsbSA1d2_1 = new System.Windows.Forms.VScrollBar();
			this.tbSp2Y_1 = new System.Windows.Forms.TextBox();
			this.rbSp2_2 = new System.Windows.Forms.RadioButton();
			this.cbBox2_2 = new System.Windows.Forms.ComboBox();
			this.chbMS2_2 = new System.Windows.Forms.CheckBox();
			this.chbBN2_2 = new System.Windows.Forms.CheckBox();
			this.cbTap2_2 = new System.Windows.Forms.ComboBox();
			this.tbSA2_2 = new System.Windows.Forms.TextBox();
			this.vsbSA1d2_2 = new System.Windows.Forms.VScrollBar();
			this.tbSp2Y_2 = new System.Windows.Forms.TextBox();
			this.rbSp2_3 = new System.Windows.Forms.RadioButton();
			this.cbBox2_3 = new System.Windows.Forms.ComboBox();
			this.chbMS2_3 = new System.Windows.Forms.CheckBox();
			this.chbBN2_3 = new System.Windows.Forms.CheckBox();
			this.cbTap2_3 = new System.Windows.Forms.ComboBox();
			this.tbSA2_3 = new System.Windows.Forms.TextBox();
			this.vsbSA1d2_3 = new System.Windows.Forms.VScrollBar();
			this.tbSp2Y_3 = new System.Windows.Forms.TextBox();
			this.rbSp2_4 = new System.Windows.Forms.RadioButton();
			this.cbBox2_4 = new System.Windows.Forms.ComboBox();
			this.chbMS2_4 = new System.Windows.Forms.CheckBox();
			this.chbBN2_4 = new System.Windows.Forms.CheckBox();
			this.cbTap2_4 = new System.Windows.Forms.ComboBox();
			this.tbSA2_4 = new System.Windows.Forms.TextBox();
			this.vsbSA1d2_4 = new System.Windows.Forms.VScrollBar();
			this.tbSp2Y_4 = new System.Windows.Forms.TextBox();
			this.tbAtt2 = new System.Windows.Forms.TextBox();
			this.vsbBoxAtt2 = new System.Windows.Forms.VScrollBar();
			this.tbDel2 = new System.Windows.Forms.TextBox();
			this.vsbDel2 = new System.Windows.Forms.VScrollBar();
			this.btnBoxEQ2 = new System.Windows.Forms.Button();
			this.chbSp3 = new System.Windows.Forms.CheckBox();
			this.tbSp3X = new System.Windows.Forms.TextBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.rbSp3_1 = new System.Windows.Forms.RadioButton();
			this.cbBox3_1 = new System.Windows.Forms.ComboBox();
			this.chbMS3_1 = new System.Windows.Forms.CheckBox();
			this.chbBN3_1 = new System.Windows.Forms.CheckBox();
			this.cbTap3_1 = new System.Windows.Forms.ComboBox();
			this.tbSA3_1 = new System.Windows.Forms.TextBox();
			this.vsbSA1d3_1 = new System.Windows.Forms.VScrollBar();
			this.tbSp3Y_1 = new System.Windows.Forms.TextBox();
			this.rbSp3_2 = new System.Windows.Forms.RadioButton();
			this.cbBox3_2 = new System.Windows.Forms.ComboBox();
			this.chbMS3_2 = new System.Windows.Forms.CheckBox();
			this.chbBN3_2 = new System.Windows.Forms.CheckBox();
			this.cbTap3_2 = new System.Windows.Forms.ComboBox();
			this.tbSA3_2 = new System.Windows.Forms.TextBox();
			this.vsbSA1d3_2 = new System.Windows.Forms.VScrollBar();
			this.tbSp3Y_2 = new System.Windows.Forms.TextBox();
			this.rbSp3_3 = new System.Windows.Forms.RadioButton();
			this.cbBox3_3 = new System.Windows.Forms.ComboBox();
			this.chbMS3_3 = new System.Windows.Forms.CheckBox();
			this.chbBN3_3 = new System.Windows.Forms.CheckBox();
			this.cbTap3_3 = new System.Windows.Forms.ComboBox();
			this.tbSA3_3 = new System.Windows.Forms.TextBox();
			this.vsbSA1d3_3 = new System.Windows.Forms.VScrollBar();
			this.tbSp3Y_3 = new System.Windows.Forms.TextBox();
			this.rbSp3_4 = new System.Windows.Forms.RadioButton();
			this.cbBox3_4 = new System.Windows.Forms.ComboBox();
			this.chbMS3_4 = new System.Windows.Forms.CheckBox();
			this.chbBN3_4 = new System.Windows.Forms.CheckBox();
			this.cbTap3_4 = new System.Windows.Forms.ComboBox();
			this.tbSA3_4 = new System.Windows.Forms.TextBox();
			this.vsbSA1d3_4 = new System.Windows.Forms.VScrollBar();
			this.tbSp3Y_4 = new System.Windows.Forms.TextBox();
			this.tbAtt3 = new System.Windows.Forms.TextBox();
			this.vsbBoxAtt3 = new System.Windows.Forms.VScrollBar();
			this.tbDel3 = new System.Windows.Forms.TextBox();
			this.vsbDel3 = new System.Windows.Forms.VScrollBar();
			this.btnBoxEQ3 = new System.Windows.Forms.Button();
			this.cbLockSp = new System.Windows.Forms.CheckBox();
			this.grbRoomDef = new System.Windows.Forms.GroupBox();
			this.lblFront = new System.Windows.Forms.Label();
			this.lblRear = new System.Windows.Forms.Label();
			this.lblFrontX = new System.Windows.Forms.Label();
			this.lblFrontY = new System.Windows.Forms.Label();
			this.lblRearX = new System.Windows.Forms.Label();
			this.lblRearY = new System.Windows.Forms.Label();
			this.lblPlane1 = new System.Windows.Forms.Label();
			this.tbDistFrPl1 = new System.Windows.Forms.TextBox();
			this.tbHeightFrPl1 = new System.Windows.Forms.TextBox();
			this.tbDistRrPl1 = new System.Windows.Forms.TextBox();
			this.tbHeightRrPl1 = new System.Windows.Forms.TextBox();
			this.lblPl1 = new System.Windows.Forms.Label();
			this.lblPlane2 = new System.Windows.Forms.Label();
			this.tbDistFrPl2 = new System.Windows.Forms.TextBox();
			this.tbHeightFrPl2 = new System.Windows.Forms.TextBox();
			this.tbDistRrPl2 = new System.Windows.Forms.TextBox();
			this.tbHeightRrPl2 = new System.Windows.Forms.TextBox();
			this.lblPl2 = new System.Windows.Forms.Label();
			this.lblPlane3 = new System.Windows.Forms.Label();
			this.tbDistFrPl3 = new System.Windows.Forms.TextBox();
			this.tbHeightFrPl3 = new System.Windows.Forms.TextBox();
			this.tbDistRrPl3 = new System.Windows.Forms.TextBox();
			this.tbHeightRrPl3 = new System.Windows.Forms.TextBox();
			this.lblPl3 = new System.Windows.Forms.Label();
			this.lblPlane4 = new System.Windows.Forms.Label();
			this.tbDistFrPl4 = new System.Windows.Forms.TextBox();
			this.tbHeightFrPl4 = new System.Windows.Forms.TextBox();
			this.tbDistRrPl4 = new System.Windows.Forms.TextBox();
			this.tbHeightRrPl4 = new System.Windows.Forms.TextBox();
			this.lblPl4 = new System.Windows.Forms.Label();
			this.cbLockPlanes = new System.Windows.Forms.CheckBox();
			this.label109 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label112 = new System.Windows.Forms.Label();
			this.label113 = new System.Windows.Forms.Label();
			this.radioButton6 = new System.Windows.Forms.RadioButton();
			this.radioButton7 = new System.Windows.Forms.RadioButton();
			this.label114 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.grbGrType = new System.Windows.Forms.GroupBox();
			this.rbColMap = new System.Windows.Forms.RadioButton();
			this.rbSPL1 = new System.Windows.Forms.RadioButton();
			this.rbISO = new System.Windows.Forms.RadioButton();
			this.cbRays = new System.Windows.Forms.CheckBox();
			this.chbRel = new System.Windows.Forms.CheckBox();
			this.lblSmooth = new System.Windows.Forms.Label();
			this.hsbSmooth = new System.Windows.Forms.HScrollBar();
			this.lblSPLzoom = new System.Windows.Forms.Label();
			this.hsbZoom = new System.Windows.Forms.HScrollBar();
			this.grbFreq = new System.Windows.Forms.GroupBox();
			this.chbFreq1 = new System.Windows.Forms.CheckBox();
			this.rbFreq1 = new System.Windows.Forms.RadioButton();
			this.panelFrq1 = new System.Windows.Forms.Panel();
			this.cbFreq1 = new System.Windows.Forms.ComboBox();
			this.vsbFreq1 = new System.Windows.Forms.VScrollBar();
			this.chbFreq2 = new System.Windows.Forms.CheckBox();
			this.rbFreq2 = new System.Windows.Forms.RadioButton();
			this.panelFrq2 = new System.Windows.Forms.Panel();
			this.cbFreq2 = new System.Windows.Forms.ComboBox();
			this.vsbFreq2 = new System.Windows.Forms.VScrollBar();
			this.chbFreq3 = new System.Windows.Forms.CheckBox();
			this.rbFreq3 = new System.Windows.Forms.RadioButton();
			this.panelFrq3 = new System.Windows.Forms.Panel();
			this.cbFreq3 = new System.Windows.Forms.ComboBox();
			this.vsbFreq3 = new System.Windows.Forms.VScrollBar();
			this.chbFreq4 = new System.Windows.Forms.CheckBox();
			this.rbFreq4 = new System.Windows.Forms.RadioButton();
			this.panelFrq4 = new System.Windows.Forms.Panel();
			this.cbFreq4 = new System.Windows.Forms.ComboBox();
			this.vsbFreq4 = new System.Windows.Forms.VScrollBar();
			this.grbUnits = new System.Windows.Forms.GroupBox();
			this.rbFtLbM = new System.Windows.Forms.RadioButton();
			this.rbMKgM = new System.Windows.Forms.RadioButton();
			this.panelSep = new System.Windows.Forms.Panel();
			this.panelText = new DoubleBufferPanel();
			this.panelRoom = new DoubleBufferPanel();
			this.GLwin = new GL();
			this.panelLegendText = new DoubleBufferPanel();
			this.panelLegend = new DoubleBufferPanel();
			this.lblRoomD = new System.Windows.Forms.Label();
			this.tbXmax = new System.Windows.Forms.TextBox();
			this.lblRightCl = new System.Windows.Forms.Label();
			this.lblPosSPL = new System.Windows.Forms.Label();
			this.lblSPLplot = new System.Windows.Forms.Label();
			this.panFRtxt = new DoubleBufferPanel();
			this.vsbPmax = new System.Windows.Forms.VScrollBar();
			this.panFR = new DoubleBufferPanel();
			this.grbSPL = new System.Windows.Forms.GroupBox();
			this.lblF1 = new System.Windows.Forms.Label();
			this.cbFrB1 = new System.Windows.Forms.ComboBox();
			this.lblF2 = new System.Windows.Forms.Label();
			this.cbFrB2 = new System.Windows.Forms.ComboBox();
			this.lblF3 = new System.Windows.Forms.Label();
			this.cbFrN1 = new System.Windows.Forms.ComboBox();
			this.lblF4 = new System.Windows.Forms.Label();
			this.cbFrN2 = new System.Windows.Forms.ComboBox();
			this.lblSPL1 = new System.Windows.Forms.Label();
			this.lblFlatn1 = new System.Windows.Forms.Label();
			this.lblSPL2 = new System.Windows.Forms.Label();
			this.lblFlatn2 = new System.Windows.Forms.Label();
			this.chbMic1 = new System.Windows.Forms.CheckBox();
			this.tbSPLbMic1 = new System.Windows.Forms.TextBox();
			this.tbFlatbMic1 = new System.Windows.Forms.TextBox();
			this.tbSPLnMic1 = new System.Windows.Forms.TextBox();
			this.tbFlatnMic1 = new System.Windows.Forms.TextBox();
			this.chbMic2 = new System.Windows.Forms.CheckBox();
			this.tbSPLbMic2 = new System.Windows.Forms.TextBox();
			this.tbFlatbMic2 = new System.Windows.Forms.TextBox();
			this.tbSPLnMic2 = new System.Windows.Forms.TextBox();
			this.tbFlatnMic2 = new System.Windows.Forms.TextBox();
			this.chbMic3 = new System.Windows.Forms.CheckBox();
			this.tbSPLbMic3 = new System.Windows.Forms.TextBox();
			this.tbFlatbMic3 = new System.Windows.Forms.TextBox();
			this.tbSPLnMic3 = new System.Windows.Forms.TextBox();
			this.tbFlatnMic3 = new System.Windows.Forms.TextBox();
			this.chbMic4 = new System.Windows.Forms.CheckBox();
			this.tbSPLbMic4 = new System.Windows.Forms.TextBox();
			this.tbFlatbMic4 = new System.Windows.Forms.TextBox();
			this.tbSPLnMic4 = new System.Windows.Forms.TextBox();
			this.tbFlatnMic4 = new System.Windows.Forms.TextBox();
			this.chbMic5 = new System.Windows.Forms.CheckBox();
			this.tbSPLbMic5 = new System.Windows.Forms.TextBox();
			this.tbFlatbMic5 = new System.Windows.Forms.TextBox();
			this.tbSPLnMic5 = new System.Windows.Forms.TextBox();
			this.tbFlatnMic5 = new System.Windows.Forms.TextBox();
			this.chbMic6 = new System.Windows.Forms.CheckBox();
			this.tbSPLbMic6 = new System.Windows.Forms.TextBox();
			this.tbFlatbMic6 = new System.Windows.Forms.TextBox();
			this.tbSPLnMic6 = new System.Windows.Forms.TextBox();
			this.tbFlatnMic6 = new System.Windows.Forms.TextBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.lblRev = new System.Windows.Forms.Label();
			this.lblProgress = new System.Windows.Forms.Label();
			this.pbProgress = new System.Windows.Forms.ProgressBar();
			this.label4 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.lblPos = new System.Windows.Forms.Label();
			this.lblTestOnly = new System.Windows.Forms.Label();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.doubleBufferPanel1 = new DoubleBufferPanel();
			this.doubleBufferPanel2 = new DoubleBufferPanel();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.contMenuFR1.SuspendLayout();
			this.contMenuPlanes.SuspendLayout();
			this.contMenuFrResp.SuspendLayout();
			this.grbSpSel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.grbRoomDef.SuspendLayout();
			this.grbGrType.SuspendLayout();
			this.grbFreq.SuspendLayout();
			this.grbUnits.SuspendLayout();
			this.panelText.SuspendLayout();
			this.panelLegendText.SuspendLayout();
			this.panFRtxt.SuspendLayout();
			this.grbSPL.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.SuspendLayout();
			// 
			// bgWorker
			// 
			this.bgWorker.WorkerReportsProgress = true;
			this.bgWorker.WorkerSupportsCancellation = true;
			this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
			this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
			this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
			// 
			// bgWorkerIso
			// 
			this.bgWorkerIso.WorkerReportsProgress = true;
			this.bgWorkerIso.WorkerSupportsCancellation = true;
			this.bgWorkerIso.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerIso_DoWork);
			this.bgWorkerIso.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerIso_ProgressChanged);
			this.bgWorkerIso.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerIso_RunWorkerCompleted);
			// 
			// bgWorkerSPL
			// 
			this.bgWorkerSPL.WorkerReportsProgress = true;
			this.bgWorkerSPL.WorkerSupportsCancellation = true;
			this.bgWorkerSPL.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerSPL_DoWork);
			this.bgWorkerSPL.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerSPL_ProgressChanged);
			this.bgWorkerSPL.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerSPL_RunWorkerCompleted);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "cbt";
			this.openFileDialog1.Filter = "CBT project (*.cbt)|*.cbt";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "cbt";
			this.saveFileDialog1.Filter = "CBT project (*.cbt)|*.cbt";
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.toolsToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1272, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newToolStripMenuItem,
			this.openToolStripMenuItem,
			this.toolStripSeparator,
			this.saveToolStripMenuItem,
			this.saveAsToolStripMenuItem,
			this.toolStripSeparator12,
			this.printToolStripMenuItem,
			this.printPreviewToolStripMenuItem,
			this.toolStripSeparator13,
			this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.Text = "&New";
			this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Text = "&Open...";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Text = "&Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Text = "Save &As...";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			// 
			// printToolStripMenuItem
			// 
			this.printToolStripMenuItem.Name = "printToolStripMenuItem";
			this.printToolStripMenuItem.Text = "&Print...";
			this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
			// 
			// printPreviewToolStripMenuItem
			// 
			this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
			this.printPreviewToolStripMenuItem.Text = "Print Pre&view";
			this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.optionsToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Text = "&Tools";
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Text = "&Options...";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contentsToolStripMenuItem,
			this.toolStripSeparator17,
			this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// contentsToolStripMenuItem
			// 
			this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
			this.contentsToolStripMenuItem.Text = "&Contents";
			this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
			// 
			// toolStripSeparator17
			// 
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Text = "&About...";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.openToolStripButton,
			this.saveToolStripButton,
			this.toolStripSeparator14,
			this.printToolStripButton,
			this.printPreviewToolStripButton,
			this.toolStripSeparator15,
			this.helpToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1272, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// openToolStripButton
			// 
			this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.openToolStripButton.Name = "openToolStripButton";
			this.openToolStripButton.Text = "Open";
			this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
			// 
			// saveToolStripButton
			// 
			this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.saveToolStripButton.Name = "saveToolStripButton";
			this.saveToolStripButton.Text = "Save";
			this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			// 
			// printToolStripButton
			// 
			this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.printToolStripButton.Name = "printToolStripButton";
			this.printToolStripButton.Text = "Print";
			this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
			// 
			// printPreviewToolStripButton
			// 
			this.printPreviewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.printPreviewToolStripButton.Name = "printPreviewToolStripButton";
			this.printPreviewToolStripButton.Text = "Print Preview";
			this.printPreviewToolStripButton.Click += new System.EventHandler(this.printPreviewToolStripButton_Click);
			// 
			// toolStripSeparator15
			// 
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			// 
			// helpToolStripButton
			// 
			this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.helpToolStripButton.Name = "helpToolStripButton";
			this.helpToolStripButton.Text = "Help";
			this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
			// 
			// contMenuFR1
			// 
			// The code addresses Items[0], [1], [4] and [5] by index; keep this order.
			this.contMenuFR1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.showFRToolStripMenuItem,
			this.hideFRToolStripMenuItem,
			this.hideAllFRToolStripMenuItem,
			this.toolStripSeparator6,
			this.addPlaneToolStripMenuItem1,
			this.deletePlaneToolStripMenuItem});
			this.contMenuFR1.Name = "contMenuFR1";
			this.contMenuFR1.Size = new System.Drawing.Size(246, 120);
			// 
			// showFRToolStripMenuItem
			// 
			this.showFRToolStripMenuItem.Name = "showFRToolStripMenuItem";
			this.showFRToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
			this.showFRToolStripMenuItem.Text = "Add measurement point";
			this.showFRToolStripMenuItem.Click += new System.EventHandler(this.showFRToolStripMenuItem_Click);
			// 
			// hideFRToolStripMenuItem
			// 
			this.hideFRToolStripMenuItem.Name = "hideFRToolStripMenuItem";
			this.hideFRToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
			this.hideFRToolStripMenuItem.Text = "Remove measurement point";
			this.hideFRToolStripMenuItem.Click += new System.EventHandler(this.hideFRToolStripMenuItem_Click);
			// 
			// hideAllFRToolStripMenuItem
			// 
			this.hideAllFRToolStripMenuItem.Name = "hideAllFRToolStripMenuItem";
			this.hideAllFRToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
			this.hideAllFRToolStripMenuItem.Text = "Remove all measurement points";
			this.hideAllFRToolStripMenuItem.Click += new System.EventHandler(this.hideAllFRToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(242, 6);
			// 
			// addPlaneToolStripMenuItem1
			// 
			this.addPlaneToolStripMenuItem1.Name = "addPlaneToolStripMenuItem1";
			this.addPlaneToolStripMenuItem1.Size = new System.Drawing.Size(245, 22);
			this.addPlaneToolStripMenuItem1.Text = "Add plane (copy of this one)";
			this.addPlaneToolStripMenuItem1.Click += new System.EventHandler(this.addPlaneToolStripMenuItem1_Click);
			// 
			// deletePlaneToolStripMenuItem
			// 
			this.deletePlaneToolStripMenuItem.Name = "deletePlaneToolStripMenuItem";
			this.deletePlaneToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
			this.deletePlaneToolStripMenuItem.Text = "Delete plane";
			this.deletePlaneToolStripMenuItem.Click += new System.EventHandler(this.deletePlaneToolStripMenuItem_Click);
			// 
			// contMenuPlanes
			// 
			this.contMenuPlanes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.addPlaneToolStripMenuItem,
			this.toolStripSeparator16,
			this.copyToClipboardToolStripMenuItem});
			this.contMenuPlanes.Name = "contMenuPlanes";
			this.contMenuPlanes.Size = new System.Drawing.Size(200, 54);
			// 
			// addPlaneToolStripMenuItem
			// 
			this.addPlaneToolStripMenuItem.Name = "addPlaneToolStripMenuItem";
			this.addPlaneToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.addPlaneToolStripMenuItem.Text = "Add plane";
			this.addPlaneToolStripMenuItem.Click += new System.EventHandler(this.addPlaneToolStripMenuItem_Click);
			// 
			// toolStripSeparator16
			// 
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.toolStripSeparator16.Size = new System.Drawing.Size(196, 6);
			// 
			// copyToClipboardToolStripMenuItem
			// 
			this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
			this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
			this.copyToClipboardToolStripMenuItem.Text = "Copy plot to clipboard";
			this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
			// 
			// contMenuFrResp
			// 
			this.contMenuFrResp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.copyToToolStripMenuItem,
			this.toolStripSeparator18,
			this.showMarkerToolStripMenuItem,
			this.toolStripSeparator1,
			this.legendAtBottomToolStripMenuItem});
			this.contMenuFrResp.Name = "contMenuFrResp";
			this.contMenuFrResp.Size = new System.Drawing.Size(170, 82);
			// 
			// copyToToolStripMenuItem
			// 
			this.copyToToolStripMenuItem.Name = "copyToToolStripMenuItem";
			this.copyToToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
			this.copyToToolStripMenuItem.Text = "Copy to clipboard";
			this.copyToToolStripMenuItem.Click += new System.EventHandler(this.copyToToolStripMenuItem_Click);
			// 
			// toolStripSeparator18
			// 
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			this.toolStripSeparator18.Size = new System.Drawing.Size(166, 6);
			// 
			// showMarkerToolStripMenuItem
			// 
			this.showMarkerToolStripMenuItem.Name = "showMarkerToolStripMenuItem";
			this.showMarkerToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
			this.showMarkerToolStripMenuItem.Text = "Show marker";
			this.showMarkerToolStripMenuItem.Click += new System.EventHandler(this.showMarkerToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(166, 6);
			// 
			// legendAtBottomToolStripMenuItem
			// 
			this.legendAtBottomToolStripMenuItem.Name = "legendAtBottomToolStripMenuItem";
			this.legendAtBottomToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
			this.legendAtBottomToolStripMenuItem.Text = "Legend at bottom";
			this.legendAtBottomToolStripMenuItem.Click += new System.EventHandler(this.legendAtBottomToolStripMenuItem_Click);
			// 
			// lblProject
			// 
			this.lblProject.AutoSize = true;
			this.lblProject.Location = new System.Drawing.Point(8, 62);
			this.lblProject.Name = "lblProject";
			this.lblProject.TabIndex = 2;
			this.lblProject.Text = "Project:";
			// 
			// tbProject
			// 
			this.tbProject.Location = new System.Drawing.Point(64, 59);
			this.tbProject.Name = "tbProject";
			this.tbProject.Size = new System.Drawing.Size(300, 20);
			this.tbProject.TabIndex = 3;
			this.tbProject.TextChanged += new System.EventHandler(this.tbProject_TextChanged);
			// 
			// grbSpSel
			// 
			this.grbSpSel.Controls.Add(this.lblSpLoc);
			this.grbSpSel.Controls.Add(this.lblSp);
			this.grbSpSel.Controls.Add(this.lblHor);
			this.grbSpSel.Controls.Add(this.lblSetting);
			this.grbSpSel.Controls.Add(this.lblTap);
			this.grbSpSel.Controls.Add(this.lblBoxAngle);
			this.grbSpSel.Controls.Add(this.lbl1deg);
			this.grbSpSel.Controls.Add(this.lblVer);
			this.grbSpSel.Controls.Add(this.lblGain);
			this.grbSpSel.Controls.Add(this.lblDelay);
			this.grbSpSel.Controls.Add(this.chbSp1);
			this.grbSpSel.Controls.Add(this.tbSp1X);
			this.grbSpSel.Controls.Add(this.panel1);
			this.grbSpSel.Controls.Add(this.cbBox1_1);
			this.grbSpSel.Controls.Add(this.chbMS1_1);
			this.grbSpSel.Controls.Add(this.chbBN1_1);
			this.grbSpSel.Controls.Add(this.cbTap1_1);
			this.grbSpSel.Controls.Add(this.tbSA1_1);
			this.grbSpSel.Controls.Add(this.vsbSA1d1_1);
			this.grbSpSel.Controls.Add(this.tbSp1Y_1);
			this.grbSpSel.Controls.Add(this.cbBox1_2);
			this.grbSpSel.Controls.Add(this.chbMS1_2);
			this.grbSpSel.Controls.Add(this.chbBN1_2);
			this.grbSpSel.Controls.Add(this.cbTap1_2);
			this.grbSpSel.Controls.Add(this.tbSA1_2);
			this.grbSpSel.Controls.Add(this.vsbSA1d1_2);
			this.grbSpSel.Controls.Add(this.tbSp1Y_2);
			this.grbSpSel.Controls.Add(this.cbBox1_3);
			this.grbSpSel.Controls.Add(this.chbMS1_3);
			this.grbSpSel.Controls.Add(this.chbBN1_3);
			this.grbSpSel.Controls.Add(this.cbTap1_3);
			this.grbSpSel.Controls.Add(this.tbSA1_3);
			this.grbSpSel.Controls.Add(this.vsbSA1d1_3);
			this.grbSpSel.Controls.Add(this.tbSp1Y_3);
			this.grbSpSel.Controls.Add(this.cbBox1_4);
			this.grbSpSel.Controls.Add(this.chbMS1_4);
			this.grbSpSel.Controls.Add(this.chbBN1_4);
			this.grbSpSel.Controls.Add(this.cbTap1_4);
			this.grbSpSel.Controls.Add(this.tbSA1_4);
			this.grbSpSel.Controls.Add(this.vsbSA1d1_4);
			this.grbSpSel.Controls.Add(this.tbSp1Y_4);
			this.grbSpSel.Controls.Add(this.tbAtt1);
			this.grbSpSel.Controls.Add(this.vsbAtt1);
			this.grbSpSel.Controls.Add(this.tbDel1);
			this.grbSpSel.Controls.Add(this.vsbDel1);
			this.grbSpSel.Controls.Add(this.btnBoxEQ1);
			this.grbSpSel.Controls.Add(this.chbSp2);
			this.grbSpSel.Controls.Add(this.tbSp2X);
			this.grbSpSel.Controls.Add(this.panel2);
			this.grbSpSel.Controls.Add(this.cbBox2_1);
			this.grbSpSel.Controls.Add(this.chbMS2_1);
			this.grbSpSel.Controls.Add(this.chbBN2_1);
			this.grbSpSel.Controls.Add(this.cbTap2_1);
			this.grbSpSel.Controls.Add(this.tbSA2_1);
			this.grbSpSel.Controls.Add(this.vsbSA1d2_1);
			this.grbSpSel.Controls.Add(this.tbSp2Y_1);
			this.grbSpSel.Controls.Add(this.cbBox2_2);
			this.grbSpSel.Controls.Add(this.chbMS2_2);
			this.grbSpSel.Controls.Add(this.chbBN2_2);
			this.grbSpSel.Controls.Add(this.cbTap2_2);
			this.grbSpSel.Controls.Add(this.tbSA2_2);
			this.grbSpSel.Controls.Add(this.vsbSA1d2_2);
			this.grbSpSel.Controls.Add(this.tbSp2Y_2);
			this.grbSpSel.Controls.Add(this.cbBox2_3);
			this.grbSpSel.Controls.Add(this.chbMS2_3);
			this.grbSpSel.Controls.Add(this.chbBN2_3);
			this.grbSpSel.Controls.Add(this.cbTap2_3);
			this.grbSpSel.Controls.Add(this.tbSA2_3);
			this.grbSpSel.Controls.Add(this.vsbSA1d2_3);
			this.grbSpSel.Controls.Add(this.tbSp2Y_3);
			this.grbSpSel.Controls.Add(this.cbBox2_4);
			this.grbSpSel.Controls.Add(this.chbMS2_4);
			this.grbSpSel.Controls.Add(this.chbBN2_4);
			this.grbSpSel.Controls.Add(this.cbTap2_4);
			this.grbSpSel.Controls.Add(this.tbSA2_4);
			this.grbSpSel.Controls.Add(this.vsbSA1d2_4);
			this.grbSpSel.Controls.Add(this.tbSp2Y_4);
			this.grbSpSel.Controls.Add(this.tbAtt2);
			this.grbSpSel.Controls.Add(this.vsbBoxAtt2);
			this.grbSpSel.Controls.Add(this.tbDel2);
			this.grbSpSel.Controls.Add(this.vsbDel2);
			this.grbSpSel.Controls.Add(this.btnBoxEQ2);
			this.grbSpSel.Controls.Add(this.chbSp3);
			this.grbSpSel.Controls.Add(this.tbSp3X);
			this.grbSpSel.Controls.Add(this.panel3);
			this.grbSpSel.Controls.Add(this.cbBox3_1);
			this.grbSpSel.Controls.Add(this.chbMS3_1);
			this.grbSpSel.Controls.Add(this.chbBN3_1);
			this.grbSpSel.Controls.Add(this.cbTap3_1);
			this.grbSpSel.Controls.Add(this.tbSA3_1);
			this.grbSpSel.Controls.Add(this.vsbSA1d3_1);
			this.grbSpSel.Controls.Add(this.tbSp3Y_1);
			this.grbSpSel.Controls.Add(this.cbBox3_2);
			this.grbSpSel.Controls.Add(this.chbMS3_2);
			this.grbSpSel.Controls.Add(this.chbBN3_2);
			this.grbSpSel.Controls.Add(this.cbTap3_2);
			this.grbSpSel.Controls.Add(this.tbSA3_2);
			this.grbSpSel.Controls.Add(this.vsbSA1d3_2);
			this.grbSpSel.Controls.Add(this.tbSp3Y_2);
			this.grbSpSel.Controls.Add(this.cbBox3_3);
			this.grbSpSel.Controls.Add(this.chbMS3_3);
			this.grbSpSel.Controls.Add(this.chbBN3_3);
			this.grbSpSel.Controls.Add(this.cbTap3_3);
			this.grbSpSel.Controls.Add(this.tbSA3_3);
			this.grbSpSel.Controls.Add(this.vsbSA1d3_3);
			this.grbSpSel.Controls.Add(this.tbSp3Y_3);
			this.grbSpSel.Controls.Add(this.cbBox3_4);
			this.grbSpSel.Controls.Add(this.chbMS3_4);
			this.grbSpSel.Controls.Add(this.chbBN3_4);
			this.grbSpSel.Controls.Add(this.cbTap3_4);
			this.grbSpSel.Controls.Add(this.tbSA3_4);
			this.grbSpSel.Controls.Add(this.vsbSA1d3_4);
			this.grbSpSel.Controls.Add(this.tbSp3Y_4);
			this.grbSpSel.Controls.Add(this.tbAtt3);
			this.grbSpSel.Controls.Add(this.vsbBoxAtt3);
			this.grbSpSel.Controls.Add(this.tbDel3);
			this.grbSpSel.Controls.Add(this.vsbDel3);
			this.grbSpSel.Controls.Add(this.btnBoxEQ3);
			this.grbSpSel.Controls.Add(this.cbLockSp);
			this.grbSpSel.Location = new System.Drawing.Point(6, 86);
			this.grbSpSel.Name = "grbSpSel";
			this.grbSpSel.Size = new System.Drawing.Size(582, 406);
			this.grbSpSel.TabIndex = 4;
			this.grbSpSel.TabStop = false;
			this.grbSpSel.Text = "Speakers";
			// 
			// lblSpLoc
			// 
			this.lblSpLoc.AutoSize = true;
			this.lblSpLoc.Location = new System.Drawing.Point(6, 14);
			this.lblSpLoc.Name = "lblSpLoc";
			this.lblSpLoc.TabIndex = 0;
			this.lblSpLoc.Text = "Location";
			// 
			// lblSp
			// 
			this.lblSp.AutoSize = true;
			this.lblSp.Location = new System.Drawing.Point(56, 14);
			this.lblSp.Name = "lblSp";
			this.lblSp.TabIndex = 1;
			this.lblSp.Text = "(ft)";
			// 
			// lblHor
			// 
			this.lblHor.AutoSize = true;
			this.lblHor.Location = new System.Drawing.Point(6, 31);
			this.lblHor.Name = "lblHor";
			this.lblHor.TabIndex = 2;
			this.lblHor.Text = "Horiz.(X)";
			// 
			// lblSetting
			// 
			this.lblSetting.AutoSize = true;
			this.lblSetting.Location = new System.Drawing.Point(222, 14);
			this.lblSetting.Name = "lblSetting";
			this.lblSetting.TabIndex = 3;
			this.lblSetting.Text = "Setting";
			// 
			// lblTap
			// 
			this.lblTap.AutoSize = true;
			this.lblTap.Location = new System.Drawing.Point(286, 14);
			this.lblTap.Name = "lblTap";
			this.lblTap.TabIndex = 4;
			this.lblTap.Text = "Tap";
			// 
			// lblBoxAngle
			// 
			this.lblBoxAngle.AutoSize = true;
			this.lblBoxAngle.Location = new System.Drawing.Point(352, 14);
			this.lblBoxAngle.Name = "lblBoxAngle";
			this.lblBoxAngle.TabIndex = 5;
			this.lblBoxAngle.Text = "Angle";
			// 
			// lbl1deg
			// 
			this.lbl1deg.AutoSize = true;
			this.lbl1deg.Location = new System.Drawing.Point(352, 31);
			this.lbl1deg.Name = "lbl1deg";
			this.lbl1deg.TabIndex = 6;
			this.lbl1deg.Text = "(deg)";
			// 
			// lblVer
			// 
			this.lblVer.AutoSize = true;
			this.lblVer.Location = new System.Drawing.Point(406, 31);
			this.lblVer.Name = "lblVer";
			this.lblVer.TabIndex = 7;
			this.lblVer.Text = "Vert.(Y)";
			// 
			// lblGain
			// 
			this.lblGain.AutoSize = true;
			this.lblGain.Location = new System.Drawing.Point(454, 14);
			this.lblGain.Name = "lblGain";
			this.lblGain.TabIndex = 8;
			this.lblGain.Text = "Gain (dB)";
			// 
			// lblDelay
			// 
			this.lblDelay.AutoSize = true;
			this.lblDelay.Location = new System.Drawing.Point(514, 14);
			this.lblDelay.Name = "lblDelay";
			this.lblDelay.TabIndex = 9;
			this.lblDelay.Text = "Delay (ms)";
			// 
			// chbSp1
			// 
			this.chbSp1.Location = new System.Drawing.Point(6, 50);
			this.chbSp1.Name = "chbSp1";
			this.chbSp1.Size = new System.Drawing.Size(70, 20);
			this.chbSp1.TabIndex = 10;
			this.chbSp1.Text = "Array 1";
			this.chbSp1.UseVisualStyleBackColor = true;
			this.chbSp1.CheckedChanged += new System.EventHandler(this.chbSp1_CheckedChanged);
			// 
			// tbSp1X
			// 
			this.tbSp1X.Location = new System.Drawing.Point(8, 76);
			this.tbSp1X.Name = "tbSp1X";
			this.tbSp1X.Size = new System.Drawing.Size(46, 20);
			this.tbSp1X.TabIndex = 11;
			this.tbSp1X.Leave += new System.EventHandler(this.tbSp1X_Leave);
			this.tbSp1X.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp1X_KeyPress);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbSp1_1);
			this.panel1.Controls.Add(this.rbSp1_2);
			this.panel1.Controls.Add(this.rbSp1_3);
			this.panel1.Controls.Add(this.rbSp1_4);
			this.panel1.Location = new System.Drawing.Point(76, 50);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(20, 100);
			this.panel1.TabIndex = 12;
			// 
			// rbSp1_1
			// 
			this.rbSp1_1.Location = new System.Drawing.Point(2, 0);
			this.rbSp1_1.Name = "rbSp1_1";
			this.rbSp1_1.Size = new System.Drawing.Size(16, 20);
			this.rbSp1_1.TabIndex = 0;
			this.rbSp1_1.TabStop = true;
			this.rbSp1_1.Text = "";
			this.rbSp1_1.UseVisualStyleBackColor = true;
			this.rbSp1_1.CheckedChanged += new System.EventHandler(this.rbSp1_1_CheckedChanged);
			// 
			// cbBox1_1
			// 
			this.cbBox1_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox1_1.FormattingEnabled = true;
			this.cbBox1_1.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox1_1.Location = new System.Drawing.Point(98, 50);
			this.cbBox1_1.Name = "cbBox1_1";
			this.cbBox1_1.Size = new System.Drawing.Size(120, 21);
			this.cbBox1_1.TabIndex = 13;
			this.cbBox1_1.SelectedIndexChanged += new System.EventHandler(this.cbBox1_SelectedIndexChanged);
			this.cbBox1_1.SelectionChangeCommitted += new System.EventHandler(this.cbBox1_SelectionChangeCommitted);
			// 
			// chbMS1_1
			// 
			this.chbMS1_1.Location = new System.Drawing.Point(222, 50);
			this.chbMS1_1.Name = "chbMS1_1";
			this.chbMS1_1.Size = new System.Drawing.Size(30, 20);
			this.chbMS1_1.TabIndex = 14;
			this.chbMS1_1.Text = "M";
			this.chbMS1_1.UseVisualStyleBackColor = true;
			this.chbMS1_1.CheckedChanged += new System.EventHandler(this.chbMS1_CheckedChanged);
			// 
			// chbBN1_1
			// 
			this.chbBN1_1.Location = new System.Drawing.Point(252, 50);
			this.chbBN1_1.Name = "chbBN1_1";
			this.chbBN1_1.Size = new System.Drawing.Size(30, 20);
			this.chbBN1_1.TabIndex = 15;
			this.chbBN1_1.Text = "B";
			this.chbBN1_1.UseVisualStyleBackColor = true;
			this.chbBN1_1.CheckedChanged += new System.EventHandler(this.chbBN1_CheckedChanged);
			// 
			// cbTap1_1
			// 
			this.cbTap1_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap1_1.FormattingEnabled = true;
			this.cbTap1_1.Location = new System.Drawing.Point(286, 50);
			this.cbTap1_1.Name = "cbTap1_1";
			this.cbTap1_1.Size = new System.Drawing.Size(62, 21);
			this.cbTap1_1.TabIndex = 16;
			this.cbTap1_1.SelectedIndexChanged += new System.EventHandler(this.cbTap1_SelectedIndexChanged);
			// 
			// tbSA1_1
			// 
			this.tbSA1_1.Location = new System.Drawing.Point(352, 50);
			this.tbSA1_1.Name = "tbSA1_1";
			this.tbSA1_1.Size = new System.Drawing.Size(32, 20);
			this.tbSA1_1.TabIndex = 17;
			this.tbSA1_1.Leave += new System.EventHandler(this.tbSA1_Leave);
			this.tbSA1_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA1_KeyPress);
			// 
			// vsbSA1d1_1
			// 
			this.vsbSA1d1_1.Location = new System.Drawing.Point(384, 50);
			this.vsbSA1d1_1.Maximum = 10;
			this.vsbSA1d1_1.Name = "vsbSA1d1_1";
			this.vsbSA1d1_1.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d1_1.TabIndex = 18;
			this.vsbSA1d1_1.Value = 5;
			this.vsbSA1d1_1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d1_Scroll);
			// 
			// tbSp1Y_1
			// 
			this.tbSp1Y_1.Location = new System.Drawing.Point(406, 50);
			this.tbSp1Y_1.Name = "tbSp1Y_1";
			this.tbSp1Y_1.Size = new System.Drawing.Size(44, 20);
			this.tbSp1Y_1.TabIndex = 19;
			this.tbSp1Y_1.Leave += new System.EventHandler(this.tbSp1Y_Leave);
			this.tbSp1Y_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp1Y_KeyPress);
			// 
			// rbSp1_2
			// 
			this.rbSp1_2.Location = new System.Drawing.Point(2, 26);
			this.rbSp1_2.Name = "rbSp1_2";
			this.rbSp1_2.Size = new System.Drawing.Size(16, 20);
			this.rbSp1_2.TabIndex = 1;
			this.rbSp1_2.TabStop = true;
			this.rbSp1_2.Text = "";
			this.rbSp1_2.UseVisualStyleBackColor = true;
			this.rbSp1_2.CheckedChanged += new System.EventHandler(this.rbSp1_2_CheckedChanged);
			// 
			// cbBox1_2
			// 
			this.cbBox1_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox1_2.FormattingEnabled = true;
			this.cbBox1_2.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox1_2.Location = new System.Drawing.Point(98, 76);
			this.cbBox1_2.Name = "cbBox1_2";
			this.cbBox1_2.Size = new System.Drawing.Size(120, 21);
			this.cbBox1_2.TabIndex = 20;
			this.cbBox1_2.SelectedIndexChanged += new System.EventHandler(this.cbBox1_SelectedIndexChanged);
			this.cbBox1_2.SelectionChangeCommitted += new System.EventHandler(this.cbBox1_SelectionChangeCommitted);
			// 
			// chbMS1_2
			// 
			this.chbMS1_2.Location = new System.Drawing.Point(222, 76);
			this.chbMS1_2.Name = "chbMS1_2";
			this.chbMS1_2.Size = new System.Drawing.Size(30, 20);
			this.chbMS1_2.TabIndex = 21;
			this.chbMS1_2.Text = "M";
			this.chbMS1_2.UseVisualStyleBackColor = true;
			this.chbMS1_2.CheckedChanged += new System.EventHandler(this.chbMS1_CheckedChanged);
			// 
			// chbBN1_2
			// 
			this.chbBN1_2.Location = new System.Drawing.Point(252, 76);
			this.chbBN1_2.Name = "chbBN1_2";
			this.chbBN1_2.Size = new System.Drawing.Size(30, 20);
			this.chbBN1_2.TabIndex = 22;
			this.chbBN1_2.Text = "B";
			this.chbBN1_2.UseVisualStyleBackColor = true;
			this.chbBN1_2.CheckedChanged += new System.EventHandler(this.chbBN1_CheckedChanged);
			// 
			// cbTap1_2
			// 
			this.cbTap1_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap1_2.FormattingEnabled = true;
			this.cbTap1_2.Location = new System.Drawing.Point(286, 76);
			this.cbTap1_2.Name = "cbTap1_2";
			this.cbTap1_2.Size = new System.Drawing.Size(62, 21);
			this.cbTap1_2.TabIndex = 23;
			this.cbTap1_2.SelectedIndexChanged += new System.EventHandler(this.cbTap1_SelectedIndexChanged);
			// 
			// tbSA1_2
			// 
			this.tbSA1_2.Location = new System.Drawing.Point(352, 76);
			this.tbSA1_2.Name = "tbSA1_2";
			this.tbSA1_2.Size = new System.Drawing.Size(32, 20);
			this.tbSA1_2.TabIndex = 24;
			this.tbSA1_2.Leave += new System.EventHandler(this.tbSA1_Leave);
			this.tbSA1_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA1_KeyPress);
			// 
			// vsbSA1d1_2
			// 
			this.vsbSA1d1_2.Location = new System.Drawing.Point(384, 76);
			this.vsbSA1d1_2.Maximum = 10;
			this.vsbSA1d1_2.Name = "vsbSA1d1_2";
			this.vsbSA1d1_2.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d1_2.TabIndex = 25;
			this.vsbSA1d1_2.Value = 5;
			this.vsbSA1d1_2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d1_Scroll);
			// 
			// tbSp1Y_2
			// 
			this.tbSp1Y_2.Location = new System.Drawing.Point(406, 76);
			this.tbSp1Y_2.Name = "tbSp1Y_2";
			this.tbSp1Y_2.Size = new System.Drawing.Size(44, 20);
			this.tbSp1Y_2.TabIndex = 26;
			this.tbSp1Y_2.Leave += new System.EventHandler(this.tbSp1Y_Leave);
			this.tbSp1Y_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp1Y_KeyPress);
			// 
			// rbSp1_3
			// 
			this.rbSp1_3.Location = new System.Drawing.Point(2, 52);
			this.rbSp1_3.Name = "rbSp1_3";
			this.rbSp1_3.Size = new System.Drawing.Size(16, 20);
			this.rbSp1_3.TabIndex = 2;
			this.rbSp1_3.TabStop = true;
			this.rbSp1_3.Text = "";
			this.rbSp1_3.UseVisualStyleBackColor = true;
			this.rbSp1_3.CheckedChanged += new System.EventHandler(this.rbSp1_3_CheckedChanged);
			// 
			// cbBox1_3
			// 
			this.cbBox1_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox1_3.FormattingEnabled = true;
			this.cbBox1_3.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox1_3.Location = new System.Drawing.Point(98, 102);
			this.cbBox1_3.Name = "cbBox1_3";
			this.cbBox1_3.Size = new System.Drawing.Size(120, 21);
			this.cbBox1_3.TabIndex = 27;
			this.cbBox1_3.SelectedIndexChanged += new System.EventHandler(this.cbBox1_SelectedIndexChanged);
			this.cbBox1_3.SelectionChangeCommitted += new System.EventHandler(this.cbBox1_SelectionChangeCommitted);
			// 
			// chbMS1_3
			// 
			this.chbMS1_3.Location = new System.Drawing.Point(222, 102);
			this.chbMS1_3.Name = "chbMS1_3";
			this.chbMS1_3.Size = new System.Drawing.Size(30, 20);
			this.chbMS1_3.TabIndex = 28;
			this.chbMS1_3.Text = "M";
			this.chbMS1_3.UseVisualStyleBackColor = true;
			this.chbMS1_3.CheckedChanged += new System.EventHandler(this.chbMS1_CheckedChanged);
			// 
			// chbBN1_3
			// 
			this.chbBN1_3.Location = new System.Drawing.Point(252, 102);
			this.chbBN1_3.Name = "chbBN1_3";
			this.chbBN1_3.Size = new System.Drawing.Size(30, 20);
			this.chbBN1_3.TabIndex = 29;
			this.chbBN1_3.Text = "B";
			this.chbBN1_3.UseVisualStyleBackColor = true;
			this.chbBN1_3.CheckedChanged += new System.EventHandler(this.chbBN1_CheckedChanged);
			// 
			// cbTap1_3
			// 
			this.cbTap1_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap1_3.FormattingEnabled = true;
			this.cbTap1_3.Location = new System.Drawing.Point(286, 102);
			this.cbTap1_3.Name = "cbTap1_3";
			this.cbTap1_3.Size = new System.Drawing.Size(62, 21);
			this.cbTap1_3.TabIndex = 30;
			this.cbTap1_3.SelectedIndexChanged += new System.EventHandler(this.cbTap1_SelectedIndexChanged);
			// 
			// tbSA1_3
			// 
			this.tbSA1_3.Location = new System.Drawing.Point(352, 102);
			this.tbSA1_3.Name = "tbSA1_3";
			this.tbSA1_3.Size = new System.Drawing.Size(32, 20);
			this.tbSA1_3.TabIndex = 31;
			this.tbSA1_3.Leave += new System.EventHandler(this.tbSA1_Leave);
			this.tbSA1_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA1_KeyPress);
			// 
			// vsbSA1d1_3
			// 
			this.vsbSA1d1_3.Location = new System.Drawing.Point(384, 102);
			this.vsbSA1d1_3.Maximum = 10;
			this.vsbSA1d1_3.Name = "vsbSA1d1_3";
			this.vsbSA1d1_3.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d1_3.TabIndex = 32;
			this.vsbSA1d1_3.Value = 5;
			this.vsbSA1d1_3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d1_Scroll);
			// 
			// tbSp1Y_3
			// 
			this.tbSp1Y_3.Location = new System.Drawing.Point(406, 102);
			this.tbSp1Y_3.Name = "tbSp1Y_3";
			this.tbSp1Y_3.Size = new System.Drawing.Size(44, 20);
			this.tbSp1Y_3.TabIndex = 33;
			this.tbSp1Y_3.Leave += new System.EventHandler(this.tbSp1Y_Leave);
			this.tbSp1Y_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp1Y_KeyPress);
			// 
			// rbSp1_4
			// 
			this.rbSp1_4.Location = new System.Drawing.Point(2, 78);
			this.rbSp1_4.Name = "rbSp1_4";
			this.rbSp1_4.Size = new System.Drawing.Size(16, 20);
			this.rbSp1_4.TabIndex = 3;
			this.rbSp1_4.TabStop = true;
			this.rbSp1_4.Text = "";
			this.rbSp1_4.UseVisualStyleBackColor = true;
			this.rbSp1_4.CheckedChanged += new System.EventHandler(this.rbSp1_4_CheckedChanged);
			// 
			// cbBox1_4
			// 
			this.cbBox1_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox1_4.FormattingEnabled = true;
			this.cbBox1_4.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox1_4.Location = new System.Drawing.Point(98, 128);
			this.cbBox1_4.Name = "cbBox1_4";
			this.cbBox1_4.Size = new System.Drawing.Size(120, 21);
			this.cbBox1_4.TabIndex = 34;
			this.cbBox1_4.SelectedIndexChanged += new System.EventHandler(this.cbBox1_SelectedIndexChanged);
			this.cbBox1_4.SelectionChangeCommitted += new System.EventHandler(this.cbBox1_SelectionChangeCommitted);
			// 
			// chbMS1_4
			// 
			this.chbMS1_4.Location = new System.Drawing.Point(222, 128);
			this.chbMS1_4.Name = "chbMS1_4";
			this.chbMS1_4.Size = new System.Drawing.Size(30, 20);
			this.chbMS1_4.TabIndex = 35;
			this.chbMS1_4.Text = "M";
			this.chbMS1_4.UseVisualStyleBackColor = true;
			this.chbMS1_4.CheckedChanged += new System.EventHandler(this.chbMS1_CheckedChanged);
			// 
			// chbBN1_4
			// 
			this.chbBN1_4.Location = new System.Drawing.Point(252, 128);
			this.chbBN1_4.Name = "chbBN1_4";
			this.chbBN1_4.Size = new System.Drawing.Size(30, 20);
			this.chbBN1_4.TabIndex = 36;
			this.chbBN1_4.Text = "B";
			this.chbBN1_4.UseVisualStyleBackColor = true;
			this.chbBN1_4.CheckedChanged += new System.EventHandler(this.chbBN1_CheckedChanged);
			// 
			// cbTap1_4
			// 
			this.cbTap1_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap1_4.FormattingEnabled = true;
			this.cbTap1_4.Location = new System.Drawing.Point(286, 128);
			this.cbTap1_4.Name = "cbTap1_4";
			this.cbTap1_4.Size = new System.Drawing.Size(62, 21);
			this.cbTap1_4.TabIndex = 37;
			this.cbTap1_4.SelectedIndexChanged += new System.EventHandler(this.cbTap1_SelectedIndexChanged);
			// 
			// tbSA1_4
			// 
			this.tbSA1_4.Location = new System.Drawing.Point(352, 128);
			this.tbSA1_4.Name = "tbSA1_4";
			this.tbSA1_4.Size = new System.Drawing.Size(32, 20);
			this.tbSA1_4.TabIndex = 38;
			this.tbSA1_4.Leave += new System.EventHandler(this.tbSA1_Leave);
			this.tbSA1_4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA1_KeyPress);
			// 
			// vsbSA1d1_4
			// 
			this.vsbSA1d1_4.Location = new System.Drawing.Point(384, 128);
			this.vsbSA1d1_4.Maximum = 10;
			this.vsbSA1d1_4.Name = "vsbSA1d1_4";
			this.vsbSA1d1_4.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d1_4.TabIndex = 39;
			this.vsbSA1d1_4.Value = 5;
			this.vsbSA1d1_4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d1_Scroll);
			// 
			// tbSp1Y_4
			// 
			this.tbSp1Y_4.Location = new System.Drawing.Point(406, 128);
			this.tbSp1Y_4.Name = "tbSp1Y_4";
			this.tbSp1Y_4.Size = new System.Drawing.Size(44, 20);
			this.tbSp1Y_4.TabIndex = 40;
			this.tbSp1Y_4.Leave += new System.EventHandler(this.tbSp1Y_Leave);
			this.tbSp1Y_4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp1Y_KeyPress);
			// 
			// tbAtt1
			// 
			this.tbAtt1.Location = new System.Drawing.Point(456, 50);
			this.tbAtt1.Name = "tbAtt1";
			this.tbAtt1.Size = new System.Drawing.Size(36, 20);
			this.tbAtt1.TabIndex = 41;
			this.tbAtt1.Leave += new System.EventHandler(this.tbAtt1_Leave);
			this.tbAtt1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbAtt1_KeyPress);
			// 
			// vsbAtt1
			// 
			this.vsbAtt1.Location = new System.Drawing.Point(492, 50);
			this.vsbAtt1.Maximum = 10;
			this.vsbAtt1.Name = "vsbAtt1";
			this.vsbAtt1.Size = new System.Drawing.Size(17, 20);
			this.vsbAtt1.TabIndex = 42;
			this.vsbAtt1.Value = 5;
			this.vsbAtt1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbAtt1_Scroll);
			// 
			// tbDel1
			// 
			this.tbDel1.Location = new System.Drawing.Point(516, 50);
			this.tbDel1.Name = "tbDel1";
			this.tbDel1.Size = new System.Drawing.Size(40, 20);
			this.tbDel1.TabIndex = 43;
			this.tbDel1.Leave += new System.EventHandler(this.tbDel1_Leave);
			this.tbDel1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDel1_KeyPress);
			// 
			// vsbDel1
			// 
			this.vsbDel1.Location = new System.Drawing.Point(556, 50);
			this.vsbDel1.Maximum = 10;
			this.vsbDel1.Name = "vsbDel1";
			this.vsbDel1.Size = new System.Drawing.Size(17, 20);
			this.vsbDel1.TabIndex = 44;
			this.vsbDel1.Value = 5;
			this.vsbDel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbDel1_Scroll);
			// 
			// btnBoxEQ1
			// 
			this.btnBoxEQ1.Location = new System.Drawing.Point(456, 75);
			this.btnBoxEQ1.Name = "btnBoxEQ1";
			this.btnBoxEQ1.Size = new System.Drawing.Size(60, 23);
			this.btnBoxEQ1.TabIndex = 45;
			this.btnBoxEQ1.Text = "EQ...";
			this.btnBoxEQ1.UseVisualStyleBackColor = true;
			this.btnBoxEQ1.Click += new System.EventHandler(this.btnBox1EQ_Click);
			// 
			// chbSp2
			// 
			this.chbSp2.Location = new System.Drawing.Point(6, 160);
			this.chbSp2.Name = "chbSp2";
			this.chbSp2.Size = new System.Drawing.Size(70, 20);
			this.chbSp2.TabIndex = 46;
			this.chbSp2.Text = "Array 2";
			this.chbSp2.UseVisualStyleBackColor = true;
			this.chbSp2.CheckedChanged += new System.EventHandler(this.chbSp2_CheckedChanged);
			// 
			// tbSp2X
			// 
			this.tbSp2X.Location = new System.Drawing.Point(8, 186);
			this.tbSp2X.Name = "tbSp2X";
			this.tbSp2X.Size = new System.Drawing.Size(46, 20);
			this.tbSp2X.TabIndex = 47;
			this.tbSp2X.Leave += new System.EventHandler(this.tbSp2X_Leave);
			this.tbSp2X.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp2X_KeyPress);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.rbSp2_1);
			this.panel2.Controls.Add(this.rbSp2_2);
			this.panel2.Controls.Add(this.rbSp2_3);
			this.panel2.Controls.Add(this.rbSp2_4);
			this.panel2.Location = new System.Drawing.Point(76, 160);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(20, 100);
			this.panel2.TabIndex = 48;
			// 
			// rbSp2_1
			// 
			this.rbSp2_1.Location = new System.Drawing.Point(2, 0);
			this.rbSp2_1.Name = "rbSp2_1";
			this.rbSp2_1.Size = new System.Drawing.Size(16, 20);
			this.rbSp2_1.TabIndex = 0;
			this.rbSp2_1.TabStop = true;
			this.rbSp2_1.Text = "";
			this.rbSp2_1.UseVisualStyleBackColor = true;
			this.rbSp2_1.CheckedChanged += new System.EventHandler(this.rbSp2_1_CheckedChanged);
			// 
			// cbBox2_1
			// 
			this.cbBox2_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox2_1.FormattingEnabled = true;
			this.cbBox2_1.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox2_1.Location = new System.Drawing.Point(98, 160);
			this.cbBox2_1.Name = "cbBox2_1";
			this.cbBox2_1.Size = new System.Drawing.Size(120, 21);
			this.cbBox2_1.TabIndex = 49;
			this.cbBox2_1.SelectedIndexChanged += new System.EventHandler(this.cbBox2_SelectedIndexChanged);
			this.cbBox2_1.SelectionChangeCommitted += new System.EventHandler(this.cbBox2_SelectionChangeCommitted);
			// 
			// chbMS2_1
			// 
			this.chbMS2_1.Location = new System.Drawing.Point(222, 160);
			this.chbMS2_1.Name = "chbMS2_1";
			this.chbMS2_1.Size = new System.Drawing.Size(30, 20);
			this.chbMS2_1.TabIndex = 50;
			this.chbMS2_1.Text = "M";
			this.chbMS2_1.UseVisualStyleBackColor = true;
			this.chbMS2_1.CheckedChanged += new System.EventHandler(this.chbMS2_CheckedChanged);
			// 
			// chbBN2_1
			// 
			this.chbBN2_1.Location = new System.Drawing.Point(252, 160);
			this.chbBN2_1.Name = "chbBN2_1";
			this.chbBN2_1.Size = new System.Drawing.Size(30, 20);
			this.chbBN2_1.TabIndex = 51;
			this.chbBN2_1.Text = "B";
			this.chbBN2_1.UseVisualStyleBackColor = true;
			this.chbBN2_1.CheckedChanged += new System.EventHandler(this.chbBN2_CheckedChanged);
			// 
			// cbTap2_1
			// 
			this.cbTap2_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap2_1.FormattingEnabled = true;
			this.cbTap2_1.Location = new System.Drawing.Point(286, 160);
			this.cbTap2_1.Name = "cbTap2_1";
			this.cbTap2_1.Size = new System.Drawing.Size(62, 21);
			this.cbTap2_1.TabIndex = 52;
			this.cbTap2_1.SelectedIndexChanged += new System.EventHandler(this.cbTap2_SelectedIndexChanged);
			// 
			// tbSA2_1
			// 
			this.tbSA2_1.Location = new System.Drawing.Point(352, 160);
			this.tbSA2_1.Name = "tbSA2_1";
			this.tbSA2_1.Size = new System.Drawing.Size(32, 20);
			this.tbSA2_1.TabIndex = 53;
			this.tbSA2_1.Leave += new System.EventHandler(this.tbSA2_Leave);
			this.tbSA2_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
			// 
			// vsbSA1d2_1
			// 
			this.vsbSA1d2_1.Location = new System.Drawing.Point(384, 160);
			this.vsbSA1d2_1.Maximum = 10;
			this.vsbSA1d2_1.Name = "vsbSA1d2_1";
			this.vsbSA1d2_1.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d2_1.TabIndex = 54;
			this.vsbSA1d2_1.Value = 5;
			this.vsbSA1d2_1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d2_Scroll);
			// 
			// tbSp2Y_1
			// 
			this.tbSp2Y_1.Location = new System.Drawing.Point(406, 160);
			this.tbSp2Y_1.Name = "tbSp2Y_1";
			this.tbSp2Y_1.Size = new System.Drawing.Size(44, 20);
			this.tbSp2Y_1.TabIndex = 55;
			this.tbSp2Y_1.Leave += new System.EventHandler(this.tbSp2Y_Leave);
			this.tbSp2Y_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp2Y_KeyPress);
			// 
			// rbSp2_2
			// 
			this.rbSp2_2.Location = new System.Drawing.Point(2, 26);
			this.rbSp2_2.Name = "rbSp2_2";
			this.rbSp2_2.Size = new System.Drawing.Size(16, 20);
			this.rbSp2_2.TabIndex = 1;
			this.rbSp2_2.TabStop = true;
			this.rbSp2_2.Text = "";
			this.rbSp2_2.UseVisualStyleBackColor = true;
			this.rbSp2_2.CheckedChanged += new System.EventHandler(this.rbSp2_2_CheckedChanged);
			// 
			// cbBox2_2
			// 
			this.cbBox2_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox2_2.FormattingEnabled = true;
			this.cbBox2_2.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox2_2.Location = new System.Drawing.Point(98, 186);
			this.cbBox2_2.Name = "cbBox2_2";
			this.cbBox2_2.Size = new System.Drawing.Size(120, 21);
			this.cbBox2_2.TabIndex = 56;
			this.cbBox2_2.SelectedIndexChanged += new System.EventHandler(this.cbBox2_SelectedIndexChanged);
			this.cbBox2_2.SelectionChangeCommitted += new System.EventHandler(this.cbBox2_SelectionChangeCommitted);
			// 
			// chbMS2_2
			// 
			this.chbMS2_2.Location = new System.Drawing.Point(222, 186);
			this.chbMS2_2.Name = "chbMS2_2";
			this.chbMS2_2.Size = new System.Drawing.Size(30, 20);
			this.chbMS2_2.TabIndex = 57;
			this.chbMS2_2.Text = "M";
			this.chbMS2_2.UseVisualStyleBackColor = true;
			this.chbMS2_2.CheckedChanged += new System.EventHandler(this.chbMS2_CheckedChanged);
			// 
			// chbBN2_2
			// 
			this.chbBN2_2.Location = new System.Drawing.Point(252, 186);
			this.chbBN2_2.Name = "chbBN2_2";
			this.chbBN2_2.Size = new System.Drawing.Size(30, 20);
			this.chbBN2_2.TabIndex = 58;
			this.chbBN2_2.Text = "B";
			this.chbBN2_2.UseVisualStyleBackColor = true;
			this.chbBN2_2.CheckedChanged += new System.EventHandler(this.chbBN2_CheckedChanged);
			// 
			// cbTap2_2
			// 
			this.cbTap2_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap2_2.FormattingEnabled = true;
			this.cbTap2_2.Location = new System.Drawing.Point(286, 186);
			this.cbTap2_2.Name = "cbTap2_2";
			this.cbTap2_2.Size = new System.Drawing.Size(62, 21);
			this.cbTap2_2.TabIndex = 59;
			this.cbTap2_2.SelectedIndexChanged += new System.EventHandler(this.cbTap2_SelectedIndexChanged);
			// 
			// tbSA2_2
			// 
			this.tbSA2_2.Location = new System.Drawing.Point(352, 186);
			this.tbSA2_2.Name = "tbSA2_2";
			this.tbSA2_2.Size = new System.Drawing.Size(32, 20);
			this.tbSA2_2.TabIndex = 60;
			this.tbSA2_2.Leave += new System.EventHandler(this.tbSA2_Leave);
			this.tbSA2_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
			// 
			// vsbSA1d2_2
			// 
			this.vsbSA1d2_2.Location = new System.Drawing.Point(384, 186);
			this.vsbSA1d2_2.Maximum = 10;
			this.vsbSA1d2_2.Name = "vsbSA1d2_2";
			this.vsbSA1d2_2.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d2_2.TabIndex = 61;
			this.vsbSA1d2_2.Value = 5;
			this.vsbSA1d2_2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d2_Scroll);
			// 
			// tbSp2Y_2
			// 
			this.tbSp2Y_2.Location = new System.Drawing.Point(406, 186);
			this.tbSp2Y_2.Name = "tbSp2Y_2";
			this.tbSp2Y_2.Size = new System.Drawing.Size(44, 20);
			this.tbSp2Y_2.TabIndex = 62;
			this.tbSp2Y_2.Leave += new System.EventHandler(this.tbSp2Y_Leave);
			this.tbSp2Y_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp2Y_KeyPress);
			// 
			// rbSp2_3
			// 
			this.rbSp2_3.Location = new System.Drawing.Point(2, 52);
			this.rbSp2_3.Name = "rbSp2_3";
			this.rbSp2_3.Size = new System.Drawing.Size(16, 20);
			this.rbSp2_3.TabIndex = 2;
			this.rbSp2_3.TabStop = true;
			this.rbSp2_3.Text = "";
			this.rbSp2_3.UseVisualStyleBackColor = true;
			this.rbSp2_3.CheckedChanged += new System.EventHandler(this.rbSp2_3_CheckedChanged);
			// 
			// cbBox2_3
			// 
			this.cbBox2_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox2_3.FormattingEnabled = true;
			this.cbBox2_3.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox2_3.Location = new System.Drawing.Point(98, 212);
			this.cbBox2_3.Name = "cbBox2_3";
			this.cbBox2_3.Size = new System.Drawing.Size(120, 21);
			this.cbBox2_3.TabIndex = 63;
			this.cbBox2_3.SelectedIndexChanged += new System.EventHandler(this.cbBox2_SelectedIndexChanged);
			this.cbBox2_3.SelectionChangeCommitted += new System.EventHandler(this.cbBox2_SelectionChangeCommitted);
			// 
			// chbMS2_3
			// 
			this.chbMS2_3.Location = new System.Drawing.Point(222, 212);
			this.chbMS2_3.Name = "chbMS2_3";
			this.chbMS2_3.Size = new System.Drawing.Size(30, 20);
			this.chbMS2_3.TabIndex = 64;
			this.chbMS2_3.Text = "M";
			this.chbMS2_3.UseVisualStyleBackColor = true;
			this.chbMS2_3.CheckedChanged += new System.EventHandler(this.chbMS2_CheckedChanged);
			// 
			// chbBN2_3
			// 
			this.chbBN2_3.Location = new System.Drawing.Point(252, 212);
			this.chbBN2_3.Name = "chbBN2_3";
			this.chbBN2_3.Size = new System.Drawing.Size(30, 20);
			this.chbBN2_3.TabIndex = 65;
			this.chbBN2_3.Text = "B";
			this.chbBN2_3.UseVisualStyleBackColor = true;
			this.chbBN2_3.CheckedChanged += new System.EventHandler(this.chbBN2_CheckedChanged);
			// 
			// cbTap2_3
			// 
			this.cbTap2_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap2_3.FormattingEnabled = true;
			this.cbTap2_3.Location = new System.Drawing.Point(286, 212);
			this.cbTap2_3.Name = "cbTap2_3";
			this.cbTap2_3.Size = new System.Drawing.Size(62, 21);
			this.cbTap2_3.TabIndex = 66;
			this.cbTap2_3.SelectedIndexChanged += new System.EventHandler(this.cbTap2_SelectedIndexChanged);
			// 
			// tbSA2_3
			// 
			this.tbSA2_3.Location = new System.Drawing.Point(352, 212);
			this.tbSA2_3.Name = "tbSA2_3";
			this.tbSA2_3.Size = new System.Drawing.Size(32, 20);
			this.tbSA2_3.TabIndex = 67;
			this.tbSA2_3.Leave += new System.EventHandler(this.tbSA2_Leave);
			this.tbSA2_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
			// 
			// vsbSA1d2_3
			// 
			this.vsbSA1d2_3.Location = new System.Drawing.Point(384, 212);
			this.vsbSA1d2_3.Maximum = 10;
			this.vsbSA1d2_3.Name = "vsbSA1d2_3";
			this.vsbSA1d2_3.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d2_3.TabIndex = 68;
			this.vsbSA1d2_3.Value = 5;
			this.vsbSA1d2_3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d2_Scroll);
			// 
			// tbSp2Y_3
			// 
			this.tbSp2Y_3.Location = new System.Drawing.Point(406, 212);
			this.tbSp2Y_3.Name = "tbSp2Y_3";
			this.tbSp2Y_3.Size = new System.Drawing.Size(44, 20);
			this.tbSp2Y_3.TabIndex = 69;
			this.tbSp2Y_3.Leave += new System.EventHandler(this.tbSp2Y_Leave);
			this.tbSp2Y_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp2Y_KeyPress);
			// 
			// rbSp2_4
			// 
			this.rbSp2_4.Location = new System.Drawing.Point(2, 78);
			this.rbSp2_4.Name = "rbSp2_4";
			this.rbSp2_4.Size = new System.Drawing.Size(16, 20);
			this.rbSp2_4.TabIndex = 3;
			this.rbSp2_4.TabStop = true;
			this.rbSp2_4.Text = "";
			this.rbSp2_4.UseVisualStyleBackColor = true;
			this.rbSp2_4.CheckedChanged += new System.EventHandler(this.rbSp2_4_CheckedChanged);
			// 
			// cbBox2_4
			// 
			this.cbBox2_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox2_4.FormattingEnabled = true;
			this.cbBox2_4.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox2_4.Location = new System.Drawing.Point(98, 238);
			this.cbBox2_4.Name = "cbBox2_4";
			this.cbBox2_4.Size = new System.Drawing.Size(120, 21);
			this.cbBox2_4.TabIndex = 70;
			this.cbBox2_4.SelectedIndexChanged += new System.EventHandler(this.cbBox2_SelectedIndexChanged);
			this.cbBox2_4.SelectionChangeCommitted += new System.EventHandler(this.cbBox2_SelectionChangeCommitted);
			// 
			// chbMS2_4
			// 
			this.chbMS2_4.Location = new System.Drawing.Point(222, 238);
			this.chbMS2_4.Name = "chbMS2_4";
			this.chbMS2_4.Size = new System.Drawing.Size(30, 20);
			this.chbMS2_4.TabIndex = 71;
			this.chbMS2_4.Text = "M";
			this.chbMS2_4.UseVisualStyleBackColor = true;
			this.chbMS2_4.CheckedChanged += new System.EventHandler(this.chbMS2_CheckedChanged);
			// 
			// chbBN2_4
			// 
			this.chbBN2_4.Location = new System.Drawing.Point(252, 238);
			this.chbBN2_4.Name = "chbBN2_4";
			this.chbBN2_4.Size = new System.Drawing.Size(30, 20);
			this.chbBN2_4.TabIndex = 72;
			this.chbBN2_4.Text = "B";
			this.chbBN2_4.UseVisualStyleBackColor = true;
			this.chbBN2_4.CheckedChanged += new System.EventHandler(this.chbBN2_CheckedChanged);
			// 
			// cbTap2_4
			// 
			this.cbTap2_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap2_4.FormattingEnabled = true;
			this.cbTap2_4.Location = new System.Drawing.Point(286, 238);
			this.cbTap2_4.Name = "cbTap2_4";
			this.cbTap2_4.Size = new System.Drawing.Size(62, 21);
			this.cbTap2_4.TabIndex = 73;
			this.cbTap2_4.SelectedIndexChanged += new System.EventHandler(this.cbTap2_SelectedIndexChanged);
			// 
			// tbSA2_4
			// 
			this.tbSA2_4.Location = new System.Drawing.Point(352, 238);
			this.tbSA2_4.Name = "tbSA2_4";
			this.tbSA2_4.Size = new System.Drawing.Size(32, 20);
			this.tbSA2_4.TabIndex = 74;
			this.tbSA2_4.Leave += new System.EventHandler(this.tbSA2_Leave);
			this.tbSA2_4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA2_KeyPress);
			// 
			// vsbSA1d2_4
			// 
			this.vsbSA1d2_4.Location = new System.Drawing.Point(384, 238);
			this.vsbSA1d2_4.Maximum = 10;
			this.vsbSA1d2_4.Name = "vsbSA1d2_4";
			this.vsbSA1d2_4.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d2_4.TabIndex = 75;
			this.vsbSA1d2_4.Value = 5;
			this.vsbSA1d2_4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d2_Scroll);
			// 
			// tbSp2Y_4
			// 
			this.tbSp2Y_4.Location = new System.Drawing.Point(406, 238);
			this.tbSp2Y_4.Name = "tbSp2Y_4";
			this.tbSp2Y_4.Size = new System.Drawing.Size(44, 20);
			this.tbSp2Y_4.TabIndex = 76;
			this.tbSp2Y_4.Leave += new System.EventHandler(this.tbSp2Y_Leave);
			this.tbSp2Y_4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp2Y_KeyPress);
			// 
			// tbAtt2
			// 
			this.tbAtt2.Location = new System.Drawing.Point(456, 160);
			this.tbAtt2.Name = "tbAtt2";
			this.tbAtt2.Size = new System.Drawing.Size(36, 20);
			this.tbAtt2.TabIndex = 77;
			this.tbAtt2.Leave += new System.EventHandler(this.tbAtt2_Leave);
			this.tbAtt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbAtt2_KeyPress);
			// 
			// vsbBoxAtt2
			// 
			this.vsbBoxAtt2.Location = new System.Drawing.Point(492, 160);
			this.vsbBoxAtt2.Maximum = 10;
			this.vsbBoxAtt2.Name = "vsbBoxAtt2";
			this.vsbBoxAtt2.Size = new System.Drawing.Size(17, 20);
			this.vsbBoxAtt2.TabIndex = 78;
			this.vsbBoxAtt2.Value = 5;
			this.vsbBoxAtt2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbAtt2_Scroll);
			// 
			// tbDel2
			// 
			this.tbDel2.Location = new System.Drawing.Point(516, 160);
			this.tbDel2.Name = "tbDel2";
			this.tbDel2.Size = new System.Drawing.Size(40, 20);
			this.tbDel2.TabIndex = 79;
			this.tbDel2.Leave += new System.EventHandler(this.tbDel2_Leave);
			this.tbDel2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDel2_KeyPress);
			// 
			// vsbDel2
			// 
			this.vsbDel2.Location = new System.Drawing.Point(556, 160);
			this.vsbDel2.Maximum = 10;
			this.vsbDel2.Name = "vsbDel2";
			this.vsbDel2.Size = new System.Drawing.Size(17, 20);
			this.vsbDel2.TabIndex = 80;
			this.vsbDel2.Value = 5;
			this.vsbDel2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbDel2_Scroll);
			// 
			// btnBoxEQ2
			// 
			this.btnBoxEQ2.Location = new System.Drawing.Point(456, 185);
			this.btnBoxEQ2.Name = "btnBoxEQ2";
			this.btnBoxEQ2.Size = new System.Drawing.Size(60, 23);
			this.btnBoxEQ2.TabIndex = 81;
			this.btnBoxEQ2.Text = "EQ...";
			this.btnBoxEQ2.UseVisualStyleBackColor = true;
			this.btnBoxEQ2.Click += new System.EventHandler(this.btnBox2EQ_Click);
			// 
			// chbSp3
			// 
			this.chbSp3.Location = new System.Drawing.Point(6, 270);
			this.chbSp3.Name = "chbSp3";
			this.chbSp3.Size = new System.Drawing.Size(70, 20);
			this.chbSp3.TabIndex = 82;
			this.chbSp3.Text = "Array 3";
			this.chbSp3.UseVisualStyleBackColor = true;
			this.chbSp3.CheckedChanged += new System.EventHandler(this.chbSp3_CheckedChanged);
			// 
			// tbSp3X
			// 
			this.tbSp3X.Location = new System.Drawing.Point(8, 296);
			this.tbSp3X.Name = "tbSp3X";
			this.tbSp3X.Size = new System.Drawing.Size(46, 20);
			this.tbSp3X.TabIndex = 83;
			this.tbSp3X.Leave += new System.EventHandler(this.tbSp3X_Leave);
			this.tbSp3X.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp3X_KeyPress);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.rbSp3_1);
			this.panel3.Controls.Add(this.rbSp3_2);
			this.panel3.Controls.Add(this.rbSp3_3);
			this.panel3.Controls.Add(this.rbSp3_4);
			this.panel3.Location = new System.Drawing.Point(76, 270);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(20, 100);
			this.panel3.TabIndex = 84;
			// 
			// rbSp3_1
			// 
			this.rbSp3_1.Location = new System.Drawing.Point(2, 0);
			this.rbSp3_1.Name = "rbSp3_1";
			this.rbSp3_1.Size = new System.Drawing.Size(16, 20);
			this.rbSp3_1.TabIndex = 0;
			this.rbSp3_1.TabStop = true;
			this.rbSp3_1.Text = "";
			this.rbSp3_1.UseVisualStyleBackColor = true;
			this.rbSp3_1.CheckedChanged += new System.EventHandler(this.rbSp3_1_CheckedChanged);
			// 
			// cbBox3_1
			// 
			this.cbBox3_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox3_1.FormattingEnabled = true;
			this.cbBox3_1.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox3_1.Location = new System.Drawing.Point(98, 270);
			this.cbBox3_1.Name = "cbBox3_1";
			this.cbBox3_1.Size = new System.Drawing.Size(120, 21);
			this.cbBox3_1.TabIndex = 85;
			this.cbBox3_1.SelectedIndexChanged += new System.EventHandler(this.cbBox3_SelectedIndexChanged);
			// 
			// chbMS3_1
			// 
			this.chbMS3_1.Location = new System.Drawing.Point(222, 270);
			this.chbMS3_1.Name = "chbMS3_1";
			this.chbMS3_1.Size = new System.Drawing.Size(30, 20);
			this.chbMS3_1.TabIndex = 86;
			this.chbMS3_1.Text = "M";
			this.chbMS3_1.UseVisualStyleBackColor = true;
			this.chbMS3_1.CheckedChanged += new System.EventHandler(this.chbMS3_CheckedChanged);
			// 
			// chbBN3_1
			// 
			this.chbBN3_1.Location = new System.Drawing.Point(252, 270);
			this.chbBN3_1.Name = "chbBN3_1";
			this.chbBN3_1.Size = new System.Drawing.Size(30, 20);
			this.chbBN3_1.TabIndex = 87;
			this.chbBN3_1.Text = "B";
			this.chbBN3_1.UseVisualStyleBackColor = true;
			this.chbBN3_1.CheckedChanged += new System.EventHandler(this.chbBN3_CheckedChanged);
			// 
			// cbTap3_1
			// 
			this.cbTap3_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap3_1.FormattingEnabled = true;
			this.cbTap3_1.Location = new System.Drawing.Point(286, 270);
			this.cbTap3_1.Name = "cbTap3_1";
			this.cbTap3_1.Size = new System.Drawing.Size(62, 21);
			this.cbTap3_1.TabIndex = 88;
			this.cbTap3_1.SelectedIndexChanged += new System.EventHandler(this.cbTap3_SelectedIndexChanged);
			// 
			// tbSA3_1
			// 
			this.tbSA3_1.Location = new System.Drawing.Point(352, 270);
			this.tbSA3_1.Name = "tbSA3_1";
			this.tbSA3_1.Size = new System.Drawing.Size(32, 20);
			this.tbSA3_1.TabIndex = 89;
			this.tbSA3_1.Leave += new System.EventHandler(this.tbSA3_Leave);
			this.tbSA3_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA3_KeyPress);
			// 
			// vsbSA1d3_1
			// 
			this.vsbSA1d3_1.Location = new System.Drawing.Point(384, 270);
			this.vsbSA1d3_1.Maximum = 10;
			this.vsbSA1d3_1.Name = "vsbSA1d3_1";
			this.vsbSA1d3_1.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d3_1.TabIndex = 90;
			this.vsbSA1d3_1.Value = 5;
			this.vsbSA1d3_1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d3_Scroll);
			// 
			// tbSp3Y_1
			// 
			this.tbSp3Y_1.Location = new System.Drawing.Point(406, 270);
			this.tbSp3Y_1.Name = "tbSp3Y_1";
			this.tbSp3Y_1.Size = new System.Drawing.Size(44, 20);
			this.tbSp3Y_1.TabIndex = 91;
			this.tbSp3Y_1.Leave += new System.EventHandler(this.tbSp3Y_Leave);
			this.tbSp3Y_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp3Y_KeyPress);
			// 
			// rbSp3_2
			// 
			this.rbSp3_2.Location = new System.Drawing.Point(2, 26);
			this.rbSp3_2.Name = "rbSp3_2";
			this.rbSp3_2.Size = new System.Drawing.Size(16, 20);
			this.rbSp3_2.TabIndex = 1;
			this.rbSp3_2.TabStop = true;
			this.rbSp3_2.Text = "";
			this.rbSp3_2.UseVisualStyleBackColor = true;
			this.rbSp3_2.CheckedChanged += new System.EventHandler(this.rbSp3_2_CheckedChanged);
			// 
			// cbBox3_2
			// 
			this.cbBox3_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox3_2.FormattingEnabled = true;
			this.cbBox3_2.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox3_2.Location = new System.Drawing.Point(98, 296);
			this.cbBox3_2.Name = "cbBox3_2";
			this.cbBox3_2.Size = new System.Drawing.Size(120, 21);
			this.cbBox3_2.TabIndex = 92;
			this.cbBox3_2.SelectedIndexChanged += new System.EventHandler(this.cbBox3_SelectedIndexChanged);
			// 
			// chbMS3_2
			// 
			this.chbMS3_2.Location = new System.Drawing.Point(222, 296);
			this.chbMS3_2.Name = "chbMS3_2";
			this.chbMS3_2.Size = new System.Drawing.Size(30, 20);
			this.chbMS3_2.TabIndex = 93;
			this.chbMS3_2.Text = "M";
			this.chbMS3_2.UseVisualStyleBackColor = true;
			this.chbMS3_2.CheckedChanged += new System.EventHandler(this.chbMS3_CheckedChanged);
			// 
			// chbBN3_2
			// 
			this.chbBN3_2.Location = new System.Drawing.Point(252, 296);
			this.chbBN3_2.Name = "chbBN3_2";
			this.chbBN3_2.Size = new System.Drawing.Size(30, 20);
			this.chbBN3_2.TabIndex = 94;
			this.chbBN3_2.Text = "B";
			this.chbBN3_2.UseVisualStyleBackColor = true;
			this.chbBN3_2.CheckedChanged += new System.EventHandler(this.chbBN3_CheckedChanged);
			// 
			// cbTap3_2
			// 
			this.cbTap3_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap3_2.FormattingEnabled = true;
			this.cbTap3_2.Location = new System.Drawing.Point(286, 296);
			this.cbTap3_2.Name = "cbTap3_2";
			this.cbTap3_2.Size = new System.Drawing.Size(62, 21);
			this.cbTap3_2.TabIndex = 95;
			this.cbTap3_2.SelectedIndexChanged += new System.EventHandler(this.cbTap3_SelectedIndexChanged);
			// 
			// tbSA3_2
			// 
			this.tbSA3_2.Location = new System.Drawing.Point(352, 296);
			this.tbSA3_2.Name = "tbSA3_2";
			this.tbSA3_2.Size = new System.Drawing.Size(32, 20);
			this.tbSA3_2.TabIndex = 96;
			this.tbSA3_2.Leave += new System.EventHandler(this.tbSA3_Leave);
			this.tbSA3_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA3_KeyPress);
			// 
			// vsbSA1d3_2
			// 
			this.vsbSA1d3_2.Location = new System.Drawing.Point(384, 296);
			this.vsbSA1d3_2.Maximum = 10;
			this.vsbSA1d3_2.Name = "vsbSA1d3_2";
			this.vsbSA1d3_2.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d3_2.TabIndex = 97;
			this.vsbSA1d3_2.Value = 5;
			this.vsbSA1d3_2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d3_Scroll);
			// 
			// tbSp3Y_2
			// 
			this.tbSp3Y_2.Location = new System.Drawing.Point(406, 296);
			this.tbSp3Y_2.Name = "tbSp3Y_2";
			this.tbSp3Y_2.Size = new System.Drawing.Size(44, 20);
			this.tbSp3Y_2.TabIndex = 98;
			this.tbSp3Y_2.Leave += new System.EventHandler(this.tbSp3Y_Leave);
			this.tbSp3Y_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp3Y_KeyPress);
			// 
			// rbSp3_3
			// 
			this.rbSp3_3.Location = new System.Drawing.Point(2, 52);
			this.rbSp3_3.Name = "rbSp3_3";
			this.rbSp3_3.Size = new System.Drawing.Size(16, 20);
			this.rbSp3_3.TabIndex = 2;
			this.rbSp3_3.TabStop = true;
			this.rbSp3_3.Text = "";
			this.rbSp3_3.UseVisualStyleBackColor = true;
			this.rbSp3_3.CheckedChanged += new System.EventHandler(this.rbSp3_3_CheckedChanged);
			// 
			// cbBox3_3
			// 
			this.cbBox3_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox3_3.FormattingEnabled = true;
			this.cbBox3_3.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox3_3.Location = new System.Drawing.Point(98, 322);
			this.cbBox3_3.Name = "cbBox3_3";
			this.cbBox3_3.Size = new System.Drawing.Size(120, 21);
			this.cbBox3_3.TabIndex = 99;
			this.cbBox3_3.SelectedIndexChanged += new System.EventHandler(this.cbBox3_SelectedIndexChanged);
			// 
			// chbMS3_3
			// 
			this.chbMS3_3.Location = new System.Drawing.Point(222, 322);
			this.chbMS3_3.Name = "chbMS3_3";
			this.chbMS3_3.Size = new System.Drawing.Size(30, 20);
			this.chbMS3_3.TabIndex = 100;
			this.chbMS3_3.Text = "M";
			this.chbMS3_3.UseVisualStyleBackColor = true;
			this.chbMS3_3.CheckedChanged += new System.EventHandler(this.chbMS3_CheckedChanged);
			// 
			// chbBN3_3
			// 
			this.chbBN3_3.Location = new System.Drawing.Point(252, 322);
			this.chbBN3_3.Name = "chbBN3_3";
			this.chbBN3_3.Size = new System.Drawing.Size(30, 20);
			this.chbBN3_3.TabIndex = 101;
			this.chbBN3_3.Text = "B";
			this.chbBN3_3.UseVisualStyleBackColor = true;
			this.chbBN3_3.CheckedChanged += new System.EventHandler(this.chbBN3_CheckedChanged);
			// 
			// cbTap3_3
			// 
			this.cbTap3_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap3_3.FormattingEnabled = true;
			this.cbTap3_3.Location = new System.Drawing.Point(286, 322);
			this.cbTap3_3.Name = "cbTap3_3";
			this.cbTap3_3.Size = new System.Drawing.Size(62, 21);
			this.cbTap3_3.TabIndex = 102;
			this.cbTap3_3.SelectedIndexChanged += new System.EventHandler(this.cbTap3_SelectedIndexChanged);
			// 
			// tbSA3_3
			// 
			this.tbSA3_3.Location = new System.Drawing.Point(352, 322);
			this.tbSA3_3.Name = "tbSA3_3";
			this.tbSA3_3.Size = new System.Drawing.Size(32, 20);
			this.tbSA3_3.TabIndex = 103;
			this.tbSA3_3.Leave += new System.EventHandler(this.tbSA3_Leave);
			this.tbSA3_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA3_KeyPress);
			// 
			// vsbSA1d3_3
			// 
			this.vsbSA1d3_3.Location = new System.Drawing.Point(384, 322);
			this.vsbSA1d3_3.Maximum = 10;
			this.vsbSA1d3_3.Name = "vsbSA1d3_3";
			this.vsbSA1d3_3.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d3_3.TabIndex = 104;
			this.vsbSA1d3_3.Value = 5;
			this.vsbSA1d3_3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d3_Scroll);
			// 
			// tbSp3Y_3
			// 
			this.tbSp3Y_3.Location = new System.Drawing.Point(406, 322);
			this.tbSp3Y_3.Name = "tbSp3Y_3";
			this.tbSp3Y_3.Size = new System.Drawing.Size(44, 20);
			this.tbSp3Y_3.TabIndex = 105;
			this.tbSp3Y_3.Leave += new System.EventHandler(this.tbSp3Y_Leave);
			this.tbSp3Y_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp3Y_KeyPress);
			// 
			// rbSp3_4
			// 
			this.rbSp3_4.Location = new System.Drawing.Point(2, 78);
			this.rbSp3_4.Name = "rbSp3_4";
			this.rbSp3_4.Size = new System.Drawing.Size(16, 20);
			this.rbSp3_4.TabIndex = 3;
			this.rbSp3_4.TabStop = true;
			this.rbSp3_4.Text = "";
			this.rbSp3_4.UseVisualStyleBackColor = true;
			this.rbSp3_4.CheckedChanged += new System.EventHandler(this.rbSp3_4_CheckedChanged);
			// 
			// cbBox3_4
			// 
			this.cbBox3_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBox3_4.FormattingEnabled = true;
			this.cbBox3_4.Items.AddRange(new object[] {
			"CBT 50 LA",
			"CBT 100 LA",
			"CBT 200 LA SYM",
			"CBT 200 LA PGC",
			"CBT 70 J",
			"CBT 70 JE",
			"CBT 70 J + 70 JE"});
			this.cbBox3_4.Location = new System.Drawing.Point(98, 348);
			this.cbBox3_4.Name = "cbBox3_4";
			this.cbBox3_4.Size = new System.Drawing.Size(120, 21);
			this.cbBox3_4.TabIndex = 106;
			this.cbBox3_4.SelectedIndexChanged += new System.EventHandler(this.cbBox3_SelectedIndexChanged);
			// 
			// chbMS3_4
			// 
			this.chbMS3_4.Location = new System.Drawing.Point(222, 348);
			this.chbMS3_4.Name = "chbMS3_4";
			this.chbMS3_4.Size = new System.Drawing.Size(30, 20);
			this.chbMS3_4.TabIndex = 107;
			this.chbMS3_4.Text = "M";
			this.chbMS3_4.UseVisualStyleBackColor = true;
			this.chbMS3_4.CheckedChanged += new System.EventHandler(this.chbMS3_CheckedChanged);
			// 
			// chbBN3_4
			// 
			this.chbBN3_4.Location = new System.Drawing.Point(252, 348);
			this.chbBN3_4.Name = "chbBN3_4";
			this.chbBN3_4.Size = new System.Drawing.Size(30, 20);
			this.chbBN3_4.TabIndex = 108;
			this.chbBN3_4.Text = "B";
			this.chbBN3_4.UseVisualStyleBackColor = true;
			this.chbBN3_4.CheckedChanged += new System.EventHandler(this.chbBN3_CheckedChanged);
			// 
			// cbTap3_4
			// 
			this.cbTap3_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTap3_4.FormattingEnabled = true;
			this.cbTap3_4.Location = new System.Drawing.Point(286, 348);
			this.cbTap3_4.Name = "cbTap3_4";
			this.cbTap3_4.Size = new System.Drawing.Size(62, 21);
			this.cbTap3_4.TabIndex = 109;
			this.cbTap3_4.SelectedIndexChanged += new System.EventHandler(this.cbTap3_SelectedIndexChanged);
			// 
			// tbSA3_4
			// 
			this.tbSA3_4.Location = new System.Drawing.Point(352, 348);
			this.tbSA3_4.Name = "tbSA3_4";
			this.tbSA3_4.Size = new System.Drawing.Size(32, 20);
			this.tbSA3_4.TabIndex = 110;
			this.tbSA3_4.Leave += new System.EventHandler(this.tbSA3_Leave);
			this.tbSA3_4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSA3_KeyPress);
			// 
			// vsbSA1d3_4
			// 
			this.vsbSA1d3_4.Location = new System.Drawing.Point(384, 348);
			this.vsbSA1d3_4.Maximum = 10;
			this.vsbSA1d3_4.Name = "vsbSA1d3_4";
			this.vsbSA1d3_4.Size = new System.Drawing.Size(17, 20);
			this.vsbSA1d3_4.TabIndex = 111;
			this.vsbSA1d3_4.Value = 5;
			this.vsbSA1d3_4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbSA1d3_Scroll);
			// 
			// tbSp3Y_4
			// 
			this.tbSp3Y_4.Location = new System.Drawing.Point(406, 348);
			this.tbSp3Y_4.Name = "tbSp3Y_4";
			this.tbSp3Y_4.Size = new System.Drawing.Size(44, 20);
			this.tbSp3Y_4.TabIndex = 112;
			this.tbSp3Y_4.Leave += new System.EventHandler(this.tbSp3Y_Leave);
			this.tbSp3Y_4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSp3Y_KeyPress);
			// 
			// tbAtt3
			// 
			this.tbAtt3.Location = new System.Drawing.Point(456, 270);
			this.tbAtt3.Name = "tbAtt3";
			this.tbAtt3.Size = new System.Drawing.Size(36, 20);
			this.tbAtt3.TabIndex = 113;
			this.tbAtt3.Leave += new System.EventHandler(this.tbAtt3_Leave);
			this.tbAtt3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbAtt3_KeyPress);
			// 
			// vsbBoxAtt3
			// 
			this.vsbBoxAtt3.Location = new System.Drawing.Point(492, 270);
			this.vsbBoxAtt3.Maximum = 10;
			this.vsbBoxAtt3.Name = "vsbBoxAtt3";
			this.vsbBoxAtt3.Size = new System.Drawing.Size(17, 20);
			this.vsbBoxAtt3.TabIndex = 114;
			this.vsbBoxAtt3.Value = 5;
			this.vsbBoxAtt3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBoxAtt3_Scroll);
			// 
			// tbDel3
			// 
			this.tbDel3.Location = new System.Drawing.Point(516, 270);
			this.tbDel3.Name = "tbDel3";
			this.tbDel3.Size = new System.Drawing.Size(40, 20);
			this.tbDel3.TabIndex = 115;
			this.tbDel3.Leave += new System.EventHandler(this.tbDel3_Leave);
			this.tbDel3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDel3_KeyPress);
			// 
			// vsbDel3
			// 
			this.vsbDel3.Location = new System.Drawing.Point(556, 270);
			this.vsbDel3.Maximum = 10;
			this.vsbDel3.Name = "vsbDel3";
			this.vsbDel3.Size = new System.Drawing.Size(17, 20);
			this.vsbDel3.TabIndex = 116;
			this.vsbDel3.Value = 5;
			this.vsbDel3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbDel3_Scroll);
			// 
			// btnBoxEQ3
			// 
			this.btnBoxEQ3.Location = new System.Drawing.Point(456, 295);
			this.btnBoxEQ3.Name = "btnBoxEQ3";
			this.btnBoxEQ3.Size = new System.Drawing.Size(60, 23);
			this.btnBoxEQ3.TabIndex = 117;
			this.btnBoxEQ3.Text = "EQ...";
			this.btnBoxEQ3.UseVisualStyleBackColor = true;
			this.btnBoxEQ3.Click += new System.EventHandler(this.btnBox3EQ_Click);
			// 
			// cbLockSp
			// 
			this.cbLockSp.Location = new System.Drawing.Point(6, 380);
			this.cbLockSp.Name = "cbLockSp";
			this.cbLockSp.Size = new System.Drawing.Size(120, 20);
			this.cbLockSp.TabIndex = 118;
			this.cbLockSp.Text = "Lock speakers";
			this.cbLockSp.UseVisualStyleBackColor = true;
			this.cbLockSp.CheckedChanged += new System.EventHandler(this.cbLockSp_CheckedChanged);
			// 
			// grbRoomDef
			// 
			this.grbRoomDef.Controls.Add(this.lblFront);
			this.grbRoomDef.Controls.Add(this.lblRear);
			this.grbRoomDef.Controls.Add(this.lblFrontX);
			this.grbRoomDef.Controls.Add(this.lblFrontY);
			this.grbRoomDef.Controls.Add(this.lblRearX);
			this.grbRoomDef.Controls.Add(this.lblRearY);
			this.grbRoomDef.Controls.Add(this.lblPlane1);
			this.grbRoomDef.Controls.Add(this.tbDistFrPl1);
			this.grbRoomDef.Controls.Add(this.tbHeightFrPl1);
			this.grbRoomDef.Controls.Add(this.tbDistRrPl1);
			this.grbRoomDef.Controls.Add(this.tbHeightRrPl1);
			this.grbRoomDef.Controls.Add(this.lblPl1);
			this.grbRoomDef.Controls.Add(this.lblPlane2);
			this.grbRoomDef.Controls.Add(this.tbDistFrPl2);
			this.grbRoomDef.Controls.Add(this.tbHeightFrPl2);
			this.grbRoomDef.Controls.Add(this.tbDistRrPl2);
			this.grbRoomDef.Controls.Add(this.tbHeightRrPl2);
			this.grbRoomDef.Controls.Add(this.lblPl2);
			this.grbRoomDef.Controls.Add(this.lblPlane3);
			this.grbRoomDef.Controls.Add(this.tbDistFrPl3);
			this.grbRoomDef.Controls.Add(this.tbHeightFrPl3);
			this.grbRoomDef.Controls.Add(this.tbDistRrPl3);
			this.grbRoomDef.Controls.Add(this.tbHeightRrPl3);
			this.grbRoomDef.Controls.Add(this.lblPl3);
			this.grbRoomDef.Controls.Add(this.lblPlane4);
			this.grbRoomDef.Controls.Add(this.tbDistFrPl4);
			this.grbRoomDef.Controls.Add(this.tbHeightFrPl4);
			this.grbRoomDef.Controls.Add(this.tbDistRrPl4);
			this.grbRoomDef.Controls.Add(this.tbHeightRrPl4);
			this.grbRoomDef.Controls.Add(this.lblPl4);
			this.grbRoomDef.Controls.Add(this.cbLockPlanes);
			this.grbRoomDef.Controls.Add(this.label109);
			this.grbRoomDef.Controls.Add(this.numericUpDown1);
			this.grbRoomDef.Controls.Add(this.label112);
			this.grbRoomDef.Controls.Add(this.label113);
			this.grbRoomDef.Controls.Add(this.radioButton6);
			this.grbRoomDef.Controls.Add(this.radioButton7);
			this.grbRoomDef.Controls.Add(this.label114);
			this.grbRoomDef.Controls.Add(this.comboBox1);
			this.grbRoomDef.Location = new System.Drawing.Point(6, 498);
			this.grbRoomDef.Name = "grbRoomDef";
			this.grbRoomDef.Size = new System.Drawing.Size(346, 176);
			this.grbRoomDef.TabIndex = 5;
			this.grbRoomDef.TabStop = false;
			this.grbRoomDef.Text = "Room definition";
			// 
			// lblFront
			// 
			this.lblFront.AutoSize = true;
			this.lblFront.Location = new System.Drawing.Point(56, 14);
			this.lblFront.Name = "lblFront";
			this.lblFront.TabIndex = 0;
			this.lblFront.Text = "Front";
			// 
			// lblRear
			// 
			this.lblRear.AutoSize = true;
			this.lblRear.Location = new System.Drawing.Point(180, 14);
			this.lblRear.Name = "lblRear";
			this.lblRear.TabIndex = 1;
			this.lblRear.Text = "Rear";
			// 
			// lblFrontX
			// 
			this.lblFrontX.AutoSize = true;
			this.lblFrontX.Location = new System.Drawing.Point(56, 31);
			this.lblFrontX.Name = "lblFrontX";
			this.lblFrontX.TabIndex = 2;
			this.lblFrontX.Text = "Horiz.(X)";
			// 
			// lblFrontY
			// 
			this.lblFrontY.AutoSize = true;
			this.lblFrontY.Location = new System.Drawing.Point(118, 31);
			this.lblFrontY.Name = "lblFrontY";
			this.lblFrontY.TabIndex = 3;
			this.lblFrontY.Text = "Vert.(Y)";
			// 
			// lblRearX
			// 
			this.lblRearX.AutoSize = true;
			this.lblRearX.Location = new System.Drawing.Point(180, 31);
			this.lblRearX.Name = "lblRearX";
			this.lblRearX.TabIndex = 4;
			this.lblRearX.Text = "Horiz.(X)";
			// 
			// lblRearY
			// 
			this.lblRearY.AutoSize = true;
			this.lblRearY.Location = new System.Drawing.Point(242, 31);
			this.lblRearY.Name = "lblRearY";
			this.lblRearY.TabIndex = 5;
			this.lblRearY.Text = "Vert.(Y)";
			// 
			// lblPlane1
			// 
			this.lblPlane1.AutoSize = true;
			this.lblPlane1.Location = new System.Drawing.Point(6, 53);
			this.lblPlane1.Name = "lblPlane1";
			this.lblPlane1.TabIndex = 6;
			this.lblPlane1.Text = "Plane 1";
			// 
			// tbDistFrPl1
			// 
			this.tbDistFrPl1.Location = new System.Drawing.Point(56, 50);
			this.tbDistFrPl1.Name = "tbDistFrPl1";
			this.tbDistFrPl1.Size = new System.Drawing.Size(56, 20);
			this.tbDistFrPl1.TabIndex = 7;
			this.tbDistFrPl1.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbDistFrPl1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbHeightFrPl1
			// 
			this.tbHeightFrPl1.Location = new System.Drawing.Point(118, 50);
			this.tbHeightFrPl1.Name = "tbHeightFrPl1";
			this.tbHeightFrPl1.Size = new System.Drawing.Size(56, 20);
			this.tbHeightFrPl1.TabIndex = 8;
			this.tbHeightFrPl1.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbHeightFrPl1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbDistRrPl1
			// 
			this.tbDistRrPl1.Location = new System.Drawing.Point(180, 50);
			this.tbDistRrPl1.Name = "tbDistRrPl1";
			this.tbDistRrPl1.Size = new System.Drawing.Size(56, 20);
			this.tbDistRrPl1.TabIndex = 9;
			this.tbDistRrPl1.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbDistRrPl1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbHeightRrPl1
			// 
			this.tbHeightRrPl1.Location = new System.Drawing.Point(242, 50);
			this.tbHeightRrPl1.Name = "tbHeightRrPl1";
			this.tbHeightRrPl1.Size = new System.Drawing.Size(56, 20);
			this.tbHeightRrPl1.TabIndex = 10;
			this.tbHeightRrPl1.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbHeightRrPl1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// lblPl1
			// 
			this.lblPl1.AutoSize = true;
			this.lblPl1.Location = new System.Drawing.Point(302, 53);
			this.lblPl1.Name = "lblPl1";
			this.lblPl1.TabIndex = 11;
			this.lblPl1.Text = "(ft)";
			// 
			// lblPlane2
			// 
			this.lblPlane2.AutoSize = true;
			this.lblPlane2.Location = new System.Drawing.Point(6, 77);
			this.lblPlane2.Name = "lblPlane2";
			this.lblPlane2.TabIndex = 12;
			this.lblPlane2.Text = "Plane 2";
			// 
			// tbDistFrPl2
			// 
			this.tbDistFrPl2.Location = new System.Drawing.Point(56, 74);
			this.tbDistFrPl2.Name = "tbDistFrPl2";
			this.tbDistFrPl2.Size = new System.Drawing.Size(56, 20);
			this.tbDistFrPl2.TabIndex = 13;
			this.tbDistFrPl2.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbDistFrPl2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbHeightFrPl2
			// 
			this.tbHeightFrPl2.Location = new System.Drawing.Point(118, 74);
			this.tbHeightFrPl2.Name = "tbHeightFrPl2";
			this.tbHeightFrPl2.Size = new System.Drawing.Size(56, 20);
			this.tbHeightFrPl2.TabIndex = 14;
			this.tbHeightFrPl2.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbHeightFrPl2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbDistRrPl2
			// 
			this.tbDistRrPl2.Location = new System.Drawing.Point(180, 74);
			this.tbDistRrPl2.Name = "tbDistRrPl2";
			this.tbDistRrPl2.Size = new System.Drawing.Size(56, 20);
			this.tbDistRrPl2.TabIndex = 15;
			this.tbDistRrPl2.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbDistRrPl2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbHeightRrPl2
			// 
			this.tbHeightRrPl2.Location = new System.Drawing.Point(242, 74);
			this.tbHeightRrPl2.Name = "tbHeightRrPl2";
			this.tbHeightRrPl2.Size = new System.Drawing.Size(56, 20);
			this.tbHeightRrPl2.TabIndex = 16;
			this.tbHeightRrPl2.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbHeightRrPl2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// lblPl2
			// 
			this.lblPl2.AutoSize = true;
			this.lblPl2.Location = new System.Drawing.Point(302, 77);
			this.lblPl2.Name = "lblPl2";
			this.lblPl2.TabIndex = 17;
			this.lblPl2.Text = "(ft)";
			// 
			// lblPlane3
			// 
			this.lblPlane3.AutoSize = true;
			this.lblPlane3.Location = new System.Drawing.Point(6, 101);
			this.lblPlane3.Name = "lblPlane3";
			this.lblPlane3.TabIndex = 18;
			this.lblPlane3.Text = "Plane 3";
			// 
			// tbDistFrPl3
			// 
			this.tbDistFrPl3.Location = new System.Drawing.Point(56, 98);
			this.tbDistFrPl3.Name = "tbDistFrPl3";
			this.tbDistFrPl3.Size = new System.Drawing.Size(56, 20);
			this.tbDistFrPl3.TabIndex = 19;
			this.tbDistFrPl3.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbDistFrPl3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbHeightFrPl3
			// 
			this.tbHeightFrPl3.Location = new System.Drawing.Point(118, 98);
			this.tbHeightFrPl3.Name = "tbHeightFrPl3";
			this.tbHeightFrPl3.Size = new System.Drawing.Size(56, 20);
			this.tbHeightFrPl3.TabIndex = 20;
			this.tbHeightFrPl3.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbHeightFrPl3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbDistRrPl3
			// 
			this.tbDistRrPl3.Location = new System.Drawing.Point(180, 98);
			this.tbDistRrPl3.Name = "tbDistRrPl3";
			this.tbDistRrPl3.Size = new System.Drawing.Size(56, 20);
			this.tbDistRrPl3.TabIndex = 21;
			this.tbDistRrPl3.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbDistRrPl3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbHeightRrPl3
			// 
			this.tbHeightRrPl3.Location = new System.Drawing.Point(242, 98);
			this.tbHeightRrPl3.Name = "tbHeightRrPl3";
			this.tbHeightRrPl3.Size = new System.Drawing.Size(56, 20);
			this.tbHeightRrPl3.TabIndex = 22;
			this.tbHeightRrPl3.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbHeightRrPl3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// lblPl3
			// 
			this.lblPl3.AutoSize = true;
			this.lblPl3.Location = new System.Drawing.Point(302, 101);
			this.lblPl3.Name = "lblPl3";
			this.lblPl3.TabIndex = 23;
			this.lblPl3.Text = "(ft)";
			// 
			// lblPlane4
			// 
			this.lblPlane4.AutoSize = true;
			this.lblPlane4.Location = new System.Drawing.Point(6, 125);
			this.lblPlane4.Name = "lblPlane4";
			this.lblPlane4.TabIndex = 24;
			this.lblPlane4.Text = "Plane 4";
			// 
			// tbDistFrPl4
			// 
			this.tbDistFrPl4.Location = new System.Drawing.Point(56, 122);
			this.tbDistFrPl4.Name = "tbDistFrPl4";
			this.tbDistFrPl4.Size = new System.Drawing.Size(56, 20);
			this.tbDistFrPl4.TabIndex = 25;
			this.tbDistFrPl4.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbDistFrPl4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbHeightFrPl4
			// 
			this.tbHeightFrPl4.Location = new System.Drawing.Point(118, 122);
			this.tbHeightFrPl4.Name = "tbHeightFrPl4";
			this.tbHeightFrPl4.Size = new System.Drawing.Size(56, 20);
			this.tbHeightFrPl4.TabIndex = 26;
			this.tbHeightFrPl4.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbHeightFrPl4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbDistRrPl4
			// 
			this.tbDistRrPl4.Location = new System.Drawing.Point(180, 122);
			this.tbDistRrPl4.Name = "tbDistRrPl4";
			this.tbDistRrPl4.Size = new System.Drawing.Size(56, 20);
			this.tbDistRrPl4.TabIndex = 27;
			this.tbDistRrPl4.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbDistRrPl4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// tbHeightRrPl4
			// 
			this.tbHeightRrPl4.Location = new System.Drawing.Point(242, 122);
			this.tbHeightRrPl4.Name = "tbHeightRrPl4";
			this.tbHeightRrPl4.Size = new System.Drawing.Size(56, 20);
			this.tbHeightRrPl4.TabIndex = 28;
			this.tbHeightRrPl4.Leave += new System.EventHandler(this.tbDist_Leave);
			this.tbHeightRrPl4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDist_KeyPress);
			// 
			// lblPl4
			// 
			this.lblPl4.AutoSize = true;
			this.lblPl4.Location = new System.Drawing.Point(302, 125);
			this.lblPl4.Name = "lblPl4";
			this.lblPl4.TabIndex = 29;
			this.lblPl4.Text = "(ft)";
			// 
			// cbLockPlanes
			// 
			this.cbLockPlanes.Location = new System.Drawing.Point(6, 148);
			this.cbLockPlanes.Name = "cbLockPlanes";
			this.cbLockPlanes.Size = new System.Drawing.Size(100, 20);
			this.cbLockPlanes.TabIndex = 30;
			this.cbLockPlanes.Text = "Lock planes";
			this.cbLockPlanes.UseVisualStyleBackColor = true;
			this.cbLockPlanes.CheckedChanged += new System.EventHandler(this.cbLockPlanes_CheckedChanged);
			// 
			// label109
			// 
			this.label109.AutoSize = true;
			this.label109.Location = new System.Drawing.Point(112, 151);
			this.label109.Name = "label109";
			this.label109.TabIndex = 31;
			this.label109.Text = "label109";
			this.label109.Visible = false;
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(160, 148);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(40, 20);
			this.numericUpDown1.TabIndex = 32;
			this.numericUpDown1.Visible = false;
			// 
			// label112
			// 
			this.label112.AutoSize = true;
			this.label112.Location = new System.Drawing.Point(204, 151);
			this.label112.Name = "label112";
			this.label112.TabIndex = 33;
			this.label112.Text = "label112";
			this.label112.Visible = false;
			// 
			// label113
			// 
			this.label113.AutoSize = true;
			this.label113.Location = new System.Drawing.Point(250, 151);
			this.label113.Name = "label113";
			this.label113.TabIndex = 34;
			this.label113.Text = "label113";
			this.label113.Visible = false;
			// 
			// radioButton6
			// 
			this.radioButton6.Location = new System.Drawing.Point(296, 148);
			this.radioButton6.Name = "radioButton6";
			this.radioButton6.Size = new System.Drawing.Size(20, 20);
			this.radioButton6.TabIndex = 35;
			this.radioButton6.TabStop = true;
			this.radioButton6.Text = "";
			this.radioButton6.UseVisualStyleBackColor = true;
			this.radioButton6.Visible = false;
			// 
			// radioButton7
			// 
			this.radioButton7.Location = new System.Drawing.Point(318, 148);
			this.radioButton7.Name = "radioButton7";
			this.radioButton7.Size = new System.Drawing.Size(20, 20);
			this.radioButton7.TabIndex = 36;
			this.radioButton7.TabStop = true;
			this.radioButton7.Text = "";
			this.radioButton7.UseVisualStyleBackColor = true;
			this.radioButton7.Visible = false;
			// 
			// label114
			// 
			this.label114.AutoSize = true;
			this.label114.Location = new System.Drawing.Point(112, 162);
			this.label114.Name = "label114";
			this.label114.TabIndex = 37;
			this.label114.Text = "label114";
			this.label114.Visible = false;
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(160, 170);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(60, 21);
			this.comboBox1.TabIndex = 38;
			this.comboBox1.Visible = false;
			// 
			// grbGrType
			// 
			this.grbGrType.Controls.Add(this.rbColMap);
			this.grbGrType.Controls.Add(this.rbSPL1);
			this.grbGrType.Controls.Add(this.rbISO);
			this.grbGrType.Controls.Add(this.cbRays);
			this.grbGrType.Controls.Add(this.chbRel);
			this.grbGrType.Controls.Add(this.lblSmooth);
			this.grbGrType.Controls.Add(this.hsbSmooth);
			this.grbGrType.Controls.Add(this.lblSPLzoom);
			this.grbGrType.Controls.Add(this.hsbZoom);
			this.grbGrType.Location = new System.Drawing.Point(358, 498);
			this.grbGrType.Name = "grbGrType";
			this.grbGrType.Size = new System.Drawing.Size(230, 176);
			this.grbGrType.TabIndex = 6;
			this.grbGrType.TabStop = false;
			this.grbGrType.Text = "View";
			// 
			// rbColMap
			// 
			this.rbColMap.Location = new System.Drawing.Point(10, 20);
			this.rbColMap.Name = "rbColMap";
			this.rbColMap.Size = new System.Drawing.Size(100, 20);
			this.rbColMap.TabIndex = 0;
			this.rbColMap.TabStop = true;
			this.rbColMap.Text = "Color map";
			this.rbColMap.UseVisualStyleBackColor = true;
			this.rbColMap.CheckedChanged += new System.EventHandler(this.rbColMap_CheckedChanged);
			// 
			// rbSPL1
			// 
			this.rbSPL1.Location = new System.Drawing.Point(10, 44);
			this.rbSPL1.Name = "rbSPL1";
			this.rbSPL1.Size = new System.Drawing.Size(100, 20);
			this.rbSPL1.TabIndex = 1;
			this.rbSPL1.TabStop = true;
			this.rbSPL1.Text = "SPL";
			this.rbSPL1.UseVisualStyleBackColor = true;
			this.rbSPL1.CheckedChanged += new System.EventHandler(this.rbSPL1_CheckedChanged);
			// 
			// rbISO
			// 
			this.rbISO.Location = new System.Drawing.Point(10, 68);
			this.rbISO.Name = "rbISO";
			this.rbISO.Size = new System.Drawing.Size(100, 20);
			this.rbISO.TabIndex = 2;
			this.rbISO.TabStop = true;
			this.rbISO.Text = "Coverage";
			this.rbISO.UseVisualStyleBackColor = true;
			this.rbISO.CheckedChanged += new System.EventHandler(this.rbISO_CheckedChanged);
			// 
			// cbRays
			// 
			this.cbRays.Location = new System.Drawing.Point(124, 20);
			this.cbRays.Name = "cbRays";
			this.cbRays.Size = new System.Drawing.Size(96, 20);
			this.cbRays.TabIndex = 3;
			this.cbRays.Text = "Rays";
			this.cbRays.UseVisualStyleBackColor = true;
			this.cbRays.CheckedChanged += new System.EventHandler(this.cbRays_CheckedChanged);
			// 
			// chbRel
			// 
			this.chbRel.Location = new System.Drawing.Point(124, 44);
			this.chbRel.Name = "chbRel";
			this.chbRel.Size = new System.Drawing.Size(96, 20);
			this.chbRel.TabIndex = 4;
			this.chbRel.Text = "Relative";
			this.chbRel.UseVisualStyleBackColor = true;
			this.chbRel.CheckedChanged += new System.EventHandler(this.chbRel_CheckedChanged);
			// 
			// lblSmooth
			// 
			this.lblSmooth.AutoSize = true;
			this.lblSmooth.Location = new System.Drawing.Point(10, 104);
			this.lblSmooth.Name = "lblSmooth";
			this.lblSmooth.TabIndex = 5;
			this.lblSmooth.Text = "Smoothing";
			// 
			// hsbSmooth
			// 
			this.hsbSmooth.LargeChange = 1;
			this.hsbSmooth.Location = new System.Drawing.Point(84, 102);
			this.hsbSmooth.Maximum = 4;
			this.hsbSmooth.Name = "hsbSmooth";
			this.hsbSmooth.Size = new System.Drawing.Size(136, 17);
			this.hsbSmooth.TabIndex = 6;
			this.hsbSmooth.Value = 4;
			this.hsbSmooth.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbSmooth_Scroll);
			// 
			// lblSPLzoom
			// 
			this.lblSPLzoom.AutoSize = true;
			this.lblSPLzoom.Location = new System.Drawing.Point(10, 134);
			this.lblSPLzoom.Name = "lblSPLzoom";
			this.lblSPLzoom.TabIndex = 7;
			this.lblSPLzoom.Text = "SPL zoom";
			this.lblSPLzoom.Enabled = false;
			// 
			// hsbZoom
			// 
			this.hsbZoom.Enabled = false;
			this.hsbZoom.LargeChange = 1;
			this.hsbZoom.Location = new System.Drawing.Point(84, 132);
			this.hsbZoom.Maximum = 20;
			this.hsbZoom.Minimum = 1;
			this.hsbZoom.Name = "hsbZoom";
			this.hsbZoom.Size = new System.Drawing.Size(136, 17);
			this.hsbZoom.TabIndex = 8;
			this.hsbZoom.Value = 7;
			this.hsbZoom.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbZoom_Scroll);
			// 
			// grbFreq
			// 
			this.grbFreq.Controls.Add(this.chbFreq1);
			this.grbFreq.Controls.Add(this.rbFreq1);
			this.grbFreq.Controls.Add(this.panelFrq1);
			this.grbFreq.Controls.Add(this.cbFreq1);
			this.grbFreq.Controls.Add(this.vsbFreq1);
			this.grbFreq.Controls.Add(this.chbFreq2);
			this.grbFreq.Controls.Add(this.rbFreq2);
			this.grbFreq.Controls.Add(this.panelFrq2);
			this.grbFreq.Controls.Add(this.cbFreq2);
			this.grbFreq.Controls.Add(this.vsbFreq2);
			this.grbFreq.Controls.Add(this.chbFreq3);
			this.grbFreq.Controls.Add(this.rbFreq3);
			this.grbFreq.Controls.Add(this.panelFrq3);
			this.grbFreq.Controls.Add(this.cbFreq3);
			this.grbFreq.Controls.Add(this.vsbFreq3);
			this.grbFreq.Controls.Add(this.chbFreq4);
			this.grbFreq.Controls.Add(this.rbFreq4);
			this.grbFreq.Controls.Add(this.panelFrq4);
			this.grbFreq.Controls.Add(this.cbFreq4);
			this.grbFreq.Controls.Add(this.vsbFreq4);
			this.grbFreq.Location = new System.Drawing.Point(6, 680);
			this.grbFreq.Name = "grbFreq";
			this.grbFreq.Size = new System.Drawing.Size(346, 80);
			this.grbFreq.TabIndex = 7;
			this.grbFreq.TabStop = false;
			this.grbFreq.Text = "Frequencies";
			// 
			// chbFreq1
			// 
			this.chbFreq1.Location = new System.Drawing.Point(8, 20);
			this.chbFreq1.Name = "chbFreq1";
			this.chbFreq1.Size = new System.Drawing.Size(30, 20);
			this.chbFreq1.TabIndex = 0;
			this.chbFreq1.Text = "1";
			this.chbFreq1.UseVisualStyleBackColor = true;
			this.chbFreq1.Visible = false;
			this.chbFreq1.CheckedChanged += new System.EventHandler(this.chbFreq1_CheckedChanged);
			// 
			// rbFreq1
			// 
			this.rbFreq1.Location = new System.Drawing.Point(8, 20);
			this.rbFreq1.Name = "rbFreq1";
			this.rbFreq1.Size = new System.Drawing.Size(30, 20);
			this.rbFreq1.TabIndex = 1;
			this.rbFreq1.TabStop = true;
			this.rbFreq1.Text = "1";
			this.rbFreq1.UseVisualStyleBackColor = true;
			this.rbFreq1.CheckedChanged += new System.EventHandler(this.rbFreq1_CheckedChanged);
			// 
			// panelFrq1
			// 
			this.panelFrq1.Location = new System.Drawing.Point(40, 25);
			this.panelFrq1.Name = "panelFrq1";
			this.panelFrq1.Size = new System.Drawing.Size(20, 10);
			this.panelFrq1.TabIndex = 2;
			this.panelFrq1.Visible = false;
			// 
			// cbFreq1
			// 
			this.cbFreq1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFreq1.FormattingEnabled = true;
			this.cbFreq1.Items.AddRange(new object[] {
			"100 Hz",
			"125 Hz",
			"160 Hz",
			"200 Hz",
			"250 Hz",
			"315 Hz",
			"400 Hz",
			"500 Hz",
			"630 Hz",
			"800 Hz",
			"1 kHz",
			"1.25 kHz",
			"1.6 kHz",
			"2 kHz",
			"2.5 kHz",
			"3.15 kHz",
			"4 kHz",
			"5 kHz",
			"6.3 kHz",
			"8 kHz",
			"10 kHz"});
			this.cbFreq1.Location = new System.Drawing.Point(64, 20);
			this.cbFreq1.Name = "cbFreq1";
			this.cbFreq1.Size = new System.Drawing.Size(84, 21);
			this.cbFreq1.TabIndex = 3;
			this.cbFreq1.SelectedIndexChanged += new System.EventHandler(this.cbFreq1_SelectedIndexChanged);
			// 
			// vsbFreq1
			// 
			this.vsbFreq1.Location = new System.Drawing.Point(150, 20);
			this.vsbFreq1.Maximum = 10;
			this.vsbFreq1.Name = "vsbFreq1";
			this.vsbFreq1.Size = new System.Drawing.Size(17, 20);
			this.vsbFreq1.TabIndex = 4;
			this.vsbFreq1.Value = 5;
			this.vsbFreq1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbFreq1_Scroll);
			// 
			// chbFreq2
			// 
			this.chbFreq2.Location = new System.Drawing.Point(176, 20);
			this.chbFreq2.Name = "chbFreq2";
			this.chbFreq2.Size = new System.Drawing.Size(30, 20);
			this.chbFreq2.TabIndex = 5;
			this.chbFreq2.Text = "2";
			this.chbFreq2.UseVisualStyleBackColor = true;
			this.chbFreq2.Visible = false;
			this.chbFreq2.CheckedChanged += new System.EventHandler(this.chbFreq2_CheckedChanged);
			// 
			// rbFreq2
			// 
			this.rbFreq2.Location = new System.Drawing.Point(176, 20);
			this.rbFreq2.Name = "rbFreq2";
			this.rbFreq2.Size = new System.Drawing.Size(30, 20);
			this.rbFreq2.TabIndex = 6;
			this.rbFreq2.TabStop = true;
			this.rbFreq2.Text = "2";
			this.rbFreq2.UseVisualStyleBackColor = true;
			this.rbFreq2.CheckedChanged += new System.EventHandler(this.rbFreq2_CheckedChanged);
			// 
			// panelFrq2
			// 
			this.panelFrq2.Location = new System.Drawing.Point(208, 25);
			this.panelFrq2.Name = "panelFrq2";
			this.panelFrq2.Size = new System.Drawing.Size(20, 10);
			this.panelFrq2.TabIndex = 7;
			this.panelFrq2.Visible = false;
			// 
			// cbFreq2
			// 
			this.cbFreq2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFreq2.FormattingEnabled = true;
			this.cbFreq2.Items.AddRange(new object[] {
			"100 Hz",
			"125 Hz",
			"160 Hz",
			"200 Hz",
			"250 Hz",
			"315 Hz",
			"400 Hz",
			"500 Hz",
			"630 Hz",
			"800 Hz",
			"1 kHz",
			"1.25 kHz",
			"1.6 kHz",
			"2 kHz",
			"2.5 kHz",
			"3.15 kHz",
			"4 kHz",
			"5 kHz",
			"6.3 kHz",
			"8 kHz",
			"10 kHz"});
			this.cbFreq2.Location = new System.Drawing.Point(232, 20);
			this.cbFreq2.Name = "cbFreq2";
			this.cbFreq2.Size = new System.Drawing.Size(84, 21);
			this.cbFreq2.TabIndex = 8;
			this.cbFreq2.SelectedIndexChanged += new System.EventHandler(this.cbFreq2_SelectedIndexChanged);
			// 
			// vsbFreq2
			// 
			this.vsbFreq2.Location = new System.Drawing.Point(318, 20);
			this.vsbFreq2.Maximum = 10;
			this.vsbFreq2.Name = "vsbFreq2";
			this.vsbFreq2.Size = new System.Drawing.Size(17, 20);
			this.vsbFreq2.TabIndex = 9;
			this.vsbFreq2.Value = 5;
			this.vsbFreq2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbFreq2_Scroll);
			// 
			// chbFreq3
			// 
			this.chbFreq3.Location = new System.Drawing.Point(8, 48);
			this.chbFreq3.Name = "chbFreq3";
			this.chbFreq3.Size = new System.Drawing.Size(30, 20);
			this.chbFreq3.TabIndex = 10;
			this.chbFreq3.Text = "3";
			this.chbFreq3.UseVisualStyleBackColor = true;
			this.chbFreq3.Visible = false;
			this.chbFreq3.CheckedChanged += new System.EventHandler(this.chbFreq3_CheckedChanged);
			// 
			// rbFreq3
			// 
			this.rbFreq3.Location = new System.Drawing.Point(8, 48);
			this.rbFreq3.Name = "rbFreq3";
			this.rbFreq3.Size = new System.Drawing.Size(30, 20);
			this.rbFreq3.TabIndex = 11;
			this.rbFreq3.TabStop = true;
			this.rbFreq3.Text = "3";
			this.rbFreq3.UseVisualStyleBackColor = true;
			this.rbFreq3.CheckedChanged += new System.EventHandler(this.rbFreq3_CheckedChanged);
			// 
			// panelFrq3
			// 
			this.panelFrq3.Location = new System.Drawing.Point(40, 53);
			this.panelFrq3.Name = "panelFrq3";
			this.panelFrq3.Size = new System.Drawing.Size(20, 10);
			this.panelFrq3.TabIndex = 12;
			this.panelFrq3.Visible = false;
			// 
			// cbFreq3
			// 
			this.cbFreq3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFreq3.FormattingEnabled = true;
			this.cbFreq3.Items.AddRange(new object[] {
			"100 Hz",
			"125 Hz",
			"160 Hz",
			"200 Hz",
			"250 Hz",
			"315 Hz",
			"400 Hz",
			"500 Hz",
			"630 Hz",
			"800 Hz",
			"1 kHz",
			"1.25 kHz",
			"1.6 kHz",
			"2 kHz",
			"2.5 kHz",
			"3.15 kHz",
			"4 kHz",
			"5 kHz",
			"6.3 kHz",
			"8 kHz",
			"10 kHz"});
			this.cbFreq3.Location = new System.Drawing.Point(64, 48);
			this.cbFreq3.Name = "cbFreq3";
			this.cbFreq3.Size = new System.Drawing.Size(84, 21);
			this.cbFreq3.TabIndex = 13;
			this.cbFreq3.SelectedIndexChanged += new System.EventHandler(this.cbFreq3_SelectedIndexChanged);
			// 
			// vsbFreq3
			// 
			this.vsbFreq3.Location = new System.Drawing.Point(150, 48);
			this.vsbFreq3.Maximum = 10;
			this.vsbFreq3.Name = "vsbFreq3";
			this.vsbFreq3.Size = new System.Drawing.Size(17, 20);
			this.vsbFreq3.TabIndex = 14;
			this.vsbFreq3.Value = 5;
			this.vsbFreq3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbFreq3_Scroll);
			// 
			// chbFreq4
			// 
			this.chbFreq4.Location = new System.Drawing.Point(176, 48);
			this.chbFreq4.Name = "chbFreq4";
			this.chbFreq4.Size = new System.Drawing.Size(30, 20);
			this.chbFreq4.TabIndex = 15;
			this.chbFreq4.Text = "4";
			this.chbFreq4.UseVisualStyleBackColor = true;
			this.chbFreq4.Visible = false;
			this.chbFreq4.CheckedChanged += new System.EventHandler(this.chbFreq4_CheckedChanged);
			// 
			// rbFreq4
			// 
			this.rbFreq4.Location = new System.Drawing.Point(176, 48);
			this.rbFreq4.Name = "rbFreq4";
			this.rbFreq4.Size = new System.Drawing.Size(30, 20);
			this.rbFreq4.TabIndex = 16;
			this.rbFreq4.TabStop = true;
			this.rbFreq4.Text = "4";
			this.rbFreq4.UseVisualStyleBackColor = true;
			this.rbFreq4.CheckedChanged += new System.EventHandler(this.rbFreq4_CheckedChanged);
			// 
			// panelFrq4
			// 
			this.panelFrq4.Location = new System.Drawing.Point(208, 53);
			this.panelFrq4.Name = "panelFrq4";
			this.panelFrq4.Size = new System.Drawing.Size(20, 10);
			this.panelFrq4.TabIndex = 17;
			this.panelFrq4.Visible = false;
			// 
			// cbFreq4
			// 
			this.cbFreq4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFreq4.FormattingEnabled = true;
			this.cbFreq4.Items.AddRange(new object[] {
			"100 Hz",
			"125 Hz",
			"160 Hz",
			"200 Hz",
			"250 Hz",
			"315 Hz",
			"400 Hz",
			"500 Hz",
			"630 Hz",
			"800 Hz",
			"1 kHz",
			"1.25 kHz",
			"1.6 kHz",
			"2 kHz",
			"2.5 kHz",
			"3.15 kHz",
			"4 kHz",
			"5 kHz",
			"6.3 kHz",
			"8 kHz",
			"10 kHz"});
			this.cbFreq4.Location = new System.Drawing.Point(232, 48);
			this.cbFreq4.Name = "cbFreq4";
			this.cbFreq4.Size = new System.Drawing.Size(84, 21);
			this.cbFreq4.TabIndex = 18;
			this.cbFreq4.SelectedIndexChanged += new System.EventHandler(this.cbFreq4_SelectedIndexChanged);
			// 
			// vsbFreq4
			// 
			this.vsbFreq4.Location = new System.Drawing.Point(318, 48);
			this.vsbFreq4.Maximum = 10;
			this.vsbFreq4.Name = "vsbFreq4";
			this.vsbFreq4.Size = new System.Drawing.Size(17, 20);
			this.vsbFreq4.TabIndex = 19;
			this.vsbFreq4.Value = 5;
			this.vsbFreq4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbFreq4_Scroll);
			// 
			// grbUnits
			// 
			this.grbUnits.Controls.Add(this.rbFtLbM);
			this.grbUnits.Controls.Add(this.rbMKgM);
			this.grbUnits.Location = new System.Drawing.Point(358, 680);
			this.grbUnits.Name = "grbUnits";
			this.grbUnits.Size = new System.Drawing.Size(230, 48);
			this.grbUnits.TabIndex = 8;
			this.grbUnits.TabStop = false;
			this.grbUnits.Text = "Units";
			// 
			// rbFtLbM
			// 
			this.rbFtLbM.Location = new System.Drawing.Point(12, 18);
			this.rbFtLbM.Name = "rbFtLbM";
			this.rbFtLbM.Size = new System.Drawing.Size(60, 20);
			this.rbFtLbM.TabIndex = 0;
			this.rbFtLbM.TabStop = true;
			this.rbFtLbM.Text = "ft";
			this.rbFtLbM.UseVisualStyleBackColor = true;
			this.rbFtLbM.CheckedChanged += new System.EventHandler(this.rbFtLbM_CheckedChanged);
			// 
			// rbMKgM
			// 
			this.rbMKgM.Location = new System.Drawing.Point(80, 18);
			this.rbMKgM.Name = "rbMKgM";
			this.rbMKgM.Size = new System.Drawing.Size(60, 20);
			this.rbMKgM.TabIndex = 1;
			this.rbMKgM.TabStop = true;
			this.rbMKgM.Text = "m";
			this.rbMKgM.UseVisualStyleBackColor = true;
			// 
			// panelSep
			// 
			this.panelSep.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelSep.Location = new System.Drawing.Point(590, 62);
			this.panelSep.Name = "panelSep";
			this.panelSep.Size = new System.Drawing.Size(2, 698);
			this.panelSep.TabIndex = 9;
			// 
			// panelText
			// 
			this.panelText.Controls.Add(this.panelRoom);
			this.panelText.Controls.Add(this.GLwin);
			this.panelText.Controls.Add(this.panelLegendText);
			this.panelText.Controls.Add(this.lblRoomD);
			this.panelText.Controls.Add(this.tbXmax);
			this.panelText.Location = new System.Drawing.Point(594, 58);
			this.panelText.Name = "panelText";
			this.panelText.Size = new System.Drawing.Size(676, 316);
			this.panelText.TabIndex = 10;
			this.panelText.Paint += new System.Windows.Forms.PaintEventHandler(this.panelText_Paint);
			// 
			// panelRoom
			// 
			// Fixed 32:15 size; GLwin lies at the same place with the same size.
			this.panelRoom.Location = new System.Drawing.Point(34, 8);
			this.panelRoom.Name = "panelRoom";
			this.panelRoom.Size = new System.Drawing.Size(576, 270);
			this.panelRoom.TabIndex = 0;
			this.panelRoom.Paint += new System.Windows.Forms.PaintEventHandler(this.panelRoom_Paint);
			this.panelRoom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelRoom_MouseDown);
			this.panelRoom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelRoom_MouseUp);
			this.panelRoom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelRoom_MouseMove);
			this.panelRoom.MouseLeave += new System.EventHandler(this.panelRoom_MouseLeave);
			// 
			// GLwin
			// 
			// GLwin.Draw is wired in the constructor.
			this.GLwin.Location = new System.Drawing.Point(34, 8);
			this.GLwin.Name = "GLwin";
			this.GLwin.Size = new System.Drawing.Size(576, 270);
			this.GLwin.TabIndex = 1;
			this.GLwin.Visible = false;
			this.GLwin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GLwin_MouseDown);
			this.GLwin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GLwin_MouseUp);
			this.GLwin.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GLwin_MouseMove);
			this.GLwin.MouseLeave += new System.EventHandler(this.GLwin_MouseLeave);
			// 
			// panelLegendText
			// 
			this.panelLegendText.Controls.Add(this.panelLegend);
			this.panelLegendText.Location = new System.Drawing.Point(620, 0);
			this.panelLegendText.Name = "panelLegendText";
			this.panelLegendText.Size = new System.Drawing.Size(56, 286);
			this.panelLegendText.TabIndex = 2;
			this.panelLegendText.Visible = false;
			this.panelLegendText.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLegendText_Paint);
			// 
			// panelLegend
			// 
			this.panelLegend.Location = new System.Drawing.Point(26, 8);
			this.panelLegend.Name = "panelLegend";
			this.panelLegend.Size = new System.Drawing.Size(15, 270);
			this.panelLegend.TabIndex = 0;
			this.panelLegend.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLegend_Paint);
			// 
			// lblRoomD
			// 
			this.lblRoomD.AutoSize = true;
			this.lblRoomD.Location = new System.Drawing.Point(494, 298);
			this.lblRoomD.Name = "lblRoomD";
			this.lblRoomD.TabIndex = 3;
			this.lblRoomD.Text = "Room width:";
			// 
			// tbXmax
			// 
			this.tbXmax.Location = new System.Drawing.Point(570, 295);
			this.tbXmax.Name = "tbXmax";
			this.tbXmax.Size = new System.Drawing.Size(40, 20);
			this.tbXmax.TabIndex = 4;
			this.tbXmax.Leave += new System.EventHandler(this.tbXmax_Leave);
			this.tbXmax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbXmax_KeyPress);
			// 
			// lblRightCl
			// 
			this.lblRightCl.AutoSize = true;
			this.lblRightCl.Location = new System.Drawing.Point(628, 377);
			this.lblRightCl.Name = "lblRightCl";
			this.lblRightCl.TabIndex = 11;
			this.lblRightCl.Text = "Right-click the plot for options";
			// 
			// lblPosSPL
			// 
			this.lblPosSPL.AutoSize = true;
			this.lblPosSPL.Location = new System.Drawing.Point(900, 377);
			this.lblPosSPL.Name = "lblPosSPL";
			this.lblPosSPL.TabIndex = 12;
			this.lblPosSPL.Text = "";
			// 
			// lblSPLplot
			// 
			this.lblSPLplot.AutoSize = true;
			this.lblSPLplot.Location = new System.Drawing.Point(594, 396);
			this.lblSPLplot.Name = "lblSPLplot";
			this.lblSPLplot.TabIndex = 13;
			this.lblSPLplot.Text = "SPL / frequency response";
			// 
			// panFRtxt
			// 
			this.panFRtxt.Controls.Add(this.vsbPmax);
			this.panFRtxt.Controls.Add(this.panFR);
			this.panFRtxt.Location = new System.Drawing.Point(594, 414);
			this.panFRtxt.Name = "panFRtxt";
			this.panFRtxt.Size = new System.Drawing.Size(430, 196);
			this.panFRtxt.TabIndex = 14;
			this.panFRtxt.Paint += new System.Windows.Forms.PaintEventHandler(this.panFRtxt_Paint);
			// 
			// vsbPmax
			// 
			this.vsbPmax.Location = new System.Drawing.Point(2, 8);
			this.vsbPmax.Maximum = 10;
			this.vsbPmax.Name = "vsbPmax";
			this.vsbPmax.Size = new System.Drawing.Size(17, 24);
			this.vsbPmax.TabIndex = 0;
			this.vsbPmax.Value = 5;
			this.vsbPmax.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbPmax_Scroll);
			// 
			// panFR
			// 
			// panFR.Arrow is wired in the constructor.
			this.panFR.BackColor = System.Drawing.Color.White;
			this.panFR.ContextMenuStrip = this.contMenuFrResp;
			this.panFR.Location = new System.Drawing.Point(44, 8);
			this.panFR.Name = "panFR";
			this.panFR.Size = new System.Drawing.Size(374, 170);
			this.panFR.TabIndex = 1;
			this.panFR.Paint += new System.Windows.Forms.PaintEventHandler(this.panFR_Paint);
			this.panFR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panFR_MouseDown);
			this.panFR.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panFR_MouseMove);
			// 
			// grbSPL
			// 
			this.grbSPL.Controls.Add(this.lblF1);
			this.grbSPL.Controls.Add(this.cbFrB1);
			this.grbSPL.Controls.Add(this.lblF2);
			this.grbSPL.Controls.Add(this.cbFrB2);
			this.grbSPL.Controls.Add(this.lblF3);
			this.grbSPL.Controls.Add(this.cbFrN1);
			this.grbSPL.Controls.Add(this.lblF4);
			this.grbSPL.Controls.Add(this.cbFrN2);
			this.grbSPL.Controls.Add(this.lblSPL1);
			this.grbSPL.Controls.Add(this.lblFlatn1);
			this.grbSPL.Controls.Add(this.lblSPL2);
			this.grbSPL.Controls.Add(this.lblFlatn2);
			this.grbSPL.Controls.Add(this.chbMic1);
			this.grbSPL.Controls.Add(this.tbSPLbMic1);
			this.grbSPL.Controls.Add(this.tbFlatbMic1);
			this.grbSPL.Controls.Add(this.tbSPLnMic1);
			this.grbSPL.Controls.Add(this.tbFlatnMic1);
			this.grbSPL.Controls.Add(this.chbMic2);
			this.grbSPL.Controls.Add(this.tbSPLbMic2);
			this.grbSPL.Controls.Add(this.tbFlatbMic2);
			this.grbSPL.Controls.Add(this.tbSPLnMic2);
			this.grbSPL.Controls.Add(this.tbFlatnMic2);
			this.grbSPL.Controls.Add(this.chbMic3);
			this.grbSPL.Controls.Add(this.tbSPLbMic3);
			this.grbSPL.Controls.Add(this.tbFlatbMic3);
			this.grbSPL.Controls.Add(this.tbSPLnMic3);
			this.grbSPL.Controls.Add(this.tbFlatnMic3);
			this.grbSPL.Controls.Add(this.chbMic4);
			this.grbSPL.Controls.Add(this.tbSPLbMic4);
			this.grbSPL.Controls.Add(this.tbFlatbMic4);
			this.grbSPL.Controls.Add(this.tbSPLnMic4);
			this.grbSPL.Controls.Add(this.tbFlatnMic4);
			this.grbSPL.Controls.Add(this.chbMic5);
			this.grbSPL.Controls.Add(this.tbSPLbMic5);
			this.grbSPL.Controls.Add(this.tbFlatbMic5);
			this.grbSPL.Controls.Add(this.tbSPLnMic5);
			this.grbSPL.Controls.Add(this.tbFlatnMic5);
			this.grbSPL.Controls.Add(this.chbMic6);
			this.grbSPL.Controls.Add(this.tbSPLbMic6);
			this.grbSPL.Controls.Add(this.tbFlatbMic6);
			this.grbSPL.Controls.Add(this.tbSPLnMic6);
			this.grbSPL.Controls.Add(this.tbFlatnMic6);
			this.grbSPL.Location = new System.Drawing.Point(1026, 396);
			this.grbSPL.Name = "grbSPL";
			this.grbSPL.Size = new System.Drawing.Size(244, 214);
			this.grbSPL.TabIndex = 15;
			this.grbSPL.TabStop = false;
			this.grbSPL.Text = "Measurement points";
			// 
			// lblF1
			// 
			this.lblF1.AutoSize = true;
			this.lblF1.Location = new System.Drawing.Point(6, 19);
			this.lblF1.Name = "lblF1";
			this.lblF1.TabIndex = 0;
			this.lblF1.Text = "Band 1";
			// 
			// cbFrB1
			// 
			this.cbFrB1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFrB1.FormattingEnabled = true;
			this.cbFrB1.Items.AddRange(new object[] {
			"100 Hz",
			"125 Hz",
			"160 Hz",
			"200 Hz",
			"250 Hz",
			"315 Hz",
			"400 Hz",
			"500 Hz",
			"630 Hz",
			"800 Hz",
			"1 kHz",
			"1.25 kHz",
			"1.6 kHz",
			"2 kHz",
			"2.5 kHz",
			"3.15 kHz",
			"4 kHz",
			"5 kHz",
			"6.3 kHz",
			"8 kHz",
			"10 kHz"});
			this.cbFrB1.Location = new System.Drawing.Point(50, 16);
			this.cbFrB1.Name = "cbFrB1";
			this.cbFrB1.Size = new System.Drawing.Size(76, 21);
			this.cbFrB1.TabIndex = 1;
			this.cbFrB1.SelectedIndexChanged += new System.EventHandler(this.cbFrB1_SelectedIndexChanged);
			// 
			// lblF2
			// 
			this.lblF2.AutoSize = true;
			this.lblF2.Location = new System.Drawing.Point(130, 19);
			this.lblF2.Name = "lblF2";
			this.lblF2.TabIndex = 2;
			this.lblF2.Text = "to";
			// 
			// cbFrB2
			// 
			this.cbFrB2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFrB2.FormattingEnabled = true;
			this.cbFrB2.Items.AddRange(new object[] {
			"100 Hz",
			"125 Hz",
			"160 Hz",
			"200 Hz",
			"250 Hz",
			"315 Hz",
			"400 Hz",
			"500 Hz",
			"630 Hz",
			"800 Hz",
			"1 kHz",
			"1.25 kHz",
			"1.6 kHz",
			"2 kHz",
			"2.5 kHz",
			"3.15 kHz",
			"4 kHz",
			"5 kHz",
			"6.3 kHz",
			"8 kHz",
			"10 kHz"});
			this.cbFrB2.Location = new System.Drawing.Point(148, 16);
			this.cbFrB2.Name = "cbFrB2";
			this.cbFrB2.Size = new System.Drawing.Size(76, 21);
			this.cbFrB2.TabIndex = 3;
			this.cbFrB2.SelectedIndexChanged += new System.EventHandler(this.cbFrB2_SelectedIndexChanged);
			// 
			// lblF3
			// 
			this.lblF3.AutoSize = true;
			this.lblF3.Location = new System.Drawing.Point(6, 45);
			this.lblF3.Name = "lblF3";
			this.lblF3.TabIndex = 4;
			this.lblF3.Text = "Band 2";
			// 
			// cbFrN1
			// 
			this.cbFrN1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFrN1.FormattingEnabled = true;
			this.cbFrN1.Items.AddRange(new object[] {
			"100 Hz",
			"125 Hz",
			"160 Hz",
			"200 Hz",
			"250 Hz",
			"315 Hz",
			"400 Hz",
			"500 Hz",
			"630 Hz",
			"800 Hz",
			"1 kHz",
			"1.25 kHz",
			"1.6 kHz",
			"2 kHz",
			"2.5 kHz",
			"3.15 kHz",
			"4 kHz",
			"5 kHz",
			"6.3 kHz",
			"8 kHz",
			"10 kHz"});
			this.cbFrN1.Location = new System.Drawing.Point(50, 42);
			this.cbFrN1.Name = "cbFrN1";
			this.cbFrN1.Size = new System.Drawing.Size(76, 21);
			this.cbFrN1.TabIndex = 5;
			this.cbFrN1.SelectedIndexChanged += new System.EventHandler(this.cbFrN1_SelectedIndexChanged);
			// 
			// lblF4
			// 
			this.lblF4.AutoSize = true;
			this.lblF4.Location = new System.Drawing.Point(130, 45);
			this.lblF4.Name = "lblF4";
			this.lblF4.TabIndex = 6;
			this.lblF4.Text = "to";
			// 
			// cbFrN2
			// 
			this.cbFrN2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFrN2.FormattingEnabled = true;
			this.cbFrN2.Items.AddRange(new object[] {
			"100 Hz",
			"125 Hz",
			"160 Hz",
			"200 Hz",
			"250 Hz",
			"315 Hz",
			"400 Hz",
			"500 Hz",
			"630 Hz",
			"800 Hz",
			"1 kHz",
			"1.25 kHz",
			"1.6 kHz",
			"2 kHz",
			"2.5 kHz",
			"3.15 kHz",
			"4 kHz",
			"5 kHz",
			"6.3 kHz",
			"8 kHz",
			"10 kHz"});
			this.cbFrN2.Location = new System.Drawing.Point(148, 42);
			this.cbFrN2.Name = "cbFrN2";
			this.cbFrN2.Size = new System.Drawing.Size(76, 21);
			this.cbFrN2.TabIndex = 7;
			this.cbFrN2.SelectedIndexChanged += new System.EventHandler(this.cbFrN2_SelectedIndexChanged);
			// 
			// lblSPL1
			// 
			this.lblSPL1.AutoSize = true;
			this.lblSPL1.Location = new System.Drawing.Point(58, 68);
			this.lblSPL1.Name = "lblSPL1";
			this.lblSPL1.TabIndex = 8;
			this.lblSPL1.Text = "SPL 1";
			// 
			// lblFlatn1
			// 
			this.lblFlatn1.AutoSize = true;
			this.lblFlatn1.Location = new System.Drawing.Point(93, 68);
			this.lblFlatn1.Name = "lblFlatn1";
			this.lblFlatn1.TabIndex = 9;
			this.lblFlatn1.Text = "Flat. 1";
			// 
			// lblSPL2
			// 
			this.lblSPL2.AutoSize = true;
			this.lblSPL2.Location = new System.Drawing.Point(149, 68);
			this.lblSPL2.Name = "lblSPL2";
			this.lblSPL2.TabIndex = 10;
			this.lblSPL2.Text = "SPL 2";
			// 
			// lblFlatn2
			// 
			this.lblFlatn2.AutoSize = true;
			this.lblFlatn2.Location = new System.Drawing.Point(184, 68);
			this.lblFlatn2.Name = "lblFlatn2";
			this.lblFlatn2.TabIndex = 11;
			this.lblFlatn2.Text = "Flat. 2";
			// 
			// chbMic1
			// 
			this.chbMic1.Location = new System.Drawing.Point(6, 86);
			this.chbMic1.Name = "chbMic1";
			this.chbMic1.Size = new System.Drawing.Size(52, 20);
			this.chbMic1.TabIndex = 12;
			this.chbMic1.Text = "Mic 1";
			this.chbMic1.UseVisualStyleBackColor = true;
			this.chbMic1.CheckedChanged += new System.EventHandler(this.chbMic_CheckedChanged);
			// 
			// tbSPLbMic1
			// 
			this.tbSPLbMic1.Location = new System.Drawing.Point(58, 86);
			this.tbSPLbMic1.Name = "tbSPLbMic1";
			this.tbSPLbMic1.Size = new System.Drawing.Size(35, 20);
			this.tbSPLbMic1.TabIndex = 13;
			this.tbSPLbMic1.ReadOnly = true;
			// 
			// tbFlatbMic1
			// 
			this.tbFlatbMic1.Location = new System.Drawing.Point(93, 86);
			this.tbFlatbMic1.Name = "tbFlatbMic1";
			this.tbFlatbMic1.Size = new System.Drawing.Size(56, 20);
			this.tbFlatbMic1.TabIndex = 14;
			this.tbFlatbMic1.ReadOnly = true;
			// 
			// tbSPLnMic1
			// 
			this.tbSPLnMic1.Location = new System.Drawing.Point(149, 86);
			this.tbSPLnMic1.Name = "tbSPLnMic1";
			this.tbSPLnMic1.Size = new System.Drawing.Size(35, 20);
			this.tbSPLnMic1.TabIndex = 15;
			this.tbSPLnMic1.ReadOnly = true;
			// 
			// tbFlatnMic1
			// 
			this.tbFlatnMic1.Location = new System.Drawing.Point(184, 86);
			this.tbFlatnMic1.Name = "tbFlatnMic1";
			this.tbFlatnMic1.Size = new System.Drawing.Size(56, 20);
			this.tbFlatnMic1.TabIndex = 16;
			this.tbFlatnMic1.ReadOnly = true;
			// 
			// chbMic2
			// 
			this.chbMic2.Location = new System.Drawing.Point(6, 107);
			this.chbMic2.Name = "chbMic2";
			this.chbMic2.Size = new System.Drawing.Size(52, 20);
			this.chbMic2.TabIndex = 17;
			this.chbMic2.Text = "Mic 2";
			this.chbMic2.UseVisualStyleBackColor = true;
			this.chbMic2.CheckedChanged += new System.EventHandler(this.chbMic_CheckedChanged);
			// 
			// tbSPLbMic2
			// 
			this.tbSPLbMic2.Location = new System.Drawing.Point(58, 107);
			this.tbSPLbMic2.Name = "tbSPLbMic2";
			this.tbSPLbMic2.Size = new System.Drawing.Size(35, 20);
			this.tbSPLbMic2.TabIndex = 18;
			this.tbSPLbMic2.ReadOnly = true;
			// 
			// tbFlatbMic2
			// 
			this.tbFlatbMic2.Location = new System.Drawing.Point(93, 107);
			this.tbFlatbMic2.Name = "tbFlatbMic2";
			this.tbFlatbMic2.Size = new System.Drawing.Size(56, 20);
			this.tbFlatbMic2.TabIndex = 19;
			this.tbFlatbMic2.ReadOnly = true;
			// 
			// tbSPLnMic2
			// 
			this.tbSPLnMic2.Location = new System.Drawing.Point(149, 107);
			this.tbSPLnMic2.Name = "tbSPLnMic2";
			this.tbSPLnMic2.Size = new System.Drawing.Size(35, 20);
			this.tbSPLnMic2.TabIndex = 20;
			this.tbSPLnMic2.ReadOnly = true;
			// 
			// tbFlatnMic2
			// 
			this.tbFlatnMic2.Location = new System.Drawing.Point(184, 107);
			this.tbFlatnMic2.Name = "tbFlatnMic2";
			this.tbFlatnMic2.Size = new System.Drawing.Size(56, 20);
			this.tbFlatnMic2.TabIndex = 21;
			this.tbFlatnMic2.ReadOnly = true;
			// 
			// chbMic3
			// 
			this.chbMic3.Location = new System.Drawing.Point(6, 128);
			this.chbMic3.Name = "chbMic3";
			this.chbMic3.Size = new System.Drawing.Size(52, 20);
			this.chbMic3.TabIndex = 22;
			this.chbMic3.Text = "Mic 3";
			this.chbMic3.UseVisualStyleBackColor = true;
			this.chbMic3.CheckedChanged += new System.EventHandler(this.chbMic_CheckedChanged);
			// 
			// tbSPLbMic3
			// 
			this.tbSPLbMic3.Location = new System.Drawing.Point(58, 128);
			this.tbSPLbMic3.Name = "tbSPLbMic3";
			this.tbSPLbMic3.Size = new System.Drawing.Size(35, 20);
			this.tbSPLbMic3.TabIndex = 23;
			this.tbSPLbMic3.ReadOnly = true;
			// 
			// tbFlatbMic3
			// 
			this.tbFlatbMic3.Location = new System.Drawing.Point(93, 128);
			this.tbFlatbMic3.Name = "tbFlatbMic3";
			this.tbFlatbMic3.Size = new System.Drawing.Size(56, 20);
			this.tbFlatbMic3.TabIndex = 24;
			this.tbFlatbMic3.ReadOnly = true;
			// 
			// tbSPLnMic3
			// 
			this.tbSPLnMic3.Location = new System.Drawing.Point(149, 128);
			this.tbSPLnMic3.Name = "tbSPLnMic3";
			this.tbSPLnMic3.Size = new System.Drawing.Size(35, 20);
			this.tbSPLnMic3.TabIndex = 25;
			this.tbSPLnMic3.ReadOnly = true;
			// 
			// tbFlatnMic3
			// 
			this.tbFlatnMic3.Location = new System.Drawing.Point(184, 128);
			this.tbFlatnMic3.Name = "tbFlatnMic3";
			this.tbFlatnMic3.Size = new System.Drawing.Size(56, 20);
			this.tbFlatnMic3.TabIndex = 26;
			this.tbFlatnMic3.ReadOnly = true;
			// 
			// chbMic4
			// 
			this.chbMic4.Location = new System.Drawing.Point(6, 149);
			this.chbMic4.Name = "chbMic4";
			this.chbMic4.Size = new System.Drawing.Size(52, 20);
			this.chbMic4.TabIndex = 27;
			this.chbMic4.Text = "Mic 4";
			this.chbMic4.UseVisualStyleBackColor = true;
			this.chbMic4.CheckedChanged += new System.EventHandler(this.chbMic_CheckedChanged);
			// 
			// tbSPLbMic4
			// 
			this.tbSPLbMic4.Location = new System.Drawing.Point(58, 149);
			this.tbSPLbMic4.Name = "tbSPLbMic4";
			this.tbSPLbMic4.Size = new System.Drawing.Size(35, 20);
			this.tbSPLbMic4.TabIndex = 28;
			this.tbSPLbMic4.ReadOnly = true;
			// 
			// tbFlatbMic4
			// 
			this.tbFlatbMic4.Location = new System.Drawing.Point(93, 149);
			this.tbFlatbMic4.Name = "tbFlatbMic4";
			this.tbFlatbMic4.Size = new System.Drawing.Size(56, 20);
			this.tbFlatbMic4.TabIndex = 29;
			this.tbFlatbMic4.ReadOnly = true;
			// 
			// tbSPLnMic4
			// 
			this.tbSPLnMic4.Location = new System.Drawing.Point(149, 149);
			this.tbSPLnMic4.Name = "tbSPLnMic4";
			this.tbSPLnMic4.Size = new System.Drawing.Size(35, 20);
			this.tbSPLnMic4.TabIndex = 30;
			this.tbSPLnMic4.ReadOnly = true;
			// 
			// tbFlatnMic4
			// 
			this.tbFlatnMic4.Location = new System.Drawing.Point(184, 149);
			this.tbFlatnMic4.Name = "tbFlatnMic4";
			this.tbFlatnMic4.Size = new System.Drawing.Size(56, 20);
			this.tbFlatnMic4.TabIndex = 31;
			this.tbFlatnMic4.ReadOnly = true;
			// 
			// chbMic5
			// 
			this.chbMic5.Location = new System.Drawing.Point(6, 170);
			this.chbMic5.Name = "chbMic5";
			this.chbMic5.Size = new System.Drawing.Size(52, 20);
			this.chbMic5.TabIndex = 32;
			this.chbMic5.Text = "Mic 5";
			this.chbMic5.UseVisualStyleBackColor = true;
			this.chbMic5.CheckedChanged += new System.EventHandler(this.chbMic_CheckedChanged);
			// 
			// tbSPLbMic5
			// 
			this.tbSPLbMic5.Location = new System.Drawing.Point(58, 170);
			this.tbSPLbMic5.Name = "tbSPLbMic5";
			this.tbSPLbMic5.Size = new System.Drawing.Size(35, 20);
			this.tbSPLbMic5.TabIndex = 33;
			this.tbSPLbMic5.ReadOnly = true;
			// 
			// tbFlatbMic5
			// 
			this.tbFlatbMic5.Location = new System.Drawing.Point(93, 170);
			this.tbFlatbMic5.Name = "tbFlatbMic5";
			this.tbFlatbMic5.Size = new System.Drawing.Size(56, 20);
			this.tbFlatbMic5.TabIndex = 34;
			this.tbFlatbMic5.ReadOnly = true;
			// 
			// tbSPLnMic5
			// 
			this.tbSPLnMic5.Location = new System.Drawing.Point(149, 170);
			this.tbSPLnMic5.Name = "tbSPLnMic5";
			this.tbSPLnMic5.Size = new System.Drawing.Size(35, 20);
			this.tbSPLnMic5.TabIndex = 35;
			this.tbSPLnMic5.ReadOnly = true;
			// 
			// tbFlatnMic5
			// 
			this.tbFlatnMic5.Location = new System.Drawing.Point(184, 170);
			this.tbFlatnMic5.Name = "tbFlatnMic5";
			this.tbFlatnMic5.Size = new System.Drawing.Size(56, 20);
			this.tbFlatnMic5.TabIndex = 36;
			this.tbFlatnMic5.ReadOnly = true;
			// 
			// chbMic6
			// 
			this.chbMic6.Location = new System.Drawing.Point(6, 191);
			this.chbMic6.Name = "chbMic6";
			this.chbMic6.Size = new System.Drawing.Size(52, 20);
			this.chbMic6.TabIndex = 37;
			this.chbMic6.Text = "Mic 6";
			this.chbMic6.UseVisualStyleBackColor = true;
			this.chbMic6.CheckedChanged += new System.EventHandler(this.chbMic_CheckedChanged);
			// 
			// tbSPLbMic6
			// 
			this.tbSPLbMic6.Location = new System.Drawing.Point(58, 191);
			this.tbSPLbMic6.Name = "tbSPLbMic6";
			this.tbSPLbMic6.Size = new System.Drawing.Size(35, 20);
			this.tbSPLbMic6.TabIndex = 38;
			this.tbSPLbMic6.ReadOnly = true;
			// 
			// tbFlatbMic6
			// 
			this.tbFlatbMic6.Location = new System.Drawing.Point(93, 191);
			this.tbFlatbMic6.Name = "tbFlatbMic6";
			this.tbFlatbMic6.Size = new System.Drawing.Size(56, 20);
			this.tbFlatbMic6.TabIndex = 39;
			this.tbFlatbMic6.ReadOnly = true;
			// 
			// tbSPLnMic6
			// 
			this.tbSPLnMic6.Location = new System.Drawing.Point(149, 191);
			this.tbSPLnMic6.Name = "tbSPLnMic6";
			this.tbSPLnMic6.Size = new System.Drawing.Size(35, 20);
			this.tbSPLnMic6.TabIndex = 40;
			this.tbSPLnMic6.ReadOnly = true;
			// 
			// tbFlatnMic6
			// 
			this.tbFlatnMic6.Location = new System.Drawing.Point(184, 191);
			this.tbFlatnMic6.Name = "tbFlatnMic6";
			this.tbFlatnMic6.Size = new System.Drawing.Size(56, 20);
			this.tbFlatnMic6.TabIndex = 41;
			this.tbFlatnMic6.ReadOnly = true;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::GARVITIA.Properties.Resources.DRADETIA_logo;
			this.pictureBox2.Location = new System.Drawing.Point(594, 620);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(120, 48);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 16;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = global::GARVITIA.Properties.Resources.CBT_Series_Logo_Full_090519;
			this.pictureBox3.Location = new System.Drawing.Point(720, 620);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(200, 48);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox3.TabIndex = 17;
			this.pictureBox3.TabStop = false;
			// 
			// lblRev
			// 
			this.lblRev.AutoSize = true;
			this.lblRev.Location = new System.Drawing.Point(926, 638);
			this.lblRev.Name = "lblRev";
			this.lblRev.TabIndex = 18;
			this.lblRev.Text = "Rev 1.1.0.0";
			// 
			// lblProgress
			// 
			this.lblProgress.AutoSize = true;
			this.lblProgress.Location = new System.Drawing.Point(1030, 620);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.TabIndex = 19;
			this.lblProgress.Text = "Progress";
			// 
			// pbProgress
			// 
			this.pbProgress.Location = new System.Drawing.Point(1030, 638);
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new System.Drawing.Size(240, 16);
			this.pbProgress.TabIndex = 20;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(600, 700);
			this.label4.Name = "label4";
			this.label4.TabIndex = 21;
			this.label4.Text = "label4";
			this.label4.Visible = false;
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Location = new System.Drawing.Point(650, 700);
			this.label45.Name = "label45";
			this.label45.TabIndex = 22;
			this.label45.Text = "label45";
			this.label45.Visible = false;
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(700, 700);
			this.label46.Name = "label46";
			this.label46.TabIndex = 23;
			this.label46.Text = "label46";
			this.label46.Visible = false;
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(750, 700);
			this.label47.Name = "label47";
			this.label47.TabIndex = 24;
			this.label47.Text = "label47";
			this.label47.Visible = false;
			// 
			// lblPos
			// 
			this.lblPos.AutoSize = true;
			this.lblPos.Location = new System.Drawing.Point(800, 700);
			this.lblPos.Name = "lblPos";
			this.lblPos.TabIndex = 25;
			this.lblPos.Text = "lblPos";
			this.lblPos.Visible = false;
			// 
			// lblTestOnly
			// 
			this.lblTestOnly.AutoSize = true;
			this.lblTestOnly.Location = new System.Drawing.Point(850, 700);
			this.lblTestOnly.Name = "lblTestOnly";
			this.lblTestOnly.TabIndex = 26;
			this.lblTestOnly.Text = "lblTestOnly";
			this.lblTestOnly.Visible = false;
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Location = new System.Drawing.Point(930, 700);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(17, 20);
			this.vScrollBar1.TabIndex = 27;
			this.vScrollBar1.Visible = false;
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(960, 700);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(20, 20);
			this.radioButton1.TabIndex = 28;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.Visible = false;
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(990, 700);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(20, 20);
			this.radioButton2.TabIndex = 29;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.Visible = false;
			// 
			// doubleBufferPanel1
			// 
			this.doubleBufferPanel1.Location = new System.Drawing.Point(1020, 700);
			this.doubleBufferPanel1.Name = "doubleBufferPanel1";
			this.doubleBufferPanel1.Size = new System.Drawing.Size(20, 20);
			this.doubleBufferPanel1.TabIndex = 30;
			this.doubleBufferPanel1.Visible = false;
			// 
			// doubleBufferPanel2
			// 
			this.doubleBufferPanel2.Location = new System.Drawing.Point(1050, 700);
			this.doubleBufferPanel2.Name = "doubleBufferPanel2";
			this.doubleBufferPanel2.Size = new System.Drawing.Size(20, 20);
			this.doubleBufferPanel2.TabIndex = 31;
			this.doubleBufferPanel2.Visible = false;
			// 
			// CBT
			// 
			// Check states, selections and texts are set by ProjectInit from Form1_Load.
			// The form sees keys first (Esc and the options sequence); CBT_KeyDown is left unwired,
			// so that panFR.Arrow gets the arrow keys.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1272, 766);
			this.Controls.Add(this.lblProject);
			this.Controls.Add(this.tbProject);
			this.Controls.Add(this.grbSpSel);
			this.Controls.Add(this.grbRoomDef);
			this.Controls.Add(this.grbGrType);
			this.Controls.Add(this.grbFreq);
			this.Controls.Add(this.grbUnits);
			this.Controls.Add(this.panelSep);
			this.Controls.Add(this.panelText);
			this.Controls.Add(this.lblRightCl);
			this.Controls.Add(this.lblPosSPL);
			this.Controls.Add(this.lblSPLplot);
			this.Controls.Add(this.panFRtxt);
			this.Controls.Add(this.grbSPL);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.lblRev);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.pbProgress);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label45);
			this.Controls.Add(this.label46);
			this.Controls.Add(this.label47);
			this.Controls.Add(this.lblPos);
			this.Controls.Add(this.lblTestOnly);
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.doubleBufferPanel1);
			this.Controls.Add(this.doubleBufferPanel2);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "CBT";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DRADETIA CBT Calculator";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabCntrMain_KeyDown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.contMenuFR1.ResumeLayout(false);
			this.contMenuPlanes.ResumeLayout(false);
			this.contMenuFrResp.ResumeLayout(false);
			this.grbSpSel.ResumeLayout(false);
			this.grbSpSel.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.grbRoomDef.ResumeLayout(false);
			this.grbRoomDef.PerformLayout();
			this.grbGrType.ResumeLayout(false);
			this.grbGrType.PerformLayout();
			this.grbFreq.ResumeLayout(false);
			this.grbFreq.PerformLayout();
			this.grbUnits.ResumeLayout(false);
			this.grbUnits.PerformLayout();
			this.panelText.ResumeLayout(false);
			this.panelText.PerformLayout();
			this.panelLegendText.ResumeLayout(false);
			this.panelLegendText.PerformLayout();
			this.panFRtxt.ResumeLayout(false);
			this.panFRtxt.PerformLayout();
			this.grbSPL.ResumeLayout(false);
			this.grbSPL.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
