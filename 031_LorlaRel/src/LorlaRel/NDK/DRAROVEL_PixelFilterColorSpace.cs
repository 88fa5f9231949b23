namespace LorlaRel.NDK
{
  /// <summary>
  ///   Colour space a pixel filter works in on images: each of red, green and blue, or the
  ///   lightness of HSL (hue and saturation kept).
  /// </summary>
  public enum DRAROVEL_PixelFilterColorSpace
  {
    RGB,
    HSL
  }
}
