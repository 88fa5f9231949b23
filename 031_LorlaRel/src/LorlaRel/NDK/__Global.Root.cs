using System;
using System.Threading;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Start-up and bookkeeping of the root objects (DRAROVEL_BaseObject): the one-time
  ///   initialisation the first object runs, the count of objects made, the licence code handed
  ///   in by DRAROVEL_LicenseManager and the report of features this platform lacks.
  /// </summary>
  public static partial class __Global
  {
    private static int initDone ;

    /// <summary>Number of root objects constructed so far (their serials).</summary>
    public static long CachedObjectsCount ;

    /// <summary>Licence code given by DRAROVEL_LicenseManager.SetLicense, kept as passed.</summary>
    public static string LicenseCode = "" ;

    /// <summary>True once the library start-up has run.</summary>
    public static bool IsInitialized { get { return Volatile.Read( ref initDone ) != 0 ; } }

    /// <summary>
    ///   Runs the library start-up once, before the first root object (_obj) takes its serial:
    ///   registers the layer formats; later calls return at once.
    /// </summary>
    public static void _requreInit( object _obj )
    {
      if ( Interlocked.CompareExchange( ref initDone, 1, 0 ) == 0 )
        registerLayerFormats() ;
    }

    /// <summary>
    ///   Reports a feature this platform does not support: throws with _message as given (a
    ///   hidden text stays hidden) and _code.
    /// </summary>
    public static void reportUnsupported( string _message, double _code )
    {
      throw new NotSupportedException( _message ) { Data = { { "code", _code } } } ;
    }
  }
}
