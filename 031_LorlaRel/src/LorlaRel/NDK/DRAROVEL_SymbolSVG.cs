/*
 * Represents a symbol drawn from an SVG document held in fsvg, which every use casts to
 * DRAROVEL_FileSVG. init creates that document, loads it when a stream is given, and stores
 * baseSVG, the offset of the SVG centre point from the middle of the view box. It then records
 * prepared pixel sizes. setPosition turns a label position into offsetxy from half the view-box
 * extents plus that baseSVG offset. Both Draw overloads pass offsetxy and the symbol's current
 * size, rotation, colours and shadow settings to the document's own Draw.
 */
namespace LorlaRel.NDK
{
	using System.IO ;
	using LorlaRel.RTL ;
	using static LorlaRel.NDK.__Global ;

	/// <summary>
	///   SVG symbol.
	/// </summary>
	public class DRAROVEL_SymbolSVG : DRAROVEL_SymbolAbstract
	{
		internal object fsvg ;

		/// <inheritdoc/>
		override protected internal int getSymWidth()
		{
			int result ;

			// Measures from 0 to the farther view-box edge on each axis. A box from -30 to 10
			// gives 30 units before pixel conversion, while getRealSymWidth gives the full 40.
			result = this.toPixelI( (float)Max( Abs( ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Right ), Abs( ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Left ) ) ) ;
			return result ;
		}

		/// <inheritdoc/>
		override protected internal int getSymHeight()
		{
			int result ;

			result = this.toPixelI( (float)Max( Abs( ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Bottom ), Abs( ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Top ) ) ) ;
			return result ;
		}

		/// <inheritdoc/>
		override protected internal int getRealSymWidth()
		{
			int wdth ;
			int result ;

			// Each edge is converted to pixels before the subtraction, so the result can differ by
			// rounding from converting the width as a whole.
			wdth = this.toPixelI( ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Right ) - this.toPixelI( ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Left ) ;
			result = wdth ;
			return result ;
		}

		/// <inheritdoc/>
		override protected internal int getRealSymHeight()
		{
			int hght ;
			int result ;

			hght = this.toPixelI( ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Bottom ) - this.toPixelI( ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Top ) ;
			result = hght ;
			return result ;
		}

		/// <inheritdoc/>
		override protected internal System.Drawing.RectangleF fget_ShieldLabel()
		{
			System.Drawing.RectangleF result ;

			result = ((DRAROVEL_FileSVG)fsvg).SVGLabelBox ;
			return result ;
		}

		/// <inheritdoc/>
		override protected internal System.Drawing.RectangleF fget_ShieldBounds()
		{
			System.Drawing.RectangleF result ;

			result = ((DRAROVEL_FileSVG)fsvg).SVGBoundryBox ;
			return result ;
		}

		internal void load(
		)
		{
			// With no stream, the SVG is read from the file named by sizeOrFile.
			this.load( null ) ;
		}

		/// <summary>
		/// Load SVG image from stream.
		/// </summary>
		/// <param name="_stream">binary stream containing SVG graphic</param>
		internal void load(
			 Stream _stream
		)
		{
			float w, h ;

			if ( _stream == null )
			{
				// When that file does not exist, Abort() is called instead of loading.
				if ( SafeFileExists( sizeOrFile ) )
					((DRAROVEL_FileSVG)fsvg).Load( sizeOrFile, _stream ) ;
				else
					Abort() ;
			}
			else
				((DRAROVEL_FileSVG)fsvg).Load( "", _stream ) ;

				// Width and height are each at least 1, so even a view box with no size gives a
				// non-zero maxsizeSVG.
				w = (float)Max( Abs( ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Right - ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Left ), 1 ) ;
				h = (float)Max( Abs( ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Top - ((DRAROVEL_FileSVG)fsvg).SVGViewBox.Bottom ), 1 ) ;

				heightSVG = h ;
				widthSVG = w ;
				maxsizeSVG = Max( heightSVG, widthSVG ) ;
				if ( maxsizeSVG == 0 )
					maxsizeSVG = 1 ;
		}

