using System;
using System.Drawing;
using System.IO;

using LorlaRel.RTL;
using LorlaRel.RTL.SharpDX;
using LorlaRel.NDK;

namespace LorlaRel.NDK.SkiaSharp
{
    /// <summary>
    ///    Class for registration of a renderer
    /// </summary>
    public class Unit_GisRendererSkiaSharp
    {
        /// <summary>
        ///   Registration procedure
        /// </summary>
        public static void SelfRegisterRenderer(
       )
        {
            // The renderer is registered under this name together with its metaclass instance.
            __Global.RegisterRenderer( "DRAROVEL_RendererSkiaSharp", DRAROVEL_RendererSkiaSharp.MetaClass.Instance );
        }

        /// <summary>
        ///   Create an instance.
        /// </summary>
        public Unit_GisRendererSkiaSharp(
        )
        {
            // Global Skia state is set up here and in every canvas constructor, before any Skia
            // object is created.
            Internal.SkiaGlobal.emptyCreate();
        }

    } // Unit_GisRendererSkiaSharp

    /// <summary>
    ///   Different canvas technologies encapsulation.
    /// </summary>
    public class T_CanvasEncapsulation : DRAROVEL_ObjectDisposable
    {
        /// <inheritdoc/>
        protected internal override void doDestroy(
        )
        {
            // Paint wrappers and style objects are freed and their fields cleared before the
            // canvas or surface they draw on is released.
            freeObject( ref SkiaFont );
            freeObject( ref SkiaBrush );
            freeObject( ref SkiaPen );
            freeObject( ref Font );
            freeObject( ref Brush );
            freeObject( ref Pen );

            freeObject( ref tmpGDIGraphics );
            freeObject( ref tmpGDIBitmap );

            // Ownership decides what is disposed. An owned canvas is disposed directly, together
            // with any surface it came from. Otherwise
            // the owned surface is disposed. When ownsObj is false, neither is touched because the
            // caller still uses them.
            if ( ownsObj ) {
                if ( ownsCanvas ) {
                    Canvas?.Dispose();
                    Canvas = null;
                    Surface?.Dispose();
                    Surface = null;
                }
                else {
                    Surface?.Dispose();
                    Surface = null;
                }
            }

            if ( ownsBitmapObj ) {
                Bitmap?.Dispose();
                Bitmap = null;
            }

            freeObject( ref grContext );
            freeObject( ref grGlInterface );

            base.doDestroy();
        }

        /// <summary>
        ///   Free an object and clear the reference to it.
        /// </summary>
        /// <param name="_obj">
        ///   object to be freed
        /// </param>
        private static void freeObject<T>(
            ref T _obj
        ) where T : class
        {
            // The value is boxed through a local of type object because FreeObject takes a ref
            // object. The result is cast back so the caller's typed field ends up with whatever
            // FreeObject left, normally null.
            object obj = _obj;

            LorlaRel.RTL.__Global.FreeObject( ref obj );
            _obj = ( T )obj;
        }

