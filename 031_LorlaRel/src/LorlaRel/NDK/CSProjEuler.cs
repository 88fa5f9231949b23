/*
 * Spherical conic map projections that share one set of formulas: DRAROVEL_CSProjEuler holds the
 * math, and each subclass only chooses a formula variant, default standard parallels and a
 * validity extent. Whenever the parameters change, datumChanged derives a cone constant and radius
 * constants from the two standard parallels and the latitude of origin, and stores them in fields
 * that Project3D_Ref and Unproject3D_Ref then read. Projecting turns latitude into the radius of a
 * circle and longitude into an angle around the cone's apex, then into x and y offset by
 * rhoOrigin; unprojecting undoes those steps in reverse. The switch on projectionVariant has to
 * stay in step across all three methods, and constructors call datumChanged so the fields are
 * filled before any point is projected.
 */
namespace LorlaRel.NDK
{

using System;
using static LorlaRel.RTL.__Global;

	/// <summary>
	///   Implements the Euler projection. The formulas are taken from
	///   Snyder, J. P., and Voxland, P. M., Album of Map Projections USGS Professional Paper 1453, 1989.
	///   and from the GEOTRANS (Geographic translator) Software (Release 2.4 June 1996).
	/// </summary>
	public class DRAROVEL_CSProjEuler : DRAROVEL_CSProjAbstract
	{

		#region .pivate

		/// <summary>
		/// Scales longitude into the angle around the apex: Project3D_Ref multiplies by it and
		/// Unproject3D_Ref divides by it. The meanParallel guard in datumChanged keeps its
		/// Sin(meanParallel) factor away from zero.
		/// </summary>
		internal double coneConstant;

		/// <summary>
		/// Additive constant of the radius formula: in the default variants a parallel's radius is
		/// rhoBase minus its latitude, and Murdoch II adds a tangent term to it instead.
		/// </summary>
		internal double  rhoBase;

		/// <summary>
		/// For variants 0 to 4 and 6, this equals the forward radius at the latitude of origin.
		/// Where L is zero, that parallel therefore lands at y = 0.
		/// </summary>
		internal double rhoOrigin;

		/// <summary>
		/// Midpoint of the standard parallels, in radians; the constructors convert their degree
		/// defaults with DegToRad.
		/// </summary>
		internal double meanParallel;

		/// <summary>
		/// 1 / tan(meanParallel), used by the perspective conic inverse.
		/// </summary>
		internal double cotMeanParallel;

		/// <summary>
		/// Cosine of half the spread between the parallels, which scales the perspective conic
		/// radius; only variant 4 sets or reads it.
		/// </summary>
		internal double cosHalfDelta;

		/// <summary>
		/// Picks the formula set in all three switches: 0 Euler, 1 Murdoch I, 2 Murdoch II, 3
		/// Murdoch III, 4 perspective conic, 5 Tissot, 6 Vitkovsky I.
		/// </summary>
		internal int projectionVariant;

		#endregion

