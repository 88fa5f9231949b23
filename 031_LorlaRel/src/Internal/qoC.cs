using System.Runtime.InteropServices;

namespace Internal
{
    /// <summary>
    /// Row-major 4x4 matrix of the model importer: rows a, b, c, d of four values each; the last
    /// column holds the translation.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct qoC
    {
        public float AZkF, GZkm, XZkb, LZk1;
        public float qZkI, mZkj, YZk2, uZki;
        public float nZkH, dZkC, RZkp, dZkR;
        public float rZkU, wZkA, uZkn, mZkX;
    }
}
