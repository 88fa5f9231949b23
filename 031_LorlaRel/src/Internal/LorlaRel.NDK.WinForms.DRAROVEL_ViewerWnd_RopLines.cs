using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace Internal
{

    /// <summary>
    /// Class to provide access to desktop GDI.
    /// </summary>
    internal class XorDrawing
    {    /// <summary>
        /// Set draw mode code.
        /// </summary>
        /// <param name="hdc">
        ///     Device context handle.
        ///     </param>
        /// <param name="mode">
        ///     New mode.
        ///     </param>
        /// <returns>
        /// previous mode.
        /// </returns>
        [DllImport("gdi32.dll", EntryPoint="SetROP2")]
        internal static extern int SetRop2(
            IntPtr hdc,
            int mode
        );

        /// <summary>
        /// Create pen.
        /// </summary>
        /// <param name="style">
        ///     Type of pen.
        ///     </param>
        /// <param name="width">
        ///     Width.
        ///     </param>
        /// <param name="color">
        ///     Color
        ///     </param>
        /// <returns>
        ///     Handle o new pen.
        /// </returns>
        [DllImport("gdi32.dll", EntryPoint="CreatePen")]
        internal static extern IntPtr CreatePen(
            int style,
            int width,
            int color
        );

        /// <summary>
        /// Delete drawing obect.
        /// </summary>
        /// <param name="handle">
        ///     Object to be deleted.
        ///     </param>
        /// <returns>
        ///     Fucntion result.
        /// </returns>
        [DllImport("gdi32.dll", EntryPoint="DeleteObject")]
        internal static extern bool DeleteObject(
            IntPtr handle
        );

        /// <summary>
        /// Select object.
        /// </summary>
        /// <param name="hdc">
        ///     Device context
        ///     </param>
        /// <param name="handle">
        ///     Ovbject.
        ///     </param>
        /// <returns>
        /// Previous object.
        /// </returns>
        [DllImport("gdi32.dll", EntryPoint="SelectObject")]
        internal static extern IntPtr SelectObject(
            IntPtr hdc,
            nint handle
        );

        /// <summary>
        /// Move drawing point to.
        /// </summary>
        /// <param name="hdc">
        ///     Device context handle.
        ///     </param>
        /// <param name="x">
        ///     X - coordinate of new point.
        ///     </param>
        /// <param name="y">
        ///     Y - coordinate of new point.
        ///     </param>
        /// <param name="point">
        /// Null.
        /// </param>
        [DllImport("gdi32.dll", EntryPoint="MoveToEx")]
        internal static extern void MoveToEx(
            IntPtr hdc,
            int x,
            int y,
            IntPtr point
        );

        /// <summary>
        /// Line to.
        /// </summary>
        /// <param name="hdc">
        ///     Device context.
        ///     </param>
        /// <param name="x">
        ///     X- coordinate.
        ///     </param>
        /// <param name="y">
        ///     Y - coordinate.
        ///     </param>
        [DllImport("gdi32.dll", EntryPoint="LineTo")]
        internal static extern void LineTo(
            IntPtr hdc,
            int x,
            int y
        );

        /// <summary>
        /// Draw rectangle.
        /// </summary>
        /// <param name="hdc">
        ///     Device context handle.
        ///     </param>
        /// <param name="left">
        ///     x top left angle.
        ///     </param>
        /// <param name="top">
        ///     y top left angle.
        ///     </param>
        /// <param name="right">
        ///     x right bottom left angle.
        ///     </param>
        /// <param name="bottom">
        /// y right bottom angle.
        /// </param>
        [DllImport("gdi32.dll", EntryPoint="Rectangle")]
        internal static extern void DrawRectangle(
            IntPtr hdc,
            int left,
            int top,
            int right,
            int bottom
        );

        /// <summary>
        /// Get predefined obect.
        /// </summary>
        /// <param name="index">
        ///     Index.
        ///     </param>
        /// <returns>
        /// Handle of desired object.
        /// </returns>
        [DllImport("gdi32.dll", EntryPoint = "GetStockObject")]
        internal static extern IntPtr GetStockObject(
            int index
        );

        /// <summary>
        /// Draws a rectangle outline with the pen combined into the screen. Drawing the same
        /// rectangle twice restores the pixels, which is how the rubber band is erased.
        /// </summary>
        public static void DrawXorRectangle(
            LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd _viewer,
            int _x,
            int _y,
            int _width,
            int _height,
            System.Drawing.Color _color
        ) {
            var dC = ((Control)_viewer).CreateGraphics() ;

            IntPtr dcPTR = dC.GetHdc() ;
            // GDI COLORREF takes no alpha, so the top byte is masked off. The byte order stays as
            // ToArgb returns it.
            IntPtr pen = CreatePen( 2, 1, _color.ToArgb() & 0x00FFFFFF );

            // Raster mode 7 is the XOR combine mode used for the reversible drawing.
            SetRop2(dcPTR, 7) ;

            IntPtr oldpen = SelectObject(dcPTR, pen) ;
            // The null brush keeps the rectangle unfilled, so only the outline is XORed.
            IntPtr oldBrush = SelectObject(dcPTR, GetStockObject(5)) ; //5 => null_brush
            DrawRectangle( dcPTR, _x, _y, _x + _width, _y + _height ) ;

            // The original pen and brush are selected back in before deleting the pen, because GDI
            // objects must not be deleted while still selected.
            SelectObject(dcPTR, oldBrush) ;
            SelectObject(dcPTR, oldpen) ;
            DeleteObject(pen);

            // The HDC must be released before the Graphics object is disposed.
            dC.ReleaseHdc(dcPTR);
            dC.Dispose();
         }

        /// <summary>
        /// Draws an XOR line with the same pen and mode setup as the rectangle. Drawing it again
        /// erases it.
        /// </summary>
        public static void DrawXorLine(
            LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd _viewer,
            int _x1,
            int _y1,
            int _x2,
            int _y2,
            System.Drawing.Color _color
        ) {
            var dC = ((Control)_viewer).CreateGraphics() ;

            IntPtr dcPTR = dC.GetHdc() ;
            IntPtr pen = CreatePen( 2, 1, _color.ToArgb() & 0x00FFFFFF );

            SetRop2(dcPTR, 7) ;
            IntPtr oldpen = SelectObject(dcPTR, pen) ;
            IntPtr oldBrush = SelectObject(dcPTR, GetStockObject(5)) ; //5 => null_brush

            MoveToEx( dcPTR, _x1, _y1, System.IntPtr.Zero ) ;
            LineTo(dcPTR, _x2, _y2);

            SelectObject(dcPTR, oldBrush) ;
            SelectObject(dcPTR, oldpen) ;
            DeleteObject(pen);

            dC.ReleaseHdc(dcPTR);
            dC.Dispose();
         }
    }
}
