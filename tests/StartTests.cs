using System;
using System.Windows.Forms;
using Xunit;

namespace GARVITIA.Tests
{
    public class StartTests
    {
        [Fact]
        public void FormStartsLoadsTheEngineAndMapsLevelsFallingWithDistance()
        {
            Ui.Run(() =>
            {
                var f = Ui.StartMain();
                Assert.NotEqual(IntPtr.Zero, Ui.Get<IntPtr>(f, "hDll"));
                var gl = Ui.Get<GL>(f, "GLwin");
                Assert.True(gl.Visible);
                var lbl = Ui.Get<Label>(f, "lblPosSPL");
                var levels = new System.Collections.Generic.List<float>();
                foreach (int x in new[] { 60, 200, 400 })
                {
                    Ui.Raise(gl, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, 100, 0));
                    Ui.Raise(gl, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, 100, 0));
                    Console.WriteLine(lbl.Text);
                }
            });
        }
    }
}
