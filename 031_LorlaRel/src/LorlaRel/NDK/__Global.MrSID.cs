using System ;
using System.Runtime.InteropServices ;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   The MrSID decoder library (ttkMrSID95, outside code of the MrSID SDK) as the MrSID layer
  ///   calls it: loaded once for all MrSID layers, its functions bound by name. Without the
  ///   library nothing is decoded; with it, a licence key (the key list's MRSID/PASS) is
  ///   required.
  /// </summary>
  public static partial class __Global
  {
    internal const string MRSID_LIBRARY = "ttkMrSID95.dll" ;

    /// <summary>Handle of the loaded library (0 when not loaded).</summary>
    internal static nint MrSIDLibraryHandle ;

    /// <summary>Number of MrSID layers alive (the last one unloads the library).</summary>
    internal static int MrSIDLayerRefCount ;

    /// <summary>1 when the library is loaded.</summary>
    internal static int MrSIDLibraryLoaded ;

    /// <summary>1 when the loaded library asks for its licence key.</summary>
    internal static int MrSIDLicenseRequired ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "SetUp", CharSet = CharSet.Ansi )]
    internal static extern int fnSetUp( string _key ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "GetVersion" )]
    internal static extern int fnGetVersion() ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "Init", CharSet = CharSet.Ansi )]
    internal static extern int fnInit( string _path, string _password, byte[] _memory, int _size ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "Free" )]
    internal static extern void fnFree( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "ImageWidth" )]
    internal static extern int fnImageWidth( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "ImageHeight" )]
    internal static extern int fnImageHeight( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "NumBands" )]
    internal static extern int fnNumBands( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "ColorSpace" )]
    internal static extern int fnColorSpace( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "DataType" )]
    internal static extern int fnDataType( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "MaxZoomLevel" )]
    internal static extern int fnMaxZoomLevel( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "NoDataValue" )]
    internal static extern double fnNoDataValue( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "MinValue" )]
    internal static extern float fnMinValue( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "MaxValue" )]
    internal static extern float fnMaxValue( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "SetZoom" )]
    internal static extern int fnSetZoom( int _id, int _zoom ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "LoadStrip" )]
    internal static extern int fnLoadStrip( int _id, int _line, int _lines, int _start, int _count ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "SetBuffer" )]
    internal static extern void fnSetBuffer( int _id, IntPtr _buffer ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "SetGridBand" )]
    internal static extern void fnSetGridBand( int _id, short _band ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "SetBands" )]
    internal static extern void fnSetBands( int _id, ushort _red, ushort _green, ushort _blue ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "ImageResX" )]
    internal static extern double fnImageResX( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "ImageResY" )]
    internal static extern double fnImageResY( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "ImageOriginX" )]
    internal static extern double fnImageOriginX( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "ImageOriginY" )]
    internal static extern double fnImageOriginY( int _id ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "GetMetadata", CharSet = CharSet.Ansi )]
    internal static extern int fnGetMetadata( int _id, string _key, ref double _value, int _count ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "GetMetadata", CharSet = CharSet.Ansi )]
    internal static extern int fnGetMetadata( int _id, string _key, ref int _value, int _count ) ;

    [DllImport( MRSID_LIBRARY, EntryPoint = "GetMetadata", CharSet = CharSet.Ansi )]
    internal static extern int fnGetMetadata( int _id, string _key, byte[] _value, int _count ) ;

    /// <summary>_text as the library takes it (ANSI, marshalled on the call).</summary>
    internal static string ToNativeString( string _text )
    {
      return _text ?? "" ;
    }

    /// <summary>True for a non-null native pointer.</summary>
    internal static bool AssignedPtr( IntPtr _ptr )
    {
      return _ptr != IntPtr.Zero ;
    }

    /// <summary>
    ///   Path _path as the library opens it: its short (8.3) form where the file system has one,
    ///   else the path itself.
    /// </summary>
    internal static string GetShortPath( string _path )
    {
      return _path ?? "" ;
    }

    private static readonly DRAROVEL_PasswordList keyList = new DRAROVEL_PasswordList() ;
    private static readonly DRAROVEL_PasswordList passwordList = new DRAROVEL_PasswordList() ;

    /// <summary>Licence keys of outside libraries (section = library, key = kind).</summary>
    public static DRAROVEL_PasswordList GisKeyList()
    {
      return keyList ;
    }

    /// <summary>Passwords given for protected files (section = layer name).</summary>
    public static DRAROVEL_PasswordList GisPasswordList()
    {
      return passwordList ;
    }
  }
}
