namespace LorlaRel.NDK
{
  /// <summary>
  ///   Called with the pixels of a drawn extent; writes changed pixels into _destination and
  ///   returns true to have them replace the source.
  /// </summary>
  public delegate bool DRAROVEL_PixelOperation( DRAROVEL_Layer _layer, DRAROVEL_Extent _extent,
                                                int[] _source, ref int[] _destination,
                                                int _width, int _height ) ;
}
