using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GARVITIA.Tests
{
    // The main form's views: colour map, SPL lines and coverage, their options, the map readout,
    // the measurement points and their frequency-response chart, and Esc.
    public class ViewTests
    {
        static T C<T>(CBT f, string name) => Ui.Get<T>(f, name);

        // The engine seat of plan point (x, y) (feet), as the program sends it: metres from the
        // reference of array 1, X negated.
        static float[] Seat(CBT f, float x, float y)
        {
            float m = C<float>(f, "m2Ft");
            return new[] { 0f, -(x - C<float>(f, "Sp1X")) / m, (y - C<float>(f, "Sp1Y")) / m };
        }

        // The engine's level (dB) at a seat in one band, and in all 21 bands.
        static float Level(CBT f, float[] seat, int band)
        {
            C<Delegate>(f, "SetSeatPosition").DynamicInvoke(new object[] { seat });
            var a = new object[] { 1, band, 0f, 0f, 0f };
            C<Delegate>(f, "GetCompFR1").DynamicInvoke(a);
            return (float)a[2];
        }

        static float[] Levels(CBT f, float[] seat)
        {
            C<Delegate>(f, "SetSeatPosition").DynamicInvoke(new object[] { seat });
            var a = new object[] { 1, new float[21], new float[21], 0f };
            C<Delegate>(f, "GetCompFR").DynamicInvoke(a);
            return (float[])a[1];
        }

        // Plan point of a map pixel.
        static PointF Plan(CBT f, Point p) => new PointF(p.X * C<float>(f, "RW") / C<int>(f, "nPlaneWidth") + C<float>(f, "XGrmin"),
            (1 - (float)p.Y / C<int>(f, "nPlaneHeight")) * C<float>(f, "RH") + C<float>(f, "YGrmin"));

        static void Mouse(Control c, string on, MouseButtons b, Point p) => Ui.Raise(c, on, new MouseEventArgs(b, 1, p.X, p.Y, 0));

        // A key pressed on the keyboard: WM_KEYDOWN posted to the focused control and taken through
        // the message loop (key preview of the form, then the control).
        internal static void Press(Control c, Keys k)
        {
            Assembly wf = typeof(Form).Assembly;
            Type msg = wf.GetType("System.Windows.Forms.Msg");
            wf.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { c.Handle, Enum.ToObject(msg, 0x100), (IntPtr)(int)k, IntPtr.Zero });
            Application.DoEvents();
        }

        // What a panel paints, and what the screen shows of a control (the GL map is drawn by
        // OpenGL, so it is read from the X screen).
        static Bitmap Shot(Control c)
        {
            var b = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(b, new Rectangle(Point.Empty, c.Size));
            return b;
        }

        internal static Bitmap OnScreen(Control c)
        {
            c.Refresh();
            Application.DoEvents();
            Point p = c.PointToScreen(Point.Empty);
            string file = System.IO.Path.GetTempFileName() + ".png";
            System.Diagnostics.Process.Start("import", $"-window root -crop {c.Width}x{c.Height}+{p.X}+{p.Y} {file}").WaitForExit();
            using (var b = new Bitmap(file)) { var r = new Bitmap(b); System.IO.File.Delete(file); return r; }
        }

        static int Count(Bitmap b, Func<Color, bool> which, Rectangle r)
        {
            int n = 0;
            for (int x = Math.Max(0, r.Left); x < Math.Min(b.Width, r.Right); x++)
                for (int y = Math.Max(0, r.Top); y < Math.Min(b.Height, r.Bottom); y++)
                    if (which(b.GetPixel(x, y))) n++;
            return n;
        }

        static int Count(Bitmap b, Color c) => Count(b, p => p.ToArgb() == c.ToArgb(), new Rectangle(Point.Empty, b.Size));

        // Colour map nodes in the calculated area hold the engine's levels in the band.
        static void AssertMap(CBT f, int band)
        {
            Assert.Equal(band, C<int>(f, "iFr0"));
            var spl = C<float[,,]>(f, "SPL");
            var mesh = C<float[,,]>(f, "Mesh");
            float m = C<float>(f, "m2Ft");
            int x1 = C<int>(f, "nXb1"), x2 = C<int>(f, "nXb2"), z1 = C<int>(f, "nZb1"), z2 = C<int>(f, "nZb2");
            foreach (var n in new[] { new Point((x1 + x2) / 2, (z1 + z2) / 2), new Point(x1 + 5, z2 - 3), new Point(x2 - 7, z1 + 2) })
                Assert.Equal(Level(f, new[] { 0f, -mesh[n.X, n.Y, 0] / m, mesh[n.X, n.Y, 1] / m }, band), spl[n.X, n.Y, band], 2);
        }

        // Points along plane 1 of the SPL view hold the engine's levels in the band.
        static void AssertSplLine(CBT f, int band)
        {
            var pts = C<PointF[][]>(f, "PntsDr")[0];
            var lev = C<float[][,]>(f, "SPLpl0")[0];
            foreach (int i in new[] { 1, pts.Length / 2, pts.Length - 2 })
                Assert.Equal(Level(f, Seat(f, pts[i].X, pts[i].Y), band), lev[i, band], 2);
        }

        // Right-clicks the colour map at plan point (x, y) of a plane and picks "Add measurement
        // point"; returns the seat on the plane.
        static PointF AddPoint(CBT f, float x, float y)
        {
            Point p = Ui.Px(f, x, y);
            Mouse(C<GL>(f, "GLwin"), "OnMouseDown", MouseButtons.Right, p);
            C<ToolStripMenuItem>(f, "showFRToolStripMenuItem").PerformClick();
            Application.DoEvents();
            return new PointF(Plan(f, p).X, y);
        }

        [Fact]
        public void EachViewComputesFromTheEngineAndDrawsAndASwitchDuringACalculationRestartsIt()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                var gl = C<GL>(f, "GLwin");
                var room = C<Control>(f, "panelRoom");
                // Each worker's percentage is on the progress bar as it reports it.
                var pb = C<ProgressBar>(f, "pbProgress");
                var seen = new System.Collections.Generic.List<string>();
                foreach (string w in new[] { "bgWorker", "bgWorkerSPL", "bgWorkerIso" })
                    C<BackgroundWorker>(f, w).ProgressChanged += (s, e) => seen.Add(w + " " + e.ProgressPercentage + " " + pb.Value);
                Assert.True(gl.Visible);
                Assert.False(room.Visible);
                AssertMap(f, C<ComboBox>(f, "cbFreq1").SelectedIndex);

                // SPL lines chosen, left and chosen again while they are calculated: the
                // calculation is restarted and ends with its data.
                var spl = C<RadioButton>(f, "rbSPL1");
                spl.PerformClick();
                Assert.True(C<BackgroundWorker>(f, "bgWorkerSPL").IsBusy);
                C<RadioButton>(f, "rbColMap").PerformClick();
                spl.PerformClick();
                Ui.Idle(f);
                Assert.True(room.Visible);
                Assert.False(gl.Visible);
                Assert.True(C<bool>(f, "bDataSPL"));
                AssertSplLine(f, C<ComboBox>(f, "cbFreq1").SelectedIndex);
                Assert.True(Count(Shot(room), C<Panel>(f, "panelFrq1").BackColor) > 100);

                // Coverage is offered with one array left on (array 2 takes over from array 1).
                Ui.Check(C<CheckBox>(f, "chbSp1"), false);
                Ui.Idle(f);
                Ui.Click(C<RadioButton>(f, "rbISO"));
                Ui.Idle(f);
                Assert.True(C<bool>(f, "bDataISO"));
                int k = C<ComboBox>(f, "cbFreq1").SelectedIndex;
                float z = C<float[]>(f, "MaxSPL")[k], m = C<float>(f, "m2Ft");
                var r1 = C<float[,]>(f, "R1");
                PointF cp = C<PointF[]>(f, "CalcPoint")[0];
                int a0 = C<int>(f, "nGrSt"), a1 = C<int>(f, "nGrEnd");
                foreach (int a in new[] { a0 + (a1 - a0) / 4, (a0 + a1) / 2, a1 - (a1 - a0) / 4 })
                {
                    // The isobar radius on each ray is where the engine's level falls to the target.
                    double ang = -C<float[]>(f, "BoxAngles")[a] * C<float>(f, "DegRad"), r = r1[a, 0] / 0.99;
                    Assert.True(r > 1);
                    float l = Level(f, new[] { 0f, -(cp.X + (float)(r * Math.Cos(ang) / m)), cp.Y + (float)(r * Math.Sin(ang) / m) }, k);
                    Assert.InRange(l - z, -0.05f, 0.3f);
                }
                Assert.True(Count(Shot(room), C<Panel>(f, "panelFrq1").BackColor) > 100);

                // Every pixel of the colour map is filled, at room width 40 ft and in metres.
                C<RadioButton>(f, "rbColMap").PerformClick();
                Ui.Type(C<TextBox>(f, "tbXmax"), "40");
                Ui.Idle(f);
                Assert.Equal(0, Count(OnScreen(gl), Color.White));
                Ui.Click(C<RadioButton>(f, "rbMKgM"));
                Ui.Idle(f);
                Assert.Equal(0, Count(OnScreen(gl), Color.White));
                // Plane 1 made upright (in metres): the map's first isobar lies where the engine's
                // level falls to the plane's peak.
                Ui.Type(C<TextBox>(f, "tbDistFrPl1"), "1.5");
                Ui.Type(C<TextBox>(f, "tbDistRrPl1"), "1.5");
                Ui.TypeEnter(C<TextBox>(f, "tbHeightRrPl1"), "3.6");
                Ui.Idle(f);
                var r2 = C<float[,]>(f, "R2");
                z = C<float[]>(f, "MaxSPL")[C<int>(f, "iFr0")];
                cp = C<PointF[]>(f, "CalcPoint")[0];
                a0 = C<int>(f, "nGrSt"); a1 = C<int>(f, "nGrEnd");
                foreach (int a in new[] { a0 + (a1 - a0) / 4, (a0 + a1) / 2 })
                {
                    double ang = -C<float[]>(f, "BoxAngles")[a] * C<float>(f, "DegRad"), r = r2[a, 0] / 0.99;
                    float l = Level(f, new[] { 0f, -(cp.X + (float)(r * Math.Cos(ang) / m)), cp.Y + (float)(r * Math.Sin(ang) / m) }, C<int>(f, "iFr0"));
                    Assert.InRange(l - z, -0.05f, 0.3f);
                }
                Assert.Contains("bgWorker 100 100", seen);
                Assert.Contains("bgWorkerSPL 100 100", seen);
                Assert.Contains(seen, l => l.StartsWith("bgWorkerIso 5"));
                Assert.All(seen, l => Assert.Equal(l.Split(' ')[1], l.Split(' ')[2]));
            });
        }

        [Fact]
        public void RaysRelativeLegendAndLegendAtBottomChangeWhatIsDrawn()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                // Rays: dark grey (0.2) lines on the map.
                var gl = C<GL>(f, "GLwin");
                var rays = C<CheckBox>(f, "cbRays");
                Func<int> grey = () => Count(OnScreen(gl), p => Math.Abs(p.R - 51) < 6 && p.G == p.R && p.B == p.R, new Rectangle(Point.Empty, gl.Size));
                Ui.Check(rays, false);
                int off = grey();
                Ui.Check(rays, true);
                Assert.True(grey() > off + 300, off + " grey pixels without rays");
                Ui.Check(rays, false);
                Assert.Equal(off, grey());

                // Relative legend: the ticks move from whole 5 dB levels to 5 dB steps below the
                // maximum level on the planes.
                var text = C<Control>(f, "panelLegendText");
                var bar = C<Control>(f, "panelLegend");
                float pmax = C<float>(f, "Pmax"), pmin = C<float>(f, "Pmin"), top = C<float[]>(f, "MaxSPL")[C<int>(f, "iFr0")];
                Func<int[]> ticks = () => { var b = Shot(text); return Enumerable.Range(0, b.Height).Where(y => b.GetPixel(bar.Left - 1, y).ToArgb() == Color.Black.ToArgb()).ToArray(); };
                Func<float, int[]> expect = l0 => Enumerable.Range(0, 40).Select(i => l0 - 5 * i).Where(l => l >= pmin)
                    .Select(l => (int)(bar.Top + (pmax - l) * bar.Height / (pmax - pmin))).ToArray();
                Assert.Equal(expect((int)(pmax / 5) * 5), ticks());
                Ui.Check(C<CheckBox>(f, "chbRel"), true);
                Assert.Equal(expect(top + (int)((pmax - top) / 5) * 5), ticks());

                // Legend of the FR marker at the top, then at the bottom of the chart.
                var fr = C<Control>(f, "panFR");
                C<ToolStripMenuItem>(f, "showMarkerToolStripMenuItem").PerformClick();
                Func<int, int> ink = y => Count(Shot(fr), p => p.R < 110 && p.G < 110 && p.B < 110, new Rectangle(fr.Width - 140, y, 140, 18));
                Assert.True(ink(0) > 30);
                Assert.Equal(0, ink(fr.Height - 20));
                C<ToolStripMenuItem>(f, "legendAtBottomToolStripMenuItem").PerformClick();
                Assert.Equal(0, ink(0));
                Assert.True(ink(fr.Height - 20) > 30);
            });
        }

        [Fact]
        public void SmoothingReshapesTheSplAndCoverageCurvesAndZoomScalesTheSplCurves()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                Ui.Click(C<RadioButton>(f, "rbSPL1"));
                Ui.Idle(f);
                // The -3, -6 and -9 dB lines run along plane 1, 3, 6 and 9 zoom units from it, in green.
                var pc = C<float[,]>(f, "PlaneCoords");
                float zu = C<float>(f, "Zoom") * C<float[]>(f, "ZoomN")[0], dx = pc[0, 1] - pc[0, 0], dy = pc[0, 3] - pc[0, 2];
                var shot = Shot(C<Control>(f, "panelRoom"));
                foreach (int db in new[] { 3, 6, 9 })
                {
                    PointF a = C<PointF[]>(f, "Pnt" + db + "a")[0], b = C<PointF[]>(f, "Pnt" + db + "b")[0];
                    foreach (PointF p in new[] { a, b })
                        Assert.Equal(db * zu, Math.Abs((p.X - pc[0, 0]) * dy - (p.Y - pc[0, 2]) * dx) / Math.Sqrt(dx * dx + dy * dy), 3);
                    Point centre = Ui.Px(f, (a.X + b.X) / 2, (a.Y + b.Y) / 2);
                    Assert.True(Count(shot, c => c.G - c.R > 70 && c.G - c.B > 70, new Rectangle(centre.X - 1, centre.Y - 1, 3, 3)) > 0, db + " dB");
                }
                var sb = C<HScrollBar>(f, "hsbSmooth");
                int k = C<ComboBox>(f, "cbFreq1").SelectedIndex;
                Func<PointF[]> curve = () => (PointF[])C<PointF[][]>(f, "PntsPl1")[0].Clone();
                var before = curve();
                Ui.Scroll(sb, ScrollEventType.ThumbPosition, 1);
                var raw = C<float[][,]>(f, "SPLpl0")[0];
                var sm = C<float[][,]>(f, "SPLsm")[0];
                for (int i = 1; i < raw.GetLength(0) - 1; i++)
                    Assert.Equal(0.15f * (raw[i - 1, k] + raw[i + 1, k]) + 0.7f * raw[i, k], sm[i, k], 3);
                Assert.NotEqual(before, curve());

                // Zoom 1.4 draws the curve twice as far from the plane as the zoom of 0.7.
                var plane = C<PointF[][]>(f, "PntsDr")[0];
                Func<PointF[], int, double> gap = (c, i) => Math.Sqrt(Math.Pow(c[i].X - plane[i].X, 2) + Math.Pow(c[i].Y - plane[i].Y, 2));
                var at7 = curve();
                Ui.Scroll(C<HScrollBar>(f, "hsbZoom"), ScrollEventType.ThumbPosition, 14);
                var at14 = curve();
                int mid = at7.Length / 2;
                Assert.True(gap(at7, mid) > 0.1);
                Assert.Equal(2 * gap(at7, mid), gap(at14, mid), 3);

                // Coverage (array 2 on its own): smoothing 2 is the 3-point mean of the radii.
                Ui.Check(C<CheckBox>(f, "chbSp1"), false);
                Ui.Click(C<RadioButton>(f, "rbISO"));
                Ui.Idle(f);
                Ui.Scroll(sb, ScrollEventType.ThumbPosition, 2);
                var r = C<float[,]>(f, "R1");
                var rs = C<float[,]>(f, "R1sm");
                for (int i = C<int>(f, "nGrSt") + 1; i < C<int>(f, "nGrEnd") - 1; i++)
                    Assert.Equal((r[i - 1, 0] + r[i, 0] + r[i + 1, 0]) / 3, rs[i, 0], 3);
            });
        }

        [Fact]
        public void ChosenFrequenciesSetTheMapBandAndTheCurvesAndTheLevelsFollow()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                // Colour map: slot 1 is shown; choosing 1 kHz for it recalculates the map.
                Ui.Choose(C<ComboBox>(f, "cbFreq1"), 10);
                Ui.Idle(f);
                AssertMap(f, 10);
                // Slot 3 (2 kHz) picked as the map band, then spun up one band.
                Ui.Click(C<RadioButton>(f, "rbFreq3"));
                Ui.Idle(f);
                AssertMap(f, 13);
                Ui.Scroll(C<VScrollBar>(f, "vsbFreq3"), ScrollEventType.SmallDecrement, 0);
                Ui.Idle(f);
                Assert.Equal(14, C<ComboBox>(f, "cbFreq3").SelectedIndex);
                AssertMap(f, 14);

                // SPL view: slot 3 ticked adds its curve at 2.5 kHz; slot 1 unticked removes its curve.
                Ui.Click(C<RadioButton>(f, "rbSPL1"));
                Ui.Idle(f);
                var room = C<Control>(f, "panelRoom");
                Color c1 = C<Panel>(f, "panelFrq1").BackColor, c3 = C<Panel>(f, "panelFrq3").BackColor;
                Assert.Equal(0, Count(Shot(room), c3));
                Ui.Check(C<CheckBox>(f, "chbFreq3"), true);
                Ui.Idle(f);
                AssertSplLine(f, 14);
                Assert.True(Count(Shot(room), c3) > 100);
                Ui.Check(C<CheckBox>(f, "chbFreq1"), false);
                Assert.Equal(0, Count(Shot(room), c1));

                // Planes 2 to 4 joined on to plane 1: slot 3's curve on plane 4 is drawn on to
                // slot 3's own crossing with plane 3.
                string[] cols = { "tbDistFrPl", "tbDistRrPl", "tbHeightFrPl", "tbHeightRrPl" };
                Action<int, float[]> plane = (p, v) =>
                {
                    for (int c = 0; c < 3; c++) Ui.Type(C<TextBox>(f, cols[c] + p), v[c].ToString());
                    Ui.TypeEnter(C<TextBox>(f, cols[3] + p), v[3].ToString());
                    Ui.Idle(f);
                };
                plane(2, new float[] { 20, 30, 2, 4 });
                plane(3, new float[] { 30, 40, 4, 6 });
                plane(4, new float[] { 40, 48, 6, 8 });
                Shot(room);
                Func<PointF, PointF> px = q => new PointF((q.X - C<float>(f, "XGrmin")) * C<float>(f, "Xint"), room.Height - (q.Y - C<float>(f, "YGrmin")) * C<float>(f, "Yint"));
                Func<PointF, PointF, bool> near = (p, q) => Math.Abs(p.X - q.X) < 0.01 && Math.Abs(p.Y - q.Y) < 0.01;
                var drawn = C<PointF[]>(f, "pntsSPL").ToList();
                int end = drawn.FindIndex(p => near(p, px(C<PointF[][]>(f, "PntsPl3")[3].Last())));
                Assert.True(end >= 0 && end + 1 < drawn.Count && near(px(C<PointF[,]>(f, "PntsCr")[2, 2]), drawn[end + 1]));

                // Plane 4 made a balcony near the array, the highest plane: its curve starts on
                // the ray 30 degrees above the one through its rear end.
                plane(4, new float[] { 4, 8, 7, 7 });
                var cp = C<PointF[]>(f, "CalcPoint")[0];
                float m = C<float>(f, "m2Ft");
                PointF o = new PointF(C<float>(f, "Sp1X") + cp.X * m, C<float>(f, "Sp1Y") + cp.Y * m);
                Func<PointF, double> deg = p => Math.Atan2(o.Y - p.Y, p.X - o.X) * 180 / Math.PI;
                Assert.InRange(deg(new PointF(8, 7)) - deg(C<PointF[][]>(f, "PntsDr")[3][0]), 28, 32);
            });
        }

        [Fact]
        public void ClickAndDragOnTheMapShowTheEngineLevelThere()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                var gl = C<GL>(f, "GLwin");
                var lbl = C<Label>(f, "lblPosSPL");
                Action<Point> shows = p =>
                {
                    PointF q = Plan(f, p);
                    float l = Level(f, Seat(f, q.X, q.Y), C<int>(f, "iFr0"));
                    Assert.True(l > 50);
                    Assert.Equal(q.X.ToString("F1") + ", " + q.Y.ToString("F1") + ": " + l.ToString("F1") + " dB", lbl.Text);
                };
                Point a = Ui.Px(f, 30, 10), b = Ui.Px(f, 42, 5);
                Mouse(gl, "OnMouseDown", MouseButtons.Left, a);
                shows(a);
                Mouse(gl, "OnMouseMove", MouseButtons.Left, b);
                shows(b);
                Mouse(gl, "OnMouseUp", MouseButtons.Left, b);
                Assert.Equal("", lbl.Text);
            });
        }

        [Fact]
        public void MeasurementPointsGetTheEngineResponseAndItsSplAndFlatnessOverTheBands()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                PointF s1 = AddPoint(f, 8, 2), s2 = AddPoint(f, 18, 2);
                var lev = C<float[,]>(f, "LevFR");
                float[] e1 = Levels(f, Seat(f, s1.X, s1.Y)), e2 = Levels(f, Seat(f, s2.X, s2.Y));
                for (int b = 0; b < 21; b++)
                {
                    Assert.Equal(e1[b], lev[0, b], 3);
                    Assert.Equal(e2[b], lev[1, b], 3);
                }
                var fr = Shot(C<Control>(f, "panFR"));
                Assert.True(Count(fr, Color.Red) > 50 && Count(fr, Color.Blue) > 50);

                var mic = C<CheckBox>(f, "chbMic1");
                Assert.True(mic.Enabled);
                Ui.Check(mic, true);
                Action<string, string, int, int> band = (box, flat, lo, hi) =>
                {
                    var l = e1.Skip(lo).Take(hi - lo + 1).ToArray();
                    float spl = (float)(10 * Math.Log10(l.Average(x => Math.Pow(10, x / 10))));
                    Assert.Equal(spl.ToString("F1"), C<TextBox>(f, box).Text);
                    Assert.Equal("+" + (l.Max() - spl).ToString("F1") + "/-" + (spl - l.Min()).ToString("F1"), C<TextBox>(f, flat).Text);
                };
                band("tbSPLbMic1", "tbFlatbMic1", 0, 20);
                band("tbSPLnMic1", "tbFlatnMic1", 10, 16);
                // The flatness boxes hold such a text, under their columns' headers.
                var flat = C<TextBox>(f, "tbFlatnMic1");
                Assert.True(TextRenderer.MeasureText(flat.Text, flat.Font, Size.Empty, TextFormatFlags.NoPadding).Width < flat.ClientSize.Width, flat.Text);
                Assert.Equal(C<TextBox>(f, "tbFlatbMic1").Left, C<Label>(f, "lblFlatn1").Left);
                Assert.Equal(flat.Left, C<Label>(f, "lblFlatn2").Left);
                Ui.Choose(C<ComboBox>(f, "cbFrB1"), 5);
                band("tbSPLbMic1", "tbFlatbMic1", 5, 20);
                Assert.Equal("", C<TextBox>(f, "tbSPLbMic2").Text);

                // A range that ends below its start is refused and its boxes are emptied.
                var msgs = Ui.Answering(DialogResult.OK, () => Ui.Choose(C<ComboBox>(f, "cbFrN2"), 8));
                Assert.Equal(new[] { "Wrong Frequency Range" }, msgs);
                Assert.Equal("", C<TextBox>(f, "tbSPLnMic1").Text);
                Assert.Equal("", C<TextBox>(f, "tbFlatnMic1").Text);
            });
        }

        [Fact]
        public void ChartCopyDrawsACurveThatRisesBackAboveTheScale()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                AddPoint(f, 8, 2);
                // 14 dB less: the curve falls below the chart's floor at the middle bands and rises
                // above it again at the last one.
                Ui.Type(C<TextBox>(f, "tbAtt1"), "-14");
                Ui.Idle(f);
                var lev = C<float[,]>(f, "LevFR");
                float floor = C<float>(f, "PminFR");
                Assert.True(lev[0, 0] > floor && lev[0, 15] < floor && lev[0, 19] < floor && lev[0, 20] > floor);
                Assert.Empty(Ui.Answering(DialogResult.Cancel, C<ToolStripMenuItem>(f, "copyToToolStripMenuItem").PerformClick));
                Assert.False(C<bool>(f, "bClipboardFR"));
                Assert.True(f.Visible);
                Assert.True(Count(Shot(C<Control>(f, "panFR")), Color.Red) > 50);
            });
        }

        [Fact]
        public void FrMarkerFollowsClickDragAndArrowKeysAndTheLevelScaleShifts()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                AddPoint(f, 8, 2);
                AddPoint(f, 18, 2);
                var fr = C<DoubleBufferPanel>(f, "panFR");
                var lev = C<float[,]>(f, "LevFR");
                C<ToolStripMenuItem>(f, "showMarkerToolStripMenuItem").PerformClick();
                Assert.True(C<bool>(f, "bShowMarker"));
                Func<float, int> xOf = hz => (int)Math.Round(fr.Width / 3.0 * Math.Log10(hz / 20));
                Func<float, int> yOf = l => (int)Math.Round((C<float>(f, "PmaxFR") - l) * fr.Height / 40);
                Action<float, int, int> at = (hz, band, curve) =>
                {
                    Assert.Equal(hz, C<float>(f, "Fmark"));
                    Assert.Equal(band, C<int>(f, "Nmark"));
                    Assert.Equal(curve, C<int>(f, "NumCurve"));
                    // The marker lines cross at the curve's level at that frequency.
                    var b = Shot(fr);
                    Color c = C<Color[]>(f, "clrFR")[curve];
                    Assert.True(Count(b, p => p.ToArgb() == c.ToArgb(), new Rectangle(xOf(hz) - 1, 0, 3, fr.Height)) > fr.Height - 10);
                    Assert.True(Count(b, p => p.ToArgb() == c.ToArgb(), new Rectangle(0, yOf(lev[curve, band]) - 1, fr.Width, 3)) > fr.Width / 2);
                };
                // A click picks the nearest band and the curve nearest the clicked level.
                Mouse(fr, "OnMouseDown", MouseButtons.Left, new Point(xOf(1000), yOf(lev[1, 10])));
                at(1000, 10, 1);
                Mouse(fr, "OnMouseMove", MouseButtons.Left, new Point(xOf(2000) + 2, 5));
                at(2000, 13, 1);
                Assert.True(fr.Focused);
                Press(fr, Keys.Right);
                at(2500, 14, 1);
                Press(fr, Keys.Up);
                at(2500, 14, 0);
                Press(fr, Keys.Left);
                Press(fr, Keys.Left);
                at(1600, 12, 0);
                // Left of the first band (100 Hz) the marker snaps to it.
                Mouse(fr, "OnMouseDown", MouseButtons.Left, new Point(xOf(30), yOf(lev[0, 0])));
                at(100, 0, 0);

                // The level scale moves up 5 dB per click on the upper arrow, and down again.
                var vsb = C<VScrollBar>(f, "vsbPmax");
                Ui.Scroll(vsb, ScrollEventType.SmallDecrement, vsb.Value - 1);
                Assert.Equal(115f, C<float>(f, "PmaxFR"));
                at(100, 0, 0);
                Ui.Scroll(vsb, ScrollEventType.SmallIncrement, vsb.Value + 1);
                Ui.Scroll(vsb, ScrollEventType.SmallIncrement, vsb.Value + 1);
                Assert.Equal(105f, C<float>(f, "PmaxFR"));
            });
        }

        [Fact]
        public void EscCancelsTheRunningCalculation()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                // The colour map at a new band: Esc stops it in its first, coarse pass, so neither
                // the fine pass nor the isolines follow.
                C<ComboBox>(f, "cbFreq1").SelectedIndex = 12;
                Assert.True(C<BackgroundWorker>(f, "bgWorker").IsBusy);
                Press(f.ActiveControl ?? f, Keys.Escape);
                Ui.Idle(f);
                Assert.Equal(0, C<int>(f, "nCalcNum"));
                Assert.DoesNotContain(true, C<bool[]>(f, "bCalcIsoGL"));
            });
        }
    }
}
