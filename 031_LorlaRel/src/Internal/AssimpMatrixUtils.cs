/*
 * Small 4x4 matrix helpers on AssimpMatrix4x4: an identity, a product, a point transform and a
 * rotation built from three per-axis angles. Rotation starts from Identity, fills one single-axis
 * matrix per angle and folds them together with Multiply. Any change to Multiply's ordering
 * therefore changes every rotation result.
 */
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace Internal
{
  internal class AssimpMatrixUtils
	{
		/// <summary>
		/// Built without new, setting each of the sixteen listed fields: ones on A1, B2, C3 and D4,
		/// and zero everywhere else.
		/// </summary>
		public static AssimpMatrix4x4 Identity()
        {
            AssimpMatrix4x4 result;
            result.A1 = 1.0f;
            result.A2 = 0;
            result.A3 = 0;
            result.A4 = 0;
            result.B1 = 0;
            result.B2 = 1.0f;
            result.B3 = 0;
            result.B4 = 0;
            result.C1 = 0;
            result.C2 = 0;
            result.C3 = 1.0f;
            result.C4 = 0;
            result.D1 = 0;
            result.D2 = 0;
            result.D3 = 0;
            result.D4 = 1.0f;
            return result;
        }

		/// <summary>
		/// Each result entry follows result.Xn = left.An*right.X1 + left.Bn*right.X2 +
		/// left.Cn*right.X3 + left.Dn*right.X4. For example, result.B1 pairs right's B row with
		/// left's 1 column. With either argument equal to Identity, the other comes back unchanged.
		/// </summary>
		public static AssimpMatrix4x4 Multiply(AssimpMatrix4x4 left, AssimpMatrix4x4 right)
        {
            AssimpMatrix4x4 result;
            result.A1 = left.A1 * right.A1 + left.B1 * right.A2 + left.C1 * right.A3 + left.D1 * right.A4;
            result.A2 = left.A2 * right.A1 + left.B2 * right.A2 + left.C2 * right.A3 + left.D2 * right.A4;
            result.A3 = left.A3 * right.A1 + left.B3 * right.A2 + left.C3 * right.A3 + left.D3 * right.A4;
            result.A4 = left.A4 * right.A1 + left.B4 * right.A2 + left.C4 * right.A3 + left.D4 * right.A4;

            result.B1 = left.A1 * right.B1 + left.B1 * right.B2 + left.C1 * right.B3 + left.D1 * right.B4;
            result.B2 = left.A2 * right.B1 + left.B2 * right.B2 + left.C2 * right.B3 + left.D2 * right.B4;
            result.B3 = left.A3 * right.B1 + left.B3 * right.B2 + left.C3 * right.B3 + left.D3 * right.B4;
            result.B4 = left.A4 * right.B1 + left.B4 * right.B2 + left.C4 * right.B3 + left.D4 * right.B4;

            result.C1 = left.A1 * right.C1 + left.B1 * right.C2 + left.C1 * right.C3 + left.D1 * right.C4;
            result.C2 = left.A2 * right.C1 + left.B2 * right.C2 + left.C2 * right.C3 + left.D2 * right.C4;
            result.C3 = left.A3 * right.C1 + left.B3 * right.C2 + left.C3 * right.C3 + left.D3 * right.C4;
            result.C4 = left.A4 * right.C1 + left.B4 * right.C2 + left.C4 * right.C3 + left.D4 * right.C4;

            result.D1 = left.A1 * right.D1 + left.B1 * right.D2 + left.C1 * right.D3 + left.D1 * right.D4;
            result.D2 = left.A2 * right.D1 + left.B2 * right.D2 + left.C2 * right.D3 + left.D2 * right.D4;
            result.D3 = left.A3 * right.D1 + left.B3 * right.D2 + left.C3 * right.D3 + left.D3 * right.D4;
            result.D4 = left.A4 * right.D1 + left.B4 * right.D2 + left.C4 * right.D3 + left.D4 * right.D4;

            return result;

        }


		/// <summary>
		/// A4, B4 and C4 act as the translation column, and the D row is never read, so no
		/// perspective divide is applied.
		/// </summary>
		public static AssimpVector3D Transform(AssimpMatrix4x4 matrix, AssimpVector3D vector)
        {
            AssimpVector3D result;
            // For example, with the identity matrix and A4 = 5, x = 2 becomes 7.
            result.X = matrix.A1 * vector.X + matrix.A2 * vector.Y + matrix.A3 * vector.Z + matrix.A4;
            result.Y = matrix.B1 * vector.X + matrix.B2 * vector.Y + matrix.B3 * vector.Z + matrix.B4;
            result.Z = matrix.C1 * vector.X + matrix.C2 * vector.Y + matrix.C3 * vector.Z + matrix.C4;

            return result;

        }

		/// <summary>
		/// Angles go straight to __Global.Cos and __Global.Sin; with all three at 0, each factor is
		/// Identity and so is the result.
		/// </summary>
		public static AssimpMatrix4x4 Rotation(LorlaRel.NDK.DRAROVEL_SingleVector angles)
        {
            // X factor: cos on B2 and C3, sin on C2, -sin on B3; tmp0 and tmp1 repeat this pattern
            // for Y and Z.
            AssimpMatrix4x4 result = Identity();
            result.B2 = LorlaRel.RTL.__Global.Cos(angles.X);
            result.C3 = result.B2;
            result.C2 = LorlaRel.RTL.__Global.Sin(angles.X);
            result.B3 = -result.C2;

            AssimpMatrix4x4 tmp0 = Identity();
            tmp0.A1 = LorlaRel.RTL.__Global.Cos(angles.Y);
            tmp0.C3 = tmp0.A1;
            tmp0.A3 = LorlaRel.RTL.__Global.Sin(angles.Y);
            tmp0.C1 = -tmp0.A3;

            AssimpMatrix4x4 tmp1 = Identity();
            tmp1.A1 = LorlaRel.RTL.__Global.Cos(angles.Z);
            tmp1.B2 = tmp1.A1;
            tmp1.B1 = LorlaRel.RTL.__Global.Sin(angles.Z);
            tmp1.A2 = -tmp1.B1;

            // Folds the factors as Y, then X, then Z through Multiply. Rotations about different
            // axes do not commute, so swapping these calls changes the result whenever two angles
            // are nonzero.
            AssimpMatrix4x4 tmp2 = Identity();
            tmp2 = Multiply(tmp2, tmp0);
            tmp2 = Multiply(tmp2, result);
            tmp2 = Multiply(tmp2, tmp1);

            return tmp2;

        }
    }
}
