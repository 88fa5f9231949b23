namespace LorlaRel.NDK
{
  /// <summary>
  ///   One stop of a colour ramp: its position (0..100) and colour.
  /// </summary>
  public struct DRAROVEL_ColorMap
  {
    /// <summary>Position on the ramp, 0..100.</summary>
    public double Index ;

    /// <summary>Colour at this position.</summary>
    public DRAROVEL_Color RGB ;
  }
}
