/*
 * Moves points between this system and radian geographic form by converting degrees to radians,
 * and ToCS, FromCS and ToWGS build on this. ToGeocs and FromGeocs scale only X and Y. The 3D forms
 * carry Z and M through unchanged, and the _Ref methods write the 3D result back over the caller's
 * point. The extent methods convert two opposite corners and reorder them. Assign copies the code,
 * name and text of another system.
 */
using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Conversion to and from geocentric-geographic form (radians): a geographic system converts
	///   degrees to radians; projected systems override these with their projection.
	/// </summary>
	public partial class DRAROVEL_CSCoordinateSystem
	{
		/// <summary>
		/// Code 0 with empty text: Equals then compares empty texts, so two systems built this way
		/// are equal.
		/// </summary>
		public DRAROVEL_CSCoordinateSystem() : this( 0, "Unknown", "" )
		{
		}

		/// <summary>
		/// The name comes from the code: 4326 gives "EPSG:4326", and 0 gives "Unknown".
		/// </summary>
		public DRAROVEL_CSCoordinateSystem( int _epsg, string _wkt ) : this( _epsg, _epsg == 0 ? "Unknown" : "EPSG:" + _epsg, _wkt )
		{
		}

		/// <summary>
		///   Takes code, name and text of _source.
		/// </summary>
		public virtual void Assign( object _source )
		{
			// Null or any other type fails the pattern and throws.
			if ( !( _source is DRAROVEL_CSCoordinateSystem src ) )
				throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "Assign", 0 );
			EPSG = src.EPSG;
			Name = src.Name;
			WKT  = src.WKT;
		}

		public virtual DRAROVEL_Point ToGeocs( DRAROVEL_Point _coords )
		{
			// X and Y go through DegToRad separately; nothing here wraps or bounds them.
			return new DRAROVEL_Point( LorlaRel.RTL.__Global.DegToRad( _coords.X ), LorlaRel.RTL.__Global.DegToRad( _coords.Y ) );
		}

		public virtual DRAROVEL_Point3D ToGeocs3D( DRAROVEL_Point3D _coords )
		{
			// Only the horizontal axes change units.
			return new DRAROVEL_Point3D( LorlaRel.RTL.__Global.DegToRad( _coords.X ), LorlaRel.RTL.__Global.DegToRad( _coords.Y ), _coords.Z, _coords.M );
		}

		public virtual DRAROVEL_Point FromGeocs( DRAROVEL_Point _coords )
		{
			return new DRAROVEL_Point( LorlaRel.RTL.__Global.RadToDeg( _coords.X ), LorlaRel.RTL.__Global.RadToDeg( _coords.Y ) );
		}

		public virtual DRAROVEL_Point3D FromGeocs3D( DRAROVEL_Point3D _coords )
		{
			return new DRAROVEL_Point3D( LorlaRel.RTL.__Global.RadToDeg( _coords.X ), LorlaRel.RTL.__Global.RadToDeg( _coords.Y ), _coords.Z, _coords.M );
		}

		/// <summary>
		///   Converts _coords in place to WGS 84 geographic radians.
		/// </summary>
		public virtual void ToWGS3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			// Because ToGeocs3D is virtual, an override of it also changes what ToWGS returns.
			_coords = ToGeocs3D( _coords );
		}

		public virtual void FromWGS3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			_coords = FromGeocs3D( _coords );
		}

		public virtual DRAROVEL_Extent ExtentFromWGS( DRAROVEL_Extent _extent )
		{
			// Only two corners are converted; Min and Max keep the result ordered even if the
			// conversion swaps which corner is smaller.
			var a = FromGeocs( new DRAROVEL_Point( _extent.XMin, _extent.YMin ) );
			var b = FromGeocs( new DRAROVEL_Point( _extent.XMax, _extent.YMax ) );
			return __Global.GisExtent( Math.Min( a.X, b.X ), Math.Min( a.Y, b.Y ), Math.Max( a.X, b.X ), Math.Max( a.Y, b.Y ) );
		}

		public virtual DRAROVEL_Extent ExtentToWGS( DRAROVEL_Extent _extent )
		{
			// Same two-corner scheme as ExtentFromWGS, in the other direction.
			var a = ToGeocs( new DRAROVEL_Point( _extent.XMin, _extent.YMin ) );
			var b = ToGeocs( new DRAROVEL_Point( _extent.XMax, _extent.YMax ) );
			return __Global.GisExtent( Math.Min( a.X, b.X ), Math.Min( a.Y, b.Y ), Math.Max( a.X, b.X ), Math.Max( a.Y, b.Y ) );
		}
	}
}
