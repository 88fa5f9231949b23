/*
 * Runs a raster layer on a native decoder library, with one unmanaged strip buffer as a row cache.
 * resetMrSID loads and checks the library, opens the file or stream, and reallocates the buffer on
 * reopen; setUp reads size, band layout and data type, allocates the buffer and builds
 * georeferencing and CS. setFileScale picks a power-of-two decimation level and setFileView sets
 * the strip height. getLine, getLinePixels and getNativeLine copy from the cached strip when it
 * covers the request, otherwise load a strip with fnLoadStrip. Dormant and freeFile release handle
 * and buffer, readers reopen through resetMrSID, and a global count frees the library with the
 * last layer.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.IO;

    using LorlaRel.RTL;
    using LorlaRel.NDK;

    public partial class DRAROVEL_LayerMrSID : DRAROVEL_LayerPixel
    {
        /// <summary>
        /// Bytes per full-width image row for the data type: 3, 4 or 8 bytes per pixel times the
        /// width, set by setUp and resetMrSID. DecodeImageInternal uses it as the row stride.
        /// </summary>
        internal int     fileLineWidth ;

        /// <summary>
        /// Number of rows held by the strip now in fileBuffer. 0 means nothing is cached, which
        /// forces the next read to load a strip.
        /// </summary>
        internal int     limitLinesNo ;

        /// <summary>
        /// Zoomed row index of the first row in the cached strip. Readers set it to the strip's
        /// first row after each load.
        /// </summary>
        internal int     limitStart ;

        /// <summary>
        /// Rows a new strip should cover. setFileView sets it from the visible area and resetMrSID
        /// from the buffer size, and the readers trim it to what fileBuffer can hold.
        /// </summary>
        internal int     limitLines ;

        internal int     prefLinesLimit ;

        /// <summary>
        /// True between a successful resetMrSID and freeFile. Every reader calls resetMrSID first
        /// when it is false.
        /// </summary>
        internal bool    fileOpened ;

        /// <summary>
        /// Unmanaged memory owned by the layer and registered with the decoder through fnSetBuffer.
        /// The readers copy from it after fnLoadStrip, and it is released with FreeHGlobal.
        /// </summary>
        internal IntPtr  fileBuffer ;

        /// <summary>
        /// Capacity of fileBuffer in bytes. freeFile keeps it, so resetMrSID knows a buffer is
        /// needed when it reopens the file.
        /// </summary>
        internal long    fileBufferSize ;

        /// <summary>
        /// Data type from fnDataType. It selects bytes per pixel for row widths and, in
        /// getNativeLine, the grid copy routine.
        /// </summary>
        internal int     fileBufDataType ;

        /// <summary>
        /// Decimation factor the cached strip was loaded at. A cache hit requires it to equal
        /// prevBufLinesNo.
        /// </summary>
        internal int     prevZoom ;

        /// <summary>
        /// Zoomed rectangle of the last strip plan in setFileView. A view inside it leaves
        /// limitLines unchanged.
        /// </summary>
        internal Rectangle  prevArea ;

        /// <summary>
        /// First column of the cached strip; a request is served from the cache only if its columns
        /// lie inside prevStart to prevStart + prevCount.
        /// </summary>
        internal int     prevStart ;

        /// <summary>
        /// Column count of the cached strip, which is also its row width in pixels.
        /// </summary>
        internal int     prevCount ;

        /// <summary>
        /// Current decimation factor, 2 to the power of the zoom level set through fnSetZoom, with
        /// 1 meaning full resolution. The zoomed height is FBitHeight divided by it, rounded up.
        /// </summary>
        internal int     prevBufLinesNo ;
        internal int     fileZoomLevel ;

        /// <summary>
        /// Highest zoom level setFileScale may request. It is lowered when the decoder sets a
        /// smaller level than asked.
        /// </summary>
        internal int     fileMaxZoomLevel ;

        /// <summary>
        /// Decoder handle. It is negative after a failed open and 0 after freeFile.
        /// </summary>
        internal int     fileId ;

        /// <summary>
        /// Color space from fnColorSpace. The value 8 makes setupParams pass the band mapping to
        /// the decoder.
        /// </summary>
        internal int     readerColorModel ;

        /// <summary>
        /// Text built by the key helpers while georeferencing is read; setUp appends it to
        /// FFileInfo.
        /// </summary>
        internal String  LText ;

        /// <summary>
        /// Whole content of Stream, read once and passed to fnInit, including on the password
        /// retry.
        /// </summary>
        internal byte[]  fileMemory ;

        #region protected

        internal void resetMrSID(
            )
        {
            string key, pass ;

            String scwestr ;
            int width, height, xx1, xx2 ;

            loadLibrary() ;

            // The key is checked only when MrSIDLicenseRequired is non-zero; a fnSetUp result of 0
            // then aborts with a not-licensed error naming the dll.
            key = __Global.GisKeyList().Get( @"MRSID", @"PASS" );

            if ( ( __Global.MrSIDLicenseRequired != 0 ) &&
                 ( __Global.fnSetUp( __Global.ToNativeString( key ) ) == 0 )
               )
            {
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_NOTLICENSED ), @"ttkMrSID95.dll", 0 ) ;
            }

            // Only library version 4045 is accepted. A different version, or a library that did
            // not load, is reported as a bad-format error naming the dll.
            if ( __Global.MrSIDLibraryLoaded != 0 )
            { 
                if ( __Global.fnGetVersion() != 4045 )
                {
                    throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEBADFORMAT ),
                                              @"ttkMrSID95.dll", 4045
                    ) ;
                }
            }
            else
            {
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEBADFORMAT ),
                                          @"ttkMrSID95.dll", 4045
                ) ;
            }

            try
            {
                // With neither an existing file nor a stream there is nothing to open, and Abort
                // is invoked before any fnInit call.
                if ( !__Global.SafeFileExists( Path ) &&
                     ( Stream == null )
                    )
                {
                    LorlaRel.RTL.__Global.Abort();
                }

                try
                {
                    // Exceptions from this first open are swallowed, so only the value of fileId
                    // decides what follows.
                    scwestr = __Global.GetShortPath( Path ) ;
                    if ( Stream != null )
                    { 
                        // The stream is read from position 0 into fileMemory in one call. Its size
                        // is cast to int, so the content must fit in one managed array.
                        fileMemory = new byte[(int)Stream.Size() ] ;
                        Stream.Position = 0 ;
                        Stream.Read( fileMemory, (int)Stream.Size() ) ;
                        fileId = __Global.fnInit( __Global.ToNativeString( scwestr ), @"",
                                                  fileMemory, (int)Stream.Size() ) ;
                    }
                    else
                    {
                        fileId = __Global.fnInit( __Global.ToNativeString( scwestr ), @"",
                                                  null, 0 ) ;
                    }
                }
                catch ( Exception )
                {/* do nothing */}

                // A negative handle triggers a second open with a password. The password comes
                // from the list cached under the layer Name, and the FOnPassword handler is asked
                // only if that is empty and a handler is set.
                if (fileId < 0 )
                {
                    pass = __Global.GisPasswordList().Get( Name, @"password" ) ;
                    if ( LorlaRel.RTL.__Global.IsStringEmpty( pass ) &&
                         ( FOnPassword != null )
                        )
                    {
                        pass = FOnPassword( this, new DRAROVEL_TemplateProducerEventArgs(@"password" ) ) ;
                    }

                    scwestr = __Global.GetShortPath( Path ) ;
                    // The retry opens the same source as the first attempt: fileMemory for a
                    // stream layer, the path otherwise.
                    fileId = __Global.fnInit( __Global.ToNativeString( scwestr ), __Global.ToNativeString( pass ),
                                              ( Stream != null ) ? fileMemory : null,
                                              ( Stream != null ) ? (int)Stream.Size() : 0 ) ;

                    // A non-empty password is cached under the layer name once this open has
                    // succeeded. Later reopens after Dormant then do not prompt again.
                    if ( ( fileId >= 0 ) && !LorlaRel.RTL.__Global.IsStringEmpty( pass ) )
                    {
                        __Global.GisPasswordList().Add( Name, @"password", pass ) ;
                    }

                }
            }
            catch ( Exception )
            {
                // Any exception in the open sequence becomes a password error when no handle was
                // obtained, and a read error otherwise.
                if ( fileId < 0 )
                {
                    throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEPASSWORD ),
                                              Path, 0
                    ) ;
                }
                else
                {
                    throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEREAD ),
                                              Path, 0
                    ) ;
                }
            }

            // A retry that still gives a negative handle, without throwing, ends here with a read
            // error.
            if ( fileId < 0 )
            {
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEREAD ),
                                          Path, 0
                    ) ;
            }

            fileOpened = true ;


            // The native grid band is one-based in Params and zero-based in the decoder, hence the
            // minus one; a band of 0 selects the first band. Grid images are always drawn
            // antialiased.
            if ( FIsNativeGridImage )
            {
                // The band is set as a short. The cast to short assumes GridBand - 1 fits into it.
                __Global.fnSetGridBand( fileId, (short)( ( Params.Pixel.GridBand > 0 ) ? ( Params.Pixel.GridBand - 1 ) : 0 ) );
                FAntialias = true ;
            }
            else if ( FIsGridImage )
            {
                IsGridImage = true ;
            }

            // alocate internal buffer
            try
            {
                // On the first setUp fileBufferSize is still 0, so allocation is left to setUp. On
                // a reopen after freeFile the size is known but fileBuffer is zero, so a buffer is
                // allocated here again.
                if ( fileBufferSize > 0 )
                {
                    height = __Global.fnImageHeight( fileId ) ;
                    width  = __Global.fnImageWidth( fileId ) ;
                    // Bytes per pixel by data type: 3 for types 1 to 4 and for unknown types, 4
                    // for 5 to 7, and 8 for type 8.
                    switch ( fileBufDataType )
                    {
                        case 1 :
                        case 2 :
                        case 3 :
                        case 4 :
                                    xx1 = 3 * width ;
                                    break ;
                        case 5 :
                        case 6 :
                        case 7 :
                                    xx1 = 4 * width ;
                                    break ;
                        case 8 :
                                    xx1 = 8 * width ;
                                    break ;
                        default :   xx1 = 3 * width ;
                                    break ;
                    }

                    fileLineWidth = xx1 ;

                    if ( Stream != null )
                    {
                        limitLines = height ;
                    }
                    else
                    {
                        // File layers keep a strip under 16,384,000 bytes. Width 1000 at 3 bytes
                        // gives 3000-byte rows and 5461 rows, and the image height then caps that.
                        // Stream layers take the whole height.
                        limitLines = 16384000 / xx1 ;
                    }

                    if ( limitLines > height )
                    {
                        limitLines = height ;
                    }

                    xx2 = limitLines * xx1 ;

                    // The buffer is replaced only when it is missing or too small. The old block
                    // is freed first, and the new address is passed to fnSetBuffer.
                    if ( !__Global.AssignedPtr( fileBuffer ) ||
                        ( xx2 > fileBufferSize )
                        )
                    {
                        fileBufferSize = xx2 ;
                        if ( __Global.AssignedPtr( fileBuffer ) )
                        {
                            Marshal.FreeHGlobal( fileBuffer );
                        }
                        fileBuffer = Marshal.AllocHGlobal( (int)fileBufferSize );
                        __Global.fnSetBuffer( fileId, fileBuffer );
                    }
                }
            }
            catch ( Exception )
            {
                // A failure here marks the file as closed, so the next reader calls resetMrSID
                // again.
                fileOpened = false ;
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEREAD ),
                                          @"ttkMrSID95.dll", 0
                ) ;
            }
        }

        internal void setUpGeography(
        )
        {
            DRAROVEL_CSUnits myUnits ;
            DRAROVEL_CSUnits myPrjUnits ;
            double derivedFlattening ;
            DRAROVEL_CSEllipsoid myEllips ;
            DRAROVEL_CSPrimeMeridian myPrimeMer ;
            DRAROVEL_CSDatum myDatum ;
            DRAROVEL_CSGeographicCoordinateSystem cs1 ;
            DRAROVEL_CSProjectedCoordinateSystem cs2 ;

            MrSIDKeys keys;

            int keysCount ;
            int keyModelType, keyRasterType, geog_cs_num ;
            string citString, geogCitString, vertDatumName ;
            int geog_datum_num, geog_pm_num, geog_linear_units_num, geog_units_num, geog_e_num ;
            int prj_num, prj_units_num ;
            double geog_prime_meridian_long, geog_linear_units_size, geog_units_size ;
            double geog_semi_major_axis, geog_semi_minor_axis, geog_inv_flattening, geog_azimuth ;
            double prj_units_size, prj_false_o_e, prj_false_o_n ;
            short vert_cs, vert_datum, vert_units ;

            // keys.md must be set before fillInKeysTab, because its probes use md.fileId.
            keys = new MrSIDKeys() ;
            keys.md = this ;
            fillInKeysTab( ref keys ) ;

            // Start values for keys the file may lack: -1 for codes without a fallback, fixed unit
            // and prime meridian codes that are looked up unless a key replaces them, and NaN for
            // every numeric parameter so that calcKey can tell absent from present.
            keyModelType = -1 ;
            keyRasterType = -1 ;
            citString = @"" ;
            geog_cs_num = -1 ;
            geogCitString = @"" ;
            geog_datum_num = -1 ;
            geog_pm_num = 8901 ;
            geog_prime_meridian_long = Double.NaN ;
            geog_linear_units_num = 9001 ;
            geog_linear_units_size = Double.NaN ;
            geog_units_num = 9102 ;
            geog_units_size = Double.NaN ;
            geog_e_num = -1;
            geog_semi_major_axis = Double.NaN;
            geog_semi_minor_axis = Double.NaN ;
            geog_inv_flattening = Double.NaN ;
            geog_azimuth = Double.NaN ;
            prj_num = -1 ;
            keys.keyPCSCitation = @"" ;
            keys.keyProjected = -1 ;
            keys.keyProjCoordTrans = -1 ;
            prj_units_num = 9001 ;
            prj_units_size = Double.NaN ;
            keys.keyProjStdParallel1 = Double.NaN ;
            keys.keyProjStdParallel2 = Double.NaN ;
            keys.keyProjNatOriginLong = Double.NaN ;
            keys.keyProjNatOriginLat = Double.NaN ;
            keys.keyProjFalseEasting = Double.NaN ;
            keys.keyProjFalseNorthing = Double.NaN ;
            keys.keyProjFalseOriginLong = Double.NaN ;
            keys.keyProjFalseOriginLat = Double.NaN ;
            prj_false_o_e = Double.NaN ;
            prj_false_o_n = Double.NaN ;
            keys.keyProjCenterLong = Double.NaN ;
            keys.keyProjCenterLat = Double.NaN ;
            keys.keyProjCenterEasting = Double.NaN ;
            keys.keyProjCenterNorthing = Double.NaN ;
            keys.keyProjScaleAtNatOrigin = Double.NaN ;
            keys.keyProjScaleAtCenter = Double.NaN ;
            keys.keyProjAzimuthAngle = Double.NaN ;
            keys.keyProjStraightVertPoleLong = Double.NaN ;
            vert_cs = -1 ;
            vertDatumName = @"" ;
            vert_datum = -1 ;
            vert_units = -1 ;

            keys.k = 0 ;
            if ( keys.tabKeyInt != null )
            {
                keysCount = keys.tabKeyInt.Length ;
            }
            else
            {
                keysCount = 0 ;
            }
            addIntKey( ref keys, @"Len", keysCount - 1 ) ;

            // The loop walks only the keys fillInKeysTab found. Its variable is keys.k itself
            // because the getKey* helpers read the current key through that field.
            for ( keys.k = 0; keys.k <= ( keysCount - 1 ); keys.k++ )
            {
                switch ( keys.tabKeyInt[keys.k] )
                {
                    case 1024 :
                                keyModelType = getKeyInt( ref keys );
                                addIntKey( ref keys, @"GTModelTypeGeoKey", keyModelType );
                                break;

                    case 1025 :
                                keyRasterType = getKeyInt( ref keys );
                                addIntKey( ref keys, @"GTRasterTypeGeoKey", keyRasterType );
                                break;

                    case 1026 :
                                citString = getKeyStr( ref keys );
                                addStrKey( ref keys, @"GTCitationGeoKey", citString );
                                break;

                    case 2048 :
                                geog_cs_num = getKeyInt( ref keys );
                                addIntKey( ref keys, @"GeographicTypeGeoKey", geog_cs_num );
                                break;

                    case 2049 :
                                geogCitString = getKeyStr( ref keys );
                                addStrKey( ref keys, @"GeogCitationGeoKey", geogCitString );
                                break;

                    case 2050 :
                                geog_datum_num = getKeyInt( ref keys );
                                addIntKey( ref keys, @"GeogGeodeticDatumGeoKey", geog_datum_num );
                                break;

                    case 2051 :
                                geog_pm_num = getKeyInt( ref keys );
                                addIntKey( ref keys, @"GeogPrimeMeridianKey", geog_pm_num );
                                break;

                    case 2061 :
                                geog_prime_meridian_long = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"GeogPrimeMeridianLongGeoKey", geog_prime_meridian_long );
                                break;

                    case 2052 :
                                geog_linear_units_num = getKeyInt( ref keys );
                                addIntKey( ref keys, @"GeogLinearUnitsGeoKey", geog_linear_units_num );
                                break;

                    case 2053 :
                                geog_linear_units_size = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"GeogLinearUnitSizeGeoKey", geog_linear_units_size );
                                break;

                    case 2054 :
                                geog_units_num = getKeyInt( ref keys );
                                addIntKey( ref keys, @"GeogAngularUnitsGeoKey", geog_units_num );
                                break;

                    case 2055 :
                                geog_units_size = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"GeogAngularUnitSizeKey", geog_units_size );
                                break;

                    case 2056 :
                                geog_e_num = getKeyInt( ref keys );
                                addIntKey( ref keys, @"GeogEllipsoidGeoKey", geog_e_num );
                                break;

                    case 2057 :
                                geog_semi_major_axis = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"GeogSemiMajorAxisGeoKey", geog_semi_major_axis );
                                break;

                    case 2058 :
                                geog_semi_minor_axis = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"GeogSemiMinorAxisGeoKey", geog_semi_minor_axis );
                                break;

                    case 2059 :
                                geog_inv_flattening = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"GeogInvFlatteringGeoKey", geog_inv_flattening );
                                break;

                    case 2060 :
                                addNumKey( ref keys, @"GeogAzimuthGeoKey", geog_azimuth );
                                break;

                    case 3072 :
                                prj_num = getKeyInt( ref keys );
                                addIntKey( ref keys, @"ProjectedCSTypeGeoKey", prj_num );
                                break;

                    case 3073 :
                                keys.keyPCSCitation = getKeyStr( ref keys );
                                addStrKey( ref keys, @"PCSCitationGeoKey", keys.keyPCSCitation );
                                break;

                    case 3074 :
                                keys.keyProjected = getKeyInt( ref keys );
                                addIntKey( ref keys, @"ProjectedGeoKey", keys.keyProjected );
                                break;

                    case 3075 :
                                keys.keyProjCoordTrans = getKeyInt( ref keys );
                                addIntKey( ref keys, @"ProjCoordTransGeoKey", keys.keyProjCoordTrans );
                                // The value 32767 stops the loop and the method returns at once:
                                // later keys are not read and CS is not assigned here.
                                if ( keys.keyProjCoordTrans == 32767 )
                                {
                                    return;
                                }
                                break;

                    case 3076 :
                                prj_units_num = getKeyInt( ref keys );
                                addIntKey( ref keys, @"ProjLinearUnitsGeoKey", prj_units_num );
                                break;

                    case 3077 :
                                prj_units_size = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"ProjLinearUnitSizeGeoKey", prj_units_size );
                                break;

                    case 3078 :
                                keys.keyProjStdParallel1 = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"ProjStdParallel1GeoKey", keys.keyProjStdParallel1 );
                                break;

                    case 3079 :
                                keys.keyProjStdParallel2 = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"ProjStdParallel2GeoKey", keys.keyProjStdParallel2 );
                                break;

                    case 3080 :
                                keys.keyProjNatOriginLong = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"ProjNatOriginLongGeoKey", keys.keyProjNatOriginLong );
                                break;

                    case 3081 :
                                keys.keyProjNatOriginLat = getKeyDouble( ref keys ) ;
                                addNumKey( ref keys, @"ProjNatOriginLatGeoKey", keys.keyProjNatOriginLat );
                                break;

                    case 3082 :
                                keys.keyProjFalseEasting = getKeyDouble( ref keys ) ;
                                addNumKey( ref keys, @"ProjFalseEastingGeoKey", keys.keyProjFalseEasting );
                                break;

                    case 3083 :
                                keys.keyProjFalseNorthing = getKeyDouble( ref keys ) ;
                                addNumKey( ref keys, @"ProjFalseNorthingGeoKey", keys.keyProjFalseNorthing );
                                break;

                    case 3084 :
                                keys.keyProjFalseOriginLong = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"ProjFalseOriginLongGeoKey", keys.keyProjFalseOriginLong );
                                break;

                    case 3085 :
                                keys.keyProjFalseOriginLat = getKeyDouble( ref keys ) ;
                                addNumKey( ref keys, @"GeogProjFalseOriginLat", keys.keyProjFalseOriginLat );
                                break;

                    case 3086 :
                                prj_false_o_e = getKeyDouble( ref keys ) ;
                                addNumKey( ref keys, @"ProjFalseOriginEastingGeoKey", prj_false_o_e );
                                break;

                    case 3087 :
                                prj_false_o_n = getKeyDouble( ref keys ) ;
                                addNumKey( ref keys, @"ProjFalseOriginNorthingGeoKey", prj_false_o_n );
                                break;

                    case 3088 :
                                keys.keyProjCenterLong = getKeyDouble( ref keys ) ;
                                addNumKey( ref keys, @"ProjCenterLongGeoKey", keys.keyProjCenterLong );
                                break;

                    case 3089 :
                                keys.keyProjCenterLat = getKeyDouble ( ref keys );
                                addNumKey( ref keys, @"ProjCenterLatGeoKey", keys.keyProjCenterLat );
                                break;

                    case 3090 :
                                keys.keyProjCenterEasting = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"ProjCenterEastingGeoKey", keys.keyProjCenterEasting );
                                break;

                    case 3091 :
                                keys.keyProjCenterNorthing = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"ProjProjCenterNorthingGeoKey", keys.keyProjCenterNorthing );
                                break;

                    case 3092 :
                                keys.keyProjScaleAtNatOrigin = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"ProjScaleAtNatOriginGeoKey", keys.keyProjScaleAtNatOrigin );
                                break;

                    case 3093 :
                                keys.keyProjScaleAtCenter = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"ProjScaleAtCenterGeoKey", keys.keyProjScaleAtCenter );
                                break;

                    case 3094 :
                                keys.keyProjAzimuthAngle = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"ProjAzimuthAngleGeoKey", keys.keyProjAzimuthAngle );
                                break;

                    case 3095 :
                                keys.keyProjStraightVertPoleLong = getKeyDouble( ref keys );
                                addNumKey( ref keys, @"ProjStraightVertPoleLongGeoKey", keys.keyProjStraightVertPoleLong );
                                break;

                    case 4096 :
                                vert_cs = (short)getKeyInt( ref keys );
                                // The vertical values are shorts written through addNumKey, so
                                // they appear in LText as numbers rather than through addIntKey.
                                addNumKey( ref keys, @"VerticalCSTypeGeoKey", vert_cs );
                                break;

                    case 4097 :
                                vertDatumName = getKeyStr( ref keys );
                                addStrKey( ref keys, @"VerticalCitationGeoKey", vertDatumName );
                                break;

                    case 4098 :
                                vert_datum = (short)getKeyInt( ref keys );
                                addNumKey( ref keys, @"VerticalDatumGeoKey", vert_datum );
                                break;

                    case 4099 :
                                vert_units = (short)getKeyInt( ref keys );
                                addNumKey( ref keys, @"GeogVerticalUnits", vert_units );
                                break;


                    default :
                            break;
                }
            }

            // make information about units
            myUnits = null;
            // A code strictly between 0 and 32767 is looked up by EPSG; otherwise a unit size key,
            // if present, creates a custom unit. With neither key, the start value set above is
            // looked up.
            if ( ( geog_units_num > 0 ) &&
                ( geog_units_num < 32767 )
                )
            {
                myUnits = __Global.CSUnitsList().ByEPSG( geog_units_num );
            }
            else if ( !LorlaRel.RTL.__Global.IsNan( geog_units_size ) )
            {
                myUnits = __Global.CSUnitsList().Prepare( -1, @"Custom_Angular", @"",
                                                          DRAROVEL_CSUnitsType.Angular, geog_units_size
                                                        );
            }

            myPrjUnits = null;
            if ( ( prj_units_num > 0 ) &&
                 ( prj_units_num < 32767 )
                )
            {
                myPrjUnits = __Global.CSUnitsList().ByEPSG( prj_units_num );
            }
            else if ( !LorlaRel.RTL.__Global.IsNan( prj_units_size ) )
            {
                myPrjUnits = __Global.CSUnitsList().Prepare( -1, @"Custom_Linear", @"",
                                                             DRAROVEL_CSUnitsType.Linear, prj_units_size
                                                           ) ;
            }

             // ellipsoid
            myEllips = null;
            // Without a usable ellipsoid code, a custom ellipsoid is built only when the
            // semi-major axis is known.
            if ( ( geog_e_num > 0 ) &&
                 ( geog_e_num < 32767 )
                )
            {
                myEllips = __Global.CSEllipsoidList().ByEPSG( geog_e_num );
            }
            else if ( !LorlaRel.RTL.__Global.IsNan( geog_semi_major_axis ) )
            {
                derivedFlattening = 0;
                if ( !LorlaRel.RTL.__Global.IsNan( geog_semi_major_axis ) &&
                     !LorlaRel.RTL.__Global.IsNan( geog_semi_minor_axis ) &&
                     !__Global.GisIsSameValue( geog_semi_major_axis, geog_semi_minor_axis )
                    )
                {
                    // a/(a - b) is the inverse flattening: a = 100 and b = 99 give 100. Equal axes
                    // fall back to the inverse flattening key, and with neither, 0 is passed to
                    // Prepare.
                    derivedFlattening = geog_semi_major_axis / ( geog_semi_major_axis - geog_semi_minor_axis );
                }
                else if ( !LorlaRel.RTL.__Global.IsNan( geog_inv_flattening ) )
                {
                    derivedFlattening = geog_inv_flattening;
                }
                myEllips = __Global.CSEllipsoidList().Prepare( -1, @"Custom_Ellipsoid", geog_semi_major_axis, derivedFlattening );
            }

            // prime meridian
            myPrimeMer = null;
            if ( ( geog_pm_num > 0 ) &&
                 ( geog_pm_num < 32767 )
                )
            {
                myPrimeMer = __Global.CSPrimeMeridianList().ByEPSG( geog_pm_num );
            }
            else if ( !LorlaRel.RTL.__Global.IsNan( geog_prime_meridian_long ) )
            {
                // The custom prime meridian takes its longitude in radians, converted from the
                // key's degrees.
                myPrimeMer = __Global.CSPrimeMeridianList().Prepare( -1, @"Custom_Primem", LorlaRel.RTL.__Global.DegToRad( geog_prime_meridian_long ) );
            }

             // datum
            myDatum = null;
            if ( ( geog_datum_num > 0 ) &&
                 ( geog_datum_num < 32767 )
                )
            {
                myDatum = __Global.CSDatumList().ByEPSG( geog_datum_num );
            }
            else if ( myEllips != null )
            {
                // Without a datum code, a datum named after the ellipsoid is prepared from it.
                // With neither a datum code nor an ellipsoid, myDatum stays null and no custom
                // geographic system can be built below.
                myDatum = __Global.CSDatumList().Prepare( -1, @"Based_on_" + myEllips.WKT, myEllips.EPSG, 0 );
            }

            cs1 = null;

             // by EPSG
            if ( ( geog_cs_num > 0 ) &&
                 ( geog_cs_num < 32767 )
                )
            {
                cs1 = __Global.CSGeographicCoordinateSystemList().ByEPSG( geog_cs_num ) as DRAROVEL_CSGeographicCoordinateSystem;
            }
            if ( ( myDatum != null ) &&
                 ( myPrimeMer != null ) &&
                 ( myUnits != null )
                )
            {
                if ( ( cs1 != null ) &&
                     ( ( cs1.Datum.EPSG != myDatum.EPSG ) || ( cs1.PrimeMeridian.EPSG != myPrimeMer.EPSG ) || ( cs1.Units.EPSG != myUnits.EPSG ) )
                   )
                {
                    cs1 = null;
                }

                if ( cs1 == null )
                {
                    cs1 = __Global.CSGeographicCoordinateSystemList().Prepare( -1, @"Custom_GCS_" + myDatum.WKT, myDatum.EPSG, myPrimeMer.EPSG, myUnits.EPSG );
                }
            }

             // by EPSG
            cs1 = null;
            // The geographic system found by code is kept only when its datum, prime meridian and
            // units match the ones built above. On a mismatch, or with no code, a custom system is
            // prepared from those parts. If any part is missing, cs1 is the plain lookup or null.
            if ( ( geog_cs_num > 0 ) &&
                 ( geog_cs_num < 32767 )
                )
            {
                cs1 = __Global.CSGeographicCoordinateSystemList().ByEPSG( geog_cs_num ) as DRAROVEL_CSGeographicCoordinateSystem;
            }
            if ( ( myDatum != null ) &&
                 ( myPrimeMer != null ) &&
                 ( myUnits != null )
                )
            {
                if ( ( cs1 != null ) &&
                     ( ( cs1.Datum.EPSG != myDatum.EPSG ) || ( cs1.PrimeMeridian.EPSG != myPrimeMer.EPSG ) || ( cs1.Units.EPSG != myUnits.EPSG ) )
                   )
                {
                    cs1 = null;
                }

                if ( cs1 == null )
                {
                    cs1 = __Global.CSGeographicCoordinateSystemList().Prepare( -1, @"Custom_GCS_" + myDatum.WKT, myDatum.EPSG, myPrimeMer.EPSG, myUnits.EPSG );
                }
            }

            cs2 = null;
            // by EPSG
            if ( ( prj_num > 0 ) &&
                 ( prj_num < 32767 )
               )
            {
                cs2 = __Global.CSProjectedCoordinateSystemList().ByEPSG( prj_num ) as DRAROVEL_CSProjectedCoordinateSystem;
            }

            // A system looked up by code but based on a different geographic system is prepared
            // again on cs1, keeping its own units and projection.
            if ( ( cs2 != null ) &&
                 ( cs1 != null ) &&
                 ( cs2.Geocs.EPSG != cs1.EPSG )
                )
            {
                cs2 = __Global.CSProjectedCoordinateSystemList().Prepare( -1, @"Custom_PCS_" + cs2.WKT, cs1.EPSG, cs2.Units.EPSG, cs2.Projection.EPSG, cs2.Projection.Parameters ) ;
            }

            // In the same way, linear units from the units key replace the system's own units when
            // their codes differ.
            if ( ( cs2 != null ) &&
                 ( myPrjUnits != null ) &&
                 ( cs2.Units.EPSG != myPrjUnits.EPSG )
                )
            {
                cs2 = __Global.CSProjectedCoordinateSystemList().Prepare( -1, @"Custom_PCS_" + cs2.WKT, cs2.Geocs.EPSG, myPrjUnits.EPSG, cs2.Projection.EPSG, cs2.Projection.Parameters ) ;
            }

            // With no code-based system, the projection is rebuilt from the individual parameter
            // keys, which needs both the geographic system and linear units.
            if ( cs2 == null )
            {
                if ( ( cs1 != null ) &&
                    ( myPrjUnits != null )
                )
                {
                    cs2 = prepareProjectedCsFromParams( ref keys, cs1, myPrjUnits );
                }
            }

            // As a last resort, the code 32767 reads the projected citation text as WKT.
            if ( ( cs2 == null ) &&
                ( prj_num == 32767 )
            )
            {
                cs2 = tryReadWkt( ref keys, keys.keyPCSCitation );
            }

             // The model type key chooses which system becomes CS: 1 takes the projected system
             // and 2 the geographic one. Any other value, or a missing system, gives the unknown
             // coordinate system.
             switch ( keyModelType )
             {
                 case 1 :
                             if ( cs2 != null )
                             {
                                 CS = cs2;
                             }
                             else
                             {
                                 CS = __Global.CSUnknownCoordinateSystem(); 
                             }
                             break;

                 case 2 :
                             if ( cs1 != null )
                             {
                                 CS = cs1;
                             }
                             else
                             {
                                 CS = __Global.CSUnknownCoordinateSystem(); 
                             }
                             break;

                 default :
                             CS = __Global.CSUnknownCoordinateSystem();
                             break;
             }
        }

        protected internal override void setUp(
           )
        {
            // always call inherited method
            DRAROVEL_LayerMrSID arg = this ;
            DRAROVEL_LayerMrSID self = arg as DRAROVEL_LayerMrSID ;
            String stmodext ;
            int width, xx1 ;
            string prj, citString2 ;
            WorldFileData worldInfo ;

            worldInfo = new WorldFileData() ;
            worldInfo.me = this ;

            // resetMrSID runs first, because every decoder call below needs a valid fileId.
            resetMrSID() ;

            citString2 = @"";
            prj = @"";
            try
            {
                if ( __Global.SafeFileExists( self.Path ) ||
                     ( self.Stream != null )
                    )
                {
                    // The lower-cased extension selects the two sidecar extensions tried by
                    // extractWorldFileInfo. Any other extension skips that step and leaves
                    // georeferencing untouched.
                    stmodext = __Global.GetFileExt( LorlaRel.RTL.__Global.LowerCase( self.Path ) );
                    FBitHeight = __Global.fnImageHeight( fileId );

                    FBitWidth = __Global.fnImageWidth( fileId );

                    if ( stmodext == @".sid" )
                    {
                        extractWorldFileInfo( ref worldInfo, @".sdw", @".sidw" );
                    }
                    else if ( stmodext == @".jpf" )
                    {
                        extractWorldFileInfo( ref worldInfo, @".jfw", @".jpfw" );
                    }
                    else if ( stmodext == @".jpx" )
                    {
                        extractWorldFileInfo( ref worldInfo, @".jxw", @".jpxw" );
                    }
                    else if ( stmodext == @".jpc" )
                    {
                        extractWorldFileInfo( ref worldInfo, @".jcw", @".jpcw" );
                    }
                    else if ( stmodext == @".j2c" )
                    {
                        extractWorldFileInfo( ref worldInfo, @".jcw", @".j2cw" );
                    }
                    else if ( stmodext == @".j2x" )
                    {
                        extractWorldFileInfo( ref worldInfo, @".jxw", @".j2xw" );
                    }
                    else if ( stmodext == @".j2k" )
                    {
                        extractWorldFileInfo( ref worldInfo, @".jkw", @".j2kw" );
                    }
                    else if ( stmodext == @".jp2" )
                    {
                        extractWorldFileInfo( ref worldInfo, @".j2w", @".jp2w" );
                    }

                    // Only the label of the file info depends on the extension; prj stays empty on
                    // both branches.
                    if ( stmodext == @".sid" )
                    {
                        citString2 = @"MrSID Format (SID)";
                        prj = @"";
                    }
                    else
                    {
                        citString2 = @"JPEG 2000 File Format (via MrSID Layer)";
                        prj = @"";
                    }
                }
                
                width = FBitWidth;

                // better figure out from file itself
                FBandsCount = __Global.fnNumBands( fileId );
                
                readerColorModel = __Global.fnColorSpace( fileId );

                fileBufDataType = __Global.fnDataType( fileId );

                // Row width by data type, as in resetMrSID. An unknown type returns here, before
                // the buffer is allocated and before base.setUp and setUpGeography run.
                switch ( fileBufDataType )
                {
                    case 1 :
                    case 2 :
                    case 3 :
                    case 4 :
                                xx1 = 3 * width;
                                break;

                    case 5 :
                    case 6 :
                    case 7 :
                                xx1 = 4 * width;
                                break;

                    case 8:
                                xx1 = 8 * width;
                                break;

                    default :
                                return;
                }

                fileLineWidth = xx1;
                

                // The buffer is sized for the whole image at 3 bytes per pixel, capped at
                // 16,384,000 bytes. The product is computed in long, so 4000 × 3000 × 3 =
                // 36,000,000 does not overflow and is capped.
                fileBufferSize = (long)FBitWidth * (long)FBitHeight * 3;

                if ( fileBufferSize > 16384000 )
                {
                    fileBufferSize = 16384000;
                }

                // An empty prevArea makes the first setFileView call plan a new strip.
                prevArea = LorlaRel.RTL.__Global.Rect( 0, 0, 0, 0 );
                
                // A buffer from an earlier setUp or resetMrSID is freed before the new block is
                // registered with the decoder.
                if ( __Global.AssignedPtr( fileBuffer ) )
                {
                    Marshal.FreeHGlobal( fileBuffer );
                }

                fileBuffer = Marshal.AllocHGlobal( (int)fileBufferSize );
                __Global.fnSetBuffer( fileId, fileBuffer );

                // Full resolution with nothing cached, matching the state freeFile leaves.
                prevZoom = 1;
                prevBufLinesNo = 1;

                fileMaxZoomLevel = __Global.fnMaxZoomLevel( fileId );

                fileZoomLevel = xx1;

                // The base class works with 24-bit rows of width × 3 bytes.
                realLineWidth = width;
                prefLinesLimit = xx1;
                realBitCount = 24;
                intLineWidth = FBitWidth * 3 ;

                colorsNo = 0;
                limitLinesNo = 0 ;

                // base.setUp runs after the buffer and widths are set and before setUpGeography
                // assigns CS.
                base.setUp();

                if ( __Global.SafeFileExists( self.Path ) )
                {
                    FAge = __Global.GisFileAge( self.Path );
                }

                setUpGeography();

                
                // set friendly name
                FFileInfo = LorlaRel.RTL.__Global.Format( citString2 + "\r\n%d x %d; %d bit" + "\r\n" + prj,
                                                          new object[] { FBitWidth, FBitHeight, realBitCount } );
                // LText already holds the key = value lines written while georeferencing was read.
                FFileInfo = FFileInfo + LText;
 
            }
            catch ( Exception )
            {
                    // Any failure during setUp becomes a read error for the path.
                    throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEREAD),
                                              self.Path, 0
                    ) ;
            }
        }

        protected internal override void setupParams()
        {
            DRAROVEL_LayerMrSID arg = this ;
            DRAROVEL_LayerMrSID self = arg as DRAROVEL_LayerMrSID ;

            // always call inherited method
            base.setupParams();

            // The band is switched only for a native grid whose requested band differs from the
            // current one.
            if ( FIsNativeGridImage &&
                ( FGridBand != Params.Pixel.GridBand )
                )
            {
                // A band from 1 to FBandsCount selects that band as a zero-based index, so band 3
                // gives index 2. A band of 0, or one out of range, selects the first band.
                if ( ( Params.Pixel.GridBand <= FBandsCount ) &&
                     ( Params.Pixel.GridBand >= 0 )
                    )
                {
                    if ( Params.Pixel.GridBand > 0 )
                    {
                        bandsMap[0] = Params.Pixel.GridBand - 1;
                    }
                    else
                    {
                        bandsMap[0] = 0;
                    }
                }
                else
                {
                    bandsMap[0] = 0;
                }

                if ( bandsMap[0] >= 0 )
                {
                    // FGridBand keeps the one-based band, so the next call with the same GridBand
                    // sees no change.
                    FGridBand = bandsMap[0] + 1;
                    if ( !fileOpened )
                    {
                        self.resetMrSID();
                    }

                    __Global.fnSetGridBand( fileId, (short)bandsMap[0] );
                    // The no-data value for the chosen band comes from the decoder and is also
                    // kept as a float for comparisons.
                    Params.Pixel.GridNoValue = __Global.fnNoDataValue( fileId );

                    FNoDataValue = (float)Params.Pixel.GridNoValue;

                    // Minimum and maximum are read from the decoder only while they are unset,
                    // that is while FMinZ is not below FMaxZ.
                    if ( FMinZ >= FMaxZ )
                    {
                        FMinZ = __Global.fnMinValue( fileId );
                        FMaxZ = __Global.fnMaxValue( fileId );
                    }
                }
            }

            if ( readerColorModel == 8 )
            {
                if ( !fileOpened )
                {
                    self.resetMrSID();
                }

                // The decoder receives the bands in reverse order of bandsMap, starting with
                // bandsMap[2].
                __Global.fnSetBands( fileId, (UInt16)bandsMap[2], (UInt16)bandsMap[1], (UInt16)bandsMap[0] );
            }
        }

        protected internal override double setFileScale(
            double _dwidth,
            double _swidth
        )
        {
            double result;

            Int32 scale, zoom ;

            double pixelLeft, pixelRight ;

            // The scale is source width over destination width, rounded. A zero destination gives
            // 0, which is handled as full resolution.
            if ( _dwidth != 0 )
            {
                scale = (Int32)LorlaRel.RTL.__Global.RoundS( _swidth / _dwidth );
            }
            else
            {
                scale = 0 ;
            }

            if ( scale <= 1 )
            {
                zoom = 0 ;
            }
            else
            {
                // Zoom is the rounded base-2 logarithm: scale 4 gives 2, scale 3 gives log2 ≈ 1.58
                // and so also 2, and scale 2 gives 1.
                zoom = (Int32)LorlaRel.RTL.__Global.RoundS( LorlaRel.RTL.__Global.Log2( (Double)(scale ) ) );
            }

            // safety conditions
            if ( zoom > fileMaxZoomLevel )
            {
                zoom = fileMaxZoomLevel ;
            }


            // The factor is 2 to the power of zoom, for example 4 for zoom 2, and the result is
            // its reciprocal, 0.25.
            pixelLeft = LorlaRel.RTL.__Global.Power( 2, zoom );
            scale = (Int32)LorlaRel.RTL.__Global.TruncS( pixelLeft );

            pixelRight = 1 / pixelLeft;

            // The decoder is called only when the factor changes. fnSetZoom returns the level it
            // actually set, and a lower level than asked caps fileMaxZoomLevel for later calls.
            if ( scale != prevBufLinesNo )
            {
                scale = __Global.fnSetZoom( fileId, zoom );
                if ( scale < zoom )
                {
                    fileMaxZoomLevel = scale;
                }

                // get value one more time
                prevBufLinesNo = (Int32)LorlaRel.RTL.__Global.RoundS( LorlaRel.RTL.__Global.Power( 2, scale ) );
                pixelRight = 1.0 / prevBufLinesNo;
            }

            result = pixelRight;

            return result ;
        }

        protected internal override void setFileView(
            Rectangle _viewRect
        )
        {
            int bottomLine, tmp1, linesNo ;

            // A view inside the previous area keeps the current strip plan.
            if ( ( prevArea.Top <= _viewRect.Top ) &&
                 ( prevArea.Bottom >= _viewRect.Bottom ) &&
                 ( prevArea.Left <= _viewRect.Left ) &&
                 ( prevArea.Right >= _viewRect.Right )
                )
            {
                return;
            }

            tmp1 = _viewRect.Top;
            // Two rows more than the view are planned, and the bottom is clipped to the last
            // zoomed row. With FBitHeight 1000 and factor 4 there are 250 zoomed rows; top 200 and
            // bottom 260 give 62 rows, a bottom of 262 clipped to 249, and limitLines = 50.
            linesNo = ( _viewRect.Bottom - _viewRect.Top + 2 ) * 1;
            int xx0 = ( FBitHeight + prevBufLinesNo - 1 ) / prevBufLinesNo;
            bottomLine = tmp1 + linesNo;

            if ( bottomLine >= xx0 )
            {
                bottomLine = xx0 - 1;
            }

            prevArea = LorlaRel.RTL.__Global.Rect( _viewRect.Left, tmp1, _viewRect.Right, bottomLine );
            limitLines = prevArea.Bottom - prevArea.Top + 1 ;
        }

        protected internal override Int32 getLine(
            Byte[] _buffer,
            Int32 _offset,
            Int32 _linenr,
            Int32 _start,
            Int32 _bytes
        )
        {
            DRAROVEL_LayerMrSID arg = this ;
            DRAROVEL_LayerMrSID self = arg as DRAROVEL_LayerMrSID ;
            LineCopyData lineData ;
            // emit bytes

            int h_scanline, h_start, h_count, h_lineWidth ;
            int zoomedLine;
            int mylines, stripeLines, stripeAtLine ;
            
            Int32 result;

            lineData = new LineCopyData() ;
            lineData._bytes  = _bytes ;
            lineData._buffer = _buffer ;
            lineData._offset = _offset ;

            try
            {
                if ( !fileOpened )
                {
                    self.resetMrSID();
                }

                // _start and _bytes count bytes of 3-byte pixels, so _start 600 is pixel 200.
                h_start = _start / 3;
                h_count = _bytes / 3;
                zoomedLine = _linenr;
                
                // A request for the row just past the planned strip end reads the row before it.
                if ( zoomedLine == ( limitStart + limitLines ) )
                {
                    zoomedLine -- ;
                }

                // Cache hit: a strip exists, it was loaded at the current factor, it contains the
                // row and it covers the requested columns.
                if ( ( limitLinesNo > 0 ) &&
                     ( prevZoom == prevBufLinesNo )
                    )
                {
                    if ( ( zoomedLine >= limitStart ) &&
                         ( zoomedLine < ( limitStart + limitLinesNo ) )
                        )
                    {
                        if ( ( h_start >= prevStart ) &&
                             ( ( h_start + h_count ) <= ( prevStart + prevCount ) )
                            )
                        {
                            h_scanline = zoomedLine - limitStart;
                            h_lineWidth = prevCount * 3;
                            
                            lineData.src_line = fileBuffer;
                            // Cached rows are prevCount × 3 bytes wide. With limitStart 5, row 10,
                            // prevStart 100, prevCount 500 and h_start 200, the offset is 5 × 1500
                            // + 3 × 100 = 7800.
                            lineData.src_linex = ( h_scanline * h_lineWidth ) + ( 3 * h_start - 3 * prevStart );

                            copyLine( ref lineData );

                            result = _bytes;
                            return result;
                        }
                    }
                }

                // Rows of a fresh strip are packed at h_count pixels x 3 bytes, as in the cached
                // strip.
                h_lineWidth = h_count * 3;

                // Zoomed image height, rounded up: 1001 rows at factor 4 give 251.
                stripeLines = ( FBitHeight + prevBufLinesNo - 1) / prevBufLinesNo ;

                limitStart = zoomedLine ;

                h_scanline = 0;
                mylines = limitLines;
                limitLinesNo = limitLines;

                // The strip is shortened to what fileBuffer holds at _bytes per row, and
                // limitLinesNo records the rows actually cached for the next hit test.
                if ( (Int64)mylines * (Int64)_bytes > fileBufferSize )
                {
                    mylines = (int)( fileBufferSize / _bytes ) ;
                    limitLinesNo = mylines ;
                }

                // These fields describe the new strip for the next cache check.
                prevZoom = prevBufLinesNo;
                prevStart = h_start;
                prevCount = h_count;
                stripeAtLine = limitStart;
                
                // Near the bottom the strip is cut at the last zoomed line. When zoomed out, the
                // start moves back one line. That shift leaves the requested line at row 1 of the
                // strip, which is the row copied.
                if ( ( stripeAtLine + mylines ) > stripeLines )
                {
                    // With 250 zoomed rows, row 240 and 50 rows wanted at factor 4, the start
                    // becomes 239 and 11 rows are loaded.
                    if ( ( prevBufLinesNo > 1 ) && ( stripeAtLine > 0 ) )
                    {
                        stripeAtLine-- ;
                    }
                    mylines = stripeLines - stripeAtLine ;
                }

                // load required lines
                __Global.fnLoadStrip( fileId, stripeAtLine, mylines, h_start, h_count );

                // The copy offset is the requested row's position in the strip. limitStart then
                // moves to the strip's first row, so later cache checks count from there.
                h_scanline = limitStart - stripeAtLine ;
                limitStart = stripeAtLine ;

                lineData.src_line = fileBuffer;
                lineData.src_linex = ( h_scanline ) * ( h_lineWidth );
                
                copyLine( ref lineData ) ;

                result = _bytes;
            }
            catch ( Exception )
            {
                // Any failure, including one inside resetMrSID, becomes a read error for the path.
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEREAD),
                                          self.Path, 0
                );
            }

            return result;
        } // getLine

        protected internal override Int32 getLinePixels(
            Int32[]      _buffer,
            Int32        _offset,
            Int32        _linenr,
            Int32        _pixStart,
            Int32        _pixCount
        )
        {
            DRAROVEL_LayerMrSID arg = this ;
            DRAROVEL_LayerMrSID self = arg as DRAROVEL_LayerMrSID ;
            PixelCopyData pixelData ;
            
            // emit pixels
            Int32 h_scanline, h_start, h_count, h_bytes, h_lineWidth ;
            Int32 zoomedLine ;
            Int32 mylines, stripeLines, stripeAtLine ;

            Int32 result;

            pixelData = new PixelCopyData() ;
            pixelData._pixCount = _pixCount ;
            pixelData._buffer   = _buffer ;
            pixelData._offset   = _offset ;

            try
            {
                if ( !fileOpened )
                {
                    self.resetMrSID();
                }

                // The strip cache is the same as in getLine, but the arguments count pixels; byte
                // offsets into the strip still use 3 bytes per pixel.
                h_start     = _pixStart;
                h_count     = _pixCount;
                zoomedLine  = _linenr;

                if ( zoomedLine == ( limitStart + limitLines ) )
                {
                    zoomedLine -- ;
                }

                if ( ( limitLinesNo > 0 ) &&
                     ( prevZoom == prevBufLinesNo )
                    )
                {
                    if ( ( zoomedLine >= limitStart ) &&
                         ( zoomedLine < ( limitStart + limitLinesNo ) )
                        )
                    {
                        if ( ( h_start >= prevStart ) &&
                             ( ( h_start + h_count ) <= ( prevStart + prevCount ) )
                            )
                        {
                            h_scanline = zoomedLine - limitStart;
                            h_lineWidth = prevCount * 3;

                            pixelData.src_line = fileBuffer;
                            pixelData.src_linex = ( h_scanline * h_lineWidth ) + ( 3 * h_start - 3 * prevStart );

                            copyLinePixels( ref pixelData );

                            result = _pixCount;
                            return result;
                        }
                    }
                }

                // A fresh strip row is _pixCount × 3 bytes, and the buffer limit below is checked
                // against that width.
                h_bytes     = _pixCount * 3;
                h_lineWidth = h_bytes;

                stripeLines = ( FBitHeight + prevBufLinesNo - 1 ) / prevBufLinesNo ;

                limitStart = zoomedLine;

                h_scanline = 0;
                mylines = limitLines;
                limitLinesNo = limitLines;

                if ( (Int64)mylines * (Int64)h_bytes > fileBufferSize )
                {
                    mylines = (Int32)( fileBufferSize / h_bytes );
                    limitLinesNo = mylines ;
                }

                prevZoom = prevBufLinesNo;
                prevStart = h_start;
                prevCount = h_count;
                stripeAtLine = limitStart ;

                if ( ( stripeAtLine + mylines ) > stripeLines )
                {
                    if ( ( prevBufLinesNo > 1 ) && ( stripeAtLine > 0 ) )
                    {
                        stripeAtLine-- ;
                    }
                    mylines = stripeLines - stripeAtLine;
                }

                __Global.fnLoadStrip( fileId, stripeAtLine, mylines, h_start, h_count );

                h_scanline = limitStart - stripeAtLine ;
                limitStart = stripeAtLine ;

                pixelData.src_line = fileBuffer;
                pixelData.src_linex = ( h_scanline ) * ( h_lineWidth );

                copyLinePixels( ref pixelData );

                result = _pixCount;
            }
            catch ( Exception )
            {
                // Any failure becomes a read error for the path.
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEREAD),
                                          self.Path, 0
                             );
            }

            return result ;
        }

        protected internal override Int32 getNativeLine(
            Single[] _buffer,
            Int32 _linenr,
            Int32 _startIdx,
            Int32 _count
            )
        {
            DRAROVEL_LayerMrSID arg = this ;
            DRAROVEL_LayerMrSID self = arg as DRAROVEL_LayerMrSID ;
            GridCopyData gridData ;

            // emit pixels
            Int32 h_scanline, h_start, h_count ;
            Int32 zoomedLine, mylines ;
            Double dpb ;
            Int32 bufferLineWidth, stripeLines, stripeAtLine ;
            Int32 result;

            gridData = new GridCopyData() ;
            gridData.mf = this ;
            gridData._buffer = _buffer ;

            // Layers that are not native grids use the base class; grids read raw samples from the
            // strip.
            if ( !FIsNativeGridImage )
            {
                result = base.getNativeLine( _buffer, _linenr, _startIdx, _count );
                return result;
            }

            try
            {
                if ( !fileOpened )
                {
                    self.resetMrSID();
                }

                h_start     = _startIdx;
                h_count     = _count;

                // The result is the requested count, even when an unknown data type returns before
                // anything is copied.
                result = h_count;

                // bytes per pixel
                switch ( fileBufDataType )
                {
                    // Bytes per sample: 1 for types 1 and 2, 2 for 3 and 4, 4 for 5 to 7, and 8
                    // for type 8.
                    case 1 :
                    case 2 :
                                gridData.bpp = 1 ;
                                break;
                    case 3 :
                    case 4 :
                                gridData.bpp = 2 ;
                                break;
                    case 5 :
                    case 6 :
                    case 7 :
                                gridData.bpp = 4 ;
                                break;
                    case 8 :
                                gridData.bpp = 8;
                                break;
                    default :
                                return result;
                }

                // On a cache hit, rows are prevCount samples wide. Before any strip has been
                // loaded prevCount is 0, and the request width is used instead.
                if ( prevCount == 0)
                {
                    bufferLineWidth = ( h_count * gridData.bpp );
                }
                else
                {
                    bufferLineWidth = ( prevCount * gridData.bpp );
                }

                // is data already loaded
                zoomedLine  = _linenr;
                if ( ( limitLinesNo > 0 ) &&
                     ( prevZoom == prevBufLinesNo )
                    )
                {
                    if ( ( zoomedLine >= limitStart ) &&
                         ( zoomedLine < ( limitStart + limitLinesNo ) )
                        )
                    {
                        if ( ( h_start >= prevStart ) &&
                             ( ( h_start + h_count ) <= ( prevStart + prevCount ) )
                            )
                        {
                            h_scanline = zoomedLine - limitStart;
                            gridData.src_line = fileBuffer;
                            // Offset = row × row width + bpp × column shift. With bpp 4, row 3,
                            // prevCount 100 and columns from 20 in a strip starting at 10, that is
                            // 3 × 400 + 4 × 10 = 1240.
                            gridData.src_linex = ( h_scanline * bufferLineWidth ) + ( gridData.bpp * h_start - gridData.bpp * prevStart );

                            switch ( fileBufDataType )
                            {
                                case 1 :
                                            copyFileGrid1( ref gridData );
                                            break;

                                case 2 :
                                            copyFileGrid2( ref gridData );
                                            break;

                                case 3 :
                                            copyFileGrid3( ref gridData );
                                            break;

                                case 4 :
                                            copyFileGrid4( ref gridData );
                                            break;

                                case 5 :
                                            copyFileGrid5( ref gridData );
                                            break;

                                case 6 :
                                            copyFileGrid6( ref gridData );
                                            break;

                                case 7 :
                                            copyFileGridFloat( ref gridData );
                                            break;

                                case 8 :
                                            copyFileGridDouble( ref gridData );
                                            break;
                            }

                            return result;
                        }
                    }
                }

                // The zoomed height is rounded up in floating point and then truncated: 1001 rows
                // at factor 4 give 251.
                dpb = 1.0 * ( FBitHeight + prevBufLinesNo - 1 ) / prevBufLinesNo;
                stripeLines = (Int32)LorlaRel.RTL.__Global.TruncS( dpb );

                limitStart = zoomedLine;

                h_scanline = 0;
                mylines = limitLines;
                limitLinesNo = limitLines;
                
                // A fresh strip is loaded at the requested pixel count.
                bufferLineWidth = ( h_count * gridData.bpp );
                if ( (Int64)mylines * (Int64)bufferLineWidth > fileBufferSize )
                {
                    mylines = (int)( fileBufferSize / bufferLineWidth ) ;
                    limitLinesNo = mylines ;
                }

                prevZoom = prevBufLinesNo;
                prevStart = h_start;
                prevCount = h_count;
                
                stripeAtLine = limitStart;

                if ( ( stripeAtLine + mylines ) > stripeLines )
                {
                    if ( ( prevBufLinesNo > 1 ) && ( stripeAtLine > 0 ) )
                    {
                        stripeAtLine-- ;
                    }
                    mylines = stripeLines - stripeAtLine ;
                }

                __Global.fnLoadStrip( fileId, stripeAtLine, mylines, h_start, h_count );

                // As in getLine, the copy starts at the requested row inside the strip, and
                // limitStart becomes the strip's first row.
                h_scanline = limitStart - stripeAtLine ;
                limitStart = stripeAtLine ;

                gridData.src_line = fileBuffer;
                gridData.src_linex = ( h_scanline ) * bufferLineWidth ;

                // For a freshly loaded strip, prevCount equals _count, which is the number of
                // samples copyFileGrid1, copyFileGrid2, copyFileGridFloat and copyFileGridDouble
                // copy.
                switch ( fileBufDataType )
                {
                    case 1 :
                                copyFileGrid1( ref gridData );
                                break;

                    case 2 :
                                copyFileGrid2( ref gridData );
                                break;

                    case 3 :
                                copyFileGrid3( ref gridData );
                                break;

                    case 4 :
                                copyFileGrid4( ref gridData );
                                break;

                    case 5 :
                                copyFileGrid5( ref gridData );
                                break;

                    case 6 :
                                copyFileGrid6( ref gridData );
                                break;

                    case 7 :
                                copyFileGridFloat( ref gridData );
                                break;

                    case 8 :
                                copyFileGridDouble( ref gridData );
                                break;
                }
            }
            catch ( Exception )
            {
                throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEREAD),
                                          self.Path, 0
                             );
            }

            return result;
        } // getNativeLine

        public override void Alive(
        )
        {
            DRAROVEL_LayerMrSID arg = this ;
            DRAROVEL_LayerMrSID self = arg as DRAROVEL_LayerMrSID ;

            // Reopens the decoder if Dormant or a failure closed it.
            if ( !fileOpened )
            {
                self.resetMrSID();
            }
        }

        public override int DormantGain(
        )
        {
            int result;
            DRAROVEL_LayerMrSID self = this;

            // Reports 0 when dormancy is off and 5 for any other mode.
            switch ( self.DormantMode )
            {
                case DRAROVEL_LayerDormantMode.Off :
                                                  result = 0;
                                                  break;
                default :
                                                  result = 5;
                                                  break;
            }

            return result;
        }

        public override void Dormant(
        )
        {
            DRAROVEL_LayerMrSID arg = this ;
            DRAROVEL_LayerMrSID self = arg as DRAROVEL_LayerMrSID ;
            
            // With dormancy off the file stays open; otherwise freeFile releases the handle and
            // the buffer.
            if ( self.DormantMode == DRAROVEL_LayerDormantMode.Off )
            {
                return;
            }

            freeFile();
       }

       /// <summary>
       /// Frees the decoder handle and the strip buffer, whatever the dormant mode.
       /// </summary>
       private void freeFile(
       )
       {
            // Nothing is released while the library handle is 0. Resetting limitLinesNo and
            // prevBufLinesNo means a reopened layer starts at full resolution with an empty cache,
            // and fileBufferSize is kept for resetMrSID.
            if ( __Global.MrSIDLibraryHandle != 0 )
            {
                if ( fileId != 0 )
                {
                    __Global.fnFree( fileId );
                }

                if ( __Global.AssignedPtr( fileBuffer ) )
                {
                    Marshal.FreeHGlobal( fileBuffer );
                }

                fileBuffer = IntPtr.Zero ;
                fileId = 0;
                fileOpened = false;
                limitLinesNo = 0;
                prevBufLinesNo = 1;
            }
       }

       public void DecodeImageInternal(
          Byte[] _buffer
       )
       {
          // setUp reopens the file and rebuilds all state at full resolution.
          setUp();
          try
          { 
              // The whole image must fit in the buffer: (H - 1) rows at fileLineWidth plus one row
              // of W × 3 bytes. For 100 × 50 at 3 bytes that is 49 × 300 + 300 = 15,000, exactly
              // the size setUp allocates.
              if ( ( FBitWidth > 0 ) && ( FBitHeight > 0 ) &&
                   ( ( (long)( FBitHeight - 1 ) * (long)fileLineWidth + (long)FBitWidth * 3 ) > fileBufferSize )
                 )
              {
                  throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEREAD ),
                                            Path, 0
                  ) ;
              }

              // The image is decoded in one strip. Only the first byte of each 3-byte pixel is
              // kept, giving W × H bytes in row order, so _buffer needs at least that length.
              __Global.fnLoadStrip( fileId, 0, FBitHeight, 0, FBitWidth );
              for ( int y = 0; y < FBitHeight; y++ )
              {
                 for ( int x = 0; x < FBitWidth; x++ )
                 {
                     _buffer[(y * FBitWidth) + x] = Marshal.ReadByte( fileBuffer, (y * fileLineWidth ) + (x * 3) );
                 }
              }
          }
          finally
          {
             // Dormant closes the decoder afterwards unless dormancy is off.
             Dormant() ;
          }
       }

       protected internal override void doDestroy(
       )
       {
          Dormant();
          // Dormant leaves the file open when the dormant mode is off.
          freeFile();

           // Each constructed layer holds one reference. The last destruction frees the library
           // and resets the handle, and the count is clamped at 0.
           __Global.MrSIDLayerRefCount-- ;
           if ( __Global.MrSIDLayerRefCount <= 0 )
           {
               if ( __Global.MrSIDLibraryHandle != 0 )
               {
                   LorlaRel.RTL.__Global.FreeLibrary( __Global.MrSIDLibraryHandle );
               }

               __Global.MrSIDLibraryHandle = 0 ;
               __Global.MrSIDLayerRefCount = 0 ;
           }

          base.doDestroy();
       }

