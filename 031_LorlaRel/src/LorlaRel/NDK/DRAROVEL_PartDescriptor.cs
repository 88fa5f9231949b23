namespace LorlaRel.NDK
{
  /// <summary>
  ///   How one part of a multipatch shape is built: its kind, the ring it belongs to, and the
  ///   first point and number of points it takes.
  /// </summary>
  public struct DRAROVEL_PartDescriptor
  {
    public int PartType ;
    public int PartRing ;
    public int Offset ;
    public int Count ;

    public DRAROVEL_PartDescriptor( int _type, int _ring, int _offset, int _count )
    {
      PartType = _type ;
      PartRing = _ring ;
      Offset = _offset ;
      Count = _count ;
    }
  }

  public static partial class __Global
  {
    /// <summary>A part descriptor of the given kind, ring, first point and number of points.</summary>
    public static DRAROVEL_PartDescriptor GisPartDescriptor( int _type, int _ring, int _offset, int _count )
    {
      return new DRAROVEL_PartDescriptor( _type, _ring, _offset, _count ) ;
    }
  }
}
