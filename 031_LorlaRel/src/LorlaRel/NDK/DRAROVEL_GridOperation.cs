namespace LorlaRel.NDK
{
  /// <summary>
  ///   Called with the grid of a drawn extent; writes changed values into _destination, may set
  ///   new limits in _minz and _maxz, and returns true to have them used.
  /// </summary>
  public delegate bool DRAROVEL_GridOperation( DRAROVEL_Layer _layer, DRAROVEL_Extent _extent,
                                               float[][] _source, ref float[][] _destination,
                                               int _width, int _height,
                                               ref float _minz, ref float _maxz ) ;
}
