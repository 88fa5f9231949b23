namespace LorlaRel.NDK
{
  /// <summary>
  ///   Pixel format of a bitmap or pixel layer.
  /// </summary>
  public enum DRAROVEL_PixelFormat
  {
    Bit,
    Bit8,
    Gray8,
    Palette8,
    RGB,
    ARGB,
    Custom
  }
}
