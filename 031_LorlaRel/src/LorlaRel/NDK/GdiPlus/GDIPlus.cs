//=============================================================================
//  GIS GDIPlus cache
//=============================================================================
using System ;
using System.Drawing ;
using System.Drawing.Imaging ;
using System.Drawing.Drawing2D ;
using System.Runtime.InteropServices ;

using LorlaRel.NDK;
using LorlaRel.RTL ;

using Color = System.Drawing.Color ;
using __Global = LorlaRel.RTL.__Global ;

namespace LorlaRel.NDK.GdiPlus
{
	  /// <summary>
	  /// Cache of the GDI+ renderer.
	  /// </summary>
	  public class DRAROVEL_RendererGdiPlusCache : DRAROVEL_RendererAbstractCache
	  {
		/// <summary>
		/// GDI+ image held by this cache entry. doDestroy releases it before the base class is
		/// destroyed.
		/// </summary>
		internal System.Drawing.Image       Img        = null ;
		/// <summary>
		/// Library-level bitmap held alongside Img. doDestroy releases it in the same way.
		/// </summary>
		internal DRAROVEL_Bitmap                Bit        = null ;

		/// <inheritdoc/>
		protected internal override void doDestroy()
		{
			// FreeObject takes a ref Object, so a typed field cannot be passed to it directly. The
			// field is copied into an object local, freed through it, and whatever FreeObject
			// leaves there is cast back into the field.
			Object tmpImg = Img ; __Global.FreeObject( ref tmpImg ) ; Img = (System.Drawing.Image) tmpImg ;
			Object tmpBit = Bit ; __Global.FreeObject( ref tmpBit ) ; Bit = (DRAROVEL_Bitmap) tmpBit ;

			// Both owned images are handled before the base class tears down its own state.
			base.doDestroy();
		}

		/// <summary>
		/// Constructor of the GDI+ cache class.
		/// </summary>
		/// <param name="_extent">extent</param>
		/// <param name="_size">size</param>
		/// <param name="_serial">serial no</param>
		public DRAROVEL_RendererGdiPlusCache(
			DRAROVEL_Extent  _extent ,
			Point       _size ,
			int         _serial
		) : base( _extent , _size , _serial )
		{
		}
	  };

} // namespace LorlaRel.NDK.GdiPlus
//
// Internal classes
//
namespace Internal
{
    /// <summary>
    /// Cache for fill patterns.
    /// </summary>
    internal class DRAROVEL_HashBrushList : LorlaRel.RTL.DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// One cached hatch tile: the GDI+ bitmap and the colour it was drawn with. The colour lets
        /// Get decide whether the tile can be reused.
        /// </summary>
        private struct DRAROVEL_HashBrushItem
        {
            public System.Drawing.Bitmap Bitmap ;
            /// <summary>
            /// Compared by ARGB in Get, so a change of alpha alone also forces the tile to be
            /// redrawn.
            /// </summary>
            public LorlaRel.NDK.DRAROVEL_Color Color ;
        } ;

        /// <summary>
        /// Six slots, one per hatch style handled in Get (indices 0 to 5). The array is sized in
        /// the constructor, and slots stay empty until first requested.
        /// </summary>
        private DRAROVEL_HashBrushItem[] pattern ;

