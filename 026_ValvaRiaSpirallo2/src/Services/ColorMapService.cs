/*
 * Turns the settings' color stops into a sorted list of positions in 0..1 with colors, and renders
 * that list into a 256-entry indexed palette on a one-row bitmap. The constructor builds the
 * stops, creates the bitmap and fills its palette in that order. It then listens for
 * ActiveColorStops changes to rebuild both and raise PaletteChanged. InterpolateAt and the palette
 * use the same interpolation over the stop list.
 */
using System.Linq;
using System.Runtime.InteropServices;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Services;

public sealed class ColorMapService : IColorMapService, System.IDisposable
{
    private const int PALETTE_SIZE = 256;

    private readonly SpiralloSettings _settings;
    /// <summary>
    /// Sorted ascending by Pos, which the scan in InterpolateFromStops depends on.
    /// </summary>
    private System.Collections.Generic.List<(float Pos, System.Drawing.Color Color)> _activeStops;
    private System.Drawing.Bitmap _paletteBitmap;

    public event System.EventHandler PaletteChanged;

    public ColorMapService(SpiralloSettings settings)
    {
        _settings = settings ?? throw new System.ArgumentNullException(nameof(settings));
        _activeStops = BuildStops(_settings.ActiveColorStops);
        _paletteBitmap = CreatePaletteBitmap();
        RebuildPalette();
        _settings.PropertyChanged += OnSettingsPropertyChanged;
    }

    public System.Drawing.Bitmap PaletteBitmap => _paletteBitmap;

    public System.Drawing.Imaging.ColorPalette Palette => _paletteBitmap.Palette;

    public System.Drawing.Color InterpolateAt(float position01)
        => InterpolateFromStops(_activeStops, System.Math.Clamp(position01, 0f, 1f));

    public void Dispose()
    {
        _settings.PropertyChanged -= OnSettingsPropertyChanged;
        _paletteBitmap.Dispose();
    }

    private void OnSettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName != nameof(SpiralloSettings.ActiveColorStops)) return;
        // Stops are rebuilt before RebuildPalette, which reads them, and the event is raised last
        // so handlers see the new palette.
        _activeStops = BuildStops(_settings.ActiveColorStops);
        RebuildPalette();
        PaletteChanged?.Invoke(this, System.EventArgs.Empty);
    }

    private void RebuildPalette()
    {
        var palette = _paletteBitmap.Palette;
        for (int i = 0; i < PALETTE_SIZE; i++)
            palette.Entries[i] = InterpolateFromStops(_activeStops, i / (float)PALETTE_SIZE);
        // Bitmap.Palette returns a copy, so the edited entries only take effect once assigned
        // back.
        _paletteBitmap.Palette = palette;
    }

    private static System.Drawing.Bitmap CreatePaletteBitmap()
    {
        var bmp = new System.Drawing.Bitmap(PALETTE_SIZE, 1,
            System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
        var lockedBmp = bmp.LockBits(new System.Drawing.Rectangle(0, 0, PALETTE_SIZE, 1),
            System.Drawing.Imaging.ImageLockMode.WriteOnly,
            System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
        try
        {
            // The row is a full stride long, and pixel i stores index i, so drawing the strip
            // shows the palette from left to right.
            byte[] row = new byte[lockedBmp.Stride];
            for (int i = 0; i < PALETTE_SIZE; i++)
                row[i] = (byte)i;
            Marshal.Copy(row, 0, lockedBmp.Scan0, row.Length);
        }
        finally
        {
            bmp.UnlockBits(lockedBmp);
        }
        return bmp;
    }

    private static System.Collections.Generic.List<(float Pos, System.Drawing.Color Color)> BuildStops(
        System.Collections.Generic.List<ColorStop> stops)
        => stops.OrderBy(s => s.PositionPercent)
                .Select(s => (PercentToPosition(s.PositionPercent), s.Color))
                .ToList();

    private static float PercentToPosition(double pct)
        => (float)((System.Math.Clamp(pct, -15d, 15d) + 15d) / 30d);

    internal static System.Drawing.Color InterpolateFromStops(
        System.Collections.Generic.List<(float Pos, System.Drawing.Color Color)> stops, float pos)
    {
        if (stops.Count == 0) return System.Drawing.Color.Gray;
        if (stops.Count == 1) return stops[0].Color;

        // Finds the first stop past pos and pairs it with the one before it. With stops at 0.2 and
        // 0.6 and pos 0.5, lo is 0 and hi is 1, so factor is 1 - 0.3/0.4 = 0.25. Before the first
        // stop, lo clamps to 0 and hi is 0, giving the first color. Past the last stop no break
        // happens, the factor goes negative, and the clamp in MixColor yields the last color.
        int lo = 0, hi = stops.Count - 1;
        for (int i = 0; i < stops.Count; i++)
        {
            if (pos < stops[i].Pos) { hi = i; lo = i - 1; break; }
        }
        if (lo < 0) lo = 0;
        if (hi > stops.Count - 1) hi = stops.Count - 1;

        float p0 = stops[lo].Pos, p1 = stops[hi].Pos;
        float factor = (p1 == p0) ? 1f : 1f - ((pos - p0) / (p1 - p0));
        return MixColor(stops[lo].Color, stops[hi].Color, factor);
    }

    internal static System.Drawing.Color MixColor(System.Drawing.Color cL, System.Drawing.Color cR, float factorLeft)
    {
        // factorLeft weights cL: at 0.25, with red 200 on the left and 0 on the right, red comes
        // out as 50. Alpha is dropped, so results are opaque.
        float fL = System.Math.Clamp(factorLeft, 0f, 1f);
        float fR = 1f - fL;
        int r = (int)(fL * cL.R + fR * cR.R);
        int g = (int)(fL * cL.G + fR * cR.G);
        int b = (int)(fL * cL.B + fR * cR.B);
        return System.Drawing.Color.FromArgb(
            System.Math.Clamp(r, 0, 255),
            System.Math.Clamp(g, 0, 255),
            System.Math.Clamp(b, 0, 255));
    }
}
