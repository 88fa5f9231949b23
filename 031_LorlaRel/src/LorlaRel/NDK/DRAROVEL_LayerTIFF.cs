/*
 * Builds a projected coordinate system for a TIFF layer from its GeoKeys, joined to a geographic
 * coordinate system and linear units supplied by the caller. GetProjectedCoordinateSystem switches
 * on geoKeys.keyProjCoordTrans to choose a method code and a provisional name. It fetches that
 * code's default parameter set from the shared projected-system list and overwrites selected
 * fields from the keys through AngularParameter and ProjectionParameter. When a case leaves the
 * code negative, or the key is unmapped, it returns null. Otherwise the name comes from the PCS
 * citation, or from the case name plus the geographic WKT, and the shared list's Prepare call
 * builds the result.
 */
using System;

namespace LorlaRel.NDK
{
  public partial class DRAROVEL_LayerTIFF : DRAROVEL_LayerPixel
  {
    /// <summary>
    /// Returns null when the transformation key is unmapped or the chosen case leaves the method
    /// code negative, so callers must handle a null result. geoKeys is taken by reference and
    /// handed on by reference to every parameter helper and to UnknownProjection, so all of them
    /// work on the same key record. geogcs and units are read only after the switch, for the WKT
    /// and EPSG values used in the name and in Prepare.
    /// </summary>
    internal static DRAROVEL_CSProjectedCoordinateSystem GetProjectedCoordinateSystem( ref GeoKeys geoKeys, DRAROVEL_CSGeographicCoordinateSystem geogcs, DRAROVEL_CSUnits units )  {
      ProjectionDefinition prj;
      string pcsName;
      pcsName = null;
      // oResult is still null at every early return, so the caller gets the same null for an
      // unmapped transformation and for a case that leaves no usable code.
      DRAROVEL_CSProjectedCoordinateSystem oResult = null;

      prj = new ProjectionDefinition();
      // Because the code starts at -1, any path that never sets a non-negative code ends at the
      // negative-code check after the switch and returns null.
      prj.prj = -1;
      // Each mapped case runs the same steps in order: set prj.prj, set a provisional pcsName,
      // replace prj.prm with DefaultParams for that code, then overwrite chosen fields.
      // DefaultParams must come before the field assignments because it replaces the whole
      // parameter set. Fields a case never assigns keep whatever DefaultParams returned.
      switch( geoKeys.keyProjCoordTrans )  {
        case 1 : {
          prj.prj = 9807 ;
          pcsName = "CT_Transverse_Mercator";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj ) ;

          // Each parameter call takes a leading constant (0 here, 1 for the scale factor), then up
          // to three key values, with Double.NaN filling the slots not used. This case reads only
          // the natural-origin keys.
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLong, Double.NaN, Double.NaN ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLat, Double.NaN, Double.NaN ) ;
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtNatOrigin, Double.NaN, Double.NaN ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN ) ;
          break ;
        }
        case 2 : {
          // With the code at -1, this case always returns null at the check after the switch, even
          // though the parameters below are filled. DefaultParams is also called with -1 here.
          prj.prj = -1 ;
          pcsName = "CT_TransvMercator_Modified_Alaska";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj  ) ;

