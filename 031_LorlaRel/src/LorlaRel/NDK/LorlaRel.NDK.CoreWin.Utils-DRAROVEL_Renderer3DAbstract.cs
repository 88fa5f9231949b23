/*
 * Builds vertex lists for extruded 2D plot markers in a 3D renderer. make3dMarker reads the marker
 * centre and two depth values from the first two entries of a caller-supplied vertex array. It
 * then dispatches on the marker style to a shape builder, which overwrites the same array from
 * index 0. Each builder walks the closed outline of its shape and emits a pair of vertices per
 * corner, one at the first depth and one at the second, all in the given colour, so consecutive
 * pairs bound a wall between the two depths. Each builder returns the number of vertices written
 * and leaves the outline's XY perimeter in the markerLgth field, which it resets before starting.
 */
using System;
using System.Drawing;

using LorlaRel.OpenGL;
using LorlaRel.NDK;
using LorlaRel.RTL;
using SkiaSharp;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Renderer3D abstract class.
    /// </summary>
	public abstract partial class DRAROVEL_Renderer3DAbstract : DRAROVEL_ObjectDisposable
	{

		//***************** Marker procedures
		
		#region DRAROVEL_Renderer3DAbstract Markers
		
		
		//==========================================================================
		// OpenGL Marker generation procedures
		//==========================================================================

		
		protected internal int make3dMarker(
			int      _siz        ,
			DRAROVEL_MarkerStyle _sym   ,
			ref DRAROVEL_Renderer3DColorVertex[] _pardata,
			double   _px         ,
			uint _po_color )
		{
			// Stays 0 for styles without a case, so callers get a zero vertex count and the array
			// and markerLgth are left untouched.
			int result = 0 ;
			// The centre and both depths are copied into locals before dispatch because every
			// builder overwrites _pardata[0] and _pardata[1] with its first vertex pair. The array
			// therefore needs at least two entries on input.
			double tmpx = _pardata[ 0 ].P.X ;
			double tmpy = _pardata[ 0 ].P.Y ;
			double tmpz = _pardata[ 0 ].P.Z ;
			// Only Z of the second entry is used; its X and Y are ignored.
			double tmpz2 = _pardata[ 1 ].P.Z ;
			// Each style needs a different array capacity, taken from the counts the builders
			// return: Square 10, each of the four triangles 8, Cross 26. A shorter array makes the
			// builder throw IndexOutOfRangeException partway through, after some vertices and
			// markerLgth have already been changed.
			switch( _sym )
			{
				case DRAROVEL_MarkerStyle.Square:
					// _siz arrives as an int and widens to double here; each builder uses _px *
					// _siz as its half-extent.
					result = makeBox( tmpx, tmpy, tmpz, tmpz2, _px, _siz, _po_color, ref _pardata ) ;
					break ;
				case DRAROVEL_MarkerStyle.Circle:
					result = makeCir( tmpx, tmpy, tmpz, tmpz2, _px, _siz, _po_color, ref _pardata ) ;
					break ;
				case DRAROVEL_MarkerStyle.Cross:
					result = makeCrs( tmpx, tmpy, tmpz, tmpz2, _px, _siz, _po_color, ref _pardata ) ;
					break ;
				case DRAROVEL_MarkerStyle.DiagCross:
					result = makeDcr( tmpx, tmpy, tmpz, tmpz2, _px, _siz, _po_color, ref _pardata ) ;
					break ;
				case DRAROVEL_MarkerStyle.TriangleUp:
					result = makeTUp( tmpx, tmpy, tmpz, tmpz2, _px, _siz, _po_color, ref _pardata ) ;
					break ;
				case DRAROVEL_MarkerStyle.TriangleDown:
					result = makeTDw( tmpx, tmpy, tmpz, tmpz2, _px, _siz, _po_color, ref _pardata ) ;
					break ;
				case DRAROVEL_MarkerStyle.TriangleLeft:
					result = makeTLf( tmpx, tmpy, tmpz, tmpz2, _px, _siz, _po_color, ref _pardata ) ;
					break ;
				case DRAROVEL_MarkerStyle.TriangleRight:
					result = makeTRg( tmpx, tmpy, tmpz, tmpz2, _px, _siz, _po_color, ref _pardata ) ;
					break ;
               default: break;
			}
            return result;
		}

		/// <summary>
		/// Writes a closed square outline of half-width d = _px * _siz around (_x, _y) as five
		/// corner pairs, in the order (-d,-d), (-d,+d), (+d,+d), (+d,-d) and back to (-d,-d), and
		/// returns 10. Repeating the first corner is what closes the last wall. Example: _px = 0.01
		/// and _siz = 5 give d = 0.05, a side of 0.1, and markerLgth of 4 × 0.1 = 0.4.
		/// </summary>
		protected internal int makeBox( double _x, double _y,
										double _z1, double _z2, double _px, double _siz, uint _po_color, 
										ref DRAROVEL_Renderer3DColorVertex[] _pardata )
		{
			int counter ;
			double pst_d ;
			// pst_d is the offset from the centre to each edge in X and Y, so the marker spans
			// _siz units of _px each way.
			pst_d = _px* _siz ;
			counter = 0 ;
			// Reset here, so markerLgth holds only the perimeter of the most recent marker, not a
			// running total across markers.
			markerLgth = 0 ;

			// add triangle
			_pardata[counter].P.X = (float)(( _x-pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			// Even indices hold the _z1 copy of a corner and odd indices hold the _z2 copy. The
			// perimeter steps below rely on that layout.
			_pardata[counter].Color = _po_color ;

			counter++;
			_pardata[counter].P.X = (float)(( _x-pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			// Added right after each new _z1 vertex. At that point counter-2 is the previous
			// corner's _z1 vertex, so this is the XY length of the edge just closed, with Z left
			// out of the distance. It reads back the float-rounded stored values, so the sum can
			// differ slightly from the exact double result.
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				 counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			// Second edge: the top side from (-d,+d) to (+d,+d), length 2d.
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) +Math.Pow( _pardata[counter].P.Y -
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X -_pardata[counter-2].P.X , 2 ) +Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y ,2 ));

			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X -_pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y -
				_pardata[counter-2].P.Y , 2));

			// Final _z2 copy of the repeated start corner. No distance is added because the
			// closing edge was already counted with its _z1 copy.
			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d));
			_pardata[counter].P.Y = (float)(( _y -pst_d));
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
			// Incremented past the last written slot, so the returned value is a count (10) rather
			// than the last index.
			counter++;
			return counter;
			
		}
		
		/// <summary>
		/// Outline (x-d, y+d), (x+d, y+d), (x, y-d), then back to (x-d, y+d): the flat side lies at
		/// +d in Y and the single point at -d. Four corner pairs give 8 vertices. The flat side is
		/// 2d and each slanted side is sqrt(d² + (2d)²) = d·√5, so markerLgth is about 6.47d. With
		/// d = 0.05 that is about 0.324.
		/// </summary>
		protected internal int makeTUp( double _x, double _y,
			double _z1, double _z2, double _px, double _siz, uint _po_color, 
			ref DRAROVEL_Renderer3DColorVertex[] _pardata )
		{
			int counter ;
			double pst_d ;
			pst_d = _px * _siz ;

			counter = 0 ;

			markerLgth = 0 ;

			// add triangle
			_pardata[counter].P.X = (float)(( _x - pst_d ) );
			_pardata[counter].P.Y = (float)(( _y + pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			counter++;
			_pardata[counter].P.X = (float)(( _x - pst_d ) );
			_pardata[counter].P.Y = (float)(( _y + pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			counter++;
			_pardata[counter].P.X = (float)(( _x + pst_d ) );
			_pardata[counter].P.Y = (float)(( _y + pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x + pst_d ) );
			_pardata[counter].P.Y = (float)(( _y + pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			counter++;
			// The point sits on the centre line in X, so the edge ending here has an X difference
			// of d and a Y difference of 2d.
			_pardata[counter].P.X = (float)( _x );
			_pardata[counter].P.Y = (float)(( _y - pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[counter].P.X - _pardata[
				counter-2].P.X , 2 ) +Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)( _x );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			// Repeating the first corner closes the outline; its distance step adds the second
			// slanted edge.
			counter++;
			_pardata[counter].P.X = (float)(( _x - pst_d ) );
			_pardata[counter].P.Y = (float)(( _y + pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[counter].P.X - _pardata[
				counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y -
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			counter++;
			// Returns 8: four corners, counting the repeated start, times two depths.
			return counter;

		}
		/// <summary>
		/// Mirror of makeTUp in Y: the flat side is at y - d and the point is at (x, y + d),
		/// traversed (x-d, y-d), (x, y+d), (x+d, y-d) and back. It writes the same 8 vertices with
		/// the same perimeter (2 + 2√5)d. Here the two slanted edges are summed first and the flat
		/// edge last.
		/// </summary>
		protected internal int makeTDw( double _x, double _y,
			double _z1, double _z2, double _px, double _siz, uint _po_color, 
			ref DRAROVEL_Renderer3DColorVertex[] _pardata )
		{
			int counter ;
			double pst_d ;
			pst_d = _px * _siz;

			counter = 0 ;

			markerLgth = 0 ;

			// add triangle
			_pardata[counter].P.X = (float)(( _x - pst_d ) );
			_pardata[counter].P.Y = (float)(( _y - pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			counter++;
			_pardata[counter].P.X = (float)(( _x - pst_d ) );
			_pardata[counter].P.Y = (float)(( _y - pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			counter++;
			// The point of the triangle; the edge closed here rises 2d in Y over d in X.
			_pardata[counter].P.X = (float)( _x );
			_pardata[counter].P.Y = (float)(( _y + pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X, 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y, 2 ));

			counter++;
			_pardata[counter].P.X = (float)( _x );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			counter++;
			_pardata[counter].P.X = (float)(( _x + pst_d ) );
			_pardata[counter].P.Y = (float)(( _y - pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[counter].P.X - _pardata[
				counter-2].P.X , 2 ) +Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2 ));

			counter++;
			_pardata[counter].P.X = (float)(( _x + pst_d ) );
			_pardata[counter].P.Y = (float)(( _y - pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			counter++;
			// Back to the start corner. The distance step that follows adds the flat edge of
			// length 2d along y - d.
			_pardata[counter].P.X = (float)(( _x - pst_d ) );
			_pardata[counter].P.Y = (float)(( _y - pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[counter].P.X - _pardata[
				counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y -
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;

			counter++;

			return counter;
		}
		
		/// <summary>
		/// The flat side is the vertical edge at x + d, and the point is (x - d, y). Order: (x+d,
		/// y+d), (x+d, y-d), (x-d, y), back to (x+d, y+d). It writes 8 vertices. The first edge is
		/// vertical with length 2d, and the next two each have an X difference of 2d and a Y
		/// difference of d, which again gives (2 + 2√5)d.
		/// </summary>
		protected internal int makeTLf( double _x, double _y,
			double _z1, double _z2, double _px, double _siz, uint _po_color, 
			ref DRAROVEL_Renderer3DColorVertex[] _pardata )
		{
			int counter ;
			double pst_d ;
			pst_d = _px  * _siz;
			
			counter = 0 ;
		
			markerLgth = 0 ;
		
			// add triangle
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			// The point of the triangle, on the centre line in Y.
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)( _y );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) +Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)( _y );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			// Repeated start corner, which closes the slanted edge from the point back to the
			// upper end of the flat side.
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X, 2 ) + Math.Pow( _pardata[counter].P.Y -
				_pardata[counter-2].P.Y, 2 ));

			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ));
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			return counter;
		
		}


		/// <summary>
		/// Mirror of makeTLf in X: the flat side is at x - d, running from y - d up to y + d, and
		/// the point is at (x + d, y), then back to (x - d, y - d). Returns 8 with the same
		/// perimeter formula.
		/// </summary>
		protected internal int makeTRg( double _x, double _y,
			double _z1, double _z2, double _px, double _siz, uint _po_color, 
			ref DRAROVEL_Renderer3DColorVertex[] _pardata )
		{
			int counter ;
			double pst_d ;
			pst_d = _px  * _siz;
			
			counter = 0 ;
		
			markerLgth = 0 ;
		
			// add triangle
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			// The point of the triangle; the edge closed here spans 2d in X and d in Y.
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)( _y );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) +Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2 ));

			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)( _y );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			// The start corner is repeated so the last wall connects the point back to the flat
			// side.
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;

			markerLgth += Math.Sqrt( Math.Pow( _pardata[counter].P.X - _pardata[
				counter-2].P.X , 2 ) +Math.Pow( _pardata[counter].P.Y -
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			return counter;
		}
		/// <summary>
		/// Plus-shaped outline whose arms reach d = _px * _siz from the centre and are 0.5d wide
		/// (±0.25d about each axis). It visits 12 distinct corners, then repeats the first, giving
		/// 13 pairs and 26 vertices. The perimeter is four arm ends of 0.5d each plus eight arm
		/// sides of 0.75d each, a total of 8d, the same as a square with the same d. With d = 0.05
		/// that is 0.4.
		/// </summary>
		protected internal int makeCrs( double _x, double _y, double _z1, double _z2, double _px, double _siz, uint _po_color, 
			ref DRAROVEL_Renderer3DColorVertex[] _pardata )
		{
			int counter ;
			double pst_d ;
			pst_d = _px * _siz ;
		
			counter = 0 ;
			markerLgth = 0 ;
		
			// add triangle
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			// 0.25 * pst_d is the arm half-width; changing it alters the arm thickness and every
			// edge length in the perimeter.
			_pardata[counter].P.Y = (float)(( _y -0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			// The end of the left arm, length 0.5d.
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			// The inner corner where the left arm meets the top arm. The edge from the previous
			// corner runs 0.75d along X.
			_pardata[counter].P.X = (float)(( _x -0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x -0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			// The end of the top arm, from -0.25d to +0.25d in X, adding 0.5d.
			_pardata[counter].P.X = (float)(( _x +0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x +0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x +0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x +0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			// The far end of the right arm; the edge closed here is its upper side, 0.75d.
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y +0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x +pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x +0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x +0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			// The end of the bottom arm is reached after this corner; the preceding side of the
			// bottom arm runs 0.75d in Y.
			_pardata[counter].P.X = (float)(( _x +0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x +0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x -0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			_pardata[counter].P.X = (float)(( _x -0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -0.25*pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;
			// The repeated start corner closes the lower side of the left arm, the twelfth edge.
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z1 );
			_pardata[counter].Color = _po_color ;
			
			markerLgth += Math.Sqrt( Math.Pow( _pardata[
				counter].P.X - _pardata[counter-2].P.X , 2 ) + Math.Pow( _pardata[counter].P.Y - 
				_pardata[counter-2].P.Y , 2));

			counter++;
			_pardata[counter].P.X = (float)(( _x -pst_d ) );
			_pardata[counter].P.Y = (float)(( _y -0.25*pst_d ) );
			_pardata[counter].P.Z = (float)(_z2 );
			_pardata[counter].Color = _po_color ;
		
			counter++;

			// Returns 26, the number of vertices written from index 0.
			return counter;
		}
		#endregion //DRAROVEL_Renderer3DAbstract Markers

	}
}
