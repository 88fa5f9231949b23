using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Bitmap object.
	/// </summary>
	/// <remarks>
	/// DRAROVEL_Bitmap comes with full support for RGBA alpha transparency.
	/// </remarks>
	public partial class DRAROVEL_Bitmap : DRAROVEL_ObjectDisposable
	{

	#region PrivateValues

		internal string                     path ;           // reference to file path
		internal DRAROVEL_BitmapAbstract        bmp  ;           // bitmap storage
		internal bool                       transparent;     // if true symbol will be used as transparent (for DrawSymbol)
		internal bool                       replaceReleased; // do not release bmp (for interop)
	#endregion //PrivateValues

	#region PrivateFunctions
		internal  bool fget_IsEmpty(
		 )
		{
			return ( bmp == null );
		}

		internal  object fget_NativeBitmap(
		 )
		{
			if ( bmp == null )
			  return default(object);
			else
			  return bmp.NativeBitmap;
		}

		internal  void fset_NativeBitmap(
		   object _value
		 )
		{
			// FreeObject releases the storage and clears the reference. The cast writes that
			// result back to bmp.
			object obj = bmp ;
			RTL.__Global.FreeObject( ref obj ) ;
			bmp = ( DRAROVEL_BitmapAbstract )obj ;

			if ( _value != null )
			{
			  bmp = __Global.BitmapHelper.DoCreateFromBitmap( this, 
						   _value
					   );
			}

			// A native bitmap has no file origin, so any earlier path no longer applies. This also
			// holds when _value is null, which leaves the bitmap empty.
			path = "";
		}

		internal  bool fget_Premultiplied(
		 )
		{
			if ( bmp == null )
			  return false;
			else
			  return bmp.Premultiplied;
		}

		internal  void fset_Premultiplied(
		   bool _value
		 )
		{
			if ( bmp != null )
			  {
				bmp.Premultiplied = _value;
			  }
		}

		internal  int fget_Width(
		 )
		{
			// An empty bitmap reports 0 by 0 instead of throwing.
			if ( bmp == null )
			  return 0;
			else
			  return bmp.Width;
		}

		internal  int fget_Height(
		 )
		{
			if ( bmp == null )
			  return 0;
			else
			  return bmp.Height;
		}
		/// <summary>
		/// Per-channel integer line buffers for Lanczos scanline work, with one array per colour
		/// channel.
		/// </summary>
		internal  struct TLanczos
		{
			public int     src_dst;
			public int[]   currLineR;
			public int[]   currLineG;
			public int[]   currLineB;
			public int[]   currLineA;
		}

		/// <summary>
		/// Normalised sinc, sin(pi*x)/(pi*x). It returns 1 at 0, where the formula would divide by
		/// zero.
		/// </summary>
		internal  static float Sinc(
			 float _v
		 )
		{
			if ( _v != 0.0f )
			{ // SINC function is Sin(PI*x)/PI*x
				_v = (float)(System.Math.PI * _v);
				return (float)( RTL.__Global.Sin(_v) / _v );
			}
			else
			  return 1.0f;
		}

		/// <summary>
		/// Lanczos3 kernel, sinc(x)*sinc(x/3) for |x| &lt; 3 and 0 outside that window. For
		/// example, x = 0 gives 1.
		/// </summary>
		internal  static float LanczosWeight(
			 float _scale
		 )
		{
			if ( _scale < 0 )
			  _scale = -_scale;
			if ( _scale < 3 ) // 3 is a Lanczos3 window
			  return Sinc( _scale ) * Sinc( _scale / 3.0f );
			else
			  return 0.0f;
		}

		/// <summary>
		/// Triangle (bilinear) kernel. For example, 0.25 gives 0.75, and |t| &gt;= 1 gives 0.
		/// </summary>
		internal  static float GetValueBTrapezoid(
			 float _t
		 )
		{
			if ( _t < 0 )
			  _t = -_t;
			if ( _t < 1.0 )
			  return (float)(1.0 - _t);
			else
			  return 0.0f;
		}

		/// <summary>
		/// Subtraction floored at 0. For example, 30 - 51 gives 0, so an alpha never wraps around.
		/// </summary>
		internal  static int DecreaseValue(
			 int _value,
			 int _step
		 )
		{
			int res = _value - _step;
			if ( res < 0 )
			  res = 0;
			return res;
		}

		/// <summary>
		/// Clamps to 0..255. _lanczos is not read.
		/// </summary>
		internal  static byte ClampByte(
			 ref TLanczos _lanczos,
			 int _value
		 )
		{
			if ( _value > 255 )
			  return (byte)255;
			else if ( _value < 0 )
			  return (byte)0;
			else
			  return (byte)_value;
		}

		#endregion// PrivateFunctions

	#region Disposable

		// Destroy an instance of the class.
		protected internal override void doDestroy(
		)
		{
			object obj = bmp ;
			RTL.__Global.FreeObject( ref obj ) ;
			bmp = ( DRAROVEL_BitmapAbstract )obj ;

			base.doDestroy();
		}
	#endregion //Disposable

		
	#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public DRAROVEL_Bitmap()
		{
			path = "";
			bmp  = null;
		}

		/// <summary>
		/// Constructor. Create empty bitmpa of given size.
		/// </summary>
		/// <param name="_width">
		/// width of a bitmap
		/// </param>
		/// <param name="_height">
		/// height of a bitmap
		/// </param>
		public DRAROVEL_Bitmap(
			int _width,
			int _height
		)
		{
			// The default GDI+ based factory is installed on first use. The other constructors and
			// loaders expect BitmapHelper to be set already.
			if (__Global.BitmapHelper == null)
			   __Global.BitmapHelper = new LorlaRel.RTL.DRAROVEL_BitmapFactoryCLR();

			bmp = __Global.BitmapHelper.DoCreate( this, _width, _height );
		}

		/// <summary>
		/// Constructor. Create empty bitmpa of given size.
		/// </summary>
		/// <param name="_width">
		/// width of a bitmap
		/// </param>
		/// <param name="_height">
		/// height of a bitmap
		/// </param>
		/// <param name="_premult">
		/// premultipled bitmap (with alpha channel in shape)
		/// </param>
		public DRAROVEL_Bitmap(
			int _width,
			int _height,
			bool _premult
		)
		{
			// No factory fallback here, so BitmapHelper must already be assigned.
			bmp = __Global.BitmapHelper.DoCreate( this, _width, _height );

			bmp.Premultiplied = _premult;
		}

		/// <summary>
		/// Copy constructor. Create bitmap as a copy of another bitmap
		/// </summary>
		/// <param name="_bmp">
		/// source bitmap
		/// </param>
		public DRAROVEL_Bitmap(
			DRAROVEL_Bitmap _bmp
		)
		{
			path      = "";

			// Assign frees bmp first. It is still null in a new instance.
			Assign(_bmp);
	   }
	#endregion //Constructors

	#region Functions

		/// <summary>
		/// Copy all parameter from given bitmap.
		/// </summary>
		/// <param name="_source">
		/// source bitmap
		/// </param>
		public void Assign(
			   DRAROVEL_Bitmap _source
				)
		{
			object obj = bmp ;
			RTL.__Global.FreeObject( ref obj ) ;
			bmp = ( DRAROVEL_BitmapAbstract )obj ;

			path = "";

			// An empty or null source leaves this bitmap empty with an empty path.
			if ( _source != null && !IsNilOrEmpty( _source ) )
			{
				// Built from the source's native bitmap, so the two wrappers hold separate storage
				// objects.
				bmp = __Global.BitmapHelper.DoCreateFromBitmap( this,
					   _source.NativeBitmap
					   );
			  path = _source.Path;
			}
		}


		/// <summary>
		/// Create bitmap from a file.
		/// </summary>
		/// <param name="_path">
		/// path to a file
		/// </param>
		public void LoadFromFile(
			  string _path
			)
		{
			object obj = bmp ;
			RTL.__Global.FreeObject( ref obj ) ;
			bmp = ( DRAROVEL_BitmapAbstract )obj ;

			// A missing file leaves the bitmap empty (bmp null) without raising an error.
			if(!RTL.__Global.FileExists(_path))
			  return;

			bmp = __Global.BitmapHelper.DoCreateFromFile( this, _path );
			path = _path;
		}

		/// <summary>
		/// Create bitmap from a stream.
		/// </summary>
		/// <param name="_stream">
		/// Stream object depending on the platform (FileStream for Java and .Net,
		/// HttpResponse for Delphi Web Edition)
		/// </param>
		public void LoadFromStream(
			  object _stream
			)
		{
			object obj = bmp ;
			RTL.__Global.FreeObject( ref obj ) ;
			bmp = ( DRAROVEL_BitmapAbstract )obj ;

			bmp = __Global.BitmapHelper.DoCreateFromStream( this, _stream );
			path = "";
		}

		/// <summary>
		/// Create bitmap from a BMP resource in EXE/DLL.
		/// </summary>
		/// <param name="_name">
		///   name of the resource (without extension)
		/// </param>
		public void LoadFromResourceName(
			 string _name
		   )
		{
			bmp = __Global.BitmapHelper.DoCreateFromResource( this, IntPtr.Zero, _name );
		}

		/// <summary>
		/// Create bitmap from a BMP resource in EXE/DLL.
		/// </summary>
		/// <param name="_ref">
		///   reference to Instance defining the resource source (for Delphi)
		/// </param>
		/// <param name="_name">
		///   name of the resource (without extension)
		/// </param>
		public void LoadFromResourceName(
			 IntPtr _ref,
			 string _name
		   )
		{
			bmp = __Global.BitmapHelper.DoCreateFromResource( this, _ref, _name );
		}


		/// <summary>
		/// Create bitmap from another native bitmap. Useful in passing the data
		/// between VCL and .NET or to create new bitmap with custome drawing
		/// iin other framework like GDI+.
		/// </summary>
		/// <param name="_bitmap">
		/// VCL Bitmap object or .NET System.Drawing.Bitmap
		/// </param>
		/// <param name="_path">
		/// origin path if relevant
		/// </param>
		public void LoadFromBitmap(
		object _bitmap,
		string _path
			)
		{
			object obj = bmp ;
			RTL.__Global.FreeObject( ref obj ) ;
			bmp = ( DRAROVEL_BitmapAbstract )obj ;

			bmp = __Global.BitmapHelper.DoCreateFromBitmap( this, _bitmap );
			path = _path;
		}

		/// <summary>
		/// Save bitmap to a file.
		/// </summary>
		/// <param name="_path">
		/// path to a file
		/// </param>
		public void SaveToFile(
			  string _path
			)
		{
			bmp.ToFile( _path );
		}

		/// <summary>
		/// Save bitmap to a stream.
		/// </summary>
		/// <param name="_stream">
		/// Stream object depending on the platform (FileStream for Java and .Net,
		/// HttpResponse for Delphi Web Edition)
		/// </param>
		public void SaveToStream(
			  object _stream
			)
		{
			bmp.ToStream( _stream );
		}

		/// <summary>
		/// Create a stream from the bitmap in the
		/// specified image file format.
		/// </summary>
		/// <param name="_stream">
		/// Stream object depending on the platform (FileStream for Java and .Net,
		/// HttpResponse for Delphi Web Edition)
		/// </param>
		/// <param name="_format">
		/// preferred file format
		/// </param>
		/// <param name="_subformat">
		/// preferred file subformat
		/// </param>
		/// <param name="_compression">quality/compression ratio in [0 - 100] range</param>
		public void SaveToStream(
			object _stream,
			DRAROVEL_PixelFormat _format,
			DRAROVEL_PixelSubFormat _subformat,
			int _compression
			)
		{
			bmp.ToStream( _stream, _format, _subformat, _compression );
		}


		/// <summary>
		/// Make all non transparenct pixcels as transparent. Only if transparency
		/// is supported by used Bitmap type.
		/// </summary>
		public void MakeTransparent(
		)
		{
			bmp.MakeTransparent();
		}

		/// <summary>
		/// Add glowing effect to the bitmap using the specified color and size.
		/// <para>
		/// Require bitmap with full alpha channel support. Not supported for jpeg images.
		/// </para>
		/// </summary>
		/// <param name="_color">glow color</param>
		/// <param name="_size">glow size</param>
		public void MakeGlowing(
			DRAROVEL_Color _color,
			int _size
			)
		{
			int[]         data = null ;
			int[]         holders = null ;
			int alpha, oo, i, j ;
			DRAROVEL_Bitmap   glow;
			DRAROVEL_Color    color    , outline;
			DRAROVEL_Color    cc       , c      ;

			if (_size == 0)
				return;

			  // Scratch buffer for the glow, sized like this bitmap. Its pixels are only read
			  // after the first pass has written to them, row by row.
			  glow = new DRAROVEL_Bitmap( Width, Height );

			try
			{
				LockPixels( ref data, true, DRAROVEL_BitmapFormat.ARGB, DRAROVEL_BitmapLinesOrder.Native );
				glow.LockPixels( ref holders, true, DRAROVEL_BitmapFormat.ARGB, DRAROVEL_BitmapLinesOrder.Native );
				try
				{
					int glowdec;
					{
							// Alpha lost per pixel of distance. For example, A = 255 and _size = 5
							// give 51, so the glow steps 204, 153, 102, 51 and 0 and ends about
							// _size pixels from the shape. A _size of 0 returns early because it
							// would divide by zero.
							glowdec = _color.A / _size;

							// First pass (downwards): every pixel spreads its faded alpha to the
							// pixel below. j stops at Height - 2, so idx + Width stays inside the
							// buffer.
							for ( i = 0; i <= Width - 1; i++ )
							{
								for ( j = 0; j <= Height - 2; j++ )
								{
									int idx;
									idx = j * Width + i;

									// Any non-zero source pixel counts as fully lit and seeds the
									// glow with the colour's own alpha. Otherwise the pixel only
									// carries on glow that reached it from a neighbour.
									if ( data[ idx ] != 0 )
										alpha = _color.A;
									else
										alpha = 0;

									cc = DRAROVEL_Color.FromARGB( ( uint  )( holders[ idx ] ) );
									oo = DRAROVEL_Bitmap.DecreaseValue( cc.A, glowdec );
									c = DRAROVEL_Color.FromARGB(
										( byte )RTL.__Global.Max( alpha, oo )
										, _color.R
										, _color.G
										, _color.B );

									if ( c.A == 0 )
										continue;
									// This pass runs from top to bottom, so a written value is
									// read again on the next row. That is how the fade carries
									// across many pixels in a single sweep.
									holders[ ( idx + Width ) ] = ( int )c.ARGB;
								}
							}

							// Second pass (upwards): the same spreading, mirrored. j stops at 1,
							// so idx - Width is never negative.
							for ( i = 0; i <= Width - 1; i++ )
							{
								for ( j = Height - 1; j >= 1; j-- )
								{
									int idx;
									idx = j * Width + i;

									if ( data[ idx ] != 0 )
										alpha = _color.A;
									else
										alpha = 0;

									cc = DRAROVEL_Color.FromARGB( ( uint  )( holders[ idx ] ) );
									oo = DRAROVEL_Bitmap.DecreaseValue( cc.A, glowdec );
									c = DRAROVEL_Color.FromARGB(
										( byte )RTL.__Global.Max( alpha, oo )
										, _color.R
										, _color.G
										, _color.B );

									if ( c.A == 0 )
										continue;
									// A neighbour that already holds stronger glow from an earlier
									// pass is kept. Overwriting it would cut short glow spread in
									// the other direction.
									outline = DRAROVEL_Color.FromARGB( ( uint   )( holders[ idx - Width ] ) );
									if ( outline.A > c.A )
										continue;
									holders[ ( idx - Width ) ] = ( int )c.ARGB;
								}
							}

							// Third pass (rightwards). i stops at Width - 2, so idx + 1 stays on
							// the same row.
							for ( i = 0; i <= Width - 2; i++ )
							{
								for ( j = Height - 1; j >= 0; j-- )
								{
									int idx;
									idx = j * Width + i;

									if ( data[ idx ] != 0 )
										alpha = _color.A;
									else
										alpha = 0;

									cc = DRAROVEL_Color.FromARGB( ( uint  )( holders[ idx ] ) );
									oo = DRAROVEL_Bitmap.DecreaseValue( cc.A, glowdec );
									c = DRAROVEL_Color.FromARGB(
										( byte )RTL.__Global.Max( alpha, oo )
										, _color.R
										, _color.G
										, _color.B );

									if ( c.A == 0 )
										continue;
									outline = DRAROVEL_Color.FromARGB( ( uint   )( holders[ idx + 1 ] ) );
									if ( outline.A > c.A )
										continue;
									holders[ ( idx + 1 ) ] = ( int )c.ARGB;
								}
							}

							// Fourth pass (leftwards). i stops at 1, so idx - 1 stays on the same
							// row.
							for ( i = Width - 1; i >= 1; i-- )
							{
								for ( j = Height - 1; j >= 0; j-- )
								{
									int idx;
									idx = j * Width + i;

									if ( data[ idx ] != 0 )
										alpha = _color.A;
									else
										alpha = 0;

									cc = DRAROVEL_Color.FromARGB( ( uint  )( holders[ idx ] ) );
									oo = DRAROVEL_Bitmap.DecreaseValue( cc.A, glowdec );
									c = DRAROVEL_Color.FromARGB(
										( byte )RTL.__Global.Max( alpha, oo )
										, _color.R
										, _color.G
										, _color.B );

									if ( c.A == 0 )
										continue;
									outline = DRAROVEL_Color.FromARGB( ( uint   )( holders[ idx - 1 ] ) );
									if ( outline.A > c.A )
										continue;
									holders[ ( idx - 1 ) ] = ( int )c.ARGB;
								}
							}

							// Final pass: composite the original pixel over the glow, weighting
							// the glow by what the source alpha leaves. A source alpha of 0 with
							// glow 128 gives 128, a source alpha of 255 hides the glow, and a
							// source alpha of 128 over glow 255 gives 128 + 255*127/255 = 255.
							for ( i = 0; i <= Width - 1; i++ )
							{
								for ( j = 0; j <= Height - 1; j++ )
								{
									int idx;
									idx = j * Width + i;
									color = DRAROVEL_Color.FromARGB( ( uint  )( data[ idx ] ) );
									cc = DRAROVEL_Color.FromARGB( ( uint  )( holders[ idx ] ) );

									// Source coverage left uncovered, in the range 0..255. It
									// weights the glow contribution.
									oo = 255 - color.A;
									c = DRAROVEL_Color.FromARGB(
										( byte   )( color.A + ( cc.A * oo ) / 255 )
											, ( byte   )( ( ( color.R * color.A ) / 255
													) + ( ( cc.R * oo ) / 255 ) )
										, ( byte   )( ( ( color.G * color.A ) / 255
													) + ( ( cc.G * oo ) / 255 ) )
										, ( byte   )( ( ( color.B * color.A ) / 255
													) + ( ( cc.B * oo ) / 255 ) )
										);

									data[ idx ] = ( int )c.ARGB;
								}
							}
					}
				}
				finally
				{
					// Both locks are released even if a pass throws, so the pixels are written
					// back before glow is freed.
					UnlockPixels();
					glow.UnlockPixels();
				}
			}
			finally
			{
				object obj = glow;
				RTL.__Global.FreeObject( ref obj );
			}
		}

		/// <summary>
		/// Locks a part/entire of bitmap for pixel editing purpose.
		/// </summary>
		/// <param name="_pixels">
		///  pixels bits of a bitmap; each integer correspond to color for each
		///  pixel (see DrawingCanvas.pas)
		///  if NIL then the array would be allocated internally with a bitmap size in
		///  given format
		/// </param>
		/// <param name="_writable">
		///  if False, pixels will be readonly. This parameter affect the performance only,
		///  it never affect the pixels itself. Readwrite pixels are approximately 3-4
		///  times slower than readonly pixels for large bitmaps.
		/// </param>
		/// <param name="_format">
		///  bitmap format
		/// </param>
		/// <param name="_order">
		///   bitmap lines order
		/// </param>
		public void LockPixels(
			ref int[]             _pixels,
			bool                  _writable,
			DRAROVEL_BitmapFormat     _format,
			DRAROVEL_BitmapLinesOrder _order
			)
		{
			bmp.LockPixels(
			  ref _pixels,
			  _writable,
			  _format,
			  _order
			);
		}

		/// <summary>
		/// Locks a part/entire of bitmap for pixel editing purpose.
		/// </summary>
		/// <param name="_pixels">
		///  pixels bits of a bitmap; each integer correspond to color for each
		///  pixel (see DrawingCanvas.pas)
		///  if NIL then the array would be allocated internally with a bitmap size in
		///  given format
		/// </param>
		public void LockPixels(
			ref int[]             _pixels
			)
		{
			bmp.LockPixels(
			  ref _pixels,
			  false,                 /* _writable */
			  DRAROVEL_BitmapFormat.Native,  /* _format   */
			  DRAROVEL_BitmapLinesOrder.Native /* _order    */
			);
		}

		/// <summary>
		/// Locks a part/entire of bitmap for pixel editing purpose.
		/// </summary>
		/// <param name="_pixels">
		///  pixels bits of a bitmap; each integer correspond to color for each
		///  pixel (see DrawingCanvas.pas)
		///  if NIL then the array would be allocated internally with a bitmap size in
		///  given format
		/// </param>
		/// <param name="_writable">
		///  if False, pixels will be readonly. This parameter affect the performance only,
		///  it never affect the pixels itself. Readwrite pixels are approximately 3-4
		///  times slower than readonly pixels for large bitmaps.
		/// </param>
		public void LockPixels(
		  ref int[]             _pixels,
		  bool                  _writable
		)
		{
			bmp.LockPixels(
			  ref _pixels,
			  _writable,
			  DRAROVEL_BitmapFormat.Native,  /* _format   */
			  DRAROVEL_BitmapLinesOrder.Native /* _order    */
			);
		}

		/// <summary>
		/// Copy pixels from bitmap to internal storage.
		/// </summary>
		public void UnlockPixels(
		)
		{
			bmp.UnlockPixels();
		}

		/// <summary>
		/// Draw shape on a bitmap.
		/// </summary>
		/// <param name="_shape">
		/// shape to be drawn
		/// </param>
		/// <param name="_outline">
		/// if true, then Polygon, Multipoint, MultiPatch will be drawn using outline
		/// boundaries, otherwise area will be filled
		/// </param>
		/// <param name="_scale">
		/// in case the scaled draw is necessary; if non-scaled scale should be -1.0
		/// outgoing : scale actually used
		/// </param>
		/// <param name="_offset">
		/// of a shape if necessary
		/// </param>
		public void DrawShape(
			object         _shape,
			bool           _outline,
			ref   double   _scale,
			ref   System.Drawing.Point  _offset
		)
		{
			bmp.DrawShape(
				_shape,
				_outline,
			  ref _scale,
			  ref _offset
			);
		}

		/// <summary>
		/// Draw shape on a bitmap.
		/// </summary>
		/// <param name="_shape">
		/// shape to be drawn
		/// </param>
		/// <param name="_ppi">
		/// assumed ppi of the image, will result in appropriate line-width for outline
		/// shapes (0 - just draw)
		/// </param>
		/// <param name="_outline">
		/// if true, then Polygon, Multipoint, MultiPatch will be drawn using outline
		/// boundaries, otherwise area will be filled
		/// </param>
		/// <param name="_scale">
		/// in case the scaled draw is necessary; if non-scaled scale should be -1.0
		/// outgoing : scale actually used
		/// </param>
		/// <param name="_offset">
		/// of a shape if necessary
		/// </param>
		public void DrawShape(
		object         _shape,
		int            _ppi,
		bool           _outline,
		ref   double   _scale,
		ref   System.Drawing.Point  _offset
		)
		{
			bmp.DrawShape(
				_shape,
				_ppi,
				_outline,
			  ref _scale,
			  ref _offset
			);
		}

		/// <summary>
		/// Draw shape on a bitmap.
		/// </summary>
		/// <param name="_shape">
		/// shape to be drawn
		/// </param>
		/// <param name="_ppi">
		/// assumed ppi of the image, will result in appropriate line-width for outline
		/// shapes (0 - just draw)
		/// </param>
		/// <param name="_outline">
		/// if true, then Polygon, Multipoint, MultiPatch will be drawn using outline
		/// boundaries, otherwise area will be filled
		/// </param>
		/// <param name="_areacolor">
		/// shape area color
		/// </param>
		/// <param name="_linecolor">
		/// shape outline color
		/// </param>
		/// <param name="_scale">
		/// in case the scaled draw is necessary; if non-scaled scale should be -1.0
		/// outgoing : scale actually used
		/// </param>
		/// <param name="_offset">
		/// of a shape if necessary
		/// </param>
		public void DrawShape(
			object         _shape,
			int            _ppi,
			bool           _outline,
			DRAROVEL_Color     _areacolor,
			DRAROVEL_Color     _linecolor,
			ref   double   _scale,
			ref   System.Drawing.Point  _offset
		)
		{
			bmp.DrawShape(
				_shape,
				_ppi,
				_outline,
				_areacolor,
				_linecolor,
			  ref _scale,
			  ref _offset
			);
		}

		/// <summary>
		/// Draw other bitmap on a bitmap
		/// </summary>
		/// <param name="_bmp">
		/// the bitmap that would be drawn
		/// </param>
		/// <param name="_bmprect">
		/// the part of the bitmap that need to be copied
		/// </param>
		/// <param name="_drawrect">
		/// area of painting
		/// </param>
		public void DrawBitmap(
			DRAROVEL_Bitmap          _bmp,
			System.Drawing.Rectangle   _bmprect,
			System.Drawing.Rectangle   _drawrect
			)
		{
			DrawBitmap(
				_bmp,
				( int[] )( null ),
				_bmprect,
				_drawrect
			);
		}

		/// <summary>
		/// Draw other bitmap on a bitmap
		/// </summary>
		/// <param name="_bmp">
		/// the bitmap that would be drawn
		/// </param>
		/// <param name="_bmppix">
		/// array of pixels or NIL
		/// </param>
		/// <param name="_bmprect">
		/// the part of the bitmap that need to be copied
		/// </param>
		/// <param name="_drawrect">
		/// area of painting
		/// </param>
		public void DrawBitmap(
			DRAROVEL_Bitmap          _bmp,
			int[]                _bmppix,
			System.Drawing.Rectangle   _bmprect,
			System.Drawing.Rectangle   _drawrect
			)
		{
			int bmpWidth   , bmpHeight   ;
			int bmpx       , bmpy        ;
			int drawWidth  , drawHeight  ;
			int drawx      , drawy       ;
			int i          ;

			int[] data  = null;
			int[] draw  = null;
			int[] line  = null;
			int[] linev = null;
			int flag ;

			if ( _bmp == null )
			  return;

			// Clip the source rectangle to the source bitmap. A rectangle lying wholly outside it
			// draws nothing. bmpx and bmpy become the clipped origin, and bmpWidth and bmpHeight
			// the clipped size.
			if ( _bmprect.Top >= _bmp.Height )
			  return;
			if ( _bmprect.Top < 0 )
			  bmpy = 0;
			else
			  bmpy = _bmprect.Top;
			if ( _bmprect.Bottom < 0 )
			  return;
			if ( _bmprect.Bottom > _bmp.Height )
			  bmpHeight = _bmp.Height - bmpy;
			else
			  bmpHeight = _bmprect.Bottom - bmpy;

			if ( _bmprect.Left >= _bmp.Width )
			  return;
			if ( _bmprect.Left < 0 )
			  bmpx = 0;
			else
			  bmpx = _bmprect.Left;
			if ( _bmprect.Right < 0 )
			  return;
			if ( _bmprect.Right > _bmp.Width )
			  bmpWidth = _bmp.Width - bmpx;
			else
			  bmpWidth = _bmprect.Right - bmpx;

			// Clip the destination rectangle to this bitmap in the same way.
			if ( _drawrect.Top >= this.Height )
			  return;
			if ( _drawrect.Top < 0 )
			  drawy = 0;
			else
			  drawy = _drawrect.Top;
			if ( _drawrect.Bottom < 0 )
			  return;
			if ( _drawrect.Bottom > this.Height )
			  drawHeight = this.Height - drawy;
			else
			  drawHeight = _drawrect.Bottom - drawy;

			if ( _drawrect.Left >= this.Width )
			  return;
			if ( _drawrect.Left < 0 )
			  drawx = 0;
			else
			  drawx = _drawrect.Left;
			if ( _drawrect.Right < 0 )
			  return;
			if ( _drawrect.Right > this.Width )
			  drawWidth = this.Width - drawx;
			else
			  drawWidth = _drawrect.Right - drawx;


			// Caller-supplied pixels are used as they are and are not locked here. They must then
			// cover the whole source in native format and line order.
			if ( _bmppix != null )
			  data = _bmppix;
			else
			  {
				flag = ( int )( _bmp.Height * _bmp.Width );
				{Array.Resize<int>( ref data, ( int )( flag ) );
				};
				_bmp.LockPixels( ref data )
				;
			  }

			flag = ( int )( this.Height * this.Width );
			{Array.Resize<int>( ref draw, ( int )( flag ) );
			};
			this.LockPixels( ref draw, true )
			;

			// Clipped sizes differ, so the source region is first copied into a compact buffer.
			// That buffer is then resampled with Lanczos3 to the destination size.
			if ( ( bmpWidth != drawWidth ) || ( bmpHeight != drawHeight ) )
			  {
				flag = ( int )( bmpWidth * bmpHeight );
				{Array.Resize<int>( ref line, ( int )( flag ) );
				};
				flag = ( int )( drawWidth * drawHeight );
				{Array.Resize<int>( ref linev, ( int )( flag ) );
				};

				// Full-width rows are contiguous, so the whole region is copied in one block.
				// Otherwise the region is copied row by row with the source width as stride.
				if ( bmpWidth == _bmp.Width )
				  {
				  flag = ( int )( bmpy * bmpWidth );
				  Array.Copy(
					(Array)data,
					flag,
					(Array)line,
					( int )( 0 ),
					( int )( ( bmpWidth * bmpHeight ) )
					);
				  }
				else
				  {
				  flag = ( int )( bmpHeight - 1 );
				  i = 0;
				  if ( i <= flag )
				  {
					   flag ++ ;
				   do
				   {


					Array.Copy(
					  (Array)data,
					  ( int )( ( bmpx + ( ( bmpy + i ) * _bmp.Width ) ) ),
					  (Array)line,
					  ( int )( ( i * bmpWidth ) ),
					  ( int )( ( bmpWidth ) )
					);


				i ++ ;
					   } while ( i != flag ) ;
				  }
				}
				ScaleBitmap(
				  line,
				  bmpWidth,
				  bmpHeight,
				  linev,
				  drawWidth,
				  drawHeight,
				  DRAROVEL_ScalingFilter.Lanczos3
				);
				data = null;
				line = null;
				// From here the scaled buffer is the source. Its stride is drawWidth and its
				// origin is 0,0.
				data = linev;

				bmpWidth = drawWidth;
				bmpx = 0;
				bmpy = 0;
			  }
			else
				bmpWidth = _bmp.Width;

			// A single block copy is only valid when both buffers are full-width rows with the
			// same stride.
			if ( ( drawWidth == this.Width ) && ( drawWidth == bmpWidth ) )
			  {
			  flag = ( int )( bmpy * bmpWidth );
			  Array.Copy(
				(Array)data,
				flag,
				(Array)draw,
				( int )( drawy * drawWidth ),
				( int )( ( drawWidth * drawHeight ) )
				);
			  }
			else
			  {
			  flag = ( int )( drawHeight - 1 );
			  i = 0;
			  if ( i <= flag )
			  {
				   flag ++ ;
			   do
			   {


				Array.Copy(
				  (Array)data,
				  ( int )( ( bmpx + ( ( bmpy + i ) * bmpWidth ) ) ),
				  (Array)draw,
				  ( int )( ( drawx + ( ( drawy + i ) * this.Width ) ) ),
				  ( int )( ( drawWidth ) )
				);


			i ++ ;
				   } while ( i != flag ) ;
			  }
			}
			// Only unlock the source when this method locked it.
			if ( _bmppix == null )
			  _bmp.UnlockPixels();

			this.UnlockPixels();

			draw = null;
			data = null;
		}

		/// <summary>
		/// Draw symbol on a bitmap. Use const symbol as parameter.
		/// </summary>
		/// <param name="_name">
		/// symbol name
		/// </param>
		public void DrawSymbol(
			 string _name
			)
		{
			bmp.DrawSymbol( _name );
		}

		/// <summary>
		/// Draw symbol on a bitmap. Use const symbol as parameter.
		/// </summary>
		/// <param name="_name">
		/// symbol name
		/// </param>
		/// <param name="_ppi">
		/// pixel per inch
		/// </param>
		public void DrawSymbol(
			 string _name,
			 int    _ppi
		   )
		{
			bmp.DrawSymbol( _name, _ppi );
		}

		/// <summary>
		/// Draw symbol on a bitmap. Use string symbol describing MarkerType.
		/// See Sample 'Map Toolkit' for details.
		/// </summary>
		/// <param name="_name">
		/// symbol name
		/// </param>
		/// <param name="_ppi">
		/// pixel per inch
		/// </param>
		/// <param name="_areacolor">
		/// main symbol color
		/// </param>
		/// <param name="_linecolor">
		/// line color
		/// </param>
		public void DrawSymbol(
			 string     _name,
			 int        _ppi,
			 DRAROVEL_Color _areacolor,
			 DRAROVEL_Color _linecolor
		   )
		{
			bmp.DrawSymbol( _name, _ppi, _areacolor, _linecolor );
		}

		/// <summary>
		/// Draw glyph on a bitmap.
		/// </summary>
		/// <param name="_symbol">
		/// mapproviders glyphs array
		/// </param>
		/// <param name="_ppi">
		/// pixel per inch
		/// </param>
		/// <param name="_color">
		/// symbol color used if symbol is monochromatic
		/// </param>
		/// <param name="_enabled">
		/// true if symbol is enabled
		/// </param>
		public void DrawGlyph(
		   object   _symbol,
		   int      _ppi,
		   DRAROVEL_Color _color,
		   bool     _enabled
		 )
		{
			bmp.DrawGlyph( _symbol, _ppi, _color, _enabled );
		}
		/// <summary>
		/// Create a viewer for this bitmap, use it for drawing on this bitmap
		/// User must release object after returning it from bitmap
		/// </summary>
		public LorlaRel.RTL.IInterface CreateViewer()
		{
			LorlaRel.RTL.IInterface iret = bmp.CreateViewer();
			return iret;
		}

		/// <summary>
		/// Determine native bitmap format.
		/// </summary>
		public static DRAROVEL_BitmapFormat NativeFormat()
		{
			DRAROVEL_BitmapFormat iret = __Global.BitmapHelper.NativeFormat ();
			return iret;
		}

		/// <summary>
		/// Determine native line order.
		/// </summary>
		public static DRAROVEL_BitmapLinesOrder NativeLineOrder()
		{
			DRAROVEL_BitmapLinesOrder iret = __Global.BitmapHelper.NativeLineOrder();
			return iret;
		}

		#endregion //Functions

		#region Static Functions

			/// <summary>
			/// Check if the specified bitmap is nil/empty.
			/// </summary>
			/// <param name="_bmp">
			/// Bitmap
			/// </param>
			public static bool IsNilOrEmpty(DRAROVEL_Bitmap _bmp)
			{
				// Null-safe emptiness test. A wrapper with no storage counts the same as no
				// wrapper.
				return  (_bmp == null) || _bmp.IsEmpty;
			}
		#endregion //Static Functions
			#region Properties
		/// <summary>
		/// Check if bitmap is empty.
		/// <para>
		/// Read-only property.
		/// </para>
		/// </summary>
		public bool IsEmpty
		  {
			get { return fget_IsEmpty(
			  ); }
		}

		/// <summary>
		/// Reference to file path. Always check if string is empty before using it.
		/// For Web Edtion this code is will not work properly:
		///<code>
		///  bmp.LoadFromFile( 'http://server/symbol.png' ) ;
		///  img.Picture.Assign( bmp ) ;                   // will fail as img
		///                                                   was created from a file inside filesystem
		///                                                   and do not understands http' prefix
		///
		///  // proper way is to assign first Path
		///  img.Picture.LoadFromFile( bmp.Path ) ;        // will load image from server directly
		///</code>
		/// </summary>
		public string Path
		  {
			get { return path; }
		}

		/// <summary>
		/// Platform Bitmap object that would be drawn as a bitmap.
		/// <para>
		/// Read-write property.
		/// </para>
		/// </summary>
		public object NativeBitmap
		  {
			get { return fget_NativeBitmap(
			  ); }
			set { fset_NativeBitmap( value ); }
		}

		/// <summary>
		/// Transparent bitmap - any draw of a bitmap without transparency flag will
		/// treat bitmap as transparent.
		/// <para>
		/// Use Premultipled=True for RGBA bitmaps indead.
		/// </para>
		/// <para>
		/// Read-write property.
		/// </para>
		/// </summary>
		public bool Transparent
		  {
			get{ return transparent; }
			set{ transparent = value; }
		}

		/// <summary>
		/// If true, Bitmap use the media of Premultipled Alpha channel. That means:
		/// <para>
		/// a] - Opaque areas are still participate a bitmap with 255 values in each
		/// alpha, red, green, and blue channels.
		/// </para>
		/// <code>
		///  255(a) 255(r) 255(g) 255(b)
		/// </code>
		/// <para>
		/// b] - Semitransparent areas are always looks like [50% alpha, 100% red, 0%
		/// green, 50% blue]:
		/// </para>
		/// <code>
		///  128(a) 128(r) 0(g)   128(b)
		/// </code>
		/// <para>
		/// c] - Transparent areas are always looks like that [0% alpha, 0% red, 0%
		/// green, 0% blue]:
		/// </para>
		/// <code>
		///  0(a)   0(r)   0(g)   0(b)
		/// </code>
		/// </summary>
		public bool Premultiplied
		  {
			get { return fget_Premultiplied(
			  ); }
			set { fset_Premultiplied( value ); }
		}

		/// <summary>
		/// Bitmap width in pixels.
		/// <para>
		/// Read-only property.
		/// </para>
		/// </summary>
		public int Width
		  {
			get { return fget_Width(
			  ); }
		}

		/// <summary>
		/// Bitmap height in pixels.
		/// <para>
		/// Read-only property.
		/// </para>
		/// </summary>
		public int Height
		  {
			get { return fget_Height(
			  ); }
		}
		#endregion //Properties
	}

}//~namespace