		/// <inheritdoc/>
		override protected internal void setPosition(
			 DRAROVEL_LabelPosition _position
		)
		{
			float mxsxdr ;
			System.Drawing.RectangleF rct ;
			int hh ;
			int hw ;

			rct  = ((DRAROVEL_FileSVG)fsvg).SVGViewBox ;
			// Half extents are in SVG units. A 40 × 20 box gives hw 20 and hh 10, so UpLeft yields
			// an offset of (-20, -10).
			hw = (int)RoundS( ( rct.Right - rct.Left ) / 2.0 ) ;
			hh = (int)RoundS( ( rct.Bottom - rct.Top ) / 2.0 ) ;

			if ( !isShield )
			{
				// mxsxdr is the larger view-box side. baseSVG holds percentages of that side, so
				// the adjustment below scales it back to SVG units: with baseSVG.X 25 and a
				// 40-unit side, the offset moves by 10.
				mxsxdr = Max( rct.Right - rct.Left,
							     rct.Bottom - rct.Top ) ;
				switch ( _position )
				{
					case DRAROVEL_LabelPosition.UpLeft:
							offsetxy = Point( - hw, - hh ) ;
						break ;

					case DRAROVEL_LabelPosition.UpCenter:
							offsetxy = Point( 0, - hh ) ;
						break ;

					case DRAROVEL_LabelPosition.UpRight:
							offsetxy = Point( hw, - hh ) ;
						break ;

					case DRAROVEL_LabelPosition.MiddleLeft:
							offsetxy = Point( - hw, 0 ) ;
						break ;

					case DRAROVEL_LabelPosition.MiddleCenter:
							offsetxy = Point( 0, 0 ) ;
						break ;

					case DRAROVEL_LabelPosition.MiddleRight:
							offsetxy = Point( hw, 0 ) ;
						break ;

					case DRAROVEL_LabelPosition.DownLeft:
							offsetxy = Point( - hw, hh ) ;
						break ;

					case DRAROVEL_LabelPosition.DownCenter:
							offsetxy = Point( 0, hh ) ;
						break ;

					case DRAROVEL_LabelPosition.DownRight:
							offsetxy = Point( hw, hh ) ;
						break ;

					default:
						break ;
				}// switch

				// adjust
					if ( mxsxdr != 0 )
						offsetxy = Point( (int)(offsetxy.X + RoundS( baseSVG.X * mxsxdr / 100.0 )),    offsetxy.Y ) ;

					if ( mxsxdr != 0 )
						offsetxy = Point( offsetxy.X, (int)(offsetxy.Y + RoundS( baseSVG.Y * mxsxdr / 100.0 )) ) ;
			}
			else
				offsetxy = Point( 0, 0 ) ;

			// Conversion to pixels comes last, after the offset has been built entirely in SVG
			// units.
			offsetxy = Point( toPixelI( offsetxy.X ), toPixelI( offsetxy.Y ) ) ;
		}

		internal void init(
			 Stream _stream
		)
		{
			isDoubleCacheUsed = false ; // not really
			isShield  = false ;
			fsvg = new DRAROVEL_FileSVG() ;

			if ( _stream != null )
			{
				try
				{
					// The stream is rewound first, so load reads the whole SVG even if the caller
					// had already read from it.
					_stream.Position = 0 ;
					load( _stream ) ;
				}
				finally
				{
				}
			}
			System.Drawing.PointF  center ;
			System.Drawing.RectangleF rct ;
			float width ;
			float xr, yr ;

			// compute center in image coordinate
			center = ((DRAROVEL_FileSVG)fsvg).SVGCenterPoint ;
			rct = ((DRAROVEL_FileSVG)fsvg).SVGViewBox ;
			width  = Max( rct.Right - rct.Left,   rct.Bottom - rct.Top ) ;
			xr = rct.Right - rct.Left ;
			yr = rct.Bottom - rct.Top ;

				// xr and yr become the distance from the centre point to the middle of the view
				// box. For a box of 0..40 by 0..20 with centre (10,10), xr is 10 and yr is 0.
				xr = xr / 2 - ( center.X - rct.Left ) ;
				yr = yr / 2 - ( center.Y - rct.Top ) ;

			// Both are stored as percentages of the larger side, so baseSVG.X is 25 in that
			// example. setPosition multiplies them back by the same side.
			baseSVG.X = (float)xr / width * 100 ;
			baseSVG.Y = (float)yr / width * 100 ;

			prepareWidth = getRealSymWidth() ;
			prepareHeight = getRealSymHeight() ;
		}

		/// <inheritdoc/>
		override protected internal void doDestroy()
		{
			// The SVG document is freed before the base class runs its own cleanup.
			FreeObject( ref fsvg ) ;

			base.doDestroy() ;
		}

		/// <inheritdoc/>
		public override void ClearCache()
		{
			// do nothing
		}

		/// <inheritdoc/>
		public override void Draw(
			int _x,
			int _y
		)
		{
			// At a scale below 1 nothing is drawn.
			if ( scale < 1 )
				return;

			((DRAROVEL_FileSVG)fsvg).Draw( renderer as DRAROVEL_RendererAbstract,
											Point( _x, _y ),
											offsetxy,
											size,
											rotation,
											scaleAsText,
											shadowOffset,
											shadowColor,
											color,
											backgroundColor
											) ;
		}

		/// <inheritdoc/>
		public override void Draw(
			float _x,
			float _y
		)
		{
			if ( scale < 1 )
				return ;

			((DRAROVEL_FileSVG)fsvg).Draw( renderer as DRAROVEL_RendererAbstract,
											PointF( _x, _y ),
											PointF( offsetxy.X, offsetxy.Y ),
											size,
											rotation,
											scaleAsText,
											shadowOffset,
											shadowColor,
											color,
											backgroundColor
										  ) ;
		}
	}
}
