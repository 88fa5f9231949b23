//===========================================================================
//
//                                 LorlaRel NDK
//                            Ancillary Windows Utils
//
//===========================================================================

#pragma warning disable 1591

using System;
using System.Resources;
using System.Runtime.InteropServices;


using LorlaRel.NDK;
using LorlaRel.RTL;


namespace LorlaRel.RTL
{
  /// <summary>
  ///   TMsg structure.
  /// </summary>
  public struct TMsg
  {
    /// <summary>
    /// The fields follow the order of the Win32 MSG structure. C# structs use sequential layout by
    /// default, so this order is the marshaled order.
    /// </summary>
    public IntPtr hwnd ;
    public uint message ;
    public IntPtr wParam ;
    public IntPtr lParam ;
    public uint time ;
    public System.Drawing.Point pt ;
  }

  /// <summary>
  ///   Point with short coordinates.
  /// </summary>
  public struct TSmallPoint
  {
    /// <summary>
    /// The coordinates are 16-bit signed, so each must stay within -32768..32767.
    /// </summary>
    public short x ;
    public short y ;
  }

  /// <summary>
  ///   Rectangle structure.
  /// </summary>
  public struct TSystemRect
  {
    /// <summary>
    /// The fields are edges, not sizes; width is Right - Left. For example, Left=10 and Right=110
    /// gives a width of 100.
    /// </summary>
    public int Left ;
    public int Top ;
    public int Right ;
    public int Bottom ;
  }

  /// <summary>
  ///   Gesture configuration structure.
  /// </summary>
  public struct GESTURECONFIG
  {
    public int dwID ;
    public int dwWant ;
    public int dwBlock ;
  }

  /// <summary>
  ///   Gesture information structure.
  /// </summary>
  public struct GESTUREINFO
  {
    public int cbSize ;
    public int dwFlags ;
    public int dwID ;
    public IntPtr hwndTarget ;
    /// <summary>
    /// The point is embedded by value inside the structure, not referenced through a pointer.
    /// </summary>
    [MarshalAs(UnmanagedType.Struct)]
    public TSmallPoint ptsLocation ;
    public int dwInstanceID ;
    public int dwSequenceID ;
    public long ullArguments ;
    public int cbExtraArgs ;
  }

  /// <summary>
  ///   Touch input structure.
  /// </summary>
  public struct TOUCHINPUT
  {
    public int x ;
    public int y ;
    public IntPtr hSource ;
    public int dwID ;
    public int dwFlags ;
    public int dwMask ;
    public int dwTime ;
    /// <summary>
    /// UIntPtr is pointer-sized, so this field and the total struct size follow the process
    /// bitness.
    /// </summary>
    public UIntPtr dwExtraInfo ;
    public int cxContact ;
    public int cyContact ;
  }
}
#pragma warning restore 1591
