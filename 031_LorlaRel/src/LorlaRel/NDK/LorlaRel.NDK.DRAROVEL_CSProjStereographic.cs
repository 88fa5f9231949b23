//==================================================================================
/** @file LorlaRel.NDK.DRAROVEL_CSProjStereographic.cs
 *  Stereographic and Polar Stereographic Projection.
 */
//==================================================================================
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Stereographic Projection.
    /// </summary>
    public class DRAROVEL_CSProjStereographic : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Holds the absolute value of StandardParallel_1 once datumChanged has run. In the polar
        /// modes it is the latitude of true scale, and a value within 1e-10 of HALF_PI selects the
        /// pole-specific radius formula.
        /// </summary>
        internal double latTrueScale;
        /// <summary>
        /// sinX1 and cosX1 hold the sine and cosine of the origin latitude that modes 2 and 3 read.
        /// On the ellipsoid it is the conformal latitude, and on the sphere the geodetic one.
        /// datumChanged leaves them untouched in the polar modes.
        /// </summary>
        internal double sinX1;
        internal double cosX1;
        /// <summary>
        /// Every forward result is scaled by this radius term, and every inverse distance is
        /// divided by it. datumChanged sets it differently for each mode and for sphere versus
        /// ellipsoid.
        /// </summary>
        internal double radiusFactor;
        /// <summary>
        /// The ellipsoidal polar formulas subtract this offset in the forward and add it back in
        /// the inverse. It stays 0 unless it is nonzero when datumChanged runs; the ellipsoidal
        /// polar branch then replaces it with a value derived from latTrueScale.
        /// </summary>
        internal double polarOffset;
        /// <summary>
        /// Set only by datumChanged, to a value from 0 to 3. It selects the formula branch in
        /// datumChanged, Project3D_Ref and Unproject3D_Ref.
        /// </summary>
        internal int mode;

        // Auxiliary calculation for the conformal latitude.
        internal double conformalFactor( double a, 
                                         double b, 
                                         double c
                                       )
        {
            // Returns tan(pi/4 + a/2) * ((1 - c*b)/(1 + c*b))^(c/2), with a a latitude, b its sine
            // and c the eccentricity. Callers take 2*atan(result) - HALF_PI as the conformal
            // latitude. With c = 0 the power term is 1, so a = 0 gives tan(pi/4) = 1 and a
            // conformal latitude of 0.
            b *= c;
            double result = Math.Tan( 0.5 * ( Consts.HALF_PI + a ) ) * Math.Pow( ( 1 - b ) / ( 1 + b ), 0.5 * c );
            return result;
        }
        
        /// <inheritdoc/>
        protected internal override void datumChanged()
        {
            double sinb;
            double b, ksp, cosb;
            double absLat;

            // ksp and cosb are passed by ref to SinCos in the polar branch, so C# requires them to
            // be assigned first.
            ksp = 0;
            cosb = 0;

            // The base call must run first because it refreshes the ellipsoid values (FEccentricitySq, FEccentricity,
            // FLatitudeOfOrigin) read below.
            base.datumChanged();

            FScaleFactor = FParameters.ScaleFactor ;
            latTrueScale = FParameters.StandardParallel_1 ;

            absLat = Math.Abs( FLatitudeOfOrigin );
            // mode is chosen from the origin latitude FLatitudeOfOrigin with a 1e-10 rad tolerance. 0 is the
            // north pole, 1 the south pole, 2 equatorial (|FLatitudeOfOrigin| ≤ 1e-10), and 3 oblique.
            if ( Math.Abs( absLat - Consts.HALF_PI ) < 1.0e-10 )
            {
                if ( FLatitudeOfOrigin < 0 )
                    mode = 1;
                else
                    mode = 0;
            }
            else if ( absLat > 1.0e-10 )
                mode = 3;
            else
                mode = 2;

            // The sign is dropped because mode already fixes the pole, and the south-pole formulas
            // mirror the north ones. For example, StandardParallel_1 = -1.2 gives latTrueScale =
            // 1.2.
            latTrueScale = Math.Abs( latTrueScale );
            // A nonzero FEccentricitySq selects the ellipsoidal formulas. Project3D_Ref and
            // Unproject3D_Ref make the same test, so the sinX1, cosX1 and radiusFactor set here
            // are read by the matching branch.
            if ( FEccentricitySq != 0 )
            {
                switch (mode)
                {
                    case 2: // Oblique Stereographic 
                    case 3:
                        sinb = Math.Sin( FLatitudeOfOrigin );
                        // b is the conformal latitude of the origin. For FLatitudeOfOrigin = 0,
                        // sinb is 0 and conformalFactor returns 1, so b = 0 and the equatorial
                        // case gets sinX1 = 0 and cosX1 = 1.
                        b = 2 * Math.Atan( conformalFactor( FLatitudeOfOrigin, sinb, FEccentricity ) ) - Consts.HALF_PI ;
                        // sinb now holds e*sin(phi0), used for the sqrt(1 - e^2 sin^2 phi0) term.
                        sinb *= FEccentricity;
                        // radiusFactor = 2k cos(phi0) / sqrt(1 - e^2 sin^2 phi0). The forward
                        // oblique formula divides by cosX1, so the two together scale by the
                        // geodetic-to-conformal cosine ratio. At the equator both cos 0 and the
                        // root are 1, giving 2k.
                        radiusFactor = 2 * FScaleFactor * Math.Cos( FLatitudeOfOrigin ) / Math.Sqrt( 1 - sinb * sinb );
                        __Global.SinCos( b, ref sinX1, ref cosX1 );
                        break;
                    case 0: // north Polar Stereographic 
                    case 1:
                        // ksp receives sin(latTrueScale) and cosb receives its cosine.
                        __Global.SinCos( latTrueScale, ref ksp, ref cosb);
                        // A nonzero polarOffset on entry acts as a request for the offset. It is
                        // then replaced by cos(phi_c) / sqrt(1 - e^2 sin^2 phi_c), with phi_c =
                        // latTrueScale. DRAROVEL_CSProjPolarStereographic_C sets it to 1 before
                        // each base call.
                        if ( polarOffset != 0 )
                        {
                            polarOffset = cosb / Math.Sqrt( 1 - FEccentricity * FEccentricity * ksp * ksp );
                        }
                        if ( Math.Abs( latTrueScale - Consts.HALF_PI ) < 1.0e-10 )
                        {
                            // With true scale at the pole, radiusFactor = 2k / sqrt((1+e)^(1+e)
                            // (1-e)^(1-e)). As e tends to 0 the root tends to 1 and the value to
                            // 2k, matching the spherical pole case.
                            radiusFactor = 2 * FScaleFactor
                                 / Math.Sqrt
                                      ( Math.Pow( 1 + FEccentricity, 1 + FEccentricity ) * Math.Pow( 1 - FEccentricity, 1 - FEccentricity ) )
                                 ;
                        }
                        else
                        {
                            // Away from the pole, radiusFactor = cos(phi_c) / (LNPc(phi_c, sin
                            // phi_c, e) * sqrt(1 - e^2 sin^2 phi_c)). FScaleFactor is not used on
                            // this path.
                            sinb = ksp ;
                            radiusFactor = cosb / LNPc( latTrueScale, sinb, FEccentricity );
                            sinb *= FEccentricity;
                            radiusFactor /= Math.Sqrt( 1 - sinb * sinb );
                        }
                        break;
                }
            }
            else
            {
                switch (mode)
                {
                    case 2 : // Equatorial
                    {
                        // The spherical equatorial forward and inverse formulas never read sinX1
                        // or cosX1, so only the radius is set here.
                        radiusFactor = 2 * FScaleFactor;
                        break;
                    }
                    case 3 : // Oblique
                    {
                        // On the sphere the conformal latitude equals the geodetic one, so the
                        // origin latitude is used directly.
                        __Global.SinCos( FLatitudeOfOrigin, ref sinX1, ref cosX1 );
                        radiusFactor = 2 * FScaleFactor;
                        break;
                    }
                    case 0 : // North Pole
                    case 1 :
                    {
                        // On the sphere, true scale away from the pole uses cos(phi)/tan(pi/4 -
                        // phi/2). Note that ScaleFactor (FScaleFactor) is not applied in this branch.
                        if ( Math.Abs( latTrueScale - Consts.HALF_PI ) >= 1.0e-10 )
                        {
                            // For example, latTrueScale = 0 gives cos 0 / tan(pi/4) = 1.
                            radiusFactor = Math.Cos( latTrueScale )
                                         / Math.Tan( Consts.QUARTER_PI - 0.5 * latTrueScale );
                        }
                        else
                        {
                            // With FScaleFactor = 1 this gives 2.
                            radiusFactor = 2 * FScaleFactor;
                        }
                        break;
                    }
                }
            }
            
            // The bounds depend only on mode. Modes 2 and 3 pass FParameters.LatitudeOfOrigin
            // where the polar modes pass 0.0. The polar subclasses call set_Validity again after
            // this, choosing the pole from the sign of LatitudeOfOrigin.
            switch (mode)
            {
                case 0 : // North Pole
                    set_Validity
                    (
                        FParameters.CentralMeridian,
                        3.141418120664594,
                        -3.141418120664594,
                        3.141418120664594,
                        0.0,
                        3.141418120664594,
                        -1.0470230182713982,
                        1.570621793869697
                    );
                    break;
                case 1 : // South Pole
                    set_Validity
                    (
                        FParameters.CentralMeridian,
                        3.141418120664594,
                        -3.141418120664594,
                        3.141418120664594,
                        0.0,
                        3.141418120664594,
                        -1.570621793869697,
                        1.0470230182713982
                    );
                    break;
                case 2: // Equatorial
                case 3: // Oblique
                    set_Validity
                    (
                        FParameters.CentralMeridian,
                        2.7923522702657277,
                        -3.141418120664594,
                        3.141418120664594,
                        FParameters.LatitudeOfOrigin,
                        1.570621793869697,
                        -1.570621793869697,
                        1.570621793869697
                    );
                    break;
            }
        }

        #region EPSG Constructors

        /// <summary>
        /// Create a new projection.
        /// </summary>
        /// <param name="_epsg">
        /// custom EPSG code
        /// </param>
        /// <param name="_wkt">
        /// projection _wkt equivalent
        /// </param>
         public DRAROVEL_CSProjStereographic( int    _epsg ,
                                          string _wkt
                                        )
             : base( _epsg, _wkt )
         {
            // These flags are set before datumChanged runs. Subclass constructors reassign them
            // after this body returns.
            FSubtype = DRAROVEL_CSProjType.Azimuthal;
            FParametersSet = 287;
            FIsPureCylindrical = false;
            FIsRevertible = true;
            FIsEllipsoid = true ;
            FIsSpheroid = true ;
            FDescription = "";

            // The datumChanged call below is virtual. For a subclass instance it runs the subclass
            // override here, before the subclass constructor body, and the subclass then calls it
            // again with its own parameters. Zeroing polarOffset first means the ellipsoidal polar
            // branch keeps the offset at 0 unless an override sets it.
            polarOffset = 0;
            // call datumChanged after subclass variable initialization
            datumChanged();
        }
        #endregion // constructors

        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt through the constructor from EPSG and WKT. Its state is whatever
            // construction from those two values yields, not a field-by-field copy.
            var result = new DRAROVEL_CSProjStereographic( this.EPSG, this.WKT );
            return result;
        }

        /// <inheritdoc/>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            // These locals are passed by ref to SinCos or projectPre, so C# requires them to be
            // assigned first.
            double sinc = 0;
            double cosc = 0;
            double sinlam = 0;
            double coslam = 0;

            double lam = 0, dif, sins;
            double x, y;

            double lon = 0;

            double lat = 0;

            // projectPre supplies lam and lat and sets FParametersValid, which the next test
            // checks.
            projectPre(_coords, ref lam, ref lat);
            if (!FParametersValid ) {
                // When projectPre rejects the input (FParametersValid false), the point is returned as the
                // 1.7e+308 sentinel without projecting.
                projectPost(ref _coords, 1.7e+308, 1.7e+308);
                return;
            }

            if (FEccentricitySq != 0)
            {
                // In this branch lon holds sin(lat), not a longitude.
                __Global.SinCos(lam, ref sinlam, ref coslam);
                lon = Math.Sin(lat);
                // Only modes 2 and 3 need the conformal latitude, whose sine and cosine go into
                // sinc and cosc. The polar formulas do not read those two values.
                if ((mode == 3) || (mode == 2)) {
                    dif = 2 * Math.Atan( conformalFactor( lat, lon, FEccentricity ) ) - Consts.HALF_PI ;
                    __Global.SinCos( dif, ref sinc, ref cosc );
                } else {
                    sinc = 0;
                    cosc = 0;
                }

                switch (mode)
                {
                    case 2 : // Equatorial 
                    {
                        // sins = R / (1 + cos chi cos lam). x becomes R sin chi / (...), and y
                        // becomes R cos chi / (...), which is multiplied by sin lam after the
                        // switch. At chi = 0 and lam = 0: sins = R/2, x = 0, and y = R/2 * 0 = 0,
                        // which is the centre.
                        sins = (radiusFactor) / (1 + cosc * coslam);
                        x = sins * sinc;
                        y = sins * cosc;
                        break;
                    }
                    case 3 : // Oblique
                    {
                        // At the origin point (chi = chi0, lam = 0) the bracket is 1 + sin^2 +
                        // cos^2 = 2. Then x = sins(cosX1 sinX1 - sinX1 cosX1) = 0, and y times sin
                        // 0 is 0, which is the centre.
                        sins = (radiusFactor ) / (cosX1 * (1 + sinX1 * sinc + cosX1 * cosc * coslam));
                        x = sins * (cosX1 * sinc - sinX1 * cosc  * coslam );
                        y = sins * cosc;
                        break;
                    }
                    case 0 : // North pole
                    case 1 : // South pole
                    {
                        // The south pole reuses the north formula by negating the latitude, its
                        // sine and cos lam.
                        if (mode == 1) {
                            lat = -lat;
                            coslam = -coslam;
                            lon = -lon;
                        }
                        // y is rho = R * LNPc(...). x becomes -(rho cos lam + polarOffset), and y
                        // is multiplied by sin lam below. At lam = 0 this gives y = 0 and x =
                        // -(rho + polarOffset).
                        y = radiusFactor * LNPc( lat, lon, FEccentricity );
                        x = -(y * coslam + polarOffset) ;
                        break;
                    }
                    default:
                    {
                        y = 0;
                        x = 0;
                        break;
                    }
                }
                // This multiply by sin lam applies to every ellipsoidal mode.
                y *= sinlam; 
            }
            else
            {
                // SinCos fills the sine first, so lon receives sin(lat) and sinc receives
                // cos(lat).
                __Global.SinCos( lat, ref lon, ref sinc );
                __Global.SinCos( lam, ref sinlam, ref coslam );
                switch (mode)
                {
                    case 2 : // Equatorial
                    case 3 : // Oblique
                    {
                        if (mode == 2) {
                            x = 1 + sinc * coslam;
                        }
                        else {
                            x = 1 + sinX1 * lon + cosX1 * sinc * coslam;
                        } 
                        // A denominator at or below 1e-10 marks the antipode of the centre. For
                        // example, in the equatorial case lat = 0 and lam = pi give 1 + 1*(-1) =
                        // 0, so the point becomes error 100 and the sentinel.
                        if ( x <= 1e-10 ) {
                            FError = 100;
                            projectPost(ref _coords, 1.7e+308, 1.7e+308);
                            return;
                        }

                        // x becomes R / denominator. y is then that value times cos(lat) sin(lam),
                        // and x is multiplied by the remaining latitude term.
                        x = (radiusFactor ) / x;
                        y = x * sinc * sinlam; 
                        if (mode == 2) {
                            x *= lon;  
                        }  
                        else {
                            x *= cosX1 * lon - sinX1 * sinc * coslam; 
                        } 
                        break;
                    }
                    case 0 : // North Pole
                    case 1 : // South Pole
                    {
                        // After negating lat for the north pole, rho = R tan(pi/4 - phi/2). phi =
                        // HALF_PI gives tan 0 = 0, the centre, and phi = 0 gives R. x ends as -rho
                        // cos lam in the north and +rho cos lam in the south.
                        if (mode == 0) {
                            coslam = - coslam ;
                            lat = - lat ;
                        }
                        x = radiusFactor * Math.Tan( Consts.QUARTER_PI + 0.5 * lat ) ;
                        y = sinlam * x;
                        x *= coslam ;
                        break;
                    }
                    default:
                    {
                        x = 0.0 ;
                        y = 0.0 ;
                        break;
                    }
                }
            }

            // In every branch y, the term carrying sin lam, is passed first and x second.
            projectPost( ref _coords, y, x);
        }

        /// <inheritdoc/>
        public override void Unproject3D_Ref(
            ref DRAROVEL_Point3D _coords)
        {
            double cosphi = 0;
            double sinphi = 0;

            double lam, phi;
            double x = 0, y = 0, cosc ;
            int i;

            double linvTrsH1, linvPhi1, linvTrsPhi, linvtmpd1;
            double num, tp, pc = 0;

            // unprojectPre supplies x and y, the same pair of plane values that Project3D_Ref
            // passed to projectPost.
            unprojectPre(_coords, ref x, ref y); 

            if (FEccentricitySq != 0)
            {
                // This undoes the forward subtraction of polarOffset. The offset is 0 unless the
                // ellipsoidal polar branch of datumChanged set it.
                y += polarOffset;
                tp = __Global.Hypot(x, y);
                switch (mode)
                {
                    case 2:  // Equatorial 
                    case 3:  // Oblique
                    {
                        // cosc here holds the angular distance c = 2 atan2(rho cosX1, R). sinphi
                        // and cosphi are its sine and cosine, not those of a latitude.
                        cosc = 2 * Math.Atan2(tp * cosX1, radiusFactor);
                        __Global.SinCos(cosc, ref sinphi, ref cosphi);
                        // At rho = 0, c is 0, so this yields asin(sinX1), the conformal origin
                        // latitude, without dividing by zero.
                        if (tp == 0)
                        {
                            linvtmpd1 = __Global.ArcSin(cosphi * sinX1);
                        }
                        else
                        {
                            linvtmpd1 = __Global.ArcSin(cosphi * sinX1 + y * sinphi * cosX1 / tp);
                        }
                        // cosc is reused for tan(pi/4 + chi/2), the factor that the iteration
                        // multiplies.
                        cosc = Math.Tan(0.5 * (Consts.HALF_PI + linvtmpd1));
                        // x and y are replaced by the numerator and denominator of the final
                        // longitude atan2.
                        x *= sinphi;
                        y = tp * cosX1 * cosphi - y * sinX1 * sinphi;
                        // These values make the loop compute phi = 2 atan(tan(pi/4 + chi/2) ((1 +
                        // e sin phi)/(1 - e sin phi))^(e/2)) - HALF_PI, starting from chi.
                        num = Consts.HALF_PI;
                        pc = 0.5 * FEccentricity;
                        break;
                    }
                    case 0: // North Pole
                    case 1: // South Pole
                    {
                        if (mode == 0)
                            y = -y;
                        // The polar step is phi = 2 atan(-rho/R * ((1 + e sin phi)/(1 - e sin
                        // phi))^(-e/2)) + HALF_PI. For rho = 0 the start value is HALF_PI, the
                        // first pass returns HALF_PI, and the loop stops.
                        cosc = -tp / radiusFactor;
                        linvtmpd1 = Consts.HALF_PI - 2 * Math.Atan(cosc);
                        num = -Consts.HALF_PI;
                        pc = -0.5 * FEccentricity;
                        break;
                    }
                    default:
                    {
                        cosc = 0;
                        linvtmpd1 = 0;
                        pc = 0;
                        num = 0;
                        break;
                    }
                }

                // iterate to find zero
                phi = 0;
                // Each pass refines the latitude estimate in linvtmpd1 until two estimates differ
                // by less than 1e-10 rad.
                i = 8; 
                while ( i > 0 )
                {
                    i--;
                    // cosphi is reused to hold e times the sine of the current estimate.
                    cosphi = FEccentricity * Math.Sin(linvtmpd1);

                    phi = 2 * Math.Atan(cosc * __Global.Power((1 + cosphi) / (1 - cosphi), pc)) - num;

                    if (Math.Abs(linvtmpd1 - phi) < 1e-10)
                    {
                        // result is in phi
                        break;
                    }
                    linvtmpd1 = phi;
                }

                // could not find an answer within the iteration limit
                if (i <= 0)
                {
                    // i is decremented before the test, so it is 0 after the eighth pass even if
                    // that pass converged. A result is therefore accepted only if it converged
                    // within seven passes.
                    FError = 100;
                    unprojectPost(ref _coords, 1.7e+308, 1.7e+308);
                    return;
                }

                // The south-pole latitude was computed on the mirrored north formula, so it is
                // mirrored back here.
                if (mode == 1)
                    phi = -phi ;

                // At the centre both atan2 arguments are 0, so longitude is set to 0 instead.
                lam = ((x != 0.0) || ( y != 0.0 )) ? __Global.ArcTan2( x, y ) : 0.0;
            }
            else
            {
                linvTrsPhi = __Global.Hypot(x, y);
                // On the sphere the inverse accepts any finite distance from the centre; only a
                // point at infinity, the image of the antipode, is reported with error 100.
                if (double.IsInfinity(linvTrsPhi / radiusFactor))
                {
                    FError = 100;
                    unprojectPost(ref _coords, 1.7e+308, 1.7e+308);
                    return;
                }

                // c = 2 atan(rho/R), and sinphi and cosphi hold its sine and cosine. For example,
                // rho = R gives c = pi/2.
                linvTrsH1 = 2 * Math.Atan(linvTrsPhi / radiusFactor);
                __Global.SinCos(linvTrsH1, ref sinphi, ref cosphi);
                lam = 0;
                switch (mode)
                {
                    case 2 :
                    {	/* Equatorial */
                        // At the centre the division by rho would be 0/0, so the latitude is taken
                        // directly: 0 on the equator and FLatitudeOfOrigin in the oblique and polar cases.
                        if (Math.Abs(linvTrsPhi) <= 1e-10)
                            phi = 0.0;
                        else
                            phi = __Global.ArcSin(y * sinphi / linvTrsPhi);

                        // lam keeps its 0 when both atan2 arguments would be 0.
                        if ((cosphi != 0) || ( x != 0 ))
                            lam = __Global.ArcTan2(x * sinphi, cosphi * linvTrsPhi );

                        break;
                    }
                    case 3 :
                    {	/* Oblique */
                        if (Math.Abs(linvTrsPhi) <= 1e-10)
                            phi = FLatitudeOfOrigin;
                        else
                            phi = __Global.ArcSin(cosphi * sinX1 + y * sinphi * cosX1 / linvTrsPhi);

                        // linvPhi1 = cos c - sinX1 sin phi, the longitude denominator before it is
                        // multiplied by rho.
                        linvPhi1 = cosphi - sinX1 * Math.Sin(phi);
                        if ((linvPhi1 != 0) || ( x != 0 ))
                            lam = __Global.ArcTan2(x * sinphi * cosX1, linvPhi1 * linvTrsPhi);

                        break;
                    }
                    case 0 :
                    case 1 :
                    {	/* North pole and south pole */
                        if (mode == 0)
                            y = -y ;

                        // For the north pole phi = asin(cos c). rho = R gives c = pi/2 and phi =
                        // 0, matching the forward mapping of the equator to radius R.
                        if (Math.Abs(linvTrsPhi) <= 1e-10) 
                            phi = FLatitudeOfOrigin;
                        else if (mode == 1)
                            phi = __Global.ArcSin(-cosphi);
                        else
                            phi = __Global.ArcSin(cosphi);

                        // lam stays 0 at the centre, where atan2(0, 0) has no direction.
                        if ((x != 0) || ( y != 0 ))
                        {
                            lam = __Global.ArcTan2(x, y);
                        }

                        break;
                    }
                    default:
                    {
                        // datumChanged assigns only 0 to 3, so this branch returns phi 0 and lam 0
                        // only for any other mode value.
                        phi = 0.0;
                        break;
                    }
                }
            }

            // lam and phi are passed in that order, mirroring the pair that projectPre supplies to
            // the forward.
            unprojectPost(ref _coords, lam, phi);
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        /// <summary>
        /// Factory class.
        /// </summary>
        public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// This single shared factory is what GetMetaClass returns. The new modifier hides the
            /// base nested MetaClass, so each projection type has its own factory.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();

            /// <summary>
            /// Create a factory.
            /// </summary>
            protected internal MetaClass()
            {
            }

            /// <inheritdoc/>
            public override Type ActualType()
            {
                return typeof(DRAROVEL_CSProjStereographic);
            }

            /// <inheritdoc/>
            public override Object @new(
                                        int _epsg       ,
                                        string _wkt
                                       )
            {
                // Goes through the public constructor, so the projection is fully set up by
                // datumChanged before it is returned.
                return new DRAROVEL_CSProjStereographic( _epsg, _wkt );
            }
        }
    }


    /// <summary>
    /// Polar Stereographic Projection.
    /// </summary>
    public class DRAROVEL_CSProjPolarStereographic : DRAROVEL_CSProjStereographic
    {
        /// <inheritdoc/>
        protected internal override void datumChanged()
        {
            // Each call copies the current LatitudeOfOrigin into StandardParallel_1, then forces
            // the origin to +HALF_PI when it is 0 or more and to -HALF_PI otherwise. A repeated
            // call therefore copies the forced pole value.
            FParameters.StandardParallel_1 = FParameters.LatitudeOfOrigin;
            if (FParameters.LatitudeOfOrigin >= 0)
                FParameters.LatitudeOfOrigin = Consts.HALF_PI;
            else
                FParameters.LatitudeOfOrigin = -Consts.HALF_PI;

            // The base call runs after the forcing, so mode is always 0 or 1 here.
            base.datumChanged();

            // LatitudeOfOrigin is now +HALF_PI or -HALF_PI, so this test picks the pole and never
            // sees 0.
            if (FParameters.LatitudeOfOrigin > 0)
            {
                set_Validity
                (
                    FParameters.CentralMeridian,
                    3.141418120664594,
                    -3.141418120664594,
                    3.141418120664594,
                    0.0,
                    3.141418120664594,
                    -1.0470230182713982,
                    1.570621793869697
                );
            }
            else
            {
                set_Validity
                (
                    FParameters.CentralMeridian,
                    3.141418120664594,
                    -3.141418120664594,
                    3.141418120664594,
                    0.0,
                    3.141418120664594,
                    -1.570621793869697,
                    1.0470230182713982
                );
            }
        }

        #region EPSG Constructors

       /// <summary>
        /// Create a new projection.
        /// </summary>
        /// <param name="_epsg">
        /// custom EPSG code
        /// </param>
        /// <param name="_wkt">
        /// projection _wkt equivalent
        /// </param>
        public DRAROVEL_CSProjPolarStereographic(int _epsg, string _wkt)
            : base( _epsg, _wkt )
        {
            FSubtype = DRAROVEL_CSProjType.Azimuthal;
            FParametersSet = 271;
            FIsPureCylindrical = false;
            FIsRevertible = true;
            FIsEllipsoid = true ;
            FIsSpheroid = false ;
            FDescription = "";

            // This value reaches the final datumChanged. It yields StandardParallel_1 = 0, origin
            // HALF_PI and mode 0; on the sphere, radiusFactor = cos 0 / tan(pi/4) = 1.
            FParameters.LatitudeOfOrigin = 0 ;
            FParameters.ScaleFactor = 1 ;
            // call datumChanged after subclass variable initialization
            datumChanged();
        }
        #endregion // constructors

        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt from EPSG and WKT, so it reruns the parameter forcing in the
            // constructor.
            var result = new DRAROVEL_CSProjPolarStereographic( this.EPSG, this.WKT );
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // Returns this class's own factory, not the Stereographic one.
            return MetaClass.Instance;
        }

        /// <summary>
        /// Factory class.
        /// </summary>
        public new class MetaClass : DRAROVEL_CSProjStereographic.MetaClass
        {
            /// <summary>
            /// This single shared factory hides the Stereographic nested MetaClass and creates
            /// DRAROVEL_CSProjPolarStereographic instances.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();

            /// <summary>
            /// Create a factory.
            /// </summary>
            protected internal MetaClass()
            {
            }

            /// <inheritdoc/>
            public override Type ActualType()
            {
                return typeof(DRAROVEL_CSProjPolarStereographic);
            }

            /// <inheritdoc/>
            public override Object @new(
                                        int _epsg       ,
                                        string _wkt
                                       )
            {
                return new DRAROVEL_CSProjPolarStereographic( _epsg, _wkt );
            }
        }
    }

    /// <summary>
    /// Polar Stereographic Projection B.
    /// </summary>
    public class DRAROVEL_CSProjPolarStereographic_B : DRAROVEL_CSProjStereographic
    {
        /// <inheritdoc/>
        protected internal override void datumChanged()
        {
            // The pole is chosen from the sign of StandardParallel_1, with 0 counting as north,
            // and StandardParallel_1 itself is kept as the true-scale latitude. For example, -1.2
            // gives origin -HALF_PI, mode 1 and latTrueScale 1.2.
            if (FParameters.StandardParallel_1 < 0)
                FParameters.LatitudeOfOrigin = -Consts.HALF_PI;
            else
                FParameters.LatitudeOfOrigin = Consts.HALF_PI;

            // The base call runs after the pole is forced, so mode is 0 or 1 and latTrueScale
            // comes from the unchanged StandardParallel_1.
            base.datumChanged();

            if (FParameters.LatitudeOfOrigin > 0)
            {
                set_Validity
                (
                    FParameters.CentralMeridian,
                    3.141418120664594,
                    -3.141418120664594,
                    3.141418120664594,
                    0.0,
                    3.141418120664594,
                    -1.0470230182713982,
                    1.570621793869697
                );
            }
            else
            {
                set_Validity
                (
                    FParameters.CentralMeridian,
                    3.141418120664594,
                    -3.141418120664594,
                    3.141418120664594,
                    0.0,
                    3.141418120664594,
                    -1.570621793869697,
                    1.0470230182713982
                );
            }
        }

        #region EPSG Constructors

       /// <summary>
        /// Create a new projection.
        /// </summary>
        /// <param name="_epsg">
        /// custom EPSG code
        /// </param>
        /// <param name="_wkt">
        /// projection _wkt equivalent
        /// </param>
        public DRAROVEL_CSProjPolarStereographic_B(int _epsg, string _wkt)
            : base( _epsg, _wkt )
        {
            FSubtype = DRAROVEL_CSProjType.Azimuthal;
            FParametersSet = 29;
            FIsPureCylindrical = false;
            FIsRevertible = true;
            FIsEllipsoid = true ;
            FIsSpheroid = false ;
            FDescription = "";

            // datumChanged overwrites this value from the sign of StandardParallel_1.
            FParameters.LatitudeOfOrigin = -Consts.HALF_PI ;
            FParameters.ScaleFactor = 1 ;

            // call datumChanged after subclass variable initialization
            datumChanged();
        }
        #endregion // constructors

        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt from EPSG and WKT, so it repeats the pole choice made in
            // datumChanged.
            var result = new DRAROVEL_CSProjPolarStereographic_B( this.EPSG, this.WKT );
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        /// <summary>
        /// Factory class.
        /// </summary>
        public new class MetaClass : DRAROVEL_CSProjStereographic.MetaClass
        {
            /// <summary>
            /// This single shared factory creates DRAROVEL_CSProjPolarStereographic_B instances.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();

            /// <summary>
            /// Create a factory.
            /// </summary>
            protected internal MetaClass()
            {
            }

            /// <inheritdoc/>
            public override Type ActualType()
            {
                return typeof(DRAROVEL_CSProjPolarStereographic_B);
            }

            /// <inheritdoc/>
            public override Object @new(
                                        int _epsg       ,
                                        string _wkt
                                       )
            {
                return new DRAROVEL_CSProjPolarStereographic_B( _epsg, _wkt );
            }
        }
    }

    /// <summary>
    /// Polar Stereographic Projection C.
    /// </summary>
    public class DRAROVEL_CSProjPolarStereographic_C : DRAROVEL_CSProjStereographic
    {
        /// <inheritdoc/>
        protected internal override void datumChanged()
        {
            if (FParameters.StandardParallel_1 < 0)
                FParameters.LatitudeOfOrigin = -Consts.HALF_PI;
            else
                FParameters.LatitudeOfOrigin = Consts.HALF_PI;

            // polarOffset is set to 1 before every base call, so the ellipsoidal polar branch
            // recomputes it each time. On the sphere it stays 1, but the spherical formulas do not
            // read it.
            polarOffset = 1;
            base.datumChanged();

            if (FParameters.LatitudeOfOrigin > 0)
            {
                set_Validity
                (
                    FParameters.CentralMeridian,
                    3.141418120664594,
                    -3.141418120664594,
                    3.141418120664594,
                    0.0,
                    3.141418120664594,
                    -1.0470230182713982,
                    1.570621793869697
                );
            }
            else
            {
                set_Validity
                (
                    FParameters.CentralMeridian,
                    3.141418120664594,
                    -3.141418120664594,
                    3.141418120664594,
                    0.0,
                    3.141418120664594,
                    -1.570621793869697,
                    1.0470230182713982
                );
            }
        }

        #region EPSG Constructors

        /// <summary>
        /// Create a new projection.
        /// </summary>
        /// <param name="_epsg">
        /// custom EPSG code
        /// </param>
        /// <param name="_wkt">
        /// projection _wkt equivalent
        /// </param>
        public DRAROVEL_CSProjPolarStereographic_C(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.Azimuthal;
            FParametersSet = 29;
            FIsPureCylindrical = false;
            FIsRevertible = true;
            FIsEllipsoid = true;
            FIsSpheroid = false;
            FDescription = "";

            // datumChanged overwrites this value from the sign of StandardParallel_1.
            FParameters.LatitudeOfOrigin = Consts.HALF_PI;
            FParameters.ScaleFactor = 1;

            // call datumChanged after subclass variable initialization
            datumChanged();
        }
        #endregion // constructors

        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt from EPSG and WKT, and its datumChanged again sets polarOffset
            // to 1 before the base call.
            var result = new DRAROVEL_CSProjPolarStereographic_C( this.EPSG, this.WKT );
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        /// <summary>
        /// Factory class.
        /// </summary>
        public new class MetaClass : DRAROVEL_CSProjStereographic.MetaClass
        {
            /// <summary>
            /// This single shared factory creates DRAROVEL_CSProjPolarStereographic_C instances.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();

            /// <summary>
            /// Create a factory.
            /// </summary>
            protected internal MetaClass()
            {
            }

            /// <inheritdoc/>
            public override Type ActualType()
            {
                return typeof(DRAROVEL_CSProjPolarStereographic_C);
            }

            /// <inheritdoc/>
            public override Object @new(
                                        int _epsg       ,
                                        string _wkt
                                       )
            {
                return new DRAROVEL_CSProjPolarStereographic_C( _epsg, _wkt );
            }
        }
    }

    /// <summary>
    /// Universal Polar Stereographic Projection.
    /// </summary>
    public class DRAROVEL_CSProjUniversalPolarStereographic :
        DRAROVEL_CSProjStereographic
    {

        /// <inheritdoc/>
        protected internal override void datumChanged()
        {
            // The sign of LatitudeOfOrigin is kept and its magnitude forced to HALF_PI, with 0
            // counting as north.
            if (FParameters.LatitudeOfOrigin < 0)
                FParameters.LatitudeOfOrigin = -Consts.HALF_PI;
            else
                FParameters.LatitudeOfOrigin = Consts.HALF_PI;

            // The base call runs after this forcing, so mode is 0 or 1.
            base.datumChanged();

            if (FParameters.LatitudeOfOrigin > 0)
            {
                set_Validity
                (
                    FParameters.CentralMeridian,
                    3.141418120664594,
                    -3.141418120664594,
                    3.141418120664594,
                    0.0,
                    3.141418120664594,
                    -1.0470230182713982,
                    1.570621793869697
                );
            }
            else
            {
                set_Validity
                (
                    FParameters.CentralMeridian,
                    3.141418120664594,
                    -3.141418120664594,
                    3.141418120664594,
                    0.0,
                    3.141418120664594,
                    -1.570621793869697,
                    1.0470230182713982
                );
            }
        }

        #region EPSG Constructors

        /// <summary>
        /// Create a new projection.
        /// </summary>
        /// <param name="_epsg">
        /// custom EPSG code
        /// </param>
        /// <param name="_wkt">
        /// projection _wkt equivalent
        /// </param>
        public DRAROVEL_CSProjUniversalPolarStereographic(int _epsg, string _wkt)
            : base( _epsg, _wkt )
        {
             FSubtype = DRAROVEL_CSProjType.Azimuthal;
             FParametersSet = 2;
             FIsPureCylindrical = false;
             FIsRevertible = true;
             FIsEllipsoid = true ;
             FIsSpheroid = true ;
             FDescription = "(UPS)";

             // The override already ran once inside the base constructor. This repeats the sign
             // normalisation before the fixed values below are set.
             if (FParameters.LatitudeOfOrigin < 0)
                FParameters.LatitudeOfOrigin = -Consts.HALF_PI;
             else
                FParameters.LatitudeOfOrigin = Consts.HALF_PI;
             FParameters.CentralMeridian = 0 ;
             // These values are set before the final datumChanged so the base reads them.
             // StandardParallel_1 = HALF_PI selects the pole formula, which on the sphere gives
             // radiusFactor = 2 * 0.994 = 1.988.
             FParameters.ScaleFactor = 0.994 ;
             FParameters.FalseEasting = 2000000 ;
             FParameters.FalseNorthing = 2000000 ;

             FParameters.StandardParallel_1 = Consts.HALF_PI;

            // call datumChanged after subclass variable initialization
            datumChanged();
        }
        #endregion // constructors

        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt from EPSG and WKT, so this constructor's fixed values are
            // applied again.
            var result = new DRAROVEL_CSProjUniversalPolarStereographic( this.EPSG, this.WKT );
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        /// <summary>
        /// Factory class.
        /// </summary>
        public new class MetaClass : DRAROVEL_CSProjStereographic.MetaClass
        {
            /// <summary>
            /// This single shared factory creates DRAROVEL_CSProjUniversalPolarStereographic
            /// instances.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();

            /// <summary>
            /// Create a factory.
            /// </summary>
            protected internal MetaClass()
            {
            }

            /// <inheritdoc/>
            public override Type ActualType()
            {
                return typeof(DRAROVEL_CSProjUniversalPolarStereographic);
            }

            /// <inheritdoc/>
            public override Object @new(
                                        int _epsg       ,
                                        string _wkt
                                       )
            {
                return new DRAROVEL_CSProjUniversalPolarStereographic( _epsg, _wkt );
            }
        }

    }
}
//end of file
