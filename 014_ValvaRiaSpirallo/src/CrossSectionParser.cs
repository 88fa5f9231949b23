/*
 * Reads a text file of outlines, one per line in the form key:x;y|x;y|..., parsing the key and
 * coordinates in invariant culture. Each kept line becomes a SpiralloCrossSection with two copies
 * of its points: the parsed ones, and a version scaled so the largest absolute coordinate becomes
 * 400 and then truncated to integers, with consecutive repeats dropped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ValvaRia.Spirallo
{
    public static class CrossSectionParser
    {
        /// <summary>
        /// Expects x;y with a dot as decimal point, and ignores any fields after the second. Any
        /// failure, such as a missing second field or non-numeric text, returns null, and the
        /// caller then drops that point through OfType.
        /// </summary>
        private static Point? ParsePoint(string point)
        {
            string[] p = point.Split(';');
            try
            {
                return new Point(double.Parse(p[0], CultureInfo.InvariantCulture), double.Parse(p[1], CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Dictionary<double, SpiralloCrossSection> Parse(string fileName)
        {
            // A missing file gives null rather than an empty dictionary.
            if (!File.Exists(fileName))
            {
                return null;
            }

            using StreamReader sr = new StreamReader(fileName);
            Dictionary<double, SpiralloCrossSection> crossSections = new Dictionary<double, SpiralloCrossSection>();
            while (!sr.EndOfStream)
            {
                // Only the text between the first and second colon is read as the point list, and
                // lines without a colon are skipped.
                string[] line = sr.ReadLine().Split(':');
                if (line.Length > 1)
                {
                    Point[] pointList = line[1].Split('|').Select(p => ParsePoint(p)).OfType<Point>().ToArray();
                    if (pointList.Length == 0)
                    {
                        continue;
                    }

                    // Largest absolute coordinate on either axis. A line without any parsable
                    // point is skipped above.
                    double maxValue = pointList.Select(x => new[] { Math.Abs(x.X), Math.Abs(x.Y) }).SelectMany(x => x).Max();
                    // The largest absolute coordinate maps to 400, so every scaled coordinate lies
                    // within ±400. For example, a maximum of 0.2 gives a scale of 2000, and the
                    // point (0.1, -0.2) becomes (200, -400).
                    double scale = 400 / (maxValue);
                    List<PointInt> points = new List<PointInt> { new PointInt((int)(scale * pointList[0].X), (int)(scale * pointList[0].Y)) };
                    for (int i = 1; i < pointList.Length; i++)
                    {
                        PointInt point = new PointInt((int)(scale * pointList[i].X), (int)(scale * pointList[i].Y));
                        // A point is dropped only when, after truncation, it repeats the point
                        // kept just before it; the last point is not compared with the first.
                        if (point.X != points[points.Count - 1].X || point.Y != points[points.Count - 1].Y)
                        {
                            points.Add(point);
                        }
                    }

                    // The key is parsed only after the points. A non-numeric key throws
                    // FormatException, and a repeated key makes Add throw ArgumentException.
                    crossSections.Add(double.Parse(line[0], CultureInfo.InvariantCulture), new SpiralloCrossSection { points = points, originalPoints = pointList.ToList(), scale = scale });
                }
            }

            return crossSections;
        }
    }
}
