using System.Collections.Generic;
using System.Drawing;
using LorlaRel.NDK;

namespace Internal
{
  /// <summary>
  ///   One token of an HTML label: a word, a space, a non-breaking space (0x2), a line break
  ///   (0xD) or a horizontal rule (0x1), with the font it was read in and its size on the
  ///   renderer's canvas.
  /// </summary>
  internal class ocU : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    /// <summary>Text of the token (cut when it does not fit).</summary>
    internal string MNjo ;

    /// <summary>Width (X) and height (Y) of the text in pixels.</summary>
    internal Point PNjf ;

    /// <summary>Font the token is drawn in.</summary>
    internal DRAROVEL_Font SNjc ;

    private readonly DRAROVEL_RendererAbstract renderer ;

    internal ocU( DRAROVEL_RendererAbstract _renderer, string _value )
    {
      renderer = _renderer ;
      MNjo = _value ?? "" ;
      SNjc = new DRAROVEL_Font() ;
      SNjc.Assign( _renderer.CanvasFont ) ;
      string measured = MNjo == "\u0002" ? " " : ( aNj7 || SNj3 ) ? "W" : MNjo ;
      PNjf = _renderer.CanvasTextExtent( measured ) ;
      if ( aNj7 || SNj3 ) PNjf.X = 0 ;
    }

    /// <summary>A line break.</summary>
    internal bool aNj7 { get { return MNjo == "\r" ; } }

    /// <summary>A horizontal rule, which stands on a line of its own.</summary>
    internal bool SNj3 { get { return MNjo == "\u0001" ; } }

    /// <summary>A breaking space, dropped at the end of a line.</summary>
    internal bool VNjk { get { return MNjo == " " ; } }

    /// <summary>Draws the token at _x, _y (top left) in _color, or its own colour when _color is null.</summary>
    internal void draw( int _x, int _y, int _width, DRAROVEL_Color? _color )
    {
      renderer.CanvasFont.Assign( SNjc ) ;
      if ( _color.HasValue ) renderer.CanvasFont.Color = _color.Value ;
      if ( SNj3 )
      {
        renderer.CanvasPen.Color = renderer.CanvasFont.Color ;
        renderer.CanvasPen.Width = 1 ;
        renderer.CanvasPen.Style = DRAROVEL_PenStyle.Solid ;
        int y = _y + PNjf.Y / 2 ;
        renderer.CanvasDrawLine( _x, y, _x + _width, y ) ;
        return ;
      }
      if ( aNj7 || string.IsNullOrEmpty( MNjo ) ) return ;
      renderer.CanvasDrawText( new Rectangle( _x, _y, PNjf.X, PNjf.Y ), MNjo == "\u0002" ? " " : MNjo ) ;
    }
  }

  /// <summary>
  ///   One line of an HTML label: its tokens, its top, width and height.
  /// </summary>
  internal class ucw : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    private readonly List<ocU> tokens = new List<ocU>() ;

    /// <summary>Top of the line in the label.</summary>
    internal int cNjY ;

    /// <summary>Left margin of the line.</summary>
    internal int fNjU ;

    /// <summary>Width of the tokens placed so far.</summary>
    internal int Width
    {
      get
      {
        int w = 0 ;
        foreach ( ocU t in tokens ) w += t.PNjf.X ;
        return w ;
      }
    }

    /// <summary>Where the next token starts.</summary>
    internal int MNjp { get { return fNjU + Width ; } }

    /// <summary>Width of the text, trailing spaces left out.</summary>
    internal int MNjR
    {
      get
      {
        int last = tokens.Count - 1 ;
        while ( last >= 0 && tokens[ last ].VNjk ) last-- ;
        int w = 0 ;
        for ( int i = 0; i <= last; i++ ) w += tokens[ i ].PNjf.X ;
        return w ;
      }
    }

    /// <summary>Height of the line: its tallest token.</summary>
    internal int INjn
    {
      get
      {
        int h = 0 ;
        foreach ( ocU t in tokens ) h = System.Math.Max( h, t.PNjf.Y ) ;
        return h ;
      }
    }

    /// <summary>The line holds a token.</summary>
    internal bool TNjH() { return tokens.Count > 0 ; }

    /// <summary>The line holds no token.</summary>
    internal bool yNjj() { return tokens.Count == 0 ; }

    /// <summary>Puts _token at the end of the line.</summary>
    internal void DNjb( ocU _token )
    {
      tokens.Add( _token ) ;
    }

    /// <summary>Draws the line at _x + _xoff, _y (label origin), _width wide, in the tokens' colours.</summary>
    internal void WNj1( int _x, int _y, int _xoff, int _width )
    {
      drawTokens( _x, _y, _xoff, _width, null ) ;
    }

    /// <summary>As WNj1 in _color.</summary>
    internal void rNjI( int _x, int _y, int _xoff, int _width, DRAROVEL_Color _color )
    {
      drawTokens( _x, _y, _xoff, _width, _color ) ;
    }

    private void drawTokens( int _x, int _y, int _xoff, int _width, DRAROVEL_Color? _color )
    {
      int x = _x + _xoff + fNjU ;
      int h = INjn ;
      foreach ( ocU t in tokens )
      {
        t.draw( x, _y + cNjY + h - t.PNjf.Y, _width, _color ) ;
        x += t.PNjf.X ;
      }
    }
  }
}
