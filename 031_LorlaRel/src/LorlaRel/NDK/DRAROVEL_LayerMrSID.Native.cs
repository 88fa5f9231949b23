using System ;
using System.Runtime.InteropServices ;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   The MrSID layer's loading of the decoder library and its copies of decoded samples
  ///   (16- and 32-bit integer grids, 3-byte pixels) out of the native strip buffer.
  /// </summary>
  public partial class DRAROVEL_LayerMrSID
  {
    [DllImport( "kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "LoadLibraryW" )]
    static extern IntPtr nativeLoadLibrary( string _name ) ;

    /// <summary>
    ///   Loads the decoder library once for all MrSID layers; where it cannot be loaded the
    ///   layer opens nothing (MrSIDLibraryLoaded stays 0). A loaded library asks for its
    ///   licence key.
    /// </summary>
    internal void loadLibrary()
    {
      if ( __Global.MrSIDLibraryHandle != 0 ) return ;
      try
      {
        __Global.MrSIDLibraryHandle = nativeLoadLibrary( __Global.MRSID_LIBRARY ) ;
      }
      catch ( DllNotFoundException )
      {
        __Global.MrSIDLibraryHandle = 0 ;
      }
      catch ( EntryPointNotFoundException )
      {
        __Global.MrSIDLibraryHandle = 0 ;
      }
      __Global.MrSIDLibraryLoaded = __Global.MrSIDLibraryHandle != 0 ? 1 : 0 ;
      __Global.MrSIDLicenseRequired = __Global.MrSIDLibraryLoaded ;
    }

    /// <summary>Unsigned 16-bit samples (data type 3).</summary>
    internal static void copyFileGrid3( ref GridCopyData _data )
    {
      for ( int i = 0, s = 0 ; i < _data.mf.prevCount ; i++, s += _data.bpp )
        _data._buffer[i] = (ushort)Marshal.ReadInt16( _data.src_line, _data.src_linex + s ) ;
    }

    /// <summary>Signed 16-bit samples (data type 4).</summary>
    internal static void copyFileGrid4( ref GridCopyData _data )
    {
      for ( int i = 0, s = 0 ; i < _data.mf.prevCount ; i++, s += _data.bpp )
        _data._buffer[i] = Marshal.ReadInt16( _data.src_line, _data.src_linex + s ) ;
    }

    /// <summary>Unsigned 32-bit samples (data type 5).</summary>
    internal static void copyFileGrid5( ref GridCopyData _data )
    {
      for ( int i = 0, s = 0 ; i < _data.mf.prevCount ; i++, s += _data.bpp )
        _data._buffer[i] = (uint)Marshal.ReadInt32( _data.src_line, _data.src_linex + s ) ;
    }

    /// <summary>Signed 32-bit samples (data type 6).</summary>
    internal static void copyFileGrid6( ref GridCopyData _data )
    {
      for ( int i = 0, s = 0 ; i < _data.mf.prevCount ; i++, s += _data.bpp )
        _data._buffer[i] = Marshal.ReadInt32( _data.src_line, _data.src_linex + s ) ;
    }

    /// <summary>
    ///   _pixCount pixels of 3 bytes (blue, green, red) from the strip buffer into _buffer at
    ///   _offset as opaque ARGB.
    /// </summary>
    internal static void copyLinePixels( ref PixelCopyData _data )
    {
      for ( int i = 0 ; i < _data._pixCount ; i++ )
      {
        int s = _data.src_linex + 3 * i ;
        int b = Marshal.ReadByte( _data.src_line, s ) ;
        int g = Marshal.ReadByte( _data.src_line, s + 1 ) ;
        int r = Marshal.ReadByte( _data.src_line, s + 2 ) ;
        _data._buffer[ _data._offset + i ] = unchecked( (int)0xFF000000 ) | ( r << 16 ) | ( g << 8 ) | b ;
      }
    }
  }
}
