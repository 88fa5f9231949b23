/*
 * Interpolates between the middle two of four 4D points (X, Y, Z, M) with a cubic spline whose
 * knots are spaced by chord length raised to an adjustable exponent. SetPoints must be called
 * first: it stores the points, builds the knots with AdvanceKnot and records whether every knot
 * span is non-zero. Evaluate then blends the points linearly, level by level, over those spans,
 * and returns the origin while the spline is not valid.
 */
namespace Internal
{
  using System;
  using LorlaRel.NDK;
  using LorlaRel.RTL;

  internal class ChordLengthSpline
  {
    #region Private

    private Double exponent ;
    private Boolean valid ;
    private DRAROVEL_Point3D point0 ;
    private DRAROVEL_Point3D point1 ;
    private DRAROVEL_Point3D point2 ;
    private DRAROVEL_Point3D point3 ;
    private double knot0;
    private Double knot1 ;
    private Double knot2 ;
    private Double knot3 ;
    private Double span10 ;
    private Double span21 ;
    private Double span32 ;
    private Double span20 ;
    private Double span31 ;

    #endregion

    #region Public

    public ChordLengthSpline()
    {
      exponent   = 0.5 ;
      valid  = false;
      knot0 = 0 ;
      knot1 = 0 ;
      knot2 = 0 ;
      knot3 = 0 ;
    }

        internal Double GetExponent()
        {
          return exponent ;
        }

        /// <summary>
        /// Values outside 0 to 1 are dropped without error, so the exponent keeps its previous
        /// value (0.5 after construction).
        /// </summary>
        internal void SetExponent( Double value )
        {
          if ((value   < 0 ) || (value   > 1 ))
            return ;

          exponent = value   ;
          return ;
        }

        /// <summary>
        /// Returns distance plus the 4D Euclidean length between p1 and p2 raised to the exponent;
        /// with exponent 0.5 and a length of 4 (d2 = 16) it adds 2.
        /// </summary>
        internal Double AdvanceKnot(
          Double distance ,
          DRAROVEL_Point3D p1   ,
          DRAROVEL_Point3D p2
        )
        {
          Double dx ;
          Double dy ;
          Double dz ;
          Double dm ;
          Double d2 ;

          // Exponent 0 gives uniform knots one unit apart whatever the points are, so no span can
          // be zero.
          if ( exponent   == 0 )
            return 1.0 + distance   ;


          dx = p2.X - p1.X ;
          dy = p2.Y - p1.Y;
          dz = p2.Z - p1.Z;
          dm = p2.M - p1.M;

          d2 = dx*dx + dy*dy + dz*dz + dm*dm;
          if (exponent  == 1 )
            return  Math.Sqrt(d2) + distance;

          return  Math.Pow(d2, 0.5 * exponent ) + distance;
        }

    public void SetPoints(
      DRAROVEL_Point3D g1 ,
      DRAROVEL_Point3D g2 ,
      DRAROVEL_Point3D g3 ,
      DRAROVEL_Point3D g4
    )
    {
      valid  = true;
      point0 = g1 ;
      point1 = g2 ;
      point2 = g3 ;
      point3 = g4 ;
      // Knots grow from 0 by segment length; points (0,0,0,0), (4,0,0,0), (4,9,0,0) with exponent
      // 0.5 give knot1 = 2 and knot2 = 5.
      knot0 = 0;
      knot1 = AdvanceKnot( knot0 , g1 , g2 ) ;
      knot2 = AdvanceKnot( knot1 , g2 , g3 ) ;
      knot3 = AdvanceKnot( knot2 , g3 , g4 ) ;

      // A zero span, as from two equal consecutive points with a non-zero exponent, would divide
      // by zero in Evaluate, so it marks the spline invalid.
      span10 = knot1   - knot0 ;
      if (span10   == 0)
        valid  = false;

      span21 = knot2   - knot1 ;
      if (span21   == 0)
        valid  = false;

      span32 = knot3   - knot2 ;
      if (span32   == 0)
        valid  = false;

      span20 = knot2   - knot0 ;
      if (span20   == 0)
        valid  = false;

      span31 = knot3   - knot1 ;
      if (span31   == 0)
        valid  = false;
    }

