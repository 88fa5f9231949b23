namespace LorlaRel.NDK
{
  /// <summary>
  ///   Platform factories the drawing layer creates bitmaps and fonts through.
  /// </summary>
  public static partial class __Global
  {
    /// <summary>Bitmap factory of the platform (installed on first bitmap made).</summary>
    public static DRAROVEL_BitmapFactory BitmapHelper ;

    /// <summary>Font factory of the platform.</summary>
    public static DRAROVEL_FontFactory FontHelper ;
  }
}
