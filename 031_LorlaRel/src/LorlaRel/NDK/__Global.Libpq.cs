using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   The PostgreSQL client library (libpq) calls of the native PostgreSQL connection, and the
  ///   passing of UTF-8 text to and from it.
  /// </summary>
  public static partial class __Global
  {
    const string LIBPQ = "libpq" ;

    [DllImport( LIBPQ, EntryPoint = "PQconnectdb" )]
    static extern IntPtr PQconnectdb( IntPtr _conninfo ) ;

    [DllImport( LIBPQ, EntryPoint = "PQstatus" )]
    static extern int PQstatus( IntPtr _conn ) ;

    [DllImport( LIBPQ, EntryPoint = "PQerrorMessage" )]
    static extern IntPtr PQerrorMessage( IntPtr _conn ) ;

    [DllImport( LIBPQ, EntryPoint = "PQparameterStatus" )]
    static extern IntPtr PQparameterStatus( IntPtr _conn, IntPtr _param ) ;

    [DllImport( LIBPQ, EntryPoint = "PQfinish" )]
    static extern void PQfinish( IntPtr _conn ) ;

    [DllImport( LIBPQ, EntryPoint = "PQexec" )]
    static extern IntPtr PQexec( IntPtr _conn, IntPtr _query ) ;

    [DllImport( LIBPQ, EntryPoint = "PQresultStatus" )]
    static extern int PQresultStatus( IntPtr _res ) ;

    [DllImport( LIBPQ, EntryPoint = "PQresultErrorMessage" )]
    static extern IntPtr PQresultErrorMessage( IntPtr _res ) ;

    [DllImport( LIBPQ, EntryPoint = "PQresultErrorField" )]
    static extern IntPtr PQresultErrorField( IntPtr _res, int _fieldcode ) ;

    [DllImport( LIBPQ, EntryPoint = "PQclear" )]
    static extern void PQclear( IntPtr _res ) ;

    /// <summary>Connects with a connection string given as native text.</summary>
    internal static IntPtr P9f( IntPtr _conninfo ) { return PQconnectdb( _conninfo ) ; }

    /// <summary>Connection status; 0 when the connection is usable.</summary>
    internal static int V9H( IntPtr _conn ) { return PQstatus( _conn ) ; }

    /// <summary>Last error message of the connection (native text).</summary>
    internal static IntPtr n9p( IntPtr _conn ) { return PQerrorMessage( _conn ) ; }

    /// <summary>A server setting of the connection (native text).</summary>
    internal static IntPtr P9C( IntPtr _conn, IntPtr _param ) { return PQparameterStatus( _conn, _param ) ; }

    /// <summary>Closes the connection.</summary>
    internal static void O9y( IntPtr _conn ) { PQfinish( _conn ) ; }

    /// <summary>Runs a command given as native text; gives its result.</summary>
    internal static IntPtr M9x( IntPtr _conn, IntPtr _query ) { return PQexec( _conn, _query ) ; }

    /// <summary>Status of a result.</summary>
    internal static int i94( IntPtr _res ) { return PQresultStatus( _res ) ; }

    /// <summary>Error message of a result (native text).</summary>
    internal static IntPtr r9g( IntPtr _res ) { return PQresultErrorMessage( _res ) ; }

    /// <summary>One diagnostic field of a result (native text).</summary>
    internal static IntPtr L9V( IntPtr _res, int _field ) { return PQresultErrorField( _res, _field ) ; }

    /// <summary>Frees a result; a null result is ignored by the library.</summary>
    internal static void t6f( IntPtr _res ) { PQclear( _res ) ; }

    /// <summary>
    ///   Native zero-terminated UTF-8 copy of _text, to be freed by t9L; _len gets its length
    ///   in bytes.
    /// </summary>
    internal static IntPtr l96( string _text, ref int _len )
    {
      byte[] bytes = Encoding.UTF8.GetBytes( _text ?? "" ) ;
      _len = bytes.Length ;
      IntPtr p = Marshal.AllocHGlobal( bytes.Length + 1 ) ;
      Marshal.Copy( bytes, 0, p, bytes.Length ) ;
      Marshal.WriteByte( p, bytes.Length, 0 ) ;
      return p ;
    }

    /// <summary>Frees text made by l96 and clears the pointer.</summary>
    internal static void t9L( ref IntPtr _ptr )
    {
      if ( _ptr != IntPtr.Zero ) Marshal.FreeHGlobal( _ptr ) ;
      _ptr = IntPtr.Zero ;
    }

    /// <summary>UTF-8 native text as a string; a null pointer gives "".</summary>
    internal static string u9t( IntPtr _ptr )
    {
      if ( _ptr == IntPtr.Zero ) return "" ;
      int len = 0 ;
      while ( Marshal.ReadByte( _ptr, len ) != 0 ) len++ ;
      byte[] bytes = new byte[ len ] ;
      Marshal.Copy( _ptr, bytes, 0, len ) ;
      return Encoding.UTF8.GetString( bytes ) ;
    }
  }
}