#endregion

#region public

        public DRAROVEL_LayerMrSID()
        {
            // Pairs with the decrement in doDestroy.
            __Global.MrSIDLayerRefCount++ ;

            // The no-data value starts at -99999 until setupParams reads the decoder's value for a
            // native grid.
            Params.Pixel.GridNoValue = -99999;

            FNoDataValue = (float)Params.Pixel.GridNoValue;

            redTransp[0]    = 1;
            greenTransp[0]  = 1;
            blueTransp[0]   = 1;
            // Marks the layer as an image subtype while keeping the flags inherited from the base
            // class.
            FSubType = FSubType | DRAROVEL_LayerSubType.Image;
        }

        public override DRAROVEL_Layer.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }
#endregion
    } // DRAROVEL_LayerMrSID

    #region DRAROVEL_LayerMrSID.MetaClass ....

    public partial class DRAROVEL_LayerMrSID // MetaClass
    {
        #region MetaClass ...

        public class MetaClass : DRAROVEL_LayerPixel.MetaClass
        {
            #region protected

            protected internal MetaClass() : base() { }

            #endregion

            #region public

            /// <summary>
            /// A single shared instance, created once in the static constructor.
            /// </summary>
            public static readonly MetaClass Instance;

            static MetaClass()
            {
                Instance = new MetaClass();
            }

            public override Type ActualType() { return typeof(DRAROVEL_LayerMrSID); }

            /// <summary>
            /// Creating a layer through the metaclass runs the constructor and so increments the
            /// library reference count.
            /// </summary>
            public override Object @new() { return new DRAROVEL_LayerMrSID() ; }


            #endregion
        }

        #endregion
    }

    #endregion

}
