using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Font description used by renderers, labels and editors: name, size in points, style and
  ///   colour. Platform fonts are made from it by the renderer or the font factory.
  /// </summary>
  public class DRAROVEL_Font : TPersistent
  {
    /// <summary>Font face name.</summary>
    public string Name { get; set; }

    /// <summary>Font size in points.</summary>
    public int Size { get; set; }

    /// <summary>Bold/italic/underline/strike-out flags.</summary>
    public DRAROVEL_FontStyle Style { get; set; }

    /// <summary>Text colour.</summary>
    public DRAROVEL_Color Color { get; set; }

    /// <summary>
    ///   Creates a font of 8 points, plain, black.
    /// </summary>
    public DRAROVEL_Font()
    {
      Name  = "Arial" ;
      Size  = 8 ;
      Style = DRAROVEL_FontStyle.None ;
      Color = DRAROVEL_Color.FromRGB( 0 ) ;
    }

    /// <summary>
    ///   Copies name, size, style and colour from another font.
    /// </summary>
    public override void Assign( TPersistent _val )
    {
      var src = _val as DRAROVEL_Font ;
      if ( src == null )
        return ;
      Name  = src.Name ;
      Size  = src.Size ;
      Style = src.Style ;
      Color = src.Color ;
    }
  }
}
