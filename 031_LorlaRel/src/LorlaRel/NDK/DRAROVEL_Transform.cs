namespace LorlaRel.NDK
{
  /// <summary>
  ///   Transformation applied to a layer's coordinates before they are projected; applied
  ///   only while Active.
  /// </summary>
  public class DRAROVEL_Transform
  {
    public bool Active { get; set; }
  }
}
