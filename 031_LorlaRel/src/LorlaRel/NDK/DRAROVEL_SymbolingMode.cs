namespace LorlaRel.NDK
{
  /// <summary>
  ///   How a symbol's rotation combines with the map rotation, by the rules of
  ///   DRAROVEL_LabelingMode.
  /// </summary>
  public enum DRAROVEL_SymbolingMode
  {
    QGIS,
    GeoMedia,
    ArcMap
  }
}
