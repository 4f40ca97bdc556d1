/*
 * Drives the equalizer and options dialogs on a live UI thread through the Ui helpers. The tests
 * check that slider moves, typed levels and button clicks reach the public fields and raise Apply
 * or Cancel. Each DlgEq test builds its dialog through Open, whose optional callback sets fields
 * before Show, so the dialog loads those values into its controls. Rejected entries raise message
 * boxes, which Ui.Answering answers and whose texts it hands back for counting and checking. The
 * count of Apply calls shows which actions commit a value.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace GARVITIA.Tests
{
    public class DlgEqTests
    {
        /// <summary>
        /// Bands are counted from 0 while the control names count from 1, so band 4 maps to
        /// trbFreq5 and tbValFreq5.
        /// </summary>
        static Fader Slider(DlgEq d, int band) => Ui.Get<Fader>(d, "trbFreq" + (band + 1));
        static TextBox Box(DlgEq d, int band) => Ui.Get<TextBox>(d, "tbValFreq" + (band + 1));

        static DlgEq Open(Action<DlgEq> before = null)
        {
            // nB is set to 2 here, and the Flat test reads it back in every Apply as the leading
            // "2:".
            var d = new DlgEq { nDlg = 1, nB = 2 };
            // Runs before Show so that fields set by a test are the ones the dialog puts on its
            // sliders when it loads.
            before?.Invoke(d);
            d.Show();
            // DoEvents lets the shown dialog handle its pending messages before the test starts
            // acting on it.
            Application.DoEvents();
            return d;
        }

        [Fact]
        public void SliderAndTypedLevelChangeTheirBandAndWrongEntriesAreRejected()
        {
            Ui.Run(() =>
            {
                var d = Open();
                int applied = 0;
                d.Apply += (s, e) => applied++;

                // Each committed change raises Apply once: applied is 1 after the slide, 2 after
                // the typed 3 and 3 after "off", and the two rejected entries leave it at 3.
                Ui.Slide(Slider(d, 4), -6);
                Assert.Equal(-6, d.nAttFr[4]);
                Assert.Equal("-6", Box(d, 4).Text);
                Assert.Equal(1, applied);

                Ui.Type(Box(d, 9), "3");
                Assert.Equal(3, d.nAttFr[9]);
                Assert.Equal(3, Slider(d, 9).Value);
                Assert.Equal(2, applied);

                // "off" stores -19, which is the same value the slider shows at its Minimum.
                Ui.Type(Box(d, 0), "off");
                Assert.Equal(-19, d.nAttFr[0]);
                Assert.Equal(Slider(d, 0).Minimum, Slider(d, 0).Value);

                // 9 lies above the accepted range and "abc" is not a number. Each brings up one
                // message box, and neither changes band 9 from 3 nor raises Apply.
                var msgs = Ui.Answering(DialogResult.OK, () => Ui.Type(Box(d, 9), "9"));
                Assert.Contains("The entered value is out of limits", msgs);
                msgs = Ui.Answering(DialogResult.OK, () => Ui.Type(Box(d, 9), "abc"));
                Assert.Single(msgs);
                Assert.Equal(3, d.nAttFr[9]);
                Assert.Equal(3, applied);

                // Enter commits a typed level as leaving the box does.
                Ui.TypeEnter(Box(d, 12), "-4");
                Assert.Equal(-4, d.nAttFr[12]);
                Assert.Equal(-4, Slider(d, 12).Value);
                Assert.Equal(4, applied);
            });
        }

        [Fact]
        public void FlatResetsBandsAndApplyAndOkCarryTheValues()
        {
            Ui.Run(() =>
            {
                // Values set before Show reach the sliders, so band 3 shows -5 right after
                // opening.
                var d = Open(x => { x.nAttFr[3] = -5; x.nAttFr[20] = 4; });
                Assert.Equal(-5, Slider(d, 3).Value);
                var seen = new System.Collections.Generic.List<string>();
                // Each Apply records nB and bands 3, 20 and 7 as text, so the sequence of entries
                // shows what every step handed over.
                d.Apply += (s, e) => { var q = (DlgEq)s; seen.Add(q.nB + ":" + q.nAttFr[3] + "," + q.nAttFr[20] + "," + q.nAttFr[7]); };

                Ui.Click(Ui.Get<Button>(d, "btnApply"));
                Ui.Click(Ui.Get<Button>(d, "btnFlat"));
                Assert.Equal(0, Slider(d, 3).Value);
                Assert.Equal("0", Box(d, 20).Text);
                Ui.Slide(Slider(d, 7), -2);
                Ui.Click(Ui.Get<Button>(d, "btnOK"));

                // Apply gives the loaded -5 and 4. Flat sets every band to 0 and raises Apply by
                // itself. The slide on band 7 adds -2, and OK raises Apply once more with the same
                // values before hiding the dialog.
                Assert.Equal(new[] { "2:-5,4,0", "2:0,0,0", "2:0,0,-2", "2:0,0,-2" }, seen.ToArray());
                Assert.False(d.Visible);
            });
        }

        [Fact]
        public void CancelRaisesCancelAndNoApply()
        {
            Ui.Run(() =>
            {
                var d = Open();
                int applied = 0, cancelled = 0;
                d.Apply += (s, e) => applied++;
                d.Cancel += (s, e) => cancelled++;
                // Cancel hides the dialog and raises Cancel once with no Apply.
                Ui.Click(Ui.Get<Button>(d, "btnCancel"));
                Assert.Equal(0, applied);
                Assert.Equal(1, cancelled);
                Assert.False(d.Visible);
            });
        }

        [Fact]
        public void SlidersOfALoadedGroupMoveTogether()
        {
            Ui.Run(() =>
            {
                var d = Open(x =>
                {
                    // Group 1 is switched on with bands 5 and 6 as members before load; band 6
                    // starts at -4 while band 5 stays at 0.
                    x.SlGroup[1].bGroup = true;
                    x.SlGroup[1].bSlNum[5] = x.SlGroup[1].bSlNum[6] = true;
                    x.nAttFr[6] = -4;
                });
                Assert.True(Slider(d, 5).bGroup);
                Assert.Equal(1, Slider(d, 6).nGroup);
                // Bands outside every group report nGroup -1.
                Assert.Equal(-1, Slider(d, 7).nGroup);

                // Moving band 5 from 0 to 3 shifts band 6 by the same 3, from -4 to -1, and leaves
                // band 7 at 0.
                Ui.Slide(Slider(d, 5), 3);
                Assert.Equal(3, d.nAttFr[5]);
                Assert.Equal(-1, d.nAttFr[6]);
                Assert.Equal(-1, Slider(d, 6).Value);
                Assert.Equal(0, d.nAttFr[7]);

                // "off" is refused for a grouped band with the group's range message, so band 6
                // keeps -1.
                var msgs = Ui.Answering(DialogResult.OK, () => Ui.Type(Box(d, 6), "off"));
                Assert.Contains("For group are allowed values from +6 dB to -18 dB", msgs);
                Assert.Equal(-1, d.nAttFr[6]);
            });
        }
    }

    public class DlgOptionsTests
    {
        [Fact]
        public void EditedValuesComeBackOnApplyAndOkAndAWrongEntryIsRejected()
        {
            Ui.Run(() =>
            {
                // With nUnits 1 the temperature box shows 68 for a stored 20, and 50 typed later
                // comes back as Temp 10. The box and the field therefore hold temperature in
                // different units.
                var d = new DlgOptionsN { nUnits = 1, Temp = 20, Humid = 40, SnapSize = 0.5f, nIsoMode = 1, SPLmax = 110, SPLmin = 70 };
                d.bSnapGrid = false; d.nDefUnits = 1; d.bRaysSh = true; d.bAutoSc = true; d.bAirAbs = true;
                int applied = 0;
                d.Apply += (s, e) => applied++;
                d.Show();
                Application.DoEvents();
                Assert.Equal("68", Ui.Get<TextBox>(d, "tbTemp").Text);
                Assert.Equal("40", Ui.Get<TextBox>(d, "tbHumid").Text);

                var msgs = Ui.Answering(DialogResult.OK, () =>
                {
                    // The text is set without leaving the box. Apply reads it, finds that x1 is
                    // not a number, shows one message and raises no Apply, leaving SnapSize at
                    // 0.5.
                    Ui.Get<TextBox>(d, "tbSnapGrid").Text = "x1";
                    Ui.Click(Ui.Get<Button>(d, "btnApply"));
                });
                Assert.Single(msgs);
                Assert.Equal(0, applied);
                Assert.Equal(0.5f, d.SnapSize);

                // OK with the wrong entry keeps the dialog open.
                Assert.Single(Ui.Answering(DialogResult.OK, () => Ui.Click(Ui.Get<Button>(d, "btnOK"))));
                Assert.True(d.Visible);
                Assert.Equal(0, applied);

                Ui.Get<TextBox>(d, "tbSnapGrid").Text = "0.25";
                Ui.Get<CheckBox>(d, "chbSnap").Checked = true;
                // rbIso3 comes back as nIsoMode 3, and rbMKg as nDefUnits 2 in place of the
                // starting 1.
                Ui.Get<RadioButton>(d, "rbIso3").Checked = true;
                Ui.Get<RadioButton>(d, "rbMKg").Checked = true;
                Ui.Get<CheckBox>(d, "chbRaysSh").Checked = false;
                Ui.Get<CheckBox>(d, "chbAutoSc").Checked = false;
                Ui.Get<CheckBox>(d, "chbAirAbs").Checked = false;
                Ui.TypeEnter(Ui.Get<TextBox>(d, "tbTemp"), "50");
                Ui.Type(Ui.Get<TextBox>(d, "tbHumid"), "55");
                // A small decrement of this vertical bar raises humidity by one, from 55 to 56.
                // The small increment on vsbScaleMin lowers SPLmin from 70 to 69.
                Ui.Scroll(Ui.Get<VScrollBar>(d, "vsbHumid"), ScrollEventType.SmallDecrement, 0);
                // tbScaleMax is only set, not committed by a key or a focus change, yet OK still
                // carries 90 into SPLmax.
                Ui.Get<TextBox>(d, "tbScaleMax").Text = "90";
                Ui.Scroll(Ui.Get<VScrollBar>(d, "vsbScaleMin"), ScrollEventType.SmallIncrement, 0);
                Ui.Click(Ui.Get<Button>(d, "btnOK"));

                Assert.Equal(1, applied);
                Assert.Equal(0.25f, d.SnapSize);
                Assert.True(d.bSnapGrid);
                Assert.Equal(3, d.nIsoMode);
                Assert.Equal(2, d.nDefUnits);
                Assert.False(d.bRaysSh);
                Assert.False(d.bAutoSc);
                Assert.False(d.bAirAbs);
                Assert.Equal(10f, d.Temp, 3);
                Assert.Equal(56f, d.Humid);
                Assert.Equal(90f, d.SPLmax);
                Assert.Equal(69f, d.SPLmin);
            });
        }
    }
}
