//===========================================================================
//
//                                 LorlaRel NDK
//                          Ancillary Windows defines
//
//===========================================================================

#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;

using System.Drawing.Imaging;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.RTL
{
  /// <summary>
  ///   Every RTL object.
  /// </summary>
  public class TObject { };

  /// <summary>
  ///   TBitmapFileHeader structure.
  /// </summary>
  public struct TBitmapFileHeader   //14 bytes
  {
    /// <summary>
    /// Sequential fields give 2+4+2+2+4 = 14 bytes of data, but default packing pads after bfType,
    /// so do not read or write the struct as one 14-byte block.
    /// </summary>
    public UInt16 bfType;             // Should be "BM" for win95/NT
    public UInt32 bfSize;             // Size of the file
    public UInt16 bfReserved1;        // Should be zero
    public UInt16 bfReserved2;        // Likewise
    public UInt32 bfOffBits;          // Offset to the bitmap data
  };

  /// <summary>
  ///   TBitmapInfoHeader structure.
  /// </summary>
  public struct TBitmapInfoHeader
  {                                 // BmpInfo: 40 bytes = 16 + 24
    /// <summary>
    /// Four bytes each except biPlanes and biBitCount, which are two bytes each: 9*4 + 2*2 = 40
    /// bytes.
    /// </summary>
    public UInt32 biSize;           // Size of the structure (in bytes)
    public Int32  biWidth;          // Width of the bitmap in pixels
    /// <summary>
    /// In the bitmap format a positive height means rows are stored bottom-up and a negative height
    /// means top-down.
    /// </summary>
    public Int32  biHeight;         // Height of the bitmap in pixels
    public UInt16 biPlanes;         // Number of color planes.. should be 1
    public UInt16 biBitCount;       // Number of bits per pixel
    public UInt32 biCompression;    // Type of compression to use (normally 0)
    public UInt32 biSizeImage;      // size of the image data in bytes
    public Int32  biXPelsPerMeter;  // Horizontal resolution (dots/pixels per meter)
    public Int32  biYPelsPerMeter;  // Verticle resolution
    public UInt32 biClrUsed;        // Number of colors used (if a paletted format)
    public UInt32 biClrImportant;   // Number of important colors
                                    // used only for custom palettes
  };

  /// <summary>
  ///   TRGBQuad structure.
  /// </summary>
  public struct TRGBQuad
  {
    /// <summary>
    /// Stored blue, green, red, reserved: the byte order of a bitmap palette entry, not RGB.
    /// </summary>
    public byte rgbBlue;
    public byte rgbGreen;
    public byte rgbRed;
    public byte rgbReserved;
  };

  /// <summary>
  ///   TRGBTriple structure.
  /// </summary>
  public struct TRGBTriple
  {
    /// <summary>
    /// Three bytes in blue, green, red order, matching 24-bit bitmap pixel data.
    /// </summary>
    public byte rgbtBlue;
    public byte rgbtGreen;
    public byte rgbtRed;
  };

  /// <summary>
  ///   Replace helper enum.
  /// </summary>
  public enum TReplaceFlag {
    rfReplaceAll,
    rfIgnoreCase
  }

  /// <summary>
  /// Sequential layout keeps X before Y when marshalled, as in the Win32 POINT.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  /// <summary>
  ///   Point structure.
  /// </summary>
  public struct POINT_
  {
    public Int32 X;
    public Int32 Y;
  }

  /// <summary>
  ///   Duplicates helper enum.
  /// </summary>
  public enum TDuplicates {
    /// <summary>
    /// Policy for adding an item that is already present: skip it, keep both, or raise an error.
    /// </summary>
    dupIgnore,
    dupAccept,
    dupError
  }

  /// <summary>
  /// Field order follows the Win32 LOGPEN record; only the X of lopnWidth carries the width.
  /// </summary>
  public struct TLogPen {
    public UInt32 lopnStyle;
    public System.Drawing.Point lopnWidth;
    public UInt32 lopnColor;
  }
  public struct TLogBrush {
    public UInt32 lbStyle;
    public UInt32 lbColor;
    public IntPtr lbHatch;
  }

  /// <summary>
  /// Several names share 0 (DIRECT, READ, FAILIFTHERE), so a zero value cannot be told apart by
  /// name. Combine access, share and create flags with bitwise OR.
  /// </summary>
  public enum STGM : int {
    STGM_DIRECT = 0x00000000,
    STGM_TRANSACTED = 0x00010000,
    STGM_SIMPLE = 0x08000000,

    STGM_READ = 0x00000000,
    STGM_WRITE = 0x00000001,
    STGM_READWRITE = 0x00000002,

    STGM_SHARE_DENY_NONE = 0x00000040,
    STGM_SHARE_DENY_READ = 0x00000030,
    STGM_SHARE_DENY_WRITE = 0x00000020,
    STGM_SHARE_EXCLUSIVE = 0x00000010,

    STGM_PRIORITY = 0x00040000,
    STGM_DELETEONRELEASE = 0x04000000,

    STGM_NOSCRATCH = 0x00100000,

    STGM_CREATE = 0x00001000,
    STGM_CONVERT = 0x00020000,
    /// <summary>
    /// Zero, so leaving out STGM_CREATE means the default is to fail if the element already exists.
    /// </summary>
    STGM_FAILIFTHERE = 0x00000000,
  }

  // Thread helper enums
  public enum TThreadPriority {
    tpIdle,
    tpLowest,
    tpLower,
    tpNormal,
    tpHigher,
    tpHighest,
    tpTimeCritical
  }

  public delegate R TFunc<T,R>(T arg);

  /// <summary>
  ///   Notification event.
  /// </summary>
  public delegate void TNotifyEvent(Object _sender);

  /// <summary>
  ///   String procedure.
  /// </summary>
  public delegate void TGetStrProc(String _str);

  /// <summary>
  ///   List sort comparison.
  /// </summary>
  public delegate int TListSortCompare(Object _item1, Object _item2);

  /// <summary>
  ///   Tap event.
  /// </summary>
  public delegate void DRAROVEL_TapEvent(Object _sender, DRAROVEL_TapEventArgs _e);
}
#pragma warning restore 1591
