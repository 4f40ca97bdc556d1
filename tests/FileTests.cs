/*
 * Runs the main calculator form through whole file workflows: saving, opening, starting a new
 * project, exiting, and the settings that survive a restart. Shown and Levels turn the form's
 * visible inputs and computed results into strings, so a state taken before a step can be compared
 * with the state after it in one assert. FileDialog and Menu act for the user at the menus and at
 * the file dialogs. Because a file dialog blocks the call that opened it, a timer started
 * beforehand fills in the path and presses the button from inside the dialog's own message loop.
 * Temporary files get unique names, and each test deletes its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GARVITIA.Tests
{
    public class FileTests
    {
        /// <summary>
        /// Depth-first walk that yields each child before that child's own children, so controls
        /// inside nested panels are included.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));

        // What the form shows in its boxes, lists and ticks, with their enabled states.
        static string Shown(CBT f) => string.Join(";", All(f).Where(c => c is TextBox || c is ComboBox || c is ButtonBase)
            .Select(c => c.Name + "=" + c.Text + (c as CheckBox)?.Checked + (c as RadioButton)?.Checked + (c.Enabled ? "" : "-")));

        /// <summary>
        /// Joins four readings taken through StartTests helpers into one string, so a changed
        /// calculation shows up as a changed string.
        /// </summary>
        static string Levels(CBT f) => string.Join(" ", StartTests.Level(f, 8, 15), StartTests.Level(f, 20, 9), StartTests.Level(f, 40, 4), StartTests.MapMax(f));

        /// <summary>
        /// Eight hex digits of a fresh GUID keep tests and runs from sharing a file; name supplies
        /// the ending and extension.
        /// </summary>
        internal static string Temp(string name) => Path.Combine(Path.GetTempPath(), "garvitia-" + Guid.NewGuid().ToString("N").Substring(0, 8) + name);

        // Runs action; the file dialog it opens is answered as a user does: the path is typed as
        // the file name and the dialog's Save or Open button is pressed.
        internal static void FileDialog(string path, Action action)
        {
            // The timer keeps ticking while action is blocked in the modal dialog, because the
            // dialog pumps the same thread's messages. Ticks that come before the dialog appears
            // return early.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "DialogForm");
                if (d == null) return;
                // Stopping at the first find makes sure the dialog is answered only once.
                timer.Stop();
                Control label = All(d).First(c => c.Text == "File name:");
                // The file-name box is taken to be the combo box nearest in height to the "File
                // name:" label.
                All(d).OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = path;
                All(d).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
            timer.Start();
            // The finally block stops and disposes the timer even when action throws or no dialog
            // ever opened.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>
        /// DoEvents after the click lets the work the command queued run before the test checks
        /// anything.
        /// </summary>
        internal static void Menu(CBT f, string item) { Ui.Get<ToolStripMenuItem>(f, item).PerformClick(); Application.DoEvents(); }

        [Fact]
        public void SavedProjectOpensAgainAndAForeignFileLeavesTheProject()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                Ui.Type(Ui.Get<TextBox>(f, "tbProject"), "Hall A");
                // Any edit marks the project as changed and puts an asterisk after the title.
                Assert.True(Ui.Get<bool>(f, "bFileChange"));
                Assert.Equal("DRADETIA CBT Calculator*", f.Text);
                Ui.Check(Ui.Get<CheckBox>(f, "chbSp2"), true);
                Ui.Choose(Ui.Get<ComboBox>(f, "cbBox1_1"), 1);
                Ui.Choose(Ui.Get<ComboBox>(f, "cbBox2_1"), 0);
                Ui.Type(Ui.Get<TextBox>(f, "tbSA1_1"), "3");
                Ui.Type(Ui.Get<TextBox>(f, "tbSA2_1"), "-2");
                Ui.Type(Ui.Get<TextBox>(f, "tbAtt1"), "-4");
                Ui.Type(Ui.Get<TextBox>(f, "tbDel2"), "2.5");
                Ui.Type(Ui.Get<TextBox>(f, "tbDistRrPl1"), "35");
                Ui.Click(Ui.Get<Button>(f, "btnBoxEQ1"));
                var eq = Ui.Get<DlgEq>(f, "EqDlg1");
                // Moves the slider of the band at iFr0 in the form's first equalizer dialog to -6,
                // so the saved project carries an equalizer change too.
                Ui.Slide(Ui.Get<Fader>(eq, "trbFreq" + (Ui.Get<int>(f, "iFr0") + 1)), -6);
                Ui.Click(Ui.Get<Button>(eq, "btnOK"));
                Ui.Idle(f);
                // The snapshot is taken after Idle, so the later comparisons are made against a
                // finished calculation.
                string shown = Shown(f), levels = Levels(f), path = Temp("hall.cbt");

                // Save As writes the file, puts its name in the title and clears the changed flag.
                FileDialog(path, () => Menu(f, "saveAsToolStripMenuItem"));
                Assert.True(File.Exists(path));
                Assert.Equal("DRADETIA CBT Calculator - " + Path.GetFileName(path), f.Text);
                Assert.False(Ui.Get<bool>(f, "bFileChange"));

                Menu(f, "newToolStripMenuItem");
                Ui.Idle(f);
                Assert.Equal("", Ui.Get<TextBox>(f, "tbProject").Text);
                // New empties the project name and changes the results, so the equality checks
                // after Open show that the file brought them back.
                Assert.NotEqual(levels, Levels(f));

                FileDialog(path, () => Menu(f, "openToolStripMenuItem"));
                Ui.Idle(f);
                Assert.Equal(shown, Shown(f));
                Assert.Equal(levels, Levels(f));
                Assert.Equal("DRADETIA CBT Calculator - " + Path.GetFileName(path), f.Text);

                string other = Temp("notes.cbt");
                File.WriteAllText(other, "not a project");
                // A file without project content gives one message and leaves the open project,
                // its results and its title untouched.
                var msgs = Ui.Answering(DialogResult.OK, () => FileDialog(other, () => Menu(f, "openToolStripMenuItem")));
                Assert.Single(msgs);
                Ui.Idle(f);
                Assert.Equal(shown, Shown(f));
                Assert.Equal(levels, Levels(f));
                Assert.Equal("DRADETIA CBT Calculator - " + Path.GetFileName(path), f.Text);

                // Saved again when the file lies on a full device: the write fails, the error is
                // shown and the project stays unsaved.
                Ui.Type(Ui.Get<TextBox>(f, "tbProject"), "Hall C");
                File.Delete(path);
                // The saved file is replaced by a link to /dev/full, where every write fails for
                // lack of space. ln needs a Unix-like system.
                System.Diagnostics.Process.Start("ln", "-s /dev/full " + path).WaitForExit();
                msgs = Ui.Answering(DialogResult.OK, () => Menu(f, "saveToolStripMenuItem"));
                Assert.Single(msgs);
                Assert.Contains("full", msgs[0]);
                Assert.True(Ui.Get<bool>(f, "bFileChange"));
                Assert.Equal("DRADETIA CBT Calculator - " + Path.GetFileName(path) + "*", f.Text);
                // Exit, answered with Yes, saves into the same failure and leaves the window open.
                msgs = Ui.Answering(DialogResult.Yes, () => Menu(f, "exitToolStripMenuItem"));
                // Two messages appear: the save question, answered Yes, and then the write error.
                // The form stays visible.
                Assert.Equal(2, msgs.Count);
                Assert.True(f.Visible);
                File.Delete(path);
                File.Delete(other);
            });
        }

        [Fact]
        public void NewAsksToSaveChangesThenResetsAndRecalculates()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                string shown = Shown(f), levels = Levels(f), ask = "Do you want to save the changes to \"Untitled\"";
                var gain = Ui.Get<TextBox>(f, "tbAtt1");
                // The SPL lines of the start-up project, and those with the gain lowered.
                Func<float[,]> lines = () => (float[,])Ui.Get<float[][,]>(f, "SPLpl0")[0].Clone();
                // The lines are read while the SPL view is on, and the colour map view is restored
                // afterwards.
                Ui.Click(Ui.Get<RadioButton>(f, "rbSPL1"));
                Ui.Idle(f);
                // lines clones the first array, so a later recalculation cannot alter a copy
                // already taken.
                var start = lines();
                Ui.Type(gain, "-6");
                Ui.Idle(f);
                Assert.NotEqual(start, lines());
                Ui.Click(Ui.Get<RadioButton>(f, "rbColMap"));
                Ui.Idle(f);
                Assert.Equal("DRADETIA CBT Calculator*", f.Text);

                // Cancel at the save question leaves the edit and the changed flag in place.
                Assert.Equal(new[] { ask }, Ui.Answering(DialogResult.Cancel, () => Menu(f, "newToolStripMenuItem")));
                Assert.Equal("-6", gain.Text);
                Assert.True(Ui.Get<bool>(f, "bFileChange"));

                // No drops the edit, and the inputs, results and title return to their start-up
                // state.
                Assert.Equal(new[] { ask }, Ui.Answering(DialogResult.No, () => Menu(f, "newToolStripMenuItem")));
                Ui.Idle(f);
                Assert.Equal(shown, Shown(f));
                Assert.Equal(levels, Levels(f));
                Assert.Equal("DRADETIA CBT Calculator", f.Text);
                Assert.False(Ui.Get<bool>(f, "bFileChange"));
                // The SPL lines shown again are the new project's.
                Ui.Click(Ui.Get<RadioButton>(f, "rbSPL1"));
                Ui.Idle(f);
                Assert.Equal(start, lines());
                Ui.Click(Ui.Get<RadioButton>(f, "rbColMap"));

                Ui.Type(gain, "-6");
                string path = Temp("new.cbt");
                // Yes saves through the file dialog first and then starts the new project, so
                // afterwards the title carries no file name.
                Assert.Equal(new[] { ask }, Ui.Answering(DialogResult.Yes, () => FileDialog(path, () => Menu(f, "newToolStripMenuItem"))));
                Ui.Idle(f);
                Assert.True(File.Exists(path));
                Assert.Equal(shown, Shown(f));
                Assert.Equal("DRADETIA CBT Calculator", f.Text);
                File.Delete(path);
            });
        }

        [Fact]
        public void ExitAsksToSaveAndTheDefaultUnitComesBackAtTheNextStart()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                // Tools > Options: metres as the default unit.
                var timer = new Timer { Interval = 50 };
                // The Options dialog is answered from a timer the same way FileDialog answers file
                // dialogs: it picks metres, then presses OK.
                timer.Tick += (s, e) =>
                {
                    var d = Application.OpenForms.OfType<DlgOptionsN>().FirstOrDefault(x => x.Visible);
                    if (d == null) return;
                    timer.Stop();
                    Ui.Get<RadioButton>(d, "rbMKg").Checked = true;
                    Ui.Click(Ui.Get<Button>(d, "btnOK"));
                };
                timer.Start();
                Menu(f, "optionsToolStripMenuItem");
                timer.Dispose();
                Ui.Type(Ui.Get<TextBox>(f, "tbProject"), "Hall B");

                string ask = "Do you want to save the changes to \"Untitled\"";
                // Cancel at the exit question keeps the form open and working.
                Assert.Equal(new[] { ask }, Ui.Answering(DialogResult.Cancel, () => Menu(f, "exitToolStripMenuItem")));
                Assert.True(f.Visible);
                // The form works on: the arrow keys still step the frequency marker.
                var fr = Ui.Get<DoubleBufferPanel>(f, "panFR");
                Ui.Get<ToolStripMenuItem>(f, "showMarkerToolStripMenuItem").PerformClick();
                // A left click at a third of the panel width places the marker on a band, and
                // Right then steps Nmark by one.
                Ui.Raise(fr, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, fr.Width / 3, 5, 0));
                int band = Ui.Get<int>(f, "Nmark");
                ViewTests.Press(fr, Keys.Right);
                Assert.Equal(band + 1, Ui.Get<int>(f, "Nmark"));
                // No closes the form without saving and disposes it.
                Assert.Equal(new[] { ask }, Ui.Answering(DialogResult.No, () => Menu(f, "exitToolStripMenuItem")));
                Assert.True(f.IsDisposed);

                // The next start reads the settings file again. As on a real start, the first
                // calculation, started by the unit switch, ends while the form's Load still runs:
                // the test's own handlers hold each side until the other is there.
                Properties.Settings.Default.Reload();
                var atLoad = new System.Threading.ManualResetEventSlim();
                var worked = new System.Threading.ManualResetEventSlim();
                f = Ui.StartMain(g =>
                {
                    // The worker waits for the ForeColorChanged handler to start, and that handler
                    // waits for the worker to finish. Each wait is capped at 5 seconds, so the
                    // calculation ends while that handler is running.
                    Ui.Get<System.ComponentModel.BackgroundWorker>(g, "bgWorker").DoWork += (s, e) => { atLoad.Wait(5000); worked.Set(); };
                    Ui.Get<CheckBox>(g, "chbMic1").ForeColorChanged += (s, e) => { atLoad.Set(); worked.Wait(5000); };
                });
                // The metres choice saved through Options is back after the reload: the radio
                // button, the unit label and the value in tbSp1Y_1 all follow it.
                Assert.True(Ui.Get<RadioButton>(f, "rbMKgM").Checked);
                Assert.Equal("(m)", Ui.Get<Label>(f, "lblSp").Text);
                Assert.Equal("4.6", Ui.Get<TextBox>(f, "tbSp1Y_1").Text);
                Assert.Equal("", Ui.Get<TextBox>(f, "tbProject").Text);
                Assert.False(Ui.Get<bool>(f, "bFileChange"));
                // It draws the same map as New in metres.
                var gl = Ui.Get<GL>(f, "GLwin");
                var start = ViewTests.OnScreen(gl);
                Menu(f, "newToolStripMenuItem");
                Ui.Idle(f);
                var now = ViewTests.OnScreen(gl);
                // A Differ count of 0 means the map drawn at start-up and the map drawn after New
                // are identical.
                Assert.Equal(0, PrintOptionsHelpTests.Differ(start, now));
                // With nothing changed, Close asks no question, so Answering collects no text.
                Assert.Empty(Ui.Answering(DialogResult.Cancel, () => f.Close()));
                Assert.True(f.IsDisposed);
            });
        }
    }
}
