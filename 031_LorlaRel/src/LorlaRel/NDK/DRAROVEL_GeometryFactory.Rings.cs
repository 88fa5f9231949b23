namespace LorlaRel.NDK
{
  public partial class DRAROVEL_GeometryFactory
  {
    /// <summary>
    ///   True when ring _next belongs to the polygon opened by ring _start: a hole turns the other
    ///   way round than its outer ring.
    /// </summary>
    internal static bool ringBelongsToPolygon( ref RingFrame _frame, int _start, int _next )
    {
      return isPartClockwise( ref _frame, _start ) != isPartClockwise( ref _frame, _next ) ;
    }
  }
}
