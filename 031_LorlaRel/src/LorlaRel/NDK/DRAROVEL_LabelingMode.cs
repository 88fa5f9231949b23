namespace LorlaRel.NDK
{
  /// <summary>
  ///   How a label's rotation combines with the map rotation: QGIS adds the map rotation only
  ///   to indirect rotations, GeoMedia also to any explicit angle, ArcMap always.
  /// </summary>
  public enum DRAROVEL_LabelingMode
  {
    QGIS,
    GeoMedia,
    ArcMap
  }
}
