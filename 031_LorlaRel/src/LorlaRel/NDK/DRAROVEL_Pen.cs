using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Pen description used by renderers and styles: colour, width, style, caps and joins.
  /// </summary>
  public class DRAROVEL_Pen : TPersistent
  {
    /// <summary>Line colour.</summary>
    public DRAROVEL_Color Color { get; set; }

    /// <summary>Line width (renderer units).</summary>
    public int Width { get; set; }

    /// <summary>Dash style.</summary>
    public DRAROVEL_PenStyle Style { get; set; }

    /// <summary>Line ends.</summary>
    public DRAROVEL_LineCap LineCap { get; set; }

    /// <summary>Segment joins.</summary>
    public DRAROVEL_LineJoin LineJoin { get; set; }

    /// <summary>
    ///   Creates a solid black pen of width 1 with round caps and joins.
    /// </summary>
    public DRAROVEL_Pen()
    {
      Color    = DRAROVEL_Color.FromRGB( 0 ) ;
      Width    = 1 ;
      Style    = DRAROVEL_PenStyle.Solid ;
      LineCap  = DRAROVEL_LineCap.Round ;
      LineJoin = DRAROVEL_LineJoin.Round ;
    }

    /// <summary>
    ///   Copies colour, width, style, cap and join from another pen.
    /// </summary>
    public override void Assign( TPersistent _val )
    {
      var src = _val as DRAROVEL_Pen ;
      if ( src == null )
        return ;
      Color    = src.Color ;
      Width    = src.Width ;
      Style    = src.Style ;
      LineCap  = src.LineCap ;
      LineJoin = src.LineJoin ;
    }
  }
}
