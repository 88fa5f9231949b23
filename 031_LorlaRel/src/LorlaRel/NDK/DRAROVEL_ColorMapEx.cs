namespace LorlaRel.NDK
{
  /// <summary>
  ///   Extended ramp definition: a fixed list of colours for a given class count.
  /// </summary>
  public struct DRAROVEL_ColorMapEx
  {
    /// <summary>Colours of the classes, in order.</summary>
    public DRAROVEL_Color[] Colors ;
  }
}
