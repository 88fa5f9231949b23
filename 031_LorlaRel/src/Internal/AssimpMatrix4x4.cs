using System.Runtime.InteropServices;

namespace Internal
{
    /// <summary>
    /// Row-major 4x4 matrix of the model importer: rows a, b, c, d of four values each; the last
    /// column holds the translation.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct AssimpMatrix4x4
    {
        public float A1, A2, A3, A4;
        public float B1, B2, B3, B4;
        public float C1, C2, C3, C4;
        public float D1, D2, D3, D4;
    }
}