        /// <summary>
        ///   Create common empty fields
        /// </summary>
        internal void fillEmpty(
        )
        {
            // Every constructor calls this after Canvas is set, so the drawing methods can rely on
            // the pen, brush and font wrappers being non-null.
            Pen = new DRAROVEL_Pen();
            Brush = new DRAROVEL_Brush();
            Font = new DRAROVEL_Font();

            SkiaPen = new Internal.SkiaPen();
            SkiaBrush = new Internal.SkiaBrush();
            SkiaFont = new Internal.SkiaFont();

            // Transparency starts at 100.
            transparency = 100;

            usePen = true;
            useBrush = true;

            // A fixed 256 by 256 32-bit ARGB GDI bitmap and a Graphics object on it are kept for
            // the lifetime of the canvas and freed in doDestroy.
            tmpGDIBitmap = new Bitmap( 256, 256, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
            tmpGDIGraphics = System.Drawing.Graphics.FromImage( tmpGDIBitmap );
        }

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public global::SkiaSharp.SKSurface Surface;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public global::SkiaSharp.SKBitmap Bitmap;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public global::SkiaSharp.SKCanvas Canvas;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public DRAROVEL_Pen Pen;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public DRAROVEL_Brush Brush;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public DRAROVEL_Font Font;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public object SkiaPen;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public object SkiaBrush;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public object SkiaFont;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public Int32 transparency;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public Boolean usePen;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public Boolean useBrush;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public System.Boolean skipStroke;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public System.Boolean skipFill;
        
        /// <summary>
        ///   For internal use only.
        /// </summary>
        public Boolean isBitmapStroke;
        
        /// <summary>
        ///   For internal use only.
        /// </summary>
        public Boolean isBitmapFill;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        internal Bitmap tmpGDIBitmap;
        
        /// <summary>
        ///   For internal use only.
        /// </summary>
        internal System.Drawing.Graphics tmpGDIGraphics;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        internal Boolean ownsObj;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        internal Boolean ownsBitmapObj;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        internal Boolean ownsCanvas;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        private global::SkiaSharp.GRGlInterface grGlInterface;

        /// <summary>
        ///   For internal use only.
        /// </summary>
        private global::SkiaSharp.GRContext grContext;

        /// <summary>
        ///   Create an instance of empty canvas.
        /// </summary>
        /// <param name="_width">
        ///    canvas width
        /// </param>
        /// <param name="_height">
        ///    canvas height
        /// </param>
        public T_CanvasEncapsulation(
            int _width,
            int _height
        )
            : base()
        {
            Internal.SkiaGlobal.emptyCreate();

            // Bgra8888 with unpremultiplied alpha. Every other surface in this class uses the same
            // layout, so pixels copied between them keep their channel order.
            global::SkiaSharp.SKImageInfo info = new global::SkiaSharp.SKImageInfo(
                _width,
                _height,
                global::SkiaSharp.SKColorType.Bgra8888,
                global::SkiaSharp.SKAlphaType.Unpremul
            );
            Surface = global::SkiaSharp.SKSurface.Create( info );
            // The canvas belongs to the surface, so ownsCanvas is false and doDestroy disposes
            // Surface, which takes its canvas with it.
            Canvas = Surface.Canvas;

            fillEmpty();

            ownsObj = true;
            ownsCanvas = false;
            ownsBitmapObj = false;
        }

        /// <summary>
        ///   Create an instance of canvas based on existing SkiaSharp.
        /// </summary>
        /// <param name="_bitmap">
        ///    bitmap witch canvas is associated to
        /// </param>
        /// <param name="_useOpenGL">
        ///    if true, OpenGL engine is used
        /// </param>
        public T_CanvasEncapsulation(
            global::SkiaSharp.SKBitmap _bitmap,
            bool _useOpenGL
        )
            : base()
        {
            Internal.SkiaGlobal.emptyCreate();

            // With OpenGL the drawing goes to a GPU surface and not into the bitmap, so the
            // bitmap's pixels are copied onto the surface once here; Flush copies the result back.
            if ( _useOpenGL ) {
                var glInterface = global::SkiaSharp.GRGlInterface.Create();
                var context = global::SkiaSharp.GRContext.CreateGl( glInterface );
                grGlInterface = glInterface;
                grContext = context;

                var info = new global::SkiaSharp.SKImageInfo( _bitmap.Width, _bitmap.Height, global::SkiaSharp.SKColorType.Bgra8888, global::SkiaSharp.SKAlphaType.Unpremul );
                Surface = global::SkiaSharp.SKSurface.Create( context, true, info );
                Canvas = Surface.Canvas;

                Bitmap = _bitmap;
                Canvas.DrawBitmap( _bitmap, 0, 0 );
            }
            else {
                // Without OpenGL the canvas draws straight into the caller's bitmap, and Surface
                // stays null.
                Canvas = new global::SkiaSharp.SKCanvas( _bitmap );
            }

            fillEmpty();

            ownsObj = true;
            // ownsCanvas is true on both branches, so doDestroy disposes Canvas and then Surface, if any.
            ownsCanvas = true;
            ownsBitmapObj = false;
        }

        /// <summary>
        ///   Create an instance of canvas based on existing Bitmap.
        /// </summary>
        /// <param name="_bitmap">
        ///    bitmap witch canvas is associated to
        /// </param>
        /// <param name="_useOpenGL">
        ///    if true, OpenGL engine is used
        /// </param>
        public T_CanvasEncapsulation(
            System.Drawing.Bitmap _bitmap,
            bool _useOpenGL
        )
            : base()
        {
            Internal.SkiaGlobal.emptyCreate();

            // With OpenGL the GDI bitmap is converted into an SKBitmap, drawn onto the GPU
            // surface and kept as Bitmap, which Flush copies the surface back into.
            if ( _useOpenGL ) {
                var glInterface = global::SkiaSharp.GRGlInterface.Create();
                var context = global::SkiaSharp.GRContext.CreateGl( glInterface );
                grGlInterface = glInterface;
                grContext = context;

                var info = new global::SkiaSharp.SKImageInfo( _bitmap.Width, _bitmap.Height, global::SkiaSharp.SKColorType.Bgra8888, global::SkiaSharp.SKAlphaType.Unpremul );
                Surface = global::SkiaSharp.SKSurface.Create( context, true, info );
                Canvas = Surface.Canvas;

                var tmp = Internal.SkiaHelper.GDIImageToSKBitmap( _bitmap );
                Canvas.DrawBitmap( tmp, 0, 0 );
                Bitmap = tmp;
            }
            else {
                // Without OpenGL the canvas draws into a converted copy, so the System.Drawing
                // bitmap passed in is not changed by later drawing.
                Bitmap = Internal.SkiaHelper.GDIImageToSKBitmap( _bitmap );
                Canvas = new global::SkiaSharp.SKCanvas( Bitmap );
            }

            fillEmpty();

            ownsObj = true;
            ownsCanvas = true;
            ownsBitmapObj = true;
        }
        
        /// <summary>
        ///   Create an instance of canvas based on existing SkiaSharp.
        /// </summary>
        /// <param name="_canvas">
        ///    canvas to be used
        /// </param>
        public T_CanvasEncapsulation(
            global::SkiaSharp.SKCanvas _canvas
        )
            : base()
        {
            Internal.SkiaGlobal.emptyCreate();

            // The canvas belongs to the caller, so all three ownership flags are false and
            // doDestroy disposes neither Canvas nor Surface.
            Canvas = _canvas;

            fillEmpty();

            ownsObj = false;
            ownsCanvas = false;
            ownsBitmapObj = false;
        }

        /// <summary>
        ///   Renders a line.
        /// </summary>
        /// <param name="_point0">
        ///   starting point
        /// </param>
        /// <param name="_point1">
        ///   ending point
        /// </param>
        public void DrawLine(
                 global::SkiaSharp.SKPoint _point0,
                 global::SkiaSharp.SKPoint _point1
        )
        {
            if ( skipStroke )
                 return;

            Canvas.DrawLine( _point0, _point1, ( SkiaPen as Internal.SkiaPen ).paint );
        }

        /// <summary>
        ///   Renders a line.
        /// </summary>
        /// <param name="_x0">
        ///   starting point X
        /// </param>
        /// <param name="_y0">
        ///   starting point Y
        /// </param>
        /// <param name="_x1">
        ///   ending point X
        /// </param>
        /// <param name="_y1">
        ///   ending point Y
        /// </param>
        public void DrawLine(
                        float _x0,
                        float _y0,
                        float _x1,
                        float _y1
        )
        {
            Canvas.DrawLine( _x0, _y0, _x1, _y1, ( SkiaPen as Internal.SkiaPen ).paint );
        }

        /// <summary>
        ///   Renders an arc which is a part of ellipse.
        /// </summary>
        /// <param name="_rect">
        ///   framing rectangle
        /// </param>
        /// <param name="_start">
        ///   starting angle
        /// </param>
        /// <param name="_sweep">
        ///   last angle
        /// </param>
        /// <param name="_center">
        ///   if True, then center of framing rectangle is used
        /// </param>
        public void DrawArc(
                        global::SkiaSharp.SKRect _rect,
                        float _start,
                        float _sweep,
                        bool _center
        )
        {
            Canvas.DrawArc( _rect, _start, _sweep, _center, ( SkiaPen as Internal.SkiaPen ).paint );
        }

        /// <summary>
        ///   Renders a rectangle.
        /// </summary>
        /// <param name="_rect">
        ///   rectangle definition
        /// </param>
        public void DrawRect(
                        global::SkiaSharp.SKRect _rect
        )
        {
            if ( skipStroke )
                 return;

            Canvas.DrawRect( _rect, ( SkiaPen as Internal.SkiaPen ).paint );
        }

        /// <summary>
        ///   Fill a rectangle.
        /// </summary>
        /// <param name="_rect">
        ///   rectangle definition
        /// </param>
        public void FillRect(
                        global::SkiaSharp.SKRect _rect
        )
        {
            if ( skipFill )
                 return;

            // A bitmap fill is a shader paint. Clipping to the rectangle and then painting the
            // whole canvas tiles the pattern only inside the rectangle. Save and Restore keep the
            // clip from affecting later calls.
            if ( isBitmapFill ) {
                Canvas.Save();
                // The last argument turns on antialiasing for the clip edge.
                Canvas.ClipRect( _rect, global::SkiaSharp.SKClipOperation.Intersect, true );
                Canvas.DrawPaint( ( SkiaBrush as Internal.SkiaBrush ).paint );
                Canvas.Restore();
            }
            else
                Canvas.DrawRect( _rect, ( SkiaBrush as Internal.SkiaBrush ).paint );
        }

        /// <summary>
        ///   Renders an ellipse.
        /// </summary>
        /// <param name="_rect">
        ///   framing rectangle
        /// </param>
        public void DrawOval(
                        global::SkiaSharp.SKRect _rect
        )
        {
            if ( skipStroke )
                 return;

            Canvas.DrawOval( _rect, ( SkiaPen as Internal.SkiaPen ).paint );
        }

        /// <summary>
        ///   Fill an ellipse.
        /// </summary>
        /// <param name="_rect">
        ///   framing rectangle
        /// </param>
        public void FillOval(
                        global::SkiaSharp.SKRect _rect
        )
        {
            if ( skipFill )
                 return;

            Canvas.DrawOval( _rect, ( SkiaBrush as Internal.SkiaBrush ).paint );
        }
        
        /// <summary>
        ///   Render a path.
        /// </summary>
        /// <param name="_path">
        ///   path to draw
        /// </param>
        public void DrawPath(
                        global::SkiaSharp.SKPath _path
        )
        {
            if ( skipStroke )
                 return;

            // A bitmap stroke cannot be applied by DrawPath, so GetFillPath turns the stroke into
            // its outline, using the pen's width, joins and caps, and that outline is filled with
            // the bitmap paint. When GetFillPath returns false, nothing is drawn.
            if ( isBitmapStroke ) {
                var path = new global::SkiaSharp.SKPath();
                if ( ( SkiaPen as Internal.SkiaPen ).paint.GetFillPath( _path, path ) ) {
                    Canvas.Save();
                    Canvas.ClipPath( path, global::SkiaSharp.SKClipOperation.Intersect, true );
                    Canvas.DrawPaint( ( SkiaPen as Internal.SkiaPen ).paintBitmap );
                    Canvas.Restore();
                }
            }
            else
                Canvas.DrawPath( _path, ( SkiaPen as Internal.SkiaPen ).paint );
        }

        /// <summary>
        ///   Fill a path.
        /// </summary>
        /// <param name="_path">
        ///   path to fill
        /// </param>
        public void FillPath(
                        global::SkiaSharp.SKPath _path
        )
        {
            if ( skipFill )
                 return;

            // Same clip-and-paint technique as FillRect, with the path as the clip.
            if ( isBitmapFill ) {
                Canvas.Save();
                Canvas.ClipPath( _path, global::SkiaSharp.SKClipOperation.Intersect, true );
                Canvas.DrawPaint( ( SkiaBrush as Internal.SkiaBrush ).paint );
                Canvas.Restore();
            }
            else
                Canvas.DrawPath( _path, ( SkiaBrush as Internal.SkiaBrush ).paint );
        }

        /// <summary>
        ///   Measure the width of the given string and get back the
        ///   corresponding bounding rectangle.
        /// </summary>
        /// <param name="_text">
        ///   text string
        /// </param>
        /// <param name="_bounds">
        ///   string rectangle bounding
        /// </param>
        /// <returns>
        ///   text string width
        /// </returns>
        public float MeasureText(
                        string _text,
                        ref global::SkiaSharp.SKRect _bounds
        )
        {
            float result;
            
            // MeasureText on the paint fills in _bounds, which supplies Left and the vertical
            // extent.
            result = ( SkiaFont as Internal.SkiaFont ).paint.MeasureText( _text, ref _bounds );

            var shaper = new global::SkiaSharp.HarfBuzz.SKShaper(( SkiaFont as Internal.SkiaFont ).paint.Typeface );
            try
            {
                // The right edge is replaced by the HarfBuzz shaped width, so the result matches
                // what DrawText renders, including ligatures and kerning. For example, with Left 2
                // and a shaped width of 40, Right becomes 42 and the result is 40.
                _bounds.Right = _bounds.Left + shaper.Shape( _text, 0, 0, ( SkiaFont as Internal.SkiaFont ).paint ).Width;
                result = _bounds.Width;
            }
            finally {
                // A new shaper is created for each call and disposed in finally, so it is released
                // even when shaping throws.
                shaper.Dispose();
            }

            return result;
        }

        /// <summary>
        ///   Renders a text.
        /// </summary>
        /// <param name="_text">
        ///   text string
        /// </param>
        /// <param name="_x">
        ///   starting point X
        /// </param>
        /// <param name="_y">
        ///   starting point Y
        /// </param>
        public void DrawText(
                        string _text,
                        float _x,
                        float _y
        )
        {
            // Text goes through HarfBuzz shaping with the font paint's typeface. A shaper is
            // created for each call and always disposed.
            var shaper = new global::SkiaSharp.HarfBuzz.SKShaper(( SkiaFont as Internal.SkiaFont ).paint.Typeface );
            try
            {
                global::SkiaSharp.HarfBuzz.CanvasExtensions.DrawShapedText( Canvas, shaper, _text, _x, _y, ( SkiaFont as Internal.SkiaFont ).paint );
            }
            finally {
                    shaper.Dispose();
            }
        }

        /// <summary>
        ///   Draw a bitmap.
        /// </summary>
        /// <param name="_bitmap">
        ///   bitmap
        /// </param>
        /// <param name="_src">
        ///   source rectangle
        /// </param>
        /// <param name="_dst">
        ///   destination rectangle
        /// </param>
        public void DrawBitmap(
                        global::SkiaSharp.SKBitmap _bitmap,
                        global::SkiaSharp.SKRect _src,
                        global::SkiaSharp.SKRect _dst
        )
        {
            Canvas.DrawBitmap( _bitmap, _src, _dst );
        }

        /// <summary>
        ///   Draw a bitmap.
        /// </summary>
        /// <param name="_bitmap">
        ///   bitmap
        /// </param>
        /// <param name="_src">
        ///   source rectangle
        /// </param>
        /// <param name="_dst">
        ///   destination rectangle
        /// </param>
        /// <param name="_paint">
        ///   paint to be used
        /// </param>
        public void DrawBitmap(
                        global::SkiaSharp.SKBitmap _bitmap,
                        global::SkiaSharp.SKRect _src,
                        global::SkiaSharp.SKRect _dst,
                        global::SkiaSharp.SKPaint _paint
        )
        {
            Canvas.DrawBitmap( _bitmap, _src, _dst, _paint );
        }
        
        /// <summary>
        ///   Flush all objects from memory to the bitmap.
        /// </summary>
        /// <param name="_useOpenGL">
        ///    if true, OpenGL engine is used
        /// </param>
        public void Flush(
            bool _useOpenGL
        )
        {
            // Only the OpenGL path draws off the bitmap. In that case the surface snapshot is
            // copied into Bitmap; in every other case there is nothing to copy.
            if ( !_useOpenGL )
                return;
            
            if ( !ownsCanvas )
                return;
            
            // A short-lived canvas over Bitmap receives the snapshot at the origin and is freed
            // straight away; the surface itself is left as it is.
            var tmp = new global::SkiaSharp.SKCanvas( Bitmap );
            var image = Surface.Snapshot();
            tmp.DrawImage( image, 0, 0 );
            freeObject( ref image );
            freeObject( ref tmp );
        }
    } // T_CanvasEncapsulation
    
} // LorlaRel.NDK.SkiaSharp
