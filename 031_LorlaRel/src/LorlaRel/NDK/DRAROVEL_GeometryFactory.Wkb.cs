using System;
using System.Collections.Generic;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// OGC Well-Known Binary: the polygon writer and the reader the OpenGIS SQL layers store
	/// their geometry with.
	/// </summary>
	public partial class DRAROVEL_GeometryFactory
	{
		// WKB geometry type codes; the ISO Z/M/ZM variants add 1000/2000/3000, EWKB sets the
		// flags below instead.
		internal const uint WKB_POINT              = 1 ;
		internal const uint WKB_LINESTRING         = 2 ;
		internal const uint WKB_POLYGON            = 3 ;
		internal const uint WKB_MULTIPOINT         = 4 ;
		internal const uint WKB_MULTILINESTRING    = 5 ;
		internal const uint WKB_MULTIPOLYGON       = 6 ;
		internal const uint WKB_GEOMETRYCOLLECTION = 7 ;
		internal const uint EWKB_Z     = 0x80000000 ;
		internal const uint EWKB_M     = 0x40000000 ;
		internal const uint EWKB_SRID  = 0x20000000 ;

		/// <summary>
		/// Export shape to a WKB Polygon: each part of the shape is one ring, in the part order.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_wkb">
		/// WKB byte array (ISO Z/M type codes for 3D and measured shapes)
		/// </param>
		public static void GisExportPolygonToWKB( DRAROVEL_Shape _shp, ref object _wkb )
		{
			if ( _shp == null )
				return ;

			bool z = ( _shp.Dimension == DRAROVEL_DimensionType.XYZ ) || ( _shp.Dimension == DRAROVEL_DimensionType.XYZM ) ;
			bool m = ( _shp.Dimension == DRAROVEL_DimensionType.XYM ) || ( _shp.Dimension == DRAROVEL_DimensionType.XYZM ) ;
			uint bt = WKB_POLYGON + ( z ? 1000u : 0u ) + ( m ? 2000u : 0u ) ;
			int coord = 16 + ( z ? 8 : 0 ) + ( m ? 8 : 0 ) ;

			int parts = _shp.GetNumParts() ;
			// 1 (endian) + 4 (type) + 4 (rings), then per ring 4 (points) + the coordinates
			int size = 9 + parts * 4 + _shp.GetNumPoints() * coord ;

			byte[] buf = new byte[ size ] ;
			int pos = 0 ;
			__Global.WriteBytes( ref buf, ref pos, new byte[] { 1 }, 1 ) ;
			__Global.WriteUInt32( ref buf, ref pos, bt ) ;
			__Global.WriteUInt32( ref buf, ref pos, (uint)parts ) ;
			for ( int part = 0 ; part < parts ; part++ )
			{
				int cnt = _shp.GetPartSize( part ) ;
				__Global.WriteUInt32( ref buf, ref pos, (uint)cnt ) ;
				for ( int i = 0 ; i < cnt ; i++ )
				{
					DRAROVEL_Point3D p = _shp.GetPoint3D( part, i ) ;
					__Global.WriteDouble( ref buf, ref pos, p.X ) ;
					__Global.WriteDouble( ref buf, ref pos, p.Y ) ;
					if ( z ) __Global.WriteDouble( ref buf, ref pos, p.Z ) ;
					if ( m ) __Global.WriteDouble( ref buf, ref pos, p.M ) ;
				}
			}
			_wkb = buf ;
		}

		/// <summary>
		/// Create a shape from WKB (OGC, ISO Z/M codes or EWKB flags, either byte order): Point,
		/// LineString/MultiLineString as an arc, Polygon/MultiPolygon as a polygon (every ring one
		/// part), MultiPoint.
		/// </summary>
		/// <param name="_wkb">
		/// WKB bytes
		/// </param>
		/// <param name="_layer">
		/// layer of the new shape; may be null
		/// </param>
		/// <param name="_uid">
		/// uid of the new shape
		/// </param>
		/// <returns>
		/// new shape; null for empty data
		/// </returns>
		/// <exception cref="EGIS_Exception">
		/// GIS_RS_ERR_FILEBADFORMAT for data that is not WKB or is cut short;
		/// GIS_RS_ERR_UNSUPPORTEDFEATURE for a geometry collection
		/// </exception>
		public static DRAROVEL_Shape GisCreateShapeFromWKB( DRAROVEL_Bytes _wkb, DRAROVEL_LayerVector _layer, long _uid )
		{
			if ( ( _wkb == null ) || ( _wkb.Memory == null ) || ( _wkb.Size == 0 ) )
				return null ;

			WkbReader rd = new WkbReader( _wkb ) ;
			DRAROVEL_ShapeType stype ;
			DRAROVEL_DimensionType dim ;
			List<List<DRAROVEL_Point3D>> parts = new List<List<DRAROVEL_Point3D>>() ;

			rd.ReadGeometry( parts, out stype, out dim, 0 ) ;
			if ( rd.Pos != rd.End )
				throw rd.Bad() ;

			DRAROVEL_Shape shp ;
			switch ( stype )
			{
				case DRAROVEL_ShapeType.Point      : shp = new DRAROVEL_ShapePoint     ( null, null, false, _uid, _layer, dim ) ; break ;
				case DRAROVEL_ShapeType.MultiPoint : shp = new DRAROVEL_ShapeMultiPoint( null, null, false, _uid, _layer, dim ) ; break ;
				case DRAROVEL_ShapeType.Arc        : shp = new DRAROVEL_ShapeArc       ( null, null, false, _uid, _layer, dim ) ; break ;
				default                            : shp = new DRAROVEL_ShapePolygon   ( null, null, false, _uid, _layer, dim ) ; break ;
			}
			shp.Lock( DRAROVEL_Lock.Projection ) ;
			foreach ( List<DRAROVEL_Point3D> part in parts )
			{
				shp.AddPart() ;
				foreach ( DRAROVEL_Point3D p in part )
					shp.AddPoint3D( p ) ;
			}
			shp.Unlock() ;
			return shp ;
		}

		/// <summary>
		/// Reads WKB from a byte range, each geometry in its own byte order.
		/// </summary>
		internal class WkbReader
		{
			readonly byte[] FBuf ;
			internal int Pos ;
			internal readonly int End ;
			bool FLittle ;

			internal WkbReader( DRAROVEL_Bytes _bytes )
			{
				FBuf = _bytes.Memory ;
				Pos  = _bytes.Offset ;
				End  = _bytes.Offset + _bytes.Size ;
				if ( ( Pos < 0 ) || ( End > FBuf.Length ) )
					throw Bad() ;
			}

			internal EGIS_Exception Bad()
			{
				return new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEBADFORMAT ), "WKB", Pos ) ;
			}

			void need( int _count )
			{
				if ( End - Pos < _count )
					throw Bad() ;
			}

			uint readUInt32()
			{
				need( 4 ) ;
				uint v = FLittle
					? (uint)( FBuf[Pos] | ( FBuf[Pos+1] << 8 ) | ( FBuf[Pos+2] << 16 ) | ( FBuf[Pos+3] << 24 ) )
					: (uint)( FBuf[Pos+3] | ( FBuf[Pos+2] << 8 ) | ( FBuf[Pos+1] << 16 ) | ( FBuf[Pos] << 24 ) ) ;
				Pos += 4 ;
				return v ;
			}

			double readDouble()
			{
				need( 8 ) ;
				byte[] b = new byte[8] ;
				Buffer.BlockCopy( FBuf, Pos, b, 0, 8 ) ;
				if ( FLittle != BitConverter.IsLittleEndian )
					Array.Reverse( b ) ;
				Pos += 8 ;
				return BitConverter.ToDouble( b, 0 ) ;
			}

			// A count is checked against the bytes left, so a broken count cannot make a huge list.
			int readCount( int _minItemSize )
			{
				uint n = readUInt32() ;
				if ( n > (uint)( ( End - Pos ) / Math.Max( 1, _minItemSize ) ) )
					throw Bad() ;
				return (int)n ;
			}

			DRAROVEL_Point3D readPoint( bool _z, bool _m )
			{
				double x = readDouble() ;
				double y = readDouble() ;
				double z = _z ? readDouble() : 0 ;
				double m = _m ? readDouble() : 0 ;
				return new DRAROVEL_Point3D( x, y, z, m ) ;
			}

			List<DRAROVEL_Point3D> readPoints( bool _z, bool _m )
			{
				int size = 16 + ( _z ? 8 : 0 ) + ( _m ? 8 : 0 ) ;
				int cnt = readCount( size ) ;
				List<DRAROVEL_Point3D> res = new List<DRAROVEL_Point3D>( cnt ) ;
				for ( int i = 0 ; i < cnt ; i++ )
					res.Add( readPoint( _z, _m ) ) ;
				return res ;
			}

			/// <summary>
			/// Reads one geometry with its header into _parts; the members of a multi geometry
			/// must be of its simple type.
			/// </summary>
			internal void ReadGeometry( List<List<DRAROVEL_Point3D>> _parts, out DRAROVEL_ShapeType _type,
			                            out DRAROVEL_DimensionType _dim, uint _expected )
			{
				need( 5 ) ;
				byte order = FBuf[ Pos++ ] ;
				if ( order > 1 )
					throw Bad() ;
				FLittle = order == 1 ;

				uint bt = readUInt32() ;
				bool z = ( bt & EWKB_Z ) != 0 ;
				bool m = ( bt & EWKB_M ) != 0 ;
				if ( ( bt & EWKB_SRID ) != 0 )
					readUInt32() ;
				bt &= 0x0FFFFFFF ;
				switch ( bt / 1000 )
				{
					case 0  : break ;
					case 1  : z = true ; break ;
					case 2  : m = true ; break ;
					case 3  : z = true ; m = true ; break ;
					default : throw Bad() ;
				}
				bt %= 1000 ;
				if ( ( _expected != 0 ) && ( bt != _expected ) )
					throw Bad() ;

				_dim = z ? ( m ? DRAROVEL_DimensionType.XYZM : DRAROVEL_DimensionType.XYZ )
				         : ( m ? DRAROVEL_DimensionType.XYM  : DRAROVEL_DimensionType.XY  ) ;

				DRAROVEL_ShapeType t ;
				DRAROVEL_DimensionType d ;
				int cnt ;
				switch ( bt )
				{
					case WKB_POINT :
						_type = DRAROVEL_ShapeType.Point ;
						_parts.Add( new List<DRAROVEL_Point3D> { readPoint( z, m ) } ) ;
						break ;
					case WKB_LINESTRING :
						_type = DRAROVEL_ShapeType.Arc ;
						_parts.Add( readPoints( z, m ) ) ;
						break ;
					case WKB_POLYGON :
						_type = DRAROVEL_ShapeType.Polygon ;
						cnt = readCount( 4 ) ;
						for ( int i = 0 ; i < cnt ; i++ )
							_parts.Add( readPoints( z, m ) ) ;
						break ;
					case WKB_MULTIPOINT :
						_type = DRAROVEL_ShapeType.MultiPoint ;
						cnt = readCount( 21 ) ;
						List<DRAROVEL_Point3D> all = new List<DRAROVEL_Point3D>() ;
						for ( int i = 0 ; i < cnt ; i++ )
						{
							List<List<DRAROVEL_Point3D>> one = new List<List<DRAROVEL_Point3D>>() ;
							ReadGeometry( one, out t, out d, WKB_POINT ) ;
							all.AddRange( one[0] ) ;
						}
						_parts.Add( all ) ;
						break ;
					case WKB_MULTILINESTRING :
						_type = DRAROVEL_ShapeType.Arc ;
						cnt = readCount( 9 ) ;
						for ( int i = 0 ; i < cnt ; i++ )
							ReadGeometry( _parts, out t, out d, WKB_LINESTRING ) ;
						break ;
					case WKB_MULTIPOLYGON :
						_type = DRAROVEL_ShapeType.Polygon ;
						cnt = readCount( 9 ) ;
						for ( int i = 0 ; i < cnt ; i++ )
							ReadGeometry( _parts, out t, out d, WKB_POLYGON ) ;
						break ;
					case WKB_GEOMETRYCOLLECTION :
						throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), "GeometryCollection", 0 ) ;
					default :
						throw Bad() ;
				}
			}
		}
	}
}
