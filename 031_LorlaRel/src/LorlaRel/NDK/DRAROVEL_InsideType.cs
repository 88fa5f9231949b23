namespace LorlaRel.NDK
{
  /// <summary>
  ///   How a shape must lie in an extent: touching it (Partial) or wholly inside (Full).
  /// </summary>
  public enum DRAROVEL_InsideType
  {
    Partial,
    Full
  }
}
