namespace LorlaRel.NDK
{
  /// <summary>
  ///   Altitude zone of a grid layer: the values from MinVal to MaxVal are drawn in Color.
  /// </summary>
  public struct DRAROVEL_AltitudeZone
  {
    public float          MinVal ;
    public float          MaxVal ;
    public DRAROVEL_Color Color ;
  }
}
