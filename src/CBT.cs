/*
 * Holds the state of a Windows Forms window: references to its many controls, speaker and plane
 * coordinates, multi-dimensional arrays of sound pressure level values, grid and colour settings,
 * and restart flags for three background workers. Native calculation routines are reached through
 * delegate fields whose types mirror C exports, next to kernel32 imports that load a library, look
 * up an export's address and free the library again. Such an address is a raw pointer that must be
 * wrapped in the matching delegate type before it can be called. As instance fields of a partial
 * class, these values are visible to every part of the class. Dispose releases the component
 * container and then hands over to the base form.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Resources;

namespace GARVITIA
{
  public partial class CBT : System.Windows.Forms.Form
  {
    /// <summary>
    /// A pair of float constants whose ratio is 200 (20000 / 100); as const values they cannot
    /// change at run time.
    /// </summary>
    private const float Fmax = 20000.0f;
    private const float Fmin = 100.0f;
    /// <summary>
    /// Container for components that need disposal; Dispose frees it only while disposing is true
    /// and it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #region WinDesign
    /// <summary>
    /// Fields in this region hold the form's controls, menus, dialogs and workers; each is a
    /// reference field without an initializer, so it stays null until assigned.
    /// </summary>
    private MenuStrip menuStrip1;
    private ToolStripSeparator toolStripSeparator;
    private ToolStripMenuItem fileToolStripMenuItem;
    private ToolStripMenuItem openToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator12;
    private ToolStripMenuItem saveToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator13;
    private ToolStripMenuItem exitToolStripMenuItem;
    private ToolStripMenuItem toolsToolStripMenuItem;
    private ToolStripMenuItem optionsToolStripMenuItem;
    private ToolStripMenuItem helpToolStripMenuItem;
    private ToolStripMenuItem contentsToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator17;
    private ToolStripMenuItem aboutToolStripMenuItem;
    private OpenFileDialog openFileDialog1;
    private SaveFileDialog saveFileDialog1;
    private DoubleBufferPanel doubleBufferPanel1;
    private DoubleBufferPanel doubleBufferPanel2;
    private Label label45;
    private Label label46;
    private VScrollBar vScrollBar1;
    private Label label47;
    private TextBox tbProject;
    private Label lblProject;
    private DoubleBufferPanel panelText;
    private DoubleBufferPanel panelRoom;
    private DoubleBufferPanel panelLegend;
    private HScrollBar hsbSmooth;
    private Label lblSmooth;
    private Panel panelFrq4;
    private Panel panelFrq3;
    private Panel panelFrq2;
    private Panel panelFrq1;
    private CheckBox chbFreq4;
    private CheckBox chbFreq2;
    private CheckBox chbFreq3;
    private CheckBox chbFreq1;
    private ComboBox cbFreq4;
    private ComboBox cbFreq2;
    private ComboBox cbFreq3;
    private ComboBox cbFreq1;
    private CheckBox cbRays;
    private GroupBox grbGrType;
    private RadioButton rbColMap;
    private RadioButton rbSPL1;
    private RadioButton rbISO;
    private CheckBox chbRel;
    private Label lblPlane4;
    private TextBox tbHeightRrPl4;
    private TextBox tbHeightFrPl4;
    private TextBox tbDistRrPl4;
    private TextBox tbDistFrPl4;
    private Label lblPlane3;
    private TextBox tbHeightRrPl3;
    private TextBox tbHeightFrPl3;
    private TextBox tbDistRrPl3;
    private TextBox tbDistFrPl3;
    private Label lblPlane2;
    private TextBox tbHeightRrPl2;
    private TextBox tbHeightFrPl2;
    private TextBox tbDistRrPl2;
    private TextBox tbDistFrPl2;
    private Label lblPlane1;
    private TextBox tbHeightRrPl1;
    private TextBox tbHeightFrPl1;
    private TextBox tbDistRrPl1;
    private TextBox tbDistFrPl1;
    private TextBox tbSp1Y_1;
    private TextBox tbSp1X;
    /// <summary>
    /// A BackgroundWorker raises DoWork on a thread-pool thread, so handlers for it must not touch
    /// controls directly; RunWorkerAsync throws InvalidOperationException while IsBusy is still
    /// true.
    /// </summary>
    private BackgroundWorker bgWorker;
    private Label lblProgress;
    private GL GLwin;
    private HScrollBar hsbZoom;
    private Label lblSPLzoom;
    private DoubleBufferPanel panFRtxt;
    private DoubleBufferPanel panFR;
    private DoubleBufferPanel panelLegendText;
    private ComboBox cbBox2_4;
    private ComboBox cbBox2_3;
    private ComboBox cbBox2_2;
    private ComboBox cbBox2_1;
    private ComboBox cbBox1_4;
    private ComboBox cbBox1_3;
    private ComboBox cbBox1_2;
    private ComboBox cbBox1_1;
    private Button btnBoxEQ2;
    private Button btnBoxEQ1;
    private VScrollBar vsbDel2;
    private VScrollBar vsbDel1;
    private VScrollBar vsbBoxAtt2;
    private TextBox tbDel2;
    private TextBox tbDel1;
    private TextBox tbAtt2;
    private VScrollBar vsbSA1d2_4;
    private VScrollBar vsbSA1d2_3;
    private VScrollBar vsbSA1d2_2;
    private VScrollBar vsbSA1d2_1;
    private VScrollBar vsbSA1d1_4;
    private VScrollBar vsbSA1d1_3;
    private VScrollBar vsbSA1d1_2;
    private TextBox tbSA2_4;
    private TextBox tbSA2_3;
    private TextBox tbSA2_2;
    private TextBox tbSA2_1;
    private TextBox tbSA1_4;
    private TextBox tbSA1_3;
    private TextBox tbSA1_2;
    private Label lblBoxAngle;
    private VScrollBar vsbAtt1;
    private TextBox tbAtt1;
    private VScrollBar vsbSA1d1_1;
    private TextBox tbSA1_1;
    private VScrollBar vsbFreq2;
    private VScrollBar vsbFreq1;
    private VScrollBar vsbFreq4;
    private VScrollBar vsbFreq3;
    private ProgressBar pbProgress;
    private ToolStrip toolStrip1;
    private ToolStripButton openToolStripButton;
    private ToolStripButton saveToolStripButton;
    private ToolStripButton printToolStripButton;
    private ToolStripSeparator toolStripSeparator14;
    private ToolStripButton helpToolStripButton;
    private ToolStripSeparator toolStripSeparator15;
    private ContextMenuStrip contMenuFR1;
    private ToolStripMenuItem showFRToolStripMenuItem;
    private ToolStripMenuItem hideFRToolStripMenuItem;
    private BackgroundWorker bgWorkerIso;
    private ToolStripMenuItem hideAllFRToolStripMenuItem;
    private BackgroundWorker bgWorkerSPL;
    private Label lblSpLoc;
    private Label lblFrontY;
    private Label lblFrontX;
    private Label lblRearY;
    private Label lblRearX;
    private Label lblRear;
    private Label lblFront;
    private Label lblSp;
    private Label lblPl4;
    private Label lblPl3;
    private Label lblPl2;
    private Label lblPl1;
    private GroupBox grbRoomDef;
    private Label label109;
    private NumericUpDown numericUpDown1;
    private Label label112;
    private Label label113;
    private RadioButton radioButton6;
    private RadioButton radioButton7;
    private Label label114;
    private ComboBox comboBox1;
    private GroupBox grbFreq;
    private ContextMenuStrip contMenuPlanes;
    private ToolStripMenuItem addPlaneToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem deletePlaneToolStripMenuItem;
    private CheckBox cbLockPlanes;
    private CheckBox cbLockSp;
    private GroupBox grbUnits;
    private RadioButton rbMKgM;
    private RadioButton rbFtLbM;
    private RadioButton radioButton1;
    private RadioButton radioButton2;
    private Label lblRev;
    private ToolStripMenuItem addPlaneToolStripMenuItem1;
    private RadioButton rbFreq3;
    private RadioButton rbFreq2;
    private RadioButton rbFreq1;
    private RadioButton rbFreq4;
    private Label lblPos;
    private ToolStripSeparator toolStripSeparator16;
    private ToolStripMenuItem copyToClipboardToolStripMenuItem;
    private TextBox tbSp2Y_1;
    private TextBox tbSp2X;
    private Label lblVer;
    private Label lblHor;
    private ContextMenuStrip contMenuFrResp;
    private ToolStripMenuItem copyToToolStripMenuItem;
    private ToolStripMenuItem printToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator18;
    private Panel panel1;
    private RadioButton rbSp1_4;
    private RadioButton rbSp1_3;
    private RadioButton rbSp1_2;
    private RadioButton rbSp1_1;
    private CheckBox chbMS1_1;
    private CheckBox chbMS1_4;
    private CheckBox chbMS1_3;
    private CheckBox chbMS1_2;
    private CheckBox chbBN2_4;
    private CheckBox chbBN2_3;
    private CheckBox chbBN2_2;
    private CheckBox chbBN2_1;
    private CheckBox chbBN1_4;
    private CheckBox chbBN1_3;
    private CheckBox chbBN1_2;
    private CheckBox chbBN1_1;
    private CheckBox chbMS2_4;
    private CheckBox chbMS2_3;
    private CheckBox chbMS2_2;
    private CheckBox chbMS2_1;
    private Panel panel2;
    private RadioButton rbSp2_4;
    private RadioButton rbSp2_3;
    private RadioButton rbSp2_2;
    private RadioButton rbSp2_1;
    private Label lbl1deg;
    private ComboBox cbTap1_1;
    private ComboBox cbTap1_2;
    private ComboBox cbTap1_3;
    private ComboBox cbTap1_4;
    private ComboBox cbTap2_1;
    private ComboBox cbTap2_2;
    private ComboBox cbTap2_3;
    private ComboBox cbTap2_4;
    private CheckBox chbSp2;
    private CheckBox chbMic1;
    private CheckBox chbMic2;
    private CheckBox chbMic3;
    private CheckBox chbMic4;
    private CheckBox chbMic5;
    private CheckBox chbMic6;
    private TextBox tbFlatbMic4;
    private TextBox tbFlatbMic3;
    private TextBox tbFlatbMic2;
    private TextBox tbSPLbMic4;
    private TextBox tbSPLbMic3;
    private TextBox tbSPLbMic2;
    private TextBox tbFlatbMic1;
    private TextBox tbSPLbMic1;
    private TextBox tbFlatnMic4;
    private TextBox tbFlatnMic3;
    private TextBox tbFlatnMic2;
    private TextBox tbSPLnMic4;
    private TextBox tbSPLnMic3;
    private TextBox tbSPLnMic2;
    private TextBox tbFlatnMic1;
    private TextBox tbSPLnMic1;
    private TextBox tbFlatbMic6;
    private TextBox tbFlatbMic5;
    private TextBox tbSPLbMic6;
    private TextBox tbSPLbMic5;
    private TextBox tbFlatnMic6;
    private TextBox tbFlatnMic5;
    private TextBox tbSPLnMic6;
    private TextBox tbSPLnMic5;
    private ComboBox cbFrB1;
    private ComboBox cbFrB2;
    private ComboBox cbFrN1;
    private ComboBox cbFrN2;
    private Label lblSPL1;
    private Label lblSPL2;
    private Label lblFlatn1;
    private Label lblFlatn2;
    private Label lblF1;
    private Label lblF3;
    private Label lblF2;
    private Label lblF4;
    private Label lblGain;
    private Label lblDelay;
    private GroupBox grbSPL;
    private GroupBox grbSpSel;
    private CheckBox chbSp1;
    private VScrollBar vsbPmax;
    private Label lblRightCl;
    private PictureBox pictureBox3;
    private ToolStripButton printPreviewToolStripButton;
    private ToolStripMenuItem printPreviewToolStripMenuItem;
    private TextBox tbXmax;
    private ToolStripMenuItem newToolStripMenuItem;
    private ToolStripMenuItem saveAsToolStripMenuItem;
    private Label lblTap;
    private Label lblSetting;
    private Label lblRoomD;
    private TextBox tbSp2Y_4;
    private TextBox tbSp2Y_3;
    private TextBox tbSp2Y_2;
    private TextBox tbSp1Y_4;
    private TextBox tbSp1Y_3;
    private TextBox tbSp1Y_2;
    private Label lblSPLplot;
    private Panel panelSep;
    private PictureBox pictureBox2;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem showMarkerToolStripMenuItem;
    private ToolStripMenuItem legendAtBottomToolStripMenuItem;
    private Label lblPosSPL;
    private TextBox tbSp3Y_4;
    private TextBox tbSp3Y_3;
    private TextBox tbSp3Y_2;
    private TextBox tbAtt3;
    private TextBox tbSp3Y_1;
    private TextBox tbSp3X;
    private VScrollBar vsbSA1d3_2;
    private VScrollBar vsbSA1d3_4;
    private VScrollBar vsbSA1d3_3;
    private CheckBox chbSp3;
    private VScrollBar vsbSA1d3_1;
    private ComboBox cbTap3_4;
    private ComboBox cbTap3_3;
    private ComboBox cbTap3_2;
    private Button btnBoxEQ3;
    private ComboBox cbTap3_1;
    private TextBox tbDel3;
    private VScrollBar vsbBoxAtt3;
    private TextBox tbSA3_4;
    private TextBox tbSA3_3;
    private VScrollBar vsbDel3;
    private TextBox tbSA3_2;
    private TextBox tbSA3_1;
    private Panel panel3;
    private RadioButton rbSp3_4;
    private RadioButton rbSp3_3;
    private RadioButton rbSp3_2;
    private RadioButton rbSp3_1;
    private CheckBox chbMS3_1;
    private ComboBox cbBox3_4;
    private CheckBox chbMS3_2;
    private ComboBox cbBox3_3;
    private CheckBox chbBN3_4;
    private CheckBox chbMS3_3;
    private ComboBox cbBox3_2;
    private CheckBox chbMS3_4;
    private ComboBox cbBox3_1;
    private CheckBox chbBN3_3;
    private CheckBox chbBN3_2;
    private CheckBox chbBN3_1;
    private Label lblTestOnly;
    private Label label4;
    #endregion

    SpeakerData SpData;
    /// <summary>
    /// Plain float coordinates start at 0 until set; Sp0 stands beside the three numbered pairs,
    /// and each numbered pair also has a second copy ending in 0.
    /// </summary>
    float Sp0X, Sp0Y;
    float Sp1X, Sp1Y;
    float Sp2X, Sp2Y;
    float Sp3X, Sp3Y;
    float Sp1X0, Sp1Y0;
    float Sp2X0, Sp2Y0;
    float Sp3X0, Sp3Y0;
    float XGrmin, YGrmin;
    int nHstPl;	// начальная плоскость для пересчета
    int nHendPl;	// конечная плоскость для пересчета
    bool bAutoScSPL; // автоматическое задание шкалы карт звукового поля
    bool bFileChange;
    DlgOptions DlgOpt;
    DlgOptionsN DlgOptN;
    /// <summary>
    /// Four independent bool flags, all false until set.
    /// </summary>
    bool bPass, bPass1, bPass2, bPass3;

    #region Define Colors

    // параметры цветов панели Room
    int panRoomR, panRoomG, panRoomB;

    // параметры цветов сетки панели Room
    int panRoomGridR, panRoomGridG, panRoomGridB;

    // параметры цветов панели ListPlane
    int ListPlaneR, ListPlaneG, ListPlaneB;
    #endregion

    bool bSnapGrid;

    private bool bIsoDraw;
    private bool bBoxes1, bBoxes2, bBoxes3;
    private bool bDataSPL, bDataISO;
    private DataBoxes Bdat;
    /// <summary>
    /// Same int type that GetVersionDLL returns, so a version read from the native library fits
    /// here without conversion.
    /// </summary>
    private int nDllVersion;
    private float Xsc0, Ysc0;
    private int[] Box_model; // BoxArr1, BoxArr2 перенесены из локалов в форму по причине чтобы их можно было просмотреть
                             // в отладчике (после завершения вызываемой функции для пересчета кор.ф. локальные исчезают)
    private BoxTypes[] Box_type1, Box_type2, Box_type3;
    private Data data;
    private float[] SA_Arr1, SA_Arr2, SA_Arr3;
    private int nHPl;   // nHstPl + nHendPl
    private int nTopAng; // отклонение верхнга угла короба
    /// <summary>
    /// Each control array set ends in 1, 2 or 3, one set per numbered group, so one index can walk
    /// the same kind of control across a group; none has an initializer, so each array is null
    /// until built.
    /// </summary>
    private ComboBox[] cbBoxArr1, cbBoxArr2, cbBoxArr3;
    private TextBox[] tbSA_Arr1, tbSA_Arr2, tbSA_Arr3;
    private TextBox[] tbSpY_Arr1, tbSpY_Arr2, tbSpY_Arr3;
    private VScrollBar[] vsbSA1_Arr1, vsbSA1_Arr2, vsbSA1_Arr3;
    private CheckBox[] chbMS_Arr1, chbMS_Arr2, chbMS_Arr3;
    private CheckBox[] chbBN_Arr1, chbBN_Arr2, chbBN_Arr3;
    private ComboBox[] cbTapArr1, cbTapArr2, cbTapArr3;

    private RadioButton[] rbSpArr1, rbSpArr2, rbSpArr3;
    /// <summary>
    /// The constructor replaces this 8 by 2 array with a 4 by 4 one: per plane, the front and rear
    /// distance and the front and rear height. Every cell is null until InitControls assigns it.
    /// </summary>
    private TextBox[,] tbPlArr = new TextBox[8, 2];
    private CheckBox[] chbMicArr;
    private TextBox[] tbSPLbMicArr, tbSPLnMicArr, tbFlatbMicArr, tbFlatnMicArr;

    // выбранное значение эквалайзера на текущей частоте
    private sbyte[,] nEqAttFr1, nEqAttFr2, nEqAttFr3, nEqAttFr01, nEqAttFr02, nEqAttFr03;
    private eqGROUP[,] SlGroup1, SlGroup2, SlGroup3, SlGroup01, SlGroup02, SlGroup03;

    /// <summary>
    /// Multiplying degrees by this factor gives radians: 90 * (Pi / 180) is about 1.5708; float
    /// keeps roughly seven significant digits.
    /// </summary>
    float DegRad;   // Pi/180

    #region PlaneParams

    int nPlaneWidth, nPlaneHeight;
    float RH;

    float mXb, mYb;
    /// <summary>
    /// Null until assigned; an array of PointF holds the points by value, not by reference.
    /// </summary>
    PointF[] pntsSPL;
    float Xint, Yint;
    float Pdia, Pmed;
    float[] MaxSPL;

    #endregion

    bool bClipboard;
    bool bClipboardFR;
    /// <summary>
    /// A Metafile is a GDI+ image that owns an unmanaged handle and implements IDisposable.
    /// </summary>
    Metafile mf;
    float mXw0, mYw0;

    int nSelPlane;

    #region FR1

    /// <summary>
    /// Rectangular arrays check every index on access; GetLength(0), GetLength(1) and GetLength(2)
    /// give the size of each dimension.
    /// </summary>
    float[,,] SPLpl;
    float X0, Y0; int nAng;
    float[,] R1; // R1Arr -- массив для вычисления отклика; 
    float[,] R1sm;  // R1smArr -- кошерный массив для отображения 9 одногодостоверных частот в интервале 7 октав (между одноименными частотами нули), он сглаживается
    float[,] R2;
    float[,] R2sm;
    int nGrSt, nGrEnd;
    /// <summary>
    /// Float array, null until assigned; its length is fixed once created.
    /// </summary>
    float[] BoxAngles;
    PointF[] CalcPoint;
    float StAng;
    int nSmMap, nSmIso, nSmSPL; // smooth-ness of curves
    bool bReColor;
    int npXrm, npZrm;

    #endregion

    #region Grids
    //--------------------- Сетки

    // step size
    float DistX, DistZ;

    // grid dimensions
    float Xlen, Zlen;
    /// <summary>
    /// Grid sizes as counts; the pair ending in 0 is a second copy of the same two values.
    /// </summary>
    int Xdim, Zdim;
    int Xdim0, Zdim0;
    #endregion

    #region Map2

    #region Calculated data
    float[,,] SPL; // полная карта, per plane per col per row
    ///<summary>Per Plane per Column per Row</summary>
    bool[,] bCalc;    // Инфо по плоскости по столбцу указывает, есть ли данные по SPL

    // SPL - sound pressure level data in Pa
    float[,,] SPL2;
    /// <summary>
    /// Three-dimensional like SPL2; the two arrays are separate objects, so a change to one is not
    /// seen in the other.
    /// </summary>
    float[,,] Mesh2;
    bool[,] bCalc2;
    /// <summary>
    /// Three separate two-dimensional float arrays, null until each is created.
    /// </summary>
    float[,] Rp2, Gp2, Bp2;

    #endregion

    int nCalcNum; // индекс плоскости, отсекающей область для пересчета 

    //----------------- Грани комнаты ----------------------

    int nXb1t, nXb2t, nZb1t, nZb2t;
    #endregion

    /// <summary>
    /// A plain bool with no volatile or lock, so a write from one thread is not guaranteed to be
    /// seen promptly by code on another thread.
    /// </summary>
    bool bBusy;

    /// <summary>
    /// Public field with no accessor, so any code holding the form can set it to any float,
    /// including zero or negative values, without a check.
    /// </summary>
    public float GrScale;
    private int nPlaneHeight0, nPlaneWidth0;

    #region CompFR

    // for ISO
    float Xcntr, Xsd, Xvis, Zcntr, Zsd, Zvis;

    #endregion

    bool bPatches;

    #region RoomEdges

    /// <summary>
    /// These four are static, so one set of values is shared by every instance of the form, unlike
    /// the instance fields around them.
    /// </summary>
    static int
        nXb1dr,
        nXb2dr,
        nZb1dr,
        nZb2dr;

    #endregion

    #region PlaneDefinition

    //---------------- Определение параметров плоскости ----------------

    float mX0, mY0;
    float PlX1, PlY1, PlX2, PlY2;
    /// <summary>
    /// Double while the plane coordinates are float; turning a double into a float needs an
    /// explicit cast and drops precision past about seven digits.
    /// </summary>
    double PlaneAng;
    #endregion

    #region CalcPlane
    float CoefX;
    float Xw, Yh;
    #endregion

    bool bCopyEq;

    #region Background worker

    /// <summary>
    /// Three independent restart flags, one beside each of the three BackgroundWorker fields by
    /// suffix.
    /// </summary>
    bool restartWorker;
    bool restartWorkerIso;
    bool restartWorkerSPL;
    #endregion

    bool bPrint;
    /// <summary>
    /// Bitmap implements IDisposable and holds unmanaged memory until disposed.
    /// </summary>
    Bitmap bmpPr;

    DlgEq EqDlg1;
    DlgEq EqDlg2;
    DlgEq EqDlg3;
    ToolStripButton myPrintButton;

    #region DLL functions

    /// <summary>
    /// Each delegate type below must match its native export exactly in parameter count, order and
    /// types. A mismatch is not detected when a function pointer is turned into a delegate; it
    /// corrupts the stack or data at call time. The exports are plain C functions, so every
    /// delegate is declared with the cdecl convention.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int pGetVersionDLL();
    /// <summary>
    /// Each delegate field is null until bound; invoking it while null throws
    /// NullReferenceException.
    /// </summary>
    pGetVersionDLL GetVersionDLL;
    /// <summary>
    /// An int array is blittable, so the marshaller passes a pointer to its first element, pinned
    /// only for the duration of the call; the native side gets no length and must not keep the
    /// pointer after the call returns.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void pSetSpData(int[] IPValue);
    pSetSpData SetSpData;
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int pGetDataValue();
    pGetDataValue GetDataValue;
    /// <summary>
    /// With ref, the address of each float is passed, so values written by the native side show up
    /// in the caller's variables after the call.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void pSetRoomParams(ref float Humid, ref float Temp);
    pSetRoomParams SetRoomParams;
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void pSetSpPosition(float[] fX1);
    pSetSpPosition SetSpPosition;
    /// <summary>
    /// Both arrays are passed as pointers without lengths, so each must hold at least as many
    /// elements as the export reads.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void pSetSpPositions(float[] fX1, float[] fX2);
    pSetSpPositions SetSpPositions;
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void pSetSpPositions3(float[] fX1, float[] fX2, float[] fX3);
    /// <summary>
    /// Each array is one enabled speaker's reference point {0, -dX, dY} in metres, relative to the
    /// first enabled speaker, so fX1 is always zero.
    /// </summary>
    pSetSpPositions3 SetSpPositions3;
    /// <summary>
    /// Same rule as the other array parameters: the export sees a bare pointer, so the array length
    /// must cover whatever it reads.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void pSetSeatPosition(float[] fXs);
    pSetSeatPosition SetSeatPosition;
    /// <summary>
    /// Lev and Pha are pinned and written in place by the native side, 21 values each (one per
    /// band), so both arrays must be at least that long.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void pGetCompFR(int nMode, float[] Lev, float[] Pha, out float P);
    pGetCompFR GetCompFR;
    /// <summary>
    /// Four separate arrays, each marshalled as its own pinned pointer for the call.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void pSet4SeatPosition(float[] fXs1, float[] fXs2, float[] fXs3, float[] fXs4);
    pSet4SeatPosition Set4SeatPosition;
    /// <summary>
    /// out passes the address of each float; after the call the managed side treats all three as
    /// assigned, holding whatever the native side left there.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void pGetCompFR1(int nMode, int nFreqInd, out float Lev, out float Lev2, out float Lev3);
    pGetCompFR1 GetCompFR1;
    /// <summary>
    /// bInit is a plain int rather than bool, so the caller passes the exact integer value the
    /// export compares against.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void pGetCompFR4(int nMode, int nFreqInd, float[] Lev4, float[] Pha, float[] ArrTime, int bInit);
    pGetCompFR4 GetCompFR4;
    /// <summary>
    /// A bool return is marshalled by default as a four-byte Win32 BOOL, where any nonzero value
    /// becomes true.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate bool pSetFreqs(int nFreqInd);
    pSetFreqs SetFreqs;
    #endregion

    bool bFreq1, bFreq2, bFreq3, bFreq4;
    /// <summary>
    /// Four int indices with the same type as the nFreqInd parameter of SetFreqs, GetCompFR1 and
    /// GetCompFR4.
    /// </summary>
    int nFreqInd1, nFreqInd2, nFreqInd3, nFreqInd4;

    bool bShowP;
    bool GrStop;
    /// <summary>
    /// Stream implements IDisposable; the field only holds the reference and does not close it.
    /// </summary>
    Stream streamToPrint;
    string streamType;

    System.Drawing.Bitmap MyImage;

    bool bShowMarker;
    int Xmark;
    float Fmark;
    int Nmark;
    int NumCurve;

    /// <summary>
    /// CharSet.Auto picks the Unicode LoadLibraryW on current Windows; the result is IntPtr.Zero
    /// when the library cannot be loaded.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    static extern IntPtr LoadLibrary(string lpFileName);

    /// <summary>
    /// No CharSet is given, so the name is marshalled as ANSI, which matches GetProcAddress's
    /// single ANSI form; IntPtr.Zero means the export was not found, and
    /// Marshal.GetDelegateForFunctionPointer rejects a zero pointer.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern IntPtr GetProcAddress(IntPtr hModule, string procname);

    /// <summary>
    /// Lowers the module's reference count and unloads it at zero; a delegate built from one of its
    /// exports must not be called after that.
    /// </summary>
    [DllImport("kernel32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool FreeLibrary(IntPtr hModule);

    /// <summary>
    /// Copies a pixel rectangle between two device contexts using the raster operation in dwRop,
    /// such as SRCCOPY; a handle taken with Graphics.GetHdc must be released with ReleaseHdc before
    /// that Graphics draws again.
    /// </summary>
    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

    /// <summary>
    /// Standard dispose pattern: disposing is false when reached from a finalizer, and managed
    /// objects such as the component container are then left alone.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // Called in every case so the base form releases its window handle and its own resources.
      base.Dispose(disposing);
    }

  }
}
