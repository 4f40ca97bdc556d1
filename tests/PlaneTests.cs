using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GARVITIA.Tests
{
    // Listener planes, locks, the mouse on the plot and its right-click menus. The start-up
    // project (feet): array 1 at (1, 15), plane 1 from (5, 2) to (20, 2), room width 50.
    public class PlaneTests
    {
        static void Mouse(Control c, string ev, MouseButtons b, Point p) =>
            Ui.Raise(c, "OnMouse" + ev, new MouseEventArgs(b, b == MouseButtons.None ? 0 : 1, p.X, p.Y, 0));

        // Points at a, presses, drags to b and releases.
        static void Drag(Control c, Point a, Point b)
        {
            Mouse(c, "Move", MouseButtons.None, a);
            Mouse(c, "Down", MouseButtons.Left, a);
            Mouse(c, "Move", MouseButtons.Left, new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2));
            Mouse(c, "Move", MouseButtons.Left, b);
            Mouse(c, "Up", MouseButtons.Left, b);
        }

        // Right-clicks at p and chooses an item of the menu that opens.
        static void Menu(Control c, Point p, string item, CBT f)
        {
            Mouse(c, "Down", MouseButtons.Right, p);
            Mouse(c, "Up", MouseButtons.Right, p);
            var mi = Ui.Get<ToolStripMenuItem>(f, item);
            Assert.True(mi.Enabled, item);
            mi.PerformClick();
            Application.DoEvents();
            Ui.Idle(f);
        }

        // Levels the engine computed along a plane at the map frequency.
        static float[] Along(CBT f, int plane)
        {
            var s = Ui.Get<float[,,]>(f, "SPLpl");
            int fr = Ui.Get<int>(f, "iFr0");
            return Enumerable.Range(0, 100).Select(k => s[k, plane, fr]).ToArray();
        }

        // The level on a plane at horizontal position x, as the engine computed it there.
        static float OnPlane(CBT f, int plane, float x)
        {
            var pc = Ui.Get<float[,]>(f, "PlaneCoords");
            return Along(f, plane)[(int)Math.Round((x - pc[plane, 0]) / (pc[plane, 1] - pc[plane, 0]) * 99)];
        }

        // Levels of the SPL-lines view on a plane, one per ray angle, at the first frequency.
        static float[] Lines(CBT f, int plane)
        {
            var s = Ui.Get<float[][,]>(f, "SPLpl0")[plane];
            int fr = Ui.Get<ComboBox>(f, "cbFreq1").SelectedIndex;
            return Enumerable.Range(0, s.GetLength(0)).Select(k => s[k, fr]).ToArray();
        }

        static float[] Levels(CBT f, int n) => Enumerable.Range(0, 21).Select(b => Ui.Get<float[,]>(f, "LevFR")[n, b]).ToArray();

        static T C<T>(CBT f, string name) => Ui.Get<T>(f, name);

        // The points in these tests are in feet, whatever default units an earlier start saved.
        [Fact]
        public void LocksRefuseDraggingArraysAndPlanes()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                var gl = C<GL>(f, "GLwin");
                var pc = C<float[,]>(f, "PlaneCoords");
                float[] before = Along(f, 0);
                Ui.Check(C<CheckBox>(f, "cbLockSp"), true);
                Ui.Check(C<CheckBox>(f, "cbLockPlanes"), true);

                Drag(gl, Ui.Px(f, 1, 15), Ui.Px(f, 10, 12));
                Drag(gl, Ui.Px(f, 20, 2), Ui.Px(f, 30, 6));
                Drag(gl, Ui.Px(f, 12.5f, 2), Ui.Px(f, 12.5f, 8));
                Ui.Idle(f);
                Assert.Equal(new[] { 1f, 15f }, new[] { C<float>(f, "Sp1X"), C<float>(f, "Sp1Y") });
                Assert.Equal("1", C<TextBox>(f, "tbSp1X").Text);
                Assert.Equal(new[] { 5f, 20f, 2f, 2f }, new[] { pc[0, 0], pc[0, 1], pc[0, 2], pc[0, 3] });
                Assert.Equal("20", C<TextBox>(f, "tbDistRrPl1").Text);
                Assert.Equal(before, Along(f, 0));

                // Unlocked, pointing at the array and the plane end arms them again.
                Ui.Check(C<CheckBox>(f, "cbLockSp"), false);
                Ui.Check(C<CheckBox>(f, "cbLockPlanes"), false);
                Mouse(gl, "Move", MouseButtons.None, Ui.Px(f, 1, 15));
                Assert.True(C<bool>(f, "bBoxes1"));
                Mouse(gl, "Move", MouseButtons.None, Ui.Px(f, 20, 2));
                Assert.True(C<bool[]>(f, "bRrPl")[0]);
            });
        }

        [Fact]
        public void PlaneBoxesSetCoordinatesAndRoomWidthRescales()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                var pc = C<float[,]>(f, "PlaneCoords");
                float[] before = Along(f, 0);
                string[] cols = { "tbDistFrPl", "tbDistRrPl", "tbHeightFrPl", "tbHeightRrPl" };
                // Planes 2-4 typed in; the last box of each with Enter.
                for (int p = 1; p < 4; p++)
                    for (int c = 0; c < 4; c++)
                    {
                        var tb = C<TextBox>(f, cols[c] + (p + 1));
                        string v = new[] { 4 + p, 24 + p, 4 * p, 4 * p + 2 }[c].ToString();
                        if (c == 3) Ui.TypeEnter(tb, v); else Ui.Type(tb, v);
                    }
                Ui.Type(C<TextBox>(f, "tbDistRrPl1"), "30");
                Ui.Idle(f);
                for (int p = 1; p < 4; p++)
                {
                    Assert.Equal(new float[] { 4 + p, 24 + p, 4 * p, 4 * p + 2 }, new[] { pc[p, 0], pc[p, 1], pc[p, 2], pc[p, 3] });
                    Assert.Equal(14 + p, C<float[]>(f, "CntrPlX")[p]);
                    Assert.True(C<bool[]>(f, "bDrawPL")[p]);
                    Assert.True(Along(f, p).All(l => l > 0));
                }
                Assert.Equal(30f, pc[0, 1]);
                Assert.Equal(17.5f, C<float[]>(f, "CntrPlX")[0]);
                // Plane 1 keeps its front end and its levels there; its far end moved.
                Assert.Equal(before[0], Along(f, 0)[0]);
                Assert.NotEqual(before[99], Along(f, 0)[99]);

                var msgs = Ui.Answering(DialogResult.OK, () => Ui.Type(C<TextBox>(f, "tbDistFrPl1"), "5x"));
                Assert.Equal(new[] { "Error! Please reenter value for distance." }, msgs);
                Assert.Equal(5f, pc[0, 0]);
                Ui.Type(C<TextBox>(f, "tbDistFrPl1"), "6");
                Assert.Equal(6f, pc[0, 0]);

                // Room width 34 rounds to 30 ft; the array at height 15 is brought into the room.
                var xmax = C<TextBox>(f, "tbXmax");
                Ui.Type(xmax, "34");
                Ui.Idle(f);
                Assert.Equal(30f, C<float>(f, "RW"));
                Assert.Equal("30", xmax.Text);
                // The axes are drawn at the scale of the rounded width.
                Assert.Equal(C<Control>(f, "panelRoom").Width / 30f, C<float>(f, "Xint"));
                Assert.Equal(15f * 30 / 32, C<float>(f, "Sp1Y"));
                Assert.Equal((15f * 30 / 32).ToString("F01"), C<TextBox>(f, "tbSp1Y_1").Text);
                msgs = Ui.Answering(DialogResult.OK, () => Ui.TypeEnter(xmax, "-5"));
                Assert.Equal(new[] { "Error! Please reenter value for room width." }, msgs);
                Assert.Equal(30f, C<float>(f, "RW"));
            });
        }

        [Fact]
        public void ColourMapDragsPointArrayAndPlaneEndAndHoverClearsOnLeave()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                var gl = C<GL>(f, "GLwin");
                var pc = C<float[,]>(f, "PlaneCoords");

                Mouse(gl, "Move", MouseButtons.None, Ui.Px(f, 9, 2));
                Assert.True(C<bool[]>(f, "bSel")[0]);
                Ui.Raise(gl, "OnMouseLeave", EventArgs.Empty);
                Assert.False(C<bool[]>(f, "bSel")[0]);

                // A point dragged off the plane lands on the plane below the pointer, with the
                // level the plane has there.
                Menu(gl, Ui.Px(f, 10, 2), "showFRToolStripMenuItem", f);
                Drag(gl, Ui.Px(f, 10, 2), Ui.Px(f, 8, 5));
                Ui.Idle(f);
                Assert.Equal(3f, C<float[]>(f, "mXw")[0], 1);
                Assert.InRange(Levels(f, 0)[C<int>(f, "iFr0")] - OnPlane(f, 0, 8), -0.2f, 0.2f);

                // The array dragged with its row 2 selected: row 2 takes the height, row 1 keeps its own.
                Ui.Click(C<RadioButton>(f, "rbSp1_2"));
                Ui.Idle(f);
                float[] before = Along(f, 0);
                Drag(gl, Ui.Px(f, 1, 15), Ui.Px(f, 10, 12));
                Ui.Idle(f);
                Assert.Equal(10f, C<float>(f, "Sp1X"), 1);
                Assert.Equal(12f, C<float>(f, "Sp1Y"), 1);
                Assert.Equal(C<float>(f, "Sp1Y"), C<float[]>(f, "Sp1YA")[1]);
                Assert.Equal(C<float>(f, "Sp1Y"), float.Parse(C<TextBox>(f, "tbSp1Y_2").Text), 1);
                Assert.Equal("15", C<TextBox>(f, "tbSp1Y_1").Text);
                Assert.Equal(C<float>(f, "Sp1X").ToString("F01"), C<TextBox>(f, "tbSp1X").Text);
                float[] after = Along(f, 0);
                Assert.NotEqual(before[50], after[50]);

                Drag(gl, Ui.Px(f, 20, 2), Ui.Px(f, 30, 2));
                Ui.Idle(f);
                Assert.Equal(30f, pc[0, 1], 1);
                Assert.Equal(pc[0, 1].ToString("F01"), C<TextBox>(f, "tbDistRrPl1").Text);
                Assert.Equal((5 + pc[0, 1]) / 2, C<float[]>(f, "CntrPlX")[0]);
                Assert.Equal(after[0], Along(f, 0)[0]);
                Assert.NotEqual(after[99], Along(f, 0)[99]);

                // Plane 2 typed in upright, its rear end below its front end, with a point on it:
                // the point stays where it was along the plane, as its rear end is typed lower or
                // dragged and as its front end is dragged, and it can be dragged along the plane.
                float[] mx = C<float[]>(f, "mXw"), my = C<float[]>(f, "mYw");
                Ui.Type(C<TextBox>(f, "tbDistFrPl2"), "40");
                Ui.Type(C<TextBox>(f, "tbDistRrPl2"), "40");
                Ui.Type(C<TextBox>(f, "tbHeightFrPl2"), "12");
                Ui.Type(C<TextBox>(f, "tbHeightRrPl2"), "4");
                Ui.Idle(f);
                Menu(gl, Ui.Px(f, 40, 9), "showFRToolStripMenuItem", f);
                Assert.Equal(1, C<int[]>(f, "nNumPlane")[1]);
                float d = my[1];
                Assert.Equal(-3f, d, 0);
                Ui.Type(C<TextBox>(f, "tbHeightRrPl2"), "2");
                Assert.Equal(d, my[1], 3);
                Drag(gl, Ui.Px(f, 40, 2), Ui.Px(f, 40, 1));
                Assert.Equal(1f, pc[1, 3], 0);
                Assert.Equal(d, my[1], 3);
                Drag(gl, Ui.Px(f, 40, 12), Ui.Px(f, 40, 13));
                Assert.Equal(13f, pc[1, 2], 0);
                Assert.Equal(d, my[1], 3);
                Assert.Equal(0f, mx[1], 3);
                Drag(gl, Ui.Px(f, 40, pc[1, 2] + d), Ui.Px(f, 40, 6));
                Ui.Idle(f);
                Assert.Equal(6f, pc[1, 2] + my[1], 0);
                Assert.True(C<bool[]>(f, "bFR")[1]);
            });
        }

        [Fact]
        public void SplViewDragsPointArrayAndPlaneEnd()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                var room = C<Panel>(f, "panelRoom");
                var pc = C<float[,]>(f, "PlaneCoords");
                bool[] fr = C<bool[]>(f, "bFR");
                float[] mx = C<float[]>(f, "mXw"), my = C<float[]>(f, "mYw");
                C<RadioButton>(f, "rbSPL1").Checked = true;
                Ui.Idle(f);
                Assert.True(room.Visible);

                Menu(room, Ui.Px(f, 10, 2), "showFRToolStripMenuItem", f);
                Menu(room, Ui.Px(f, 18, 2), "showFRToolStripMenuItem", f);
                float[] lev = Levels(f, 0);
                Drag(room, Ui.Px(f, 10, 2), Ui.Px(f, 15, 6));
                Ui.Idle(f);
                Assert.Equal(10f, mx[0], 1);
                Assert.Equal(0f, my[0]);
                Assert.NotEqual(lev, Levels(f, 0));

                float[] before = Lines(f, 0);
                Drag(room, Ui.Px(f, 1, 15), Ui.Px(f, 10, 12));
                Ui.Idle(f);
                Assert.Equal(10f, C<float>(f, "Sp1X"), 1);
                Assert.Equal(C<float>(f, "Sp1Y").ToString("F01"), C<TextBox>(f, "tbSp1Y_1").Text);
                Assert.NotEqual(before, Lines(f, 0));

                // Pulling the rear end in to (16, 5): point 1 (10 ft along) turns with the plane,
                // point 2 (13 ft along) now lies beyond its end and is dropped.
                Drag(room, Ui.Px(f, 20, 2), Ui.Px(f, 16, 5));
                Ui.Idle(f);
                Assert.Equal(5f, pc[0, 3], 1);
                Assert.Equal(pc[0, 3].ToString("F01"), C<TextBox>(f, "tbHeightRrPl1").Text);
                Assert.Equal(10f, (float)Math.Sqrt(mx[0] * mx[0] + my[0] * my[0]), 1);
                Assert.True(my[0] > 0);
                Assert.Equal(new[] { true, false }, fr.Take(2));
                Assert.True(C<CheckBox>(f, "chbMic1").Enabled);
                Assert.False(C<CheckBox>(f, "chbMic2").Enabled);

                Mouse(room, "Move", MouseButtons.None, Ui.Px(f, 16, 5));
                Assert.True(C<bool[]>(f, "bRrPl")[0]);
                Ui.Raise(room, "OnMouseLeave", EventArgs.Empty);
                Assert.False(C<bool[]>(f, "bRrPl")[0]);

                // The dragged height is the selected row's: shown again in metres.
                Ui.Click(C<RadioButton>(f, "rbMKgM"));
                Ui.Idle(f);
                Assert.Equal((C<float>(f, "Sp1Y") / C<float>(f, "m2Ft")).ToString("F01"), C<TextBox>(f, "tbSp1Y_1").Text);
            });
        }

        [Fact]
        public void RightClickMenusAddAndRemovePointsAndPlanes()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                var gl = C<GL>(f, "GLwin");
                var pc = C<float[,]>(f, "PlaneCoords");
                bool[] fr = C<bool[]>(f, "bFR");
                var mic = Enumerable.Range(1, 6).Select(i => C<CheckBox>(f, "chbMic" + i)).ToArray();

                Menu(gl, Ui.Px(f, 10, 2), "showFRToolStripMenuItem", f);
                // Off any point, "remove point" is disabled; the only plane cannot be deleted.
                Assert.False(C<ToolStripMenuItem>(f, "hideFRToolStripMenuItem").Enabled);
                Assert.False(C<ToolStripMenuItem>(f, "deletePlaneToolStripMenuItem").Enabled);
                Menu(gl, Ui.Px(f, 15, 2), "showFRToolStripMenuItem", f);
                Assert.Equal(new[] { true, true, false }, fr.Take(3));
                Assert.Equal(5f, C<float[]>(f, "mXw")[0], 1);
                Assert.True(mic[0].Enabled && mic[1].Enabled);
                int b = C<int>(f, "iFr0");
                Assert.InRange(Levels(f, 0)[b] - OnPlane(f, 0, 10), -0.2f, 0.2f);
                Assert.InRange(Levels(f, 1)[b] - OnPlane(f, 0, 15), -0.2f, 0.2f);

                Menu(gl, Ui.Px(f, 10, 2), "hideFRToolStripMenuItem", f);
                Assert.Equal(new[] { false, true }, fr.Take(2));
                Assert.False(mic[0].Enabled);
                Menu(gl, Ui.Px(f, 8, 2), "hideAllFRToolStripMenuItem", f);
                Assert.DoesNotContain(true, fr);

                // A copy of plane 1, shifted RW/64 down; a point on the copy.
                Menu(gl, Ui.Px(f, 10, 2), "addPlaneToolStripMenuItem1", f);
                float y1 = 2 - 50f / 64;
                Assert.Equal(new[] { 5f, 20f, y1, y1 }, new[] { pc[1, 0], pc[1, 1], pc[1, 2], pc[1, 3] });
                Assert.Equal(y1.ToString("F01"), C<TextBox>(f, "tbHeightFrPl2").Text);
                Assert.True(C<bool[]>(f, "bDrawPL")[1]);
                Menu(gl, Ui.Px(f, 12, y1), "showFRToolStripMenuItem", f);
                Assert.Equal(1, C<int[]>(f, "nNumPlane")[0]);

                // Deleting plane 1 moves the copy down to plane 1; its point follows.
                Menu(gl, Ui.Px(f, 16, 2), "deletePlaneToolStripMenuItem", f);
                Assert.Equal(new[] { 5f, 20f, y1, y1 }, new[] { pc[0, 0], pc[0, 1], pc[0, 2], pc[0, 3] });
                Assert.Equal(y1.ToString("F01"), C<TextBox>(f, "tbHeightFrPl1").Text);
                Assert.Equal("0", C<TextBox>(f, "tbHeightFrPl2").Text);
                Assert.False(C<bool[]>(f, "bDrawPL")[1]);
                Assert.True(fr[0] && mic[0].Enabled);
                Assert.Equal(0, C<int[]>(f, "nNumPlane")[0]);

                // Right-click on empty plot: a plane through the click, parallel to the nearest.
                Menu(gl, Ui.Px(f, 12, 12), "addPlaneToolStripMenuItem", f);
                Assert.Equal(new[] { 5f, 20f }, new[] { pc[1, 0], pc[1, 1] });
                Assert.Equal(12f, pc[1, 2], 1);
                Assert.Equal(pc[1, 2], pc[1, 3]);
                Assert.True(Along(f, 1).All(l => l > 0));
            });
        }
    }
}
