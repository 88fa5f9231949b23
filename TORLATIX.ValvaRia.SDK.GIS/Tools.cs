using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

namespace TORLATIX.ValvaRia.SDK.GIS
{
    public static class Tools
    {
        /// <summary>
        /// The recorded depth at a pipe end; without one, a real node counts the default node
        /// height and a virtual node has none (null).
        /// </summary>
        public static double? GetPipeEndDepth(double? depth, bool isVirtualNode) =>
            depth ?? (isVirtualNode ? (double?)null : Calculations.DefaultNodeHeight);
    }
}
