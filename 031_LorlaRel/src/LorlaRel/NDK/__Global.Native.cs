using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Loading of the native libraries the file formats hand on to.
  /// </summary>
  public static partial class __Global
  {
    [DllImport( "kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true )]
    private static extern IntPtr LoadLibrary( string _name ) ;

    /// <summary>
    ///   Handle of the library _name, taken from the folder of this library when it is there,
    ///   else by the system search; zero when it cannot be loaded (SystemErrorMessage tells why).
    /// </summary>
    public static IntPtr LoadLibraryWithinHinstance( string _name )
    {
      string local = Path.Combine( Path.GetDirectoryName( typeof( __Global ).Assembly.Location ) ?? "", _name ) ;
      IntPtr handle = File.Exists( local ) ? LoadLibrary( local ) : IntPtr.Zero ;
      return handle != IntPtr.Zero ? handle : LoadLibrary( _name ) ;
    }

    /// <summary>Text of the last system error of this thread.</summary>
    public static string SystemErrorMessage()
    {
      return new Win32Exception( Marshal.GetLastWin32Error() ).Message ;
    }
  }
}
