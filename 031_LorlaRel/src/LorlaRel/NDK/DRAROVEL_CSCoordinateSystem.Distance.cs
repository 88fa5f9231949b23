using System;

namespace LorlaRel.NDK
{
	public partial class DRAROVEL_CSCoordinateSystem
	{
		/// <summary>
		///   Distance in metres between two points of this system: along the great circle of the
		///   WGS 84 sphere (semi-major axis) for a geographic system, on the plane in the system's
		///   units for a projected one, on the plane in map units otherwise.
		/// </summary>
		public double Distance( DRAROVEL_Point _ptA, DRAROVEL_Point _ptB )
		{
			var geo = this as DRAROVEL_CSGeographicCoordinateSystem;
			if ( geo != null )
			{
				double f = geo.Units != null && geo.Units.Factor > 0 ? geo.Units.Factor : Math.PI / 180.0;
				double la1 = _ptA.Y * f, la2 = _ptB.Y * f;
				double dla = la2 - la1, dlo = ( _ptB.X - _ptA.X ) * f;
				double h = Math.Sin( dla / 2 ) * Math.Sin( dla / 2 ) +
				           Math.Cos( la1 ) * Math.Cos( la2 ) * Math.Sin( dlo / 2 ) * Math.Sin( dlo / 2 );
				return 2 * 6378137.0 * Math.Asin( Math.Min( 1.0, Math.Sqrt( h ) ) );
			}
			double d = Math.Sqrt( ( _ptB.X - _ptA.X ) * ( _ptB.X - _ptA.X ) + ( _ptB.Y - _ptA.Y ) * ( _ptB.Y - _ptA.Y ) );
			var prj = this as DRAROVEL_CSProjectedCoordinateSystem;
			if ( prj != null && prj.Units != null && prj.Units.Factor > 0 )
				return d * prj.Units.Factor;
			return d;
		}
	}
}
