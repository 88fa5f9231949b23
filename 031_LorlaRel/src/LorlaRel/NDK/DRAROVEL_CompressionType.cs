namespace LorlaRel.NDK
{
  /// <summary>
  ///   Compression of pixel data in a sub-format.
  /// </summary>
  public enum DRAROVEL_CompressionType
  {
    None,
    PNG
  }
}
