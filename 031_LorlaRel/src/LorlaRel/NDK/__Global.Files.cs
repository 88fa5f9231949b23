using System;
using System.IO;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   File, path and URL helpers of the layers.
  /// </summary>
  public static partial class __Global
  {
    /// <summary>True when _path names an existing file; a malformed path gives false.</summary>
    public static bool SafeFileExists( string _path )
    {
      try { return !String.IsNullOrEmpty( _path ) && File.Exists( _path ) ; }
      catch ( Exception ) { return false ; }
    }

    /// <summary>Last write time of the file, or DateTime.MinValue when it does not exist.</summary>
    public static DateTime GisFileAge( string _path )
    {
      return SafeFileExists( _path ) ? File.GetLastWriteTime( _path ) : DateTime.MinValue ;
    }

    /// <summary>Name of the temporary file a save writes before it replaces _path.</summary>
    public static string GetTemporaryName( string _path )
    {
      return Path.ChangeExtension( _path, "~tmp" + Path.GetExtension( _path ) ) ;
    }

    /// <summary>Name the previous file is kept under after a save.</summary>
    public static string GetBackupName( string _path )
    {
      return Path.ChangeExtension( _path, "~bak" + Path.GetExtension( _path ) ) ;
    }

    /// <summary>
    ///   True when _path can be written: an existing file must not be read-only (when _file);
    ///   its folder must exist (when _dir), and with _create a test file can be made there.
    /// </summary>
    public static bool CheckFileWriteAccessEx( string _path, bool _file, bool _dir, bool _create )
    {
      try {
        if ( _file && File.Exists( _path ) && ( File.GetAttributes( _path ) & FileAttributes.ReadOnly ) != 0 )
          return false ;
        string dir = Path.GetDirectoryName( Path.GetFullPath( _path ) ) ;
        if ( _dir && !Directory.Exists( dir ) )
          return false ;
        if ( _create ) {
          string probe = Path.Combine( dir, Guid.NewGuid().ToString( "N" ) + ".tmp" ) ;
          using ( File.Create( probe ) ) { }
          File.Delete( probe ) ;
        }
        return true ;
      }
      catch ( Exception ) {
        return false ;
      }
    }

    /// <summary>
    ///   _date as XML Schema text: date (yyyy-MM-dd), time (HH:mm:ss) or both joined by "T"
    ///   (_type is a DRAROVEL_DateType); _utc adds the "Z" suffix for times.
    /// </summary>
    public static string DateTimeToXMLString( DateTime _date, int _type, bool _utc )
    {
      var inv = System.Globalization.CultureInfo.InvariantCulture ;
      string z = _utc ? "Z" : "" ;
      switch ( (DRAROVEL_DateType)_type ) {
        case DRAROVEL_DateType.Date : return _date.ToString( "yyyy-MM-dd", inv ) ;
        case DRAROVEL_DateType.Time : return _date.ToString( "HH:mm:ss", inv ) + z ;
        default : return _date.ToString( "yyyy-MM-dd'T'HH:mm:ss", inv ) + z ;
      }
    }

    /// <summary>User agent sent on web requests, naming the calling component.</summary>
    public static string GetDefaultUserAgent( string _name )
    {
      return String.IsNullOrEmpty( _name ) ? "Mozilla/5.0 (compatible; LorlaRel)" : "Mozilla/5.0 (compatible; LorlaRel; " + _name + ")" ;
    }

    /// <summary>
    ///   Value of "_param=value" in a layer path of the form "path?name=value&amp;..." or of
    ///   "name=value" lines (as in a .ttkls file), ignoring case of the name; "" when absent.
    /// </summary>
    public static string GetParamFromPath( string _path, string _param )
    {
      if ( String.IsNullOrEmpty( _path ) ) return "" ;
      foreach ( string item in _path.Split( new[] { '\n', '\r', '&', '?', ';' }, StringSplitOptions.RemoveEmptyEntries ) ) {
        int i = item.IndexOf( '=' ) ;
        if ( i > 0 && String.Equals( item.Substring( 0, i ).Trim(), _param, StringComparison.OrdinalIgnoreCase ) )
          return item.Substring( i + 1 ).Trim() ;
      }
      return "" ;
    }

    /// <summary>Decoded value of the URL query parameter _name (case-insensitive); "" when absent.</summary>
    public static string URLGetParameterValue( string _url, string _name )
    {
      if ( String.IsNullOrEmpty( _url ) ) return "" ;
      int q = _url.IndexOf( '?' ) ;
      if ( q < 0 ) return "" ;
      foreach ( string item in _url.Substring( q + 1 ).Split( '&' ) ) {
        int i = item.IndexOf( '=' ) ;
        string key = i < 0 ? item : item.Substring( 0, i ) ;
        if ( String.Equals( Uri.UnescapeDataString( key ), _name, StringComparison.OrdinalIgnoreCase ) )
          return i < 0 ? "" : Uri.UnescapeDataString( item.Substring( i + 1 ).Replace( '+', ' ' ) ) ;
      }
      return "" ;
    }
  }
}
