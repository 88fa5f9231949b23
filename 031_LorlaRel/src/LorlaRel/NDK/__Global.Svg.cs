/*
 * Float maximum and a PointF factory for the drawing code.
 */
namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    public static float Max( float _a, float _b ) { return _a > _b ? _a : _b ; }

    public static System.Drawing.PointF PointF( float _x, float _y ) { return new System.Drawing.PointF( _x, _y ) ; }
  }
}
