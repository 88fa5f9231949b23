using System ;
using System.Drawing ;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   What picture symbols (SVG) keep besides the prepared size: the picture's own size in
  ///   its units, the shift of its centre, the shield boxes and the prepared drawing values.
  /// </summary>
  public abstract partial class DRAROVEL_SymbolAbstract
  {
    /// <summary>A symbol without a name (read from a stream).</summary>
    protected DRAROVEL_SymbolAbstract() : this( "" )
    {
    }

    /// <summary>Height, width and the larger of both of the picture, in its own units.</summary>
    protected internal float heightSVG = 1 ;
    protected internal float widthSVG = 1 ;
    protected internal float maxsizeSVG = 1 ;

    /// <summary>Shift of the picture's centre from the middle of its box, percent of its larger side.</summary>
    protected internal PointF baseSVG ;

    /// <summary>Shift of the drawing from the point, pixels (by position).</summary>
    protected internal Point offsetxy ;

    /// <summary>The symbol is a shield (a label is written on it).</summary>
    protected internal bool isShield ;

    protected internal bool isDoubleCacheUsed ;

    /// <summary>Width and height the symbol was read with, pixels.</summary>
    protected internal int prepareWidth ;
    protected internal int prepareHeight ;

    /// <summary>Shadow drawn under the symbol: its shift (pixels, 0 for none) and colour.</summary>
    protected internal int shadowOffset ;
    protected internal DRAROVEL_Color shadowColor = DRAROVEL_Color.None ;

    /// <summary>Colour filled behind the symbol (None for none).</summary>
    protected internal DRAROVEL_Color backgroundColor = DRAROVEL_Color.None ;

    /// <summary>Size as the params wrote it (text; empty when given as a number).</summary>
    protected internal string scaleAsText = "" ;

    /// <summary>Prepared size, pixels.</summary>
    protected internal int size { get { return Size ; } }

    /// <summary>Prepared scale: pixels of the symbol's larger side (below 1 nothing shows).</summary>
    protected internal float scale { get { return Size ; } }

    /// <summary>Prepared rotation, radians.</summary>
    protected internal double rotation { get { return angle ; } }

    /// <summary>_value in the picture's units as pixels at the prepared size.</summary>
    protected internal int toPixelI( float _value )
    {
      return (int)Math.Round( _value * Size / ( maxsizeSVG == 0 ? 1 : maxsizeSVG ) ) ;
    }

    /// <summary>Draws the prepared symbol at pixel _x, _y (fractions kept where the symbol can).</summary>
    public virtual void Draw( float _x, float _y )
    {
      Draw( (int)Math.Round( _x ), (int)Math.Round( _y ) ) ;
    }
  }
}
