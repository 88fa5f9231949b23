using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Brush description used by renderers and styles: fill colour and pattern style.
  /// </summary>
  public class DRAROVEL_Brush : TPersistent
  {
    /// <summary>Fill colour.</summary>
    public DRAROVEL_Color Color { get; set; }

    /// <summary>Fill pattern.</summary>
    public DRAROVEL_BrushStyle Style { get; set; }

    /// <summary>
    ///   Creates a solid white brush.
    /// </summary>
    public DRAROVEL_Brush()
    {
      Color = DRAROVEL_Color.FromRGB( 0xFFFFFF ) ;
      Style = DRAROVEL_BrushStyle.Solid ;
    }

    /// <summary>
    ///   Copies colour and style from another brush.
    /// </summary>
    public override void Assign( TPersistent _val )
    {
      var src = _val as DRAROVEL_Brush ;
      if ( src == null )
        return ;
      Color = src.Color ;
      Style = src.Style ;
    }
  }
}