        /// <summary>
        /// Internal to destroy.
        /// </summary>
        protected internal override void doDestroy()
        {
            // The upper bound 5 matches the six slots created by the constructor. Slots whose
            // style was never requested still hold a null bitmap and are skipped.
            for ( int i = 0 ; i <= 5 ; i++ )
            {
                if ( ( (System.Drawing.Image)pattern[i].Bitmap ) != null ) ( (System.Drawing.Image)pattern[i].Bitmap ).Dispose() ;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DRAROVEL_HashBrushList() : base()
        {
            // Array.Resize on the null field allocates a fresh six-element array of default items,
            // so every Bitmap starts null and Get builds each tile lazily.
            Array.Resize<DRAROVEL_HashBrushItem >( ref pattern , 6 ) ;
        }

        /// <summary>
        /// Scratch state shared by the prepare routines and Get. Each routine sets dim, sizes arr
        /// to dim*dim*4 bytes and fills it, reading the colour from clr. The loop counters i and k
        /// live in the struct, so they are passed along by ref too.
        /// </summary>
        internal struct tmphash
        {
            /// <summary>
            /// Edge length of the square tile in pixels. It is 6 or 8 depending on the routine, and
            /// Get uses it for the bitmap size and the copy length.
            /// </summary>
            public int dim ;
            /// <summary>
            /// Pixel bytes in row-major order, four per pixel, in B, G, R, A order. That is the
            /// in-memory byte order of Format32bppArgb on little-endian machines.
            /// </summary>
            public byte[] arr ;
            /// <summary>
            /// Row counter used by the fill loops.
            /// </summary>
            public int i ;
            /// <summary>
            /// Column counter used by the fill loops.
            /// </summary>
            public int k ;
            public LorlaRel.NDK.DRAROVEL_Color clr ;
        } ;

        /// <summary>
        /// Fills an 8x8 tile where only the cells with i + k == 7 are coloured: (0,7), (1,6) down
        /// to (7,0). That gives 8 of 64 pixels on a line running from top-right to bottom-left. All
        /// other pixels are fully transparent zeros. Get uses this routine for slot 0.
        /// </summary>
        internal static void DRAROVEL_HashBrushList_prepare_horizontal( ref tmphash h )
        {

            h.dim = 8 ;
            // 8 * 8 * 4 = 256 bytes, one BGRA quad per pixel.
            int hsize = h.dim * h.dim * 4 ;

            // Array.Resize both allocates on the first call (arr starts null) and adjusts the size
            // if the struct is reused with a tile of another dimension.
            Array.Resize<byte >( ref h.arr , hsize ) ;

            for ( h.i = 0 ; h.i <= h.dim - 1 ; h.i++ )
            {
                for ( h.k = 0 ; h.k <= h.dim - 1 ; h.k++ )
                {
                    // Anti-diagonal test. For example, i = 2 and k = 5 gives 7, so that pixel is
                    // coloured.
                    if ( ( h.i + h.k ) == ( h.dim - 1 ) )
                    {
                        // The byte offset is 4 * (row * dim + column). For i = 1, k = 6 it is 4 *
                        // 14 = 56, with bytes 56..59 receiving B, G, R, A.
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = h.clr.B ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = h.clr.G ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = h.clr.R ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = h.clr.A ;
                    }
                    else
                    {
                        // Zero in all four bytes, including alpha, makes the pixel transparent, so
                        // only the pattern line shows when the tile is painted.
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = 0 ;
                    }
                }
            }
        } // DRAROVEL_HashBrushList.HorizontalStyle

        /// <summary>
        /// Fills a 6x6 tile with a plus shape: every pixel in row 3 or column 3 is coloured. Row 3
        /// contributes 6 pixels and column 3 another 6, sharing (3,3), for 11 of 36 pixels. Get
        /// uses it for slot 1.
        /// </summary>
        internal static void DRAROVEL_HashBrushList_prepare_cross( ref tmphash h )
        {
            h.dim = 6 ;
            int hsize = h.dim * h.dim * 4 ;

            Array.Resize<byte >( ref h.arr , hsize ) ;

            for ( h.i = 0 ; h.i <= h.dim - 1 ; h.i++ )
            {
                for ( h.k = 0 ; h.k <= h.dim - 1 ; h.k++ )
                {
                    // The index 3 is fixed rather than derived from dim, so the cross sits at the
                    // same position only while dim stays 6.
                    if ( ( ( h.i == 3 ) || ( h.k == 3 ) ) )
                    {
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = h.clr.B ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = h.clr.G ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = h.clr.R ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = h.clr.A ;
                    }
                    else
                    {
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = 0 ;
                    }
                }
            }

        } // DRAROVEL_HashBrushList.CrossStyle

        /// <summary>
        /// Fills an 8x8 tile with two diagonals. The main one (i == k) gives 8 pixels. The other (i
        /// + k == 8) gives (1,7) to (7,1), 7 pixels, since (0,8) is out of range. They share (4,4),
        /// making 14 coloured pixels. Get uses it for slot 2.
        /// </summary>
        internal static void DRAROVEL_HashBrushList_prepare_backdiag( ref tmphash h )
        {
            h.dim = 8 ;
            int hsize = h.dim * h.dim * 4 ;

            Array.Resize<byte >( ref h.arr , hsize ) ;

            for ( h.i = 0 ; h.i <= h.dim - 1 ; h.i++ )
            {
                for ( h.k = 0 ; h.k <= h.dim - 1 ; h.k++ )
                {
                    // Note the second test uses dim, not dim - 1, so that line is shifted one cell
                    // compared with the one drawn by DRAROVEL_HashBrushList_prepare_horizontal.
                    if ( ( ( h.i == h.k ) || ( h.i + h.k == h.dim ) ) )
                    {
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = h.clr.B ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = h.clr.G ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = h.clr.R ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = h.clr.A ;
                    }
                    else
                    {
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = 0 ;
                    }
                }
            }

        } // DRAROVEL_HashBrushList.Backdiag

        /// <summary>
        /// Fills an 8x8 tile with only the main diagonal, (0,0) to (7,7), running top-left to
        /// bottom-right: 8 of 64 pixels. Get uses it for slot 3.
        /// </summary>
        internal static void DRAROVEL_HashBrushList_prepare_diagcross( ref tmphash h )
        {
            h.dim = 8 ;
            int hsize = h.dim * h.dim * 4 ;

            Array.Resize<byte >( ref h.arr , hsize ) ;

            for ( h.i = 0 ; h.i <= h.dim - 1 ; h.i++ )
            {
                for ( h.k = 0 ; h.k <= h.dim - 1 ; h.k++ )
                {
                    if ( ( h.i == h.k ) )
                    {
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = h.clr.B ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = h.clr.G ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = h.clr.R ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = h.clr.A ;
                    }
                    else
                    {
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = 0 ;
                    }
                }
            }

        } // DRAROVEL_HashBrushList.DiagCross

        /// <summary>
        /// Fills a 6x6 tile with a single coloured row, index 3: 6 of 36 pixels. When tiled, this
        /// gives horizontal lines every 6 pixels. Get uses it for slot 4.
        /// </summary>
        internal static void DRAROVEL_HashBrushList_prepare_diagcross2( ref tmphash h )
        {
            h.dim = 6 ;
            int hsize = h.dim * h.dim * 4 ;

            Array.Resize<byte >( ref h.arr , hsize ) ;

            for ( h.i = 0 ; h.i <= h.dim - 1 ; h.i++ )
            {
                for ( h.k = 0 ; h.k <= h.dim - 1 ; h.k++ )
                {
                    if ( ( h.i == 3 ) )
                    {
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = h.clr.B ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = h.clr.G ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = h.clr.R ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = h.clr.A ;
                    }
                    else
                    {
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = 0 ;
                    }
                }
            }

        } // DRAROVEL_HashBrushList.DiagCross2

        /// <summary>
        /// Fills a 6x6 tile with a single coloured column, index 3: 6 of 36 pixels. When tiled,
        /// this gives vertical lines every 6 pixels. Get uses it for slot 5.
        /// </summary>
        internal static void DRAROVEL_HashBrushList_prepare_horizontal2( ref tmphash h )
        {
            h.dim = 6 ;
            int hsize = h.dim * h.dim * 4 ;

            Array.Resize<byte >( ref h.arr , hsize ) ;

            for ( h.i = 0 ; h.i <= h.dim - 1 ; h.i++ )
            {
                for ( h.k = 0 ; h.k <= h.dim - 1 ; h.k++ )
                {
                    if ( ( h.k == 3 ) )
                    {
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = h.clr.B ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = h.clr.G ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = h.clr.R ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = h.clr.A ;
                    }
                    else
                    {
                        h.arr[ 4 * (  h.i * h.dim + h.k ) ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 1 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 2 ] = 0 ;
                        h.arr[ 4 * (  h.i * h.dim + h.k ) + 3 ] = 0 ;
                    }
                }
            }
        } // DRAROVEL_HashBrushList.HorizontalStyle2

        /// <summary>
        /// Returns the hatch tile for a colour and brush style, drawing it only when its slot is
        /// empty or was last drawn in another colour. The returned bitmap stays owned by this list
        /// and is disposed in doDestroy. A later call for the same slot with a different colour
        /// puts a new bitmap in that slot.
        /// </summary>
        public System.Drawing.Bitmap Get( 	LorlaRel.NDK.DRAROVEL_Color clr,LorlaRel.NDK.DRAROVEL_BrushStyle bStyle
        )
        {
            // A fresh scratch struct on each call, so arr starts null and the prepare routine
            // allocates it.
            tmphash h = new tmphash();

            int        idx ;
            System.Drawing.Imaging.BitmapData bd ;

            // Styles not listed in the switch, such as Solid or Clear, keep this 0 and therefore
            // share slot 0.
            idx = 0 ;

            // Maps the style to a slot, and the slot picks the prepare routine below. BDiagonal →
            // 0 (anti-diagonal), Cross → 1 (plus), DiagCross → 2 (two diagonals), FDiagonal → 3
            // (main diagonal), Horizontal → 4 (row line), Vertical → 5 (column line).
            switch ( bStyle )
            {
                case LorlaRel.NDK.DRAROVEL_BrushStyle.BDiagonal:
                idx = 0 ;
                break ;
                case LorlaRel.NDK.DRAROVEL_BrushStyle.Cross:
                idx = 1 ;
                break ;
                case LorlaRel.NDK.DRAROVEL_BrushStyle.DiagCross:
                idx = 2 ;
                break ;
                case LorlaRel.NDK.DRAROVEL_BrushStyle.FDiagonal:
                idx = 3 ;
                break ;
                case LorlaRel.NDK.DRAROVEL_BrushStyle.Horizontal:
                idx = 4 ;
                break ;
                case LorlaRel.NDK.DRAROVEL_BrushStyle.Vertical:
                idx = 5 ;
                break ;
            }

            h.clr = clr ;
            // Cache test. A slot with a bitmap is reused only while the requested ARGB matches the
            // stored one. For example, asking for red after blue in the same style rebuilds the
            // tile.
            if(
                ( pattern[idx].Bitmap == null ) ||
                ( h.clr.ARGB != pattern[idx].Color.ARGB )
               )
            {
                // The colour is recorded before drawing, so the stored colour always describes the
                // tile built below.
                pattern[idx].Color = h.clr ;
                switch ( idx )
                {
                    case 0 :
                    DRAROVEL_HashBrushList_prepare_horizontal( ref h ) ;
                    break ;
                    case 1 :
                    DRAROVEL_HashBrushList_prepare_cross( ref h ) ;
                    break ;
                    case 2 :
                    DRAROVEL_HashBrushList_prepare_backdiag( ref h ) ;
                    break ;
                    case 3 :
                    DRAROVEL_HashBrushList_prepare_diagcross( ref h ) ;
                    break ;
                    case 4 :
                    DRAROVEL_HashBrushList_prepare_diagcross2( ref h ) ;
                    break ;
                    case 5 :
                    DRAROVEL_HashBrushList_prepare_horizontal2( ref h ) ;
                    break ;
                }

                // The bitmap size comes from h.dim as set by the chosen prepare routine, 6 or 8.
                pattern[idx].Bitmap = new System.Drawing.Bitmap( h.dim , h.dim , System.Drawing.Imaging.PixelFormat.Format32bppArgb ) ;
                // Locks the whole tile for writing so the prepared bytes can be copied straight
                // into GDI+ memory.
                bd = pattern[idx].Bitmap.LockBits( new System.Drawing.Rectangle( 0 , 0 , h.dim , h.dim ) , System.Drawing.Imaging.ImageLockMode.ReadWrite , pattern[idx].Bitmap.PixelFormat ) ;
                try
                {
                    // Copies dim*dim*4 bytes as one block. For 32bpp pixels each row is exactly
                    // dim*4 bytes, a multiple of four, so rows follow each other with no padding
                    // and one contiguous copy fills the tile.
                    System.Runtime.InteropServices.Marshal.Copy( h.arr , 0 , bd.Scan0 , h.dim * h.dim * 4 ) ;
                }
                finally
                {
                    // Unlocking in finally keeps the bitmap usable even if the copy throws.
                    pattern[idx].Bitmap.UnlockBits( bd ) ;
                }
            }

            return pattern[idx].Bitmap ;
        }
    }
} // namespace Internal
//
// Internal classes
//
namespace Internal
{
    /// <summary>
    /// Pen holder.
    /// </summary>
    internal class DRAROVEL_XPen : LorlaRel.RTL.DRAROVEL_ObjectDisposable
    {
       /// <summary>
       /// Native pen built from the settings below. It is rebuilt by PrepareStyle when a setting
       /// changed, and null when the pen draws nothing.
       /// </summary>
       private System.Drawing.Pen m_Pen       = null ;
       /// <summary>
       /// Colour used for solid pens and for drawing hatch tiles.
       /// </summary>
       private LorlaRel.NDK.DRAROVEL_Color m_Color          = LorlaRel.NDK.DRAROVEL_Color.Black ;
       /// <summary>
       /// Pen width in pixels. A width of 0 makes PrepareStyle produce no pen.
       /// </summary>
       private int m_Width        = 1 ;
       private LorlaRel.NDK.DRAROVEL_PenStyle m_Style        = LorlaRel.NDK.DRAROVEL_PenStyle.Solid ;
       private LorlaRel.NDK.DRAROVEL_LineCap m_LineCap      = LorlaRel.NDK.DRAROVEL_LineCap.Round ;
       private LorlaRel.NDK.DRAROVEL_LineJoin m_LineJoin     = LorlaRel.NDK.DRAROVEL_LineJoin.Round ;
       /// <summary>
       /// Optional image for texture pens. When set it takes precedence over the brush style.
       /// </summary>
       private LorlaRel.NDK.DRAROVEL_Bitmap m_Bitmap       = null ;
       /// <summary>
       /// Texture origin shift applied on each GetNativePen call. Setting it does not mark the pen
       /// modified, because the transform is re-applied every time anyway.
       /// </summary>
       private System.Drawing.Point m_Offset      = new System.Drawing.Point( 0 , 0 ) ;
       /// <summary>
       /// Non-Solid styles take a hatch tile from the DRAROVEL_HashBrushList, and Clear yields no
       /// pen.
       /// </summary>
       private LorlaRel.NDK.DRAROVEL_BrushStyle m_BrushStyle  = LorlaRel.NDK.DRAROVEL_BrushStyle.Solid ;
       /// <summary>
       /// Resolution used to scale texture patterns. The scale factor is PPI / 96, so 96 leaves
       /// tiles at their natural size.
       /// </summary>
       private int m_PPI          = 96 ;
       /// <summary>
       /// Set by every setter that actually changes a value. It tells GetNativePen to rebuild
       /// m_Pen, and GetNativePen clears it after each call.
       /// </summary>
       private bool m_IsModified  = false ;

