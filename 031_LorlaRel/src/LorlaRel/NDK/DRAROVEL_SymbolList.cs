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

    public DRAROVEL_SymbolAbstract Prepare( string _name )
    {
      DRAROVEL_SymbolAbstract s ;
      return FItems.TryGetValue( _name ?? "", out s ) ? s : null ;
    }

    /// <summary>
    ///   The symbol of _name, read from _stream when it is not known yet. Only symbols registered
    ///   by name are known here (no SVG or picture reader is built), so an unknown one gives null.
    /// </summary>
    public DRAROVEL_SymbolAbstract Prepare( string _name, System.IO.Stream _stream )
    {
      return Prepare( _name ) ;
    }

    /// <summary>Forgets the symbol of _name.</summary>
    public void InternalDelete( string _name )
    {
      FItems.Remove( _name ?? "" ) ;
    }
  }
}