          // Unlike case 1, the meridian and origin latitude here go through ProjectionParameter
          // rather than AngularParameter.
          prj.prm.CentralMeridian  =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLong, Double.NaN, Double.NaN ) ;
          prj.prm.LatitudeOfOrigin =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLat, Double.NaN, Double.NaN ) ;
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtNatOrigin, Double.NaN, Double.NaN ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN ) ;
          break ;
        }
        case 3 : {
          // The code stays -1, so this oblique case also returns null after the switch, whatever
          // the keys hold.
          prj.prj = -1 ;
          pcsName = "CT_ObliqueMercator";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj ) ;

          // The oblique cases read the projection-center keys rather than the natural-origin keys,
          // and add an Azimuth from the azimuth-angle key.
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, Double.NaN, Double.NaN ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat, Double.NaN, Double.NaN ) ;
          prj.prm.Azimuth =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjAzimuthAngle, Double.NaN, Double.NaN ) ;
          // The scale factor comes from the scale-at-center key, not the scale-at-natural-origin
          // key used by cases 1 and 2.
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtCenter, Double.NaN, Double.NaN ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN ) ;
          break ;
        }
        case 4 : {
          // Same key layout as case 3, and the code again stays -1, so the result is null.
          prj.prj = -1 ;
          pcsName = "CT_ObliqueMercator_Laborde";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj ) ;

          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, Double.NaN, Double.NaN ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat, Double.NaN, Double.NaN ) ;
          prj.prm.Azimuth =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjAzimuthAngle, Double.NaN, Double.NaN ) ;
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtCenter, Double.NaN, Double.NaN ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN ) ;
          break ;
        }
        case 5 : {
          // Cases 5 and 6 build no parameters. With the code left at -1, both return null after
          // the switch, and case 6 does not set a name.
          prj.prj = -1 ;
          pcsName = "CT_ObliqueMercator_Rosenmund";
          break ;
        }
        case 6 : {
          prj.prj = -1 ;
          break ;
        }
        case 7 : { // Mercator
          // Mercator picks between two codes. 9804 is used only when the center latitude,
          // natural-origin latitude and first standard parallel keys are all NaN. If any one of
          // them is set, the 810033 code and the CT_Mercator_SP2 name are used instead. For
          // example, a file that sets only keyProjNatOriginLat = 0 takes the second branch, even
          // though that latitude is zero.
          if( ( Double.IsNaN( geoKeys.keyProjCenterLat   ) &&
                Double.IsNaN( geoKeys.keyProjNatOriginLat)    ) &&
              Double.IsNaN( geoKeys.keyProjStdParallel1)
            )
          {
            prj.prj = 9804 ;
            pcsName = "CT_Mercator";
          }
          else
          {
            prj.prj = 810033 ;              
            pcsName = "CT_Mercator_SP2";
          }
          // DefaultParams runs after the branch, so it receives whichever of the two codes was
          // chosen.
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj) ;

          // The extra slots list alternative keys for one quantity. The meridian lists the center
          // longitude, then the natural-origin longitude. StandardParallel_1 lists the center
          // latitude, the natural-origin latitude, then the first standard parallel. The false
          // offsets list the center easting and northing before the false ones. How the helper
          // chooses among them is decided inside it.
          prj.prm.CentralMeridian =
              AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong,      geoKeys.keyProjNatOriginLong, Double.NaN ) ;
          prj.prm.StandardParallel_1 =
              AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat,       geoKeys.keyProjNatOriginLat,  geoKeys.keyProjStdParallel1 ) ;
          prj.prm.ScaleFactor =
              ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtNatOrigin, Double.NaN, Double.NaN ) ;
          prj.prm.FalseEasting =
              ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjCenterEasting,   geoKeys.keyProjFalseEasting, Double.NaN ) ;
          prj.prm.FalseNorthing =
              ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjCenterNorthing,  geoKeys.keyProjFalseNorthing, Double.NaN ) ;
          break ;
        }
        case 8 : {
          prj.prj = 9802 ;
          pcsName = "CT_LambertConfConic_2SP";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj) ;

          // The two-parallel Lambert takes the meridian and origin latitude from the false-origin
          // keys, with the natural-origin keys listed after them, and reads both standard
          // parallels. No scale factor is set here, so ScaleFactor keeps the DefaultParams value.
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjFalseOriginLong, geoKeys.keyProjNatOriginLong, Double.NaN ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjFalseOriginLat, geoKeys.keyProjNatOriginLat, Double.NaN ) ;
          prj.prm.StandardParallel_1 =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjStdParallel1, Double.NaN, Double.NaN ) ;
          prj.prm.StandardParallel_2 =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjStdParallel2, Double.NaN, Double.NaN ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 9 : {
          prj.prj = 9801;
          pcsName = "CT_LambertConfConic_1SP";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj) ;

          // The one-parallel Lambert uses only natural-origin keys plus a scale factor. It sets no
          // standard parallels.
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLong, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLat, Double.NaN, Double.NaN  ) ;
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtNatOrigin, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 10 : {
          prj.prj = 9821;
          pcsName = "CT_LambertAzimEqualArea";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj) ;

          // The equal-area azimuthal case lists the center keys before the natural-origin keys and
          // sets no scale factor.
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, geoKeys.keyProjNatOriginLong, Double.NaN ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat, geoKeys.keyProjNatOriginLat, Double.NaN ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN ) ;
          break ;
        }
        case 11 : {
          prj.prj = 9822 ;
          pcsName = "CT_AlbersEqualArea";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLong, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLat, Double.NaN, Double.NaN  ) ;
          // These two calls pass leading constants of 29.5 and 45.4, where the other angular calls
          // in this case pass 0.
          prj.prm.StandardParallel_1 =
            AngularParameter( ref geoKeys, 29.5, geoKeys.keyProjStdParallel1, Double.NaN, Double.NaN  ) ;
          prj.prm.StandardParallel_2 =
            AngularParameter( ref geoKeys, 45.4, geoKeys.keyProjStdParallel2, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 12 : {
          prj.prj = 810003;
          pcsName = "CT_AzimuthalEquidistant";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          // This case fills LongitudeOfCenter and LatitudeOfCenter rather than CentralMeridian and
          // LatitudeOfOrigin. Code that reads the result for this method must look at the center
          // fields.
          prj.prm.LongitudeOfCenter =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfCenter =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 13 : {
          prj.prj = 810024;
          pcsName = "CT_EquidistantConic";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          // The two parallels get leading constants of 20 and 60. As in case 12, the origin is
          // carried by the center fields, not by CentralMeridian.
          prj.prm.StandardParallel_1 =
            AngularParameter( ref geoKeys, 20, geoKeys.keyProjStdParallel1, Double.NaN, Double.NaN  ) ;
          prj.prm.StandardParallel_2 =
            AngularParameter( ref geoKeys, 60, geoKeys.keyProjStdParallel2, Double.NaN, Double.NaN  ) ;
          prj.prm.LongitudeOfCenter =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfCenter =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 14 : {
          prj.prj = 810057;
          pcsName = "CT_Stereographic";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, geoKeys.keyProjNatOriginLong, Double.NaN ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat, geoKeys.keyProjNatOriginLat, Double.NaN ) ;
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtNatOrigin, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 15 : {
          prj.prj = 9810;
          pcsName = "CT_PolarStereographic";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          // Polar stereographic takes the meridian from the straight-vertical-pole longitude key,
          // with the natural-origin longitude listed after it.
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjStraightVertPoleLong, geoKeys.keyProjNatOriginLong, Double.NaN ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLat, Double.NaN, Double.NaN  ) ;
          prj.prm.StandardParallel_1 =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat, geoKeys.keyProjNatOriginLat, Double.NaN ) ;
          prj.prm.StandardParallel_1 =
            ProjectionParameter( ref geoKeys, 0, prj.prm.StandardParallel_1, Double.NaN, Double.NaN  ) ;
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtNatOrigin, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 16 : {
          prj.prj = 9809;
          pcsName = "CT_ObliqueStereographic";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLong, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLat, Double.NaN, Double.NaN  ) ;
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtNatOrigin, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 17 : {
          // Equirectangular is the only case here that sets StandardParallel_1 after the false
          // offsets. Each field is assigned independently, so the order makes no difference.
          prj.prj = 9823;
          pcsName = "CT_Equirectangular";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          prj.prm.StandardParallel_1 =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjStdParallel1, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 18 : {
          prj.prj = 9806;
          pcsName = "CT_CassiniSoldner";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLong, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLat, Double.NaN, Double.NaN  ) ;
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjScaleAtNatOrigin, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 19 : {
          prj.prj = 810028;
          pcsName = "CT_Gnomic";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          // Gnomic and Orthographic read only the center longitude and latitude and the false
          // offsets. They set no scale factor.
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 20 : {
          prj.prj = 810034;
          pcsName = "CT_MillerCylindrical";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          // Miller lists the center keys before the natural-origin keys for both angles and also
          // sets a scale factor.
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, geoKeys.keyProjNatOriginLong, Double.NaN ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat, geoKeys.keyProjNatOriginLat, Double.NaN ) ;
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtNatOrigin, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 21 : {
          prj.prj = 810058;
          pcsName = "CT_Orthographic";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLat, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 22 : {
          prj.prj = 9818;
          pcsName = "CT_Polyconic";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLong, Double.NaN, Double.NaN ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLat, Double.NaN, Double.NaN ) ;
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtNatOrigin, Double.NaN, Double.NaN ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN ) ;
          break ;
        }
        case 23 : {
          prj.prj = 810060;
          pcsName = "CT_Robinson";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          // Robinson and Sinusoidal set only the meridian and the false offsets. Every other field
          // comes from DefaultParams.
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, geoKeys.keyProjNatOriginLong, Double.NaN ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN ) ;
          break ;
        }
        case 24 : {
          prj.prj = 810025 ;
          pcsName = "CT_Sinusoidal";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, geoKeys.keyProjNatOriginLong, Double.NaN ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN ) ;
          break ;
        }
        case 25 : {
          prj.prj = 810065;
          pcsName = "CT_VanDerGrinten";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjCenterLong, geoKeys.keyProjNatOriginLong, Double.NaN ) ;
          prj.prm.CentralMeridian =
            ProjectionParameter( ref geoKeys, 0, prj.prm.CentralMeridian, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 26 : {
          prj.prj = 9811;
          pcsName = "CT_NewZealandMapGrid";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          // This is the only case that passes nonzero leading constants for all four fields: 173
          // and -41 for the angles, and 2510000.0 and 6023150.0 for the offsets.
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 173, geoKeys.keyProjNatOriginLong, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, -41, geoKeys.keyProjNatOriginLat, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 2510000.0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 6023150.0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 27 : {
          // The south-oriented variant reads the same natural-origin and scale keys as case 1,
          // under its own code.
          prj.prj = 9808 ;
          pcsName = "CT_TransvMercator_SouthOrientated";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLong, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLat, Double.NaN, Double.NaN  ) ;
          prj.prm.LatitudeOfOrigin =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLat, Double.NaN, Double.NaN  ) ;
          prj.prm.ScaleFactor =
            ProjectionParameter( ref geoKeys, 1, geoKeys.keyProjScaleAtNatOrigin, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        case 28 : {
          prj.prj = 810012;
          pcsName = "CT_CylindricalEqualArea";
          prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams(prj.prj);
          // Cylindrical equal-area reads the first standard parallel alongside the natural-origin
          // longitude and sets no scale factor.
          prj.prm.CentralMeridian =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjNatOriginLong, Double.NaN, Double.NaN  ) ;
          prj.prm.StandardParallel_1 =
            AngularParameter( ref geoKeys, 0, geoKeys.keyProjStdParallel1, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseEasting =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseEasting, Double.NaN, Double.NaN  ) ;
          prj.prm.FalseNorthing =
            ProjectionParameter( ref geoKeys, 0, geoKeys.keyProjFalseNorthing, Double.NaN, Double.NaN  ) ;
          break ;
        }
        default: {
          // Unmatched keys split two ways. -1 and 32767 go to UnknownProjection, which receives
          // prj by reference and so may set its code and parameters. Any other value returns null
          // at once, without reading the citation or calling the shared list. pcsName is never set
          // on this path.
          if( geoKeys.keyProjCoordTrans == -1 || geoKeys.keyProjCoordTrans == 32767 )
            UnknownProjection( ref geoKeys, ref prj ) ;
          else
            return oResult ;
          break ;
        }
      } ;


      // This check turns cases 2 to 6 into null, and also the unknown path when UnknownProjection
      // leaves the code negative.
      if( prj.prj < 0 )
        return oResult ;

      // The citation replaces the case name only when its length is 6 to 99 characters. A null,
      // shorter or longer citation falls back to the built name.
      if( geoKeys.keyPCSCitation != null && geoKeys.keyPCSCitation.Length > 5 &&
          geoKeys.keyPCSCitation.Length < 100 )
      {
        // Carriage returns become spaces and line feeds are removed, so a citation "Foo\r\nBar"
        // becomes "Foo Bar" before it is used as the name.
        pcsName = LorlaRel.RTL.__Global.StringReplace( geoKeys.keyPCSCitation, new string( new char[] {'\r'}), new string( new char[] {' '}), 1 ) ;
        pcsName = LorlaRel.RTL.__Global.StringReplace( pcsName, new string( new char[] {'\n'}), "", 1 );
      }
      else
        pcsName = pcsName + "_" + geogcs.WKT ;

      // Prepare receives -1 as its first argument, then the chosen name, the EPSG codes of geogcs
      // and units, the method code and the filled parameters. Whatever it returns is the method's
      // result.
      oResult = __Global.CSProjectedCoordinateSystemList().Prepare( -1,
                                                              pcsName,
                                                              geogcs.EPSG,
                                                              units.EPSG,
                                                              prj.prj,
                                                              prj.prm) ;
      return oResult;
    }


  }//==============================================================================
}
