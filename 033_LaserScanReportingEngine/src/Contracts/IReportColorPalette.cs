using System.Drawing;
using System.Drawing.Imaging;

namespace LaserScan.Reporting.Engine.Contracts
{
    /// <summary>
    /// Interface for clients to supply a custom color gradient palette for rendering.
    /// </summary>
    public interface IReportColorPalette
    {
        /// <summary>
        /// The analyzer works with ColorPalette and the legend bitmap from the same source;
        /// StaticColorPaletteProvider returns the palette of its own bitmap.
        /// </summary>
        ColorPalette Palette { get; }
        Bitmap PaletteBitmap { get; }
    }
}
