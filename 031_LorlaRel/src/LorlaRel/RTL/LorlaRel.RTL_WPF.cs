/*
 * Implements the library's abstract bitmap and factory contracts on top of System.Drawing.
 * DRAROVEL_BitmapCLR wraps a GDI+ Bitmap. Its loaders and the NativeBitmap setter copy the source
 * and convert it to 32bpp ARGB. The DrawShape, DrawSymbol and DrawGlyph methods render into the
 * bitmap through a temporary bitmap viewer that is freed afterwards, and UnlockPixels writes an
 * int pixel array back into locked bits. The MetaClass singleton and DRAROVEL_BitmapFactoryCLR
 * route creation requests to those loaders, and the factory sets Master. A font factory and colour
 * helpers translate between System.Drawing types and the library's own types.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using LorlaRel.NDK;

namespace LorlaRel.RTL
{
    /// <summary>
    /// Generic bitmap
    /// </summary>
    public partial class DRAROVEL_BitmapCLR : DRAROVEL_BitmapAbstract
    {
        /// <summary>
        /// The wrapped GDI+ bitmap; the loaders and the NativeBitmap setter keep it in 32bpp ARGB,
        /// while the sized constructor creates premultiplied ARGB.
        /// </summary>
        internal Bitmap m_bitmap;
        /// <summary>
        /// Lock state read by UnlockPixels: m_data describes the locked bits, m_pixels holds one
        /// int per pixel, and m_format and m_order give the layout those ints were requested in.
        /// </summary>
        internal BitmapData m_data;
        internal int[] m_pixels;
        internal bool m_locked;
        internal DRAROVEL_BitmapFormat m_format;
        internal DRAROVEL_BitmapLinesOrder m_order;
        /// <summary>
        /// The viewer made by CreateViewer; it is freed when a new one is created and on destroy.
        /// </summary>
        internal object m_viewer;

        protected internal override int fget_Width()
        {
            var result = m_bitmap.Width;
            return result;
        }

        protected internal override int fget_Height()
        {
            var result = m_bitmap.Height;
            return result;
        }

        protected internal override object fget_NativeBitmap()
        {
            var result = m_bitmap;
            return result;
        }

        /// <summary>
        /// The incoming image is copied rather than adopted, so the caller keeps ownership of
        /// _value; the previous bitmap is freed first.
        /// </summary>
        protected internal override void fset_NativeBitmap(object _value)
        {
            object old_bitmap = m_bitmap;
            __Global.FreeObject(ref old_bitmap);
            m_bitmap = new Bitmap(_value as Image);
            // A copy in any other format, such as 24bpp RGB, is cloned to 32bpp ARGB and the
            // intermediate copy is freed, so pixel code can rely on 4 bytes per pixel.
            if (m_bitmap.PixelFormat != PixelFormat.Format32bppArgb)
            {
                var bitmap = m_bitmap;
                m_bitmap = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), PixelFormat.Format32bppArgb);
                object obj = bitmap;
                __Global.FreeObject(ref obj);
            }
        }

        protected internal override void doDestroy()
        {
            // The viewer is freed before the bitmap it draws on; m_bitmap then takes whatever
            // value FreeObject leaves in the local.
            __Global.FreeObject(ref m_viewer);
            object bitmap = m_bitmap;
            __Global.FreeObject(ref bitmap);
            m_bitmap = (Bitmap)bitmap;
            base.doDestroy();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DRAROVEL_BitmapCLR()
            : base()
        {
            m_bitmap = null;
            m_viewer = null;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_width">
        /// bitmap width in pixels
        /// </param> p
        /// <param name="_height">
        /// bitmab height in pixels
        /// </param>
        public DRAROVEL_BitmapCLR(int _width, int _height)
            : base()
        {
            // Sized bitmaps use premultiplied ARGB, unlike the loaders, which convert to straight
            // ARGB.
            m_bitmap = new Bitmap(_width, _height, PixelFormat.Format32bppPArgb);
            m_viewer = null;
        }

        public static DRAROVEL_BitmapAbstract FromBitmap(object _bmp)
        {
            // These shortcut overloads pass the shared MetaClass instance to the two-argument
            // static loaders.
            return FromBitmap(MetaClass.Instance, _bmp);
        }

        /// <summary>
        /// Create and return bitmap from file.
        /// </summary>
        /// <param name="_path">
        /// input file name
        /// </param>
        /// <returns>
        /// Created instance if file was read correctly; <c>null</c> otherwise.
        /// </returns>
        public static DRAROVEL_BitmapAbstract FromFile(string _path)
        {
            return FromFile(MetaClass.Instance, _path);
        }

        /// <summary>
        /// Create and return bitmap from stream.
        /// </summary>
        /// <param name="_stream">
        /// input stream
        /// </param>
        /// <returns>
        /// Created instance if succeeded; <c>null</c> otherwise.
        /// </returns>
        public static DRAROVEL_BitmapAbstract FromStream(object _stream)
        {
            return FromStream(MetaClass.Instance, _stream);
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_BitmapAbstract.ToFile"/>
        /// </summary>
        public override void ToFile(string _path)
        {
            // The file is always written as BMP, whatever extension _path has.
            m_bitmap.Save(_path, ImageFormat.Bmp);
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_BitmapAbstract.ToStream(Object)"/>
        /// </summary>
        public override void ToStream(object _stream)
        {
            // Saves as BMP; _stream must be a System.IO.Stream, because the cast gives null for
            // any other type.
            m_bitmap.Save(_stream as System.IO.Stream, ImageFormat.Bmp);
        }

        public override void ToStream(object _stream, DRAROVEL_PixelFormat _format, DRAROVEL_PixelSubFormat _subformat, int _compression)
        {
            // Only _subformat picks the encoder and _format is not read; a subformat other than
            // BITMAP, JPEG or PNG writes nothing.
            switch (_subformat)
            {
                case DRAROVEL_PixelSubFormat.BITMAP:
                    {
                        m_bitmap.Save(_stream as System.IO.Stream, ImageFormat.Bmp);
                        break;
                    }
                case DRAROVEL_PixelSubFormat.JPEG:
                    {
                        var codec = GetEncoderInfo("image/jpeg");
                        var parameters = new EncoderParameters(1);
                        // JPEG quality comes from _compression, clamped from below at 1: for
                        // example, 0 or -5 becomes quality 1, while 85 stays 85.
                        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Max(1, _compression));
                        m_bitmap.Save(_stream as System.IO.Stream, codec, parameters);
                        break;
                    }
                case DRAROVEL_PixelSubFormat.PNG:
                    {
                        m_bitmap.Save(_stream as System.IO.Stream, ImageFormat.Png);
                        break;
                    }
            }
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_BitmapAbstract.MakeTransparent"/>
        /// </summary>
        public override void MakeTransparent()
        {
            // The colour of the top-left pixel becomes transparent everywhere in the bitmap.
            m_bitmap.MakeTransparent(m_bitmap.GetPixel(0, 0));
        }

        /// <summary>
        /// Unlock bitmap pixels.
        /// </summary>
        public override void UnlockPixels()
        {
            // There is nothing to write back when no pixel array is held.
            if (m_pixels == null)
                return;

            if (m_locked)
            {
                // Channels are swapped only when the requested format is neither Native nor what
                // DRAROVEL_Bitmap.NativeFormat reports.
                var swap_channels = (m_format != DRAROVEL_BitmapFormat.Native) &&
                                    (m_format != DRAROVEL_Bitmap.NativeFormat());
                // Likewise, lines are written in reverse only when the requested order is neither
                // Native nor the reported native line order.
                var flip_lines = (m_order != DRAROVEL_BitmapLinesOrder.Native) &&
                                 (m_order != DRAROVEL_Bitmap.NativeLineOrder());

                // The whole locked region is copied into a managed buffer, patched, and copied
                // back; Math.Abs keeps the size positive for a negative Stride.
                var size = Math.Abs(m_data.Stride) * m_bitmap.Height;
                var buffer = new byte[size];
                Marshal.Copy(m_data.Scan0, buffer, 0, size);

                var height = m_bitmap.Height;
                var width = m_bitmap.Width;
                // With flipping, the first row of m_pixels lands in the last buffer row: for
                // height 3, the rows visited are 2, 1, 0.
                var line_step = flip_lines ? -1 : 1;
                var line = flip_lines ? height - 1 : 0;
                var pixel = 0;

                for (int row = 0; row < height; row++)
                {
                    var line_offset = line * m_data.Stride;
                    for (int col = 0; col < width; col++)
                    {
                        // Each pixel takes 4 bytes in B, G, R, A memory order, so without a swap
                        // the int 0x80FF0000 becomes the bytes 00, 00, FF, 80.
                        var offset = line_offset + col * 4;
                        var value = m_pixels[pixel];
                        buffer[offset + 3] = (byte)((value >> 24) & 0xFF);
                        buffer[offset + 1] = (byte)((value >> 8) & 0xFF);
                        // A swap sends bits 16-23 to byte 0 and the low byte to byte 2; alpha and
                        // green keep their places.
                        if (swap_channels)
                        {
                            buffer[offset + 0] = (byte)((value >> 16) & 0xFF);
                            buffer[offset + 2] = (byte)(value & 0xFF);
                        }
                        else
                        {
                            buffer[offset + 2] = (byte)((value >> 16) & 0xFF);
                            buffer[offset + 0] = (byte)(value & 0xFF);
                        }
                        pixel++;
                    }
                    line += line_step;
                }

                // The patched buffer is written back before UnlockBits commits the bits to the
                // bitmap.
                Marshal.Copy(buffer, 0, m_data.Scan0, size);
                m_bitmap.UnlockBits(m_data);
            }
            // The pixel array is released even when the bits were not locked.
            object pixels = m_pixels;
            __Global.FreeObject(ref pixels);
            m_pixels = (int[])pixels;
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_BitmapAbstract.DrawShape(Object, Boolean, Double, Point)"/>
        /// </summary>
        public override void DrawShape(object _shape, bool _outline, ref double _scale, ref System.Drawing.Point _offset)
        {
            // A ppi of 0 leaves the viewer's own resolution; the next overload adds light gray
            // fill and dim gray lines as defaults.
            DrawShape(_shape, 0, _outline, ref _scale, ref _offset);
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_BitmapAbstract.DrawShape(Object, Int32, Boolean, Double, Point)"/>
        /// </summary>
        public override void DrawShape(object _shape, int _ppi, bool _outline, ref double _scale, ref System.Drawing.Point _offset)
        {
            DrawShape(_shape, _ppi, _outline, DRAROVEL_Color.LightGray, DRAROVEL_Color.DimGray, ref _scale, ref _offset);
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_BitmapAbstract.DrawShape(Object, Int32, Boolean, DRAROVEL_Color, DRAROVEL_Color, Double, Point)"/>
        /// </summary>
        public override void DrawShape(object _shape, int _ppi, bool _outline, DRAROVEL_Color _areacolor, DRAROVEL_Color _linecolor, ref double _scale, ref System.Drawing.Point _offset)
        {
            var sh = _shape as DRAROVEL_Shape;

            // A GDI+ renderer and a bitmap viewer around this bitmap are freed in reverse order by
            // the nested finally blocks, even if drawing throws.
            DRAROVEL_RendererAbstract renderer = new LorlaRel.NDK.GdiPlus.DRAROVEL_RendererGdiPlus();
            try
            {
                var viewer = new LorlaRel.NDK.Common.DRAROVEL_ViewerBmp(NativeBitmap as Bitmap, renderer);
                try
                {

                    if (_ppi > 0)
                        viewer.CustomPPI = _ppi;
                    viewer.Color = DRAROVEL_Color.White;

                    // The shape goes into a fresh vector layer, which takes the source layer's
                    // coordinate system when the shape has a layer.
                    var layer = new DRAROVEL_LayerVector();
                    if (sh.Layer != null)
                        layer.CS = sh.Layer.CS;
                    var shp = layer.AddShape(sh);
                    viewer.Add(layer);
                    // Below projection lock, the viewer adopts the source viewer's CS, so the
                    // shape is drawn in that projection.
                    if (sh.LockLevel < DRAROVEL_Lock.Projection)
                        if ((sh.Layer != null) && (sh.Layer.Viewer != null))
                            viewer.CS = sh.Layer.Viewer.Ref.CS;
                    // FullExtent fits the single shape to the bitmap before styling and drawing.
                    viewer.FullExtent();

                    // Shape-level parameters are ignored, so the colours passed in apply; the line
                    // and outline widths are set to -3 as given.
                    layer.IgnoreShapeParams = true;
                    layer.Params.Line.Width = -3;
                    layer.Params.Line.Color = _linecolor;
                    if (_outline)
                    {
                        layer.Params.Area.OutlineWidth = -3;
                        layer.Params.Area.OutlineColor = _linecolor;
                    }
                    else
                    {
                        layer.Params.Area.OutlineWidth = 0;
                    }
                    layer.Params.Area.Color = _areacolor;

                    viewer.Draw();

                    // Scale is the screen length over the map length of the extent's diagonal,
                    // from (XMin,YMax) to (XMax,YMin): a 100 by 100 map extent drawn across 50 by
                    // 50 pixels gives 70.7 / 141.4 = 0.5.
                    var ext = shp.ProjectedExtent;
                    var ext_pt = LorlaRel.NDK.__Global.GisPoint(ext.XMin, ext.YMax);
                    var offset = viewer.MapToScreen(ext_pt);
                    var ext_pt2 = LorlaRel.NDK.__Global.GisPoint(ext.XMax, ext.YMin);
                    var ext_offset = viewer.MapToScreen(ext_pt2);
                    _scale = Math.Sqrt(__Global.Sqr(offset.X - ext_offset.X) + __Global.Sqr(offset.Y - ext_offset.Y)) /
                        Math.Sqrt(__Global.Sqr(ext_pt.X - ext_pt2.X) + __Global.Sqr(ext_pt.Y - ext_pt2.Y));
                    // _offset returns the screen position of the extent's top-left corner.
                    _offset = offset;
                }
                finally
                {
                    object obj = viewer;
                    __Global.FreeObject(ref obj);
                }
            }
            finally
            {
                object obj = renderer;
                __Global.FreeObject(ref obj);
            }
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_BitmapAbstract.DrawSymbol(String)"/>
        /// </summary>
        public override void DrawSymbol(string _name)
        {
            DrawSymbol(_name, 0);
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_BitmapAbstract.DrawSymbol(String, Int32)"/>
        /// </summary>
        public override void DrawSymbol(string _name, int _ppi)
        {
            // Both overloads default to ppi 0 and RenderColor for fill and outline.
            DrawSymbol(_name, _ppi, DRAROVEL_Color.RenderColor, DRAROVEL_Color.RenderColor);
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_BitmapAbstract.DrawSymbol(String, Int32, DRAROVEL_Color, DRAROVEL_Color)"/>
        /// </summary>
        public override void DrawSymbol(string _name, int _ppi, DRAROVEL_Color _areacolor, DRAROVEL_Color _linecolor)
        {
            // The symbol is drawn as a marker on a single point at 0,0 inside a fixed -90..90
            // extent, with no background colour.
            var viewer = new LorlaRel.NDK.Common.DRAROVEL_ViewerBmp(
                NativeBitmap as Bitmap);
            try
            {

                if (_ppi > 0)
                    viewer.CustomPPI = _ppi;
                viewer.Color = DRAROVEL_Color.None;

                var layer = new DRAROVEL_LayerVector();
                layer.Open();
                var shape = layer.CreateShape(DRAROVEL_ShapeType.Point);
                shape.AddPart();
                shape.AddPoint(LorlaRel.NDK.__Global.GisPoint(0, 0));
                shape.AddPart();
                layer.Extent =
                    LorlaRel.NDK.__Global.GisExtent(-90, -90, 90, 90);
                layer.Params.Marker.Color = _areacolor;
                // Marker size is two thirds of the bitmap width, negated: a 48 pixel wide bitmap
                // gives 32, stored as -32.
                layer.Params.Marker.Size = (int)-__Global.RoundS((viewer.Width * 2) / 3.0);
                layer.Params.Marker.OutlineColor = _linecolor;
                // The symbol is looked up by name through the global symbol list.
                layer.Params.Marker.Symbol = LorlaRel.NDK.__Global.SymbolList().Prepare(_name);
                viewer.Add(layer);

                // AutoCenter is forced on for this draw only and then restored, so the symbol
                // keeps its own setting after the call.
                var autocenter = layer.Params.Marker.Symbol.AutoCenter;
                layer.Params.Marker.Symbol.AutoCenter = true;
                viewer.FullExtent();
                viewer.Draw();
                layer.Params.Marker.Symbol.AutoCenter = autocenter;
            }
            finally
            {
                object obj = viewer;
                __Global.FreeObject(ref obj);
            }
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_BitmapAbstract.DrawGlyph(Object, Int32, DRAROVEL_Color, Boolean)"/>
        /// </summary>
        public override void DrawGlyph(object _symbol, int _ppi, DRAROVEL_Color _color, bool _enabled)
        {
            var viewer = new LorlaRel.NDK.Common.DRAROVEL_ViewerBmp(
                NativeBitmap as Bitmap);
            try
            {
                // Unlike DrawSymbol, the ppi is applied even when it is zero or negative, and the
                // marker size is the full bitmap height, negated.
                viewer.CustomPPI = _ppi;
                viewer.Color = DRAROVEL_Color.None;

                var layer = new DRAROVEL_LayerVector();
                layer.Open();
                var shape = layer.CreateShape(DRAROVEL_ShapeType.Point);
                shape.AddPart();
                shape.AddPoint(LorlaRel.NDK.__Global.GisPoint(0, 0));
                shape.AddPart();
                layer.Extent =
                    LorlaRel.NDK.__Global.GisExtent(-90, -90, 90, 90);
                layer.Params.Marker.Color = _color;
                layer.Params.Marker.Size = -viewer.Height;
                layer.Params.Marker.OutlineColor = _color;
                // _symbol must be a DRAROVEL_SymbolAbstract, because its AutoCenter is read and
                // set below.
                layer.Params.Marker.Symbol = _symbol as LorlaRel.NDK.DRAROVEL_SymbolAbstract;
                viewer.Add(layer);

                var autocenter = layer.Params.Marker.Symbol.AutoCenter;
                layer.Params.Marker.Symbol.AutoCenter = true;
                viewer.FullExtent();
                viewer.Draw();
                layer.Params.Marker.Symbol.AutoCenter = autocenter;
            }
            finally
            {
                object obj = viewer;
                __Global.FreeObject(ref obj);
            }
        }

        /// <summary>
        /// <inheritdoc cref="DRAROVEL_BitmapAbstract.CreateViewer"/>
        /// </summary>
        public override IInterface CreateViewer()
        {
            // Any earlier viewer is freed first, so the bitmap holds one viewer at a time; this
            // one is created without a renderer.
            __Global.FreeObject(ref m_viewer);
            m_viewer = new LorlaRel.NDK.Common.DRAROVEL_ViewerBmp(
                NativeBitmap as Bitmap, (DRAROVEL_RendererAbstract)null);
            // The caller receives the viewer as IInterface, while the bitmap keeps its own
            // reference and frees it in doDestroy.
            var result = (IGIS_Viewer)m_viewer as IInterface;
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_BitmapAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        /// <summary>
        /// Copies _bmp, which is expected to be an Image, into a new wrapper and converts it to
        /// 32bpp ARGB like the NativeBitmap setter; the metaclass argument is not read.
        /// </summary>
        public static DRAROVEL_BitmapAbstract FromBitmap(DRAROVEL_BitmapAbstract.MetaClass _param_metaclass, object _bmp)
        {
            var result = new DRAROVEL_BitmapCLR();
            result.m_bitmap = new Bitmap(_bmp as Image);
            if (result.m_bitmap.PixelFormat != PixelFormat.Format32bppArgb)
            {
                var bitmap = result.m_bitmap;
                result.m_bitmap = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), PixelFormat.Format32bppArgb);
                object obj = bitmap;
                __Global.FreeObject(ref obj);
            }
            return result;

        }

        /// <summary>
        /// If loading or conversion throws, the partly built wrapper is freed and the exception is
        /// rethrown to the caller.
        /// </summary>
        public static DRAROVEL_BitmapAbstract FromFile(DRAROVEL_BitmapAbstract.MetaClass _param_metaclass, string _path)
        {
            DRAROVEL_BitmapCLR result = null;
            try
            {
                result = new DRAROVEL_BitmapCLR();
                result.m_bitmap = new Bitmap(_path);
                if (result.m_bitmap.PixelFormat != PixelFormat.Format32bppArgb)
                {
                    var bitmap = result.m_bitmap;
                    result.m_bitmap = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), PixelFormat.Format32bppArgb);
                    object obj = bitmap;
                    __Global.FreeObject(ref obj);
                }
            }
            catch
            {
                object obj = result;
                __Global.FreeObject(ref obj);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Uses the same load, convert and cleanup pattern as FromFile, reading from a
        /// System.IO.Stream.
        /// </summary>
        public static DRAROVEL_BitmapAbstract FromStream(DRAROVEL_BitmapAbstract.MetaClass _param_metaclass, object _stream)
        {
            DRAROVEL_BitmapCLR result;
            result = null;
            try
            {
                result = new DRAROVEL_BitmapCLR();
                result.m_bitmap = new Bitmap(_stream as System.IO.Stream);
                if (result.m_bitmap.PixelFormat != PixelFormat.Format32bppArgb)
                {
                    var bitmap = result.m_bitmap;
                    result.m_bitmap = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), PixelFormat.Format32bppArgb);
                    object obj = bitmap;
                    __Global.FreeObject(ref obj);
                }
            }
            catch
            {
                object obj = result;
                __Global.FreeObject(ref obj);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Linear search by MIME type; returns null when no installed encoder matches.
        /// </summary>
        internal static ImageCodecInfo GetEncoderInfo(string _mimeType)
        {
            var encoders = ImageCodecInfo.GetImageEncoders();
            if (encoders != null)
            {
                foreach (var encoder in encoders)
                {
                    if (encoder.MimeType == _mimeType)
                        return encoder;
                }
            }
            return null;
        }


        /// <summary>
        /// The platform metaclass: one static instance whose factory methods forward to the static
        /// loaders of DRAROVEL_BitmapCLR.
        /// </summary>
        new public class MetaClass : DRAROVEL_BitmapAbstract.MetaClass
        {
            /// <summary>
            /// Current platform meta-class instance.
            /// </summary>
            public new static readonly DRAROVEL_BitmapCLR.MetaClass Instance;

            protected internal MetaClass()
                : base()
            {
            }

            static MetaClass()
            {
                // Instance is created once, by the static constructor.
                Instance = new DRAROVEL_BitmapCLR.MetaClass();
            }

             /// <inheritdoc/>
            public override Type ActualType()
            {
                return typeof(DRAROVEL_BitmapCLR);
            }

            #region public
            /// <summary>
            /// Create new empty bitmap.
            /// </summary>
            public object @new()
            {
                return new DRAROVEL_BitmapCLR();
            }

            /// <summary>
            /// Create new bitmap with specified size.
            /// </summary>
            /// <param name="_width">
            /// bitmap width in pixels
            /// </param>
            /// <param name="_height">
            /// bitmap height in pixels
            /// </param>
            public object @new(int _width, int _height)
            {
                return new DRAROVEL_BitmapCLR(_width, _height);
            }

            /// <inheritdoc/>
            public override DRAROVEL_BitmapAbstract FromBitmap(object _bmp)
            {
                return DRAROVEL_BitmapCLR.FromBitmap(this, _bmp);
            }

            /// <inheritdoc/>
            public override DRAROVEL_BitmapAbstract FromFile(string _path)
            {
                return DRAROVEL_BitmapCLR.FromFile(this, _path);
            }

            /// <inheritdoc/>
            public override DRAROVEL_BitmapAbstract FromStream(object _stream)
            {
                return DRAROVEL_BitmapCLR.FromStream(this, _stream);
            }
            #endregion public
        }
    }

    /// <summary>
    /// Factory for creating bitmaps.
    /// </summary>
    public class DRAROVEL_BitmapFactoryCLR : DRAROVEL_BitmapFactory
    {
        /// <inheritdoc/>
        public override DRAROVEL_BitmapAbstract DoCreate(DRAROVEL_Bitmap _parent, int _width, int _height)
        {
            // Each factory method sets Master on the created implementation to the parent
            // DRAROVEL_Bitmap.
            var result = new DRAROVEL_BitmapCLR(_width, _height) { Master = _parent };
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_BitmapAbstract DoCreateFromBitmap(DRAROVEL_Bitmap _parent, Object _bmp)
        {
            var result = DRAROVEL_BitmapCLR.MetaClass.Instance.FromBitmap(_bmp);
            result.Master = _parent;
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_BitmapAbstract DoCreateFromFile(DRAROVEL_Bitmap _parent, String _path)
        {
            var result = DRAROVEL_BitmapCLR.MetaClass.Instance.FromFile(_path);
            result.Master = _parent;
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_BitmapAbstract DoCreateFromStream(DRAROVEL_Bitmap _parent, Object _stream)
        {
            var result = DRAROVEL_BitmapCLR.MetaClass.Instance.FromStream(_stream);
            result.Master = _parent;
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_BitmapAbstract DoCreateFromResource(DRAROVEL_Bitmap _parent, System.IntPtr _ref, string _name)
        {
            object img;

            // _name is split at its last dot into a base name and an entry, so "My.Res.Icon" gives
            // base "My.Res" and entry "Icon"; a name without a dot uses the library's default
            // resource set.
            var i = _name.LastIndexOf('.');
            var rname = i >= 0 ? _name.Substring(i + 1) : _name;
            var basename = i >= 0 ? _name.Substring(0, i) : "LorlaRel.NDK.Properties.Resources";
            // A non-zero handle resolves to the loaded assembly whose module has that instance
            // handle; otherwise this factory's assembly is used.
            var assembly = _ref == System.IntPtr.Zero ?
                   this.GetType().Assembly : (AssemblyFromHandle(_ref) ?? this.GetType().Assembly);

            var rm =
                new System.Resources.ResourceManager(basename, assembly);
            try
            {
                img = rm.GetObject(rname);
            }
            finally
            {
                // A null result from the cast is allowed by using, so the manager is disposed only
                // if it implements IDisposable.
                using (rm as IDisposable)
                {
                };
            }
            // A missing entry raises the library's file-mapping error with the full name.
            if (img == null)
                throw new EGIS_Exception(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_ERR_FILEMAPPING), _name, 0);
            // A found image goes through the same copy and ARGB conversion as DoCreateFromBitmap.
            var result = DoCreateFromBitmap(_parent, img);
            return result;
        }

        private static System.Reflection.Assembly AssemblyFromHandle(System.IntPtr _ref)
        {
            // Checks every module of every loaded assembly and returns the first assembly with a
            // module whose HINSTANCE equals _ref, or null.
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var module in asm.GetModules())
                    if (Marshal.GetHINSTANCE(module) == _ref)
                        return asm;
            return null;
        }

        /// <inheritdoc/>
        public override DRAROVEL_BitmapFormat NativeFormat()
        {
            // This platform reports ARGB as its native pixel format.
            var result = DRAROVEL_BitmapFormat.ARGB;
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_BitmapLinesOrder NativeLineOrder()
        {
            // The native line order reported for this platform is Down.
            var result = DRAROVEL_BitmapLinesOrder.Down;
            return result;
        }
    }

    /// <summary>
    /// Factory for creating fonts.
    /// </summary>
    public class DRAROVEL_FontFactoryCLR : DRAROVEL_FontFactory
    {
        /// <inheritdoc/>
        public override DRAROVEL_Font DoCreate(string _name, int _size, DRAROVEL_FontStyle _style, DRAROVEL_Color _color)
        {
            var result = new DRAROVEL_Font();
            result.Name = _name;
            result.Size = _size;
            result.Style = _style;
            result.Color = _color;
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_Font DoCreateFromFont(object _font)
        {
            // Each GDI+ style flag maps to the matching library flag, so Bold plus Italic becomes
            // Bold plus Italic.
            var fnt = _font as System.Drawing.Font;
            DRAROVEL_FontStyle fnt_style = 0;

            if ((fnt.Style & System.Drawing.FontStyle.Bold) != 0)
                fnt_style |= DRAROVEL_FontStyle.Bold;

            if ((fnt.Style & System.Drawing.FontStyle.Italic) != 0)
                fnt_style |= DRAROVEL_FontStyle.Italic;

            if ((fnt.Style & System.Drawing.FontStyle.Underline) != 0)
                fnt_style |= DRAROVEL_FontStyle.Underline;

            if ((fnt.Style & System.Drawing.FontStyle.Strikeout) != 0)
                fnt_style |= DRAROVEL_FontStyle.StrikeOut;

            // Convert.ToInt32 rounds the float size half to even, so 10.5 gives 10; the colour is
            // always black.
            var result = DoCreate(
                fnt.Name,
                System.Convert.ToInt32(fnt.Size),
                fnt_style,
                __Global.GISColor(System.Drawing.Color.Black));
            return result;
        }
    }

    /// <summary>
    /// Static colour conversions between System.Drawing.Color and DRAROVEL_Color that delegate to
    /// the global helpers.
    /// </summary>
    public class DRAROVEL_FrameworkUtils
    {
        public static System.Drawing.Color ToPlatformColor(LorlaRel.NDK.DRAROVEL_Color _color)
        {
            var result = __Global.WinFormsColor(_color);
            return result;
        }

        public static LorlaRel.NDK.DRAROVEL_Color FromPlatformColor(System.Drawing.Color _color)
        {
            var result = __Global.GISColor(_color);
            return result;
        }
    }
}
