/*
 * Builds a 256-entry colour gradient palette and a 256x30 bitmap where column x is painted with
 * palette index x, so the bitmap shows the gradient from left to right. The constructor builds the
 * bitmap once. Palette reads the palette from that bitmap, and Dispose releases it, after which
 * neither property should be used.
 */
using System.Drawing;
using System.Drawing.Imaging;
using LaserScan.Reporting.Engine.Contracts;

namespace LaserScan.Reporting.Engine.Providers
{
    /// <summary>
    /// Default color palette provider with a fixed gradient palette.
    /// </summary>
    public class StaticColorPaletteProvider : IReportColorPalette, IDisposable
    {
        private readonly Bitmap _paletteBitmap;
        private bool _disposed;

        public StaticColorPaletteProvider()
        {
            _paletteBitmap = CreatePaletteBitmap();
        }

        public ColorPalette? Palette => _paletteBitmap?.Palette;

        public Bitmap PaletteBitmap => _paletteBitmap;

        private static unsafe Bitmap CreatePaletteBitmap()
        {
            // A bitmap with 256 pixels wide, 30 pixels high, 8-bit indexed color format
            var palBitmap = new Bitmap(256, 30, PixelFormat.Format8bppIndexed);
            var pal = palBitmap.Palette;

            var stops = new (float Pos, Color Col)[]
            {
                (0.0000f, Color.FromArgb(0, 0, 0)),       // black
                (0.1666f, Color.FromArgb(0, 0, 255)),     // blue
                (0.3333f, Color.FromArgb(0, 255, 0)),     // green
                (0.4f,    Color.FromArgb(230, 230, 230)), // light grey
                (0.6f,    Color.FromArgb(180, 180, 180)), // medium grey
                (0.6666f, Color.FromArgb(255, 0, 0)),     // red
                (0.8333f, Color.FromArgb(255, 255, 0)),   // yellow
                (1.0f,    Color.FromArgb(255, 255, 255))  // white
            };

            for (int i = 0; i < 256; i++)
            {
                // pos runs from 0 to 1; for example, i = 51 gives 0.2, which lies between the blue
                // and green stops.
                float pos = i / 255.0f;
                pal.Entries[i] = InterpolateColor(stops, pos);
            }

            // The Palette getter returns a copy, so the filled entries only take effect once they
            // are assigned back; without this the bitmap keeps its default palette.
            palBitmap.Palette = pal;

            // Paint pixels sequentially using the custom indexed palette grid
            var rect = new Rectangle(0, 0, palBitmap.Width, palBitmap.Height);
            var palBitmapData = palBitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            byte* palBitmapPtr = (byte*)palBitmapData.Scan0;

            for (int y = 0; y < palBitmap.Height; y++)
            {
                for (int x = 0; x < palBitmap.Width; x++)
                {
                    // Rows are addressed by Stride rather than Width because GDI+ pads rows to
                    // four bytes; at 256 pixels wide no padding occurs.
                    palBitmapPtr[(y * palBitmapData.Stride) + x] = (byte)x;
                }
            }

            palBitmap.UnlockBits(palBitmapData);
            return palBitmap!;
        }

        private static Color InterpolateColor((float Pos, Color Col)[] stops, float position)
        {
            int first = 0;
            int second = stops.Length - 1;

            for (int i = 0; i < stops.Length - 1; i++)
            {
                // A position equal to a stop matches the lower pair first, which gives localPos 1
                // and that stop's exact colour.
                if (position >= stops[i].Pos && position <= stops[i + 1].Pos)
                {
                    first = i;
                    second = i + 1;
                    break;
                }
            }

            var start = stops[first];
            var end = stops[second];

            float range = end.Pos - start.Pos;
            if (Math.Abs(range) < 0.0001f)
            {
                return start.Col;
            }

            float localPos = (position - start.Pos) / range;

            // For pos 0.2: range is 0.1667 and localPos is about 0.2004, so g is about 51.1,
            // truncated to 51, and b is about 203.9, truncated to 203.
            int r = (int)(start.Col.R + (localPos * (end.Col.R - start.Col.R)));
            int g = (int)(start.Col.G + (localPos * (end.Col.G - start.Col.G)));
            int b = (int)(start.Col.B + (localPos * (end.Col.B - start.Col.B)));

            // Clamping keeps the channels in the range 0 to 255.
            return Color.FromArgb(Math.Clamp(r, 0, 255), Math.Clamp(g, 0, 255), Math.Clamp(b, 0, 255));
        }

        public void Dispose()
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!_disposed)
            {
                _paletteBitmap?.Dispose();
                _disposed = true;
            }
        }
    }
}
