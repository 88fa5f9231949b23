using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Conversions between two coordinate systems, through WGS 84 geographic coordinates.
	/// </summary>
	public partial class DRAROVEL_CSCoordinateSystem
	{
		/// <summary>
		///   True when points can be converted between this system and _cs: both are known
		///   systems.
		/// </summary>
		public bool CanConvert( DRAROVEL_CSCoordinateSystem _cs )
		{
			return _cs != null && !( this is DRAROVEL_CSUnknownCoordinateSystem ) && !( _cs is DRAROVEL_CSUnknownCoordinateSystem );
		}

		/// <summary>
		///   Converts _ptg of this system to the system _cs.
		/// </summary>
		public DRAROVEL_Point ToCS( DRAROVEL_CSCoordinateSystem _cs, DRAROVEL_Point _ptg )
		{
			if ( _cs == null || Equals( _cs ) || !CanConvert( _cs ) ) return _ptg;
			return _cs.FromGeocs( ToGeocs( _ptg ) );
		}

		/// <summary>
		///   Converts _ptg of the system _cs to this system.
		/// </summary>
		public DRAROVEL_Point FromCS( DRAROVEL_CSCoordinateSystem _cs, DRAROVEL_Point _ptg )
		{
			if ( _cs == null || Equals( _cs ) || !CanConvert( _cs ) ) return _ptg;
			return FromGeocs( _cs.ToGeocs( _ptg ) );
		}

		/// <summary>
		///   Extent in the system _cs covering _extent of this system (the corners and edge
		///   midpoints converted).
		/// </summary>
		public DRAROVEL_Extent ExtentToCS( DRAROVEL_CSCoordinateSystem _cs, DRAROVEL_Extent _extent )
		{
			if ( _cs == null || Equals( _cs ) || !CanConvert( _cs ) ) return _extent;
			return convertExtent( _extent, p => ToCS( _cs, p ) );
		}

		/// <summary>
		///   Extent in this system covering _extent of the system _cs.
		/// </summary>
		public DRAROVEL_Extent ExtentFromCS( DRAROVEL_CSCoordinateSystem _cs, DRAROVEL_Extent _extent )
		{
			if ( _cs == null || Equals( _cs ) || !CanConvert( _cs ) ) return _extent;
			return convertExtent( _extent, p => FromCS( _cs, p ) );
		}

		private static DRAROVEL_Extent convertExtent( DRAROVEL_Extent _extent, Func<DRAROVEL_Point, DRAROVEL_Point> _conv )
		{
			double xm = ( _extent.XMin + _extent.XMax ) / 2, ym = ( _extent.YMin + _extent.YMax ) / 2;
			double[,] pts = {
				{ _extent.XMin, _extent.YMin }, { _extent.XMax, _extent.YMin }, { _extent.XMin, _extent.YMax },
				{ _extent.XMax, _extent.YMax }, { xm, _extent.YMin }, { xm, _extent.YMax },
				{ _extent.XMin, ym }, { _extent.XMax, ym } };
			DRAROVEL_Extent res = __Global.GisNoWorld();
			for ( int i = 0; i < pts.GetLength( 0 ); i++ )
			{
				DRAROVEL_Point p = _conv( new DRAROVEL_Point( pts[ i, 0 ], pts[ i, 1 ] ) );
				res = __Global.GisMaxExtent( res, __Global.GisExtent( p.X, p.Y, p.X, p.Y ) );
			}
			return res;
		}
	}
}
