namespace LorlaRel.NDK
{
  /// <summary>
  ///   Storage sub-format of pixel data.
  /// </summary>
  public enum DRAROVEL_PixelSubFormat
  {
    None,
    PNG,
    GRID,
    BITMAP,
    JPEG
  }
}