       /// <summary>
       /// Set Color.
       /// </summary>
       /// <param name="value">new value</param>
       protected internal void setColor( LorlaRel.NDK.DRAROVEL_Color value )
       {
            // Assigning an equal colour does not set the modified flag, which keeps GetNativePen
            // from rebuilding the pen needlessly.
            if ( m_Color.ARGB != value.ARGB )
            {
                m_Color = value ;
                m_IsModified = true ;
            }
       }

       /// <summary>
       /// Set Width.
       /// </summary>
       /// <param name="value">new value</param>
       protected internal void setWidth( int value )
       {
            if ( m_Width != value )
            {
                m_Width = value ;
                m_IsModified = true ;
            }
       }

       /// <summary>
       /// Set Style.
       /// </summary>
       /// <param name="value">new value</param>
       protected internal void setStyle( LorlaRel.NDK.DRAROVEL_PenStyle value )
       {
            if ( m_Style != value )
            {
                m_Style = value ;
                m_IsModified = true ;
            }
       }

       /// <summary>
       /// Set LineCap.
       /// </summary>
       /// <param name="value">new value</param>
       protected internal void setLineCap( LorlaRel.NDK.DRAROVEL_LineCap value )
       {
            if ( m_LineCap != value )
            {
                m_LineCap = value ;
                m_IsModified = true ;
            }
       }

