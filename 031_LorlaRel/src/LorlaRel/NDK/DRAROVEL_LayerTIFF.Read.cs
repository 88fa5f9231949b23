using System;
using System.Globalization;
using BitMiracle.LibTiff.Classic;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   TIFF layer: reads the image (first page) through LibTiff. A single band of 16 or more
  ///   bits, or of floating point samples, is read as a grid of values; any other image as
  ///   ARGB pixels. GeoTIFF tags give the extent (model tie point and pixel scale, or model
  ///   transformation), the coordinate system (EPSG code of the projected or geographic system
  ///   key) and the no-data value (GDAL_NODATA); without them a world file (.tfw) is used.
  /// </summary>
  public partial class DRAROVEL_LayerTIFF : DRAROVEL_LayerPixel
  {
    const TiffTag TAG_MODELPIXELSCALE     = (TiffTag)33550 ;
    const TiffTag TAG_MODELTIEPOINT       = (TiffTag)33922 ;
    const TiffTag TAG_MODELTRANSFORMATION = (TiffTag)34264 ;
    const TiffTag TAG_GEOKEYDIRECTORY     = (TiffTag)34735 ;
    const TiffTag TAG_GDAL_NODATA         = (TiffTag)42113 ;

    const int KEY_RASTERTYPE    = 1025 ;
    const int KEY_GEOGRAPHICTYPE = 2048 ;
    const int KEY_PROJECTEDTYPE = 3072 ;

    static int fieldInt( Tiff _tif, TiffTag _tag, int _default )
    {
      FieldValue[] v = _tif.GetField( _tag ) ;
      return v == null || v.Length == 0 ? _default : v[0].ToInt() ;
    }

    static double[] fieldDoubles( Tiff _tif, TiffTag _tag )
    {
      FieldValue[] v = _tif.GetField( _tag ) ;
      return v == null || v.Length < 2 ? null : v[1].ToDoubleArray() ;
    }

    /// <summary>
    ///   Geo key _key of the GeoTIFF key directory (values held in the directory itself);
    ///   -1 when absent.
    /// </summary>
    static int geoKey( Tiff _tif, int _key )
    {
      FieldValue[] v = _tif.GetField( TAG_GEOKEYDIRECTORY ) ;
      if ( v == null || v.Length < 2 ) return -1 ;
      short[] d = v[1].ToShortArray() ;
      if ( d == null || d.Length < 4 ) return -1 ;
      int n = d[3] ;
      for ( int i = 0 ; i < n && 4 + 4 * i + 3 < d.Length ; i++ )
      {
        int id = (ushort)d[4 + 4 * i] ;
        if ( id == _key && d[4 + 4 * i + 1] == 0 )
          return (ushort)d[4 + 4 * i + 3] ;
      }
      return -1 ;
    }

    static float sampleValue( byte[] _buf, int _index, int _bits, SampleFormat _format )
    {
      switch ( _bits )
      {
        case 8  : return _format == SampleFormat.INT ? (sbyte)_buf[_index] : _buf[_index] ;
        case 16 : return _format == SampleFormat.INT ? BitConverter.ToInt16( _buf, 2 * _index ) : BitConverter.ToUInt16( _buf, 2 * _index ) ;
        case 32 :
          if ( _format == SampleFormat.IEEEFP ) return BitConverter.ToSingle( _buf, 4 * _index ) ;
          return _format == SampleFormat.INT ? BitConverter.ToInt32( _buf, 4 * _index ) : BitConverter.ToUInt32( _buf, 4 * _index ) ;
        case 64 : return (float)BitConverter.ToDouble( _buf, 8 * _index ) ;
        default : return 0 ;
      }
    }

    /// <summary>Reads the single band of the image as a grid of values.</summary>
    void readGrid( Tiff _tif, int _bits, SampleFormat _format )
    {
      oGrid = __Global.InitializeGrid( FBitHeight, FBitWidth ) ;
      if ( _tif.IsTiled() )
      {
        int tw = fieldInt( _tif, TiffTag.TILEWIDTH, 0 ), th = fieldInt( _tif, TiffTag.TILELENGTH, 0 ) ;
        byte[] tile = new byte[_tif.TileSize()] ;
        for ( int ty = 0 ; ty < FBitHeight ; ty += th )
          for ( int tx = 0 ; tx < FBitWidth ; tx += tw )
          {
            _tif.ReadTile( tile, 0, tx, ty, 0, 0 ) ;
            for ( int y = 0 ; y < th && ty + y < FBitHeight ; y++ )
              for ( int x = 0 ; x < tw && tx + x < FBitWidth ; x++ )
                oGrid[ty + y][tx + x] = sampleValue( tile, y * tw + x, _bits, _format ) ;
          }
      }
      else
      {
        byte[] line = new byte[_tif.ScanlineSize()] ;
        for ( int y = 0 ; y < FBitHeight ; y++ )
        {
          _tif.ReadScanline( line, y ) ;
          for ( int x = 0 ; x < FBitWidth ; x++ )
            oGrid[y][x] = sampleValue( line, x, _bits, _format ) ;
        }
      }
      FMinZ = 3.4e+38f ;
      FMaxZ = -3.4e+38f ;
      foreach ( float[] row in oGrid )
        foreach ( float v in row )
        {
          if ( v == FNoDataValue || float.IsNaN( v ) ) continue ;
          if ( v < FMinZ ) FMinZ = v ;
          if ( v > FMaxZ ) FMaxZ = v ;
        }
    }

    /// <summary>
    ///   Extent and coordinate system from the GeoTIFF tags; false when the image has none.
    /// </summary>
    bool readGeoTiff( Tiff _tif )
    {
      double[] scale = fieldDoubles( _tif, TAG_MODELPIXELSCALE ) ;
      double[] tie = fieldDoubles( _tif, TAG_MODELTIEPOINT ) ;
      double[] trans = fieldDoubles( _tif, TAG_MODELTRANSFORMATION ) ;
      int epsg = geoKey( _tif, KEY_PROJECTEDTYPE ) ;
      if ( epsg <= 0 || epsg == 32767 ) epsg = geoKey( _tif, KEY_GEOGRAPHICTYPE ) ;
      if ( epsg > 0 && epsg != 32767 ) SetCSByEPSG( epsg ) ;
      // a user-defined projected system (or an old code the catalogue lacks) from its projection keys
      int pcs = geoKey( _tif, KEY_PROJECTEDTYPE ) ;
      if ( pcs == 32767 || ( pcs > 0 && CS is DRAROVEL_CSUnknownCoordinateSystem ) )
      {
        DRAROVEL_CSProjectedCoordinateSystem ucs = userDefinedCS( _tif ) ;
        if ( ucs != null ) CS = ucs ;
      }

      // SetWorld takes the centre of the first pixel (as a world file). A raster "pixel is
      // point" ties pixel centres, else pixel corners.
      double shift = geoKey( _tif, KEY_RASTERTYPE ) == 2 ? 0 : 0.5 ;
      if ( scale != null && scale.Length >= 2 && tie != null && tie.Length >= 6 )
      {
        double x0 = tie[3] + ( shift - tie[0] ) * scale[0] ;
        double y0 = tie[4] - ( shift - tie[1] ) * scale[1] ;
        SetWorld( scale[0], 0, 0, -scale[1], x0, y0 ) ;
        return true ;
      }
      if ( trans != null && trans.Length >= 8 )
      {
        SetWorld( trans[0], trans[4], trans[1], trans[5],
                  trans[3] + shift * ( trans[0] + trans[1] ), trans[7] + shift * ( trans[4] + trans[5] ) ) ;
        return true ;
      }
      return false ;
    }

    protected internal override void setUp()
    {
      Tiff tif = Tiff.Open( Path, "r" ) ;
      if ( tif == null )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), Path, 0 ) ;
      try
      {
        FBitWidth  = fieldInt( tif, TiffTag.IMAGEWIDTH, 0 ) ;
        FBitHeight = fieldInt( tif, TiffTag.IMAGELENGTH, 0 ) ;
        int spp  = fieldInt( tif, TiffTag.SAMPLESPERPIXEL, 1 ) ;
        int bits = fieldInt( tif, TiffTag.BITSPERSAMPLE, 1 ) ;
        SampleFormat format = (SampleFormat)fieldInt( tif, TiffTag.SAMPLEFORMAT, (int)SampleFormat.UINT ) ;
        FPagesCount = tif.NumberOfDirectories() ;
        FCurrentPage = 1 ;

        FieldValue[] nd = tif.GetField( TAG_GDAL_NODATA ) ;
        double ndv ;
        if ( nd != null && nd.Length > 1 &&
             double.TryParse( nd[1].ToString().Trim( '\0', ' ' ), NumberStyles.Float, CultureInfo.InvariantCulture, out ndv ) )
        {
          FNoDataValue = (float)ndv ;
          Params.Pixel.GridNoValue = ndv ;
        }

        bool grid = spp == 1 && ( bits >= 16 || format == SampleFormat.IEEEFP ) &&
                    FInterpretation != DRAROVEL_LayerPixelInterpretation.Pixel ;
        if ( grid )
        {
          FIsNativeGridImage = true ;
          FIsGridImage = true ;
          FBandsCount = 1 ;
          FGridBand = 1 ;
          Params.Pixel.GridBand = 1 ;
          readGrid( tif, bits, format ) ;
        }
        else
        {
          FBandsCount = spp ;
          oBitmap = new int[FBitWidth * FBitHeight] ;
          if ( !tif.ReadRGBAImageOriented( FBitWidth, FBitHeight, oBitmap, Orientation.TOPLEFT ) )
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), Path, 0 ) ;
          // LibTiff gives ABGR; pixels are kept as ARGB.
          for ( int i = 0 ; i < oBitmap.Length ; i++ )
          {
            int p = oBitmap[i] ;
            oBitmap[i] = ( p & unchecked( (int)0xFF00FF00 ) ) | ( ( p & 0xFF ) << 16 ) | ( ( p >> 16 ) & 0xFF ) ;
          }
          isGrayScaleImage = spp == 1 ;
        }
        realBitCount = 24 ;
        intLineWidth = 3 * FBitWidth ;
        // Without GeoTIFF tags the extent gets the mark the world file reading (setUp of the
        // pixel layer) takes for none: then a world file, else one unit per pixel.
        if ( !readGeoTiff( tif ) )
          FExtent = __Global.GisExtent( 1, 1, -1, -1 ) ;
      }
      finally
      {
        tif.Dispose() ;
      }

      base.setUp() ;
      if ( LorlaRel.RTL.__Global.IsStringEmpty( FFileInfo ) || FFileInfo.StartsWith( "Generic" ) )
        FFileInfo = LorlaRel.RTL.__Global.Format( "Tag Image File Format (TIFF)\r\n%d x %d",
                                                  new object[] { FBitWidth, FBitHeight } ) ;
    }

    public override DRAROVEL_Layer.MetaClass GetMetaClass()
    {
      return DRAROVEL_LayerTIFF.MetaClass.Instance ;
    }

    public new class MetaClass : DRAROVEL_LayerPixel.MetaClass
    {
      public static readonly new DRAROVEL_LayerTIFF.MetaClass Instance = new DRAROVEL_LayerTIFF.MetaClass() ;

      protected internal MetaClass() { }

      public override Type ActualType()
      {
        return typeof( DRAROVEL_LayerTIFF ) ;
      }

      public override object @new()
      {
        return new DRAROVEL_LayerTIFF() ;
      }
    }
  }
}
