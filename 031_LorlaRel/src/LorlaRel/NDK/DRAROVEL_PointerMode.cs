namespace LorlaRel.NDK
{
  /// <summary>What the last pointer message came from.</summary>
  public enum DRAROVEL_PointerMode
  {
    Mouse,
    Touch,
    Pen
  }
}
