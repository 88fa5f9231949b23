// Stand-in for Accord.Math: SingularValueDecomposition, computed by MathNet.Numerics.
using MathNet.Numerics.LinearAlgebra;

namespace Accord.Math.Decompositions
{
    /// <summary>
    /// Singular value decomposition A = U S V^T with singular values in descending order, so the
    /// last column of <see cref="RightSingularVectors"/> belongs to the smallest singular value.
    /// </summary>
    public sealed class SingularValueDecomposition
    {
        public SingularValueDecomposition(double[,] value, bool computeLeftSingularVectors, bool computeRightSingularVectors, bool autoTranspose)
        {
            var matrix = Matrix<double>.Build.DenseOfArray(value);
            var svd = matrix.Svd(computeLeftSingularVectors || computeRightSingularVectors);
            Diagonal = svd.S.ToArray();
            if (computeLeftSingularVectors)
            {
                LeftSingularVectors = svd.U.ToArray();
            }
            if (computeRightSingularVectors)
            {
                RightSingularVectors = svd.VT.Transpose().ToArray();
            }
        }

        public double[] Diagonal { get; }

        public double[,] LeftSingularVectors { get; }

        public double[,] RightSingularVectors { get; }
    }
}
