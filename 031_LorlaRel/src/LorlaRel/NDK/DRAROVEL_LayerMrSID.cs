/*
 * Turns the decoder's GeoTIFF-style metadata keys into coordinate systems, finds georeferencing
 * for the layer, and copies decoded rows and grid samples from the unmanaged strip buffer into
 * managed arrays. setUpGeography builds a MrSIDKeys record, calls fillInKeysTab to list the keys
 * the file holds, then reads each value with getKeyInt, getKeyDouble or getKeyStr and echoes it
 * into the layer's LText through the add*Key helpers. When no projected system can be looked up by
 * code, prepareProjectedCsFromParams maps the coordinate transformation key to a projection code
 * and parameters, and hands the -1 and 32767 codes to setProjCode. extractWorldFileInfo chooses
 * between a sidecar world file and the decoder's own origin and resolution. The copy routines read
 * from memory that fnLoadStrip has filled, at offsets the layer's readers compute.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.IO;

    using LorlaRel.RTL;
    using LorlaRel.NDK;

    public partial class DRAROVEL_LayerMrSID : DRAROVEL_LayerPixel
    {
        //------------------------------------------------------------------------
        // Structs and Classes
        //------------------------------------------------------------------------

        internal struct MrSIDKeys
        {
            /// <summary>
            /// The layer whose decoder handle (fileId) the key readers query and whose LText
            /// receives every key = value line the add*Key helpers write; setUpGeography sets it to
            /// this before anything else runs.
            /// </summary>
            public DRAROVEL_LayerMrSID md;

            /// <summary>
            /// Full metadata names of the keys found in the file, appended by extractKey in probe
            /// order. It is parallel to tabKeyInt: entry i of both arrays describes the same key,
            /// and index k picks the name the getKey* helpers pass to the decoder.
            /// </summary>
            public String[] tabKeyStr;
            /// <summary>
            /// Cursor shared by setUpGeography's loop and the getKey* helpers; it must be a valid
            /// index into tabKeyStr whenever getKeyInt, getKeyDouble or getKeyStr runs, or the
            /// array access throws.
            /// </summary>
            public int k;
            /// <summary>
            /// Value read for the ProjectionGeoKey; setProjCode maps it to a code for ByEPSG when
            /// the transformation key is -1 or 32767. setUpGeography starts it at -1, which matches
            /// no entry of setProjCode's table.
            /// </summary>
            public int keyProjected;
            /// <summary>
            /// Selects the case in prepareProjectedCsFromParams. It stays -1 when the file has no
            /// transformation key, and that value routes to setProjCode.
            /// </summary>
            public int keyProjCoordTrans;
            /// <summary>
            /// Natural origin longitude, in degrees (calcKeyR converts it). It is read by most
            /// cases, either alone or as the fallback after a center or false-origin longitude.
            /// This and every double below start as NaN in setUpGeography, and calcKey takes NaN to
            /// mean the key is absent.
            /// </summary>
            public double keyProjNatOriginLong;
            /// <summary>
            /// Natural origin latitude, in degrees. It is the latitude of origin for the
            /// natural-origin projections and the last fallback for several center-latitude
            /// parameters, such as StandardParallel_1 in the CT_Mercator and CT_PolarStereographic
            /// cases.
            /// </summary>
            public double keyProjNatOriginLat;
            /// <summary>
            /// Scale at the natural origin; calcKey uses it as read and falls back to 1 in most
            /// cases that set ScaleFactor.
            /// </summary>
            public double keyProjScaleAtNatOrigin;
            /// <summary>
            /// False easting and northing in the projected units; every case that fills parameters
            /// takes them with a default of 0. The CT_NewZealandMapGrid case is the exception and
            /// has its own defaults.
            /// </summary>
            public double keyProjFalseEasting;
            public double keyProjFalseNorthing;
            /// <summary>
            /// Center longitude and latitude, in degrees. Where a case also reads the natural
            /// origin, these come first in calcKey's priority, for example in CT_Mercator,
            /// CT_LambertAzimEqualArea, CT_Stereographic and CT_MillerCylindrical.
            /// </summary>
            public double keyProjCenterLong;
            public double keyProjCenterLat;
            /// <summary>
            /// Azimuth angle and scale at the projection center, in degrees and as a plain factor.
            /// Only the oblique Mercator cases read them.
            /// </summary>
            public double keyProjAzimuthAngle;
            public double keyProjScaleAtCenter;
            /// <summary>
            /// First standard parallel, in degrees. It is read by the Mercator, two-parallel
            /// Lambert, Albers, equidistant conic, equirectangular and cylindrical equal-area
            /// cases.
            /// </summary>
            public double keyProjStdParallel1;
            /// <summary>
            /// Center easting and northing; only the CT_Mercator case reads them, ahead of the
            /// plain false easting and northing.
            /// </summary>
            public double keyProjCenterEasting;
            public double keyProjCenterNorthing;
            /// <summary>
            /// False origin longitude and latitude, in degrees. Only CT_LambertConfConic_2P reads
            /// them, and it tries them before the natural-origin keys.
            /// </summary>
            public double keyProjFalseOriginLong;
            public double keyProjFalseOriginLat;
            /// <summary>
            /// Second standard parallel, in degrees. It is read by the two-parallel Lambert case
            /// (default 0), Albers (default 45.4) and equidistant conic (default 60).
            /// </summary>
            public double keyProjStdParallel2;
            /// <summary>
            /// Longitude from the straight vertical pole key, in degrees. Only
            /// CT_PolarStereographic reads it, before the natural origin longitude.
            /// </summary>
            public double keyProjStraightVertPoleLong;
            /// <summary>
            /// Citation of the projected system. When it is longer than five characters,
            /// prepareProjectedCsFromParams uses it with line breaks flattened as the name of the
            /// prepared system. setUpGeography also parses it as WKT when the projected code is
            /// 32767.
            /// </summary>
            public String keyPCSCitation;
            /// <summary>
            /// Numeric key ids, parallel to tabKeyStr. setUpGeography switches on them to decide
            /// which variable each value fills.
            /// </summary>
            public int[] tabKeyInt;
        };

        /// <summary>
        /// Carries the projection chosen in prepareProjectedCsFromParams. prj is the code passed to
        /// DefaultParams and Prepare, and a negative value means no projection could be chosen. prm
        /// holds the parameter set, first from DefaultParams and then overwritten from the keys, or
        /// copied whole by setProjCode.
        /// </summary>
        internal struct ProjCfg
        {
            public int prj;
            public DRAROVEL_CSProjParameters prm;
        };

        /// <summary>
        /// Arguments for copyLine: _bytes bytes are read from the unmanaged block src_line starting
        /// at byte offset src_linex and written into _buffer from index _offset on.
        /// </summary>
        internal struct LineCopyData
        {
            public Int32 _bytes;
            public byte[] _buffer;
            public Int32 _offset;

            public IntPtr src_line;
            public Int32 src_linex;
        };

        /// <summary>
        /// Filled by getLinePixels before it calls copyLinePixels: the requested pixel count, the
        /// Int32 destination array with its start index, and the unmanaged strip with the byte
        /// offset of the first requested pixel. The strip holds 3 bytes per pixel.
        /// </summary>
        internal struct PixelCopyData
        {
            public Int32 _pixCount;
            public Int32[] _buffer;
            public Int32 _offset;

            public IntPtr src_line;
            public Int32 src_linex;
        };

        /// <summary>
        /// Arguments for the copyFileGrid routines. mf supplies the sample count through its
        /// prevCount, src_line and src_linex locate the first sample, bpp is the distance in bytes
        /// between samples, and results go to _buffer from index 0.
        /// </summary>
        internal struct GridCopyData
        {
            public DRAROVEL_LayerMrSID mf;
            public float[] _buffer;
            public IntPtr src_line;
            public Int32 src_linex;
            public Int32 bpp;
        };

        // temporary worldfile data storage
        internal struct WorldFileData
        {
            /// <summary>
            /// Layer whose Path, PathTAB and fileId extractWorldFileInfo reads, and whose Extent,
            /// scaleX and scaleY receive the decoder's georeferencing when no sidecar file exists.
            /// </summary>
            public DRAROVEL_LayerMrSID me;
            /// <summary>
            /// Pixel size reported by the decoder. yres ends up in scaleY with its sign forced
            /// negative.
            /// </summary>
            public Double xres, yres;
            /// <summary>
            /// Map position of the image origin reported by the decoder; both extent corners are
            /// set to it.
            /// </summary>
            public Double originx, originy;
            /// <summary>
            /// Extent assigned to the layer. Only its origin is filled here, with the minimum and
            /// maximum equal on each axis.
            /// </summary>
            public DRAROVEL_Extent ext;
        };

        //------------------------------------------------------------------------
        // Internal methods
        //------------------------------------------------------------------------

        internal static void addNumKey( ref MrSIDKeys _keys, String key, double val )
        {
            // Appends a line break and then key = value to LText, formatting the number with
            // DotFloatToStr. The line is appended whatever the value, so keys logged before they
            // are read show their NaN start value. setUp later adds LText to the file info text.
            _keys.md.LText = _keys.md.LText + "\r\n" + key + " = " + LorlaRel.RTL.__Global.DotFloatToStr( val );
        }

        internal static void addIntKey( ref MrSIDKeys _keys, String key, int val )
        {
            // Integer form of addNumKey. setUpGeography's first entry is Len with the index of the
            // last found key, so 5 found keys give Len = 4 and none gives Len = -1.
            _keys.md.LText = _keys.md.LText + "\r\n" + key + " = " + LorlaRel.RTL.__Global.IntToStr( val );
        }

        internal static void addStrKey( ref MrSIDKeys _keys, String key, String val )
        {
            String str ;

            // Line breaks in the value are rewritten before appending, with CR becoming a space
            // and LF being dropped, so a multi-line citation does not break LText's
            // one-entry-per-line layout.
            str = LorlaRel.RTL.__Global.StringReplace( val, new string( '\r', 1 ), new string( ' ', 1 ), 1 );
            str = LorlaRel.RTL.__Global.StringReplace( str, new string( '\n', 1 ), "", 1 );
            _keys.md.LText = _keys.md.LText + "\r\n" + key + " = " + str;
        }

        internal static void addArrKey( ref MrSIDKeys _keys, String key, double[] val )
        {
            int i, cnt ;

            // The array form writes key = followed by each number after a single space, so {1,
            // 2.5} gives key = and the two values formatted by DotFloatToStr. A null array leaves
            // only key = on the line.
            _keys.md.LText = _keys.md.LText + "\r\n" + key + " =";

            if ( val != null )
            {
                cnt = val.Length;
            }
            else
            {
                cnt = 0;
            }

            for ( i = 0; i <= cnt - 1; i++ )
            {
                _keys.md.LText = _keys.md.LText + " " + LorlaRel.RTL.__Global.DotFloatToStr( val[i] );
            }
        }

        internal static Double getKeyDouble(
           ref MrSIDKeys _keys
           )
        {
            Double mf1, rr ;

            rr = 0;
            mf1 = 0;
            // Asks the decoder for the value of the key named tabKeyStr[k], and only a return of 1
            // counts as success. Any other result gives 0 rather than NaN. A key that
            // fillInKeysTab listed but that cannot be read is therefore passed to calcKey as a
            // real 0 and not as absent.
            if ( __Global.fnGetMetadata( _keys.md.fileId, __Global.ToNativeString( _keys.tabKeyStr[_keys.k] ), ref mf1, 1 ) == 1 )
            {
                rr = mf1;
            }

            return rr;
        }

        internal static int getKeyInt(
            ref MrSIDKeys _keys
        )
        {
            int mf1, rr ;

            rr = 0;
            mf1 = 0;
            // Integer form of getKeyDouble, returning 0 on failure. setUpGeography's range checks
            // (code above 0 and below 32767) treat that 0 like an absent code.
            if ( __Global.fnGetMetadata( _keys.md.fileId, __Global.ToNativeString( _keys.tabKeyStr[_keys.k] ), ref mf1, 1 ) == 1 )
            {
                rr = mf1;
            }

            return rr;
        }

        internal static String getKeyStr(
            ref MrSIDKeys _keys
        )
        {
            byte[] tabMf1 = null;
            String result = "";

            // The text is received in a 4096-byte buffer and turned into a string by
            // ConvertAnsiString. If the decoder does not report success, the result stays an empty
            // string.
            Array.Resize<byte>( ref tabMf1, 4096 );

            if ( __Global.fnGetMetadata( _keys.md.fileId, __Global.ToNativeString( _keys.tabKeyStr[_keys.k] ), tabMf1, 4096 ) == 1 )
            {
                result = LorlaRel.RTL.__Global.ConvertAnsiString( tabMf1 ) ;
            }

            return result;
        }

        internal static double calcKey(
            ref MrSIDKeys _keys,
            Double val1,
            Double val2,
            Double val3 = Double.NaN,
            Double val4 = Double.NaN
            )
        {
            double result ;

            // Returns the first of val2, val3 and val4 that is not NaN, or val1 when all three are
            // NaN, so the argument order is the priority of the keys and val1 is the default. For
            // example, calcKey(k, 0, NaN, 12.5, 7) gives 12.5, and calcKey(k, 1, NaN) gives 1.
            if ( LorlaRel.RTL.__Global.IsNan( val2 ) )
            {
                if ( LorlaRel.RTL.__Global.IsNan( val3 ) )
                {
                    if ( LorlaRel.RTL.__Global.IsNan( val4 ) )
                    {
                        result = val1;
                    }
                    else
                    {
                        result = val4;
                    }
                }
                else
                {
                    result = val3;
                }
            }
            else
            {
                result = val2;
            }

            return result;
        }

        internal static double calcKeyR(
            ref MrSIDKeys _keys,
            Double val1,
            Double val2,
            Double val3 = Double.NaN,
            Double val4 = Double.NaN
            )
        {
            double result ;

            // Makes the same choice as calcKey and then applies DegToRad, so both the keys and the
            // default literal are in degrees. calcKeyR(k, 0, 90) gives about 1.5708. With the key
            // absent, calcKeyR(k, 29.5, NaN) gives about 0.5149.
            result = LorlaRel.RTL.__Global.DegToRad( calcKey( ref _keys, val1, val2, val3, val4 ) );

            return result;
        }

        internal static string tryWriteWithoutParams(
            ref MrSIDKeys _keys,
            String _wkt
            )
        {
            int useOffset;
            Boolean inKey;
            StringBuilder tmpWktStr, tmpCHStr ;
            object obj ;
            String result = "";
            tmpCHStr = new StringBuilder();
            tmpWktStr = new StringBuilder();

            try
            {
                // Scans the text once. Characters before the first '=' form the label in
                // tmpWktStr, and characters after it form the value in tmpCHStr.
                inKey = false;

                for ( useOffset = 0; useOffset <= LorlaRel.RTL.__Global.StringLast( _wkt ); useOffset++ )
                {
                    if ( _wkt[useOffset] == '=')
                    {
                        if ( !inKey )
                        {
                            inKey = true;
                        }
                        else
                        {
                            // A second '=' means the text is not a single label = value pair: the
                            // value gathered so far is discarded and the scan stops, so the result
                            // is empty.
                            tmpCHStr.Clear();
                            break;
                        }
                    }
                    else if ( !inKey )
                    {
                        tmpWktStr.Append( _wkt[useOffset] );
                    }
                    else
                    {
                        tmpCHStr.Append( _wkt[useOffset] );
                    }
                }

                // Only the label ESRI PE String (trimmed) yields a result, and the value is
                // returned untrimmed, so 'ESRI PE String = PROJCS[...]' gives ' PROJCS[...]'. Any
                // other label, or text without '=', gives an empty string.
                if ( LorlaRel.RTL.__Global.Trim( tmpWktStr.ToString() ) == "ESRI PE String" )
                {
                    result = tmpCHStr.ToString();
                }
            }
            finally
            {
                // Both builders are passed to FreeObject in the finally block, so this runs even
                // when the scan throws.
                obj = tmpWktStr ;
                LorlaRel.RTL.__Global.FreeObject( ref obj );
                obj = tmpCHStr ;
                LorlaRel.RTL.__Global.FreeObject( ref obj );
            }

            return result;
        }

        // try to read ESRI ERS generated wkt
        internal static DRAROVEL_CSProjectedCoordinateSystem tryReadWkt(
            ref MrSIDKeys _keys,
            String _wkt
            )
        {
            String newWkt ;
            DRAROVEL_CSCoordinateSystem tmpCS ;
            DRAROVEL_CSProjectedCoordinateSystem result = null ;

            // First attempt parses the citation as WKT as it stands. Only a projected system is
            // accepted; a geographic or other system falls through to the second attempt.
            tmpCS = DRAROVEL_CSFactory.ByWKT( _wkt );
            if ( tmpCS is DRAROVEL_CSProjectedCoordinateSystem )
            {
                result = tmpCS as DRAROVEL_CSProjectedCoordinateSystem;
                return result;
            }

            // Second attempt parses the part after an ESRI PE String = label. The result stays
            // null unless this attempt also gives a projected system.
            newWkt = tryWriteWithoutParams( ref _keys, _wkt );
            tmpCS = DRAROVEL_CSFactory.ByWKT( newWkt );

            if ( tmpCS is DRAROVEL_CSProjectedCoordinateSystem )
            {
                result = tmpCS as DRAROVEL_CSProjectedCoordinateSystem;
                return result;
            }

            return result;
        }

        internal static DRAROVEL_CSProjectedCoordinateSystem prepareProjectedCsFromParams(
            ref MrSIDKeys _keys,
            DRAROVEL_CSGeographicCoordinateSystem _datum,
            DRAROVEL_CSUnits _units
        )
        {
            ProjCfg prj = new ProjCfg();

            string projName = null;

            DRAROVEL_CSProjectedCoordinateSystem result = null ;

            // prj starts at -1. Each case sets a projection code and name, takes prm from
            // DefaultParams for that code, and overwrites the parameters it knows from the keys.
            // Parameters a case does not set keep DefaultParams' values.
            prj.prj = -1;
            // Angles go through calcKeyR (degrees to radians), while scale factors and false
            // offsets go through calcKey unchanged. When several keys are listed, the first one
            // present wins, otherwise the literal default applies.
            switch ( _keys.keyProjCoordTrans )
            {
                // Transverse Mercator from the natural origin keys, with a default of 0° for both
                // angles, scale 1 and false offsets 0. A natural origin longitude of -75 gives
                // CentralMeridian ≈ -1.3090 rad, and a file without ProjScaleAtNatOrigin gets
                // ScaleFactor 1.
                case 1 :
                    prj.prj            = 9807 ;
                    projName           = @"CT_Transverse_Mercator";
                    prj.prm            = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian = calcKeyR(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjNatOriginLong
                                                      )
                                              ;
                    prj.prm.LatitudeOfOrigin = calcKeyR(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjNatOriginLat
                                                      )
                                              ;
                    prj.prm.ScaleFactor     = calcKey(
                                                          ref _keys,
                                                          (1),
                                                          _keys.keyProjScaleAtNatOrigin
                                                      )
                                              ;
                    prj.prm.FalseEasting    = calcKey(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjFalseEasting
                                                      )
                                              ;
                    prj.prm.FalseNorthing   = calcKey(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjFalseNorthing
                                                      )
                                              ;
                    break;

                case 2 :
                    prj.prj            = -1 ;
                    projName           = @"CT_TransvMercator_Modified_Alaska";
                    prj.prm            = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian = calcKey(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjNatOriginLong
                                                      )
                                              ;
                    prj.prm.LatitudeOfOrigin = calcKey(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjNatOriginLat
                                                      )
                                              ;
                    prj.prm.ScaleFactor     = calcKey(
                                                          ref _keys,
                                                          (1),
                                                          _keys.keyProjScaleAtNatOrigin
                                                      )
                                              ;
                    prj.prm.FalseEasting    = calcKey(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjFalseEasting
                                                      )
                                              ;
                    prj.prm.FalseNorthing   = calcKey(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjFalseNorthing
                                                      )
                                              ;
                    break;

                case 3 :
                    prj.prj            = -1;
                    projName           = @"CT_ObliqueMercator";
                    prj.prm            = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian = calcKeyR(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjCenterLong
                                                      )
                                              ;
                    prj.prm.LatitudeOfOrigin = calcKeyR(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjCenterLat
                                                      )
                                              ;
                    prj.prm.Azimuth        = calcKeyR(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjAzimuthAngle
                                                      )
                                              ;
                    prj.prm.ScaleFactor     = calcKey(
                                                          ref _keys,
                                                          (1),
                                                          _keys.keyProjScaleAtCenter
                                                      )
                                              ;
                    prj.prm.FalseEasting    = calcKey(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjFalseEasting
                                                      )
                                              ;
                    prj.prm.FalseNorthing   = calcKey(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjFalseNorthing
                                                      )
                                              ;
                    break;

                case 4 :
                    prj.prj            = -1 ;
                    projName           = @"CT_ObliqueMercator_Laborde";
                    prj.prm            = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian = calcKeyR(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjCenterLong
                                                      )
                                              ;
                    prj.prm.LatitudeOfOrigin = calcKeyR(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjCenterLat
                                                      )
                                              ;
                    prj.prm.Azimuth        = calcKeyR(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjAzimuthAngle
                                                      )
                                              ;
                    prj.prm.ScaleFactor     = calcKey(
                                                          ref _keys,
                                                          (1),
                                                          _keys.keyProjScaleAtCenter
                                                      )
                                              ;
                    prj.prm.FalseEasting    = calcKey(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjFalseEasting
                                                      )
                                              ;
                    prj.prm.FalseNorthing   = calcKey(
                                                          ref _keys,
                                                          0,
                                                          _keys.keyProjFalseNorthing
                                                      );
                    break;

                case 5 :
                    prj.prj            = -1;
                    projName           = @"CT_ObliqueMercator_Rosenmund";
                    break;

                case 6 :
                    prj.prj            = -1;
                    break;

                // The choice depends only on whether any of the three latitude keys is present.
                // With all three absent, code 9804 is used with the name CT_Mercator; if any one
                // is present, 810033 is used with CT_Mercator_SP2. Each code gets its own
                // DefaultParams.
                case 7 :
                    if ( LorlaRel.RTL.__Global.IsNan( _keys.keyProjCenterLat ) &&
                         LorlaRel.RTL.__Global.IsNan( _keys.keyProjNatOriginLat ) &&
                         LorlaRel.RTL.__Global.IsNan( _keys.keyProjStdParallel1 )
                        )
                    {
                        prj.prj = 9804;
                        projName = @"CT_Mercator";
                    }
                    else
                    {
                        prj.prj = 810033;
                        projName = @"CT_Mercator_SP2";
                    }

                    prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);

                    // The longitude prefers the center longitude over the natural origin
                    // longitude: center NaN and natural origin 10 give 10° ≈ 0.1745 rad, while
                    // center 12 and natural origin 10 give 12°.
                    prj.prm.CentralMeridian = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjCenterLong,
                                                         _keys.keyProjNatOriginLong
                                                     )
                                              ;
                    // Three candidates in order: center latitude, natural origin latitude, first
                    // standard parallel. In the CT_Mercator branch all three are absent by
                    // definition, so StandardParallel_1 becomes 0.
                    prj.prm.StandardParallel_1 = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjCenterLat,
                                                         _keys.keyProjNatOriginLat,
                                                         _keys.keyProjStdParallel1
                                                     )
                                              ;
                    prj.prm.ScaleFactor     = calcKey(
                                                         ref _keys,
                                                         (1),
                                                         _keys.keyProjScaleAtNatOrigin
                                                     )
                                              ;
                    // The center easting and northing take priority over the false easting and
                    // northing, and 0 applies when neither is present.
                    prj.prm.FalseEasting    = calcKey(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjCenterEasting,
                                                         _keys.keyProjFalseEasting
                                                     )
                                              ;
                    prj.prm.FalseNorthing   = calcKey(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjCenterNorthing,
                                                         _keys.keyProjFalseNorthing
                                                     )
                                              ;
                    break;

                // Two-parallel Lambert conformal conic. The origin comes from the false-origin
                // keys first and the natural-origin keys second. Both standard parallels default
                // to 0° when their keys are absent, and no scale factor is written, so
                // DefaultParams' value stays.
                case 8 :
                    prj.prj            = 9802 ;
                    projName           = @"CT_LambertConfConic_2P";
                    prj.prm            = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjFalseOriginLong,
                                                         _keys.keyProjNatOriginLong
                                                      )
                                              ;
                    prj.prm.LatitudeOfOrigin = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjFalseOriginLat,
                                                         _keys.keyProjNatOriginLat
                                                      )
                                              ;
                    prj.prm.StandardParallel_1 = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjStdParallel1
                                                      )
                                              ;
                    prj.prm.StandardParallel_2 = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjStdParallel2
                                                      )
                                              ;
                    prj.prm.FalseEasting    = calcKey(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjFalseEasting
                                                      )
                                              ;
                    prj.prm.FalseNorthing   = calcKey(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjFalseNorthing
                                                      )
                                              ;
                    break;

                // One-parallel Lambert conformal conic from the natural origin, with scale default
                // 1 and false offsets default 0. Standard parallels are not touched.
                case 9 :
                    prj.prj            = 9801;
                    projName           = @"CT_LambertConfConic_1SP";
                    prj.prm            = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjNatOriginLong
                                                      )
                                              ;
                    prj.prm.LatitudeOfOrigin = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjNatOriginLat
                                                      )
                                              ;
                    prj.prm.ScaleFactor     = calcKey(
                                                         ref _keys,
                                                         (1),
                                                         _keys.keyProjScaleAtNatOrigin
                                                      )
                                              ;
                    prj.prm.FalseEasting    = calcKey(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjFalseEasting
                                                      )
                                              ;
                    prj.prm.FalseNorthing   = calcKey(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjFalseNorthing
                                                      )
                                              ;
                    break;

                // Lambert azimuthal equal area: center keys before natural-origin keys for both
                // angles. There is no scale factor, and the false offsets default to 0.
                case 10 :
                    prj.prj            = 9820;
                    projName           = @"CT_LambertAzimEqualArea";
                    prj.prm            = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjCenterLong,
                                                         _keys.keyProjNatOriginLong
                                                      )
                                              ;
                    prj.prm.LatitudeOfOrigin = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjCenterLat,
                                                         _keys.keyProjNatOriginLat
                                                      )
                                              ;
                    prj.prm.FalseEasting    = calcKey(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjFalseEasting
                                                      )
                                              ;
                    prj.prm.FalseNorthing   = calcKey(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjFalseNorthing
                                                      )
                                              ;
                    break;

                // Albers equal area. Unlike most cases, the standard parallels have non-zero
                // defaults of 29.5° and 45.4°, converted to radians when the keys are absent. The
                // origin comes only from the natural-origin keys, with a default of 0°.
                case 11 :
                    prj.prj = 9822;
                    projName = @"CT_AlbersEqualArea";
                    prj.prm = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjNatOriginLong
                                                      )
                                              ;
                    prj.prm.LatitudeOfOrigin = calcKeyR(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjNatOriginLat
                                                      )
                                              ;
                    prj.prm.StandardParallel_1 = calcKeyR(
                                                         ref _keys,
                                                         29.5,
                                                         _keys.keyProjStdParallel1
                                                      )
                                              ;
                    prj.prm.StandardParallel_2 = calcKeyR(
                                                         ref _keys,
                                                         45.4,
                                                         _keys.keyProjStdParallel2
                                                      )
                                              ;
                    prj.prm.FalseEasting    = calcKey(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjFalseEasting
                                                      )
                                              ;
                    prj.prm.FalseNorthing   = calcKey(
                                                         ref _keys,
                                                         0,
                                                         _keys.keyProjFalseNorthing
                                                      )
                                              ;
                    break;

                // Azimuthal equidistant fills LongitudeOfCenter and LatitudeOfCenter rather than
                // CentralMeridian and LatitudeOfOrigin, from the center keys only, with a default
                // of 0°.
                case 12 :
                    prj.prj           = 810003 ;
                    projName          = @"CT_AzimuthalEquidistant";
                    prj.prm           = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.LongitudeOfCenter = calcKeyR(
                                                            ref _keys,
                                                            0,
                                                            _keys.keyProjCenterLong
                                                        )
                                               ;
                    prj.prm.LatitudeOfCenter = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLat
                                                        )
                                               ;
                    prj.prm.FalseEasting  = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                               ;
                    prj.prm.FalseNorthing = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                               ;
                    break;

                // Equidistant conic: the standard parallels default to 20° and 60°, and the center
                // keys fill LongitudeOfCenter and LatitudeOfCenter with a default of 0°.
                case 13 :
                    prj.prj             = 810024 ;
                    projName            = @"CT_EquidistantConic";
                    prj.prm             = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.StandardParallel_1 = calcKeyR(
                                                             ref _keys,
                                                             20,
                                                             _keys.keyProjStdParallel1
                                                        )
                                               ;
                    prj.prm.StandardParallel_2 = calcKeyR(
                                                             ref _keys,
                                                             60,
                                                             _keys.keyProjStdParallel2
                                                        )
                                               ;
                    prj.prm.LongitudeOfCenter   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLong
                                                        )
                                               ;
                    prj.prm.LatitudeOfCenter   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLat
                                                        )
                                               ;
                    prj.prm.FalseEasting      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                               ;
                    prj.prm.FalseNorthing     = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                               ;
                    break;

                // Stereographic: center keys before natural-origin keys for the origin, and scale
                // from ProjScaleAtNatOrigin with a default of 1.
                case 14 :
                    prj.prj                = 810057 ;
                    projName            = @"CT_Stereographic";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLong,
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLat,
                                                             _keys.keyProjNatOriginLat
                                                        )
                                                  ;
                    prj.prm.ScaleFactor        = calcKey(
                                                             ref _keys,
                                                             (1),
                                                             _keys.keyProjScaleAtNatOrigin
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                  ;
                    break;

                // Polar stereographic: the central meridian tries the straight vertical pole
                // longitude first and the natural origin longitude second. LatitudeOfOrigin comes
                // only from the natural origin latitude.
                case 15 :
                    prj.prj                = 9810 ;
                    projName            = @"CT_PolarStereographic";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjStraightVertPoleLong,
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjNatOriginLat
                                                        )
                                                  ;
                    // StandardParallel_1 prefers the center latitude and falls back to the natural
                    // origin latitude, the same key that feeds LatitudeOfOrigin above.
                    prj.prm.StandardParallel_1 = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLat,
                                                             _keys.keyProjNatOriginLat
                                                       )
                                                      ;
                    // The value is already in radians, so it goes through calcKey, which keeps it
                    // as it is.
                    prj.prm.StandardParallel_1 = calcKey(
                                                             ref _keys,
                                                             0,
                                                             prj.prm.StandardParallel_1
                                                        )
                                                  ;
                    prj.prm.ScaleFactor        = calcKey(
                                                             ref _keys,
                                                             (1),
                                                             _keys.keyProjScaleAtNatOrigin
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                  ;
                    break;

                // Oblique stereographic from the natural origin, with scale default 1 and false
                // offsets default 0.
                case 16 :
                    prj.prj                = 9809 ;
                    projName            = @"CT_ObliqueStereographic";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjNatOriginLat
                                                        )
                                                  ;
                    prj.prm.ScaleFactor        = calcKey(
                                                             ref _keys,
                                                             (1),
                                                             _keys.keyProjScaleAtNatOrigin
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                  ;
                    break;

                // Equirectangular: the origin comes from the center keys, and the first standard
                // parallel is also set, with a default of 0°.
                case 17 :
                    prj.prj                = 9823 ;
                    projName            = @"CT_Equirectangular";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLong
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLat
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                  ;
                    prj.prm.StandardParallel_1 = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjStdParallel1
                                                        )
                                                  ;
                    break;

                // Cassini-Soldner: the origin comes from the natural-origin keys only.
                case 18 :
                    prj.prj                = 9806 ;
                    projName            = @"CT_CassiniSoldner";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjNatOriginLat
                                                        )
                                                  ;
                    prj.prm.ScaleFactor        = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjScaleAtNatOrigin
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                  ;
                    break;

                // Gnomonic: the origin comes from the center keys and no scale factor is set.
                case 19 :
                    prj.prj                = 810028 ;
                    projName            = @"CT_Gnomic";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLong
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLat
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                  ;
                    break;

                // Miller cylindrical: center keys before natural-origin keys, and scale default 1.
                case 20 :
                    prj.prj                = 810034 ;
                    projName            = @"CT_MillerCylindrical";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLong,
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLat,
                                                             _keys.keyProjNatOriginLat
                                                        )
                                                  ;
                    prj.prm.ScaleFactor        = calcKey(
                                                             ref _keys,
                                                             (1),
                                                             _keys.keyProjScaleAtNatOrigin
                                                        )
                                                 ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                 ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0.0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                 ;
                    break;

                // Orthographic: the origin comes from the center keys only, and the false offsets
                // default to 0.
                case 21 :
                    prj.prj                = 810058 ;
                    projName            = @"CT_Orthographic";
                    prj.prm                   = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLong
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLat
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                  ;
                    break;

                // Polyconic from the natural origin, with scale default 1.
                case 22 :
                    prj.prj                = 9818 ;
                    projName            = @"CT_Polyconic";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjNatOriginLat
                                                        )
                                                  ;
                    prj.prm.ScaleFactor        = calcKey(
                                                             ref _keys,
                                                             (1),
                                                             _keys.keyProjScaleAtNatOrigin
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                         )
                                                  ;
                    break;

                // Robinson sets only the central meridian (center, then natural origin longitude)
                // and the false offsets. Every other parameter keeps its DefaultParams value.
                case 23 :
                    prj.prj                = 810060 ;
                    projName            = @"CT_Robinson";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLong,
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        );
                    break;

                // Sinusoidal: the same parameters as the Robinson case.
                case 24 :
                    prj.prj                = 810025 ;
                    projName            = @"CT_Sinusoidal";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLong,
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                  ;
                    break;

                // Van der Grinten: the meridian comes from the center longitude, then the natural
                // origin longitude, with a default of 0°.
                case 25 :
                    prj.prj                = 810065 ;
                    projName            = @"CT_VanDerGrinten";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjCenterLong,
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    // CentralMeridian is already in radians, so it goes through calcKey, which
                    // keeps it as it is.
                    prj.prm.CentralMeridian   = calcKey(
                                                             ref _keys,
                                                             0,
                                                             prj.prm.CentralMeridian
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                  ;
                    break;

                // New Zealand map grid has non-zero defaults used only when each key is absent:
                // 173° and -41° for the origin, and 2510000 and 6023150 for the false easting and
                // northing.
                case 26 :
                    prj.prj                = 9811 ;
                    projName            = @"CT_NewZealandMapGrid";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             ( 173.0),
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             ( - 41.0),
                                                             _keys.keyProjNatOriginLat
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             (  2510000.0),
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             (  6023150.0),
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                  ;
                    break;

                // South-orientated transverse Mercator from the natural-origin keys, with scale
                // default 1 and false offsets default 0.
                case 27 :
                    prj.prj                = 9808 ;
                    projName            = @"CT_TransvMercator_SouthOrientated";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    // Angles go through calcKeyR, which converts degrees to radians.
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjNatOriginLat
                                                        )
                                                  ;
                    prj.prm.LatitudeOfOrigin   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjNatOriginLat
                                                        )
                                                  ;
                    prj.prm.ScaleFactor        = calcKey(
                                                             ref _keys,
                                                             (1),
                                                             _keys.keyProjScaleAtNatOrigin
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        )
                                                  ;
                    break;

                // Cylindrical equal area: natural origin longitude and first standard parallel,
                // both with a default of 0°.
                case 28 :
                    prj.prj                = 810012 ;
                    projName            = @"CT_CylindricalEqualArea";
                    prj.prm                = __Global.CSProjectedCoordinateSystemList().DefaultParams( prj.prj);
                    prj.prm.CentralMeridian   = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjNatOriginLong
                                                        )
                                                  ;
                    prj.prm.StandardParallel_1 = calcKeyR(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjStdParallel1
                                                        )
                                                  ;
                    prj.prm.FalseEasting       = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseEasting
                                                        )
                                                  ;
                    prj.prm.FalseNorthing      = calcKey(
                                                             ref _keys,
                                                             0,
                                                             _keys.keyProjFalseNorthing
                                                        );
                    break;

                // -1 (no transformation key in the file) and 32767 take code and parameters from a
                // whole projected system that setProjCode finds through the ProjectionGeoKey.
                // projName stays null on this path.
                case -1 :
                case 32767 :
                    setProjCode( ref _keys, ref prj );
                    break;

                // Any other transformation code returns null before a name or system is built.
                default:
                    return result;
            }

            // A negative code, left by a case or by setProjCode finding nothing, ends the method
            // with null.
            if ( prj.prj < 0 )
            {
                return result;
            }

            // A citation longer than five characters names the system, with line breaks flattened
            // as in addStrKey. Otherwise the name is projName, '_' and the datum's WKT. On the
            // setProjCode path projName is null, and C# concatenation treats null as empty, so the
            // name starts with '_'.
            if ( ( _keys.keyPCSCitation != null) && ( _keys.keyPCSCitation.Length > 5) )
            {
                projName = LorlaRel.RTL.__Global.StringReplace( _keys.keyPCSCitation, new string( '\r', 1 ), new string( ' ', 1 ), 1 );
                projName = LorlaRel.RTL.__Global.StringReplace( projName, new string( '\n', 1 ), "", 1 );
            }
            else
            {
                projName = projName + "_" + _datum.WKT;
            }
            // The new system is built from the datum's and the units' EPSG codes together with the
            // chosen projection code and parameters. The first argument is -1, as in every custom
            // Prepare call in this class.
            result = __Global.CSProjectedCoordinateSystemList().Prepare( -1, projName, _datum.EPSG, _units.EPSG, prj.prj, prj.prm );
            return result;
        }

        /// <summary>
        /// Fills _prj from an existing projected system: the ProjectionGeoKey value is mapped
        /// through the table below to a code, and that code is looked up with ByEPSG.
        /// </summary>
        internal static void setProjCode(
            ref MrSIDKeys _keys,
            ref ProjCfg _prj

        )
        {
            DRAROVEL_CSProjectedCoordinateSystem cs;

            // The table pairs key values with codes. There is no single offset across it, so each
            // value has to be read from its own case. 11703 → 32099 and 13902 → 32033, for
            // instance, do not follow their neighbours.
            switch ( _keys.keyProjected )
            {
                // In the first run, pairs step together within a group: 10101 → 26729 and 10102 →
                // 26730, then 10131 → 26929 and 10132 → 26930.
                case 10101 :
                                _prj.prj = 26729;
                                break;
                case 10102 :
                                _prj.prj = 26730;
                                break;
                case 10131 :
                                _prj.prj = 26929;
                                break;
                case 10132 :
                                _prj.prj = 26930;
                                break;
                case 10201 :
                                _prj.prj = 26748;
                                break;
                case 10202 :
                                _prj.prj = 26749;
                                break;
                case 10203 :
                                _prj.prj = 26750;
                                break;
                case 10231 :
                                _prj.prj = 26948;
                                break;
                case 10232 :
                                _prj.prj = 26949;
                                break;
                case 10233 :
                                _prj.prj = 26950;
                                break;
                case 10301 :
                                _prj.prj = 26751;
                                break;
                case 10302 :
                                _prj.prj = 26752;
                                break;
                case 10331 :
                                _prj.prj = 26951;
                                break;
                case 10332 :
                                _prj.prj = 26952;
                                break;
                case 10401 :
                                _prj.prj = 26741;
                                break;
                case 10402 :
                                _prj.prj = 26742;
                                break;
                case 10403 :
                                _prj.prj = 26743;
                                break;
                case 10404 :
                                _prj.prj = 26744;
                                break;
                case 10405 :
                                _prj.prj = 26745;
                                break;
                case 10406 :
                                _prj.prj = 26746;
                                break;
                case 10407 :
                                _prj.prj = 26747;
                                break;
                case 10431 :
                                _prj.prj = 26941;
                                break;
                case 10432 :
                                _prj.prj = 26942;
                                break;
                case 10433 :
                                _prj.prj = 26943;
                                break;
                case 10434 :
                                _prj.prj = 26944;
                                break;
                case 10435 :
                                _prj.prj = 26945;
                                break;
                case 10436 :
                                _prj.prj = 26946;
                                break;
                case 10501 :
                                _prj.prj = 26753;
                                break;
                case 10502 :
                                _prj.prj = 26754;
                                break;
                case 10503 :
                                _prj.prj = 26755;
                                break;
                case 10531 :
                                _prj.prj = 26953;
                                break;
                case 10532 :
                                _prj.prj = 26954;
                                break;
                case 10533 :
                                _prj.prj = 26955;
                                break;
                case 10600 :
                                _prj.prj = 26756;
                                break;
                case 10630 :
                                _prj.prj = 26956;
                                break;
                case 10700 :
                                _prj.prj = 26757;
                                break;
                case 10730 :
                                _prj.prj = 26957;
                                break;
                case 10901 :
                                _prj.prj = 26758;
                                break;
                case 10902 :
                                _prj.prj = 26759;
                                break;
                case 10903 :
                                _prj.prj = 26760;
                                break;
                case 10931 :
                                _prj.prj = 26958;
                                break;
                case 10932 :
                                _prj.prj = 26959;
                                break;
                case 10933 :
                                _prj.prj = 26960;
                                break;
                case 11001 :
                                _prj.prj = 26766;
                                break;
                case 11002 :
                                _prj.prj = 26767;
                                break;
                case 11031 :
                                _prj.prj = 26966;
                                break;
                case 11032 :
                                _prj.prj = 26967;
                                break;
                case 11101 :
                                _prj.prj = 26768;
                                break;
                case 11102 :
                                _prj.prj = 26769;
                                break;
                case 11103 :
                                _prj.prj = 26770;
                                break;
                case 11131 :
                                _prj.prj = 26968;
                                break;
                case 11132 :
                                _prj.prj = 26969;
                                break;
                case 11133 :
                                _prj.prj = 26970;
                                break;
                case 11201 :
                                _prj.prj = 26771;
                                break;
                case 11202 :
                                _prj.prj = 26772;
                                break;
                case 11231 :
                                _prj.prj = 26971;
                                break;
                case 11232 :
                                _prj.prj = 26972;
                                break;
                case 11301 :
                                _prj.prj = 26773;
                                break;
                case 11302 :
                                _prj.prj = 26774;
                                break;
                case 11331 :
                                _prj.prj = 26973;
                                break;
                case 11332 :
                                _prj.prj = 26974;
                                break;
                case 11401 :
                                _prj.prj = 26775;
                                break;
                case 11402 :
                                _prj.prj = 26776;
                                break;
                case 11431 :
                                _prj.prj = 26975;
                                break;
                case 11432 :
                                _prj.prj = 26976;
                                break;
                case 11501 :
                                _prj.prj = 26777;
                                break;
                case 11502 :
                                _prj.prj = 26778;
                                break;
                case 11531 :
                                _prj.prj = 26977;
                                break;
                case 11532 :
                                _prj.prj = 26978;
                                break;
                case 11601 :
                                _prj.prj = 26779;
                                break;
                case 11602 :
                                _prj.prj = 26780;
                                break;
                case 11631 :
                                _prj.prj = 26979;
                                break;
                case 11632 :
                                _prj.prj = 26980;
                                break;
                case 11701 :
                                _prj.prj = 26781;
                                break;
                case 11702 :
                                _prj.prj = 26782;
                                break;
                case 11703 :
                                _prj.prj = 32099;
                                break;
                case 11731 :
                                _prj.prj = 26981;
                                break;
                case 11732 :
                                _prj.prj = 26982;
                                break;
                case 11733 :
                                _prj.prj = 32199;
                                break;
                case 11801 :
                                _prj.prj = 26783;
                                break;
                case 11802 :
                                _prj.prj = 26784;
                                break;
                case 11831 :
                                _prj.prj = 26983;
                                break;
                case 11832 :
                                _prj.prj = 26984;
                                break;
                case 11900 :
                                _prj.prj = 26785;
                                break;
                case 11930 :
                                _prj.prj = 26985;
                                break;
                case 12001 :
                                _prj.prj = 26786;
                                break;
                case 12002 :
                                _prj.prj = 26787;
                                break;
                case 12031 :
                                _prj.prj = 26986;
                                break;
                case 12032 :
                                _prj.prj = 26987;
                                break;
                case 12101 :
                                _prj.prj = 26801;
                                break;
                case 12102 :
                                _prj.prj = 26802;
                                break;
                case 12103 :
                                _prj.prj = 26803;
                                break;
                case 12111 :
                                _prj.prj = 26811;
                                break;
                case 12112 :
                                _prj.prj = 26812;
                                break;
                case 12113 :
                                _prj.prj = 26813;
                                break;
                case 12141 :
                                _prj.prj = 26988;
                                break;
                case 12142 :
                                _prj.prj = 26989;
                                break;
                case 12143 :
                                _prj.prj = 26990;
                                break;
                case 12201 :
                                _prj.prj = 26791;
                                break;
                case 12202 :
                                _prj.prj = 26792;
                                break;
                case 12203 :
                                _prj.prj = 26793;
                                break;
                case 12231 :
                                _prj.prj = 26991;
                                break;
                case 12232 :
                                _prj.prj = 26992;
                                break;
                case 12233 :
                                _prj.prj = 26993;
                                break;
                case 12301 :
                                _prj.prj = 26794;
                                break;
                case 12302 :
                                _prj.prj = 26795;
                                break;
                case 12331 :
                                _prj.prj = 26994;
                                break;
                case 12332 :
                                _prj.prj = 26995;
                                break;
                case 12401 :
                                _prj.prj = 26796;
                                break;
                case 12402 :
                                _prj.prj = 26797;
                                break;
                case 12403 :
                                _prj.prj = 26798;
                                break;
                case 12431 :
                                _prj.prj = 26996;
                                break;
                case 12432 :
                                _prj.prj = 26997;
                                break;
                case 12433 :
                                _prj.prj = 26998;
                                break;
                // From 12501 on the codes move into the 32001–32161 range, still paired group by
                // group: 12501 → 32001 and 12530 → 32100.
                case 12501 :
                                _prj.prj = 32001;
                                break;
                case 12502 :
                                _prj.prj = 32002;
                                break;
                case 12503 :
                                _prj.prj = 32003;
                                break;
                case 12530 :
                                _prj.prj = 32100;
                                break;
                case 12601 :
                                _prj.prj = 32005;
                                break;
                case 12602 :
                                _prj.prj = 32006;
                                break;
                case 12630 :
                                _prj.prj = 32104;
                                break;
                case 12701 :
                                _prj.prj = 32007;
                                break;
                case 12702 :
                                _prj.prj = 32008;
                                break;
                case 12703 :
                                _prj.prj = 32009;
                                break;
                case 12731 :
                                _prj.prj = 32107;
                                break;
                case 12732 :
                                _prj.prj = 32108;
                                break;
                case 12733 :
                                _prj.prj = 32109;
                                break;
                case 12800 :
                                _prj.prj = 32010;
                                break;
                case 12830 :
                                _prj.prj = 32110;
                                break;
                case 12900 :
                                _prj.prj = 32011;
                                break;
                case 12930 :
                                _prj.prj = 32111;
                                break;
                case 13001 :
                                _prj.prj = 32012;
                                break;
                case 13002 :
                                _prj.prj = 32013;
                                break;
                case 13003 :
                                _prj.prj = 32014;
                                break;
                case 13031 :
                                _prj.prj = 32112;
                                break;
                case 13032 :
                                _prj.prj = 32113;
                                break;
                case 13033 :
                                _prj.prj = 32114;
                                break;
                case 13101 :
                                _prj.prj = 32015;
                                break;
                case 13102 :
                                _prj.prj = 32016;
                                break;
                case 13103 :
                                _prj.prj = 32017;
                                break;
                case 13104 :
                                _prj.prj = 32018;
                                break;
                case 13131 :
                                _prj.prj = 32115;
                                break;
                case 13132 :
                                _prj.prj = 32116;
                                break;
                case 13133 :
                                _prj.prj = 32117;
                                break;
                case 13134 :
                                _prj.prj = 32118;
                                break;
                case 13200 :
                                _prj.prj = 32019;
                                break;
                case 13230 :
                                _prj.prj = 32119;
                                break;
                case 13301 :
                                _prj.prj = 32020;
                                break;
                case 13302 :
                                _prj.prj = 32021;
                                break;
                case 13331 :
                                _prj.prj = 32120;
                                break;
                case 13332 :
                                _prj.prj = 32121;
                                break;
                case 13401 :
                                _prj.prj = 32022;
                                break;
                case 13402 :
                                _prj.prj = 32023;
                                break;
                case 13431 :
                                _prj.prj = 32122;
                                break;
                case 13432 :
                                _prj.prj = 32123;
                                break;
                case 13501 :
                                _prj.prj = 32024;
                                break;
                case 13502 :
                                _prj.prj = 32025;
                                break;
                case 13531 :
                                _prj.prj = 32124;
                                break;
                case 13532 :
                                _prj.prj = 32125;
                                break;
                case 13601 :
                                _prj.prj = 32026;
                                break;
                case 13602 :
                                _prj.prj = 32027;
                                break;
                case 13631 :
                                _prj.prj = 32126;
                                break;
                case 13632 :
                                _prj.prj = 32127;
                                break;
                case 13701 :
                                _prj.prj = 32028;
                                break;
                case 13702 :
                                _prj.prj = 32029;
                                break;
                case 13731 :
                                _prj.prj = 32128;
                                break;
                case 13732 :
                                _prj.prj = 32129;
                                break;
                case 13800 :
                                _prj.prj = 32030;
                                break;
                case 13830 :
                                _prj.prj = 32130;
                                break;
                case 13901 :
                                _prj.prj = 32031;
                                break;
                case 13902 :
                                _prj.prj = 32033;
                                break;
                case 13930 :
                                _prj.prj = 32133;
                                break;
                case 14001 :
                                _prj.prj = 32034;
                                break;
                case 14002 :
                                _prj.prj = 32035;
                                break;
                case 14031 :
                                _prj.prj = 32134;
                                break;
                case 14032 :
                                _prj.prj = 32135;
                                break;
                case 14100 :
                                _prj.prj = 32036;
                                break;
                case 14130 :
                                _prj.prj = 32136;
                                break;
                case 14201 :
                                _prj.prj = 32037;
                                break;
                case 14202 :
                                _prj.prj = 32038;
                                break;
                case 14203 :
                                _prj.prj = 32039;
                                break;
                case 14204 :
                                _prj.prj = 32040;
                                break;
                case 14205 :
                                _prj.prj = 32041;
                                break;
                case 14231 :
                                _prj.prj = 32137;
                                break;
                case 14232 :
                                _prj.prj = 32138;
                                break;
                case 14233 :
                                _prj.prj = 32139;
                                break;
                case 14234 :
                                _prj.prj = 32140;
                                break;
                case 14235 :
                                _prj.prj = 32141;
                                break;
                case 14301 :
                                _prj.prj = 32042;
                                break;
                case 14302 :
                                _prj.prj = 32043;
                                break;
                case 14303 :
                                _prj.prj = 32044;
                                break;
                case 14331 :
                                _prj.prj = 32142;
                                break;
                case 14332 :
                                _prj.prj = 32143;
                                break;
                case 14333 :
                                _prj.prj = 32144;
                                break;
                case 14400 :
                                _prj.prj = 32045;
                                break;
                case 14430 :
                                _prj.prj = 32145;
                                break;
                case 14501 :
                                _prj.prj = 32046;
                                break;
                case 14502 :
                                _prj.prj = 32047;
                                break;
                case 14531 :
                                _prj.prj = 32146;
                                break;
                case 14532 :
                                _prj.prj = 32147;
                                break;
                case 14601 :
                                _prj.prj = 32048;
                                break;
                case 14602 :
                                _prj.prj = 32049;
                                break;
                case 14631 :
                                _prj.prj = 32148;
                                break;
                case 14632 :
                                _prj.prj = 32149;
                                break;
                case 14701 :
                                _prj.prj = 32050;
                                break;
                case 14702 :
                                _prj.prj = 32051;
                                break;
                case 14731 :
                                _prj.prj = 32150;
                                break;
                case 14732 :
                                _prj.prj = 32151;
                                break;
                case 14801 :
                                _prj.prj = 32052;
                                break;
                case 14802 :
                                _prj.prj = 32053;
                                break;
                case 14803 :
                                _prj.prj = 32054;
                                break;
                case 14831 :
                                _prj.prj = 32152;
                                break;
                case 14832 :
                                _prj.prj = 32153;
                                break;
                case 14833 :
                                _prj.prj = 32154;
                                break;
                case 14901 :
                                _prj.prj = 32055;
                                break;
                case 14902 :
                                _prj.prj = 32056;
                                break;
                case 14903 :
                                _prj.prj = 32057;
                                break;
                case 14904 :
                                _prj.prj = 32058;
                                break;
                case 14931 :
                                _prj.prj = 32155;
                                break;
                case 14932 :
                                _prj.prj = 32156;
                                break;
                case 14933 :
                                _prj.prj = 32157;
                                break;
                case 14934 :
                                _prj.prj = 32158;
                                break;
                // 15001–15010 map to 26731–26740 (+11730), 15031–15040 to 26931–26940 (+11900),
                // and 15131–15135 to 26961–26965 (+11830).
                case 15001 :
                                _prj.prj = 26731;
                                break;
                case 15002 :
                                _prj.prj = 26732;
                                break;
                case 15003 :
                                _prj.prj = 26733;
                                break;
                case 15004 :
                                _prj.prj = 26734;
                                break;
                case 15005 :
                                _prj.prj = 26735;
                                break;
                case 15006 :
                                _prj.prj = 26736;
                                break;
                case 15007 :
                                _prj.prj = 26737;
                                break;
                case 15008 :
                                _prj.prj = 26738;
                                break;
                case 15009 :
                                _prj.prj = 26739;
                                break;
                case 15010 :
                                _prj.prj = 26740;
                                break;
                case 15031 :
                                _prj.prj = 26931;
                                break;
                case 15032 :
                                _prj.prj = 26932;
                                break;
                case 15033 :
                                _prj.prj = 26933;
                                break;
                case 15034 :
                                _prj.prj = 26934;
                                break;
                case 15035 :
                                _prj.prj = 26935;
                                break;
                case 15036 :
                                _prj.prj = 26936;
                                break;
                case 15037 :
                                _prj.prj = 26937;
                                break;
                case 15038 :
                                _prj.prj = 26938;
                                break;
                case 15039 :
                                _prj.prj = 26939;
                                break;
                case 15040 :
                                _prj.prj = 26940;
                                break;
                case 15131 :
                                _prj.prj = 26961;
                                break;
                case 15132 :
                                _prj.prj = 26962;
                                break;
                case 15133 :
                                _prj.prj = 26963;
                                break;
                case 15134 :
                                _prj.prj = 26964;
                                break;
                case 15135 :
                                _prj.prj = 26965;
                                break;
                case 15201 :
                                _prj.prj = 3991;
                                break;
                case 15202 :
                                _prj.prj = 3992;
                                break;
                case 15230 :
                                _prj.prj = 32161;
                                break;
                case 15302 :
                                _prj.prj = 2204;
                                break;
                case 15303 :
                                _prj.prj = 2205;
                                break;
                case 15914 :
                                _prj.prj = 32074;
                                break;
                case 15915 :
                                _prj.prj = 32075;
                                break;
                case 15916 :
                                _prj.prj = 32076;
                                break;
                case 15917 :
                                _prj.prj = 32077;
                                break;
                // 16001 → 32601 through 16060 → 32660: every value in this run adds 16600.
                case 16001 :
                                _prj.prj = 32601;
                                break;
                case 16002 :
                                _prj.prj = 32602;
                                break;
                case 16003 :
                                _prj.prj = 32603;
                                break;
                case 16004 :
                                _prj.prj = 32604;
                                break;
                case 16005 :
                                _prj.prj = 32605;
                                break;
                case 16006 :
                                _prj.prj = 32606;
                                break;
                case 16007 :
                                _prj.prj = 32607;
                                break;
                case 16008 :
                                _prj.prj = 32608;
                                break;
                case 16009 :
                                _prj.prj = 32609;
                                break;
                case 16010 :
                                _prj.prj = 32610;
                                break;
                case 16011 :
                                _prj.prj = 32611;
                                break;
                case 16012 :
                                _prj.prj = 32612;
                                break;
                case 16013 :
                                _prj.prj = 32613;
                                break;
                case 16014 :
                                _prj.prj = 32614;
                                break;
                case 16015 :
                                _prj.prj = 32615;
                                break;
                case 16016 :
                                _prj.prj = 32616;
                                break;
                case 16017 :
                                _prj.prj = 32617;
                                break;
                case 16018 :
                                _prj.prj = 32618;
                                break;
                case 16019 :
                                _prj.prj = 32619;
                                break;
                case 16020 :
                                _prj.prj = 32620;
                                break;
                case 16021 :
                                _prj.prj = 32621;
                                break;
                case 16022 :
                                _prj.prj = 32622;
                                break;
                case 16023 :
                                _prj.prj = 32623;
                                break;
                case 16024 :
                                _prj.prj = 32624;
                                break;
                case 16025 :
                                _prj.prj = 32625;
                                break;
                case 16026 :
                                _prj.prj = 32626;
                                break;
                case 16027 :
                                _prj.prj = 32627;
                                break;
                case 16028 :
                                _prj.prj = 32628;
                                break;
                case 16029 :
                                _prj.prj = 32629;
                                break;
                case 16030 :
                                _prj.prj = 32630;
                                break;
                case 16031 :
                                _prj.prj = 32631;
                                break;
                case 16032 :
                                _prj.prj = 32632;
                                break;
                case 16033 :
                                _prj.prj = 32633;
                                break;
                case 16034 :
                                _prj.prj = 32634;
                                break;
                case 16035 :
                                _prj.prj = 32635;
                                break;
                case 16036 :
                                _prj.prj = 32636;
                                break;
                case 16037 :
                                _prj.prj = 32637;
                                break;
                case 16038 :
                                _prj.prj = 32638;
                                break;
                case 16039 :
                                _prj.prj = 32639;
                                break;
                case 16040 :
                                _prj.prj = 32640;
                                break;
                case 16041 :
                                _prj.prj = 32641;
                                break;
                case 16042 :
                                _prj.prj = 32642;
                                break;
                case 16043 :
                                _prj.prj = 32643;
                                break;
                case 16044 :
                                _prj.prj = 32644;
                                break;
                case 16045 :
                                _prj.prj = 32645;
                                break;
                case 16046 :
                                _prj.prj = 32646;
                                break;
                case 16047 :
                                _prj.prj = 32647;
                                break;
                case 16048 :
                                _prj.prj = 32648;
                                break;
                case 16049 :
                                _prj.prj = 32649;
                                break;
                case 16050 :
                                _prj.prj = 32650;
                                break;
                case 16051 :
                                _prj.prj = 32651;
                                break;
                case 16052 :
                                _prj.prj = 32652;
                                break;
                case 16053 :
                                _prj.prj = 32653;
                                break;
                case 16054 :
                                _prj.prj = 32654;
                                break;
                case 16055 :
                                _prj.prj = 32655;
                                break;
                case 16056 :
                                _prj.prj = 32656;
                                break;
                case 16057 :
                                _prj.prj = 32657;
                                break;
                case 16058 :
                                _prj.prj = 32658;
                                break;
                case 16059 :
                                _prj.prj = 32659;
                                break;
                case 16060 :
                                _prj.prj = 32660;
                                break;
                // 16101 → 32701 through 16160 → 32760, the same +16600 offset as the run above.
                case 16101 :
                                _prj.prj = 32701;
                                break;
                case 16102 :
                                _prj.prj = 32702;
                                break;
                case 16103 :
                                _prj.prj = 32703;
                                break;
                case 16104 :
                                _prj.prj = 32704;
                                break;
                case 16105 :
                                _prj.prj = 32705;
                                break;
                case 16106 :
                                _prj.prj = 32706;
                                break;
                case 16107 :
                                _prj.prj = 32707;
                                break;
                case 16108 :
                                _prj.prj = 32708;
                                break;
                case 16109 :
                                _prj.prj = 32709;
                                break;
                case 16110 :
                                _prj.prj = 32710;
                                break;
                case 16111 :
                                _prj.prj = 32711;
                                break;
                case 16112 :
                                _prj.prj = 32712;
                                break;
                case 16113 :
                                _prj.prj = 32713;
                                break;
                case 16114 :
                                _prj.prj = 32714;
                                break;
                case 16115 :
                                _prj.prj = 32715;
                                break;
                case 16116 :
                                _prj.prj = 32716;
                                break;
                case 16117 :
                                _prj.prj = 32717;
                                break;
                case 16118 :
                                _prj.prj = 32718;
                                break;
                case 16119 :
                                _prj.prj = 32719;
                                break;
                case 16120 :
                                _prj.prj = 32720;
                                break;
                case 16121 :
                                _prj.prj = 32721;
                                break;
                case 16122 :
                                _prj.prj = 32722;
                                break;
                case 16123 :
                                _prj.prj = 32723;
                                break;
                case 16124 :
                                _prj.prj = 32724;
                                break;
                case 16125 :
                                _prj.prj = 32725;
                                break;
                case 16126 :
                                _prj.prj = 32726;
                                break;
                case 16127 :
                                _prj.prj = 32727;
                                break;
                case 16128 :
                                _prj.prj = 32728;
                                break;
                case 16129 :
                                _prj.prj = 32729;
                                break;
                case 16130 :
                                _prj.prj = 32730;
                                break;
                case 16131 :
                                _prj.prj = 32731;
                                break;
                case 16132 :
                                _prj.prj = 32732;
                                break;
                case 16133 :
                                _prj.prj = 32733;
                                break;
                case 16134 :
                                _prj.prj = 32734;
                                break;
                case 16135 :
                                _prj.prj = 32735;
                                break;
                case 16136 :
                                _prj.prj = 32736;
                                break;
                case 16137 :
                                _prj.prj = 32737;
                                break;
                case 16138 :
                                _prj.prj = 32738;
                                break;
                case 16139 :
                                _prj.prj = 32739;
                                break;
                case 16140 :
                                _prj.prj = 32740;
                                break;
                case 16141 :
                                _prj.prj = 32741;
                                break;
                case 16142 :
                                _prj.prj = 32742;
                                break;
                case 16143 :
                                _prj.prj = 32743;
                                break;
                case 16144 :
                                _prj.prj = 32744;
                                break;
                case 16145 :
                                _prj.prj = 32745;
                                break;
                case 16146 :
                                _prj.prj = 32746;
                                break;
                case 16147 :
                                _prj.prj = 32747;
                                break;
                case 16148 :
                                _prj.prj = 32748;
                                break;
                case 16149 :
                                _prj.prj = 32749;
                                break;
                case 16150 :
                                _prj.prj = 32750;
                                break;
                case 16151 :
                                _prj.prj = 32751;
                                break;
                case 16152 :
                                _prj.prj = 32752;
                                break;
                case 16153 :
                                _prj.prj = 32753;
                                break;
                case 16154 :
                                _prj.prj = 32754;
                                break;
                case 16155 :
                                _prj.prj = 32755;
                                break;
                case 16156 :
                                _prj.prj = 32756;
                                break;
                case 16157 :
                                _prj.prj = 32757;
                                break;
                case 16158 :
                                _prj.prj = 32758;
                                break;
                case 16159 :
                                _prj.prj = 32759;
                                break;
                case 16160 :
                                _prj.prj = 32760;
                                break;
                case 16202 :
                                _prj.prj = 28402;
                                break;
                case 16203 :
                                _prj.prj = 28403;
                                break;
                case 16204 :
                                _prj.prj = 20004;
                                break;
                case 16205 :
                                _prj.prj = 20005;
                                break;
                // 17348–17358 map to 28348–28358 (+11000), and 17448–17458 below map to
                // 20248–20258 (+2800).
                case 17348 :
                                _prj.prj = 28348;
                                break;
                case 17349 :
                                _prj.prj = 28349;
                                break;
                case 17350 :
                                _prj.prj = 28350;
                                break;
                case 17351 :
                                _prj.prj = 28351;
                                break;
                case 17352 :
                                _prj.prj = 28352;
                                break;
                case 17353 :
                                _prj.prj = 28353;
                                break;
                case 17354 :
                                _prj.prj = 28354;
                                break;
                case 17355 :
                                _prj.prj = 28355;
                                break;
                case 17356 :
                                _prj.prj = 28356;
                                break;
                case 17357 :
                                _prj.prj = 28357;
                                break;
                case 17358 :
                                _prj.prj = 28358;
                                break;
                case 17448 :
                                _prj.prj = 20248;
                                break;
                case 17449 :
                                _prj.prj = 20249;
                                break;
                case 17450 :
                                _prj.prj = 20250;
                                break;
                case 17451 :
                                _prj.prj = 20251;
                                break;
                case 17452 :
                                _prj.prj = 20252;
                                break;
                case 17453 :
                                _prj.prj = 20253;
                                break;
                case 17454 :
                                _prj.prj = 20254;
                                break;
                case 17455 :
                                _prj.prj = 20255;
                                break;
                case 17456 :
                                _prj.prj = 20256;
                                break;
                case 17457 :
                                _prj.prj = 20257;
                                break;
                case 17458 :
                                _prj.prj = 20258;
                                break;
                // 18031–18037 → 22171–22177 (+4140), 18051–18054 → 21891–21894 (+3840), and
                // 18072–18074 → 22992–22994 (+4920).
                case 18031 :
                                _prj.prj = 22171;
                                break;
                case 18032 :
                                _prj.prj = 22172;
                                break;
                case 18033 :
                                _prj.prj = 22173;
                                break;
                case 18034 :
                                _prj.prj = 22174;
                                break;
                case 18035 :
                                _prj.prj = 22175;
                                break;
                case 18036 :
                                _prj.prj = 22176;
                                break;
                case 18037 :
                                _prj.prj = 22177;
                                break;
                case 18051 :
                                _prj.prj = 21891;
                                break;
                case 18052 :
                                _prj.prj = 21892;
                                break;
                case 18053 :
                                _prj.prj = 21893;
                                break;
                case 18054 :
                                _prj.prj = 21894;
                                break;
                case 18072 :
                                _prj.prj = 22992;
                                break;
                case 18073 :
                                _prj.prj = 22993;
                                break;
                case 18074 :
                                _prj.prj = 22994;
                                break;
                case 18141 :
                                _prj.prj = 27291;
                                break;
                case 18142 :
                                _prj.prj = 27292;
                                break;
                case 19900 :
                                _prj.prj = 20499;
                                break;
                case 19905 :
                                _prj.prj = 21100;
                                break;
                case 19926 :
                                _prj.prj = 31700;
                                break;

                // An unlisted value becomes 0 and is passed to ByEPSG like the others. Only a
                // lookup that returns a projected system counts as success.
                default :
                                _prj.prj = 0 ;
                                break;
            }

            // On a match, _prj.prj is replaced by the found system's projection code, so the
            // caller gets the projection's code and full parameter set rather than the code that
            // was looked up: 16001 → 32601 → ByEPSG → cs.Projection.EPSG. A missing or
            // non-projected result sets -1, and the caller then returns null.
            cs = __Global.CSProjectedCoordinateSystemList().ByEPSG( _prj.prj) as DRAROVEL_CSProjectedCoordinateSystem;
            if ( cs != null )
            {
                _prj.prj = cs.Projection.EPSG;
                _prj.prm = cs.ProjectionParams.All;
            }
            else
            {
                _prj.prj = -1 ;
            }
        }

        internal static void extractKey(
            ref MrSIDKeys _keys,
            String key,
            int val
            )
        {
            int z;
            byte[] ad = null;

            Array.Resize<byte>(ref ad, 8 );
            // The key is probed with an 8-byte buffer and a size of 1 only to learn whether the
            // decoder knows it. The value itself is read later by the getKey* helpers. A found key
            // is appended to both parallel arrays at the same index z, so their lengths always
            // match.
            if ( __Global.fnGetMetadata( _keys.md.fileId, __Global.ToNativeString( key ), ad, 1 ) == 1 )
            {
                if ( _keys.tabKeyStr != null )
                {
                    z = _keys.tabKeyStr.Length;
                }
                else
                {
                    z = 0;
                }
                // Array.Resize on a null array creates a new one, so the first found key gives
                // both arrays a length of 1.
                Array.Resize<string>(ref _keys.tabKeyStr, z + 1 );
                Array.Resize<int>(ref _keys.tabKeyInt, z + 1 );
                _keys.tabKeyStr[z] = key;
                _keys.tabKeyInt[z] = val;
            }
        }

        internal static void fillInKeysTab(
            ref MrSIDKeys _keys
            )
        {
            // Probes a fixed list of key ids in this order, and only the ids present in the file
            // end up in tabKeyInt. setUpGeography's switch only ever sees ids from this list, so a
            // key handled there has an effect only if it is also probed here.
            extractKey( ref _keys, @"GEOTIFF_NUM::1024::GTModelTypeGeoKey", 1024);
            extractKey( ref _keys, @"GEOTIFF_NUM::1025::GTRasterTypeGeoKey", 1025);
            extractKey( ref _keys, @"GEOTIFF_NUM::1026::GTCitationGeoKey", 1026);
            extractKey( ref _keys, @"GEOTIFF_NUM::2048::GeographicTypeGeoKey", 2048);
            extractKey( ref _keys, @"GEOTIFF_NUM::2049::GeogCitationGeoKey", 2049);
            extractKey( ref _keys, @"GEOTIFF_NUM::2050::GeogGeodeticDatumGeoKey", 2050);
            extractKey( ref _keys, @"GEOTIFF_NUM::2051::GeogPrimeMeridianGeoKey", 2051);
            extractKey( ref _keys, @"GEOTIFF_NUM::2052::GeogLinearUnitsGeoKey", 2052);
            extractKey( ref _keys, @"GEOTIFF_NUM::2054::GeogAngularUnitsGeoKey", 2054);
            extractKey( ref _keys, @"GEOTIFF_NUM::2056::GeogEllipsoidGeoKey", 2056);
            extractKey( ref _keys, @"GEOTIFF_NUM::2057::GeogSemiMajorAxisGeoKey", 2057);
            extractKey( ref _keys, @"GEOTIFF_NUM::2058::GeogSemiMinorAxisGeoKey", 2058);
            extractKey( ref _keys, @"GEOTIFF_NUM::2059::GeogInvFlatteningGeoKey", 2059);
            extractKey( ref _keys, @"GEOTIFF_NUM::2061::GeogPrimeMeridianLongGeoKey", 2061);
            extractKey( ref _keys, @"GEOTIFF_NUM::3072::ProjectedCSTypeGeoKey", 3072);
            extractKey( ref _keys, @"GEOTIFF_NUM::3074::ProjectionGeoKey", 3074);
            extractKey( ref _keys, @"GEOTIFF_NUM::3075::ProjCoordTransGeoKey", 3075);
            extractKey( ref _keys, @"GEOTIFF_NUM::3076::ProjLinearUnitsGeoKey", 3076);
            extractKey( ref _keys, @"GEOTIFF_NUM::3078::ProjStdParallel1GeoKey", 3078);
            extractKey( ref _keys, @"GEOTIFF_NUM::3079::ProjStdParallel2GeoKey", 3079);
            extractKey( ref _keys, @"GEOTIFF_NUM::3080::ProjNatOriginLongGeoKey", 3080);
            extractKey( ref _keys, @"GEOTIFF_NUM::3081::ProjNatOriginLatGeoKey", 3081);
            extractKey( ref _keys, @"GEOTIFF_NUM::3082::ProjFalseEastingGeoKey", 3082);
            extractKey( ref _keys, @"GEOTIFF_NUM::3083::ProjFalseNorthingGeoKey", 3083);
            extractKey( ref _keys, @"GEOTIFF_NUM::3084::ProjFalseOriginLongGeoKey", 3084);
            extractKey( ref _keys, @"GEOTIFF_NUM::3085::ProjFalseOriginLatGeoKey", 3085);
            extractKey( ref _keys, @"GEOTIFF_NUM::3088::ProjCenterLongGeoKey", 3088);
            extractKey( ref _keys, @"GEOTIFF_NUM::3089::ProjCenterLatGeoKey", 3089);
            extractKey( ref _keys, @"GEOTIFF_NUM::3090::ProjCenterEastingGeoKey", 3090);
            extractKey( ref _keys, @"GEOTIFF_NUM::3091::ProjCenterNorthingGeoKey", 3091);
            extractKey( ref _keys, @"GEOTIFF_NUM::3092::ProjScaleAtNatOriginGeoKey", 3092);
            extractKey( ref _keys, @"GEOTIFF_NUM::3093::ProjScaleAtCenterGeoKey", 3093);
            extractKey( ref _keys, @"GEOTIFF_NUM::3094::ProjAzimuthAngleGeoKey", 3094);
            extractKey( ref _keys, @"GEOTIFF_NUM::3095::ProjStraightVertPoleLongGeoKey", 3095);
            extractKey( ref _keys, @"GEOTIFF_NUM::3096::ProjRectifiedGridAngleGeoKey", 3096);
        }

        internal static void extractWorldFileInfo(
            ref WorldFileData _data,
            String _ext1,
            String _ext2
            )
        {
            String pth1, pth2, pth3;

            // The sidecar candidates share the image path without its extension, so a.sid with
            // .sdw and .sidw gives a.sdw and a.sidw.
            pth1 = __Global.GetPathNoExt( _data.me.Path) + _ext1 ;
            pth2 = __Global.GetPathNoExt( _data.me.Path) + _ext2 ;


            // An explicit PathTAB wins over the default name built with .tab.
            if ( LorlaRel.RTL.__Global.IsStringEmpty( _data.me.PathTAB ) )
            {
               pth3 = __Global.GetPathNoExt( _data.me.Path) + @".tab";
            }
            else
            {
               pth3 = _data.me.PathTAB;
            }

          if ( __Global.SafeFileExists( pth1) || __Global.SafeFileExists( pth2) || __Global.SafeFileExists( pth3) )
          {
             // Priority is _ext1, then _ext2, then the TAB file. setWorldFile receives only an
             // extension, and the TAB-only case passes _ext1.
             if ( __Global.SafeFileExists( pth1) )
             {
                _data.me.setWorldFile( _ext1);
             }
             else if ( __Global.SafeFileExists( pth2) )
             {
                _data.me.setWorldFile( _ext2);
             }
             else if ( __Global.SafeFileExists( pth3) )
             {
                _data.me.setWorldFile( _ext1);
             }
          }
          else
          {
             // No sidecar file exists, so georeferencing comes from the open decoder handle;
             // fileId must already be valid when this runs.
             _data.xres = __Global.fnImageResX( _data.me.fileId );
             _data.yres = __Global.fnImageResY( _data.me.fileId );


             _data.originx = __Global.fnImageOriginX( _data.me.fileId );
             _data.originy = __Global.fnImageOriginY( _data.me.fileId );

             // The extent is a box of zero size at the origin, with the minimum and maximum equal
             // on both axes.
             _data.ext.XMin = _data.originx;
             _data.ext.XMax = _data.originx;
             _data.ext.YMin = _data.originy;
             _data.ext.YMax = _data.originy;
      
             _data.me.Extent = _data.ext;
             _data.me.scaleX = _data.xres;
             _data.me.scaleY = _data.yres;

             // Rows run downwards, so a positive y resolution is negated (0.5 becomes -0.5). A
             // negative value is kept.
             if (_data.me.scaleY > 0)
             {
                _data.me.scaleY = - _data.me.scaleY;
             }
          }
       }

        internal static void copyLine(
            ref LineCopyData _data
        )
        {
            Int32 copyCount;
            // Copies byte by byte with Marshal.ReadByte. The caller must keep src_linex + _bytes
            // inside the unmanaged block and _offset + _bytes inside _buffer, because neither is
            // checked here. A _bytes of 0 or less copies nothing.
            for ( copyCount = 0; copyCount <= _data._bytes - 1; copyCount++ )
            {
                _data._buffer[_data._offset + copyCount] = Marshal.ReadByte( _data.src_line, _data.src_linex + copyCount );
            }

        }

        internal static void copyFileGrid1(
            ref GridCopyData _data
        )
        {
            Int32 copyCount, sourceCounter;

            sourceCounter = 0;
            // Copies mf.prevCount samples, stepping bpp bytes in the source and one float in
            // _buffer. The count comes from the layer rather than from the caller's request, so
            // _buffer must hold at least prevCount floats.
            for ( copyCount = 0; copyCount <= _data.mf.prevCount - 1; copyCount++ )
            {
                // Each byte is read as unsigned, 0 to 255, and stored as that float value.
                _data._buffer[copyCount] = Marshal.ReadByte( _data.src_line, _data.src_linex + sourceCounter );
                sourceCounter += _data.bpp;
            }
        }

        internal static void copyFileGrid2(
            ref GridCopyData _data
        )
        {
            Int32 copyCount, sourceCounter;
            
            sourceCounter = 0;
            for ( copyCount = 0; copyCount <= _data.mf.prevCount - 1; copyCount++ )
            {
                // The byte is reinterpreted as signed before widening, so 200 becomes -56 and 127
                // stays 127.
                _data._buffer[copyCount] = (sbyte)(Marshal.ReadByte( _data.src_line, _data.src_linex + sourceCounter ));
                sourceCounter += _data.bpp;
            }
        }

        internal static void copyFileGridFloat(
            ref GridCopyData _data
            )
        {
            byte[] arb = null;

            Int32 copyCount, sourceCounter;
            int cc0, copyCount0 ;

            cc0 = 0;
            Array.Resize<byte>( ref arb, 4);
            // copyCount0 is the last index to fill; a prevCount of 0 gives -1 and the loop does
            // not run.
            copyCount0 = _data.mf.prevCount - 1;

            sourceCounter = 0;
            for ( copyCount = 0; copyCount <= copyCount0 ; copyCount++ )
            {
                for ( cc0 = 0; cc0 <= 3; cc0++ )
                {
                    // Four bytes are gathered into arb and decoded with BitConverter.ToSingle,
                    // which reads them in the machine's byte order.
                    arb[cc0] = Marshal.ReadByte( _data.src_line, _data.src_linex + sourceCounter + cc0 );
                }

                _data._buffer[copyCount] = BitConverter.ToSingle( arb, 0 );
                // The source pointer advances by bpp, which getNativeLine sets to 4 for this data
                // type, so samples are packed with no gap.
                sourceCounter += _data.bpp;
            }
        }

        internal static void copyFileGridDouble(
            ref GridCopyData _data
        )
        {
            byte[] arb = null;

            Int32 copyCount, sourceCounter;
            int cc0, copyCount0 ;

            cc0 = 0;
            Array.Resize<byte>( ref arb, 8);
            copyCount0 = _data.mf.prevCount - 1;

            sourceCounter = 0;
            for ( copyCount = 0; copyCount <= copyCount0; copyCount++ )
            {
                for ( cc0 = 0; cc0 <= 7; cc0++ )
                {
                    arb[cc0] = Marshal.ReadByte( _data.src_line, _data.src_linex + sourceCounter + cc0 );
                }

                // Narrowing to float keeps about 7 significant digits, and a double outside the
                // float range becomes infinity.
                _data._buffer[copyCount] = (float)BitConverter.ToDouble( arb, 0 );
                sourceCounter += _data.bpp;
            }
       }
    }
}