       /// <summary>
       /// Set LineJoin.
       /// </summary>
       /// <param name="value">new value</param>
       protected internal void setLineJoin( LorlaRel.NDK.DRAROVEL_LineJoin value )
       {
            if ( m_LineJoin != value )
            {
                m_LineJoin = value ;
                m_IsModified = true ;
            }
       }
       /// <summary>
       /// Set Bitmap.
       /// </summary>
       /// <param name="value">new value</param>
       protected internal void setBitmap( LorlaRel.NDK.DRAROVEL_Bitmap value )
       {
            // Any different reference counts as a change. For the same reference, the second test
            // defers to Equals on the current bitmap.
            if ( ! ReferenceEquals( m_Bitmap , value ) ||
                ( ( m_Bitmap != null ) && !( m_Bitmap.Equals( value ) ) ) )
            {
                m_Bitmap = value ;
                m_IsModified = true ;
            }
       }
       /// <summary>
       /// Set BrushStyle.
       /// </summary>
       /// <param name="value">new value</param>
       protected internal void setBrushStyle( LorlaRel.NDK.DRAROVEL_BrushStyle value )
       {
            if ( m_BrushStyle != value )
            {
                m_BrushStyle = value ;
                m_IsModified = true ;
            }
       }

       /// <summary>
       /// Convert the pen style to System.Drawing.DashStyle
       /// </summary>
       /// <returns>dash style</returns>
       internal System.Drawing.Drawing2D.DashStyle DRAROVEL_PenStyleToDashStyle()
       {
            // Clear is handled by PrepareStyle before this is reached. Any other unlisted style
            // falls back to a solid line.
            switch ( m_Style )
            {
               case LorlaRel.NDK.DRAROVEL_PenStyle.Solid      : return System.Drawing.Drawing2D.DashStyle.Solid  ;
               case LorlaRel.NDK.DRAROVEL_PenStyle.Dash       : return System.Drawing.Drawing2D.DashStyle.Dash   ;
               case LorlaRel.NDK.DRAROVEL_PenStyle.Dot        : return System.Drawing.Drawing2D.DashStyle.Dot    ;
               case LorlaRel.NDK.DRAROVEL_PenStyle.DashDot    : return System.Drawing.Drawing2D.DashStyle.DashDot;
               case LorlaRel.NDK.DRAROVEL_PenStyle.DashDotDot : return System.Drawing.Drawing2D.DashStyle.DashDotDot;
               default                          : return System.Drawing.Drawing2D.DashStyle.Solid  ;
           }
        }

       /// <summary>
       /// Convert DRAROVEL_LineCap to System.Drawing.Drawing2D.LineCap
       /// </summary>
       /// <param name="aLineCap">instance</param>
       /// <returns>GDI+ line cap</returns>
       internal System.Drawing.Drawing2D.LineCap DRAROVEL_LineCapToLineCap( LorlaRel.NDK.DRAROVEL_LineCap aLineCap )
       {
            // Unlisted cap values fall back to Round, the same as the field default.
            switch ( aLineCap )
            {
                case LorlaRel.NDK.DRAROVEL_LineCap.Flat   : return System.Drawing.Drawing2D.LineCap.Flat ;
                case LorlaRel.NDK.DRAROVEL_LineCap.Square : return System.Drawing.Drawing2D.LineCap.Square ;
                case LorlaRel.NDK.DRAROVEL_LineCap.Round  : return System.Drawing.Drawing2D.LineCap.Round ;
                default                     : return System.Drawing.Drawing2D.LineCap.Round ;
            }
        }

