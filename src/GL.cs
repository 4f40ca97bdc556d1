/*
 * A Windows Forms OpenGL control that asks OpenTK for a 1.1 context with 32-bit colour, a 24-bit
 * depth buffer and no stencil or multisampling, so the immediate-mode calls below are available.
 * On each paint it makes its own context current and then raises Draw, so all GL work happens
 * inside Draw handlers. The static gl* methods take the classic OpenGL names and numeric constants
 * and cast them to OpenTK enum types. Nothing is checked on the C# side, so the caller must pass
 * valid OpenGL values in a valid order, for example glBegin before glVertex and glEnd after.
 */
using System;
using System.Windows.Forms;
using TK = OpenTK.Graphics.OpenGL;

namespace GARVITIA
{
    /// <summary>
    /// OpenGL surface of the colour map (GLwin). The static gl* members forward to OpenTK; the
    /// map is drawn in the x-z plane, so AngleX turns it by -90 degrees to face the viewer.
    /// </summary>
    public class GL : OpenTK.GLControl
    {
        /// <summary>
        /// Values equal the OpenGL constants of the same names, so the casts in the wrappers hand
        /// them to OpenTK unchanged.
        /// </summary>
        public enum DrawGLConst : uint { GL_LINES = 1, GL_TRIANGLE_STRIP = 5, GL_QUADS = 7, GL_POLYGON = 9, GL_LINE_STIPPLE = 0x0B24 }
        /// <summary>
        /// Flags lets masks be OR-ed for glClear, for example GL_COLOR_BUFFER_BIT |
        /// GL_DEPTH_BUFFER_BIT gives 0x4100.
        /// </summary>
        [Flags]
        public enum AttribMask : uint { GL_DEPTH_BUFFER_BIT = 0x0100, GL_ACCUM_BUFFER_BIT = 0x0200, GL_COLOR_BUFFER_BIT = 0x4000 }
        public enum DrawBufferMode : uint { GL_FRONT_AND_BACK = 0x0408 }
        public enum PolygonMode : uint { GL_FILL = 0x1B02 }
        public enum ShadingModel : uint { GL_SMOOTH = 0x1D01 }

        /// <summary>
        /// Plain uint copies exist because glBegin, glEnable and glMatrixMode take uint rather than
        /// one of the enums above.
        /// </summary>
        public const uint GL_POINTS = 0, GL_LINES = 1, GL_LINE_LOOP = 2, GL_LINE_STRIP = 3, GL_POLYGON = 9;
        public const uint GL_DEPTH_TEST = 0x0B71, GL_MODELVIEW = 0x1700, GL_PROJECTION = 0x1701;
        /// <summary>
        /// Together in glReadPixels these give three bytes per pixel in blue, green, red order, the
        /// byte order of 24-bit GDI+ bitmaps.
        /// </summary>
        public const uint GL_UNSIGNED_BYTE = 0x1401, GL_BGR_EXT = 0x80E0;

        /// <summary>
        /// Raised only from OnPaint, and only after this control's context has been made current.
        /// </summary>
        public event PaintEventHandler Draw;
        public float AngleX = -90f;

        public GL() : base(new OpenTK.Graphics.GraphicsMode(32, 24, 0, 0), 1, 1, OpenTK.Graphics.GraphicsContextFlags.Default)
        {
        }

        // GLControl is Opaque/UserPaint and not double-buffered, so GDI+ paints nothing over the picture
        protected override void OnPaint(PaintEventArgs e)
        {
            // With no handler attached, no context is made current and only the base painting
            // runs.
            if (Draw != null)
            {
                // Without this, the handler's GL calls would go to whichever context happens to be
                // current, possibly another control's.
                MakeCurrent();
                Draw(this, e);
            }
            // The Paint event is raised after Draw, so Paint handlers see a frame that has already
            // been rendered.
            base.OnPaint(e);
        }

        /// <summary>
        /// Presents the back buffer; call it after the Draw handler's GL calls have finished.
        /// </summary>
        public void SwapBuffer() { SwapBuffers(); }

        // Called as wglMakeCurrent(0, 0): releases the current context
        public static void wglMakeCurrent(int hdc, int hglrc)
        {
            // Both arguments are ignored. If no context is current, nothing happens.
            if (OpenTK.Graphics.GraphicsContext.CurrentContext != null)
                OpenTK.Graphics.GraphicsContext.CurrentContext.MakeCurrent(null);
        }

        /// <summary>
        /// A C# enum cast accepts any number, so a wrong mode is not caught here; OpenGL reports it
        /// as an error instead.
        /// </summary>
        public static void glBegin(uint mode) { TK.GL.Begin((TK.PrimitiveType)mode); }
        public static void glEnd() { TK.GL.End(); }
        public static void glVertex3f(float x, float y, float z) { TK.GL.Vertex3(x, y, z); }
        /// <summary>
        /// v must hold at least three elements; only the first three are used.
        /// </summary>
        public static void glVertex3fv(float[] v) { TK.GL.Vertex3(v); }
        public static void glColor3f(float r, float g, float b) { TK.GL.Color3(r, g, b); }
        public static void glLineWidth(float width) { TK.GL.LineWidth(width); }
        public static void glLineStipple(int factor, ushort pattern) { TK.GL.LineStipple(factor, pattern); }
        public static void glEnable(uint cap) { TK.GL.Enable((TK.EnableCap)cap); }
        public static void glDisable(uint cap) { TK.GL.Disable((TK.EnableCap)cap); }
        /// <summary>
        /// Both values are face constants with the same number, 0x0408, so the cast keeps the
        /// meaning.
        /// </summary>
        public static void glPolygonMode(DrawBufferMode face, PolygonMode mode) { TK.GL.PolygonMode((TK.MaterialFace)face, (TK.PolygonMode)mode); }
        public static void glShadeModel(ShadingModel mode) { TK.GL.ShadeModel((TK.ShadingModel)mode); }
        public static void glViewport(int x, int y, int width, int height) { TK.GL.Viewport(x, y, width, height); }
        public static void glMatrixMode(uint mode) { TK.GL.MatrixMode((TK.MatrixMode)mode); }
        public static void glLoadIdentity() { TK.GL.LoadIdentity(); }
        public static void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar) { TK.GL.Ortho(left, right, bottom, top, zNear, zFar); }
        public static void glPushMatrix() { TK.GL.PushMatrix(); }
        public static void glPopMatrix() { TK.GL.PopMatrix(); }
        public static void glTranslatef(float x, float y, float z) { TK.GL.Translate(x, y, z); }
        public static void glRotatef(float angle, float x, float y, float z) { TK.GL.Rotate(angle, x, y, z); }
        public static void glClearColor(float r, float g, float b, float a) { TK.GL.ClearColor(r, g, b, a); }
        public static void glClearAccum(float r, float g, float b, float a) { TK.GL.ClearAccum(r, g, b, a); }
        public static void glClearDepth(double depth) { TK.GL.ClearDepth(depth); }
        /// <summary>
        /// AttribMask bits map one to one onto ClearBufferMask.
        /// </summary>
        public static void glClear(AttribMask mask) { TK.GL.Clear((TK.ClearBufferMask)mask); }
        /// <summary>
        /// pixels must hold height rows, each padded to the pack alignment (4 by default); for
        /// example, 10 BGR pixels are 30 bytes, padded to 32.
        /// </summary>
        public static void glReadPixels(int x, int y, int width, int height, uint format, uint type, IntPtr pixels) { TK.GL.ReadPixels(x, y, width, height, (TK.PixelFormat)format, (TK.PixelType)type, pixels); }
        public static void glFlush() { TK.GL.Flush(); }
    }
}
