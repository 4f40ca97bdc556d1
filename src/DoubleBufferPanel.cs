using System;
using System.Windows.Forms;

namespace GARVITIA
{
    /// <summary>
    /// Double-buffered panel. It takes the focus when clicked and raises Arrow for the arrow
    /// keys, with the key in ArrowKey (panFR moves its frequency marker this way).
    /// </summary>
    public class DoubleBufferPanel : Panel
    {
        public event EventHandler Arrow;
        public Keys ArrowKey;

        public DoubleBufferPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down:
                    ArrowKey = e.KeyCode;
                    if (Arrow != null) Arrow(this, EventArgs.Empty);
                    e.Handled = true;
                    break;
            }
        }
    }
}
