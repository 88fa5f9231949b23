using System;
using System.Runtime.InteropServices;

namespace LorlaRel.RTL
{
  public static partial class __Global
  {
    /// <summary>Gesture data of a WM_GESTURE message (Windows touch API).</summary>
    [DllImport( "user32.dll" )]
    public static extern bool GetGestureInfo( IntPtr _hGestureInfo, ref GESTUREINFO _info ) ;

    /// <summary>Which gestures window _hwnd receives (Windows touch API).</summary>
    [DllImport( "user32.dll" )]
    public static extern bool SetGestureConfig( IntPtr _hwnd, int _reserved, int _count,
                                                [In] GESTURECONFIG[] _config, uint _size ) ;
  }
}
