using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace LorlaRel.NDK
{
	// The coordinate system catalogue behind the CS setup dialogs: coordinate systems, units and
	// projections are catalogue entries (DRAROVEL_CSAbstract) kept in lists
	// (DRAROVEL_CSAbstractList), together with the datums and prime meridians.

	public abstract partial class DRAROVEL_CSAbstract
	{
		/// <summary>
		///   An entry that keeps its code and name itself (it answers epsgCode).
		/// </summary>
		protected DRAROVEL_CSAbstract()
		{
		}
	}

	public partial class DRAROVEL_CSCoordinateSystem : DRAROVEL_CSAbstract
	{
		protected override int epsgCode() { return EPSG ; }

		/// <inheritdoc/>
		public override String FriendlyName
		{
			get { return EPSG > 0 ? String.Format( "{0} (EPSG:{1})", Name, EPSG ) : Name ; }
		}

		/// <summary>
		///   Well known text of the system on one line; a system of the catalogue without text of
		///   its own is written from its parts.
		/// </summary>
		public String FullWKT
		{
			get { return fullWkt().ToText( false, 0 ) ; }
		}

		/// <summary>
		///   FullWKT over several indented lines.
		/// </summary>
		public String PrettyWKT
		{
			get { return fullWkt().ToText( true, 0 ) ; }
		}

		internal virtual DRAROVEL_CSFactory.WktNode fullWkt()
		{
			if ( !String.IsNullOrWhiteSpace( WKT ) )
				return DRAROVEL_CSFactory.WktNode.Parse( WKT ) ;
			var node = DRAROVEL_CSFactory.WktNode.Make( "GEOGCS", Name ) ;
			node.AddAuthority( EPSG ) ;
			return node ;
		}
	}

	public partial class DRAROVEL_CSGeographicCoordinateSystem
	{
		internal DRAROVEL_CSDatum         FDatum ;
		internal DRAROVEL_CSPrimeMeridian FPrimeMeridian ;

		/// <summary>
		///   Datum of the system: given by Prepare, else read from the DATUM of its WKT, else the
		///   datum the catalogue gives its EPSG code (WGS 84 when unknown).
		/// </summary>
		public DRAROVEL_CSDatum Datum
		{
			get {
				if ( FDatum == null )
				{
					var node = String.IsNullOrWhiteSpace( WKT ) ? null : DRAROVEL_CSFactory.WktNode.Parse( WKT ).Child( "DATUM" ) ;
					FDatum = __Global.CSDatumList().ByNode( node )
					         ?? __Global.CSDatumList().ByEPSG( DRAROVEL_CSGeographicCoordinateSystemList.DatumOf( EPSG ) ) ;
				}
				return FDatum ;
			}
		}

		/// <summary>
		///   Prime meridian of the system: given by Prepare, else read from the PRIMEM of its WKT,
		///   else Greenwich.
		/// </summary>
		public DRAROVEL_CSPrimeMeridian PrimeMeridian
		{
			get {
				if ( FPrimeMeridian == null )
				{
					var node = String.IsNullOrWhiteSpace( WKT ) ? null : DRAROVEL_CSFactory.WktNode.Parse( WKT ).Child( "PRIMEM" ) ;
					FPrimeMeridian = __Global.CSPrimeMeridianList().ByNode( node )
					                 ?? __Global.CSPrimeMeridianList().ByEPSG( DRAROVEL_CSPrimeMeridianList.GREENWICH ) ;
				}
				return FPrimeMeridian ;
			}
		}

		internal override DRAROVEL_CSFactory.WktNode fullWkt()
		{
			if ( !String.IsNullOrWhiteSpace( WKT ) )
				return base.fullWkt() ;
			var node = DRAROVEL_CSFactory.WktNode.Make( "GEOGCS", Name ) ;
			node.Children.Add( Datum.ToNode() ) ;
			node.Children.Add( PrimeMeridian.ToNode() ) ;
			node.Children.Add( DRAROVEL_CSUnits.ToNode( Units ) ) ;
			node.AddAuthority( EPSG ) ;
			return node ;
		}
	}

	public partial class DRAROVEL_CSProjectedCoordinateSystem
	{
		internal DRAROVEL_CSGeographicCoordinateSystem FGeocs ;
		internal DRAROVEL_CSProjAbstract              FProjection ;
		internal bool                                 FProjectionRead ;

		/// <summary>
		///   Geographic system under the projection: given by Prepare, else read from the GEOGCS
		///   of its WKT, else the one the catalogue gives its EPSG code.
		/// </summary>
		public DRAROVEL_CSGeographicCoordinateSystem Geocs
		{
			get {
				if ( FGeocs == null )
				{
					var node = String.IsNullOrWhiteSpace( WKT ) ? null : DRAROVEL_CSFactory.WktNode.Parse( WKT ).Child( "GEOGCS", "BASEGEOGCRS", "BASEGEODCRS" ) ;
					if ( node != null )
						FGeocs = DRAROVEL_CSFactory.ByWKT( node.ToText( false, 0 ) ) as DRAROVEL_CSGeographicCoordinateSystem ;
					if ( FGeocs == null )
						FGeocs = (DRAROVEL_CSGeographicCoordinateSystem)DRAROVEL_CSFactory.ByEPSG( DRAROVEL_CSProjectedCoordinateSystemList.GeocsOf( EPSG ) ) ;
				}
				return FGeocs ;
			}
		}

		/// <summary>
		///   Projection with its parameters (radians, metres): given by Prepare, else read from the
		///   PROJECTION and PARAMETERs of its WKT, else the one the catalogue gives its EPSG code;
		///   null when the method is not in CSProjList.
		/// </summary>
		public DRAROVEL_CSProjAbstract Projection
		{
			get {
				if ( !FProjectionRead )
				{
					FProjectionRead = true ;
					if ( !String.IsNullOrWhiteSpace( WKT ) )
						FProjection = __Global.CSProjList().FromNode( DRAROVEL_CSFactory.WktNode.Parse( WKT ) ) ;
					else
						FProjection = DRAROVEL_CSProjectedCoordinateSystemList.ProjectionOf( EPSG ) ;
				}
				return FProjection ;
			}
		}

		internal override DRAROVEL_CSFactory.WktNode fullWkt()
		{
			if ( !String.IsNullOrWhiteSpace( WKT ) )
				return base.fullWkt() ;
			var node = DRAROVEL_CSFactory.WktNode.Make( "PROJCS", Name ) ;
			node.Children.Add( Geocs.fullWkt() ) ;
			if ( Projection != null )
				Projection.AddToNode( node ) ;
			node.Children.Add( DRAROVEL_CSUnits.ToNode( Units ) ) ;
			node.AddAuthority( EPSG ) ;
			return node ;
		}
	}

	public partial class DRAROVEL_CSUnits : DRAROVEL_CSAbstract
	{
		protected override int epsgCode() { return EPSG ; }

		/// <inheritdoc/>
		public override String FriendlyName
		{
			get { return Name ; }
		}

		internal static DRAROVEL_CSFactory.WktNode ToNode( DRAROVEL_CSUnits _units )
		{
			var node = DRAROVEL_CSFactory.WktNode.Make( "UNIT", _units.Name ) ;
			node.Values.Add( _units.Factor ) ;
			node.AddAuthority( _units.EPSG ) ;
			return node ;
		}
	}

	public partial class DRAROVEL_CSUnitsList : DRAROVEL_CSAbstractList
	{
		/// <summary>
		///   Lists the catalogued units (the base list is read by the list helpers).
		/// </summary>
		public override void Init()
		{
			Clear() ;
			if ( _units == null )
				return ;
			foreach ( var u in _units.Values )
				Add( u ) ;
		}
	}

	public partial class DRAROVEL_CSProjParameters
	{
		public double PseudoStandardParallel_1;
		public int    Zone;
		public double LongitudeOfCenter;
		public double LatitudeOfCenter;
		public double Azimuth;
		public double LongitudeOfPoint_1;
		public double LatitudeOfPoint_1;
		public double LongitudeOfPoint_2;
		public double LatitudeOfPoint_2;
		public double XScale = 1;
		public double YScale = 1;
		public double XYPlaneRotation;
	}

	public abstract partial class DRAROVEL_CSProjAbstract : DRAROVEL_CSAbstract
	{
		protected override int epsgCode() { return EPSG ; }

		/// <inheritdoc/>
		public override String FriendlyName
		{
			get { return String.Format( "{0} (EPSG:{1})", WKT, EPSG ) ; }
		}

		/// <summary>
		///   True for a projection given by a grid of shifts; the catalogue holds none.
		/// </summary>
		public bool IsGrid
		{
			get { return false ; }
		}

		public double CentralMeridian          { get { return FParameters.CentralMeridian ; } }
		public double LatitudeOfOrigin         { get { return FParameters.LatitudeOfOrigin ; } }
		public double FalseEasting             { get { return FParameters.FalseEasting ; } }
		public double FalseNorthing            { get { return FParameters.FalseNorthing ; } }
		public double StandardParallel_1       { get { return FParameters.StandardParallel_1 ; } }
		public double StandardParallel_2       { get { return FParameters.StandardParallel_2 ; } }
		public double PseudoStandardParallel_1 { get { return FParameters.PseudoStandardParallel_1 ; } }
		public int    Zone                     { get { return FParameters.Zone ; } }
		public double ScaleFactor              { get { return FParameters.ScaleFactor ; } }
		public double LongitudeOfCenter        { get { return FParameters.LongitudeOfCenter ; } }
		public double LatitudeOfCenter         { get { return FParameters.LatitudeOfCenter ; } }
		public double Azimuth                  { get { return FParameters.Azimuth ; } }
		public double LongitudeOfPoint_1       { get { return FParameters.LongitudeOfPoint_1 ; } }
		public double LatitudeOfPoint_1        { get { return FParameters.LatitudeOfPoint_1 ; } }
		public double LongitudeOfPoint_2       { get { return FParameters.LongitudeOfPoint_2 ; } }
		public double LatitudeOfPoint_2        { get { return FParameters.LatitudeOfPoint_2 ; } }
		public double XScale                   { get { return FParameters.XScale ; } }
		public double YScale                   { get { return FParameters.YScale ; } }
		public double XYPlaneRotation          { get { return FParameters.XYPlaneRotation ; } }

		// WKT names of the parameters, in the order of DRAROVEL_CSProjParametersSet; angles are
		// written in degrees.
		internal static readonly string[] PARAMETER_NAMES = {
			"central_meridian", "latitude_of_origin", "false_easting", "false_northing",
			"standard_parallel_1", "standard_parallel_2", "pseudo_standard_parallel_1", "zone",
			"scale_factor", "longitude_of_center", "latitude_of_center", "azimuth",
			"longitude_of_point_1", "latitude_of_point_1", "longitude_of_point_2", "latitude_of_point_2",
			"x_scale", "y_scale", "xy_plane_rotation"
		} ;

		private static bool isAngle( int _bit )
		{
			return _bit != 2 && _bit != 3 && _bit != 7 && _bit != 8 && _bit != 16 && _bit != 17 ;
		}

		internal static double GetParameter( DRAROVEL_CSProjParameters _p, int _bit )
		{
			switch ( _bit )
			{
				case 0  : return _p.CentralMeridian ;
				case 1  : return _p.LatitudeOfOrigin ;
				case 2  : return _p.FalseEasting ;
				case 3  : return _p.FalseNorthing ;
				case 4  : return _p.StandardParallel_1 ;
				case 5  : return _p.StandardParallel_2 ;
				case 6  : return _p.PseudoStandardParallel_1 ;
				case 7  : return _p.Zone ;
				case 8  : return _p.ScaleFactor ;
				case 9  : return _p.LongitudeOfCenter ;
				case 10 : return _p.LatitudeOfCenter ;
				case 11 : return _p.Azimuth ;
				case 12 : return _p.LongitudeOfPoint_1 ;
				case 13 : return _p.LatitudeOfPoint_1 ;
				case 14 : return _p.LongitudeOfPoint_2 ;
				case 15 : return _p.LatitudeOfPoint_2 ;
				case 16 : return _p.XScale ;
				case 17 : return _p.YScale ;
				default : return _p.XYPlaneRotation ;
			}
		}

		internal static void SetParameter( DRAROVEL_CSProjParameters _p, int _bit, double _v )
		{
			switch ( _bit )
			{
				case 0  : _p.CentralMeridian = _v ; break ;
				case 1  : _p.LatitudeOfOrigin = _v ; break ;
				case 2  : _p.FalseEasting = _v ; break ;
				case 3  : _p.FalseNorthing = _v ; break ;
				case 4  : _p.StandardParallel_1 = _v ; break ;
				case 5  : _p.StandardParallel_2 = _v ; break ;
				case 6  : _p.PseudoStandardParallel_1 = _v ; break ;
				case 7  : _p.Zone = (int)_v ; break ;
				case 8  : _p.ScaleFactor = _v ; break ;
				case 9  : _p.LongitudeOfCenter = _v ; break ;
				case 10 : _p.LatitudeOfCenter = _v ; break ;
				case 11 : _p.Azimuth = _v ; break ;
				case 12 : _p.LongitudeOfPoint_1 = _v ; break ;
				case 13 : _p.LatitudeOfPoint_1 = _v ; break ;
				case 14 : _p.LongitudeOfPoint_2 = _v ; break ;
				case 15 : _p.LatitudeOfPoint_2 = _v ; break ;
				case 16 : _p.XScale = _v ; break ;
				case 17 : _p.YScale = _v ; break ;
				default : _p.XYPlaneRotation = _v ; break ;
			}
		}

		/// <summary>
		///   Adds PROJECTION and the PARAMETERs the projection takes to a PROJCS node.
		/// </summary>
		internal void AddToNode( DRAROVEL_CSFactory.WktNode _projcs )
		{
			var proj = DRAROVEL_CSFactory.WktNode.Make( "PROJECTION", WKT ) ;
			proj.AddAuthority( EPSG ) ;
			_projcs.Children.Add( proj ) ;
			for ( int bit = 0 ; bit < PARAMETER_NAMES.Length ; bit++ )
			{
				if ( ( ParametersSet & ( 1 << bit ) ) == 0 )
					continue ;
				double v = GetParameter( FParameters, bit ) ;
				var prm = DRAROVEL_CSFactory.WktNode.Make( "PARAMETER", PARAMETER_NAMES[ bit ] ) ;
				prm.Values.Add( isAngle( bit ) ? v * 180.0 / Math.PI : v ) ;
				_projcs.Children.Add( prm ) ;
			}
		}

		/// <summary>
		///   Reads the PARAMETERs of a PROJCS node into the parameters (angles from degrees).
		/// </summary>
		internal void ReadNode( DRAROVEL_CSFactory.WktNode _projcs )
		{
			var p = FParameters ;
			foreach ( var prm in _projcs.Children.Where( c => c.Keyword == "PARAMETER" ) )
			{
				int bit = Array.IndexOf( PARAMETER_NAMES, ( prm.Values.OfType<string>().FirstOrDefault() ?? "" ).ToLowerInvariant() ) ;
				if ( bit < 0 )
					continue ;
				double v = prm.Values.OfType<double>().FirstOrDefault() ;
				SetParameter( p, bit, isAngle( bit ) ? v * Math.PI / 180.0 : v ) ;
			}
			Parameters = p ;
		}
	}

	/// <summary>
	///   Transverse Mercator (EPSG method 9807): the projection of the UTM and Gauss-Kruger zones.
	/// </summary>
	public class DRAROVEL_CSProjTransverseMercator : DRAROVEL_CSProjAbstract
	{
		private double[] en ;
		private double   ml0 ;

		public DRAROVEL_CSProjTransverseMercator( int _epsg, string _wkt ) : base( _epsg, _wkt )
		{
			FParametersSet = (int)( DRAROVEL_CSProjParametersSet.CentralMeridian | DRAROVEL_CSProjParametersSet.LatitudeOfOrigin |
			                        DRAROVEL_CSProjParametersSet.FalseEasting | DRAROVEL_CSProjParametersSet.FalseNorthing |
			                        DRAROVEL_CSProjParametersSet.ScaleFactor ) ;
			FIsRevertible = true ;
			FDescription = "Transverse Mercator" ;
			datumChanged() ;
		}

		protected internal override void datumChanged()
		{
			base.datumChanged() ;
			en  = meridianDistanceFactors( FEccentricitySq ) ;
			ml0 = zNPL( FParameters.LatitudeOfOrigin, Math.Sin( FParameters.LatitudeOfOrigin ), Math.Cos( FParameters.LatitudeOfOrigin ), en ) ;
		}

		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			var copy = new DRAROVEL_CSProjTransverseMercator( FEPSG, FWKT ) ;
			copy.SetEllipsoid( FSemiMajor, FEccentricitySq == 0 ? 0 : 1 / ( 1 - Math.Sqrt( 1 - FEccentricitySq ) ) ) ;
			copy.Parameters = FParameters.Copy() ;
			return copy ;
		}

		public override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			double lam = _coords.X - FParameters.CentralMeridian ;
			double phi = _coords.Y ;
			double sinphi = Math.Sin( phi ), cosphi = Math.Cos( phi ) ;
			double t = Math.Abs( cosphi ) > 1e-10 ? sinphi / cosphi : 0 ;
			t *= t ;
			double al = cosphi * lam ;
			double als = al * al ;
			al /= Math.Sqrt( 1 - FEccentricitySq * sinphi * sinphi ) ;
			double n = FEccentricitySq / FOneMinusEccentricitySq * cosphi * cosphi ;
			double k0 = FParameters.ScaleFactor ;
			double x = k0 * al * ( 1 + als / 6 * ( 1 - t + n + als / 20 * ( 5 + t * ( t - 18 ) + n * ( 14 - 58 * t ) + als / 42 * ( 61 + t * ( t * ( 179 - t ) - 479 ) ) ) ) ) ;
			double y = k0 * ( zNPL( phi, sinphi, cosphi, en ) - ml0 + sinphi * al * lam / 2 * ( 1 + als / 12 * ( 5 - t + n * ( 9 + 4 * n ) + als / 30 * ( 61 + t * ( t - 58 ) + n * ( 270 - 330 * t ) + als / 56 * ( 1385 + t * ( t * ( 543 - t ) - 3111 ) ) ) ) ) ) ;
			_coords.X = x * FSemiMajor + FParameters.FalseEasting ;
			_coords.Y = y * FSemiMajor + FParameters.FalseNorthing ;
		}

		public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			double k0 = FParameters.ScaleFactor ;
			double x = ( _coords.X - FParameters.FalseEasting ) / FSemiMajor ;
			double y = ( _coords.Y - FParameters.FalseNorthing ) / FSemiMajor ;
			double phi = invMlfn( ml0 + y / k0 ) ;
			double lam = 0 ;
			if ( Math.Abs( phi ) < Math.PI / 2 )
			{
				double sinphi = Math.Sin( phi ), cosphi = Math.Cos( phi ) ;
				double t = Math.Abs( cosphi ) > 1e-10 ? sinphi / cosphi : 0 ;
				double n = FEccentricitySq / FOneMinusEccentricitySq * cosphi * cosphi ;
				double con = 1 - FEccentricitySq * sinphi * sinphi ;
				double d = x * Math.Sqrt( con ) / k0 ;
				con *= t ;
				t *= t ;
				double ds = d * d ;
				phi -= ( con * ds / FOneMinusEccentricitySq ) * 0.5 * ( 1 - ds / 12 * ( 5 + t * ( 3 - 9 * n ) + n * ( 1 - 4 * n ) - ds / 30 * ( 61 + t * ( 90 - 252 * n + 45 * t ) + 46 * n - ds / 56 * ( 1385 + t * ( 3633 + t * ( 4095 + 1575 * t ) ) ) ) ) ) ;
				lam = d * ( 1 - ds / 6 * ( 1 + 2 * t + n - ds / 20 * ( 5 + t * ( 28 + 24 * t + 8 * n ) + 6 * n - ds / 42 * ( 61 + t * ( 662 + t * ( 1320 + 720 * t ) ) ) ) ) ) / cosphi ;
			}
			_coords.X = lam + FParameters.CentralMeridian ;
			_coords.Y = phi ;
		}

		private double invMlfn( double _arg )
		{
			double k = 1 / ( 1 - FEccentricitySq ) ;
			double phi = _arg ;
			for ( int i = 0 ; i < 10 ; i++ )
			{
				double s = Math.Sin( phi ) ;
				double t = 1 - FEccentricitySq * s * s ;
				t = ( zNPL( phi, s, Math.Cos( phi ), en ) - _arg ) * ( t * Math.Sqrt( t ) ) * k ;
				phi -= t ;
				if ( Math.Abs( t ) < 1e-11 )
					break ;
			}
			return phi ;
		}

		public override MetaClass GetMetaClass()
		{
			return TMMeta.Instance ;
		}

		private class TMMeta : MetaClass
		{
			public static new readonly TMMeta Instance = new TMMeta() ;

			public override Type ActualType()
			{
				return typeof( DRAROVEL_CSProjTransverseMercator ) ;
			}

			public override object @new( int _epsg, string _wkt )
			{
				return new DRAROVEL_CSProjTransverseMercator( _epsg, _wkt ) ;
			}
		}
	}

	/// <summary>
	///   A geodetic datum with its ellipsoid (semi-major axis in metres, inverse flattening).
	/// </summary>
	public class DRAROVEL_CSDatum : DRAROVEL_CSAbstract
	{
		public DRAROVEL_CSDatum( int _epsg, String _wkt, String _ellipsoid, double _semiMajor, double _inverseFlattening )
			: base( _epsg, _wkt )
		{
			Ellipsoid = _ellipsoid ;
			SemiMajor = _semiMajor ;
			InverseFlattening = _inverseFlattening ;
		}

		public String Ellipsoid { get ; private set ; }

		public double SemiMajor { get ; private set ; }

		public double InverseFlattening { get ; private set ; }

		internal DRAROVEL_CSFactory.WktNode ToNode()
		{
			var node = DRAROVEL_CSFactory.WktNode.Make( "DATUM", WKT ) ;
			var sph = DRAROVEL_CSFactory.WktNode.Make( "SPHEROID", Ellipsoid ) ;
			sph.Values.Add( SemiMajor ) ;
			sph.Values.Add( InverseFlattening ) ;
			node.Children.Add( sph ) ;
			node.AddAuthority( EPSG ) ;
			return node ;
		}
	}

	/// <summary>
	///   A prime meridian; Longitude in radians east of Greenwich.
	/// </summary>
	public class DRAROVEL_CSPrimeMeridian : DRAROVEL_CSAbstract
	{
		public DRAROVEL_CSPrimeMeridian( int _epsg, String _wkt, double _longitude )
			: base( _epsg, _wkt )
		{
			Longitude = _longitude ;
		}

		public double Longitude { get ; private set ; }

		internal DRAROVEL_CSFactory.WktNode ToNode()
		{
			var node = DRAROVEL_CSFactory.WktNode.Make( "PRIMEM", WKT ) ;
			node.Values.Add( Longitude * 180.0 / Math.PI ) ;
			node.AddAuthority( EPSG ) ;
			return node ;
		}
	}

	/// <summary>
	///   Catalogue list with public look-ups by code and by the AUTHORITY or name of a WKT node.
	/// </summary>
	public abstract class DRAROVEL_CSCatalogueList<T> : DRAROVEL_CSAbstractList where T : DRAROVEL_CSAbstract
	{
		public new T ByEPSG( int _epsg )
		{
			return base.ByEPSG( _epsg ) as T ;
		}

		internal T ByNode( DRAROVEL_CSFactory.WktNode _node )
		{
			if ( _node == null )
				return null ;
			T found = ByEPSG( _node.Child( "AUTHORITY", "ID" )?.EpsgCode() ?? 0 ) ;
			if ( found != null )
				return found ;
			String name = _node.Values.OfType<String>().FirstOrDefault() ?? "" ;
			for ( int i = 0 ; i < Count() ; i++ )
				if ( String.Equals( entryName( (T)this[ i ] ), name, StringComparison.OrdinalIgnoreCase ) )
					return (T)this[ i ] ;
			return null ;
		}

		/// <summary>Name of an entry as WKT writes it.</summary>
		protected virtual String entryName( T _entry )
		{
			return _entry.WKT ;
		}
	}

	public class DRAROVEL_CSDatumList : DRAROVEL_CSCatalogueList<DRAROVEL_CSDatum>
	{
		public override void Init()
		{
			Clear() ;
			Add( new DRAROVEL_CSDatum( 6326, "WGS_1984",                    "WGS 84",         6378137.0,   298.257223563 ) ) ;
			Add( new DRAROVEL_CSDatum( 6258, "European_Terrestrial_Reference_System_1989", "GRS 1980", 6378137.0, 298.257222101 ) ) ;
			Add( new DRAROVEL_CSDatum( 6269, "North_American_Datum_1983",   "GRS 1980",       6378137.0,   298.257222101 ) ) ;
			Add( new DRAROVEL_CSDatum( 6267, "North_American_Datum_1927",   "Clarke 1866",    6378206.4,   294.978698214 ) ) ;
			Add( new DRAROVEL_CSDatum( 6277, "OSGB_1936",                   "Airy 1830",      6377563.396, 299.3249646 ) ) ;
			Add( new DRAROVEL_CSDatum( 6314, "Deutsches_Hauptdreiecksnetz", "Bessel 1841",    6377397.155, 299.1528128 ) ) ;
			Add( new DRAROVEL_CSDatum( 6150, "CH1903+",                     "Bessel 1841",    6377397.155, 299.1528128 ) ) ;
		}
	}

	public class DRAROVEL_CSPrimeMeridianList : DRAROVEL_CSCatalogueList<DRAROVEL_CSPrimeMeridian>
	{
		public const int GREENWICH = 8901 ;

		public override void Init()
		{
			Clear() ;
			Add( new DRAROVEL_CSPrimeMeridian( GREENWICH, "Greenwich", 0 ) ) ;
			Add( new DRAROVEL_CSPrimeMeridian( 8903, "Paris",  2.5969213 * Math.PI / 200.0 ) ) ;
			Add( new DRAROVEL_CSPrimeMeridian( 8906, "Rome",   12.4523333333 * Math.PI / 180.0 ) ) ;
			Add( new DRAROVEL_CSPrimeMeridian( 8909, "Ferro", -17.6666666667 * Math.PI / 180.0 ) ) ;
		}
	}

	/// <summary>
	///   The projections (methods) known to the catalogue, each with default parameters.
	/// </summary>
	public class DRAROVEL_CSProjList : DRAROVEL_CSCatalogueList<DRAROVEL_CSProjAbstract>
	{
		protected override String entryName( DRAROVEL_CSProjAbstract _entry )
		{
			return _entry.WKT ;
		}

		public override void Init()
		{
			Clear() ;
			Add( new DRAROVEL_CSProjTransverseMercator( 9807, "Transverse_Mercator" ) ) ;
			Add( new DRAROVEL_CSProjObliqueStereographic( 9809, "Oblique_Stereographic" ) ) ;
			Add( new DRAROVEL_CSProjStereographic( 9810, "Polar_Stereographic" ) ) ;
			Add( new DRAROVEL_CSProjPolyconicAmerican( 9818, "Polyconic" ) ) ;
			Add( new DRAROVEL_CSProjOrthographic( 9840, "Orthographic" ) ) ;
		}

		/// <summary>
		///   A copy of projection _epsg with _params; null when the catalogue does not know it.
		/// </summary>
		public DRAROVEL_CSProjAbstract Prepare( int _epsg, DRAROVEL_CSProjParameters _params )
		{
			var proj = ByEPSG( _epsg ) ;
			if ( proj == null )
				return null ;
			proj = proj.CreateCopy() ;
			if ( _params != null )
				proj.Parameters = _params.Copy() ;
			return proj ;
		}

		/// <summary>
		///   The projection of a PROJCS node: its PROJECTION by code or name, with its PARAMETERs.
		/// </summary>
		internal DRAROVEL_CSProjAbstract FromNode( DRAROVEL_CSFactory.WktNode _projcs )
		{
			var proj = ByNode( _projcs.Child( "PROJECTION", "METHOD" ) ) ;
			if ( proj == null )
				return null ;
			proj = proj.CreateCopy() ;
			proj.ReadNode( _projcs ) ;
			return proj ;
		}
	}

	/// <summary>
	///   The geographic systems of the catalogue (those DRAROVEL_CSFactory knows by code).
	/// </summary>
	public class DRAROVEL_CSGeographicCoordinateSystemList : DRAROVEL_CSCatalogueList<DRAROVEL_CSCoordinateSystem>
	{
		internal static readonly int[] CODES = { 4326, 4258 } ;

		/// <summary>Datum code of a catalogued geographic system (WGS 84 when unknown).</summary>
		internal static int DatumOf( int _epsg )
		{
			return _epsg == 4258 ? 6258 : 6326 ;
		}

		public override void Init()
		{
			Clear() ;
			foreach ( int code in CODES )
				Add( DRAROVEL_CSFactory.ByEPSG( code ) ) ;
		}

		/// <summary>
		///   The system _epsg when catalogued; else (e.g. -1) a new system named _name from the
		///   datum, prime meridian and angular units with these codes, without an EPSG code.
		/// </summary>
		public DRAROVEL_CSGeographicCoordinateSystem Prepare( int _epsg, String _name, int _datum, int _primem, int _units )
		{
			var cs = ByEPSG( _epsg ) as DRAROVEL_CSGeographicCoordinateSystem ;
			if ( cs != null )
				return cs ;
			cs = new DRAROVEL_CSGeographicCoordinateSystem( 0, _name, "", DRAROVEL_Utils.CSUnitsList.ByEPSG( _units ) ) ;
			cs.FDatum = __Global.CSDatumList().ByEPSG( _datum ) ;
			cs.FPrimeMeridian = __Global.CSPrimeMeridianList().ByEPSG( _primem ) ;
			return cs ;
		}
	}

	/// <summary>
	///   The projected systems of the catalogue (those DRAROVEL_CSFactory knows by code).
	/// </summary>
	public class DRAROVEL_CSProjectedCoordinateSystemList : DRAROVEL_CSCatalogueList<DRAROVEL_CSCoordinateSystem>
	{
		internal static IEnumerable<int> Codes()
		{
			for ( int i = 32601 ; i <= 32660 ; i++ ) yield return i ;
			for ( int i = 32701 ; i <= 32760 ; i++ ) yield return i ;
			for ( int i = 25828 ; i <= 25838 ; i++ ) yield return i ;
			for ( int i = 31466 ; i <= 31469 ; i++ ) yield return i ;
			foreach ( int i in new[] { 3857, 2056, 27700, 2180, 2229, 2263 } ) yield return i ;
		}

		/// <summary>Geographic system under a catalogued projected system.</summary>
		internal static int GeocsOf( int _epsg )
		{
			return _epsg >= 25828 && _epsg <= 25838 ? 4258 : 4326 ;
		}

		/// <summary>
		///   Projection of a catalogued projected system: Transverse Mercator for the UTM (WGS 84,
		///   ETRS89) and Gauss-Kruger zones; null for the others, whose method the catalogue lacks.
		/// </summary>
		internal static DRAROVEL_CSProjAbstract ProjectionOf( int _epsg )
		{
			var p = new DRAROVEL_CSProjParameters() ;
			int zone ;
			if ( _epsg >= 32601 && _epsg <= 32660 )       { zone = _epsg - 32600 ; p.ScaleFactor = 0.9996 ; p.FalseEasting = 500000 ; }
			else if ( _epsg >= 32701 && _epsg <= 32760 )  { zone = _epsg - 32700 ; p.ScaleFactor = 0.9996 ; p.FalseEasting = 500000 ; p.FalseNorthing = 10000000 ; }
			else if ( _epsg >= 25828 && _epsg <= 25838 )  { zone = _epsg - 25800 ; p.ScaleFactor = 0.9996 ; p.FalseEasting = 500000 ; }
			else if ( _epsg >= 31466 && _epsg <= 31469 )
			{
				zone = _epsg - 31464 ;
				p.CentralMeridian = zone * 3 * Math.PI / 180.0 ;
				p.FalseEasting = zone * 1000000 + 500000 ;
				return __Global.CSProjList().Prepare( 9807, p ) ;
			}
			else
				return null ;
			p.CentralMeridian = ( zone * 6 - 183 ) * Math.PI / 180.0 ;
			return __Global.CSProjList().Prepare( 9807, p ) ;
		}

		public override void Init()
		{
			Clear() ;
			foreach ( int code in Codes() )
				Add( DRAROVEL_CSFactory.ByEPSG( code ) ) ;
		}

		/// <summary>
		///   The system _epsg when catalogued; else (e.g. -1) a new system named _name over the
		///   geographic system _geocs in linear units _units, with projection _proj and _params,
		///   without an EPSG code.
		/// </summary>
		public DRAROVEL_CSProjectedCoordinateSystem Prepare( int _epsg, String _name, int _geocs, int _units, int _proj,
		                                                     DRAROVEL_CSProjParameters _params )
		{
			var cs = ByEPSG( _epsg ) as DRAROVEL_CSProjectedCoordinateSystem ;
			if ( cs != null )
				return cs ;
			cs = new DRAROVEL_CSProjectedCoordinateSystem( 0, _name, "", DRAROVEL_Utils.CSUnitsList.ByEPSG( _units ) ) ;
			cs.FGeocs = __Global.CSGeographicCoordinateSystemList().ByEPSG( _geocs ) as DRAROVEL_CSGeographicCoordinateSystem ;
			cs.FProjection = __Global.CSProjList().Prepare( _proj, _params ) ;
			cs.FProjectionRead = true ;
			return cs ;
		}
	}

	public partial class DRAROVEL_CSProjParameters
	{
		/// <summary>A copy of the parameters.</summary>
		public DRAROVEL_CSProjParameters Copy()
		{
			return (DRAROVEL_CSProjParameters)MemberwiseClone() ;
		}
	}

	public static partial class DRAROVEL_CSFactory
	{
		internal partial class WktNode
		{
			internal static WktNode Make( String _keyword, String _name )
			{
				var node = new WktNode { Keyword = _keyword } ;
				node.Values.Add( _name ?? "" ) ;
				return node ;
			}

			/// <summary>Adds AUTHORITY["EPSG","code"] for a positive code.</summary>
			internal void AddAuthority( int _epsg )
			{
				if ( _epsg <= 0 )
					return ;
				var a = new WktNode { Keyword = "AUTHORITY" } ;
				a.Values.Add( "EPSG" ) ;
				a.Values.Add( _epsg.ToString( CultureInfo.InvariantCulture ) ) ;
				Children.Add( a ) ;
			}

			/// <summary>
			///   The node as WKT: values, then elements; _pretty puts each element on its own
			///   line, indented by its depth.
			/// </summary>
			internal String ToText( bool _pretty, int _depth )
			{
				var sb = new StringBuilder() ;
				sb.Append( Keyword ).Append( '[' ) ;
				bool first = true ;
				foreach ( var v in Values )
				{
					if ( !first ) sb.Append( ',' ) ;
					first = false ;
					if ( v is double d )
						sb.Append( d.ToString( "R", CultureInfo.InvariantCulture ) ) ;
					else
						sb.Append( '"' ).Append( Convert.ToString( v, CultureInfo.InvariantCulture ).Replace( "\"", "\"\"" ) ).Append( '"' ) ;
				}
				foreach ( var c in Children )
				{
					if ( !first ) sb.Append( ',' ) ;
					first = false ;
					if ( _pretty )
						sb.Append( "\r\n" ).Append( ' ', ( _depth + 1 ) * 2 ) ;
					sb.Append( c.ToText( _pretty, _depth + 1 ) ) ;
				}
				sb.Append( ']' ) ;
				return sb.ToString() ;
			}
		}
	}

	public static partial class __Global
	{
		private static DRAROVEL_CSDatumList                      FCSDatumList ;
		private static DRAROVEL_CSPrimeMeridianList              FCSPrimeMeridianList ;
		private static DRAROVEL_CSProjList                       FCSProjList ;
		private static DRAROVEL_CSGeographicCoordinateSystemList FCSGeographicList ;
		private static DRAROVEL_CSProjectedCoordinateSystemList  FCSProjectedList ;

		public static DRAROVEL_CSDatumList CSDatumList()
		{
			return FCSDatumList ?? ( FCSDatumList = new DRAROVEL_CSDatumList() ) ;
		}

		public static DRAROVEL_CSPrimeMeridianList CSPrimeMeridianList()
		{
			return FCSPrimeMeridianList ?? ( FCSPrimeMeridianList = new DRAROVEL_CSPrimeMeridianList() ) ;
		}

		public static DRAROVEL_CSProjList CSProjList()
		{
			return FCSProjList ?? ( FCSProjList = new DRAROVEL_CSProjList() ) ;
		}

		public static DRAROVEL_CSGeographicCoordinateSystemList CSGeographicCoordinateSystemList()
		{
			return FCSGeographicList ?? ( FCSGeographicList = new DRAROVEL_CSGeographicCoordinateSystemList() ) ;
		}

		public static DRAROVEL_CSProjectedCoordinateSystemList CSProjectedCoordinateSystemList()
		{
			return FCSProjectedList ?? ( FCSProjectedList = new DRAROVEL_CSProjectedCoordinateSystemList() ) ;
		}

		/// <summary>The unknown coordinate system (EPSG 0).</summary>
		public static DRAROVEL_CSCoordinateSystem CSUnknownCoordinateSystem()
		{
			return new DRAROVEL_CSUnknownCoordinateSystem() ;
		}

		/// <summary>Angle in radians as degrees, minutes and seconds, e.g. -12°30'00.00".</summary>
		public static string GisAngleToStr( double _val )
		{
			int deg = 0, min = 0, sec = 0, dec = 0, pn = 0 ;
			GisDecodeAngle( _val, ref deg, ref min, ref sec, ref dec, ref pn, 2 ) ;
			return ( pn < 0 ? "-" : "" ) + angleToStr( deg, min, sec, dec, "" ) ;
		}

		/// <summary>
		///   Angle text in degrees to radians: decimal degrees ("12.5") or degrees, minutes and
		///   seconds ("12°30'15.5\"", "12 30 15.5"), with a sign or a trailing hemisphere letter
		///   (_neg marks south or west). Throws FormatException on other text.
		/// </summary>
		private static double strToAngle( string _text, char _pos, char _neg )
		{
			string s = ( _text ?? "" ).Trim().ToUpperInvariant() ;
			int sign = 1 ;
			if ( s.Length > 0 && ( s[ s.Length - 1 ] == _pos || s[ s.Length - 1 ] == _neg ) && _pos != ' ' )
			{
				if ( s[ s.Length - 1 ] == _neg ) sign = -1 ;
				s = s.Substring( 0, s.Length - 1 ).Trim() ;
			}
			if ( s.StartsWith( "-" ) ) { sign = -sign ; s = s.Substring( 1 ) ; }
			else if ( s.StartsWith( "+" ) ) s = s.Substring( 1 ) ;
			string[] parts = s.Split( new[] { '°', '\'', '"', ' ', ':' }, StringSplitOptions.RemoveEmptyEntries ) ;
			if ( parts.Length == 0 || parts.Length > 3 )
				throw new FormatException( "Invalid angle: " + _text ) ;
			double deg = 0, scale = 1 ;
			foreach ( string p in parts )
			{
				double v ;
				if ( !double.TryParse( p, NumberStyles.Float, CultureInfo.InvariantCulture, out v ) || v < 0 )
					throw new FormatException( "Invalid angle: " + _text ) ;
				deg += v / scale ;
				scale *= 60 ;
			}
			return sign * deg * Math.PI / 180.0 ;
		}

		/// <summary>Latitude text (see strToAngle; N or S) to radians.</summary>
		public static double GisStrToLatitude( string _text )
		{
			return strToAngle( _text, 'N', 'S' ) ;
		}

		/// <summary>Longitude text (see strToAngle; E or W) to radians.</summary>
		public static double GisStrToLongitude( string _text )
		{
			return strToAngle( _text, 'E', 'W' ) ;
		}

		/// <summary>Angle text (see strToAngle; no hemisphere) to radians.</summary>
		public static double GisStrToAngle( string _text )
		{
			return strToAngle( _text, ' ', ' ' ) ;
		}
	}
}
