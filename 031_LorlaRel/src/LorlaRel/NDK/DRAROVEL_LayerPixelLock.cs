namespace LorlaRel.NDK;

using System;

/// <summary>
///   Context for read and write operations.
/// </summary>
public class DRAROVEL_LayerPixelLock : DRAROVEL_Object
{
    internal float[][] gridValues;
    internal int[] bitmapData;
    internal float[][] bandData;
    internal int bandNumber;
    internal DRAROVEL_Extent mapExtent;
    internal System.Drawing.Rectangle rasterBounds;
    internal DRAROVEL_CSCoordinateSystem coordSystem;
    internal DRAROVEL_Point pixelScale;
    internal bool isWritable;
    internal bool isTiled;
    internal DRAROVEL_Tile tile;
    internal DRAROVEL_LayerPixel parentLayer;
    internal int rasterWidth;
    internal int rasterHeight;

    /// <summary>
    ///   Context for read/write operations.
    /// </summary>
    public DRAROVEL_LayerPixelLock()
    {
        parentLayer = null;
        gridValues = null;
        bitmapData = null;
        bandData = null;
        bandNumber = 0;
        mapExtent = __Global.GisExtent(0, 0, 0, 0);
        rasterBounds = LorlaRel.RTL.__Global.Rect(0, 0, 0, 0);
        coordSystem = null;
        pixelScale = __Global.GisPoint(0, 0);
        isWritable = false;
        isTiled = false;
        tile.Level = 0;
        tile.Column = 0;
        tile.Row = 0;
        rasterWidth = 0;
        rasterHeight = 0;
    }

    /// <summary>
    ///   Context for read/write operations.
    /// </summary>
    /// <param name="_parent">
    ///   parent layer
    /// </param>
    public DRAROVEL_LayerPixelLock(DRAROVEL_LayerPixel _parent) : this()
    {
        parentLayer = _parent;
    }
    /// <summary>
    ///   returns an bitmap position of the point;
    /// </summary>
    /// <param name="_x">
    ///   x coordinate
    /// </param>
    /// <param name="_y">
    ///   y coordinate
    /// </param>
    /// <returns>
    ///   Postion in the bitmap.
    /// </returns>
    public int BitmapPos(int _x, int _y)
    {
        // Coordinates at or beyond rasterWidth or rasterHeight are taken as layer coordinates and
        // shifted by the bounds' Left or Top. Smaller coordinates are taken as local. Negative
        // coordinates or a missing bitmap return 0.
        int a, b;
        int c = 0;
        if ((_x < 0) || (_y < 0)) return c;
        if (bitmapData == null) return c;

        a = _x; b = _y;
        if (a >= rasterWidth) a -= rasterBounds.Left;
        if (b >= rasterHeight) b -= rasterBounds.Top;
        // Row-major. With rasterWidth 256 and Left 512, x 600 and y 3 give 3 * 256 + 88 = 856.
        c = (b * rasterWidth) + a;

        return c;
    }

    /// <summary>
    ///   Converts a point in map units to the point coordinates in raster.
    /// </summary>
    /// <param name="_ptg">
    ///  point in map the units
    /// </param>
    /// <param name="_cs">
    ///  coordinate system of selected map units
    /// </param>
    /// <returns>
    ///  point in raster coordinates
    /// </returns>
    public System.Drawing.Point MapToRaster
      (DRAROVEL_Point _ptg, DRAROVEL_CSCoordinateSystem _cs)
    {
        DRAROVEL_Point ptg;

        // Converts only when both systems have a positive EPSG code; otherwise the point is taken
        // to be in the lock's system already.
        if ((_cs != null) && (_cs.EPSG > 0) &&
            (coordSystem != null) && (coordSystem.EPSG > 0))
        {
          ptg = _cs.ToCS(coordSystem, _ptg);
        }
        else
          ptg = _ptg;

        var pt = System.Drawing.Point.Empty;
        // Not clamped to the raster. A point on a column's left edge falls in that column. Because
        // Y uses ceiling minus one, a point on a row boundary falls in the row above, and a point
        // on YMax gives -1.
        pt.X = (int)Math.Floor((ptg.X - mapExtent.XMin) / pixelScale.X);
        pt.Y = (int)Math.Ceiling((mapExtent.YMax - ptg.Y) / pixelScale.Y) - 1;

        return pt;
    }

    /// <summary>
    ///   Converts a raster coordinates to the map coordinates.
    /// </summary>
    /// <param name="_pt">
    ///  point in raster coordinates
    /// </param>
    /// <param name="_cs">
    ///  output coordinate system
    /// </param>
    /// <returns>
    ///  point in map coordinates
    /// </returns>
    public DRAROVEL_Point RasterToMap(System.Drawing.Point _pt,
                                  DRAROVEL_CSCoordinateSystem _cs)
    {
        // Returns the pixel centre: with XMin 100 and pixel width 10, column 2 maps to 125.
        var ptg = __Global.GisPoint(mapExtent.XMin + ((_pt.X + 0.5) * pixelScale.X),
                                    mapExtent.YMax - ((_pt.Y + 0.5) * pixelScale.Y));

        if ((_cs != null) && (_cs.EPSG > 0) &&
            (coordSystem != null) && (coordSystem.EPSG > 0))
        {
            ptg = _cs.FromCS(coordSystem, ptg);
        }

        return ptg;
    }

