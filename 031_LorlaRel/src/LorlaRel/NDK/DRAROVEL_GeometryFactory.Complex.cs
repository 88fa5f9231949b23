using System;
using System.Collections.Generic;
using System.Text;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Exports of a complex shape: a collection of its member shapes' exports.
	/// </summary>
	public partial class DRAROVEL_GeometryFactory
	{
		private static List<DRAROVEL_Shape> members( DRAROVEL_Shape _shp )
		{
			var res = new List<DRAROVEL_Shape>() ;
			var cpx = _shp as DRAROVEL_ShapeComplex ;
			if ( cpx != null )
				for ( int i = 0; i < cpx.ShapesCount; i++ )
				{
					DRAROVEL_Shape s = cpx.GetShape( i ) ;
					if ( s != null && !s.IsEmpty ) res.Add( s ) ;
				}
			return res ;
		}

		/// <summary>GEOMETRYCOLLECTION of the members' WKT.</summary>
		public static string GisExportComplexToWKT( DRAROVEL_Shape _shp )
		{
			var parts = new List<string>() ;
			foreach ( var s in members( _shp ) ) parts.Add( s.ExportToWKT() ) ;
			return parts.Count == 0 ? "GEOMETRYCOLLECTION EMPTY" : "GEOMETRYCOLLECTION(" + string.Join( ",", parts ) + ")" ;
		}

		/// <summary>As GisExportComplexToWKT, each member in its EWKT form without the SRID prefix, the collection with it.</summary>
		public static string GisExportComplexToEWKT( DRAROVEL_Shape _shp )
		{
			var parts = new List<string>() ;
			foreach ( var s in members( _shp ) )
			{
				string e = s.ExportToEWKT() ;
				int i = e.IndexOf( ';' ) ;
				parts.Add( e.StartsWith( "SRID=", StringComparison.OrdinalIgnoreCase ) && i >= 0 ? e.Substring( i + 1 ) : e ) ;
			}
			return parts.Count == 0 ? "GEOMETRYCOLLECTION EMPTY" : "GEOMETRYCOLLECTION(" + string.Join( ",", parts ) + ")" ;
		}

		/// <summary>gml:MultiGeometry of the members' GML.</summary>
		public static string GisExportComplexToGML( DRAROVEL_Shape _shp )
		{
			var sb = new StringBuilder( "<gml:MultiGeometry>" ) ;
			foreach ( var s in members( _shp ) )
				sb.Append( "<gml:geometryMember>" ).Append( s.ExportToGML() ).Append( "</gml:geometryMember>" ) ;
			return sb.Append( "</gml:MultiGeometry>" ).ToString() ;
		}

		/// <summary>A GeoJSON GeometryCollection of the members.</summary>
		public static string GisExportComplexToJSON( DRAROVEL_Shape _shp )
		{
			var parts = new List<string>() ;
			foreach ( var s in members( _shp ) ) parts.Add( s.ExportToJSON() ) ;
			return "{\"type\":\"GeometryCollection\",\"geometries\":[" + string.Join( ",", parts ) + "]}" ;
		}

		private static byte[] collection( DRAROVEL_Shape _shp, bool _ewkb )
		{
			var bytes = new List<byte>() ;
			var ms = members( _shp ) ;
			bytes.Add( 1 ) ;
			bytes.AddRange( BitConverter.GetBytes( (uint)7 ) ) ;
			bytes.AddRange( BitConverter.GetBytes( (uint)ms.Count ) ) ;
			foreach ( var s in ms )
			{
				object o = null ;
				if ( _ewkb ) s.ExportToEWKB( ref o ) ; else s.ExportToWKB( ref o ) ;
				var b = o as byte[] ;
				if ( b != null ) bytes.AddRange( b ) ;
			}
			return bytes.ToArray() ;
		}

		/// <summary>A WKB geometry collection (little endian, type 7) of the members' WKB.</summary>
		public static void GisExportComplexToWKB( DRAROVEL_Shape _shp, ref object _wkb )
		{
			_wkb = collection( _shp, false ) ;
		}

		/// <summary>As GisExportComplexToWKB with the members' EWKB.</summary>
		public static void GisExportComplexToEWKB( DRAROVEL_Shape _shp, ref object _ewkb )
		{
			_ewkb = collection( _shp, true ) ;
		}

		/// <summary>GeoMedia and VAR blobs hold no collections.</summary>
		public static void GisExportComplexToGDO( DRAROVEL_Shape _shp, ref object _gdo )
		{
			throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), "GDO", 0 ) ;
		}

		public static void GisExportComplexToVAR( DRAROVEL_Shape _shp, ref object _var )
		{
			throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), "VAR", 0 ) ;
		}
	}
}
