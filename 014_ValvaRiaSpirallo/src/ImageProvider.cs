/*
 * Renders stored outlines as white-on-black bitmaps of a fixed size and reports the factor that
 * converts pixels back to the outline's source units. GetCrossSection uses an exact distance key
 * when one is present and otherwise falls back to the section with the closest key. Both paths
 * build the same SpiralloCrossSectionImage and draw through GetBitmap only when asked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ValvaRia.Spirallo
{
    public class ImageProvider
    {
        private readonly int width;
        private readonly int height;
        private readonly Dictionary<double, SpiralloCrossSection> crossSections = new Dictionary<double, SpiralloCrossSection>();

        public ImageProvider(int width, int height, Dictionary<double, SpiralloCrossSection> crossSections)
        {
            this.width = width;
            this.height = height;
            this.crossSections = crossSections;
        }

        /// <summary>
        /// Returns null when no sections are held. The fallback sorts every key by its distance
        /// from the request, so a tie goes to whichever tied key the dictionary enumerates first.
        /// The returned Distance is always the requested value, not the key that matched.
        /// </summary>
        public SpiralloCrossSectionImage GetCrossSection(double distance, bool generateBitmap = true)
        {
            if (crossSections == null || !crossSections.Any())
            {
                return null;
            }

            var exactMatch = GetCrossSectionExact(distance, generateBitmap);
            if (exactMatch != null)
            {
                return exactMatch;
            }

            var crossSection = crossSections.OrderBy(x => Math.Abs(x.Key - distance)).First().Value;
            var image = new SpiralloCrossSectionImage
            {
                Distance = distance,
                PixelToProjectUnit = 1 / crossSection.scale,
            };

            if (generateBitmap)
            {
                image.Bitmap = GetBitmap(crossSection.points);
            }

            return image;
        }

        /// <summary>
        /// Looks up the key by exact double equality, so a request that differs from a stored key
        /// in any digit misses. Unlike GetCrossSection, it does not check for a null dictionary.
        /// </summary>
        internal SpiralloCrossSectionImage GetCrossSectionExact(double distance, bool generateBitmap = true)
        {
            if (!crossSections.TryGetValue(distance, out var crossSection))
            {
                return null;
            }

            var image = new SpiralloCrossSectionImage
            {
                Distance = distance,
                PixelToProjectUnit = 1 / crossSection.scale,
            };

            if (generateBitmap)
            {
                image.Bitmap = GetBitmap(crossSection.points);
            }

            return image;
        }

        /// <summary>
        /// Creates a new bitmap on every call, and the caller owns it. Points are shifted so the
        /// origin sits at the image centre, and Y is negated because bitmap rows grow downward.
        /// With width and height 800, the point (400, -400) lands at (800, 800).
        /// </summary>
        private Bitmap GetBitmap(List<PointInt> pointList)
        {
            var bmp = new Bitmap(width, height);
            using var graphics = Graphics.FromImage(bmp);
            var rect = new Rectangle(0, 0, width, height);
            graphics.FillRectangle(Brushes.Black, rect);
            var pen = new Pen(Color.White, 3);
            for (int i = 0; i < pointList.Count; i++)
            {
                int x = pointList[i].X + width / 2;
                int y = -pointList[i].Y + height / 2;
                // The modulo joins the last point back to the first, closing the outline; a single
                // point draws a zero-length line.
                int x2 = pointList[(i + 1) % pointList.Count].X + width / 2;
                int y2 = -pointList[(i + 1) % pointList.Count].Y + height / 2;
                graphics.DrawLine(pen, x, y, x2, y2);
            }

            return bmp;
        }
    }
}
