using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GARVITIA.Tests
{
    public class StartTests
    {
        // The level the program reads out while the left button is held on the map at room point
        // (x, y), given in the units shown.
        internal static float Level(CBT f, float x, float y)
        {
            var gl = Ui.Get<GL>(f, "GLwin");
            float rw = Ui.Get<float>(f, "RW"), rh = Ui.Get<float>(f, "RH");
            var at = new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round((x - Ui.Get<float>(f, "XGrmin")) * gl.Width / rw),
                (int)Math.Round((1 - (y - Ui.Get<float>(f, "YGrmin")) / rh) * gl.Height), 0);
            Ui.Raise(gl, "OnMouseDown", at);
            string s = Ui.Get<Label>(f, "lblPosSPL").Text;
            Ui.Raise(gl, "OnMouseUp", at);
            Assert.EndsWith(" dB", s);
            return float.Parse(s.Substring(s.IndexOf(':') + 1).Replace("dB", ""), CultureInfo.InvariantCulture);
        }

        // The highest level of the colour map the engine computed, at the band shown.
        internal static float MapMax(CBT f)
        {
            var spl = Ui.Get<float[,,]>(f, "SPL");
            int band = Ui.Get<int>(f, "iFr0");
            float max = 0;
            for (int i = 0; i < spl.GetLength(0); i++)
                for (int n = 0; n < spl.GetLength(1); n++) max = Math.Max(max, spl[i, n, band]);
            return max;
        }

        [Fact]
        public void FormStartsLoadsTheEngineAndMapsLevelsFallingWithDistance()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                Assert.True(f.Visible);
                Assert.NotEqual(IntPtr.Zero, Ui.Get<IntPtr>(f, "hDll"));
                Assert.True(Ui.Get<GL>(f, "GLwin").Visible);
                Assert.Equal("DRADETIA CBT Calculator", f.Text);
                // Array 1 stands at 1 ft, 15 ft and faces into the room along y = 15 ft.
                float[] levels = { Level(f, 5, 15), Level(f, 17, 15), Level(f, 35, 15) };
                Assert.True(levels[0] > levels[1] && levels[1] > levels[2] && levels[2] > 60, string.Join(" ", levels));
                // The colour map holds the engine's levels: its highest level lies near the array.
                Assert.True(MapMax(f) > levels[0], MapMax(f) + " " + levels[0]);

                // Started with a project: as on a real start, Load opens it when the start-up run
                // has just ended. The map still ends with its fine pass, as set by hand.
                Ui.Check(Ui.Get<CheckBox>(f, "chbSp2"), true);
                Ui.Idle(f);
                var byHand = ViewTests.OnScreen(Ui.Get<GL>(f, "GLwin"));
                string path = FileTests.Temp("start.cbt");
                FileTests.FileDialog(path, () => FileTests.Menu(f, "saveAsToolStripMenuItem"));
                f.Close();
                var ended = new System.Threading.ManualResetEventSlim();
                var opened = new System.Threading.ManualResetEventSlim();
                f = Ui.StartMain(g =>
                {
                    Ui.Get<System.ComponentModel.BackgroundWorker>(g, "bgWorker").DoWork += (s, e) => { if (!ended.IsSet) { ended.Set(); opened.Wait(10000); } };
                    Ui.Get<CheckBox>(g, "chbMic1").ForeColorChanged += (s, e) =>
                    {
                        ended.Wait(10000);
                        FileTests.FileDialog(path, () => FileTests.Menu(g, "openToolStripMenuItem"));
                        opened.Set();
                    };
                });
                Assert.Equal(0, PrintOptionsHelpTests.Differ(byHand, ViewTests.OnScreen(Ui.Get<GL>(f, "GLwin"))));
                System.IO.File.Delete(path);
            });
        }

        [Fact]
        public void UnitsConvertEveryShownLengthAndKeepTheLevels()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                var boxes = new[] { "tbSp1X", "tbSp1Y_1", "tbSp2X", "tbSp2Y_1", "tbSp3Y_1", "tbDistFrPl1", "tbDistRrPl1", "tbHeightFrPl1", "tbHeightRrPl1" }
                    .Select(n => Ui.Get<TextBox>(f, n)).ToArray();
                string[] ft = boxes.Select(b => b.Text).ToArray();
                float[] lev = { Level(f, 5, 15), Level(f, 30, 8) };

                Ui.Click(Ui.Get<RadioButton>(f, "rbMKgM"));
                Ui.Idle(f);
                Assert.Equal(2, Ui.Get<int>(f, "nUnits"));
                Assert.Equal("(m)", Ui.Get<Label>(f, "lblSp").Text);
                Assert.Equal("(m)", Ui.Get<Label>(f, "lblPl1").Text);
                for (int i = 0; i < boxes.Length; i++)
                    Assert.Equal(float.Parse(ft[i]) / 3.281f, float.Parse(boxes[i].Text), 0.05);
                Assert.Equal(lev[0], Level(f, 5 / 3.281f, 15 / 3.281f), 0.15);
                Assert.Equal(lev[1], Level(f, 30 / 3.281f, 8 / 3.281f), 0.15);
                Assert.True(Ui.Get<bool>(f, "bFileChange"));

                Ui.Click(Ui.Get<RadioButton>(f, "rbFtLbM"));
                Ui.Idle(f);
                Assert.Equal(ft, boxes.Select(b => b.Text).ToArray());
                Assert.Equal(lev, new[] { Level(f, 5, 15), Level(f, 30, 8) });
            });
        }
    }
}
