/*
 * Converts geometry between a packed variable-length integer byte stream and layer shape objects,
 * and builds SDO geometry SQL fragments from shapes. Decoders read bytes from an unmanaged buffer
 * through a DecodeState passed by ref, whose offset advances with every byte, and turn integers
 * into coordinates using the layer's false origin and scale. Encoders do the inverse into a
 * managed byte array through an EncodeState. Both sides lay out a shape as all X,Y pairs first,
 * then a Z block, then an M block, so these must be read in that order. The SQL helpers render a
 * shape as MDSYS.SDO_* constructor text and map relation pattern strings to relate mask keywords.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using LorlaRel.NDK;
using LorlaRel.RTL;
namespace LorlaRel.NDK
{
	/// <summary>
	/// Abstract general SDE Layer.
	/// </summary>
	public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
	{

		#region structs

		#region T_cursorSql_LayerSqlSde

			/// <summary>
			/// Cursor info for SDE layer.
			/// </summary>
		public struct T_cursorSql_LayerSqlSde
		{
			public bool curInUse;
				/// <summary>
				/// Is current record is first record.
				/// </summary>
			public bool isFirst;
				/// <summary>
				/// Is EOF.
				/// </summary>
			public bool isEof;
			public bool disableJoinPrimary;
			public bool disableJoin;
			public bool fullSearch;
				/// <summary>
				/// Current shape if querying with no shape type specified.
				/// </summary>
			public DRAROVEL_Shape currShape;
				/// <summary>
				/// POINT current shape.
				/// </summary>
			public DRAROVEL_ShapePoint currPoint;
				/// <summary>
				/// Current POLYLINE shape.
				/// </summary>
			public DRAROVEL_ShapeArc currArc ;
				/// <summary>
				/// Current POLYGON shape.
				/// </summary>
			public DRAROVEL_ShapePolygon currPolygon;
				/// <summary>
				/// Current MULTIPOINT shape.
				/// </summary>
			public DRAROVEL_ShapeMultiPoint currMultipoint ;
				/// <summary>
				/// Current COMPLEX shape.
				/// </summary>
			public DRAROVEL_ShapeComplex currComplex;
				/// <summary>
				/// Current MULTIPATCH shape.
				/// </summary>
			public DRAROVEL_ShapeMultiPatch currMultiPatch ;
		}
		#endregion //T_cursorSql_LayerSqlSde

		#region SqlGeometryInfo
		/// <summary>
		/// Inputs for the SQL text builders, which take it by ref.
		/// </summary>
		internal struct SqlGeometryInfo
		{
			/// <summary>
			/// Shape being rendered into SDO constructor text.
			/// </summary>
			public DRAROVEL_Shape        _shape      ;
			/// <summary>
			/// Layer whose DefaultDimension decides 2D or 3D output in GetSdoDimension.
			/// </summary>
			public DRAROVEL_LayerSqlSdeAbstract  ph         ;
			/// <summary>
			/// Extent whose corners BuildExtentOrdinates writes out.
			/// </summary>
			public DRAROVEL_Extent        ex         ;
		}
		#endregion //SqlGeometryInfo

		#region ReadLimit
       	/// <summary>
       	/// Upper bound on the byte offset; ReadBufferByte refuses any read that would pass it.
       	/// </summary>
       	internal struct ReadLimit
		{
			/// <summary>
			/// Byte length of the buffer; ReadPackedInt also stops once the offset reaches it.
			/// </summary>
			public int _maxLen;
		}
		#endregion // ReadLimit

		#region DecodeState
		/// <summary>
		/// Read cursor shared by the decoders; each decode call moves count forward.
		/// </summary>
		internal struct DecodeState
		{
			/// <summary>
			/// Unmanaged buffer holding the packed stream, read with Marshal.ReadByte.
			/// </summary>
			public IntPtr ptvar;
			/// <summary>
			/// Length of that buffer in bytes, passed to ReadPackedInt as the read limit.
			/// </summary>
			public int    len;
			/// <summary>
			/// Current read offset into ptvar; it advances by one per byte consumed.
			/// </summary>
			public int    count;
			public DRAROVEL_Shape         resshp;
			public DRAROVEL_LayerSqlSdeAbstract     pf;
			/// <summary>
			/// Number of X,Y pairs that DecodeLine and DecodePolygon read before the Z and M
			/// blocks.
			/// </summary>
			public int     _points;
		}
		#endregion// DecodeState

		#region EncodeState
		/// <summary>
		/// Write cursor shared by the encoders.
		/// </summary>
		internal struct EncodeState
		{
			/// <summary>
			/// Shape passed to FixPolygon for repair.
			/// </summary>
			public DRAROVEL_Shape      _shp  ;
			/// <summary>
			/// Running total of bytes written, kept by WriteBufferByte and AdvanceBuffer.
			/// </summary>
			public long count;
			public DRAROVEL_LayerSqlSdeAbstract  pg ;
			/// <summary>
			/// Output buffer; it must be large enough for every packed value, since writes are not
			/// bounds-checked here.
			/// </summary>
			public byte[] vr;
			/// <summary>
			/// Next write position in vr.
			/// </summary>
			public int   vr_off;
			/// <summary>
			/// Shape that EncodePoint, EncodeLine and EncodeParts serialize.
			/// </summary>
			public DRAROVEL_Shape      shp    ;
		}
		#endregion// EncodeState

		#region FieldDefinitionInfo
		internal struct FieldDefinitionInfo
		{
			public DRAROVEL_LayerSqlSdeAbstract         pe;
			public int         sde_type;
			public DRAROVEL_FieldInfo   fld;
			public string      col_size;
			public string      dec_digits;
			public int         obj_flags;
			public string      obj_id;
		}
		#endregion // FieldDefinitionInfo
		#endregion //structs

		#region MetaClass
		/// <summary>
		/// MetaFactory for DRAROVEL_LayerSqlSdeAbstract class.
		/// </summary>
		public class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
		{
			/// <summary>
			/// MetaFactory instance.
			/// </summary>
			public static readonly DRAROVEL_LayerSqlSdeAbstract.MetaClass Instance = 
				new DRAROVEL_LayerSqlSdeAbstract.MetaClass();

			/// <summary>
			/// Instance holds the shared factory object.
			/// </summary>
			protected internal MetaClass()
			{
			}

			public override System.Type ActualType()
			{
				return typeof(DRAROVEL_LayerSqlSdeAbstract);
			}

			/// <summary>
			/// Throws on every call because the described type is abstract and cannot be created.
			/// </summary>
			public override object @new()
			{
				throw new System.Exception("abstract method");
			}
		}
		#endregion

		#region utilities

        #region file_SDE_LayerBits
		/// <summary>
		/// Decodes one signed variable-length integer. The first byte gives 6 bits of magnitude,
		/// bit 64 as the sign and bit 128 as "more bytes follow". Each later byte adds 7 more bits
		/// above the earlier ones. Example: bytes 164, 1 give 164&amp;63 = 36, then
		/// (1&amp;127)&lt;&lt;6 = 64, so the result is 100. A single byte 69 gives 5 with the sign
		/// bit set, so the result is -5.
		/// </summary>
		internal static long ReadPackedInt(ref DecodeState state, ref IntPtr buffer, int length, ref int offset)
		{
			ReadLimit limit =new DRAROVEL_LayerSqlSdeAbstract.ReadLimit(); limit._maxLen = length;
			byte value = (byte)0;
			long accum = 0;
			byte shift = 0;
			bool first = true;
			bool negative=false;
			object valueAsObj = value;
			for(;;)
			{
				// Past the limit the byte comes back as 0, which has no continuation bit, so the
				// loop ends without reading further.
				ReadBufferByte(ref state, ref limit, ref buffer,ref valueAsObj, 1, ref offset);
				value = (byte)valueAsObj;

				if(first == true)
				{
					accum += (value & 63) << (int)(shift);
					shift += 6;
					negative = ((value & 64) == 64);
					first = false;
				}
				else
				{
					// The cast to long keeps bits once the shift passes 31, which happens from the
					// sixth byte on.
					accum += ((long)(value) & 127L) << (int)(shift);
					shift += 7;
				}
	
				// The loop also stops once the offset reaches the buffer length, even if the
				// continuation bit is still set.
				if((value & 128) != 128 || limit._maxLen == offset)
					break;
			}		
			long result;
			if(negative == true)
				result = (long)(-accum);
			else
				result = accum;
			return result;
		}

		/// <summary>
		/// Reads one byte at offset and moves offset forward by size. If the read would pass the
		/// limit, offset is left unchanged and value becomes 0.
		/// </summary>
		internal static void ReadBufferByte(ref DecodeState state, ref ReadLimit limit, ref IntPtr buffer, ref object value, int size, ref int offset)
		{
			// For example, with a limit of 10 and offset 10, remaining is -1, so nothing is read.
			int remaining = limit._maxLen - offset - size;
			if(remaining >= 0)
			{
				value = Marshal.ReadByte(buffer, offset);
				offset += size;
			}
			else
				value = (byte)0;
		}
		#endregion//file_SDE_LayerBits 

		#region Decode_LayerBits

		/// <summary>
		/// X is always read before Y; the encoders write in the same order.
		/// </summary>
		internal static void ReadPackedXY(ref DecodeState state, ref long x, ref long y)
		{
			x = ReadPackedInt(ref state, ref state.ptvar, (int)state.len, ref state.count);
			y = ReadPackedInt(ref state, ref state.ptvar, (int)state.len, ref state.count);
		}

		/// <summary>
		/// Reads one vertex as X, Y, then Z if the layer has elevation, then M if it has measures.
		/// Each value is the false origin plus the integer divided by the scale. For example,
		/// falseX 1000, scaleXY 1000 and lX 250000 give X = 1250. It appends a 2D point unless Z or
		/// M is present, in which case it appends a 3D point with zero for any missing value.
		/// </summary>
		internal static void DecodePoint(ref DecodeState state)
		{
			long lX = 0;
			long lY = 0;
 
				// A part must exist before AddPoint, so an empty result shape first gets one.
				if( state.resshp.IsEmpty )
					state.resshp.AddPart();
 
				ReadPackedXY(ref state, ref lX, ref lY); 
 
				double dX, dY, dZ, dM;
				long lZ, lM;
 
				// The secondary set of origins and scales replaces the primary set for every
				// ordinate when isSecondarySrid is set.
				if( state.pf.isSecondarySrid == true )
				{
					dX = state.pf.falseX2 + lX / state.pf.scaleXY2;
					dY = state.pf.falseY2 + lY / state.pf.scaleXY2;
				}
				else
				{
					dX = state.pf.falseX + lX / state.pf.scaleXY;
					dY = state.pf.falseY + lY / state.pf.scaleXY;
				}
 
				if( state.pf.hasElevation == true )
				{
					lZ = ReadPackedInt(ref state, ref state.ptvar, (int)state.len, ref state.count);
					if( state.pf.isSecondarySrid == true )
						dZ = state.pf.falseZ2 + lZ / state.pf.scaleZ2;
					else
						dZ = state.pf.falseZ + lZ / state.pf.scaleZ;
				}
				else
					dZ = 0.0;
 
				if( state.pf.hasMeasure == true )
				{
					lM = ReadPackedInt(ref state, ref state.ptvar, (int)state.len, ref state.count);
					if( state.pf.isSecondarySrid == true )
						dM = state.pf.falseM2 + lM / state.pf.scaleM2;
					else
						dM = state.pf.falseM + lM / state.pf.scaleM;
				}
				else
					dM = 0.0;
 
				if( state.pf.hasElevation == false && state.pf.hasMeasure == false )
					state.resshp.AddPoint(__Global.GisPoint( dX, dY ));
				else
					state.resshp.AddPoint3D(__Global.GisPoint3D( dX, dY, dZ, dM ));			
		}

		/// <summary>
		/// Reads _points vertices as deltas, then the Z and M blocks for the same vertices. For
		/// example, deltas (500,200) and (10,-5) give running sums (500,200) and (510,195). The
		/// first delta is measured from zero, so it is an absolute value.
		/// </summary>
		internal static void DecodeLine(ref DecodeState state)
		{
			int iPrt, iPtr;
			long lX = 0;
			long lY = 0;
 
			if( state.resshp.IsEmpty )
				state.resshp.AddPart();

			long lZ,lM;
			long lSumX = 0;
			long lSumY = 0;
			long lSumZ, lSumM;
			DRAROVEL_Point p;
			int t0 = state._points;
			for(iPtr=1;iPtr<=t0;iPtr++)
			{
				ReadPackedXY(ref state, ref lX, ref lY);
		
				lSumX += lX;
				lSumY += lY;
			
				if( state.pf.isSecondarySrid == true )
					p = __Global.GisPoint( state.pf.falseX2 + lSumX / state.pf.scaleXY2, state.pf.falseY2 + lSumY / state.pf.scaleXY2 );
				else
					p = __Global.GisPoint( state.pf.falseX + lSumX / state.pf.scaleXY, state.pf.falseY + lSumY / state.pf.scaleXY);
 
				state.resshp.AddPoint(p);
			}


			// Z values follow the whole XY block. They are walked by the parts and sizes the shape
			// now has, so the vertex count must match what was just decoded. Each decoded Z goes
			// to gDbJ with its part and vertex index.
			if( state.pf.hasElevation == true )
			{
				// The running Z sum is not reset between parts, so each part's first Z is a delta
				// from the previous part's last Z.
				lSumZ = 0;
				int t1a = state.resshp.GetNumParts() - 1;
				int t2a;
				for(iPrt = 0; iPrt != t1a + 1; iPrt++ )
				{
					t2a = state.resshp.GetPartSize(iPrt) - 1;
					for( iPtr = 0; iPtr != t2a + 1; iPtr++ )
					{
						lZ = ReadPackedInt(ref state, ref state.ptvar, state.len, ref state.count);
						lSumZ += lZ;
						if( state.pf.isSecondarySrid == true )
							gDbJ(ref state, state.resshp, iPrt, iPtr, state.pf.falseZ2 + lSumZ / state.pf.scaleZ2);
						else
							gDbJ(ref state, state.resshp, iPrt, iPtr, state.pf.falseZ + lSumZ / state.pf.scaleZ);
					}
				}
			}
 
			
			// The M block follows Z in the same way, with values passed to lDbN.
			if( state.pf.hasMeasure == true )
			{
				lSumM = 0;
				int t1b = state.resshp.GetNumParts() - 1;
				int t2b;
				for( iPrt = 0; iPrt != t1b + 1; iPrt++ )
				{
					t2b = state.resshp.GetPartSize(iPrt) - 1;
					for( iPtr = 0; iPtr != t2b + 1; iPtr++ ) {
						lM = ReadPackedInt(ref state, ref state.ptvar, state.len, ref state.count);
						lSumM += lM;
						if( state.pf.isSecondarySrid)
							lDbN(ref state, state.resshp, iPrt, iPtr, state.pf.falseM2 + lSumM / state.pf.scaleM2);
						else
							lDbN(ref state, state.resshp, iPrt, iPtr, state.pf.falseM + lSumM / state.pf.scaleM);
					}
				}
			}
		}

		/// <summary>
		/// Treats integer ordinates that differ by at most one unit as equal; for example 99 and
		/// 100 match, 98 and 100 do not.
		/// </summary>
		internal static bool IsNearly(ref DecodeState state, long value, long reference)
		{
			return RTL.__Global.Abs(reference - value) <= 1;
		}

		/// <summary>
		/// Rebuilds polygon parts from a flat run of delta-coded vertices. Part boundaries are
		/// found from the coordinates themselves rather than from a count per part. Then the Z and
		/// M blocks are read over the parts that were found.
		/// </summary>
		internal static void DecodePolygon(ref DecodeState state)
		{
			int iPrt, iPtr;
	
			long lX = 0;
			long lY = 0;
	
			long lZ,lM;
			long lSumX = 0;
			long lSumY = 0;
			long lSumZ,lSumM;
	
			long lLastDX = 0;
			long lLastDY = 0;
			long lOldDX = 0;
			long lOldDY = 0;
	
			bool bPart = true;
	
			int t0 = state._points;
			for(iPtr=1;iPtr<=t0;iPtr++)
			{
				ReadPackedXY(ref state, ref lX, ref lY);
				lSumX += lX;
				lSumY += lY;
	
				// A running sum of exactly (-1, 0) opens a new part and adds no vertex.
				if( lSumX == -1 && lSumY == 0 )
					state.resshp.AddPart();
				else {
					// The first vertex of each part is remembered so the part's closing vertex can
					// be recognised.
					if( bPart == true ) {
						lLastDX = lSumX;
						lLastDY = lSumY;
	
						state.resshp.AddPart();
						bPart = false;
					}
					else {
						// A vertex within one unit of the part's start, or of the last closing
						// vertex, ends the part, and the next vertex opens a new one. For example,
						// the ring (0,0),(10,0),(10,10),(0,0) closes on its fourth vertex.
						if( (IsNearly(ref state, lSumX, lLastDX) && IsNearly(ref state, lSumY, lLastDY)) ||
							(IsNearly(ref state, lSumX, lOldDX) && IsNearly(ref state, lSumY, lOldDY)) ) {	
							bPart = true;
							lOldDX = lSumX;
							lOldDY = lSumY;
						}
					}

					// The closing vertex is still added to the current part before the next part
					// begins.
					if( state.pf.isSecondarySrid == true )
						state.resshp.AddPoint(__Global.GisPoint( state.pf.falseX2 + lSumX / state.pf.scaleXY2, state.pf.falseY2 + lSumY / state.pf.scaleXY2 ));
					else
						state.resshp.AddPoint(__Global.GisPoint( state.pf.falseX + lSumX / state.pf.scaleXY, state.pf.falseY + lSumY / state.pf.scaleXY));
				}
			}
	
			// As in DecodeLine, Z and M running sums carry across parts and follow the part sizes
			// built above.
			if( state.pf.hasElevation == true )
			{
				lSumZ = 0;
				int t1a = state.resshp.GetNumParts() - 1;
				int t2a;
				for(iPrt = 0; iPrt != t1a + 1; iPrt++ )
				{
					t2a = state.resshp.GetPartSize(iPrt) - 1;	
					for( iPtr = 0; iPtr != t2a + 1; iPtr++ ) {
						lZ = ReadPackedInt(ref state, ref state.ptvar, state.len, ref state.count);
						lSumZ += lZ;
						if( state.pf.isSecondarySrid == true )
							gDbJ(ref state, state.resshp, iPrt, iPtr, state.pf.falseZ2 + lSumZ / state.pf.scaleZ2);
						else
							gDbJ(ref state, state.resshp, iPrt, iPtr, state.pf.falseZ + lSumZ / state.pf.scaleZ);
					}
				}
			}
	
			if( state.pf.hasMeasure == true ) 
			{
				lSumM = 0;
				int t1b = state.resshp.GetNumParts() - 1;
				int t2b;
				for(iPrt = 0; iPrt != t1b + 1; iPrt++ )
				{
					t2b = state.resshp.GetPartSize(iPrt) - 1;
					for( iPtr = 0; iPtr != t2b + 1; iPtr++ ) {
						lM = ReadPackedInt(ref state, ref state.ptvar, state.len, ref state.count);
						lSumM += lM;
						if( state.pf.isSecondarySrid == true )
							lDbN(ref state, state.resshp, iPrt, iPtr, state.pf.falseM2 + lSumM / state.pf.scaleM2);
						else
							lDbN(ref state, state.resshp, iPrt, iPtr, state.pf.falseM + lSumM / state.pf.scaleM);
					}
				}
			}
		}
		#endregion // Decode_LayerBits

		#region VBFixShapeEx
		/// <summary>
		/// Repairs state._shp through a temporary topology object. The result is null when the
		/// repaired shape is not a polygon, and fixedFlag is set by FixShapeEx.
		/// </summary>
		internal static DRAROVEL_ShapePolygon FixPolygon(ref EncodeState state, ref bool fixedFlag)
		{
			DRAROVEL_Topology aObj = new DRAROVEL_Topology();
			try
			{
				return aObj.FixShapeEx(state._shp, true, ref fixedFlag) as DRAROVEL_ShapePolygon;
			}
			finally{
				// Runs even when FixShapeEx throws, so the topology object is always freed; the
				// return value was taken before this point.
				object o=aObj;
				RTL.__Global.FreeObject(ref o);aObj=(DRAROVEL_Topology)o;
			}
		}
		#endregion // VBFixShapeEx

		#region VBEncode_LayerBits

		/// <summary>
		/// Moves the write position and byte total forward by size without writing anything.
		/// </summary>
		internal static void AdvanceBuffer(ref EncodeState state, ref int offset, uint size)
		{
			offset += (int)size;
			state.count += (uint)size;
		}

		/// <summary>
		/// Stores one byte; an offset outside the array throws IndexOutOfRangeException.
		/// </summary>
		internal static void WriteBufferByte(ref EncodeState state, ref byte[] buffer, ref int offset, byte value, uint size)
		{
			buffer[offset] = value;
			offset += (int)size;
			state.count += size;
		}

		/// <summary>
		/// Inverse of ReadPackedInt. Example: 100 gives first chunk 100&amp;63 = 36, leaving
		/// 100&gt;&gt;6 = 1, so it writes 36|128 = 164 and then 1. The caller's variable is negated
		/// and shifted to zero, so callers pass a scratch copy.
		/// </summary>
		internal static void WritePackedInt(ref EncodeState state, ref byte[] buffer, ref int offset, ref long value)
		{
			byte chunk;
			bool first = true;
			// The magnitude is encoded and the sign travels in bit 64 of the first byte.
			bool negative = (value < 0);
			if(negative==true)
				value = -value;

			// In the older format, magnitudes above int.MaxValue do not fit the five bytes the
			// buffer holds per value, so the shape is refused rather than written a value short.
			if( state.pg.isNewVersion == true ) {
				if( value > long.MaxValue )
					return;
			}
			else {
				if( value > int.MaxValue)
					throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "", 0 ) ;
			}

			for(;;)
			{
				if(first == true)
				{
					// The first byte carries only 6 magnitude bits because bit 64 holds the sign.
					chunk = (byte)((byte)(value) & 63);
					value = value >> 6;
					if( negative == true )
						chunk |= 64;

					if(value != 0)
					{
						chunk |= 128;
						WriteBufferByte(ref state, ref buffer, ref offset, chunk, 1);
					}
					else
					{
						WriteBufferByte(ref state, ref buffer, ref offset, chunk, 1);
						break;
					}
					first = false;
				}
				else
				{
					// Later bytes carry 7 bits each, with bit 128 set while more bits remain.
					chunk = (byte)((byte)(value) & 127);
					value = value >> 7;
					if(value != 0)
					{
						chunk |= 128;
						WriteBufferByte(ref state, ref buffer, ref offset, chunk, 1);
					}
					else
					{
						WriteBufferByte(ref state, ref buffer, ref offset, chunk, 1);
						break;
					}	
				}
			}
		}

		/// <summary>
		/// Writes X then Y at the buffer's current offset.
		/// </summary>
		internal static void WritePackedXY(ref EncodeState state, ref long x, ref long y)
		{
			WritePackedInt(ref state, ref state.vr, ref state.vr_off, ref x);
			WritePackedInt(ref state, ref state.vr, ref state.vr_off, ref y);
		}

		/// <summary>
		/// Writes the shape's first vertex as integers, using round((X - falseX) * scaleXY). For
		/// example, X 1002.5, falseX 1000 and scaleXY 100 give 250. Only the primary origins and
		/// scales are used here. The decoder reads Z and M by the layer's flags, so the shape must
		/// carry them to match.
		/// </summary>
		internal static void EncodePoint(ref EncodeState state)
		{
			DRAROVEL_Point3D pold = state.shp.GetPoint3D(0, 0);
			long ldy = RTL.__Global.RoundS((pold.X - state.pg.falseX) * state.pg.scaleXY);
			long ldx = RTL.__Global.RoundS((pold.Y - state.pg.falseY) * state.pg.scaleXY);

			// The variable holding X is passed first, keeping X-before-Y order despite the names.
			WritePackedXY(ref state, ref ldy, ref ldx);
			long ldz, ldm;
		  	
			DRAROVEL_DimensionType dimType = state.shp.Dimension;
			// Z and M are written only for a dimension type with a third ordinate and only when
			// the shape holds that array.
			if (dimType == DRAROVEL_DimensionType.XYZ ||
				dimType == DRAROVEL_DimensionType.XYM ||
				dimType == DRAROVEL_DimensionType.XYZM)
			{
				if (state.shp.PointsZ != null)
				{
					ldz = RTL.__Global.RoundS((pold.Z - state.pg.falseZ) * state.pg.scaleZ);
					WritePackedInt(ref state, ref state.vr, ref state.vr_off, ref ldz);
				}
				if (state.shp.PointsM != null)
				{
					ldm = RTL.__Global.RoundS((pold.M - state.pg.falseM) * state.pg.scaleM);
					WritePackedInt(ref state, ref state.vr, ref state.vr_off, ref ldm);
				}
			}		
		}

		/// <summary>
		/// Writes the first vertex against the false origin and each later vertex as the scaled,
		/// rounded difference from the one before it. The Z block follows all X,Y pairs, and then
		/// the M block.
		/// </summary>
		internal static void EncodeLine(ref EncodeState state)
		{
			DRAROVEL_Point3D pold = __Global.GisPoint3D(0, 0, 0); //Get pointer to previous point
             
			DRAROVEL_Point3D pnew;
			int iPtr;
			long ldx, ldy, ldz, ldm, tdz, tdm, tdx, tdy;
			int t0 = state.shp.GetNumPoints() - 1;
			for(iPtr = 0; iPtr != t0 + 1; iPtr++ )
			{
				pnew = state.shp.GetPoint3D(0, iPtr);
				// Example: X values 1001 and 1003.5, with falseX 1000 and scaleXY 100, give 100
				// then 250. DecodeLine sums these back to 350, which is 1003.5.
				if( iPtr == 0 ) {
					tdx = RTL.__Global.RoundS((pnew.X - state.pg.falseX) * state.pg.scaleXY);
					tdy = RTL.__Global.RoundS((pnew.Y - state.pg.falseY) * state.pg.scaleXY);
				}
				else {
					tdx = RTL.__Global.RoundS((pnew.X - pold.X) * state.pg.scaleXY);
					tdy = RTL.__Global.RoundS((pnew.Y - pold.Y) * state.pg.scaleXY);
				}
 
				// The previous vertex keeps unrounded coordinates, so each difference is rounded
				// once from the real geometry.
				pold = __Global.GisPoint3D(pnew.X,
							   pnew.Y,
							   pnew.Z);
 
				ldy = tdx;
				ldx = tdy;

				WritePackedXY(ref state, ref ldy, ref ldx);
			}

			// On the first vertex the iPtr == 0 branch uses the false origin, so whatever is left
			// in pold from the XY loop is not used.
			if( state.shp.PointsZ != null) {
				int t1a = state.shp.GetNumPoints() - 1;
				for(iPtr = 0; iPtr != t1a + 1; iPtr++ )
				{
					pnew = state.shp.GetPoint3D(0, iPtr);
					if( iPtr == 0 )
						tdz = RTL.__Global.RoundS((pnew.Z - state.pg.falseZ) * state.pg.scaleZ);
					else
						tdz = RTL.__Global.RoundS((pnew.Z - pold.Z) * state.pg.scaleZ);
 
					pold = __Global.GisPoint3D(pnew.X,
							   pnew.Y,
							   pnew.Z);
 
					ldz = tdz;
					WritePackedInt(ref state, ref state.vr, ref state.vr_off, ref ldz);
				}
			}
 
			if( state.shp.PointsM != null)
			{
				int t1b = state.shp.GetNumPoints() - 1;
				for(iPtr = 0; iPtr != t1b + 1; iPtr++ )
				{
					pnew = state.shp.GetPoint3D(0, iPtr);
					if( iPtr == 0 )
						tdm = RTL.__Global.RoundS((pnew.M - state.pg.falseM) * state.pg.scaleM);
					else
						tdm = RTL.__Global.RoundS((pnew.M - pold.M) * state.pg.scaleM);
 
					pold = __Global.GisPoint3D(pnew.X,
							   pnew.Y,
							   pnew.Z,
							   pnew.M);
 
					ldm = tdm;
					WritePackedInt(ref state, ref state.vr, ref state.vr_off, ref ldm);
				}
			}
		}
		
		/// <summary>
		/// Encodes every part in order as X,Y deltas, then all Z values, then all M values, each
		/// block walked part by part. Only the very first vertex of the shape is written against
		/// the false origin.
		/// </summary>
		internal static void EncodeParts(ref EncodeState state)
		{
			DRAROVEL_Point3D pold, pnew;
			int iPtr, iPrt;
			long ldx, ldy, ldz, ldm, tdz, tdm, tdx, tdy;
			int t0 = state.shp.GetNumParts() - 1;

			for( iPrt = 0; iPrt != t0 + 1; iPrt++ )
			{
				// At each part's start the reference resets to the shape's first vertex, so a
				// later part's first vertex is written as its offset from that vertex.
				pold = state.shp.GetPoint3D(0, 0); //Get pointer to previous point
				int t1a = state.shp.GetPartSize(iPrt) - 1;

				for( iPtr = 0; iPtr != t1a + 1; iPtr++ )
				{
					pnew = state.shp.GetPoint3D(iPrt, iPtr);
					if( (iPrt == 0) && (iPtr == 0) ) {
						tdx = RTL.__Global.RoundS((pnew.X - state.pg.falseX) * state.pg.scaleXY);
						tdy = RTL.__Global.RoundS((pnew.Y - state.pg.falseY) * state.pg.scaleXY);
					}
					else {
						tdx = RTL.__Global.RoundS((pnew.X - pold.X) * state.pg.scaleXY);
						tdy = RTL.__Global.RoundS((pnew.Y - pold.Y) * state.pg.scaleXY);
					}
 
					pold = __Global.GisPoint3D(pnew.X,
							   pnew.Y,
							   pnew.Z);
 
					ldy = tdx;
					ldx = tdy;
 
					WritePackedXY(ref state, ref ldy, ref ldx);
				}
			}
 
			// The Z and M blocks repeat the same walk and reset, so their deltas follow the same
			// reference points.
			if( state.shp.PointsZ != null ) {
				int t1b = state.shp.GetNumParts() - 1;
				for( iPrt = 0; iPrt != t1b + 1; iPrt++ )
				{
					pold = state.shp.GetPoint3D(0, 0); //Get pointer to previous point
					int t1c = state.shp.GetPartSize(iPrt) - 1;
					for( iPtr = 0; iPtr != t1c + 1; iPtr++ )
					{
						pnew = state.shp.GetPoint3D(iPrt, iPtr);
						if( (iPrt == 0) && (iPtr == 0) )
							tdz = RTL.__Global.RoundS((pnew.Z - state.pg.falseZ) * state.pg.scaleZ);
						else
							tdz = RTL.__Global.RoundS((pnew.Z - pold.Z) * state.pg.scaleZ);
 
						pold = __Global.GisPoint3D(pnew.X,
								   pnew.Y,
								   pnew.Z);
 
						ldz = tdz;
						WritePackedInt(ref state, ref state.vr, ref state.vr_off, ref ldz);
					}
				}
			}
 
			if( state.shp.PointsM != null ) {
				int t1d = state.shp.GetNumParts() - 1;
				for( iPrt = 0; iPrt != t1d + 1; iPrt++ )
				{
					pold = state.shp.GetPoint3D(0, 0); //Get pointer to previous point
					int t1e = state.shp.GetPartSize(iPrt) - 1;
					for( iPtr = 0; iPtr != t1e + 1; iPtr++ )
					{
						pnew = state.shp.GetPoint3D(iPrt, iPtr);
						if( (iPrt == 0) && (iPtr == 0) )
							tdm = RTL.__Global.RoundS((pnew.M - state.pg.falseM) * state.pg.scaleM);
						else
							tdm = RTL.__Global.RoundS((pnew.M - pold.M) * state.pg.scaleM);
 
						pold = __Global.GisPoint3D(pnew.X,
								   pnew.Y,
								   pnew.Z,
								   pnew.M);
 
						ldm = tdm;
						WritePackedInt(ref state, ref state.vr, ref state.vr_off, ref ldm);
					}
				}
			}
		}
		#endregion // VBEncode_LayerBits

		#region VBBuildSQL

		/// <summary>
		/// Only point shapes get an SDO_POINT_TYPE, built from the first vertex with a NULL Z.
		/// Every other shape type yields the SQL literal NULL.
		/// </summary>
		internal static string BuildSdoPoint(ref SqlGeometryInfo info)
		{
			string result;
			if( info._shape.ShapeType == DRAROVEL_ShapeType.Point) {
				result = "MDSYS.SDO_POINT_TYPE(" + RTL.__Global.DotFloatToStr(info._shape.GetPoint(0, 0).X) + "," + RTL.__Global.DotFloatToStr(info._shape.GetPoint(0, 0).Y) +",NULL)";
			}
			else
				result =  "NULL";
			return result;
		}

		/// <summary>
		/// Builds one triplet per part: the start offset, then the element type and interpretation.
		/// Arc parts get "2,1". For any other shape type, the first part is "1003,1" and later
		/// parts are "2003,1". A shape with no parts gives an empty array. On a 3D layer, parts of
		/// 4 and 5 vertices make the second offset 4*3+1 = 13.
		/// </summary>
		internal static string BuildSdoElemInfo(ref SqlGeometryInfo info)
		{
			int iPrt, iPtr;

			string sp = "MDSYS.SDO_ELEM_INFO_ARRAY(";
			iPtr = 0;
			int t0 = info._shape.GetNumParts() - 1;
			for(iPrt = 0; iPrt != t0 + 1; iPrt++ )
			{		
				if( iPrt == 0 )
					sp += "1,";
				else
					sp += RTL.__Global.IntToStr(iPtr * GetSdoDimension(ref info) + 1) + ",";

				if( info._shape.ShapeType == DRAROVEL_ShapeType.Arc)
					sp += "2,1";
				else if( iPrt == 0 )
					sp += "1003,1";
				else
					sp += "2003,1";

				// The offset counts ordinates from 1, so with 2D parts of 4 and 5 points the second
				// triplet starts at 9.
				iPtr += info._shape.GetPartSize(iPrt);
				if( iPrt != info._shape.GetNumParts() -1 )
					sp += ",";
			}
			sp += ")";
			return sp;
		}

		/// <summary>
		/// Emits X,Y pairs, or X,Y,Z for three-dimensional layers, then trims the final comma. An empty shape gives a length of -1
		/// here.
		/// </summary>
		internal static string BuildSdoOrdinates(ref SqlGeometryInfo info)
		{
			int iPrt, iPtr;
			string sp = "";
			int t0 = info._shape.GetNumParts() - 1;
			for(iPrt = 0; iPrt != t0 + 1; iPrt++ )
			{
				int t1 = info._shape.GetPartSize(iPrt) - 1;	
				for( iPtr = 0; iPtr != t1 + 1; iPtr++ )
				{
					sp = RTL.__Global.Format("%s%s,%s,", new object[]{ sp, RTL.__Global.DotFloatToStr(info._shape.GetPoint(iPrt, iPtr).X), RTL.__Global.DotFloatToStr(info._shape.GetPoint(iPrt, iPtr).Y) });
					// Z is added only when the layer, not the shape, is three-dimensional; M is
					// never emitted.
					if( GetSdoDimension(ref info) == 3 )
						sp += RTL.__Global.DotFloatToStr(info._shape.GetPoint3D(iPrt, iPtr).Z) + ",";
				}
			}

			string r = sp;
			int s;
			if (r != null) s = r.Length; else s = 0;
			// Drops the trailing comma, so "x,y," becomes "x,y" inside the array.
			RTL.__Global.SetLengthStr(ref sp, s-1);
			string result;
			result = RTL.__Global.Format("MDSYS.SDO_ORDINATE_ARRAY(%s)", new object[]{ sp });
			return result;
		}

		/// <summary>
		/// Uses the layer's default dimension. Any type with Z counts as 3 and everything else as
		/// 2, so a measure alone does not add an ordinate.
		/// </summary>
		internal static int GetSdoDimension(ref SqlGeometryInfo info)
		{
			int result;
			DRAROVEL_DimensionType type= info.ph.DefaultDimension;
			switch (type)
			{
				case DRAROVEL_DimensionType.XYZM:
					result = 3;
					break;
				case DRAROVEL_DimensionType.XYZ:
					result = 3;
					break;
				case DRAROVEL_DimensionType.XY:
					result = 2;
					break;
				case DRAROVEL_DimensionType.XYM:
					result = 2;
					break;
				default:	
					result = 2;
					break;
			}
			return result;
		}

		/// <summary>
		/// Returns the layer dimension times 1000 plus a type code: 1 for point, 2 for arc, 3 for
		/// polygon, 5 for multipoint and 0 for anything else. For example, a polygon on an XYZ
		/// layer gives 3003, and an unlisted type on a 2D layer gives 2000.
		/// </summary>
		internal static int GetSdoGeometryType(ref SqlGeometryInfo info)
		{
			int result;
			switch(info._shape.ShapeType)
			{
				case DRAROVEL_ShapeType.Point:
					result = 1;
					break;
				case DRAROVEL_ShapeType.Arc:
					result = 2;
					break;
				case DRAROVEL_ShapeType.Polygon:
					result = 3;
					break;
				case DRAROVEL_ShapeType.MultiPoint:
					result = 5;
					break;
				default:
					result = 0;
					break;
			}
			result += GetSdoDimension(ref info) * 1000;
			return result;
		}

		/// <summary>
		/// Maps exact, case-sensitive pattern strings to relate mask keywords, and returns any
		/// unlisted string unchanged. "T" and "0" both map to ANYINTERACT. Several patterns share
		/// OVERLAPBDYINTERSECT, TOUCH and ANYINTERACT.
		/// </summary>
		internal static string MapRelationMask(ref SqlGeometryInfo info, string mask)
		{
			string s;
			if(mask == "T*F**FFF")
				s = "EQUAL";
			else if(mask == "FF*FF")
				s = "DISJOINT";
			else if(mask == new string('T', 1))
				s = "ANYINTERACT";
			else if(mask == "*T")
				s = "OVERLAPBDYINTERSECT";
			else if(mask == "***T")
				s = "OVERLAPBDYINTERSECT";
			else if(mask == "****T")
				s = "OVERLAPBDYINTERSECT";
			else if(mask == "T*F**F")
				s = "INSIDE";
			else if(mask == "T*****FF")
				s = "CONTAINS";
			else if(mask == "T*T***T")
				s = "OVERLAPBDYDISJOINT";
			else if(mask == "F**T")
				s = "TOUCH";
			else if(mask == "F***T")
				s = "TOUCH";
			else if(mask == "T*T")
				s = "ANYINTERACT";
			else if(mask == new string('0', 1))
				s = "ANYINTERACT";
			else if(mask == "T********")
				s = "ANYINTERACT";
			else
				s = mask;

			return s;
		}

		/// <summary>
		/// Writes the lower-left then upper-right corner as "xmin,ymin,xmax,ymax". On a 3D layer
		/// each corner gets a 0 for Z, giving "xmin,ymin,0,xmax,ymax,0".
		/// </summary>
		internal static string BuildExtentOrdinates(ref SqlGeometryInfo info, DRAROVEL_Extent extent)
		{
			string result;
			if( GetSdoDimension(ref info) == 2 )
				result = RTL.__Global.Format("%s,%s,%s,%s", new object[]{ RTL.__Global.DotFloatToStr(info.ex.XMin), RTL.__Global.DotFloatToStr(info.ex.YMin), RTL.__Global.DotFloatToStr(info.ex.XMax), RTL.__Global.DotFloatToStr(info.ex.YMax) });
			else
				result = RTL.__Global.Format("%s,%s,%s,%s,%s,%s", new object[]{ RTL.__Global.DotFloatToStr(info.ex.XMin), RTL.__Global.DotFloatToStr(info.ex.YMin), '0', RTL.__Global.DotFloatToStr(info.ex.XMax), RTL.__Global.DotFloatToStr(info.ex.YMax), '0' });
			return result;
		}
		#endregion //VBBuildSQL

		#endregion //utilities
	}
}
