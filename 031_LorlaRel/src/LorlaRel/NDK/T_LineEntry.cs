using System;

namespace LorlaRel.NDK
{
  /// <summary>
  /// Pen segment descriptor.
  /// </summary>
  public struct T_LineEntry
  {
    /// <summary>
    /// Segment type:
    /// 0 - normal; 1 - dash; 2 - custom
    /// </summary>
    public SByte                  tp;

    /// <summary>
    /// Width of segment in meters.
    /// </summary>
    public Single                 w;

    /// <summary>
    /// Width of the gap in meters or scale of line pattern is custom type.
    /// </summary>
    public Single                 w2;

    /// <summary>
    /// Secant (distance) of custom pattern.
    /// </summary>
    public Single                 secant;

    /// <summary>
    /// Angle of custom pattern.
    /// </summary>
    public Single                 angle;
  }
}
