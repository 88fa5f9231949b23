namespace LorlaRel.NDK
{
  /// <summary>
  ///   State of the gesture in progress (DRAROVEL_GestureHelper): buttons and keys at the press,
  ///   the press point and time, the press count (1 tap, 2 double tap, 3 long tap), the largest
  ///   distance moved since the press and the number of touch gestures running.
  /// </summary>
  public struct DRAROVEL_GestureState
  {
    public bool   Shift ;
    public bool   Alt ;
    public bool   Ctrl ;
    public bool   Left ;
    public bool   Right ;
    public bool   Middle ;
    public double DownX ;
    public double DownY ;
    public int    DownTime ;
    public int    DownCount ;
    public double MoveDelta ;
    public int    GestureCnt ;
  }

  /// <summary>Tap notification of DRAROVEL_GestureHelper.</summary>
  public delegate void DRAROVEL_GestureHelperSimpleEvent( object _sender ) ;

  /// <summary>How the graticule lines are laid: along latitude and longitude.</summary>
  public enum DRAROVEL_GraticuleMode
  {
    LatLon
  }

  /// <summary>Where a graticule label sits against its line.</summary>
  public enum DRAROVEL_GraticuleLabelPosition
  {
    Left
  }

  /// <summary>How a graticule label is turned: along its line.</summary>
  public enum DRAROVEL_GraticuleLabelOrientation
  {
    Follow
  }
}
