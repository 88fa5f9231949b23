using System;
using System.Collections.Generic;
using System.Globalization;

namespace LorlaRel.NDK
{
	public partial class DRAROVEL_GeometryFactory
	{
		/// <summary>
		///   Shape of well known text: POINT, MULTIPOINT, LINESTRING, MULTILINESTRING, POLYGON or
		///   MULTIPOLYGON, in 2D or with Z ("POLYGON Z" or three numbers a point); an optional
		///   "SRID=n;" prefix is skipped. Null for empty or other text.
		/// </summary>
		public static DRAROVEL_Shape GisCreateShapeFromWKT( string _wkt )
		{
			// A null argument is treated as empty text, so it returns null instead of throwing.
			string s = ( _wkt ?? "" ).Trim() ;
			// The "SRID=n;" prefix is dropped only when a ';' follows it. The number itself is
			// never read.
			if ( s.StartsWith( "SRID=", StringComparison.OrdinalIgnoreCase ) && s.IndexOf( ';' ) > 0 )
				s = s.Substring( s.IndexOf( ';' ) + 1 ).Trim() ;
			// Text with no '(' returns null, as in "POINT EMPTY".
			int open = s.IndexOf( '(' ) ;
			if ( open < 0 ) return null ;
			// The words before the first '(' give the type and the optional dimension tag. For
			// example, "polygon z ((" gives ["POLYGON", "Z"].
			string[] head = s.Substring( 0, open ).Trim().ToUpperInvariant().Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries ) ;
			if ( head.Length == 0 ) return null ;
			string kind = head[0] ;

			// Parts: each innermost parenthesised list of coordinates is one part.
			var parts = new List<List<DRAROVEL_Point3D>>() ;
			// Any second word containing Z switches to XYZ, "ZM" included.
			bool hasZ = head.Length > 1 && head[1].Contains( "Z" ) ;
			List<DRAROVEL_Point3D> part = null ;
			int i = open ;
			while ( i < s.Length )
			{
				char c = s[i] ;
				// Each '(' starts a fresh list and drops any unfinished one. In "POLYGON
				// ((..),(..))" the outer list is replaced by the first ring, so only innermost
				// lists survive.
				if ( c == '(' ) { part = new List<DRAROVEL_Point3D>() ; i++ ; continue ; }
				if ( c == ')' )
				{
					// Lists that are empty when closed are not kept, such as the outer list after
					// its rings have closed.
					if ( part != null && part.Count > 0 ) parts.Add( part ) ;
					part = null ; i++ ; continue ;
				}
				if ( c == ',' || char.IsWhiteSpace( c ) ) { i++ ; continue ; }
				// A coordinate runs up to the next ',' or parenthesis, so "1 2 3" is one point
				// with three numbers.
				int end = i ;
				while ( end < s.Length && s[end] != ',' && s[end] != ')' && s[end] != '(' ) end++ ;
				string[] nums = s.Substring( i, end - i ).Split( new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries ) ;
				// A single number is rejected here. Non-numeric text makes double.Parse throw a
				// FormatException as well.
				if ( nums.Length < 2 ) throw new FormatException( "WKT: bad coordinates" ) ;
				double x = double.Parse( nums[0], CultureInfo.InvariantCulture ) ;
				double y = double.Parse( nums[1], CultureInfo.InvariantCulture ) ;
				double z = nums.Length > 2 ? double.Parse( nums[2], CultureInfo.InvariantCulture ) : 0 ;
				// Three numbers in any one point make the whole shape XYZ. Points with two numbers
				// then carry z = 0.
				if ( nums.Length > 2 ) hasZ = true ;
				// Points that follow a ')' start a new list, which is kept only when the next ')'
				// closes it.
				if ( part == null ) part = new List<DRAROVEL_Point3D>() ;
				part.Add( new DRAROVEL_Point3D( x, y, z, 0 ) ) ;
				i = end ;
			}
			// Returns null when no list held a point, as in "POINT ()".
			if ( parts.Count == 0 ) return null ;

			DRAROVEL_DimensionType dim = hasZ ? DRAROVEL_DimensionType.XYZ : DRAROVEL_DimensionType.XY ;
			DRAROVEL_Shape shp ;
			switch ( kind )
			{
				// The type word was upper-cased above, so "point" also matches.
				case "POINT"           : shp = new DRAROVEL_ShapePoint     ( null, null, false, -1, null, dim ) ; break ;
				case "MULTIPOINT"      : shp = new DRAROVEL_ShapeMultiPoint( null, null, false, -1, null, dim ) ; break ;
				case "LINESTRING"      :
				case "MULTILINESTRING" : shp = new DRAROVEL_ShapeArc       ( null, null, false, -1, null, dim ) ; break ;
				case "POLYGON"         :
				case "MULTIPOLYGON"    : shp = new DRAROVEL_ShapePolygon   ( null, null, false, -1, null, dim ) ; break ;
				default                : return null ;
			}
			shp.Lock( DRAROVEL_Lock.Projection ) ;
			if ( kind == "MULTIPOINT" )
			{
				// MULTIPOINT ((1 2), (3 4)) and MULTIPOINT (1 2, 3 4) give the same single part.
				shp.AddPart() ;
				foreach ( List<DRAROVEL_Point3D> p in parts )
					foreach ( DRAROVEL_Point3D pt in p )
						shp.AddPoint3D( pt ) ;
			}
			else
				foreach ( List<DRAROVEL_Point3D> p in parts )
				{
					// Every coordinate list becomes its own part. Polygon holes and the rings of
					// different polygons are all sibling parts.
					shp.AddPart() ;
					foreach ( DRAROVEL_Point3D pt in p )
						shp.AddPoint3D( pt ) ;
				}
			shp.Unlock() ;
			return shp ;
		}
	}
}
