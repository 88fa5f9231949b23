#if NETFRAMEWORK
namespace ValvaRia.Spirallo2;

/// <summary>
/// double.IsFinite and float.IsFinite (.NET Core 2.1+), which neither PolySharp nor Polyfill gives
/// for net48: true for every value that is neither NaN nor infinite.
/// </summary>
internal static class NumericPolyfill
{
    extension(double)
    {
        public static bool IsFinite(double d) => !double.IsNaN(d) && !double.IsInfinity(d);
    }

    extension(float)
    {
        public static bool IsFinite(float f) => !float.IsNaN(f) && !float.IsInfinity(f);
    }
}
#endif
