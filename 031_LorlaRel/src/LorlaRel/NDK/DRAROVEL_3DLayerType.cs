namespace LorlaRel.NDK
{
  /// <summary>
  ///   How a layer shows in the 3D view: not at all, as shapes, or as a terrain model (DEM).
  /// </summary>
  public enum DRAROVEL_3DLayerType
  {
    Off,
    Shapes,
    Dem
  }
}
