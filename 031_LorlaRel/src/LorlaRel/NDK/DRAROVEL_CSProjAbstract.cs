using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Base of all projections. Coordinates are handed in as longitude/latitude in radians and
	///   come back as metres (and the reverse). A derived projection works on the unit ellipsoid:
	///   projectPre gives it the longitude relative to the central meridian, projectPost scales its
	///   result by the semi-major axis and adds the false easting/northing; unprojectPre and
	///   unprojectPost undo both. A point that cannot be (un)projected comes back as 1.7e+308.
	/// </summary>
	public abstract partial class DRAROVEL_CSProjAbstract
	{
		internal const double NO_VALUE = 1.7e+308;

		protected internal int FEPSG;
		protected internal string FWKT;
		protected internal DRAROVEL_CSProjParameters FParameters;
		protected internal DRAROVEL_CSProjType FSubtype;
		protected internal int FParametersSet;
		protected internal bool FIsPureCylindrical;
		protected internal bool FIsRevertible;
		protected internal bool FIsEllipsoid;
		protected internal bool FIsSpheroid;
		protected internal string FDescription;

		/// <summary>
		///   Error of the last operation: 0 none, 100 point out of reach, 101 unusable parameters.
		/// </summary>
		protected internal int FError;

		/// <summary>
		///   Semi-major axis of the ellipsoid in metres.
		/// </summary>
		protected internal double FSemiMajor;

		/// <summary>
		///   Squared eccentricity of the ellipsoid (0 on a sphere).
		/// </summary>
		protected internal double FEccentricitySq;

		/// <summary>
		///   Eccentricity of the ellipsoid.
		/// </summary>
		protected internal double FEccentricity;

		/// <summary>
		///   1 - squared eccentricity.
		/// </summary>
		protected internal double FOneMinusEccentricitySq;

		/// <summary>
		///   Latitude of origin in radians.
		/// </summary>
		protected internal double FLatitudeOfOrigin;

		/// <summary>
		///   Scale factor a projection applies itself.
		/// </summary>
		protected internal double FScaleFactor;

		/// <summary>
		///   Parameters are usable; cleared by a projection whose datumChanged rejects them.
		/// </summary>
		protected internal bool FParametersValid;

		/// <summary>
		///   Area (radians) where the projection gives usable results.
		/// </summary>
		protected internal DRAROVEL_Extent FValidity;

		protected DRAROVEL_CSProjAbstract( int _epsg, string _wkt )
		{
			FEPSG = _epsg;
			FWKT = _wkt ?? "";
			FParameters = new DRAROVEL_CSProjParameters();
			FDescription = "";
			// WGS 84 until a datum is given.
			setEllipsoid( 6378137.0, 298.257223563 );
		}

		private void setEllipsoid( double _semiMajor, double _inverseFlattening )
		{
			FSemiMajor = _semiMajor;
			double f = _inverseFlattening == 0 ? 0 : 1 / _inverseFlattening;
			FEccentricitySq = f * ( 2 - f );
			FEccentricity = Math.Sqrt( FEccentricitySq );
			FOneMinusEccentricitySq = 1 - FEccentricitySq;
		}

		/// <summary>
		///   Re-reads the ellipsoid and parameters; derived projections recompute their constants
		///   after calling this.
		/// </summary>
		protected internal virtual void datumChanged()
		{
			FParametersValid = true;
			FError = 0;
			FLatitudeOfOrigin = FParameters.LatitudeOfOrigin;
			FScaleFactor = FParameters.ScaleFactor;
		}

		/// <summary>
		///   Sets the ellipsoid (semi-major axis in metres, inverse flattening; 0 for a sphere).
		/// </summary>
		public void SetEllipsoid( double _semiMajor, double _inverseFlattening )
		{
			setEllipsoid( _semiMajor, _inverseFlattening );
			datumChanged();
		}

		protected internal void set_Validity( double _lonCenter, double _lonRange, double _latCenter, double _latRange )
		{
			set_Validity( _lonCenter, _lonRange, -Math.PI, Math.PI, _latCenter, _latRange, -Consts.HALF_PI, Consts.HALF_PI );
		}

		protected internal void set_Validity( double _lonCenter, double _lonRange, double _latCenter, double _latRange,
		                                      double _latMin, double _latMax )
		{
			set_Validity( _lonCenter, _lonRange, -Math.PI, Math.PI, _latCenter, _latRange, _latMin, _latMax );
		}

		/// <summary>
		///   The area is centre +/- range on each axis, cut to min..max.
		/// </summary>
		protected internal void set_Validity( double _lonCenter, double _lonRange, double _lonMin, double _lonMax,
		                                      double _latCenter, double _latRange, double _latMin, double _latMax )
		{
			FValidity = new DRAROVEL_Extent( Math.Max( _lonCenter - _lonRange, _lonMin ),
			                                 Math.Max( _latCenter - _latRange, _latMin ),
			                                 Math.Min( _lonCenter + _lonRange, _lonMax ),
			                                 Math.Min( _latCenter + _latRange, _latMax ) );
		}

		private static double normalizeLongitude( double _lon )
		{
			while( _lon > Math.PI )
				_lon -= 2 * Math.PI;
			while( _lon < -Math.PI )
				_lon += 2 * Math.PI;
			return _lon;
		}

		protected internal void projectPre( DRAROVEL_Point3D _coords, ref double _lambda, ref double _phi )
		{
			FError = 0;
			_lambda = normalizeLongitude( _coords.X - FParameters.CentralMeridian );
			_phi = _coords.Y;
		}

		protected internal void projectPost( ref DRAROVEL_Point3D _coords, double _x, double _y )
		{
			if( _x >= NO_VALUE || _y >= NO_VALUE )
			{
				_coords.X = NO_VALUE;
				_coords.Y = NO_VALUE;
				return;
			}
			_coords.X = _x * FSemiMajor + FParameters.FalseEasting;
			_coords.Y = _y * FSemiMajor + FParameters.FalseNorthing;
		}

		protected internal void unprojectPre( DRAROVEL_Point3D _coords, ref double _x, ref double _y )
		{
			FError = 0;
			_x = ( _coords.X - FParameters.FalseEasting ) / FSemiMajor;
			_y = ( _coords.Y - FParameters.FalseNorthing ) / FSemiMajor;
		}

		protected internal void unprojectPost( ref DRAROVEL_Point3D _coords, double _lambda, double _phi )
		{
			if( _lambda >= NO_VALUE || _phi >= NO_VALUE )
			{
				_coords.X = NO_VALUE;
				_coords.Y = NO_VALUE;
				return;
			}
			_coords.X = normalizeLongitude( _lambda + FParameters.CentralMeridian );
			_coords.Y = _phi;
		}

		/// <summary>
		///   Coefficients of the meridian distance for squared eccentricity _es.
		/// </summary>
		protected internal double[] meridianDistanceFactors( double _es )
		{
			double[] en = new double[ 5 ];
			en[ 0 ] = 1 - _es * ( .25 + _es * ( .046875 + _es * ( .01953125 + _es * .01068115234375 ) ) );
			en[ 1 ] = _es * ( .75 - _es * ( .046875 + _es * ( .01953125 + _es * .01068115234375 ) ) );
			double t = _es * _es;
			en[ 2 ] = t * ( .46875 - _es * ( .01302083333333333333 + _es * .00712076822916666666 ) );
			t *= _es;
			en[ 3 ] = t * ( .36458333333333333333 - _es * .00569661458333333333 );
			en[ 4 ] = t * _es * .3076171875;
			return en;
		}

		/// <summary>
		///   Meridian distance from the equator to latitude _phi on the unit ellipsoid.
		/// </summary>
		protected internal double zNPL( double _phi, double _sinPhi, double _cosPhi, double[] _en )
		{
			_cosPhi *= _sinPhi;
			_sinPhi *= _sinPhi;
			return _en[ 0 ] * _phi - _cosPhi * ( _en[ 1 ] + _sinPhi * ( _en[ 2 ] + _sinPhi * ( _en[ 3 ] + _sinPhi * _en[ 4 ] ) ) );
		}

		/// <summary>
		///   Radius of the parallel (relative to the semi-major axis) for squared eccentricity _es.
		/// </summary>
		protected internal double CNPP( double _sinPhi, double _cosPhi, double _es )
		{
			return _cosPhi / Math.Sqrt( 1 - _es * _sinPhi * _sinPhi );
		}

		/// <summary>
		///   Conformal latitude function t of latitude _phi for eccentricity _e.
		/// </summary>
		protected internal double LNPc( double _phi, double _sinPhi, double _e )
		{
			_sinPhi *= _e;
			return Math.Tan( .5 * ( Consts.HALF_PI - _phi ) ) / Math.Pow( ( 1 - _sinPhi ) / ( 1 + _sinPhi ), .5 * _e );
		}

		public int EPSG
		{
			get { return FEPSG; }
		}

		public string WKT
		{
			get { return FWKT; }
		}

		public string Description
		{
			get { return FDescription; }
		}

		public DRAROVEL_CSProjType Subtype
		{
			get { return FSubtype; }
		}

		public int ParametersSet
		{
			get { return FParametersSet; }
		}

		public bool IsRevertible
		{
			get { return FIsRevertible; }
		}

		public int Error
		{
			get { return FError; }
		}

		public DRAROVEL_Extent Validity
		{
			get { return FValidity; }
		}

		/// <summary>
		///   Projection parameters; setting them recomputes the projection's constants.
		/// </summary>
		public DRAROVEL_CSProjParameters Parameters
		{
			get { return FParameters; }
			set
			{
				FParameters = value;
				datumChanged();
			}
		}

		public abstract DRAROVEL_CSProjAbstract CreateCopy();

		/// <summary>
		///   Longitude/latitude (radians) to metres, in place.
		/// </summary>
		public abstract void Project3D_Ref( ref DRAROVEL_Point3D _coords );

		/// <summary>
		///   Metres to longitude/latitude (radians), in place.
		/// </summary>
		public abstract void Unproject3D_Ref( ref DRAROVEL_Point3D _coords );

		public virtual MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}

		/// <summary>
		///   Class reference of a projection.
		/// </summary>
		public class MetaClass
		{
			public static readonly MetaClass Instance = new MetaClass();

			protected internal MetaClass()
			{
			}

			public virtual Type ActualType()
			{
				return typeof( DRAROVEL_CSProjAbstract );
			}

			public static implicit operator Type( MetaClass aInst )
			{
				return aInst.ActualType();
			}

			public virtual object @new( int _epsg, string _wkt )
			{
				throw new Exception( "abstract method" );
			}
		}
	}
}