       /// <summary>
       /// Convert DRAROVEL_LineJoin to System.Drawing.Drawing2D.LineJoin
       /// </summary>
       /// <param name="aLineJoin">value</param>
       /// <returns>GDI+ line join</returns>
       internal System.Drawing.Drawing2D.LineJoin DRAROVEL_LineJoinToLineJoin( LorlaRel.NDK.DRAROVEL_LineJoin aLineJoin )
       {
            // Unlisted join values fall back to Round, the same as the field default.
            switch ( aLineJoin )
            {
                case LorlaRel.NDK.DRAROVEL_LineJoin.Round : return System.Drawing.Drawing2D.LineJoin.Round ;
                case LorlaRel.NDK.DRAROVEL_LineJoin.Bevel : return System.Drawing.Drawing2D.LineJoin.Bevel ;
                case LorlaRel.NDK.DRAROVEL_LineJoin.Miter : return System.Drawing.Drawing2D.LineJoin.Miter ;
                default                     : return System.Drawing.Drawing2D.LineJoin.Round ;
            }
       }

       /// <summary>
       /// Internal to destroy.
       /// </summary>
       protected internal override void doDestroy()
       {
            // The same ref Object round trip as in the other doDestroy methods, needed because
            // FreeObject takes a ref Object.
            Object tmpPen = m_Pen ; __Global.FreeObject( ref tmpPen ) ; m_Pen = (System.Drawing.Pen ) tmpPen ;

            base.doDestroy();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DRAROVEL_XPen() : base()
        {
            // Repeats the field defaults. Leaving m_IsModified false is enough, because the null
            // m_Pen alone makes the first GetNativePen build the pen.
            m_Color = LorlaRel.NDK.DRAROVEL_Color.Black ;
            m_Width = 1 ;
            m_Style = LorlaRel.NDK.DRAROVEL_PenStyle.Solid ;
            m_BrushStyle = LorlaRel.NDK.DRAROVEL_BrushStyle.Solid ;
            m_LineCap = LorlaRel.NDK.DRAROVEL_LineCap.Round ;
            m_LineJoin = LorlaRel.NDK.DRAROVEL_LineJoin.Round ;
            m_Bitmap = null ;
            m_Offset = LorlaRel.RTL.__Global.Point( 0 , 0 ) ;
            m_Pen = null ;

            m_IsModified = false ;
        }

        /// <summary>
        /// Get Pen
        /// </summary>
        /// <param name="_cache">cache</param>
        /// <returns>native pen</returns>
        public System.Drawing.Pen GetNativePen( DRAROVEL_HashBrushList _cache )
        {
            // Bundles this pen and the hatch cache so the static PrepareStyle can work on the
            // instance.
            PrepareStyleData h = new PrepareStyleData() ;
            h.m_tmp = this ;
            h._cache = _cache ;

            System.Drawing.Pen PenTmp ;

            // Rebuild when there is no pen yet or a setter changed something. A Clear or
            // zero-width pen stays null, so it goes through this branch on every call.
            if ( ( m_Pen == null ) || ( m_IsModified ) )
            {
                // The old pen is kept aside and freed only after PrepareStyle has put the new one
                // in m_Pen.
                PenTmp = m_Pen ;
                PrepareStyle( ref h ) ;
                Object ptmp = PenTmp ; __Global.FreeObject( ref ptmp ) ; PenTmp = (System.Drawing.Pen ) ptmp ;
            }

            // Only texture pens need positioning. A colour pen reports a SolidBrush here and skips
            // this block.
            if ( ( m_Pen != null ) && ( m_Pen.Brush != null ) && ( m_Pen.Brush is System.Drawing.TextureBrush ) )
            {
                // Works on a clone of the pen's brush. ResetTransform drops whatever transform it
                // carried from the previous call, so offset and scale do not pile up. For example,
                // PPI 144 gives a scale of 1.5 on both axes after translating by Offset.
                h.br = m_Pen.Brush.Clone() as System.Drawing.TextureBrush ;
                ( h.br as System.Drawing.TextureBrush ).ResetTransform() ;
                ( h.br as System.Drawing.TextureBrush ).TranslateTransform( (float)( m_Offset.X ) , (float)( m_Offset.Y ) ) ;
                ( h.br as System.Drawing.TextureBrush ).ScaleTransform( (float)( m_PPI / 96.0 ) , (float)( m_PPI / 96.0 ) ) ;
                // Assigning the brush back is what makes the new offset and scale reach the pen.
                m_Pen.Brush = h.br ;
            }

            System.Drawing.Pen NativePen = m_Pen ;
            // The flag is cleared even when no rebuild happened, so a later call rebuilds only
            // after another setter changes a value.
            m_IsModified = false ;

            return NativePen ;
        }

       /// <summary>
       /// Prepare pen style.
       /// </summary>
       internal static void PrepareStyle(
        ref PrepareStyleData h
       )
       {
            float[]     Arr = null ;

            // Clear style or zero width both mean nothing is drawn, so m_Pen is left null and no
            // dash or cap settings are applied.
            if( ( h.m_tmp.m_Style == LorlaRel.NDK.DRAROVEL_PenStyle.Clear ) || ( h.m_tmp.m_Width == 0 ) )
            {
                h.m_tmp.m_Pen = null ;
                return ;
            }

            // An image pen wins over the brush style here, even when BrushStyle is Clear.
            if ( ( h.m_tmp.m_Bitmap != null ) )
            {
                //pen bitmap
                System.Drawing.Image  Img = h.m_tmp.m_Bitmap.NativeBitmap as System.Drawing.Image  ;

                // The texture brush tiles the image along the stroke.
                h.br = new System.Drawing.TextureBrush( Img ) ;
                try
                {
                    h.m_tmp.m_Pen = new System.Drawing.Pen( h.br , h.m_tmp.m_Width ) ;
                }
                finally
                {
                    // The temporary brush is freed in finally whether or not the Pen constructor
                    // throws. h.br ends up holding whatever FreeObject left.
                    Object btmp = h.br ; __Global.FreeObject( ref btmp ) ; h.br = (System.Drawing.Brush ) btmp ;
                }
            }
            else
            {
                // Without an image, a Clear brush style also means no pen.
                if( h.m_tmp.m_BrushStyle == LorlaRel.NDK.DRAROVEL_BrushStyle.Clear )
                {
                    h.m_tmp.m_Pen = null ;
                    return ;
                }

                if ( h.m_tmp.m_BrushStyle != LorlaRel.NDK.DRAROVEL_BrushStyle.Solid )
                {
                    // The hatch tile comes from the shared cache, drawn in the pen colour. The
                    // cache keeps owning the bitmap.
                    System.Drawing.Bitmap  Img    = h._cache.Get( h.m_tmp.m_Color , h.m_tmp.m_BrushStyle );

                    h.br = new System.Drawing.TextureBrush( Img ) ;
                    try
                    {
                        h.m_tmp.m_Pen = new System.Drawing.Pen( h.br , h.m_tmp.m_Width ) ;
                    }
                    finally
                    {
                        Object btmp = h.br ; __Global.FreeObject( ref btmp ) ; h.br = (System.Drawing.Brush ) btmp ;
                    }
                }
                else
                {
                    //pen standard
                    h.m_tmp.m_Pen = new System.Drawing.Pen( LorlaRel.RTL.__Global.WinFormsColor( h.m_tmp.m_Color ) , h.m_tmp.m_Width ) ;
                }
            }

            // Dash style, cap and join are applied to whichever kind of pen was built above.
            h.m_tmp.m_Pen.DashStyle = h.m_tmp.DRAROVEL_PenStyleToDashStyle() ;

            // Thin dotted lines get an explicit pattern instead of GDI+'s own Dot pattern.
            if ( ( h.m_tmp.m_Width <= 1 ) && ( h.m_tmp.m_Pen.DashStyle == System.Drawing.Drawing2D.DashStyle.Dot ) )
            {
                h.m_tmp.m_Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom  ;
                Array.Resize<float >( ref Arr, 2 ) ;
                // Dash pattern entries are multiples of the pen width. At width 1 this gives 2
                // pixels drawn and then 3 pixels skipped.
                Arr[0] = 2 ; Arr[1] = 3 ;
                h.m_tmp.m_Pen.DashPattern = Arr ;
            }

            h.m_tmp.m_Pen.LineJoin =  h.m_tmp.DRAROVEL_LineJoinToLineJoin(
                h.m_tmp.m_LineJoin
            ) ;
            h.m_tmp.m_Pen.EndCap =  h.m_tmp.DRAROVEL_LineCapToLineCap(
                h.m_tmp.m_LineCap
            ) ;
            // Both ends of the line use the same cap.
            h.m_tmp.m_Pen.StartCap =  h.m_tmp.m_Pen.EndCap ;
        } // PrepareStyle

        /// <summary>
        /// State carried into the static PrepareStyle. br holds the temporary brush, both while
        /// building a texture pen and while repositioning it in GetNativePen.
        /// </summary>
        internal struct PrepareStyleData{
            public DRAROVEL_XPen m_tmp ;
            public System.Drawing.Brush br ;
            public DRAROVEL_HashBrushList _cache ;
        } ;

         /// <summary>
         /// Color for pen.
         /// </summary>
           public LorlaRel.NDK.DRAROVEL_Color Color
            {
                set
                {
                    setColor( value ) ;
                }
                get
                {
                    return m_Color ;
                }
            }

           /// <summary>
           /// Width for pen.
           /// </summary>
           public int Width
            {
                set
                {
                    setWidth( value ) ;
                }
                get
                {
                    return m_Width ;
                }
            }

          /// <summary>
          /// TPenStyle for pen.
          /// </summary>
           public LorlaRel.NDK.DRAROVEL_PenStyle Style
            {
                set
                {
                    setStyle( value ) ;
                }
                get
                {
                    return m_Style ;
                }
            }

           /// <summary>
        /// LineCap for pen.
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_LineCap LineCap
            {
            set
            {
                setLineCap( value ) ;
            }
            get
            {
                return m_LineCap;
            }
            }

       /// <summary>
       /// LineJoin for pen.
       /// </summary>
       public LorlaRel.NDK.DRAROVEL_LineJoin LineJoin
            {
                set
                {
                    setLineJoin( value ) ;
                }
                get
                {
                    return m_LineJoin ;
                }
            }
       /// <summary>
       /// BrushStyle for pen.
       /// </summary>
       public LorlaRel.NDK.DRAROVEL_BrushStyle BrushStyle
            {
                set
                {
                    setBrushStyle( value ) ;
                }
                get
                {
                    return m_BrushStyle ;
                }
            }

          /// <summary>
          /// Bitmap.
          /// </summary>
          public LorlaRel.NDK.DRAROVEL_Bitmap Bitmap
            {
                set
                {
                    setBitmap( value ) ;
                }
                get
                {
                    return m_Bitmap ;
                }
            }

        /// <summary>
        /// Offset.
        /// </summary>
        public System.Drawing.Point Offset
        {
                // Does not set m_IsModified, since GetNativePen re-applies the offset on every
                // call.
                set
                {
                    m_Offset = value ;
                }
                get
                {
                    return m_Offset ;
                }
        }

        /// <summary>
        /// PPI.
        /// </summary>
        public int PPI
        {
            // Does not set m_IsModified, since GetNativePen recomputes the scale from this value
            // on every call.
            set
            {
                m_PPI = value ;
            }
            get
            {
                return m_PPI ;
            }
        }
    }
} // namespace Internal
//
// Internal classes
//
namespace Internal
{
    /// <summary>
    /// Brush holder.
    /// </summary>
    internal class DRAROVEL_XBrush : LorlaRel.RTL.DRAROVEL_ObjectDisposable
    {
       /// <summary>
       /// Native brush built from the settings below. It is null when the style is Clear.
       /// </summary>
       private System.Drawing.Brush m_Brush       = null ;
       private LorlaRel.NDK.DRAROVEL_Color m_Color          = LorlaRel.NDK.DRAROVEL_Color.White ;
       /// <summary>
       /// Solid gives a colour brush, Clear gives no brush, and other styles use a hatch tile from
       /// DRAROVEL_HashBrushList.
       /// </summary>
       private LorlaRel.NDK.DRAROVEL_BrushStyle m_BrushStyle     = LorlaRel.NDK.DRAROVEL_BrushStyle.Solid ;
       /// <summary>
       /// Optional image for texture brushes. It is ignored when the style is Clear, because
       /// PrepareStyle tests Clear first.
       /// </summary>
       private LorlaRel.NDK.DRAROVEL_Bitmap m_Bitmap          = null ;
       /// <summary>
       /// Texture origin shift re-applied on each GetNativeBrush call. Setting it does not mark the
       /// brush modified.
       /// </summary>
       private System.Drawing.Point m_Offset         = new System.Drawing.Point( 0 , 0 ) ;
       /// <summary>
       /// Texture scale is PPI / 96. For example, 192 doubles the tile size.
       /// </summary>
       private int m_PPI             = 96 ;
       /// <summary>
       /// Set by setters that change a value, and cleared at the end of GetNativeBrush.
       /// </summary>
       private bool m_IsModified     = false ;

