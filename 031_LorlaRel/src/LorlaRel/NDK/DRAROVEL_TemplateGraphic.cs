/*
 * Holds a graphic from one of three sources: its own bitmap, a file path, or an in-memory copy of
 * a stream. It draws the graphic fitted into a rectangle. Each Load method first frees the bitmap
 * and stream it holds, then sets only its own source, so the last load wins. Draw uses the bitmap
 * when one is set; otherwise it asks SymbolList() to prepare a symbol from the path or the stored
 * stream, draws it centred, then removes that symbol from the list.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Text;
    using LorlaRel.RTL;
    using LorlaRel.NDK;
    using static LorlaRel.NDK.__Global;

    /// <summary>
    ///   Encapsulates a GIS template graphic.
    /// </summary>
    public class DRAROVEL_TemplateGraphic : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// fBitmap and fStream are freed by this object. fPath is only a name handed to
        /// SymbolList() in Draw.
        /// </summary>
        internal DRAROVEL_Bitmap fBitmap;
        internal string fPath;
        internal Stream fStream;

        /// <inheritdoc/>
        override protected internal void doDestroy()
        {
            object obj ;

            // FreeObject takes a ref object, so each field passes through a local and gets back
            // whatever FreeObject leaves in it.
            obj = fBitmap ;
            FreeObject( ref obj ) ;
            fBitmap = (DRAROVEL_Bitmap)obj ;
            obj = fStream ;
            FreeObject( ref obj ) ;
            fStream = (Stream)obj ;

            base.doDestroy() ;
        }

        /// <summary>
        ///   Default constructor.
        /// </summary>
        public DRAROVEL_TemplateGraphic() : base()
        {
            fBitmap = null;
            fPath = "" ;
            fStream = null;
        }

        /// <summary>
        ///   Assign the content of the graphic from DRAROVEL_Bitmap.
        /// </summary>
        /// <param name="_bitmap">
        ///   DRAROVEL_Bitmap object to load graphic contents from
        /// </param>
        public void LoadFromBitmap(
            DRAROVEL_Bitmap _bitmap
        )
        {
            object obj ;

            obj = fBitmap ;
            FreeObject( ref obj ) ;
            fBitmap = (DRAROVEL_Bitmap)obj ;
            obj = fStream ;
            FreeObject( ref obj ) ;
            fStream = (Stream)obj ;

            // A new bitmap is created and filled from _bitmap with Assign. _bitmap itself is not
            // stored.
            fBitmap = new DRAROVEL_Bitmap();
            fBitmap.Assign( _bitmap ) ;
            fPath = "" ;
            fStream = null ;
        }

        /// <summary>
        ///   Assign the content of the graphic file.
        /// </summary>
        /// <param name="_path">
        ///   path of the graphic file to be loaded
        /// </param>
        public void LoadFromFile(
            string _path
        )
        {
            object obj ;

            obj = fBitmap ;
            FreeObject( ref obj ) ;
            fBitmap = (DRAROVEL_Bitmap)obj ;
            obj = fStream ;
            FreeObject( ref obj ) ;
            fStream = (Stream)obj ;
 
            // Only the path is kept here; the file is read later, in Draw, through SymbolList().
            fPath = _path ;
            fBitmap = null;
            fStream = null ;
         }

        /// <summary>
        ///   Assign the content of the graphic from stream.
        /// </summary>
        /// <param name="_stream">
        ///   stream object to load graphic contents from
        /// </param>
        /// <remarks>
        ///   <para>
        ///     Input stream must remain valid for the whole life span of the DRAROVEL_TemplateGraphic object.
        ///   </para>
        /// </remarks>
        public void LoadFromStream(
            Stream _stream
        )
        {
            object obj ;

            obj = fBitmap ;
            FreeObject( ref obj ) ;
            fBitmap = (DRAROVEL_Bitmap)obj ;
            obj = fStream ;
            FreeObject( ref obj ) ;
            fStream = (Stream)obj ;

            // The source is read into a new MemoryStream of _stream.Size() bytes and rewound. If
            // this throws, fStream stays null and Draw has no source to draw from.
            fStream = new MemoryStream() ;
            try
            {
                fStream.CopyFrom( _stream, _stream.Size() ) ;
                fStream.Position = 0 ;
            }
            catch ( Exception ) {
            	fStream = null;
            }
            fPath = "" ;
            fBitmap = null ;
        }

        /// <summary>
        ///   Draw graphic over a canvas.
        /// </summary>
        /// <param name="_renderer">
        ///   renderer object
        /// </param>
        /// <param name="_rect">
        ///   dimensions for the target drawing
        /// </param>
        /// <returns>
        ///   True if draw was successful.
        /// </returns>
        /// <remarks>
        ///   <para>
        ///     This method is for internal use only.
        ///   </para>
        /// </remarks>
        public virtual bool Draw(
                DRAROVEL_RendererAbstract _renderer,
                Rectangle _rect
        )
        {
            int wdt, hgt;
            double scale ;
            DRAROVEL_SymbolAbstract sym ;
            string pth = null ;
            bool result = false ;

            // An empty target rectangle draws nothing and returns false.
            if ( ( _rect.Width == 0 ) || ( _rect.Height == 0 ) )
                return result;

            wdt = _rect.Width;
            hgt = _rect.Height;

            // Once a bitmap is set, it alone decides the result. If it has no native bitmap or a
            // zero dimension, Draw returns false without trying the path or the stream.
            if ( fBitmap != null )
            {
                if ( ( fBitmap.NativeBitmap != null )
                    && ( fBitmap.Width > 0 ) && ( fBitmap.Height > 0 ) )
                {
                    // The bitmap is fitted with its aspect ratio kept and then centred. A 50 × 50
                    // bitmap in a 200 × 100 rectangle gets scale 2 and is drawn from (50,0) to
                    // (150,100). Coordinates use only the rectangle's width and height, measured
                    // from 0,0.
                    scale = Min( (double)wdt / fBitmap.Width, (double)hgt / fBitmap.Height ) ;
                    _renderer.RenderBitmap(
                            null,
                            fBitmap,
                            Rect(
                                    (int)RoundS( (wdt - scale * fBitmap.Width) / 2 ),
                                    (int)RoundS( (hgt - scale * fBitmap.Height) / 2 ),
                                    (int)RoundS( (wdt + scale * fBitmap.Width) / 2 ),
                                    (int)RoundS( (hgt + scale * fBitmap.Height) / 2 )
                            ),
                            true
                    );
                    result = true;
                }
                return result;
            }

            sym = null ;

            // The path takes priority over the stream; the stream is used only when fPath is
            // empty.
            if ( !IsStringEmpty( fPath ) )
            {
                try
                {
                    pth = fPath ;
                    // Any exception while preparing the symbol is swallowed, leaving sym null and
                    // the result false.
                    sym = SymbolList().Prepare( pth ) ;
                }
                catch ( Exception )
                {}
            }
            else
            {
                if ( fStream != null )
                {
                    try
                    {
                        fStream.Position = 0;
                        // The stream is registered under this fixed name, which the finally block
                        // below uses to delete the entry again.
                        pth = "##templategraphicstream##" ;
                        sym = SymbolList().Prepare( pth, fStream ) ;
                    }
                    catch ( Exception )
                    {}
                }
            }

            if ( sym != null )
            {
                try
                {
                    if ( ( sym.Width > 0 ) && ( sym.Height > 0 ) )
                    {
                        // Uses the same fit as for bitmaps. A 40 × 20 symbol in a 200 × 100
                        // rectangle gets scale 5, so the size passed below is -200.
                        scale = Min( (double)wdt / sym.Width, (double)hgt / sym.Height ) ;

                        // Prepares the symbol with black colours, zero for both following numeric
                        // arguments, MiddleCenter placement and the larger scaled dimension passed
                        // as a negative size.
                        sym.Prepare(
                                _renderer.Viewer,
                                (int)-Max(
                                        RoundS( sym.Width * scale ),
                                        RoundS( sym.Height * scale )
                                ),
                                DRAROVEL_Color.Black,
                                DRAROVEL_Color.Black,
                                0,
                                0,
                                DRAROVEL_LabelPosition.MiddleCenter,
                                true,
                                _renderer
                        ) ;
                        // The symbol is drawn at the middle of the rectangle, worked out from its
                        // width and height only. Unprepare runs right after Draw.
                        sym.Draw( wdt / 2, hgt / 2 ) ;
                        sym.Unprepare() ;
                        result = true;
                    }
                }
                finally
                {
                    // The list entry named by pth is deleted even when drawing throws, so every
                    // Draw call prepares the symbol afresh.
                    SymbolList().InternalDelete( pth ) ;
                }
            }
            return result;
        }
    }
}
