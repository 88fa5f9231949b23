/*
 * Serializes a point or multipoint shape into text forms (EWKT/WKT, GML, GeoJSON-style) and binary
 * forms (EWKB/WKB, GDO, VAR), choosing the type tags and coordinate set from the shape's
 * Dimension. Coordinates are read from part 0 through GetPoint or GetPoint3D; the VAR export also
 * copies the shape's raw Points buffer. Most exporters lock the shape with
 * DRAROVEL_Lock.Projection before reading and release it in a finally block, so an early return or
 * exception inside the try still unlocks it. IsEmpty selects either an EMPTY text form, a
 * header-only binary, or an early exit with no output. The short overloads forward to the full
 * methods with version 1 and an SRID of 0 or the layer's EPSG code.
 */
using System;
using System.Text;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Factory for exporting Shapes to other types.
	/// </summary>
	public partial class DRAROVEL_GeometryFactory
	{
		/// <summary>
		/// Export shape to EWKT point string.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_srid">
		/// EPSG code; 0 if not available
		/// </param>
		/// <param name="_ver">
		/// EWKT version
		/// <list type="bullet">
		/// <item><description>0 WKT v.1</description></item>
		/// <item><description>1 WKT v.2</description></item>
		/// </list>
		/// </param>
		/// <returns>
		/// EWKT string
		/// </returns>
		public static String GisExportPointToEWKT(
			DRAROVEL_Shape _shp,
			int _srid,
			int _ver
		)
		{
			string res = "";
			string sf;

			DRAROVEL_Point p;
			DRAROVEL_Point3D p3;
			// The lock is taken before any shape property is read, and the finally block below
			// releases it even if a read throws.
			_shp.Lock( DRAROVEL_Lock.Projection ) ;
			try
			{
				// A positive _srid adds an SRID prefix. The layer branch is taken only when the
				// layer's EPSG equals _srid, so both branches emit the same number. Zero or a
				// negative value gives plain WKT with no prefix.
				if ( _srid > 0 ) {
					if ( ( _shp.Layer != null ) &&
						 ( _shp.Layer.CS != null ) &&
						 ( _shp.Layer.CS.EPSG > 0 ) &&
						 ( _shp.Layer.CS.EPSG == _srid ) ) {
						res = LorlaRel.RTL.__Global.Format("SRID=%d;"      , _shp.Layer.CS.EPSG );
					}
					else {
						res = LorlaRel.RTL.__Global.Format("SRID=%d;"      , _srid );
					}
				}
				else {
					res = "";
				}

				// The two %s slots are filled by the dimension switch below: the first with a
				// separator, the second with a Z, M or ZM tag.
				res = res + "POINT%s%s";

				// Version 0 writes the tag directly after the keyword (POINTZ). Any other version
				// puts one space between them (POINT Z).
				if ( _ver == 0 )
					sf = "";
				else
					sf = new String( ' ', 1 );

				switch ( _shp.Dimension ) {
					case DRAROVEL_DimensionType.Unknown :
					case DRAROVEL_DimensionType.XY   :
						// For Unknown and XY, both slots get empty strings, so the text is just
						// POINT with no separator.
						res = LorlaRel.RTL.__Global.Format( res, "", "" );
						break;
					case DRAROVEL_DimensionType.XYZ : 
						res = LorlaRel.RTL.__Global.Format( res, sf, 'Z' );
						break;
					case DRAROVEL_DimensionType.XYM : 
						res = LorlaRel.RTL.__Global.Format( res, sf, 'M' );
						break;
					case DRAROVEL_DimensionType.XYZM :
						res = LorlaRel.RTL.__Global.Format( res, sf, "ZM" );
						break;
				}

				// This second switch appends the coordinate tuple in parentheses directly after
				// the tag. For example, an XYZ shape with _srid 4326 and version 1 gives
				// SRID=4326;POINT Z(x y z).
				switch ( _shp.Dimension ) {
					case DRAROVEL_DimensionType.Unknown :
					case DRAROVEL_DimensionType.XY   :
						if ( _shp.IsEmpty ) {
							// The empty form replaces res entirely, so neither the SRID prefix nor
							// the version spacing appears in it.
							res = "POINT EMPTY";
						}
						else {
							// Only vertex 0 of part 0 is exported; any further vertices are not
							// read.
							p = _shp.GetPoint( 0, 0 );
							res = res +
								  LorlaRel.RTL.__Global.Format("(%s %s)",
								  LorlaRel.RTL.__Global.DotFloatToStr(p.X ),
								  LorlaRel.RTL.__Global.DotFloatToStr(p.Y )) ;
						}
						break ;
					case DRAROVEL_DimensionType.XYZ : 
						if ( _shp.IsEmpty ) {
							res = "POINT Z EMPTY";
						}
						else {							
							p3 = _shp.GetPoint3D( 0, 0 );
							res = res +
								  LorlaRel.RTL.__Global.Format("(%s %s %s)",
								  LorlaRel.RTL.__Global.DotFloatToStr(p3.X ),
								  LorlaRel.RTL.__Global.DotFloatToStr(p3.Y ),
								  LorlaRel.RTL.__Global.DotFloatToStr(p3.Z )) ;
						}
						break ;
					case DRAROVEL_DimensionType.XYM : 
						if ( _shp.IsEmpty ) {
							res = "POINT M EMPTY";
						}
						else {
							// XYM puts M in the third position, matching the M tag chosen above.
							p3 = _shp.GetPoint3D( 0, 0 );
							res = res +
								  LorlaRel.RTL.__Global.Format("(%s %s %s)",
									LorlaRel.RTL.__Global.DotFloatToStr(p3.X ),
									LorlaRel.RTL.__Global.DotFloatToStr(p3.Y ),
									LorlaRel.RTL.__Global.DotFloatToStr(p3.M )) ;
						}
						break ;
					case DRAROVEL_DimensionType.XYZM :
						if ( _shp.IsEmpty ) {
							res = "POINT ZM EMPTY";
						}
						else{
							// XYZM writes four values in X, Y, Z, M order.
							p3 = _shp.GetPoint3D( 0, 0 );
						res = res +
								  LorlaRel.RTL.__Global.Format("(%s %s %s %s)",
									LorlaRel.RTL.__Global.DotFloatToStr(p3.X ),
									LorlaRel.RTL.__Global.DotFloatToStr(p3.Y ),
									LorlaRel.RTL.__Global.DotFloatToStr(p3.Z ),
									LorlaRel.RTL.__Global.DotFloatToStr(p3.M )) ;
						}
						break ;
					} // case
			}
			finally
			{
				_shp.Unlock() ;
			}

			return res;
		}

		/// <summary>
		/// Export shape to EWKT point string.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_srid">
		/// EPSG code; 0 if not available
		/// </param>
		/// <returns>
		/// EWKT string
		/// </returns>
		public static String GisExportPointToEWKT(
			DRAROVEL_Shape _shp,
			int        _srid
		)
		{
			// Defaults to version 1, the spaced dimension tag.
			return GisExportPointToEWKT( _shp, _srid, 1 ) ;
		}

		/// <summary>
		/// Export shape to EWKT point string.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <returns>
		/// EWKT string
		/// </returns>
		public static String GisExportPointToEWKT(
			DRAROVEL_Shape _shp
		)
		{
			// With SRID 0 and version 1 the result is unprefixed text such as POINT Z(x y z).
			return GisExportPointToEWKT( _shp, 0, 1 ) ;
		}

		/// <summary>
		/// Export shape to WKT point string.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <returns>
		/// WKT string
		/// </returns>
		public static String GisExportPointToWKT(
			DRAROVEL_Shape _shp
	    )
		{
			// Makes the same call as the one-argument EWKT overload: _srid 0 suppresses the SRID
			// prefix, so the output is plain WKT.
			return GisExportPointToEWKT( _shp, 0, 1 ) ;
		}

		/// <summary>
		/// Export shape to GML gml:Point sequence.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <returns>
		/// GML string
		/// </returns>
		public static String GisExportPointToGML(
			DRAROVEL_Shape _shp
		)
		{
			string res, gml;
			DRAROVEL_Point3D p;

			res = "";
			// Null and empty shapes return an empty string before any lock is taken, so there is
			// no empty GML form.
			if (_shp == null)
				return res;

			if ( _shp.IsEmpty )
				return res;
			
			_shp.Lock( DRAROVEL_Lock.Projection ) ;
			try
			{	
				// GetPoint3D is read for every dimension; the switch decides which of its fields
				// are written.
				p = _shp.GetPoint3D(0, 0);
				switch (_shp.Dimension)
				{
					case DRAROVEL_DimensionType.XYZ: 
						gml = LorlaRel.RTL.__Global.Format("%s %s %s"    , LorlaRel.RTL.__Global.DotFloatToStr(p.X), LorlaRel.RTL.__Global.DotFloatToStr(p.Y),
																  LorlaRel.RTL.__Global.DotFloatToStr(p.Z)); break;
					case DRAROVEL_DimensionType.XYZM: 
						// XYZM writes all four values into a single gml:pos.
						gml = LorlaRel.RTL.__Global.Format("%s %s %s %s" , LorlaRel.RTL.__Global.DotFloatToStr(p.X), LorlaRel.RTL.__Global.DotFloatToStr(p.Y),
																  LorlaRel.RTL.__Global.DotFloatToStr(p.Z), LorlaRel.RTL.__Global.DotFloatToStr(p.M)); break;
					// Default covers Unknown, XY and XYM. For XYM the measure is dropped and
					// gml:pos holds only X and Y.
					default: 
						gml = LorlaRel.RTL.__Global.Format("%s %s"       , LorlaRel.RTL.__Global.DotFloatToStr(p.X), LorlaRel.RTL.__Global.DotFloatToStr(p.Y)); break;
				}
				
				res = LorlaRel.RTL.__Global.Format("<gml:Point><gml:pos>%s</gml:pos></gml:Point>", gml);		
			}
			finally
			{
				_shp.Unlock();
			}		

			return res;
		}

		/// <summary>
		/// Export shape to EWKB point format.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_srid">
		/// EPSG code; 0 if not available
		/// </param>
		/// <param name="_ewkb">
		/// EWKB byte array
		/// </param>
        public static void GisExportPointToEWKB( DRAROVEL_Shape _shp, int _srid, ref object _ewkb )
        {
        	uint head;
        	uint headsz;
        	int  counter ;
        	// one_byte holds the byte-order marker, set to 1 below.
        	byte[] one_byte = new byte[1] ;
        	byte[] res1 ;

        	DRAROVEL_Point p;
        	DRAROVEL_Point3D p3;
        	
        	_shp.Lock( DRAROVEL_Lock.Projection ) ;
        	try
        	{	
				
        	int SRID;
            // The layer check only chooses between two equal values, so SRID always equals _srid.
            // A value of 0 or less later selects ISO type codes with no SRID field.
            if ( ( _shp.Layer != null ) &&
				 ( _shp.Layer.CS != null ) &&
				 ( _shp.Layer.CS.EPSG > 0 ) &&
				 ( _shp.Layer.CS.EPSG == _srid ) ) {
				SRID =_shp.Layer.CS.EPSG;
			}
			else {
				SRID = _srid;
			}

	    	// The value 1 is the WKB byte-order flag for little-endian (NDR) data.
	    	one_byte[0] = 1;
			// Each case chooses the type word and the buffer length. With an SRID, the type uses
			// the EWKB high-bit flags (0x80000000 for Z, 0x40000000 for M, both for ZM); without
			// one, it uses the ISO codes 1001, 2001 and 3001.
			switch (_shp.Dimension)
			{
	    		case DRAROVEL_DimensionType.XYZ: 
	    				if (SRID > 0)
						{
							head    = 0x80000001; 
							// The 9 bytes cover the byte-order byte, the 4-byte type and the
							// 4-byte SRID; 5 drops the SRID. The remaining terms add the part,
							// point and Z/M storage sizes reported by the shape.
							headsz  = (uint)( 9 + _shp.PartsSize + _shp.PointsSize + _shp.PointsZSize );
						}
						else
						{
							head    = 1001;     
							headsz  = (uint)(5 + _shp.PartsSize + _shp.PointsSize + _shp.PointsZSize );
						}
		    	break;
		    	
	    		case DRAROVEL_DimensionType.XYM: 
	    				if (SRID > 0)
						{
							head    = 0x40000001; 
							headsz  = (uint)( 9 + _shp.PartsSize + _shp.PointsSize + _shp.PointsMSize );
						}
						else
						{
							head    = 2001;     
							headsz  = (uint)(5 + _shp.PartsSize + _shp.PointsSize + _shp.PointsMSize );
						}
		    	break;
		    	
	    		case DRAROVEL_DimensionType.XYZM: 
	    				if (SRID > 0)
						{
							head    = 0xC0000001; 
							headsz  = (uint)( 9 + _shp.PartsSize + _shp.PointsSize + _shp.PointsZSize + _shp.PointsMSize );
						}
						else
						{
							head    = 3001;     
							headsz  = (uint)(5 + _shp.PartsSize + _shp.PointsSize + _shp.PointsZSize + _shp.PointsMSize );
						}
					break;
					
				default: //  DRAROVEL_DimensionType.XY
						// XY uses type 1 whether or not an SRID is present, since a plain point
						// carries no dimension flag.
						head    = 1;     
						if (SRID > 0)
							headsz  = (uint)(9 + _shp.PartsSize + _shp.PointsSize);
						else
							headsz  = (uint)(5 + _shp.PartsSize + _shp.PointsSize);	
						break;
			}
			// Bounds 0 to headsz-1 are requested, i.e. headsz elements, and the array is then
			// viewed as byte[] for the writers.
			_ewkb = LorlaRel.RTL.__Global.VarArrayCreate(new int[] { 0, (int)headsz-1 }, 5);

			res1 = _ewkb as byte[];

	    	counter = 0;
	    	// counter is passed by reference as the running write offset, so the order of the
	    	// writes below is the byte layout.
	    	__Global.WriteBytes(ref res1, ref counter, one_byte , 1);

			if (SRID > 0)
			{			
				// 0x20000000 is the EWKB SRID flag. A Z type 0x80000001 becomes 0xA0000001, and
				// the 4-byte SRID follows it.
				head = head | 0x20000000;
				__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(head)     , 4);
				__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(SRID)     , 4);
			}
			else
			{
				__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(head)     , 4);
			}
					
			// An empty shape keeps only the byte-order, type and optional SRID header. This return
			// still runs the finally block that unlocks the shape.
			if (_shp.IsEmpty)
				return;

			switch (_shp.Dimension)
			{
					// Coordinates follow as 8-byte doubles from BitConverter: 16 bytes for XY, 24
					// for XYZ or XYM, 32 for XYZM.
					default: //  DRAROVEL_DimensionType.XY
							p = _shp.GetPoint(0, 0);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p.X), 8);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p.Y), 8);
							break;
					
					case DRAROVEL_DimensionType.XYZ: 
							p3 = _shp.GetPoint3D(0, 0);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.X), 8);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.Y), 8);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.Z), 8);
						break;
						
					case DRAROVEL_DimensionType.XYM: 
							p3 = _shp.GetPoint3D(0, 0);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.X), 8);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.Y), 8);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.M), 8);
						break;
						
					case DRAROVEL_DimensionType.XYZM: 
							p3 = _shp.GetPoint3D(0, 0);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.X), 8);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.Y), 8);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.Z), 8);
							__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.M), 8);
						break;
			}
			}
			finally
			{
				_shp.Unlock();
			}
        }

        /// <summary>
		/// Export shape to EWKB point format.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_ewkb">
		/// EWKB byte array
		/// </param>
        public static void GisExportPointToEWKB( DRAROVEL_Shape _shp, ref object _ewkb )
        {
        	// With a layer present, its EPSG code is passed as _srid; the main overload then
        	// matches it and writes EWKB with an SRID. Without a layer, 0 selects plain ISO WKB.
        	if ( ( _shp != null ) &&
				 ( _shp.Layer != null ) ) {
				GisExportPointToEWKB( _shp, _shp.Layer.CS.EPSG, ref _ewkb ) ;
			}
			else {
				GisExportPointToEWKB( _shp, 0, ref _ewkb ) ;
			}
        }
        		
        public static void GisExportPointToWKB( DRAROVEL_Shape _shp, ref object _wkb )
        {
        	// SRID 0 forces the ISO type codes and omits the SRID field, whatever the layer's
        	// coordinate system.
        	GisExportPointToEWKB( _shp, 0, ref _wkb ) ;
        }

        /// <summary>
		/// Export shape to GDO point format.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_gdo">
		/// GDO byte array
		/// </param>
		public static void GisExportPointToGDO( DRAROVEL_Shape _shp, ref object _gdo )
		{
		int  counter ;
		uint tmp;
		byte[] res1 ;
		DRAROVEL_Point p;
		DRAROVEL_Point3D p3;
		uint headsz  ;

			// Null or empty shapes leave _gdo unchanged and write nothing.
			if (_shp == null)
				return;

			if (_shp.IsEmpty)
				return;

			_shp.Lock( DRAROVEL_Lock.Projection ) ;
			try
			{
				// The 40 bytes are four 32-bit header words (16) followed by three 8-byte doubles
				// (24).
				headsz = 40;
				_gdo = LorlaRel.RTL.__Global.VarArrayCreate(new int[] { 0, (int)headsz-1 }, 5);

				res1 = _gdo as byte[];
				counter = 0;
				
				// These four fixed words are written in this order. The multipoint GDO export
				// repeats them unchanged inside each member.
				tmp  = 0x0FD2FFC0; __Global.WriteUInt32(ref res1, ref counter, tmp);
 				tmp  = 0x11CF8CBC; __Global.WriteUInt32(ref res1, ref counter, tmp);
				tmp  = 0x0008DEAB; __Global.WriteUInt32(ref res1, ref counter, tmp);
				tmp  = 0x69B70136; __Global.WriteUInt32(ref res1, ref counter, tmp);
				switch( _shp.Dimension ) {
						// XY and Unknown write X and Y through WritePoint and pad the third double
						// with 0, keeping every variant at three doubles.
						default: 
							p = _shp.GetPoint( 0, 0);
							__Global.WritePoint(ref res1, ref counter, p);
							__Global.WriteDouble(ref res1, ref counter, 0);
						break;
						case DRAROVEL_DimensionType.XYZ   :
						case DRAROVEL_DimensionType.XYM   :
						case DRAROVEL_DimensionType.XYZM  :
							p3 = _shp.GetPoint3D( 0, 0);
							__Global.WriteDouble(ref res1, ref counter, p3.X);__Global.WriteDouble(ref res1, ref counter, p3.Y);
							// GDO holds only one extra coordinate. XYM stores M there, while XYZ
							// and XYZM store Z, so an XYZM measure is not written.
							if (_shp.Dimension == DRAROVEL_DimensionType.XYM)
								__Global.WriteDouble(ref res1, ref counter, p3.M);
							else
								__Global.WriteDouble(ref res1, ref counter, p3.Z);
						break;
					}
			}
			finally
			{
				_shp.Unlock();
			}
		}

		/// <summary>
		/// Export shape to VAR point format.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_var">
		/// VAR byte array
		/// </param>
        public static void GisExportPointToVAR( DRAROVEL_Shape _shp, ref object _var )
        {
        int  counter ;
        int  headsz  ;
        byte[] res1 ;
        double v;
        
        	// An empty shape returns before _var is assigned.
        	if (_shp.IsEmpty)
				return;
			
			// The size starts from the shape's GeometrySize. XYZ and XYZM add both the Z and M
			// storage sizes, and XYM adds the M size, matching the extra doubles written below.
			headsz = _shp.GeometrySize;

			switch (_shp.Dimension)
			{
				case DRAROVEL_DimensionType.XYZ: 
				case DRAROVEL_DimensionType.XYZM:
				headsz = headsz + _shp.PointsZSize + _shp.PointsMSize;
				break;
				case DRAROVEL_DimensionType.XYM: 
				headsz = headsz + _shp.PointsMSize;
				break;
			}
				

			_var = LorlaRel.RTL.__Global.VarArrayCreate(new int[] { 0, (int)headsz }, 5);
			
					
			res1 = _var as byte[];
				
			counter = 0;
		
			try
			{
				// The raw Points buffer, PointsSize bytes long, is copied first; the extra doubles
				// are appended after it.
				__Global.WriteBytes(ref res1, ref counter, _shp.Points, (uint)_shp.PointsSize);
				switch (_shp.Dimension)
				{
					// Z is appended for XYZ and XYZM.
					case DRAROVEL_DimensionType.XYZ: 
					case DRAROVEL_DimensionType.XYZM:
						v = _shp.GetPoint3D( 0, 0).Z;
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(v), 8);
					break;
				}
				switch (_shp.Dimension)
				{
					// M is appended for XYM and XYZM, and XYZ gets a zero in the measure slot.
					// Trace: XYZ writes points, Z, 0; XYM writes points, M; XYZM writes points, Z,
					// M; XY writes only the points.
					case DRAROVEL_DimensionType.XYM: 
					case DRAROVEL_DimensionType.XYZM:
						v = _shp.GetPoint3D( 0, 0).M;
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(v), 8);
					break;
					
					// additional measure is needed
					default: 
						switch (_shp.Dimension)
						{
							case DRAROVEL_DimensionType.XYZ: 
							case DRAROVEL_DimensionType.XYZM:
								v = 0;
								__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(v), 8);
							break;
						}
					break;
				}
			}
			finally
			{
			}
        }

        /// <summary>
        /// Export shape to JSON Point string.
        /// </summary>
        /// <param name="_shp">
        /// shape to be exported
        /// </param>
        /// <returns>
        /// JSON string
        /// </returns>
        public static String GisExportPointToJSON(
            DRAROVEL_Shape _shp
        )
        {
            string res ;
            DRAROVEL_Point3D p;

            res  = "";

			// Null or empty shapes yield an empty string rather than a JSON object.
			if (_shp == null)
				return res;

            if (_shp.IsEmpty)
                return res;

            // The point is fetched without a lock.
            p = _shp.GetPoint3D(0, 0);
            switch (_shp.Dimension)
            {
                case DRAROVEL_DimensionType.XYZ :
                            // The JSON is assembled by string formatting, with numbers rendered by
                            // DotFloatToStr.
                            res = LorlaRel.RTL.__Global.Format(
                                    "{\"type\":\"Point\",\"coordinates\":[%s,%s,%s]}",       
                                    LorlaRel.RTL.__Global.DotFloatToStr(p.X), LorlaRel.RTL.__Global.DotFloatToStr(p.Y),
                                    LorlaRel.RTL.__Global.DotFloatToStr(p.Z)
                                 );
                break;
                // XYM is emitted with M as the third coordinate, so its array looks the same as an
                // XYZ one.
                case DRAROVEL_DimensionType.XYM :
                            res = LorlaRel.RTL.__Global.Format(
                                    "{\"type\":\"Point\",\"coordinates\":[%s,%s,%s]}",       
                                    LorlaRel.RTL.__Global.DotFloatToStr(p.X), LorlaRel.RTL.__Global.DotFloatToStr(p.Y),
                                    LorlaRel.RTL.__Global.DotFloatToStr(p.M)
                                 );
                break;
                case DRAROVEL_DimensionType.XYZM :
                            res = LorlaRel.RTL.__Global.Format(
                                    "{\"type\":\"Point\",\"coordinates\":[%s,%s,%s,%s]}",       
                                    LorlaRel.RTL.__Global.DotFloatToStr(p.X), LorlaRel.RTL.__Global.DotFloatToStr(p.Y),
                                    LorlaRel.RTL.__Global.DotFloatToStr(p.Z), LorlaRel.RTL.__Global.DotFloatToStr(p.M)
                                 );
                break;
                case DRAROVEL_DimensionType.Unknown :
                case DRAROVEL_DimensionType.XY :
                            res = LorlaRel.RTL.__Global.Format(
                                    "{\"type\":\"Point\",\"coordinates\":[%s,%s]}",       
                                    LorlaRel.RTL.__Global.DotFloatToStr(p.X), LorlaRel.RTL.__Global.DotFloatToStr(p.Y)
                                );
                break;
            }
                
            return res;
        }

        /// <summary>
		/// Export multiShape to EWKT multipoint string.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_srid">
		/// EPSG code; 0 if not available
		/// </param>
		/// <param name="_ver">
		/// EWKT version
		/// <list type="bullet">
		/// <item><description>0 WKT v.1</description></item>
		/// <item><description>1 WKT v.2</description></item>
		/// </list>
		/// </param>
		/// <returns>
		/// EWKT string
		/// </returns>
        public static String GisExportMultiPointToEWKT(
			DRAROVEL_Shape _shp,
			int _srid,
			int _ver
		)
		{
			string res;
			string sf;

			int   k, j;

			DRAROVEL_Point p;
			DRAROVEL_Point3D p3;

			res = "";
			
			// A null shape returns an empty string. An empty shape still produces the tagged EMPTY
			// text further below, unlike the GML and JSON exporters.
			if (_shp == null)
				return res;

			_shp.Lock( DRAROVEL_Lock.Projection ) ;
			try
			{
				// The SRID prefix follows the same rule as the point export: the emitted number
				// equals _srid whenever it is positive.
				if ( _srid > 0 ) {
					if ( ( _shp.Layer != null ) &&
						 ( _shp.Layer.CS != null ) &&
						 ( _shp.Layer.CS.EPSG > 0 ) &&
						 ( _shp.Layer.CS.EPSG == _srid ) ) {
						res = LorlaRel.RTL.__Global.Format("SRID=%d;"      , _shp.Layer.CS.EPSG );
					}
					else {
						res = LorlaRel.RTL.__Global.Format("SRID=%d;"      , _srid );
					}
				}
				else {
					res = "";
				}
				// The same tag spacing rule applies: version 0 gives MULTIPOINTZ, other versions
				// give MULTIPOINT Z.
				res = res + "MULTIPOINT%s%s";
	            if (_ver == 0)
					sf = "";
				else
					sf = new String(' ', 1);

				switch (_shp.Dimension)
				{
					case DRAROVEL_DimensionType.Unknown:
					case DRAROVEL_DimensionType.XY:
						res = LorlaRel.RTL.__Global.Format(res, "", "");
						break;
					case DRAROVEL_DimensionType.XYZ:
						res = LorlaRel.RTL.__Global.Format(res, sf, 'Z');
						break;
					case DRAROVEL_DimensionType.XYM:
						res = LorlaRel.RTL.__Global.Format(res, sf, 'M');
						break;
					case DRAROVEL_DimensionType.XYZM:
						res = LorlaRel.RTL.__Global.Format(res, sf, "ZM");
						break;
				}

				// EMPTY is appended here, so the SRID prefix and tag are kept, e.g.
				// SRID=4326;MULTIPOINT Z EMPTY. The return inside try still unlocks the shape.
				if ( _shp.IsEmpty ) {
					res = res + " EMPTY";
					return res;
				}

				res = res + "(";

				// j is the last index of part 0, so every vertex of the first part becomes a
				// member; other parts are not read.
				j = _shp.GetPartSize( 0 ) - 1 ;
				for ( k = 0; k <= j; k ++ ) {
					switch (_shp.Dimension)
					{
						case DRAROVEL_DimensionType.Unknown:
						case DRAROVEL_DimensionType.XY:
							// Members are written as bare coordinate tuples, without inner
							// parentheses.
							p = _shp.GetPoint(0, k);
							res  = res + LorlaRel.RTL.__Global.Format("%s %s",
								LorlaRel.RTL.__Global.DotFloatToStr(p.X), LorlaRel.RTL.__Global.DotFloatToStr(p.Y));
							break;

						case DRAROVEL_DimensionType.XYZ:
							p3 = _shp.GetPoint3D(0, k);
							res = res + LorlaRel.RTL.__Global.Format("%s %s %s",
											LorlaRel.RTL.__Global.DotFloatToStr(p3.X),
											LorlaRel.RTL.__Global.DotFloatToStr(p3.Y),
											LorlaRel.RTL.__Global.DotFloatToStr(p3.Z));
							break;

						case DRAROVEL_DimensionType.XYM:
							p3 = _shp.GetPoint3D(0, k);
							res = res + LorlaRel.RTL.__Global.Format("%s %s %s",
											LorlaRel.RTL.__Global.DotFloatToStr(p3.X),
											LorlaRel.RTL.__Global.DotFloatToStr(p3.Y),
											LorlaRel.RTL.__Global.DotFloatToStr(p3.M));
							break;
						case DRAROVEL_DimensionType.XYZM:
							p3 = _shp.GetPoint3D(0, k);
							res = res + LorlaRel.RTL.__Global.Format("%s %s %s %s",
											LorlaRel.RTL.__Global.DotFloatToStr(p3.X),
											LorlaRel.RTL.__Global.DotFloatToStr(p3.Y),
											LorlaRel.RTL.__Global.DotFloatToStr(p3.Z),
											LorlaRel.RTL.__Global.DotFloatToStr(p3.M));
							break;
					} // case

					// Commas go only between members, so two XY points give MULTIPOINT(x1 y1,x2
					// y2).
					if (k != j)
						res = res + ",";
				}

				res = res + ")";
			}
			finally
			{
				_shp.Unlock();
			}
            return res;		
		}

		/// <summary>
		/// Export multiShape to EWKT multipoint string.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_srid">
		/// EPSG code; 0 if not available
		/// </param>
		/// <returns>
		/// EWKT string
		/// </returns>
        public static String GisExportMultiPointToEWKT(
			DRAROVEL_Shape _shp,
			int        _srid
		)
		{
			// Defaults to version 1, the spaced dimension tag.
			return GisExportMultiPointToEWKT( _shp, _srid, 1 ) ;
		}

		/// <summary>
		/// Export multiShape to EWKT multipoint string.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <returns>
		/// EWKT string
		/// </returns>
        public static String GisExportMultiPointToEWKT(
			DRAROVEL_Shape _shp
		)
		{
			return GisExportMultiPointToEWKT( _shp, 0, 1 ) ;
		}

		/// <summary>
		/// Export multiShape to WKT multipoint string.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <returns>
		/// WKT string
		/// </returns>
        public static String GisExportMultiPointToWKT(
			DRAROVEL_Shape _shp
	    )
		{
			// Makes the same call as the one-argument EWKT overload, giving unprefixed WKT text.
			return GisExportMultiPointToEWKT( _shp, 0, 1 ) ;
		}

        /// <summary>
		/// Export multiShape to GML gml:MultiPoint sequence.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <returns>
		/// GML string
		/// </returns>
		public static String GisExportMultiPointToGML(
			DRAROVEL_Shape _shp
		)
        {
			int   k ;
			string res ;
			string res1;
			int   np ;

			DRAROVEL_Point p;

			res = "";

			// Null and empty shapes return an empty string, so there is no empty GML form.
			if (_shp == null)
				return res;

			if ( _shp.IsEmpty )
				return res;

			_shp.Lock( DRAROVEL_Lock.Projection ) ;
			try
			{
				// np is the last index of part 0.
				np = _shp.GetPartSize( 0 ) - 1 ;
				res1 = "<gml:MultiPoint><gml:pointMembers>";

				for ( k = 0; k <= np; k ++ ) {
					// Only X and Y are read, through GetPoint, so Z and M are never written
					// whatever the Dimension.
					p = _shp.GetPoint(0, k );
					res = res + LorlaRel.RTL.__Global.Format("<gml:Point><gml:pos>%s %s</gml:pos></gml:Point>",
						LorlaRel.RTL.__Global.DotFloatToStr(p.X), LorlaRel.RTL.__Global.DotFloatToStr(p.Y));
				}

				// The member list is built up in res and wrapped at the end with the opening tags
				// from res1 and the closing tags.
				res = res1 + res + "</gml:pointMembers></gml:MultiPoint>";
			}
			finally
			{
				_shp.Unlock();
			}

			return res;
		}

		/// <summary>
		/// Export shape to EWKB multipoint format.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_srid">
		/// EPSG code; 0 if not available
		/// </param>
		/// <param name="_ewkb">
		/// EWKB byte array
		/// </param>
        public static void GisExportMultiPointToEWKB( DRAROVEL_Shape _shp, int _srid, ref object _ewkb )
        {
        	uint head;
            uint headsz;
            uint pts;
        	int  counter ;
        	int  SRID;
        	uint j;
        	byte[] one_byte = new byte[1] ;
        	byte[] res1 ;

        	DRAROVEL_Point p;
        	DRAROVEL_Point3D p3;
        	
			// A null shape leaves _ewkb unchanged.
			if (_shp == null)
				return;

			_shp.Lock( DRAROVEL_Lock.Projection ) ;
			try
			{
        	if ( ( _shp.Layer != null ) &&
				 ( _shp.Layer.CS != null ) &&
				 ( _shp.Layer.CS.EPSG > 0 ) &&
				 ( _shp.Layer.CS.EPSG == _srid ) ) {
				SRID =_shp.Layer.CS.EPSG;
			}
			else {
				SRID = _srid;
			}

        	// pts is the vertex count of part 0. It goes into the header before the IsEmpty check,
        	// so it is written even for an empty shape.
        	pts  = (uint)_shp.GetPartSize(0);
	    	// The multipoint type is 4, with the same Z/M flags or ISO offsets as points (1004,
	    	// 2004, 3004). The length is 9 (byte order, type, count), or 13 with an SRID, plus 1 +
	    	// 4 + coordinates per member: 29 for XYZ/XYM, 37 for XYZM, 21 for XY. For example, 3
	    	// XY points without an SRID need 9 + 3*21 = 72 bytes.
	    	switch (_shp.Dimension)
			{
	    		case DRAROVEL_DimensionType.XYZ: 
	    				if (SRID > 0)
						{
							head   = 0x80000004; 
							headsz = (uint)13 + pts*29 ;
						}
						else
						{
							head   = 1004;
							headsz = (uint)9 + pts*29 ;
						}
		    	break;
		    	
	    		case DRAROVEL_DimensionType.XYM: 
	    				if (SRID > 0)
						{
							head   = 0x40000004; 
							headsz = (uint)13 + pts*29 ;
						}
						else
						{
							head   = 2004;
							headsz = (uint)9 + pts*29 ;
						}
		    	break;
		    	
	    		case DRAROVEL_DimensionType.XYZM: 
	    				if (SRID > 0)
						{
							head    = 0xC0000004; 
							headsz  = (uint)13 + pts*37;
						}
						else
						{
							head   = 3004;
							headsz = (uint)9 + pts*37;
						}
					break;
					
				default: //  DRAROVEL_DimensionType.XY
						head   = 4;     
						if (SRID > 0)
							headsz = (uint)13 + pts*21;
						else
							headsz = (uint)9 + pts*21;
						break;
			}

			_ewkb = LorlaRel.RTL.__Global.VarArrayCreate(new int[] { 0, (int)headsz-1 }, 5);
			res1 = _ewkb as byte[];

	    	counter = 0;
	    	// The same byte-order byte is reused for the outer header and for each member.
	    	one_byte[0] = 1 ;
	    	__Global.WriteBytes(ref res1, ref counter, one_byte , 1);

			if (SRID > 0)
			{			
				// Only the outer type gets the SRID flag. Member headers below never carry it and
				// have no SRID field.
				head = head | 0x20000000;
				
				__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(head)     , 4);
				__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(SRID)     , 4);
				__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(pts)      , 4);
			}
			else
			{
				__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(head) , 4);
				__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(pts)  , 4);
			}
					
			// An empty shape stops after the header, and the finally block still unlocks it.
			if (_shp.IsEmpty)
				return;
					
							
			// Each member is written as a complete WKB point: byte order, its own type word, then
			// its coordinates.
			for (j = 0; j <= pts - 1; j++)
			{
				// Member types follow the outer choice: EWKB flags when an SRID is written, ISO
				// codes otherwise.
				if (SRID > 0)
				{
					switch (_shp.Dimension)
					{
			    		case DRAROVEL_DimensionType.XYZ: 
								head   = 0x80000001 ; 
							break;
						case DRAROVEL_DimensionType.XYM: 
								head   = 0x40000001 ; 
							break;
			    		case DRAROVEL_DimensionType.XYZM: 
								head   = 0xC0000001; 
							break;
							
						default: //  DRAROVEL_DimensionType.XY
								head   = 0x1        ; 
						break;
					}
				}
				else
				{
					switch (_shp.Dimension)
					{
						case DRAROVEL_DimensionType.XYZ: 
								head   = 1001; 
						break; // PointZ 
						case DRAROVEL_DimensionType.XYM: 
								head   = 2001; 
						break; // PointM 
						case DRAROVEL_DimensionType.XYZM: 
								head   = 3001; 
						break; // PointZM 
								
						default: //  DRAROVEL_DimensionType.XY
								head   = 0x01; 
						break; // Point 
					}
				}

				__Global.WriteBytes(ref res1, ref counter, one_byte, 1);
				__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(head), 4);

				// Coordinates are 8-byte doubles in X, Y, then Z and/or M order, matching the 29,
				// 37 or 21 bytes reserved per member.
				switch (_shp.Dimension)
				{
					case DRAROVEL_DimensionType.XYZ: 
						p3 = _shp.GetPoint3D(0, (int)j);
							    		
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.X), 8);
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.Y), 8);
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.Z), 8);
						break;
						
					case DRAROVEL_DimensionType.XYM: 
						p3 = _shp.GetPoint3D(0, (int)j);
										
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.X), 8);
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.Y), 8);
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.M), 8);
						break;
						
					case DRAROVEL_DimensionType.XYZM: 
						p3 = _shp.GetPoint3D(0, (int)j);
							
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.X), 8);
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.Y), 8);
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.Z), 8);
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p3.M), 8);
						break;

			    	default: //  DRAROVEL_DimensionType.XY
						p = _shp.GetPoint(0, (int)j);
					
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p.X), 8);
						__Global.WriteBytes(ref res1, ref counter, BitConverter.GetBytes(p.Y), 8);
						break;
				}
			}
			}
			finally
			{
				_shp.Unlock();
			}
        }

        /// <summary>
		/// Export shape to EWKB multipoint format.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_ewkb">
		/// EWKB byte array
		/// </param>
        public static void GisExportMultiPointToEWKB( DRAROVEL_Shape _shp, ref object _ewkb )
        {
        	if ( ( _shp != null ) &&
				 ( _shp.Layer != null ) ) {
				// With a layer present, its EPSG code is passed so the main overload writes the
				// SRID. Without a layer, 0 selects ISO codes with no SRID field.
				GisExportMultiPointToEWKB( _shp, _shp.Layer.CS.EPSG, ref _ewkb ) ;
			}
			else {
				GisExportMultiPointToEWKB( _shp, 0, ref _ewkb ) ;
			}
        }
        
        /// <summary>
        /// Export shape to WKB multipoint format.
        /// </summary>
        /// <param name="_shp">
        /// shape to be exported
        /// </param>
        /// <param name="_wkb">
        /// WKB byte array
        /// </param>
        public static void GisExportMultiPointToWKB( DRAROVEL_Shape _shp, ref object _wkb )
        {
        	// SRID 0 forces the ISO type codes and omits the SRID field, whatever the layer's
        	// coordinate system.
        	GisExportMultiPointToEWKB( _shp, 0, ref _wkb ) ;
        }
        		
        /// <summary>
		/// Export multishape to GDO multipoint format.
		/// </summary>
		/// <param name="_shp">
		/// shape to be exported
		/// </param>
		/// <param name="_gdo">
		/// GDO byte array
		/// </param>
		public static void GisExportMultiPointToGDO( DRAROVEL_Shape _shp, ref object _gdo )
		{
		uint i, pts;
		uint headsz;
		int counter;
		uint tmp;
		byte[] res1 ;
		DRAROVEL_Point p;
		DRAROVEL_Point3D p3;

			// Null or empty shapes leave _gdo unchanged and write nothing.
			if (_shp == null)
				return;

			if (_shp.IsEmpty)
				return;

			_shp.Lock( DRAROVEL_Lock.Projection ) ;
			try
			{
				pts    = (uint)_shp.GetPartSize(0);
				// The header is 20 bytes (four words plus the member count), and each member takes
				// 44 (a 4-byte word, a 16-byte header and three doubles). For example, 2 points
				// need 20 + 88 = 108 bytes.
				headsz = (uint)20 + pts*44;			
				_gdo = LorlaRel.RTL.__Global.VarArrayCreate(new int[] { 0, (int)headsz-1 }, 5);

				res1 = _gdo as byte[];
				counter = 0;

				// The first header word differs from the single-point one, the next three match
				// it, and the fifth word is the member count.
				tmp  = 0x0FD2FFC6; __Global.WriteUInt32(ref res1, ref counter, tmp);
				tmp  = 0x11CF8CBC; __Global.WriteUInt32(ref res1, ref counter, tmp);
				tmp  = 0x0008DEAB; __Global.WriteUInt32(ref res1, ref counter, tmp);
				tmp  = 0x69B70136; __Global.WriteUInt32(ref res1, ref counter, tmp);
				tmp  = pts       ; __Global.WriteUInt32(ref res1, ref counter, tmp);

				for (i = 0; i <= pts - 1; i++) {
				// Each member writes one 4-byte word, followed by the same 40 bytes that
				// GisExportPointToGDO writes for a single point.
				tmp  = 0x0000028; __Global.WriteUInt32(ref res1, ref counter, tmp);
				tmp  = 0x0FD2FFC0; __Global.WriteUInt32(ref res1, ref counter, tmp);
				tmp  = 0x11CF8CBC; __Global.WriteUInt32(ref res1, ref counter, tmp);
				tmp  = 0x0008DEAB; __Global.WriteUInt32(ref res1, ref counter, tmp);
				tmp  = 0x69B70136; __Global.WriteUInt32(ref res1, ref counter, tmp);
				switch( _shp.Dimension ) {
						default: 
							p = _shp.GetPoint( 0, (int)i);
							__Global.WritePoint(ref res1, ref counter, p);
							__Global.WriteDouble(ref res1, ref counter, 0);
						break;
						case DRAROVEL_DimensionType.XYZ  :
						case DRAROVEL_DimensionType.XYM  :
						case DRAROVEL_DimensionType.XYZM :
							p3 = _shp.GetPoint3D( 0, (int)i);
							__Global.WriteDouble(ref res1, ref counter, p3.X);__Global.WriteDouble(ref res1, ref counter, p3.Y);
							// As in the single-point export, the third double holds M for XYM and
							// Z for XYZ and XYZM.
							if (_shp.Dimension == DRAROVEL_DimensionType.XYM)
								__Global.WriteDouble(ref res1, ref counter, p3.M);
							else
								__Global.WriteDouble(ref res1, ref counter, p3.Z);
						break;
					}
				} // for
			}
			finally
			{
				_shp.Unlock();
			}
		}
    }
}