       /// <summary>
       /// Set Color.
       /// </summary>
       /// <param name="value">new value</param>
       protected internal void setColor( LorlaRel.NDK.DRAROVEL_Color value )
       {
            // Equal ARGB means no change, so the brush is not rebuilt.
            if ( m_Color.ARGB != value.ARGB )
            {
                m_Color = value ;
                m_IsModified = true ;
            }
       }

       /// <summary>
       /// Set BrushStyle.
       /// </summary>
       /// <param name="value">new value</param>
       protected internal void setBrushStyle( LorlaRel.NDK.DRAROVEL_BrushStyle value )
       {
            if ( m_BrushStyle != value )
            {
                m_BrushStyle = value ;
                m_IsModified = true ;
            }
       }

       /// <summary>
       /// Set Bitmap.
       /// </summary>
       /// <param name="value">new value</param>
       protected internal void setBitmap( LorlaRel.NDK.DRAROVEL_Bitmap value )
       {
            // Any different reference counts as a change. For the same reference, Equals on the
            // current bitmap decides.
            if ( ! ReferenceEquals( m_Bitmap , value ) ||
                 ( ( m_Bitmap != null ) && !( m_Bitmap.Equals( value ) ) ) )
            {
                m_Bitmap = value ;
                m_IsModified = true ;
            }
       }

