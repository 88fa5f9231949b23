using System.Drawing;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   A line symbol that draws whole lines itself.
  /// </summary>
  public abstract class DRAROVEL_SymbolLineEx : DRAROVEL_SymbolAbstract
  {
    protected DRAROVEL_SymbolLineEx( string _name ) : base( _name )
    {
    }

    /// <summary>Draws the line through the first _cnt pixels of _drawbuf.</summary>
    public abstract void DrawLine( Point[] _drawbuf, int _cnt ) ;
  }

}
