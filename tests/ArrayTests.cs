/*
 * xUnit tests that drive the main form the way a user would, all inside Ui.Run. Each test starts
 * the form, places a measurement point at (15, 2) ft, changes one control, and then checks three
 * things: black pixels in a captured plot, the engine's IPValue entries, and the 21 band levels.
 * The captured arrays are snapshots, so exact equality between them shows that a change was fully
 * undone. Rejected entries are answered through Ui.Answering, which returns the message texts
 * shown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GARVITIA.Tests
{
    // Speaker arrays: enabling, position, cabinet rows, aiming, gain/delay and EQ, through the main form.
    // Levels are read from the measurement point the user adds on the listener plane (LevFR row 0, 21 bands).
    public class ArrayTests
    {
        // The colour map as drawn, captured the way print preview captures it.
        static Bitmap Plot(CBT f)
        {
            // Settles pending work first, so the capture shows the latest settings.
            Ui.Idle(f);
            // bPrint is set before Refresh so that the repaint runs with it set; bmpPr is read
            // only after the repaint.
            Ui.Set(f, "bPrint", true);
            Ui.Get<GL>(f, "GLwin").Refresh();
            return Ui.Get<Bitmap>(f, "bmpPr");
        }

        // True where a speaker box (drawn black) covers plan point (x, y).
        static bool Box(CBT f, Bitmap plot, float x, float y)
        {
            Point p = Ui.Px(f, x, y);
            Color c = plot.GetPixel(p.X, p.Y);
            // Near-black means a channel sum below 30. For example, (10, 10, 9) sums to 29 and
            // counts, while a grey anti-aliased edge does not.
            return c.R + c.G + c.B < 30;
        }

        static float[] Levels(CBT f)
        {
            Ui.Idle(f);
            var l = Ui.Get<float[,]>(f, "LevFR");
            // Copies row 0 into a new array, so later recalculations cannot alter a snapshot taken
            // earlier.
            return Enumerable.Range(0, 21).Select(b => l[0, b]).ToArray();
        }

        // Right-click on the listener plane, "Add measurement point".
        static void AddMic(CBT f, float x, float y)
        {
            var gl = Ui.Get<GL>(f, "GLwin");
            Point p = Ui.Px(f, x, y);
            // Down, menu item, close, then up: the button is released only after the menu command
            // has run.
            Ui.Raise(gl, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
            var menu = Ui.Get<ContextMenuStrip>(f, "contMenuFR1");
            menu.Items[0].PerformClick();
            menu.Close();
            Ui.Raise(gl, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
        }

        static CBT Start()
        {
            var f = Ui.StartMain();
            // Every test reads its levels at this one point, so levels from different tests use
            // the same position.
            AddMic(f, 15, 2);
            return f;
        }

        static void Shifted(float[] before, float[] after, float dB)
        {
            // Precision 1 rounds both values to one decimal before comparing. For example, 80.0
            // shifted by -6 must read 74.0 after rounding.
            for (int b = 0; b < 21; b++) Assert.Equal(before[b] + dB, after[b], 1);
        }

        /// <summary>
        /// True when the largest band-by-band gap is above 0.5 dB; a uniform change of 0.4 dB
        /// counts as no difference.
        /// </summary>
        static bool Differ(float[] a, float[] b) => a.Zip(b, (x, y) => Math.Abs(x - y)).Max() > 0.5f;

        static T C<T>(CBT f, string name) => Ui.Get<T>(f, name);

        [Fact]
        public void EnabledArraysAreDrawnAndSumAndTheLastOneStaysOn()
        {
            Ui.Run(() =>
            {
                var f = Start();
                var sp1 = C<CheckBox>(f, "chbSp1"); var sp2 = C<CheckBox>(f, "chbSp2"); var sp3 = C<CheckBox>(f, "chbSp3");
                float[] only1 = Levels(f);
                var plot = Plot(f);
                Assert.True(Box(f, plot, 1.4f, 12.7f));            // array 1 at (1, 15) ft: box reaches down to 10.4
                Assert.False(Box(f, plot, 1.4f, 7.7f));            // array 2 at (1, 10) ft, off

                Ui.Check(sp2, true);
                // nBoxNum tracks how many arrays are enabled.
                Assert.Equal(2, Ui.Get<int>(f, "nBoxNum"));
                plot = Plot(f);
                Assert.True(Box(f, plot, 1.4f, 12.7f));
                Assert.True(Box(f, plot, 1.4f, 7.7f));
                float[] both = Levels(f);
                Assert.True(Differ(only1, both));

                Ui.Check(sp1, false);
                plot = Plot(f);
                Assert.False(Box(f, plot, 1.4f, 12.7f));
                Assert.True(Box(f, plot, 1.4f, 7.7f));
                float[] only2 = Levels(f);
                Assert.True(Differ(only2, both) && Differ(only2, only1));

                Ui.Check(sp3, true);
                // Array 3's box is checked at the same height relative to it as arrays 1 and 2
                // above.
                Assert.True(Box(f, Plot(f), 1.4f, 2.7f));
                float[] with3 = Levels(f);
                Assert.True(Differ(with3, only2));
                Ui.Check(sp3, false);
                // Exact equality: switching array 3 off again brings back exactly the array-2-only
                // result.
                Assert.Equal(only2, Levels(f));

                // Switching the last array off switches another one on.
                Ui.Check(sp2, false);
                // With only array 2 enabled, unchecking it re-checks array 1, so one array always
                // stays on, and the levels return exactly to the array-1-only snapshot.
                Assert.True(sp1.Checked);
                Assert.Equal(1, Ui.Get<int>(f, "nBoxNum"));
                Assert.Equal(only1, Levels(f));
                Ui.Check(sp1, false);
                Assert.True(sp2.Checked);
                Assert.Equal(1, Ui.Get<int>(f, "nBoxNum"));
                Assert.Equal(only2, Levels(f));
            });
        }

        [Fact]
        public void PositionTypedMovesTheArrayAndWrongEntriesAreRejected()
        {
            Ui.Run(() =>
            {
                var f = Start();
                var x = C<TextBox>(f, "tbSp1X"); var y = C<TextBox>(f, "tbSp1Y_1");
                float[] l0 = Levels(f);
                Assert.Equal("1", x.Text);
                Assert.Equal("15", y.Text);

                // X is typed without Enter; the Enter on Y then commits both values.
                Ui.Type(x, "4");
                Ui.TypeEnter(y, "8");
                Assert.Equal(4f, Ui.Get<float>(f, "Sp1X"));
                Assert.Equal(8f, Ui.Get<float>(f, "Sp1Y"));
                var plot = Plot(f);
                Assert.False(Box(f, plot, 1.4f, 12.7f));
                // Same offset from the array as before: (1 + 0.4, 15 - 2.3) was (1.4, 12.7), so
                // (4, 8) gives (4.4, 5.7).
                Assert.True(Box(f, plot, 4.4f, 5.7f));
                float[] l1 = Levels(f);
                Assert.True(Differ(l0, l1));

                // A rejected entry keeps the focus in its box, so each box is put right before the next one.
                var msgs = Ui.Answering(DialogResult.OK, () => Ui.Type(x, "abc"));
                Assert.Equal(new[] { "Wrong value for horizontal distance" }, msgs);
                Assert.True(x.Focused);
                msgs = Ui.Answering(DialogResult.OK, () => Ui.Type(x, "60"));        // the room is 50 ft wide
                Assert.Equal(new[] { "Speaker is outside the room boundaries" }, msgs);
                Ui.Type(x, "4");
                // Y = -1 lies below the room's lower edge.
                msgs = Ui.Answering(DialogResult.OK, () => Ui.TypeEnter(y, "-1"));
                Assert.Equal(new[] { "Speaker is outside the room boundaries" }, msgs);
                msgs = Ui.Answering(DialogResult.OK, () => Ui.Type(y, "1,5x"));
                Assert.Equal(new[] { "Wrong value for vertical distance" }, msgs);
                Ui.Type(y, "8");
                Assert.Equal(4f, Ui.Get<float>(f, "Sp1X"));
                Assert.Equal(8f, Ui.Get<float>(f, "Sp1Y"));
                // Exact equality shows that none of the rejected entries reached the engine.
                Assert.Equal(l1, Levels(f));
                // A project whose array stands at 12 ft while its row holds 8 (as an SPL-view drag
                // once left it): typing 12 into the row keeps 12 there, as metres show.
                string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cbt");
                FileTests.FileDialog(path, () => C<ToolStripMenuItem>(f, "saveAsToolStripMenuItem").PerformClick());
                byte[] file = System.IO.File.ReadAllBytes(path), at8 = BitConverter.GetBytes(8f);
                // The first four bytes matching 8f in machine byte order are taken as Sp1Y; First
                // throws if no match exists.
                int sp1Y = Enumerable.Range(0, file.Length - 4).First(i => file.Skip(i).Take(4).SequenceEqual(at8));
                BitConverter.GetBytes(12f).CopyTo(file, sp1Y);
                System.IO.File.WriteAllBytes(path, file);
                FileTests.FileDialog(path, () => C<ToolStripMenuItem>(f, "openToolStripMenuItem").PerformClick());
                System.IO.File.Delete(path);
                Assert.Equal(12f, Ui.Get<float>(f, "Sp1Y"));
                // After opening, the field holds 12 while the box still shows 8.
                Assert.Equal("8", y.Text);
                Ui.TypeEnter(y, "12");
                Ui.Click(C<RadioButton>(f, "rbMKgM"));
                // The metric view shows Sp1Y converted with one decimal, which proves the row now
                // holds 12 and not 8.
                Assert.Equal((12 / Ui.Get<float>(f, "m2Ft")).ToString("F01"), y.Text);
            });
        }


        [Fact]
        public void CabinetRowModelSettingsAndTapSetTheEngineInputs()
        {
            Ui.Run(() =>
            {
                var f = Start();
                // The same array the engine reads, so later asserts see updates without fetching
                // it again.
                int[] ip = Ui.Get<SpeakerData>(f, "SpData").IPValue;      // [90] model code, [93] tap of array 1
                var box = C<ComboBox>(f, "cbBox1_2"); var tap = C<ComboBox>(f, "cbTap1_2");
                var ms = C<CheckBox>(f, "chbMS1_2"); var bn = C<CheckBox>(f, "chbBN1_2");
                Assert.Equal(10, ip[90]);                                   // row 1: CBT70J+70JE, M, B
                Assert.False(box.Enabled);
                float[] l = Levels(f), p;

                // Selecting row 2 enables its controls and disables row 1's model box.
                Ui.Click(C<RadioButton>(f, "rbSp1_2"));              // row 2: CBT70J
                Assert.True(box.Enabled && ms.Enabled && bn.Enabled && tap.Enabled);
                Assert.False(C<ComboBox>(f, "cbBox1_1").Enabled);
                Assert.Equal(6, ip[90]);
                p = l; l = Levels(f);
                Assert.True(Differ(p, l));

                Ui.Choose(box, 1);                                          // CBT100LA
                // Six tap entries; index 0 is the impedance setting and stays selected after the
                // model changes.
                Assert.Equal(new[] { "8 Ω", "7.5 W", "15 W", "30 W", "60 W", "120 W" }, tap.Items.Cast<string>());
                Assert.Equal(0, tap.SelectedIndex);
                Assert.Equal(2, ip[90]);
                p = l; l = Levels(f);
                Assert.True(Differ(p, l));

                Ui.Check(ms, true);                                         // speech: less low end
                Assert.Equal("S", ms.Text);
                Assert.Equal(4, ip[90]);
                p = l; l = Levels(f);
                // The lowest band drops by more than 3 dB while band 20 is unchanged to one
                // decimal.
                Assert.True(l[0] < p[0] - 3);
                Assert.Equal(p[20], l[20], 1);

                Ui.Check(bn, true);                                         // narrow
                Assert.Equal("N", bn.Text);
                Assert.Equal(5, ip[90]);
                p = l; l = Levels(f);
                Assert.True(Differ(p, l));

                Ui.Choose(tap, 1);                                          // 7.5 W instead of the direct 120 W
                // ip[93] holds the index of the selected tap.
                Assert.Equal(1, ip[93]);
                p = l; l = Levels(f);
                // 10 * log10(7.5 / 120) = 10 * log10(0.0625), about -12.04 dB, applied to every
                // band.
                Shifted(p, l, (float)(10 * Math.Log10(7.5 / 120)));

                // The project saved and opened again with an EQ group of the 1 and 1.25 kHz bands
                // in row 2 (the file ends with the three arrays' groups, 4 rows x 8 x 22 bytes
                // each, then 145 bytes of other settings): the engine gets row 2's group, bit 0
                // set and band b at bit b + 1.
                string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cbt");
                FileTests.FileDialog(path, () => C<ToolStripMenuItem>(f, "saveAsToolStripMenuItem").PerformClick());
                byte[] file = System.IO.File.ReadAllBytes(path);
                // 3 * 4 * 8 * 22 = 2112 bytes of groups for all three arrays, and + 176 skips row
                // 1 of array 1. For a 10000-byte file this gives 10000 - 145 - 2112 + 176 = 7919.
                int row2 = file.Length - 145 - 3 * 4 * 8 * 22 + 8 * 22;
                // Byte 0 marks the first group as registered; bytes 11 and 12 are bands 10 and 11.
                file[row2] = file[row2 + 1 + 10] = file[row2 + 1 + 11] = 1;
                System.IO.File.WriteAllBytes(path, file);
                FileTests.FileDialog(path, () => C<ToolStripMenuItem>(f, "openToolStripMenuItem").PerformClick());
                // Group membership alone leaves the levels exactly as they were.
                Assert.Equal(l, Levels(f));
                // Bits 0, 11 and 12 give 1 + 2048 + 4096 = 6145.
                Assert.Equal(1 | 1 << 11 | 1 << 12, ip[314]);
                System.IO.File.Delete(path);

                Ui.Choose(box, 0);                                          // CBT50LA has no B/N
                Assert.Equal(5, tap.Items.Count);
                Assert.False(bn.Enabled);
                Assert.Equal(1, ip[90]);
                // Changing the model resets the tap index to 0.
                Assert.Equal(0, ip[93]);
                Ui.Click(C<RadioButton>(f, "rbSp1_1"));
                Assert.False(box.Enabled);
                Assert.Equal(10, ip[90]);
                Ui.Click(C<RadioButton>(f, "rbSp1_2"));
                Assert.False(bn.Enabled);
                // Going back to row 2 restores its model code and its disabled B/N box, so each
                // row keeps its own selection.
                Assert.Equal(1, ip[90]);
            });
        }

        // Direction of the drawn centre ray of array 1, degrees below the horizontal.
        static double RayAngle(CBT f)
        {
            PointF a = Ui.Get<PointF[]>(f, "pRst")[0], b = Ui.Get<PointF[]>(f, "pRend")[0];
            // The first ray only. For example, start (0, 10) and end (10, 6.36) give atan2(3.64,
            // 10), about 20 degrees.
            return Math.Atan2(a.Y - b.Y, b.X - a.X) * 180 / Math.PI;
        }

        [Fact]
        public void AimingAngleTypedAndSpunTurnsBoxAndRays()
        {
            Ui.Run(() =>
            {
                var f = Start();
                int[] ip = Ui.Get<SpeakerData>(f, "SpData").IPValue;      // [6] tilt of array 1, 0.1 deg, + down
                var sa = C<TextBox>(f, "tbSA1_1"); var spin = C<VScrollBar>(f, "vsbSA1d1_1");
                Ui.Check(C<CheckBox>(f, "cbRays"), true);
                float[] l = Levels(f), p;
                var plot = Plot(f);
                Assert.True(Box(f, plot, 1.4f, 12.7f));                    // middle of the upright box
                Assert.Equal(0, RayAngle(f), 1);

                Ui.Type(sa, "-20");                                         // 20 deg down
                // The typed sign is flipped and the value stored in tenths: -20 becomes 200.
                Assert.Equal(200, ip[6]);
                plot = Plot(f);
                Assert.False(Box(f, plot, 1.4f, 12.7f));
                Assert.True(Box(f, plot, 0.6f, 12.7f));                    // the middle, turned 20 deg down about the top
                Assert.Equal(20, RayAngle(f), 1);
                p = l; l = Levels(f);
                Assert.True(Differ(p, l));

                // A decrement raises the aim by a degree: -20 becomes -19 and ip[6] becomes 190.
                Ui.Scroll(spin, ScrollEventType.SmallDecrement, spin.Value - 1);   // up arrow: one degree up
                Assert.Equal("-19", sa.Text);
                Assert.Equal(190, ip[6]);
                Plot(f);
                Assert.Equal(19, RayAngle(f), 1);
                p = l; l = Levels(f);
                Assert.NotEqual(p, l);
                Ui.Scroll(spin, ScrollEventType.SmallIncrement, spin.Value + 1);
                // Two increments from -19 give -21, stored as 210.
                Ui.Scroll(spin, ScrollEventType.SmallIncrement, spin.Value + 1);
                Assert.Equal("-21", sa.Text);
                Assert.Equal(210, ip[6]);

                // Whole degrees only; Cancel puts the last angle back.
                var msgs = Ui.Answering(DialogResult.Cancel, () => Ui.TypeEnter(sa, "1.5"));
                Assert.Equal(new[] { "WRONG ANGLE!" }, msgs);
                Assert.Equal("-21", sa.Text);
                // The rejected entry leaves the engine at the last accepted angle.
                Assert.Equal(210, ip[6]);
            });
        }

        [Fact]
        public void GainAndDelayTypedAndSpunReachTheLevels()
        {
            Ui.Run(() =>
            {
                var f = Start();
                int[] ip = Ui.Get<SpeakerData>(f, "SpData").IPValue;      // [34+i] attenuation 0.1 dB, [62+i] delay us
                var att1 = C<TextBox>(f, "tbAtt1");
                float[] l0 = Levels(f);

                Ui.Type(att1, "-6");
                // The gain is stored in tenths of a dB without its sign: -6 becomes 60.
                Assert.Equal(60, ip[34]);
                Shifted(l0, Levels(f), -6);
                Ui.Scroll(C<VScrollBar>(f, "vsbAtt1"), ScrollEventType.SmallDecrement, 0);   // up arrow: +0.5 dB
                Assert.Equal("-5.5", att1.Text);
                Shifted(l0, Levels(f), -5.5f);
                var msgs = Ui.Answering(DialogResult.OK, () => Ui.TypeEnter(att1, "3"));
                Assert.Equal(new[] { "Gain value can not be positive" }, msgs);
                // 55 is the -5.5 dB left by the spinner; the rejected 3 did not change it.
                Assert.Equal(55, ip[34]);
                // Types the accepted value back so the box and the engine agree again.
                Ui.Type(att1, "-5.5");

                // Array 2 alone, then array 3 alone: their own spinners.
                Ui.Check(C<CheckBox>(f, "chbSp2"), true);
                // Array 1 is switched off so that only array 2's spinner affects the levels.
                Ui.Check(C<CheckBox>(f, "chbSp1"), false);
                l0 = Levels(f);
                Ui.Scroll(C<VScrollBar>(f, "vsbBoxAtt2"), ScrollEventType.SmallIncrement, 10);
                Assert.Equal("-0.5", C<TextBox>(f, "tbAtt2").Text);
                Shifted(l0, Levels(f), -0.5f);
                Ui.Check(C<CheckBox>(f, "chbSp3"), true);
                Ui.Check(C<CheckBox>(f, "chbSp2"), false);
                l0 = Levels(f);
                Ui.Scroll(C<VScrollBar>(f, "vsbBoxAtt3"), ScrollEventType.SmallIncrement, 10);
                Ui.Scroll(C<VScrollBar>(f, "vsbBoxAtt3"), ScrollEventType.SmallIncrement, 10);
                // Two increments of 0.5 dB each give -1.
                Assert.Equal("-1", C<TextBox>(f, "tbAtt3").Text);
                Shifted(l0, Levels(f), -1);

                // Arrays 2 and 3 together: a delay on either changes their sum.
                Ui.Check(C<CheckBox>(f, "chbSp2"), true);
                var del2 = C<TextBox>(f, "tbDel2"); var del3 = C<TextBox>(f, "tbDel3");
                float[] l = Levels(f), p;
                Ui.Type(del2, "1");                                         // steps of 0.022 ms: 0.99
                Assert.Equal("1.0", del2.Text);
                // 990 us is 45 steps of 22 us; the box rounds this to "1.0".
                Assert.Equal(990, ip[62]);
                p = l; l = Levels(f);
                Assert.True(Differ(p, l));
                Ui.Scroll(C<VScrollBar>(f, "vsbDel2"), ScrollEventType.SmallIncrement, 10);    // down arrow: one step less
                // One step fewer: 44 * 22 = 968.
                Assert.Equal(968, ip[62]);
                p = l; l = Levels(f);
                Assert.True(Differ(p, l));
                Ui.Scroll(C<VScrollBar>(f, "vsbDel3"), ScrollEventType.SmallDecrement, 0);     // up arrow: one step more
                Assert.Equal("0.022", del3.Text);
                // One step from zero: 22 us.
                Assert.Equal(22, ip[63]);
                p = l; l = Levels(f);
                Assert.True(Differ(p, l));
                msgs = Ui.Answering(DialogResult.OK, () => Ui.Type(del3, "-1"));
                Assert.Equal(new[] { "Delay value can not be negative" }, msgs);
                // The rejected negative delay leaves the stored value unchanged.
                Assert.Equal(22, ip[63]);
            });
        }

        [Fact]
        public void EqCutLowersItsBandOnlyAndCancelRestoresTheOpeningEq()
        {
            Ui.Run(() =>
            {
                var f = Start();
                // Pairs of (array, row); for array 3, array 3 is enabled and array 1 disabled
                // first, so only array 3 is heard.
                foreach (var (arr, row) in new[] { (1, 1), (1, 3), (3, 4) })
                {
                    if (arr == 3) { Ui.Check(C<CheckBox>(f, "chbSp3"), true); Ui.Check(C<CheckBox>(f, "chbSp1"), false); }
                    Ui.Click(C<RadioButton>(f, "rbSp" + arr + "_" + row));
                    float[] l0 = Levels(f);
                    Ui.Click(C<Button>(f, "btnBoxEQ" + arr));
                    var d = Ui.Get<DlgEq>(f, "EqDlg" + arr);
                    Assert.True(d.Visible);
                    Ui.Slide(Ui.Get<Fader>(d, "trbFreq11"), -6);            // 1 kHz, band 10
                    float[] l = Levels(f);
                    // Only band 10 drops by 6 dB; every other band matches to one decimal.
                    for (int b = 0; b < 21; b++) Assert.Equal(l0[b] - (b == 10 ? 6 : 0), l[b], 1);

                    Ui.Click(Ui.Get<Button>(d, "btnCancel"));
                    Assert.False(d.Visible);
                    // Exact equality: Cancel restores the EQ that was in place when the dialog
                    // opened.
                    Assert.Equal(l0, Levels(f));
                }

                // Two dialogs open: array 1's EQ pressed again keeps its cut in its own row 1, and
                // its row 3, the row array 3's dialog shows, gets none.
                Ui.Check(C<CheckBox>(f, "chbSp1"), true);
                Ui.Click(C<RadioButton>(f, "rbSp1_1"));
                Ui.Click(C<Button>(f, "btnBoxEQ1"));
                Ui.Slide(Ui.Get<Fader>(Ui.Get<DlgEq>(f, "EqDlg1"), "trbFreq11"), -6);
                Ui.Click(C<RadioButton>(f, "rbSp3_3"));
                Ui.Click(C<Button>(f, "btnBoxEQ3"));
                Ui.Click(C<Button>(f, "btnBoxEQ1"));
                // The first index is the row minus one, so row 1 is index 0 and row 3 is index 2.
                var eq = C<sbyte[,]>(f, "nEqAttFr1");
                Assert.Equal(-6, eq[0, 10]);
                Assert.Equal(new sbyte[21], Enumerable.Range(0, 21).Select(b => eq[2, b]).ToArray());
            });
        }
    }
}