		/// <inheritdoc/>
		protected internal override void datumChanged()
		{
			base.datumChanged();

			double alpha, pp_;
			double lam_1 = FParameters.StandardParallel_1;
			double lam_2 = FParameters.StandardParallel_2;

			// For example, parallels of 30° and 60° give alpha 15° (0.2618 rad) and meanParallel
			// 45° (0.7854 rad). Swapping the parallels only flips the sign of alpha, and every
			// variant absorbs that through even ratios such as Sin(alpha)/alpha or Cos(alpha).
			alpha = .5 * (lam_2 - lam_1);
			meanParallel = .5 * (lam_2 + lam_1);

			// Equal parallels (alpha near 0) would make Sin(alpha)/alpha a 0/0. Parallels
			// symmetric about the equator (mean near 0) would zero Tan(meanParallel) and the cone
			// constant. Both cases are rejected with error 101, and the cached constants keep
			// their earlier values.
			if (Abs(alpha) < 1E-7 || Abs(meanParallel) < 1E-7)
			{
				FError = 101;

				FParametersValid = false;

				return;
			}

			switch (projectionVariant)
			{
				case 5:  // Tissot

					// Tissot example: parallels of 29.5° and 45.5° give alpha 8° and mean 37.5°,
					// so coneConstant is about 0.6088, pp_ is cos 8° ≈ 0.9903, and rhoBase ≈
					// 0.6147 + 1.6267 ≈ 2.2414.
					coneConstant = Sin(meanParallel);
					pp_ = Cos(alpha);
					rhoBase = coneConstant / pp_ + pp_ / coneConstant;
					// rhoBase = n/p + p/n has a magnitude of at least 2 and the same sign as n,
					// while 2 sin(origin) stays within ±2. The quotient under the root is
					// therefore not negative while |alpha| is below a right angle. With an origin
					// of 0 it gives sqrt(2.2414 / 0.6088) ≈ 1.919.
					rhoOrigin = Sqrt((rhoBase - 2 * Sin(FLatitudeOfOrigin)) / coneConstant);

					break;

				case 1:  // Murdoch I

					rhoBase = Sin(alpha) / (alpha * Tan(meanParallel)) + meanParallel;
					// In the variants that are linear in latitude, the origin radius is the same
					// rhoBase - lat formula evaluated at the latitude of origin.
					rhoOrigin = rhoBase - FLatitudeOfOrigin;
					coneConstant = Sin(meanParallel);

					break;

				case 2:  // Murdoch II

					// Murdoch II: a parallel's radius is rhoBase + tan(meanParallel - lat), and
					// rhoOrigin is that formula at the latitude of origin, matching Project3D_Ref.
					pp_ = Sqrt(Cos(alpha));
					rhoBase = pp_ / Tan(meanParallel);
					rhoOrigin = rhoBase + Tan(meanParallel - FLatitudeOfOrigin);
					coneConstant = Sin(meanParallel) * pp_;

					break;

				case 3:  // Murdoch III

					// Murdoch III: the cone constant scales sin(mean) by
					// sin(alpha)·tan(alpha)/alpha², which is slightly above 1 when alpha is small.
					rhoBase = alpha / (Tan(meanParallel) * Tan(alpha)) + meanParallel;
					rhoOrigin = rhoBase - FLatitudeOfOrigin;
					coneConstant = Sin(meanParallel) * Sin(alpha) * Tan(alpha) / (alpha * alpha);

					break;

				case 0:  // Euler

					// The cone constant uses the full half-spread, and alpha is halved only
					// afterwards for rhoBase, so these two lines must stay in this order. With
					// 30°/60°: 0.7071 × 0.2588 / 0.2618 ≈ 0.699; then, with alpha = 0.1309,
					// rhoBase ≈ 0.1309 / 0.1317 + 0.7854 ≈ 1.780.
					coneConstant = Sin(meanParallel) * Sin(alpha) / alpha;
					alpha *= .5;
					rhoBase = alpha / (Tan(alpha) * Tan(meanParallel)) + meanParallel;
					rhoOrigin = rhoBase - FLatitudeOfOrigin;

					break;

				case 4:  // Perspective Conic

					// With the 29.5°/45.5° defaults, cosHalfDelta ≈ 0.9903 and cotMeanParallel ≈
					// 1.3032.
					coneConstant = Sin(meanParallel);
					cosHalfDelta = Cos(alpha);
					cotMeanParallel = 1 / Tan(meanParallel);
					// From here on, alpha holds a different quantity: the angular distance of the
					// latitude of origin from the mean parallel.
					alpha = FLatitudeOfOrigin - meanParallel;

					// At |alpha| of a right angle or more, Tan(alpha) below has no finite value.
					// Clearing FParametersValid makes Project3D_Ref return the 1.7e+308 sentinel for every
					// point instead of projecting.
					if (Abs(alpha) - 1E-10 >= 1.5707963267948966)
					{
						FError = 101;

						FParametersValid = false;

						return;
					}

					// With an origin of 0, alpha is -0.6545, so rhoOrigin ≈ 0.9903 × (1.3032 +
					// 0.7673) ≈ 2.050.
					rhoOrigin = cosHalfDelta * (cotMeanParallel - Tan(alpha));

					break;

				case 6:  // Vitkovsky I
					// Vitkovsky I, with its default 60° then 30°: alpha is -15°, coneConstant ≈
					// (-0.2679 × 0.7071) / (-0.2618) ≈ 0.724, and rhoBase ≈ 0.9770 + 0.7854 ≈
					// 1.762.
					pp_ = Tan(alpha);
					coneConstant = pp_ * Sin(meanParallel) / alpha;
					rhoBase = alpha / (pp_ * Tan(meanParallel)) + meanParallel;
					rhoOrigin = rhoBase - FLatitudeOfOrigin;

					break;
			}

			// Reached only when the checks above passed. The sign of the mean parallel selects the
			// set_Validity call, which registers an extent around the central meridian and this
			// parallel with fixed bounds.
			double mean = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;
			if (mean >= 0)
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 3.14141812066459437600, -1.57062179386969741000, 1.57062179386969741000);
			else
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 3.14141812066459437600, -1.57062179386969741000, 1.57062179386969741000);
		}
		/// <documentation cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.DRAROVEL_CSProjAbstract(Int32,String)"/>
		/// <include file="LorlaRel.NDK.DocExamples.xml" path='//example[@name="DRAROVEL_CSProjAbstract.Constructor"]/*'/>
		public DRAROVEL_CSProjEuler(int _epsg , String _wkt)
				: base( _epsg , _wkt )
		{
			// FParametersSet is a bit mask of the six parameters this projection reads.
			FSubtype = DRAROVEL_CSProjType.Conical;
			FParametersSet = (int)( DRAROVEL_CSProjParametersSet.FalseEasting |
							 DRAROVEL_CSProjParametersSet.FalseNorthing |
							 DRAROVEL_CSProjParametersSet.CentralMeridian |
							 DRAROVEL_CSProjParametersSet.LatitudeOfOrigin |
							 DRAROVEL_CSProjParametersSet.StandardParallel_1 | 
							 DRAROVEL_CSProjParametersSet.StandardParallel_2 );
			FIsPureCylindrical = false;
			FIsRevertible = true;
			// Marks the formulas as spherical: nothing in this class reads an ellipsoid shape.
			FIsEllipsoid = false;
			FIsSpheroid = true;
			FDescription = "";

			// Default parallels, stored in radians as datumChanged expects.
			FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 30 );
			FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 60 );

			// Must be set before datumChanged, whose switch reads it.
			projectionVariant = 0;

			// Fills the cached constants. When a subclass is being built, this call dispatches to
			// the subclass override while the variant is still 0. The subclass constructor then
			// recomputes after setting its own variant.
			datumChanged();
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			// Builds a fresh instance from EPSG and WKT, which reruns the constructor and
			// datumChanged.
			DRAROVEL_CSProjAbstract res = new DRAROVEL_CSProjEuler( EPSG, WKT );

			return res;
		}

		/// <inheritdoc/>
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords )
		{
			double num1, t;
			double L = 0;
			double lat = 0;

			// projectPre supplies the longitude value L and the latitude, both used as radians
			// below.
			projectPre( _coords, ref L, ref lat );

			// With invalid parameters the cached constants are stale, so the point gets the
			// sentinel pair.
			if (!FParametersValid)
			{
				projectPost(ref _coords, 1.7e+308, 1.7e+308);
				return;
			}

			switch (projectionVariant)
			{
				case 2:  // Murdoch II

					// At lat = meanParallel the tangent is 0, so the radius equals rhoBase.
					num1 = rhoBase + Tan(meanParallel - lat);
					break;

				case 4:  // Perspective Conic

					// Tan(lat - meanParallel) has no finite value a right angle from the mean
					// parallel. Latitudes that far away, on the opposite side of the equator from
					// the mean, get error 100 and the sentinel; a mean of 37.5° rejects -52.5° and
					// below.
					if ((lat <= meanParallel - 1.5707963267948966 && meanParallel > 0) || (lat >= meanParallel + 1.5707963267948966 && meanParallel < 0))
					{
						FError = 100;
						
						projectPost(ref _coords, 1.7e+308, 1.7e+308);
						return;
					}
					
					// With the defaults and lat = 37.5° the tangent term is 0, so the radius is
					// 0.9903 × 1.3032 ≈ 1.290.
					num1 = cosHalfDelta * (Cot(meanParallel) - Tan(lat - meanParallel));
					break;

				default: // Euler, Tissot, Murdoch I, Murdoch III, Vitkovsky

					// One radian of latitude moves the parallel by one unit of radius.
					num1 = rhoBase - lat;
					break;
			}

			// Euler defaults, origin 0, lat 45°, L 10° (0.1745): the angle is 0.122 and the radius
			// is 1.780 - 0.785 = 0.995. That gives x ≈ 0.995 × 0.1217 ≈ 0.121 and y ≈ 1.780 -
			// 0.995 × 0.9926 ≈ 0.793.
			L *= coneConstant;
			double ex = num1 * Sin(L);
			double ey = rhoOrigin - num1 * Cos(L);

			// Hands the planar pair to projectPost, which receives _coords by reference.
			projectPost(ref _coords, ex, ey);
		}

		/// <inheritdoc/>
		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords )
		{
			double num1, lat, lon;
			double x = 0;
			double y = 0;

			// unprojectPre supplies the planar x and y of the point.
			unprojectPre( _coords, ref x, ref y );

				// Reverses ey = rhoOrigin - rho·cos, so y is measured from the apex and the
				// hypotenuse is the radius of the point's parallel.
				y = rhoOrigin - y;
				num1 = Hypot(x, y);

				// Every variant's cone constant has the sign of meanParallel. South of the
				// equator, negating the radius and both coordinates keeps ArcTan2 on the right
				// branch and gives the radius the same sign as rhoBase.
				if (coneConstant < 0)
				{
						 num1 = -num1;
						 x = -x;
						 y = -y;
				}

				// Undoes L *= coneConstant; the forward example's angle of 0.122 divided by 0.699
				// returns 0.1745 (10°).
				lon = ArcTan2(x, y) / coneConstant;

				switch (projectionVariant)
				{
						case 4:  // Perspective Conic

								 // Solves rho = cosHalfDelta·(cot mean - tan(lat - mean)) for lat.
								 lat = ArcTan(cotMeanParallel - num1 / cosHalfDelta) + meanParallel;
								 break;

						case 2:  // Murdoch II

								 // Solves rho = rhoBase + tan(mean - lat) for lat.
								 lat = meanParallel - ArcTan(num1 - rhoBase);
								 break;

						default: // Euler, Tissot, Murdoch I, Murdoch III, Vitkovsky

								 // Solves rho = rhoBase - lat; in the forward example, 1.780 -
								 // 0.995 gives back 0.785 (45°).
								 lat = rhoBase - num1;
								 break;
				}

				// Longitude and latitude go to unprojectPost in radians.
				unprojectPost(ref _coords, lon, lat);
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() => DRAROVEL_CSProjEuler.MetaClass.Instance;

		#region Metaclass
		/// <inheritdoc/>
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
			/// <summary>
			///   Metaclass instance.
			/// </summary>
			public static readonly DRAROVEL_CSProjEuler.MetaClass Instance = new DRAROVEL_CSProjEuler.MetaClass();

			/// <summary>
			///   Creates a metaclass.
			/// </summary>
			protected internal MetaClass()
			{
			}

			/// <inheritdoc/>
			public override Type ActualType() => typeof(LorlaRel.NDK.DRAROVEL_CSProjEuler);

			/// <inheritdoc/>
			public override object @new(Int32 _epsg, String _wkt) => new DRAROVEL_CSProjEuler(_epsg, _wkt);
		}
		#endregion
	}

	/// <summary>
	///   Implements the Tissot projection. The formulas are taken from
	///   Snyder, J. P., and Voxland, P. M., Album of Map Projections USGS Professional Paper 1453, 1989.
	///   and from the GEOTRANS (Geographic translator) Software (Release 2.4 June 1996).
	/// </summary>
	public class DRAROVEL_CSProjTissot : DRAROVEL_CSProjEuler
	{
		/// <inheritdoc/>
		protected internal override void datumChanged()
		{
			// The base computes the constants and a default extent, then this method calls
			// set_Validity again with this class's bounds. That call also happens when the base
			// returned early with error 101.
			base.datumChanged();

			double mean = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;

			if (mean >= 0)
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 3.14141812066459437600, -1.57062179386969741000, 1.57062179386969741000);
			else
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 3.14141812066459437600, -1.57062179386969741000, 1.57062179386969741000);

		}

		/// <documentation cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.DRAROVEL_CSProjAbstract(Int32,String)"/>
		/// <include file="LorlaRel.NDK.DocExamples.xml" path='//example[@name="DRAROVEL_CSProjAbstract.Constructor"]/*'/>
		public DRAROVEL_CSProjTissot(int _epsg , String _wkt)
				: base( _epsg , _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.Conical;
			FParametersSet = (int)( DRAROVEL_CSProjParametersSet.FalseEasting |
							 DRAROVEL_CSProjParametersSet.FalseNorthing |
							 DRAROVEL_CSProjParametersSet.CentralMeridian |
							 DRAROVEL_CSProjParametersSet.LatitudeOfOrigin |
							 DRAROVEL_CSProjParametersSet.StandardParallel_1 | 
							 DRAROVEL_CSProjParametersSet.StandardParallel_2 );
			FIsPureCylindrical = false;
			FIsRevertible = true;
			FIsEllipsoid = false;
			FIsSpheroid = true;
			FDescription = "";

			// Replaces the 30°/60° defaults that the base constructor set.
			FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 29.5 );
			FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 45.5 );

			// Variant 5 selects the Tissot formulas; the datumChanged call below recomputes
			// everything the base constructor computed under variant 0.
			projectionVariant = 5;

			datumChanged();
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			// The new instance's constructor selects variant 5 again.
			DRAROVEL_CSProjAbstract res = new DRAROVEL_CSProjTissot( EPSG, WKT );

			return res;
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() => DRAROVEL_CSProjTissot.MetaClass.Instance;

		#region Metaclass
		/// <inheritdoc/>
		public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
		{
			/// <summary>
			///   Metaclass instance.
			/// </summary>
			public static readonly DRAROVEL_CSProjTissot.MetaClass Instance = new DRAROVEL_CSProjTissot.MetaClass();

			/// <summary>
			///   Creates a metaclass.
			/// </summary>
			protected internal MetaClass()
			{
			}

			/// <inheritdoc/>
			public override Type ActualType() => typeof(LorlaRel.NDK.DRAROVEL_CSProjTissot);

			/// <inheritdoc/>
			public override object @new(Int32 _epsg, String _wkt) => new DRAROVEL_CSProjTissot(_epsg, _wkt);
		}
		#endregion
	}

	/// <summary>
	///   Implements the Murdoch I projection. The formulas are taken from
	///   Snyder, J. P., and Voxland, P. M., Album of Map Projections USGS Professional Paper 1453, 1989.
	///   and from the GEOTRANS (Geographic translator) Software (Release 2.4 June 1996).
	/// </summary>
	public class DRAROVEL_CSProjMurdoch_I : DRAROVEL_CSProjEuler
	{
		/// <inheritdoc/>
		protected internal override void datumChanged()
		{
			// Same pattern as the base: constants first, then this class's extent.
			base.datumChanged();

			double mean = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;
			if (mean >= 0)
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 3.14141812066459437600, -1.57062179386969741000, 1.57062179386969741000);
			else
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 3.14141812066459437600, -1.57062179386969741000, 1.57062179386969741000);
		}

		/// <documentation cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.DRAROVEL_CSProjAbstract(Int32,String)"/>
		/// <include file="LorlaRel.NDK.DocExamples.xml" path='//example[@name="DRAROVEL_CSProjAbstract.Constructor"]/*'/>
		public DRAROVEL_CSProjMurdoch_I(int _epsg , String _wkt)
				: base( _epsg , _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.Conical;
			FParametersSet = (int)( DRAROVEL_CSProjParametersSet.FalseEasting |
							 DRAROVEL_CSProjParametersSet.FalseNorthing |
							 DRAROVEL_CSProjParametersSet.CentralMeridian |
							 DRAROVEL_CSProjParametersSet.LatitudeOfOrigin |
							 DRAROVEL_CSProjParametersSet.StandardParallel_1 | 
							 DRAROVEL_CSProjParametersSet.StandardParallel_2 );
			FIsPureCylindrical = false;
			FIsRevertible = true;
			FIsEllipsoid = false;
			FIsSpheroid = true;
			FDescription = "";

			FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 29.5 );
			FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 45.5 );

			// Variant 1 selects Murdoch I.
			projectionVariant = 1;

			datumChanged();
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract res = new DRAROVEL_CSProjMurdoch_I( EPSG, WKT );

			return res;
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() => DRAROVEL_CSProjMurdoch_I.MetaClass.Instance;

		#region Metaclass
		/// <inheritdoc/>
		public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
		{
			/// <summary>
			///   Metaclass instance.
			/// </summary>
			public static readonly DRAROVEL_CSProjMurdoch_I.MetaClass Instance = new DRAROVEL_CSProjMurdoch_I.MetaClass();

			/// <summary>
			///   Creates a metaclass.
			/// </summary>
			protected internal MetaClass()
			{
			}

			/// <inheritdoc/>
			public override Type ActualType() => typeof(LorlaRel.NDK.DRAROVEL_CSProjMurdoch_I);

			/// <inheritdoc/>
			public override object @new(Int32 _epsg, String _wkt) => new DRAROVEL_CSProjMurdoch_I(_epsg, _wkt);
		}
		#endregion
	}

	/// <summary>
	///   Implements the Murdoch II projection. The formulas are taken from
	///   Snyder, J. P., and Voxland, P. M., Album of Map Projections USGS Professional Paper 1453, 1989.
	///   and from the GEOTRANS (Geographic translator) Software (Release 2.4 June 1996).
	/// </summary>
	public class DRAROVEL_CSProjMurdoch_II : DRAROVEL_CSProjEuler
	{
		/// <inheritdoc/>
		protected internal override void datumChanged()
		{
			// Murdoch II narrows the latitude range by hemisphere. The two set_Validity calls
			// mirror each other's latitude bounds in sign, depending on which side of the equator
			// the mean parallel lies.
			base.datumChanged();

			double mean = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;
			if (mean >= 0)
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 1.57062179386969741000, -0.61069070527281565, 1.57062179386969741000);
			else
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 1.57062179386969741000, -1.57062179386969741000, 0.61069070527281565);
		}

		/// <documentation cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.DRAROVEL_CSProjAbstract(Int32,String)"/>
		/// <include file="LorlaRel.NDK.DocExamples.xml" path='//example[@name="DRAROVEL_CSProjAbstract.Constructor"]/*'/>
		public DRAROVEL_CSProjMurdoch_II(int _epsg , String _wkt)
				: base( _epsg , _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.Conical;
			FParametersSet = (int)( DRAROVEL_CSProjParametersSet.FalseEasting |
							 DRAROVEL_CSProjParametersSet.FalseNorthing |
							 DRAROVEL_CSProjParametersSet.CentralMeridian |
							 DRAROVEL_CSProjParametersSet.LatitudeOfOrigin |
							 DRAROVEL_CSProjParametersSet.StandardParallel_1 | 
							 DRAROVEL_CSProjParametersSet.StandardParallel_2 );
			FIsPureCylindrical = false;
			FIsRevertible = true;
			FIsEllipsoid = false;
			FIsSpheroid = true;
			FDescription = "";

			FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 29.5 );
			FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 45.5 );

			// Variant 2 selects Murdoch II, the only variant whose radius is not linear in
			// latitude apart from the perspective conic.
			projectionVariant = 2;

			datumChanged();
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract res = new DRAROVEL_CSProjMurdoch_II( EPSG, WKT );

			return res;
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() => DRAROVEL_CSProjMurdoch_II.MetaClass.Instance;

		#region Metaclass
		/// <inheritdoc/>
		public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
		{
			/// <summary>
			///   Metaclass instance.
			/// </summary>
			public static readonly DRAROVEL_CSProjMurdoch_II.MetaClass Instance = new DRAROVEL_CSProjMurdoch_II.MetaClass();

			/// <summary>
			///   Creates a metaclass.
			/// </summary>
			protected internal MetaClass()
			{
			}

			/// <inheritdoc/>
			public override Type ActualType() => typeof(LorlaRel.NDK.DRAROVEL_CSProjMurdoch_II);

			/// <inheritdoc/>
			public override object @new(Int32 _epsg, String _wkt) => new DRAROVEL_CSProjMurdoch_II(_epsg, _wkt);
		}
		#endregion
	}

	/// <summary>
	///   Implements the Murdoch III projection. The formulas are taken from
	///   Snyder, J. P., and Voxland, P. M., Album of Map Projections USGS Professional Paper 1453, 1989.
	///   and from the GEOTRANS (Geographic translator) Software (Release 2.4 June 1996).
	/// </summary>
	public class DRAROVEL_CSProjMurdoch_III : DRAROVEL_CSProjEuler
	{
		/// <inheritdoc/>
		protected internal override void datumChanged()
		{
			base.datumChanged();

			double mean = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;
			if (mean >= 0)
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 3.14141812066459437600, -1.57062179386969741000, 1.57062179386969741000);
			else
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 3.14141812066459437600, -1.57062179386969741000, 1.57062179386969741000);
		}

		/// <documentation cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.DRAROVEL_CSProjAbstract(Int32,String)"/>
		/// <include file="LorlaRel.NDK.DocExamples.xml" path='//example[@name="DRAROVEL_CSProjAbstract.Constructor"]/*'/>
		public DRAROVEL_CSProjMurdoch_III(int _epsg , String _wkt)
				: base( _epsg , _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.Conical;
			FParametersSet = (int)( DRAROVEL_CSProjParametersSet.FalseEasting |
							 DRAROVEL_CSProjParametersSet.FalseNorthing |
							 DRAROVEL_CSProjParametersSet.CentralMeridian |
							 DRAROVEL_CSProjParametersSet.LatitudeOfOrigin |
							 DRAROVEL_CSProjParametersSet.StandardParallel_1 | 
							 DRAROVEL_CSProjParametersSet.StandardParallel_2 );
			FIsPureCylindrical = false;
			FIsRevertible = true;
			FIsEllipsoid = false;
			FIsSpheroid = true;
			FDescription = "";

			FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 29.5 );
			FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 45.5 );

			// Variant 3 selects Murdoch III.
			projectionVariant = 3;

			datumChanged();
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract res = new DRAROVEL_CSProjMurdoch_III( EPSG, WKT );

			return res;
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() => DRAROVEL_CSProjMurdoch_III.MetaClass.Instance;

		#region Metaclass
		/// <inheritdoc/>
		public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
		{
			/// <summary>
			///   Metaclass instance.
			/// </summary>
			public static readonly DRAROVEL_CSProjMurdoch_III.MetaClass Instance = new DRAROVEL_CSProjMurdoch_III.MetaClass();

			/// <summary>
			///   Creates a metaclass.
			/// </summary>
			protected internal MetaClass()
			{
			}

			/// <inheritdoc/>
			public override Type ActualType() => typeof(LorlaRel.NDK.DRAROVEL_CSProjMurdoch_III);

			/// <inheritdoc/>
			public override object @new(Int32 _epsg, String _wkt) => new DRAROVEL_CSProjMurdoch_III(_epsg, _wkt);
		}
		#endregion
	}

	/// <summary>
	///   Implements the Vitkovsky I projection. The formulas are taken from
	///   Snyder, J. P., and Voxland, P. M., Album of Map Projections USGS Professional Paper 1453, 1989.
	///   and from the GEOTRANS (Geographic translator) Software (Release 2.4 June 1996).
	/// </summary>
	public class DRAROVEL_CSProjVitkovsky_I : DRAROVEL_CSProjEuler
	{
		/// <inheritdoc/>
		protected internal override void datumChanged()
		{
			base.datumChanged();

			double mean = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;
			if (mean >= 0)
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 3.14141812066459437600, -1.57062179386969741000, 1.57062179386969741000);
			else
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, 3.14141812066459437600, -1.57062179386969741000, 1.57062179386969741000);
		}

		/// <documentation cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.DRAROVEL_CSProjAbstract(Int32,String)"/>
		/// <include file="LorlaRel.NDK.DocExamples.xml" path='//example[@name="DRAROVEL_CSProjAbstract.Constructor"]/*'/>
		public DRAROVEL_CSProjVitkovsky_I(int _epsg , String _wkt)
				: base( _epsg , _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.Conical;
			FParametersSet = (int)( DRAROVEL_CSProjParametersSet.FalseEasting |
							 DRAROVEL_CSProjParametersSet.FalseNorthing |
							 DRAROVEL_CSProjParametersSet.CentralMeridian |
							 DRAROVEL_CSProjParametersSet.LatitudeOfOrigin |
							 DRAROVEL_CSProjParametersSet.StandardParallel_1 | 
							 DRAROVEL_CSProjParametersSet.StandardParallel_2 );
			FIsPureCylindrical = false;
			FIsRevertible = true;
			FIsEllipsoid = false;
			FIsSpheroid = true;
			FDescription = "";

			// The defaults are given as 60° then 30°, which only flips the sign of alpha.
			FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 60 );
			FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 30 );

			// Variant 6 selects Vitkovsky I.
			projectionVariant = 6;

			datumChanged();
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract res = new DRAROVEL_CSProjVitkovsky_I( EPSG, WKT );

			return res;
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() => DRAROVEL_CSProjVitkovsky_I.MetaClass.Instance;

		#region Metaclass
		/// <inheritdoc/>
		public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
		{
			/// <summary>
			///   Metaclass instance.
			/// </summary>
			public static readonly DRAROVEL_CSProjVitkovsky_I.MetaClass Instance = new DRAROVEL_CSProjVitkovsky_I.MetaClass();

			/// <summary>
			///   Creates a metaclass.
			/// </summary>
			protected internal MetaClass()
			{
			}

			/// <inheritdoc/>
			public override Type ActualType() => typeof(LorlaRel.NDK.DRAROVEL_CSProjVitkovsky_I);

			/// <inheritdoc/>
			public override object @new(Int32 _epsg, String _wkt) => new DRAROVEL_CSProjVitkovsky_I(_epsg, _wkt);
		}
		#endregion
	}

	/// <summary>
	///   Implements the PerspectiveConic projection. The formulas are taken from
	///   Snyder, J. P., and Voxland, P. M., Album of Map Projections USGS Professional Paper 1453, 1989.
	///   and from the GEOTRANS (Geographic translator) Software (Release 2.4 June 1996).
	/// </summary>
	public class DRAROVEL_CSProjPerspectiveConic : DRAROVEL_CSProjEuler
	{
		/// <inheritdoc/>
		protected internal override void datumChanged()
		{
			base.datumChanged();

			double mean = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;
			// The sign of the mean parallel selects between two extents whose second argument
			// differs.
			if (mean >= 0)
				set_Validity(FParameters.CentralMeridian, 3.14141812066459437600, mean, (1.22155594347083125825), (-1.57062179386969741000), (1.57062179386969741000));
			else
				set_Validity(FParameters.CentralMeridian, 1.57062179386969741000, mean, (1.22155594347083125825), (-1.57062179386969741000), (1.57062179386969741000));
		}

		/// <documentation cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.DRAROVEL_CSProjAbstract(Int32,String)"/>
		/// <include file="LorlaRel.NDK.DocExamples.xml" path='//example[@name="DRAROVEL_CSProjAbstract.Constructor"]/*'/>
		public DRAROVEL_CSProjPerspectiveConic(int _epsg , String _wkt)
				: base( _epsg , _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.Conical;
			FParametersSet = (int)( DRAROVEL_CSProjParametersSet.FalseEasting |
							 DRAROVEL_CSProjParametersSet.FalseNorthing |
							 DRAROVEL_CSProjParametersSet.CentralMeridian |
							 DRAROVEL_CSProjParametersSet.LatitudeOfOrigin |
							 DRAROVEL_CSProjParametersSet.StandardParallel_1 | 
							 DRAROVEL_CSProjParametersSet.StandardParallel_2 );
			FIsPureCylindrical = false;
			FIsRevertible = true;
			FIsEllipsoid = false;
			FIsSpheroid = true;
			FDescription = "";

			FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 29.5 );
			FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 45.5 );

			// Variant 4 selects the perspective conic, the only variant that can reject parameters
			// and individual points beyond the general checks.
			projectionVariant = 4;

			datumChanged();
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract res = new DRAROVEL_CSProjPerspectiveConic( EPSG, WKT );

			return res;
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() => DRAROVEL_CSProjPerspectiveConic.MetaClass.Instance;

		#region Metaclass
		/// <inheritdoc/>
		public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
		{
			/// <summary>
			///   Metaclass instance.
			/// </summary>
			public static readonly DRAROVEL_CSProjPerspectiveConic.MetaClass Instance = new DRAROVEL_CSProjPerspectiveConic.MetaClass();

			/// <summary>
			///   Creates a metaclass.
			/// </summary>
			protected internal MetaClass()
			{
			}

			/// <inheritdoc/>
			public override Type ActualType() => typeof(LorlaRel.NDK.DRAROVEL_CSProjPerspectiveConic);

			/// <inheritdoc/>
			public override object @new(Int32 _epsg, String _wkt) => new DRAROVEL_CSProjPerspectiveConic(_epsg, _wkt);
		}
		#endregion
	}
}
