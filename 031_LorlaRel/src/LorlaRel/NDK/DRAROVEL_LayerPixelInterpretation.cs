namespace LorlaRel.NDK
{
  /// <summary>
  ///   How an image is interpreted: as the layer's format decides, as pixels (colours) or as a
  ///   grid (values).
  /// </summary>
  public enum DRAROVEL_LayerPixelInterpretation
  {
    Default,
    Pixel,
    Grid
  }
}