    /// <summary>
    ///   Converts a extent in map units to the bounding box
    ///   in raster coordinates.
    /// </summary>
    /// <param name="_ext">
    ///  extent in map units
    /// </param>
    /// <param name="_cs">
    ///  coordinate system of selected map extent
    /// </param>
    /// <returns>
    ///   bounding box in raster coordinates
    /// </returns>
    public System.Drawing.Rectangle MapToRasterRect(
      DRAROVEL_Extent _ext, DRAROVEL_CSCoordinateSystem _cs)
    {
        DRAROVEL_Extent ext;

        if ((_cs != null) && (_cs.EPSG > 0) &&
            (coordSystem != null) && (coordSystem.EPSG > 0))
        {
          ext = _cs.ExtentToCS(coordSystem, _ext);
        }
        else
          ext = _ext;

        // Clipped to the lock extent before conversion.
        ext = __Global.GisCommonExtent(ext, mapExtent);

        // Right and bottom are inclusive. With XMin 0 and pixel size 10, an extent from 15 to 35
        // covers columns 1 to 3.
        return LorlaRel.RTL.__Global.Rect
               (
                 (int)Math.Floor((ext.XMin - mapExtent.XMin) / pixelScale.X),
                 (int)Math.Floor((mapExtent.YMax - ext.YMax) / pixelScale.Y),
                 (int)Math.Ceiling((ext.XMax - mapExtent.XMin) / pixelScale.X) - 1,
                 (int)Math.Ceiling((mapExtent.YMax - ext.YMin) / pixelScale.Y) - 1
               );
    }

    /// <summary>
    ///   Converts a bounding box in raster coordinates to extent
    ///   in map units.
    /// </summary>
    /// <param name="_rct">
    ///  bounding box in raster coordinates
    /// </param>
    /// <param name="_cs">
    ///  output coordinate system
    /// </param>
    /// <returns>
    ///   extent in map units
    /// </returns>
    public DRAROVEL_Extent RasterToMapRect(System.Drawing.Rectangle _rct,
                                       DRAROVEL_CSCoordinateSystem _cs)
    {
        // The rectangle edges are used without a half-pixel shift: Left 1 and Right 4 with pixel
        // size 10 span XMin + 10 to XMin + 40.
        var ext = __Global.GisExtent
                  (
                    mapExtent.XMin + (_rct.Left * pixelScale.X),
                    mapExtent.YMax - (_rct.Bottom * pixelScale.Y),
                    mapExtent.XMin + (_rct.Right * pixelScale.X),
                    mapExtent.YMax - (_rct.Top * pixelScale.Y)
                  );

        if ((_cs != null) && (_cs.EPSG > 0) &&
            (coordSystem != null) && (coordSystem.EPSG > 0))
        {
            ext = _cs.ExtentFromCS(coordSystem, ext);
        }

        return ext;
    }
    /// <summary>
    ///   Pixel layer.
    /// </summary>
      public DRAROVEL_LayerPixel Parent { get { return parentLayer; } }

    /// <summary>
    ///   Grid data.
    /// </summary>
    public float[][] Grid { get { return gridValues; } }

    /// <summary>
    ///   Bitmap data.
    /// </summary>
    public int[] Bitmap { get { return bitmapData; } }

    /// <summary>
    ///   Currently read band.
    /// </summary>
    public float[][] Band { get { return bandData; } }

    /// <summary>
    ///   If read bitmap/grid then a band number. If read band
    ///   then a number of band read.
    /// </summary>
    public int BandNo { get { return bandNumber; } }

    /// <summary>
    ///   Layer extent.
    /// </summary>
    public DRAROVEL_Extent Extent { get { return mapExtent; } }

    /// <summary>
    ///   Local bounding box of data.
    /// </summary>
    public System.Drawing.Rectangle Bounds { get { return rasterBounds; } }

    /// <summary>
    ///   Current coordinate system.
    /// </summary>
    public DRAROVEL_CSCoordinateSystem CS { get { return coordSystem; } }

    /// <summary>
    ///   Pixel size in map units.
    /// </summary>
    public DRAROVEL_Point PixelSize { get { return pixelScale; } }

    /// <summary>
    ///   Is layer writable.
    /// </summary>
    public bool Writable { get { return isWritable; } }

    /// <summary>
    ///   Is tiled layer.
    /// </summary>
    public bool IsTiled { get { return isTiled; } }

    /// <summary>
    ///   Tile information.
    /// </summary>
    public DRAROVEL_Tile TileInfo { get { return tile; } }

}
