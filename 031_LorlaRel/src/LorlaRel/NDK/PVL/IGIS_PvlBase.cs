namespace LorlaRel.NDK.PVL
{
  /// <summary>
  ///   Marks a platform object (native control or node) that a context creates for a portable
  ///   PVL object.
  /// </summary>
  public interface IGIS_PvlBase
  {
  }
}
