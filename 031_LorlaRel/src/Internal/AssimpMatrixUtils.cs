using LorlaRel.RTL;
using LorlaRel.NDK;

namespace Internal
{
  internal class AssimpMatrixUtils
	{
		public static qoC Identity()
        {
            qoC result;
            result.AZkF = 1.0f;
            result.GZkm = 0;
            result.XZkb = 0;
            result.LZk1 = 0;
            result.qZkI = 0;
            result.mZkj = 1.0f;
            result.YZk2 = 0;
            result.uZki = 0;
            result.nZkH = 0;
            result.dZkC = 0;
            result.RZkp = 1.0f;
            result.dZkR = 0;
            result.rZkU = 0;
            result.wZkA = 0;
            result.uZkn = 0;
            result.mZkX = 1.0f;
            return result;
        }

		/// <summary>
		/// Row-major 4x4 product. Each result element is the dot product of a row of left with a
		/// column of right.
		/// </summary>
		public static qoC Multiply(qoC left, qoC right)
        {
            qoC result;
            result.AZkF = left.AZkF * right.AZkF + left.qZkI * right.GZkm + left.nZkH * right.XZkb + left.rZkU * right.LZk1;
            result.GZkm = left.GZkm * right.AZkF + left.mZkj * right.GZkm + left.dZkC * right.XZkb + left.wZkA * right.LZk1;
            result.XZkb = left.XZkb * right.AZkF + left.YZk2 * right.GZkm + left.RZkp * right.XZkb + left.uZkn * right.LZk1;
            result.LZk1 = left.LZk1 * right.AZkF + left.uZki * right.GZkm + left.dZkR * right.XZkb + left.mZkX * right.LZk1;

            result.qZkI = left.AZkF * right.qZkI + left.qZkI * right.mZkj + left.nZkH * right.YZk2 + left.rZkU * right.uZki;
            result.mZkj = left.GZkm * right.qZkI + left.mZkj * right.mZkj + left.dZkC * right.YZk2 + left.wZkA * right.uZki;
            result.YZk2 = left.XZkb * right.qZkI + left.YZk2 * right.mZkj + left.RZkp * right.YZk2 + left.uZkn * right.uZki;
            result.uZki = left.LZk1 * right.qZkI + left.uZki * right.mZkj + left.dZkR * right.YZk2 + left.mZkX * right.uZki;

            result.nZkH = left.AZkF * right.nZkH + left.qZkI * right.dZkC + left.nZkH * right.RZkp + left.rZkU * right.dZkR;
            result.dZkC = left.GZkm * right.nZkH + left.mZkj * right.dZkC + left.dZkC * right.RZkp + left.wZkA * right.dZkR;
            result.RZkp = left.XZkb * right.nZkH + left.YZk2 * right.dZkC + left.RZkp * right.RZkp + left.uZkn * right.dZkR;
            result.dZkR = left.LZk1 * right.nZkH + left.uZki * right.dZkC + left.dZkR * right.RZkp + left.mZkX * right.dZkR;

            result.rZkU = left.AZkF * right.rZkU + left.qZkI * right.wZkA + left.nZkH * right.uZkn + left.rZkU * right.mZkX;
            result.wZkA = left.GZkm * right.rZkU + left.mZkj * right.wZkA + left.dZkC * right.uZkn + left.wZkA * right.mZkX;
            result.uZkn = left.XZkb * right.rZkU + left.YZk2 * right.wZkA + left.RZkp * right.uZkn + left.uZkn * right.mZkX;
            result.mZkX = left.LZk1 * right.rZkU + left.uZki * right.wZkA + left.dZkR * right.uZkn + left.mZkX * right.mZkX;

            return result;

        }


		/// <summary>
		/// Applies the upper 3x4 part of the matrix. The last column acts as translation, so w is
		/// taken to be 1.
		/// </summary>
		public static wod Transform(qoC matrix, wod vector)
        {
            wod result;
            // For example, with the identity matrix and LZk1 = 5, x = 2 becomes 7.
            result.EZkx = matrix.AZkF * vector.EZkx + matrix.GZkm * vector.nZkM + matrix.XZkb * vector.HZkB + matrix.LZk1;
            result.nZkM = matrix.qZkI * vector.EZkx + matrix.mZkj * vector.nZkM + matrix.YZk2 * vector.HZkB + matrix.uZki;
            result.HZkB = matrix.nZkH * vector.EZkx + matrix.dZkC * vector.nZkM + matrix.RZkp * vector.HZkB + matrix.dZkR;

            return result;

        }

		/// <summary>
		/// Angles go straight into Cos and Sin, so the same angle units must be used for all three
		/// axes.
		/// </summary>
		public static qoC Rotation(LorlaRel.NDK.DRAROVEL_SingleVector angles)
        {
            qoC result = Identity();
            result.mZkj = LorlaRel.RTL.__Global.Cos(angles.X);
            result.RZkp = result.mZkj;
            result.dZkC = LorlaRel.RTL.__Global.Sin(angles.X);
            result.YZk2 = -result.dZkC;

            qoC tmp0 = Identity();
            tmp0.AZkF = LorlaRel.RTL.__Global.Cos(angles.Y);
            tmp0.RZkp = tmp0.AZkF;
            tmp0.XZkb = LorlaRel.RTL.__Global.Sin(angles.Y);
            tmp0.nZkH = -tmp0.XZkb;

            qoC tmp1 = Identity();
            tmp1.AZkF = LorlaRel.RTL.__Global.Cos(angles.Z);
            tmp1.mZkj = tmp1.AZkF;
            tmp1.qZkI = LorlaRel.RTL.__Global.Sin(angles.Z);
            tmp1.GZkm = -tmp1.qZkI;

            // Composes the Y rotation, then X, then Z. Changing this order changes the result for
            // any rotation about more than one axis.
            qoC tmp2 = Identity();
            tmp2 = Multiply(tmp2, tmp0);
            tmp2 = Multiply(tmp2, result);
            tmp2 = Multiply(tmp2, tmp1);

            return tmp2;

        }
    }
}
