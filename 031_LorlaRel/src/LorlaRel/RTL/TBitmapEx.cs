using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using LorlaRel.NDK;
using Internal;
namespace LorlaRel.RTL {
    /// <summary>
    /// TBitmapEx class
    /// </summary>
    public class TBitmapEx : System.IDisposable
    {
        /// <summary>
        /// The bitmap stays locked for ReadWrite in its own pixel format from construction until
        /// Dispose, so other GDI+ use of it fails in that time.
        /// </summary>
        internal Bitmap FBitmap; // Bitmap
        internal BitmapData FData; // BitmapData
        /// <summary>
        /// Address of the row is Scan0 plus row times Stride. Stride can be negative for bottom-up
        /// bitmaps, and the row is not range checked.
        /// </summary>
        internal nint getScanLine( int _row)
        {
            var b = this.FData.Scan0 + _row * FData.Stride;
            return b;
        }

        /**<summary>
        * Constructor. <br/>
        * Use to create a new instance.
        * </summary>
        */
        public TBitmapEx( Bitmap _bmp )
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
            FBitmap = _bmp;
            Rectangle r = new Rectangle(0, 0, FBitmap.Width, FBitmap.Height);
            FData = FBitmap.LockBits(r, ImageLockMode.ReadWrite, FBitmap.PixelFormat);
        }

        // <summary>
        // Destroy an TBitmapEx instance.
        // </summary>
        public void Dispose()
        {
            // Dispose unlocks only; the Bitmap stays owned by the caller and is not disposed.
            FBitmap.UnlockBits(FData);
        }

        /// <summary>
        /// Bitmap instance.
        /// </summary>
        public Bitmap Bitmap { get { return FBitmap; } }

        /// <summary>
        /// Bitmap width.
        /// </summary>
        public int Width { get { return FData.Width; } set { FData.Width = value; } }
        /// <summary>
        /// Bitmap height.
        /// </summary>
        public int Height { get { return FData.Height; } set { FData.Height = value; } }

        /// <summary>
        /// Pixel format.
        /// </summary>
        public PixelFormat PixelFormat { 
            get { return FData.PixelFormat; } 
            set { FData.PixelFormat = value; } 
        }

        /// <summary>
        /// Bitmap data.
        /// </summary>
        public BitmapData Data { get { return FData; } set { FData = value; } }

        /// <summary>
        /// Returns pointer to a scanline.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ScanLine")]
        public nint this[int _row]
        {
            get {
                var asender = this;
                return asender.getScanLine(_row);
            }
        }

    } // TBitmapEx
}
