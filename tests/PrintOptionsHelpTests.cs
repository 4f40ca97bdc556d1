using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GARVITIA.Tests
{
    // File > Print and Print Preview, Tools > Options, the service options behind the logo, and Help.
    public class PrintOptionsHelpTests
    {
        // Runs open, which shows a modal dialog; a timer hands the first visible form that matches to drive.
        // Message boxes on the way are answered and fail the test.
        static void Modal(Func<Form, bool> match, Action<Form> drive, Action open)
        {
            bool seen = false;
            Exception error = null;
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                var d = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
                if (d == null) return;
                t.Stop(); seen = true;
                try { drive(d); } catch (Exception x) { error = x; d.Close(); }
            };
            t.Start();
            try { Assert.Empty(Ui.Answering(DialogResult.OK, open)); } finally { t.Stop(); t.Dispose(); }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            Assert.True(seen, "the dialog did not open");
        }

        static bool Grey(Color c) => c.R == c.G && c.G == c.B;

        static readonly string pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        static string[] Pdfs() => Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir, "*.pdf") : new string[0];

        // Runs open, accepts the Print dialog it shows, and returns the PDF the printer then writes.
        static string Printed(Action open)
        {
            var before = Pdfs();
            Modal(d => d.Text == "Print", d => d.AcceptButton.PerformClick(), open);
            string pdf = null;
            Ui.Wait(() => (pdf = Pdfs().Except(before).FirstOrDefault()) != null
                && File.ReadAllText(pdf, System.Text.Encoding.GetEncoding(28591)).TrimEnd().EndsWith("%%EOF"), 30000);
            return pdf;
        }

        // The PDF's page as ghostscript (which the printer runs) draws it, one pixel a point.
        static Bitmap Render(string pdf)
        {
            var gs = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("gs", $"-q -dSAFER -sDEVICE=png16m -r72 -o - \"{pdf}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            var png = new MemoryStream();
            gs.StandardOutput.BaseStream.CopyTo(png);
            return new Bitmap(png);
        }

        // Tells in how many pixels two pictures of one size differ.
        internal static int Differ(Bitmap a, Bitmap b)
        {
            int n = 0;
            for (int i = 0; i < a.Width; i++)
                for (int j = 0; j < a.Height; j++)
                    if (a.GetPixel(i, j) != b.GetPixel(i, j)) n++;
            return n;
        }

        [Fact]
        public void PrintSendsThePictureOfTheWindowToThePrinter()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                var pages = new List<Bitmap>();
                foreach (ToolStripItem item in new ToolStripItem[] { Ui.Get<ToolStripMenuItem>(f, "printToolStripMenuItem"), Ui.Get<ToolStripButton>(f, "printToolStripButton") })
                {
                    Ui.Idle(f);   // the window repaints where the last dialog was
                    if (item.IsOnDropDown) { Ui.Get<ToolStripMenuItem>(f, "fileToolStripMenuItem").ShowDropDown(); Application.DoEvents(); }   // the user opens File
                    string pdf = Printed(item.PerformClick);
                    string text = File.ReadAllText(pdf, System.Text.Encoding.GetEncoding(28591));
                    // The page holds the captured client area as one picture; a blank picture compresses to a few KB.
                    Assert.Contains("/Subtype/Image", text);
                    Assert.Contains("/Width " + f.ClientSize.Width, text);
                    Assert.Contains("/Height " + f.ClientSize.Height, text);
                    Assert.True(new FileInfo(pdf).Length > 50000, pdf);
                    // The whole picture lies inside the page's 1 inch margins, as wide as they are.
                    var page = Render(pdf);
                    int l = page.Width, t = page.Height, r = 0, b = 0;
                    for (int i = 0; i < page.Width; i++)
                        for (int j = 0; j < page.Height; j++)
                            if (page.GetPixel(i, j).ToArgb() != Color.White.ToArgb()) { l = Math.Min(l, i); t = Math.Min(t, j); r = Math.Max(r, i + 1); b = Math.Max(b, j + 1); }
                    var inked = Rectangle.FromLTRB(l, t, r, b);
                    var margins = Rectangle.FromLTRB(72, 72, page.Width - 71, page.Height - 71);   // A4 is 841.9 x 595.3 points
                    Assert.True(margins.Contains(inked) && inked.Width >= margins.Width - 2, inked + " in " + margins);
                    pages.Add(page);
                }
                // The File menu open before its Print is not on the page: the pages differ at most by the Project box's blinking caret.
                Assert.InRange(Differ(pages[0], pages[1]), 0, 100);
            });
        }

        [Fact]
        public void PreviewShowsTheWindowWithTheColourMapReadFromGl()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                var prev = Ui.Get<PrintPreviewDialog>(f, "prevDlg");
                var print = Ui.Get<ToolStripButton>(f, "printToolStripButton");
                var before = Pdfs();
                Printed(print.PerformClick);   // the previews come after a Print
                var imgs = new List<Bitmap>();
                foreach (ToolStripItem item in new ToolStripItem[] { Ui.Get<ToolStripMenuItem>(f, "printPreviewToolStripMenuItem"), Ui.Get<ToolStripButton>(f, "printPreviewToolStripButton") })
                {
                    Ui.Idle(f);   // the window repaints where the last dialog was
                    if (item.IsOnDropDown) { Ui.Get<ToolStripMenuItem>(f, "fileToolStripMenuItem").ShowDropDown(); Application.DoEvents(); }   // the user opens File
                    Bitmap page = null;
                    Modal(d => d == prev, d =>
                    {
                        var pc = prev.PrintPreviewControl;
                        Ui.Wait(() => Ui.Get<System.Drawing.Printing.PreviewPageInfo[]>(pc, "page_infos")?.Length > 0);
                        page = new Bitmap(Ui.Get<System.Drawing.Printing.PreviewPageInfo[]>(pc, "page_infos")[0].Image);   // the preview disposes its pages on closing
                        // The print button of the preview window's toolbar prints; in the first preview only, so that the last Print below comes straight after a Preview.
                        var bar = d.Controls.OfType<ToolBar>().Single();
                        if (item.IsOnDropDown) Printed(() => Ui.Raise(bar, "OnButtonClick", new ToolBarButtonClickEventArgs(bar.Buttons[0])));
                        d.Close();
                    }, item.PerformClick);

                    var img = Ui.Get<Bitmap>(f, "MyImage");
                    imgs.Add(new Bitmap(img));
                    var gl = Ui.Get<GL>(f, "GLwin");
                    var map = Ui.Get<Bitmap>(f, "bmpPr");
                    Assert.Equal(f.ClientSize, img.Size);
                    Assert.Equal(gl.Size, map.Size);
                    int x0 = Ui.Get<Panel>(f, "panelText").Left + gl.Left, y0 = Ui.Get<Panel>(f, "panelText").Top + gl.Top;
                    // The GL picture covers the map's place in the captured window, the red block laid there first included.
                    for (int i = 0; i < gl.Width; i += 7)
                        for (int j = 0; j < gl.Height; j += 7)
                            Assert.Equal(map.GetPixel(i, j), img.GetPixel(x0 + i, y0 + j));
                    int coloured = 0;
                    for (int i = 0; i < gl.Width; i += 7)
                        for (int j = 0; j < gl.Height; j += 7)
                            if (!Grey(map.GetPixel(i, j))) coloured++;
                    Assert.True(coloured > (gl.Width / 7) * (gl.Height / 7) * 3 / 4, "map colours: " + coloured);
                    // The previewed page shows the window, map colours included.
                    int onPage = 0;
                    for (int i = 0; i < page.Width; i += 5)
                        for (int j = 0; j < page.Height; j += 5)
                            if (!Grey(page.GetPixel(i, j))) onPage++;
                    Assert.True(onPage > 1000, "coloured pixels on the preview page: " + onPage);
                }
                // The File menu open before its Print Preview is not in the picture (but for the blinking caret, as in print).
                Assert.InRange(Differ(imgs[0], imgs[1]), 0, 100);
                // A Print after a Preview sends its job; the previews sent none: three jobs in all.
                Printed(print.PerformClick);
                Assert.Equal(3, Pdfs().Except(before).Count());
            });
        }

        // Tools > Options: drive edits the dialog, then OK; waits for the recalculation.
        static void Options(CBT f, Action<Form> drive)
        {
            Modal(d => d is DlgOptionsN, d => { drive(d); Ui.Click(Ui.Get<Button>(d, "btnOK")); },
                Ui.Get<ToolStripMenuItem>(f, "optionsToolStripMenuItem").PerformClick);
            Ui.Idle(f);
        }

        [Fact]
        public void OptionsReachTheFormAndTheRecomputedLevels()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                Ui.Choose(Ui.Get<ComboBox>(f, "cbFreq1"), 20);   // 10 kHz
                Ui.Idle(f);
                var spl = Ui.Get<float[,,]>(f, "SPL");
                int xFar = Ui.Get<int>(f, "nXb2t"), z1 = Ui.Get<int>(f, "nZb1t"), z2 = Ui.Get<int>(f, "nZb2t"), zm = (z1 + z2) / 2;
                Func<float[]> far = () => Enumerable.Range(z1, z2 - z1 + 1).Select(z => spl[xFar, z, 20]).ToArray();
                Func<float> red = () => Ui.Get<float[,]>(f, "Rp")[xFar - 1, zm];

                // Snap grid, default units, rays and a manual SPL scale of 90..60 dB: the map is recoloured, the levels stay.
                float[] levels = far();
                float r = red();
                string shown = null;
                Options(f, d =>
                {
                    shown = string.Join("|", new[] { "tbSnapGrid", "tbTemp", "tbHumid", "tbScaleMax", "tbScaleMin" }.Select(n => Ui.Get<TextBox>(d, n).Text))
                        + "|" + Ui.Get<CheckBox>(d, "chbAirAbs").Checked + "|" + Ui.Get<CheckBox>(d, "chbAutoSc").Checked + "|" + Ui.Get<RadioButton>(d, "rbIso1").Checked;
                    Ui.Check(Ui.Get<CheckBox>(d, "chbSnap"), true);
                    Ui.Get<TextBox>(d, "tbSnapGrid").Text = "0.25";
                    Ui.Get<RadioButton>(d, "rbMKg").Checked = true;
                    Ui.Check(Ui.Get<CheckBox>(d, "chbRaysSh"), false);
                    Ui.Get<TextBox>(d, "tbScaleMax").Text = "90";
                    Ui.Get<TextBox>(d, "tbScaleMin").Text = "60";
                });
                Assert.Equal("0.5|72|50|120.0|70.0|True|False|True", shown);
                Assert.True(Ui.Get<bool>(f, "bSnapGrid"));
                Assert.Equal(0.25f, Ui.Get<float>(f, "SnapSize"));
                Assert.Equal(2, Ui.Get<int>(f, "nDefUnits"));
                Assert.False(Ui.Get<bool>(f, "bRaysSh"));
                Assert.Equal(90f, Ui.Get<float>(f, "Pmax"));
                Assert.Equal(60f, Ui.Get<float>(f, "Pmin"));
                Assert.Equal(levels, far());
                Assert.True(r < 0.1f && red() > 0.9f, "red " + r + " -> " + red());   // about 89 dB: mid scale before, top now

                // Temperature (in °F while the project is in ft) and humidity change the levels.
                levels = far();
                Options(f, d => { Ui.Type(Ui.Get<TextBox>(d, "tbTemp"), "95"); Ui.TypeEnter(Ui.Get<TextBox>(d, "tbHumid"), "20"); });
                Assert.Equal(35f, Ui.Get<float>(f, "Temp"), 3);
                Assert.Equal(20f, Ui.Get<float>(f, "Humid"));
                Assert.NotEqual(levels, far());

                // Air absorption off: far away the 10 kHz levels rise.
                levels = far();
                Options(f, d => Ui.Check(Ui.Get<CheckBox>(d, "chbAirAbs"), false));
                Assert.Equal(0, Ui.Get<DataBoxes>(f, "Bdat").nAirAbsorb);
                var rise = far().Zip(levels, (a, b) => a - b).ToArray();
                Assert.True(rise.Min() > -0.01f && rise.Max() > 1f, "rise " + rise.Min() + ".." + rise.Max());

                Options(f, d => Ui.Get<RadioButton>(d, "rbIso2").Checked = true);
                Assert.Equal(2, Ui.Get<int>(f, "nIsoMode"));
            });
        }

        [Fact]
        public void LogoAndNumPad123OpenTheServiceOptionsWhoseApplyComesBack()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                Action<Keys[]> press = keys => { foreach (var k in keys) Ui.Raise(f, "OnKeyDown", new KeyEventArgs(k)); };
                var logo = Ui.Get<PictureBox>(f, "pictureBox2");
                press(new[] { Keys.NumPad1, Keys.NumPad2, Keys.NumPad3 });       // without the logo
                Ui.Click(logo);
                press(new[] { Keys.NumPad2, Keys.NumPad1, Keys.NumPad3 });       // out of order
                Assert.Empty(Application.OpenForms.OfType<DlgOptions>());

                Ui.Set(f, "SnapSize", 1.5f);
                Ui.Set(f, "nIsoMode", 2);
                Ui.Set(f, "bRaysSh", false);
                Ui.Click(logo);
                press(new[] { Keys.NumPad1, Keys.NumPad2, Keys.NumPad3 });
                var d = Application.OpenForms.OfType<DlgOptions>().Single();
                Assert.True(d.Visible);
                Assert.Equal("1.5", Ui.Get<TextBox>(d, "tbSnapGrid").Text);
                Assert.True(Ui.Get<RadioButton>(d, "rbIso2").Checked);
                Assert.False(Ui.Get<CheckBox>(d, "chbRaysSh").Checked);
                Assert.Equal(72, d.nLev[1]);

                Ui.Get<TextBox>(d, "tbSnapGrid").Text = "2";
                Ui.Check(Ui.Get<CheckBox>(d, "chbSnap"), true);
                Ui.Check(Ui.Get<CheckBox>(d, "chbRaysSh"), true);
                Ui.Click(Ui.Get<Button>(d, "btnApply"));
                Ui.Idle(f);
                Assert.Equal(2f, Ui.Get<float>(f, "SnapSize"));
                Assert.True(Ui.Get<bool>(f, "bSnapGrid"));
                Assert.True(Ui.Get<bool>(f, "bRaysSh"));
                Assert.Equal(2, Ui.Get<int>(f, "nIsoMode"));

                // The service values: the project's units, the stops and over-attenuation shown; air and autoscale hidden.
                Assert.Equal("(ft)", Ui.Get<Label>(d, "lblGrid").Text);
                Assert.Equal("72|0", Ui.Get<TextBox>(d, "tbLev1").Text + "|" + Ui.Get<TextBox>(d, "tbOverAtt").Text);
                Assert.False(Ui.Get<GroupBox>(d, "grbAir").Visible || Ui.Get<GroupBox>(d, "groupBox2").Visible || Ui.Get<CheckBox>(d, "chbAirAbs").Visible);
                Func<float[]> colours = () => new[] { "Rp", "Gp", "Bp" }.SelectMany(n => Ui.Get<float[,]>(f, n).Cast<float>()).ToArray();
                float[] before = colours();
                // The top stop's colour is picked in the colour dialog: a swatch, then OK.
                Color picked = Color.Empty;
                Modal(x => x.Text == "Color", x =>
                {
                    var swatch = x.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).First(c => c.GetType().Name == "SmallColorControl");
                    picked = Ui.Get<Color>(swatch, "InternalColor");
                    Ui.Click(swatch);
                    Ui.Click(x.Controls.OfType<Button>().First(b => b.Text == "OK"));
                }, () => Ui.Click(Ui.Get<Button>(d, "btnCol0")));
                Assert.Equal(picked.ToArgb(), Ui.Get<Button>(d, "btnCol0").BackColor.ToArgb());
                Ui.Type(Ui.Get<TextBox>(d, "tbLev3"), "45");
                Assert.Single(Ui.Answering(DialogResult.OK, () => Ui.Type(Ui.Get<TextBox>(d, "tbOverAtt"), "6 dB")));
                Ui.Type(Ui.Get<TextBox>(d, "tbOverAtt"), "6");
                Ui.Click(Ui.Get<Button>(d, "btnOK"));
                Assert.False(d.Visible);
                Ui.Idle(f);
                Assert.Equal(45, Ui.Get<int[]>(f, "nLev")[3]);
                Assert.Equal(picked.ToArgb(), Color.FromArgb(Ui.Get<int[]>(f, "nR")[0], Ui.Get<int[]>(f, "nG")[0], Ui.Get<int[]>(f, "nB")[0]).ToArgb());
                Assert.Equal(6f, Ui.Get<DataBoxes>(f, "Bdat").OverAtt);
                Assert.Equal(60, Ui.Get<SpeakerData>(f, "SpData").IPValue[5]);
                Assert.NotEqual(before, colours());
            });
        }

        [Fact]
        public void AboutOpensAndClosesAndHelpWithoutTheManualSaysSo()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                string title = null, shown = null;
                Form about = null;
                Modal(d => d is AboutBox, d => { about = d; title = d.Text; shown = Ui.Get<Label>(d, "lblProduct").Text; d.AcceptButton.PerformClick(); },
                    Ui.Get<ToolStripMenuItem>(f, "aboutToolStripMenuItem").PerformClick);
                // The main window's name and revision.
                Assert.Equal("About " + f.Text, title);
                Assert.Equal(f.Text + "\nVersion 1.1.0.0", shown);
                Assert.False(about.Visible);

                // The manual is not part of the sources; opening it fails and the program says so.
                var msgs = Ui.Answering(DialogResult.OK, Ui.Get<ToolStripMenuItem>(f, "contentsToolStripMenuItem").PerformClick);
                Assert.Equal(new[] { "To view a Help please install Adobe Reader" }, msgs);
                Assert.Equal(Cursors.Default, f.Cursor);
                // The toolbar Help button does the same.
                Assert.Equal(msgs, Ui.Answering(DialogResult.OK, Ui.Get<ToolStripButton>(f, "helpToolStripButton").PerformClick));
                Assert.Equal(new[] { f }, Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToArray());
            });
        }
    }
}