       /// <summary>
       /// Internal to destroy.
       /// </summary>
       protected internal override void doDestroy()
       {
            // Frees the native brush through the usual ref Object round trip.
            Object tmpBrush = m_Brush ; __Global.FreeObject( ref tmpBrush ) ; m_Brush = (System.Drawing.Brush ) tmpBrush ;
            // Only the reference is dropped here. The bitmap itself is not freed by this holder.
            m_Bitmap = null ;

            base.doDestroy();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DRAROVEL_XBrush() : base()
        {
            // Repeats the field defaults. With m_Brush null, the first GetNativeBrush builds the
            // brush regardless of the modified flag.
            m_Color = LorlaRel.NDK.DRAROVEL_Color.White ;
            m_BrushStyle = LorlaRel.NDK.DRAROVEL_BrushStyle.Solid ;
            m_Bitmap = null ;
            m_Offset = new System.Drawing.Point( 0 , 0 ) ;
            m_Brush = null;
            m_PPI = 96 ;
            m_IsModified = false ;
        }

        /// <summary>
        /// Get Brush.
        /// </summary>
        /// <param name="_cache">cache</param>
        /// <returns>native brush</returns>
        public System.Drawing.Brush GetNativeBrush( 	DRAROVEL_HashBrushList                   _cache
        )
        {
            PrepareStyleData h = new PrepareStyleData() ;
            h.m_tmp = this ;
            h._cache = _cache ;

            System.Drawing.Brush    BrushTmp ;
            System.Drawing.Brush    NativeBrush ;
            NativeBrush = null ;

            // Rebuild when there is no brush or a setter changed something. A Clear brush stays
            // null and passes through here on every call.
            if ( ( m_Brush == null ) || ( m_IsModified == true ) )
            {
                // The old brush is freed only after PrepareStyle has replaced m_Brush.
                BrushTmp = m_Brush ;
                PrepareStyle( ref h ) ;
                Object btmp = BrushTmp ; __Global.FreeObject( ref btmp ) ; BrushTmp = (System.Drawing.Brush ) btmp;
            }

            // Unlike the pen, the texture transform is set on m_Brush itself. ResetTransform first
            // keeps repeated calls from compounding the translation and scaling.
            if( ( ( m_Brush != null ) && ( m_Brush is System.Drawing.TextureBrush ) ) )
            {
                ( m_Brush as System.Drawing.TextureBrush ).ResetTransform() ;
                ( m_Brush as System.Drawing.TextureBrush ).TranslateTransform ( (float)( m_Offset.X ) , (float)( m_Offset.Y ) ) ;
                ( m_Brush as System.Drawing.TextureBrush ).ScaleTransform( (float)( m_PPI / 96.0 ) , (float)( m_PPI / 96.0 ) ) ;
            }

            // May be null for a Clear style.
            NativeBrush = m_Brush ;
            m_IsModified = false ;

            return NativeBrush ;
        }


        /// <summary>
        /// Prepare brush style.
        /// </summary>
        internal static void PrepareStyle(
           ref PrepareStyleData h
        )
        {
            // Clear is checked before the image, so a Clear brush draws nothing even when a bitmap
            // is set.
            if( h.m_tmp.m_BrushStyle == LorlaRel.NDK.DRAROVEL_BrushStyle.Clear )
            {
                h.m_tmp.m_Brush = null ;
            }
            else
            if ( ( h.m_tmp.m_Bitmap != null ) )
            {
                //brush bitmap
                System.Drawing.Image  Img = h.m_tmp.m_Bitmap.NativeBitmap as System.Drawing.Image  ;

                // The brush tiles the image directly. The return skips nothing, because the
                // branches are already exclusive.
                h.m_tmp.m_Brush = new System.Drawing.TextureBrush( Img ) ;
                return ;
            }
            else
            if ( h.m_tmp.m_BrushStyle == LorlaRel.NDK.DRAROVEL_BrushStyle.Solid )
            {
                // A plain colour brush, converted through WinFormsColor.
                h.m_tmp.m_Brush = new System.Drawing.SolidBrush( LorlaRel.RTL.__Global.WinFormsColor( h.m_tmp.m_Color ) );
            }
            else
            {
                // Hatch styles take the tile from the shared cache in the brush colour. The cache
                // keeps owning the bitmap.
                System.Drawing.Bitmap  Img    = h._cache.Get( h.m_tmp.m_Color , h.m_tmp.m_BrushStyle );

                h.m_tmp.m_Brush = new System.Drawing.TextureBrush( Img ) ;
            }
        } // PrepareStyle

        /// <summary>
        /// Carries the instance and the hatch cache into the static PrepareStyle.
        /// </summary>
        internal struct PrepareStyleData{
            public DRAROVEL_XBrush m_tmp ;
            public DRAROVEL_HashBrushList _cache ;
        } ;


        /// <summary>
        /// Color for brush.
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_Color Color
        {
        set
        {
            setColor( value ) ;
        }
        get
        {
            return m_Color;
        }
        }

        /// <summary>
        /// TBrushStyle for brush.
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_BrushStyle Style
        {
        set
        {
            setBrushStyle( value ) ;
        }
        get
        {
            return m_BrushStyle;
        }
        }

        /// <summary>
        /// Bitmap.
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_Bitmap Bitmap
        {
        set
        {
            setBitmap( value ) ;
        }
        get
        {
            return m_Bitmap;
        }
        }

        /// <summary>
        /// Offset.
        /// </summary>
        public System.Drawing.Point Offset
        {
            // Does not set m_IsModified, since GetNativeBrush re-applies the offset on every call.
            set
            {
                m_Offset = value ;
            }
            get
            {
                return m_Offset;
            }
        }

        /// <summary>
        /// PPI.
        /// </summary>
        public int PPI
        {
            // Does not set m_IsModified, since GetNativeBrush recomputes the scale from this value
            // on every call.
            set
            {
                m_PPI = value ;
            }
            get
            {
                return m_PPI;
            }
        }
    }

} // namespace Internal

namespace Internal
{
    /// <summary>
    /// Font of the GDI+ renderer: name, size (pixels), style and colour, and the native font
    /// built from them, rebuilt when a setting changes.
    /// </summary>
    internal class DRAROVEL_XFont : LorlaRel.RTL.DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// The cached native font. It is null until GetNativeFont first runs and after any setting
        /// that affects it changes.
        /// </summary>
        private System.Drawing.Font m_Font ;
        /// <summary>
        /// Scale factor the cached font was built with. It starts at 0, so the first request always
        /// builds.
        /// </summary>
        private float m_FontScale ;
        private string m_Name = "Arial" ;
        private int m_Size = 8 ;
        /// <summary>
        /// Bit flags read in GetNativeFont: 1 bold, 2 italic, 4 underline, 8 strikeout.
        /// </summary>
        private LorlaRel.NDK.DRAROVEL_FontStyle m_Style ;

