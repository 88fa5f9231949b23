namespace LorlaRel.NDK
{
  /// <summary>
  ///   Colour space in which colours between two ramp colours are interpolated; None takes the
  ///   colour of the lower stop.
  /// </summary>
  public enum DRAROVEL_ColorInterpolationMode
  {
    None,
    RGB,
    HSL
  }
}
