namespace LorlaRel.NDK;

/// <summary>
///   Item which uses the spatial index.
/// </summary>
public class DRAROVEL_PixelItem
{
    /// <summary>
    /// Backing fields for the read-only properties; only this assembly sets them.
    /// </summary>
    internal DRAROVEL_Point centerPoint;
    internal DRAROVEL_Extent extentBox;
    internal double distanceValue;
    internal bool writableFlag;

    /// <summary>
    ///   Pixel color.
    /// </summary>
    public DRAROVEL_Color Color;

    /// <summary>
    ///   Pixel value.
    /// </summary>
    public float Value;

    /// <summary>
    ///   Band values.
    /// </summary>
    public float[] Bands;

    /// <summary>
    ///   Center of pixel.
    /// </summary>
    public DRAROVEL_Point Center { get { return centerPoint; } }

    /// <summary>
    ///   Extent.
    /// </summary>
    public DRAROVEL_Extent Extent { get { return extentBox; } }

    /// <summary>
    ///   Distance to point.
    /// </summary>
    public double Distance { get { return distanceValue; } }

    /// <summary>
    ///   Indicates if corresponding pixel in the grid is writable.
    /// </summary>
    public bool Writable { get { return writableFlag; } }

    /// <summary>
    /// Bands stays null and every other field keeps its default.
    /// </summary>
    public DRAROVEL_PixelItem() : base()
    {

    }
}
