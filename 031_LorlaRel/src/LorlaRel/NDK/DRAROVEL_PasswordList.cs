using System ;
using System.Collections.Generic ;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Secrets by section and key (licence keys, passwords), compared without case; Get gives
  ///   an empty text for an unknown one.
  /// </summary>
  public class DRAROVEL_PasswordList
  {
    private readonly Dictionary<string, string> FItems = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase ) ;
    private readonly object FLock = new object() ;

    private static string name( string _section, string _key )
    {
      return ( _section ?? "" ) + "\n" + ( _key ?? "" ) ;
    }

    /// <summary>Sets the value of _key in _section.</summary>
    public void Add( string _section, string _key, string _value )
    {
      lock ( FLock ) FItems[ name( _section, _key ) ] = _value ?? "" ;
    }

    /// <summary>The value of _key in _section; empty when none.</summary>
    public string Get( string _section, string _key )
    {
      string v ;
      lock ( FLock ) return FItems.TryGetValue( name( _section, _key ), out v ) ? v : "" ;
    }
  }
}