    public DRAROVEL_Point3D Evaluate( Double distance )
    {
      Double wt1 ;
      Double wt2 ;
      DRAROVEL_Point3D Result ;
      DRAROVEL_Point3D c1 ;
      DRAROVEL_Point3D c2 ;
      DRAROVEL_Point3D c3 ;
      DRAROVEL_Point3D b1 ;
      DRAROVEL_Point3D b2 ;

      if (IsValid() == false)
      {
        Result = LorlaRel.NDK.__Global.GisPoint3D( 0 , 0 , 0 ) ;
        return Result ;
      }

      // First level blends each neighbouring pair of points over its own span; at distance = knot1
      // both c1 and c2 equal point1.
      wt1   = ( knot1   - distance ) / span10;
      wt2   = (distance - knot0) / span10;

      c1.X = wt1 * point0.X + wt2*point1.X;
      c1.Y = wt1 * point0.Y + wt2*point1.Y;
      c1.Z = wt1 * point0.Z + wt2*point1.Z;
      c1.M = wt1 * point0.M + wt2*point1.M;

      wt1 = ( knot2 - distance ) / span21;
      wt2 = (distance - knot1) / span21;

      c2.X = wt1 * point1.X + wt2 * point2.X;
      c2.Y = wt1 * point1.Y + wt2 * point2.Y;
      c2.Z = wt1 * point1.Z + wt2 * point2.Z;
      c2.M = wt1 * point1.M + wt2 * point2.M;

      wt1 = ( knot3   - distance ) / span32;
      wt2 = ( distance - knot2 )/ span32 ;

      c3.X = wt1 * point2.X + wt2 * point3.X;
      c3.Y = wt1 * point2.Y + wt2 * point3.Y;
      c3.Z = wt1 * point2.Z + wt2 * point3.Z;
      c3.M = wt1 * point2.M + wt2 * point3.M;


      // Second level blends the first-level results over the wider spans knot0..knot2 and
      // knot1..knot3.
      wt1 = (knot2 - distance) / span20;
      wt2 = (distance - knot0) / span20;

      b1.X = wt1 * c1.X + wt2 * c2.X;
      b1.Y = wt1 * c1.Y + wt2 * c2.Y;
      b1.Z = wt1 * c1.Z + wt2 * c2.Z;
      b1.M = wt1 * c1.M + wt2 * c2.M;

      wt1 = ( knot3 - distance ) / span31 ;
      wt2 = ( distance - knot1 ) / span31 ;

      b2.X = wt1 * c2.X + wt2 * c3.X;
      b2.Y = wt1 * c2.Y + wt2 * c3.Y;
      b2.Z = wt1 * c2.Z + wt2 * c3.Z;
      b2.M = wt1 * c2.M + wt2 * c3.M;

      // The last step blends over knot1..knot2, so the result equals point1 at distance knot1 and
      // point2 at distance knot2.
      wt1 = (knot2 - distance) / span21;
      wt2 = (distance - knot1) / span21;

      Result.X = wt1 * b1.X + wt2 * b2.X;
      Result.Y = wt1 * b1.Y + wt2 * b2.Y;
      Result.Z = wt1 * b1.Z + wt2 * b2.Z;
      Result.M = wt1 * b1.M + wt2 * b2.M;

      return Result ;

    }
    #endregion

         #region Properties

     /// <summary>
     /// Setting goes through SetExponent, so out-of-range values are ignored; the new value affects
     /// only later SetPoints calls, because knots are computed there.
     /// </summary>
     public Double Exponent
      {
        get {
        return GetExponent() ;
        }
        set {
         SetExponent( value ) ;
        }
      }


     public  double GetKnot0()
      {
        return knot0;
      }

     public  Double GetKnot1()
      {
        return knot1;
      }

     public  Double GetKnot2()
      {
        return knot2 ;
      }

     public Double GetKnot3()
      {
        return knot3 ;
      }

     public bool IsValid()
      {
        return valid ;
      }
    #endregion

  }

}