        public string Name
        {
            get { return m_Name ; }
            // Changing the name drops the cached font, so the next GetNativeFont builds one with
            // the new family.
            set { if ( value != m_Name ) { m_Name = value ; freeFont() ; } }
        }

        /// <summary>Size in points at the canvas resolution.</summary>
        public int Size
        {
            get { return m_Size ; }
            set { if ( value != m_Size ) { m_Size = value ; freeFont() ; } }
        }

        /// <summary>
        /// Changing the style drops the cached font so the new flags take effect.
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_FontStyle Style
        {
            get { return m_Style ; }
            set { if ( value != m_Style ) { m_Style = value ; freeFont() ; } }
        }

        /// <summary>
        /// Not part of the native font, so changing it leaves the cached font in place.
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_Color Color { get ; set ; }

        /// <summary>Line height of the native font in pixels.</summary>
        public int Height
        {
            // Builds or reuses the font at scale 1 and measures its line spacing at 96 dpi,
            // rounded up. For example, a height of 14.3 gives 15. If the font was last built at
            // another scale, this call replaces it.
            get { return (int)System.Math.Ceiling( GetNativeFont( 1.0f ).GetHeight( 96f ) ) ; }
        }

        /// <summary>
        /// Frees the cached font and nulls the field, so the next GetNativeFont builds a new one.
        /// </summary>
        private void freeFont()
        {
            object tmp = m_Font ; LorlaRel.RTL.__Global.FreeObject( ref tmp ) ; m_Font = null ;
        }

        /// <summary>The native font at _scale times the size; made again when a setting changed.</summary>
        public System.Drawing.Font GetNativeFont( float _scale )
        {
            // The cache holds one font for one scale only. Alternating between two scales rebuilds
            // the font on every call. The comparison is exact float equality.
            if ( m_Font == null || m_FontScale != _scale )
            {
                freeFont() ;
                System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular ;
                // Style bits combine. For example, 3 gives Bold | Italic.
                if ( ( (int)m_Style & 1 ) != 0 ) fs |= System.Drawing.FontStyle.Bold ;
                if ( ( (int)m_Style & 2 ) != 0 ) fs |= System.Drawing.FontStyle.Italic ;
                if ( ( (int)m_Style & 4 ) != 0 ) fs |= System.Drawing.FontStyle.Underline ;
                if ( ( (int)m_Style & 8 ) != 0 ) fs |= System.Drawing.FontStyle.Strikeout ;
                // Size is in points, times the scale, clamped to at least 1. Size 8 at scale 0.5
                // gives 4 points, while at scale 0.1 it gives 0.8, which is raised to 1.
                m_Font = new System.Drawing.Font( m_Name, System.Math.Max( 1f, m_Size * _scale ), fs, System.Drawing.GraphicsUnit.Point ) ;
                // Recorded only after the font was built, so a failed construction leaves no scale
                // that matches a missing font.
                m_FontScale = _scale ;
            }
            return m_Font ;
        }

        /// <summary>
        /// Frees the cached native font before the base class is destroyed.
        /// </summary>
        protected internal override void doDestroy()
        {
            freeFont() ;
            base.doDestroy() ;
        }
    }
}
