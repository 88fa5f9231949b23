namespace LorlaRel.NDK
{
  /// <summary>
  ///   Error raised while a layer is painted; handed to the viewer's paint-exception event.
  /// </summary>
  public class EGIS_PaintException : EGIS_Exception
  {
    public EGIS_PaintException( string _message ) : base( _message )
    {
    }
  }
}
