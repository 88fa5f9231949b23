/*
 * Exposes the current palette as a bitmap, a ColorPalette and a color lookup, with an event raised
 * when the palette changes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Services;

public interface IColorMapService
{
    Color InterpolateAt(float position01);
    Bitmap PaletteBitmap { get; }
    ColorPalette Palette { get; }
    event EventHandler? PaletteChanged;
}
