namespace LorlaRel.NDK
{
  /// <summary>
  ///   Whether a layer may free what it can read again while not in use (Off: never).
  /// </summary>
  public enum DRAROVEL_LayerDormantMode
  {
    Off,
    Standard
  }
}
