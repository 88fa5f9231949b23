namespace LorlaRel.NDK
{
  /// <summary>
  ///   The symbols known by name. Prepare gives the symbol of a name, or null when there is
  ///   none of that name.
  /// </summary>
  public class DRAROVEL_SymbolList
  {
    private readonly System.Collections.Generic.Dictionary<string, DRAROVEL_SymbolAbstract> FItems =
      new System.Collections.Generic.Dictionary<string, DRAROVEL_SymbolAbstract>( System.StringComparer.OrdinalIgnoreCase ) ;

    /// <summary>Registers _symbol under its name.</summary>
    public void Add( DRAROVEL_SymbolAbstract _symbol )
    {
      FItems[ _symbol.Name ] = _symbol ;
    }

    /// <summary>The symbol of _name: a registered one, else one read from the SVG file _name.</summary>
    public DRAROVEL_SymbolAbstract Prepare( string _name )
    {
      return Prepare( _name, null ) ;
    }

    /// <summary>
    ///   The symbol of _name, read from _stream (or the file _name when _stream is null) when it
    ///   is not known yet. Pictures are read for names ending in ".svg" (SVG symbols); any other
    ///   unknown name gives null.
    /// </summary>
    public DRAROVEL_SymbolAbstract Prepare( string _name, System.IO.Stream _stream )
    {
      DRAROVEL_SymbolAbstract s ;
      if ( FItems.TryGetValue( _name ?? "", out s ) ) return s ;
      if ( !string.Equals( System.IO.Path.GetExtension( _name ?? "" ), ".svg", System.StringComparison.OrdinalIgnoreCase ) )
        return null ;
      if ( _stream == null && !System.IO.File.Exists( _name ) ) return null ;
      var svg = new DRAROVEL_SymbolSVG() ;
      svg.sizeOrFile = _name ;
      if ( _stream != null )
        svg.init( _stream ) ;
      else
        using ( var fs = System.IO.File.OpenRead( _name ) )
          svg.init( fs ) ;
      Add( svg ) ;
      return svg ;
    }

    /// <summary>Forgets the symbol of _name.</summary>
    public void InternalDelete( string _name )
    {
      FItems.Remove( _name ?? "" ) ;
    }
  }
}
