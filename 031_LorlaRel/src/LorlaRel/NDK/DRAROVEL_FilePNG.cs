/*
 * Writes a raster image to a PNG file by holding all pixels in memory and encoding them only when
 * the object is destroyed. The writing constructor records the pixel format, writes a companion
 * world file with the .pgw extension and allocates a bitmap of the full image size. Each Write
 * call copies a block of pixels into the bitmap's locked raster, locking it on first use, and
 * clips the block to the image bounds. doDestroy then unlocks the bitmap, encodes it into a memory
 * stream and copies those bytes to the file. The parameterless constructor leaves both write flags
 * false, so destroying such an instance writes nothing.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using LorlaRel.RTL;
    /// <summary>
    /// File with PNG extension.
    /// </summary>
    public class DRAROVEL_FilePNG : LorlaRel.NDK.DRAROVEL_FilePixel
    {
        #region needs for writing

        /// <summary>
        ///   Bitmap.
        /// </summary>
        internal LorlaRel.NDK.DRAROVEL_Bitmap  lockedBitmap;

        /// <summary>
        ///   Direct access to raster.
        /// </summary>
        internal System.Int32[] lockedScans;

        /// <summary>
        ///   Locked for writing.
        /// </summary>
        internal bool isWriteLocked;

        /// <summary>
        ///   Is top to bottom structure.
        /// </summary>
        internal bool isWriteOrder;

        /// <summary>
        /// File access.
        /// </summary>
        protected internal DRAROVEL_FileStream fileStream;
        #endregion

        #region Overriden methods

        /// <summary>
        /// Adds three PNG-compressed subformats, for RGB, 8-bit and ARGB pixels, to the capability
        /// list. The base call runs first, so these entries follow whatever the base class adds.
        /// </summary>
        protected internal override void prepareCapabilities()
        {
            base.prepareCapabilities();

            Capabilities.Add(new LorlaRel.NDK.DRAROVEL_LayerPixelSubFormat(
                                   LorlaRel.NDK.DRAROVEL_PixelFormat.RGB,
                                   false,
                                   LorlaRel.NDK.DRAROVEL_PixelSubFormat.PNG,
                                   LorlaRel.NDK.DRAROVEL_CompressionType.PNG,
                                   0
                                   ));
            Capabilities.Add(new LorlaRel.NDK.DRAROVEL_LayerPixelSubFormat(
                                   LorlaRel.NDK.DRAROVEL_PixelFormat.Bit8,
                                   false,
                                   LorlaRel.NDK.DRAROVEL_PixelSubFormat.PNG,
                                   LorlaRel.NDK.DRAROVEL_CompressionType.PNG,
                                   0
                                   ));
            Capabilities.Add(new LorlaRel.NDK.DRAROVEL_LayerPixelSubFormat(
                                   LorlaRel.NDK.DRAROVEL_PixelFormat.ARGB,
                                   false,
                                   LorlaRel.NDK.DRAROVEL_PixelSubFormat.PNG,
                                   LorlaRel.NDK.DRAROVEL_CompressionType.PNG,
                                   0
                                   ));
        }

        /// <summary>
        /// Encodes and saves the buffered image only when the instance was created for writing and
        /// no pixel lock has failed. The bitmap is freed in every case before the base cleanup
        /// runs.
        /// </summary>
        protected internal override void doDestroy( )
        {
            LorlaRel.NDK.DRAROVEL_MemoryStream memoryStream = null ;
            try {

                if ( ( isWriteLocked == true ) && ( isWriteOrder == true ) ) {
                    try {
                        // The file is opened only here, at destruction time, so nothing reaches
                        // disk before the object is destroyed.
                        fileStream = new LorlaRel.NDK.DRAROVEL_FileStream( Path, 65280u );
                        memoryStream = new LorlaRel.NDK.DRAROVEL_MemoryStream( ) ;
                        // Releases the raster lock taken by the first Write before the bitmap is
                        // encoded.
                        lockedBitmap.UnlockPixels( ) ;
                        // Encodes into memory with this file's pixel format, subformat and
                        // compression level, so the whole encoded result can be written to the
                        // file in one call.
                        lockedBitmap.SaveToStream( memoryStream, this.FSubFormat.PixelFormat,
                                                                 this.FSubFormat.Subformat,
                                                                 this.CompressionLevel ) ;
                        memoryStream.Position = 0;
                        // The write length comes from Size(), not from the length of the returned
                        // array.
                        long size = memoryStream.Size();
                        byte[] memory = memoryStream.Memory();
                        fileStream.Write(memory, (int)size);
                    }
                    catch ( System.Exception ) {
                        // A failure while opening, encoding or writing is reported as the same
                        // image-too-big error, and the original exception is not kept.
                        throw new LorlaRel.NDK.EGIS_Exception( LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_ERR_IMAGETOBIG ), "", 0 ) ;
                    }
                }

            }
            finally {
                object objTemp;
                // The streams are created only on the saving path, so they are freed under the
                // same condition. If opening the file threw, the memory stream was never created.
                if ( ( isWriteLocked == true ) && ( isWriteOrder == true ) ) {
                    objTemp = memoryStream;
                    LorlaRel.RTL.__Global.FreeObject( ref objTemp );  memoryStream = (LorlaRel.NDK.DRAROVEL_MemoryStream)objTemp;
                    objTemp = fileStream;
                    LorlaRel.RTL.__Global.FreeObject( ref objTemp );  fileStream = (LorlaRel.NDK.DRAROVEL_FileStream)objTemp;
                }
                // The bitmap is freed whatever the flags are. For an instance built with the
                // parameterless constructor it was never assigned.
                objTemp = lockedBitmap;
                LorlaRel.RTL.__Global.FreeObject( ref objTemp );  lockedBitmap = (LorlaRel.NDK.DRAROVEL_Bitmap)objTemp;

                // Base cleanup sits in the finally block, so it runs even when saving throws.
                base.doDestroy( );
            }
        }
        #endregion
        #region constructors & desctructor

        /// <summary>
        /// Opens for reading object file.
        /// </summary>
        public DRAROVEL_FilePNG( )
            : base()
        {
            __Global.EnsureRTLInit() ;
        }

        /// <summary>
        /// Creates for writing file, but does no saving to disk. Eventual data
        /// writing on disk will occure while destroying.
        /// </summary>
        /// <param name="_path">
        ///   path to the file to be opened
        /// </param>
        /// <param name="_ext">
        ///   extent of the image
        /// </param>
        /// <param name="_width">
        ///   image width in pixels
        /// </param>
        /// <param name="_height">
        ///   image heightwidth in pixels
        /// </param>
        /// <param name="_subformat">
        ///   subformat description
        /// </param>
        /// <param name="_ppi">
        ///   image resolution in pixels per inch
        /// </param>
        /// <param name="_cs">
        ///   image coordinate system
        /// </param>
        public DRAROVEL_FilePNG(
                                             string                  _path,
                                             LorlaRel.NDK.DRAROVEL_Extent     _ext,
                                             int                     _width,
                                             int                     _height,
                                             LorlaRel.NDK.DRAROVEL_LayerPixelSubFormat _subformat,
                                             int                     _ppi,
                                             LorlaRel.NDK.DRAROVEL_CSCoordinateSystem _cs
                                   )
            : base(_path, _ext, _width, _height, _subformat, _ppi, _cs)
        {
            __Global.EnsureRTLInit() ;

            // Both flags must stay true for doDestroy to save. Write clears isWriteOrder if
            // locking the raster fails.
            isWriteLocked     = true ;
            isWriteOrder      = true ;

            this.FPixelFormat = _subformat.PixelFormat;
            // The world file is written right away from the extent and coordinate system,
            // separately from the deferred PNG data.
            writeWorldFile(_ext, ".pgw", _cs);
            // Allocates the full-size bitmap now. Its raster is locked lazily by the first Write.
            lockedBitmap = new LorlaRel.NDK.DRAROVEL_Bitmap(_width, _height);
            lockedScans = null;
        }
        #endregion

        #region other functions

        /// <summary>
        /// Copies a _width by _height block of caller pixels, stored row by row, into the buffered
        /// raster at (_x, _y), dropping columns and rows past the right or bottom edge. _pformat is
        /// not used, and pixels are copied as raw Int32 values.
        /// </summary>
        public override  void Write( int    _x,
                                    int    _y,
                            int[]         _pixels,
                        LorlaRel.NDK.DRAROVEL_PixelFormat _pformat,
                                     int    _width,
                                     int    _height
                                   )
        {
            // Locks once and keeps lockedScans for all later calls. The lock is released in
            // doDestroy.
            if (lockedScans == null)
            {
                try {
                        lockedBitmap.LockPixels( ref lockedScans, true ) ;
                }
                catch ( System.Exception ) {
                        // Clearing isWriteOrder stops doDestroy from trying to save an image whose
                        // raster could not be locked.
                        isWriteOrder = false ;
                        throw new LorlaRel.NDK.EGIS_Exception( LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_ERR_IMAGETOBIG ), "", 0 ) ;
                }
            }
            long _width2;
            // Clips the block width to the image. With Width 100, _x 90 and _width 20, only 10
            // columns are copied.
            if((_x+_width) > this.Width)
                _width2 = this.Width-_x;
            else
                _width2 = _width;

            long _height2;
            // Clips rows the same way. With Height 12, _y 5 and _height 10, only 7 rows are
            // copied.
            if((_y+_height) > Height)
                _height2 = Height-_y;
            else
                _height2 = _height;

            // When the block covers whole, unclipped rows, which for non-negative _x means _x is
            // 0, source and destination are both contiguous and one copy suffices.
            if ((_width2 == Width) && (_width2 == _width))
            {
                // The destination starts after _y rows of Width pixels. For Width 100, _y 5 and 7
                // rows, 700 values are copied starting at 500.
                int const0_ = _y * (int)_width2;
                int const1_ = (int)(_width2 * _height2);
                System.Array.Copy(_pixels, 0, lockedScans, const0_, const1_);
                return;
            }

            {
                // Otherwise copies row by row, because the source and destination strides differ.
                int sIdx = (int)(_height2) - 1;
                for (int i = 0; i <= sIdx; i++)
                {
                    // Source rows advance by the caller's unclipped _width, so the clipped columns
                    // at the end of each source row are skipped.
                    int srcPixelOffset = i * _width;
                    // Destination rows advance by the image Width. For Width 100, _x 90 and _y 5,
                    // row i = 1 starts at 690.
                    int dstPixelOffset = (_y+i) * Width + _x;

                    System.Array.Copy(_pixels, srcPixelOffset, lockedScans,
                        dstPixelOffset, (int)_width2);
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the shared MetaClass instance, whose factory methods build instances of this
        /// class.
        /// </summary>
        public override DRAROVEL_FilePixel.MetaClass GetMetaClass()
        {
            return DRAROVEL_FilePNG.MetaClass.Instance;
        }

        /// <summary>
        /// Metadata for <see cref="DRAROVEL_FilePNG"/> class.
        /// </summary>
        public new class MetaClass : DRAROVEL_FilePixel.MetaClass
        {

            /// <summary>
            /// The single shared instance, returned by GetMetaClass.
            /// </summary>
            public static readonly DRAROVEL_FilePNG.MetaClass Instance = new DRAROVEL_FilePNG.MetaClass();
            protected internal MetaClass()
            {
                __Global.EnsureRTLInit() ;
            }
            public override   Type ActualType()
            {
                return typeof(DRAROVEL_FilePNG);
            }

            /// <summary>
            /// Create a new instance without opening it.
            /// </summary>
            /// <returns>
            /// Instance value.
            /// </returns>
            public override   object @new( )
            {
                // Uses the parameterless constructor, so the result has no write flags set and
                // saves nothing on destroy.
                return new DRAROVEL_FilePNG( );
            }

            /// <summary>
            /// Create a new instance with customizenew.
            /// </summary>
            /// <param name="_path">
            ///   path to the file to be created
            /// </param>
            /// <param name="_ext">
            ///   extent of image
            /// </param>
            /// <param name="_width">
            ///   image width in pixels
            /// </param>
            /// <param name="_height">
            ///   image heightwidth in pixels
            /// </param>
            /// <param name="_subformat">
            ///   subformat description
            /// </param>
            /// <param name="_ppi">
            ///   image resolution in pixels per inch
            /// </param>
            /// <param name="_cs">
            ///   coordinate system
            /// </param>
            /// <returns>
            /// Instance value.
            /// </returns>
            public override   object @new(
                 string                  _path,
                                    LorlaRel.NDK.DRAROVEL_Extent  _ext,
                                        int     _width,
                                        int     _height,
                                    LorlaRel.NDK.DRAROVEL_LayerPixelSubFormat _subformat,
                                        int     _ppi,
                                    LorlaRel.NDK.DRAROVEL_CSCoordinateSystem _cs
                                    )
            {
                // Uses the writing constructor, which writes the world file and allocates the
                // bitmap immediately.
                return new DRAROVEL_FilePNG( _path, _ext, _width, _height, _subformat, _ppi, _cs );
            }
        }
    }

}
