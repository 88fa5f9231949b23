namespace LorlaRel.RTL
{
  /// <summary>
  ///   Base of the interfaces handed out by reference (a viewer created for a bitmap and the like);
  ///   the holder releases it when done.
  /// </summary>
  public interface IInterface
  {
  }
}
