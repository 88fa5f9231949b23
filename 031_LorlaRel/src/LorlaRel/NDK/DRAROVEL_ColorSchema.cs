namespace LorlaRel.NDK
{
  /// <summary>
  ///   Kind of colour ramp; a set of kinds filters ramp lists.
  /// </summary>
  [System.Flags]
  public enum DRAROVEL_ColorSchema
  {
    None          = 0,
    Sequential    = 1,
    Diverging     = 2,
    Qualitative   = 4,
    Miscellaneous = 8
  }
}
