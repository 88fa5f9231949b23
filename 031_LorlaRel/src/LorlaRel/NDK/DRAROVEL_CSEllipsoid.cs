using System;
using System.Collections.Generic;
using System.Linq;

namespace LorlaRel.NDK
{
	/// <summary>An ellipsoid: semi-major axis (metres) and inverse flattening.</summary>
	public class DRAROVEL_CSEllipsoid
	{
		public DRAROVEL_CSEllipsoid( int _epsg, string _wkt, double _semiMajor, double _inverseFlattening )
		{
			EPSG = _epsg ;
			WKT = _wkt ?? "" ;
			SemiMajor = _semiMajor ;
			InverseFlattening = _inverseFlattening ;
		}

		public int EPSG { get ; private set ; }

		public string WKT { get ; private set ; }

		public double SemiMajor { get ; private set ; }

		public double InverseFlattening { get ; private set ; }
	}

	/// <summary>The ellipsoids of the datums of the catalogue, by EPSG code.</summary>
	public class DRAROVEL_CSEllipsoidList
	{
		private readonly List<DRAROVEL_CSEllipsoid> FItems = new List<DRAROVEL_CSEllipsoid> {
			new DRAROVEL_CSEllipsoid( 7030, "WGS 84",      6378137.0,   298.257223563 ),
			new DRAROVEL_CSEllipsoid( 7019, "GRS 1980",    6378137.0,   298.257222101 ),
			new DRAROVEL_CSEllipsoid( 7008, "Clarke 1866", 6378206.4,   294.978698214 ),
			new DRAROVEL_CSEllipsoid( 7001, "Airy 1830",   6377563.396, 299.3249646 ),
			new DRAROVEL_CSEllipsoid( 7004, "Bessel 1841", 6377397.155, 299.1528128 ) } ;

		/// <summary>The ellipsoid _epsg, or null when not catalogued.</summary>
		public DRAROVEL_CSEllipsoid ByEPSG( int _epsg )
		{
			return FItems.FirstOrDefault( e => e.EPSG == _epsg ) ;
		}

		/// <summary>
		///   The catalogued ellipsoid _epsg; else (e.g. -1) one named _name of the given axis and
		///   inverse flattening: the catalogued one of the same shape, or a new one without a code.
		/// </summary>
		public DRAROVEL_CSEllipsoid Prepare( int _epsg, string _name, double _semiMajor, double _inverseFlattening )
		{
			DRAROVEL_CSEllipsoid e = ByEPSG( _epsg ) ;
			if ( e != null ) return e ;
			e = FItems.FirstOrDefault( x => Math.Abs( x.SemiMajor - _semiMajor ) < 1e-3 &&
			                                Math.Abs( x.InverseFlattening - _inverseFlattening ) < 1e-6 ) ;
			return e ?? new DRAROVEL_CSEllipsoid( 0, _name, _semiMajor, _inverseFlattening ) ;
		}
	}

	public static partial class __Global
	{
		private static readonly DRAROVEL_CSEllipsoidList ellipsoidList = new DRAROVEL_CSEllipsoidList() ;

		/// <summary>The ellipsoid catalogue.</summary>
		public static DRAROVEL_CSEllipsoidList CSEllipsoidList()
		{
			return ellipsoidList ;
		}

		/// <summary>
		///   The datum _epsg when catalogued; else one named _name on the ellipsoid _ellipsoid
		///   (a catalogued datum of that ellipsoid when there is one), without shift parameters.
		/// </summary>
		public static DRAROVEL_CSDatum Prepare( this DRAROVEL_CSDatumList _list, int _epsg, string _name, int _ellipsoid, int _transform )
		{
			DRAROVEL_CSDatum d = _list.ByEPSG( _epsg ) ;
			if ( d != null ) return d ;
			DRAROVEL_CSEllipsoid e = CSEllipsoidList().ByEPSG( _ellipsoid ) ;
			if ( e == null ) return null ;
			for ( int i = 0 ; i < _list.Count() ; i++ )
			{
				var c = _list[ i ] as DRAROVEL_CSDatum ;
				if ( c != null && c.Ellipsoid == e.WKT ) return c ;
			}
			return new DRAROVEL_CSDatum( 0, _name, e.WKT, e.SemiMajor, e.InverseFlattening ) ;
		}

		/// <summary>
		///   The prime meridian _epsg when catalogued; else the catalogued one at _longitude
		///   (radians), else a new one named _name.
		/// </summary>
		public static DRAROVEL_CSPrimeMeridian Prepare( this DRAROVEL_CSPrimeMeridianList _list, int _epsg, string _name, double _longitude )
		{
			DRAROVEL_CSPrimeMeridian p = _list.ByEPSG( _epsg ) ;
			if ( p != null ) return p ;
			for ( int i = 0 ; i < _list.Count() ; i++ )
			{
				var c = _list[ i ] as DRAROVEL_CSPrimeMeridian ;
				if ( c != null && Math.Abs( c.Longitude - _longitude ) < 1e-12 ) return c ;
			}
			return new DRAROVEL_CSPrimeMeridian( 0, _name, _longitude ) ;
		}

		/// <summary>
		///   The unit _epsg when catalogued; else the catalogued unit of that kind and factor,
		///   else a new one named _name.
		/// </summary>
		public static DRAROVEL_CSUnits Prepare( this DRAROVEL_CSUnitsList _list, int _epsg, string _name, string _wkt,
		                                        DRAROVEL_CSUnitsType _type, double _factor )
		{
			return _list.ByEPSG( _epsg ) ?? _list.ByFactor( _type, _factor ) ?? new DRAROVEL_CSUnits( 0, _name, _type, _factor ) ;
		}
	}
}
