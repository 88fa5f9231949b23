namespace LorlaRel.NDK
{
  /// <summary>
  ///   How Z values of a layer are normalized in 3D: not at all, or to the layer's maximum.
  /// </summary>
  public enum DRAROVEL_3DNormalizationType
  {
    None,
    Max
  }
}
