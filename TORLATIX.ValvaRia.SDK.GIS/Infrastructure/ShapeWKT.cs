/*
 * Parses and writes well-known text for three geometry kinds and holds a shape's points with its
 * kind and measurement type. Parse reads the header words, splits a glued dimension suffix off the
 * keyword, reads positions with ParsePoints, then picks the subclass by keyword. Create picks the
 * subclass by WKTType instead, for copies. Writing always emits Z with round-trip invariant
 * numbers, so a parsed 2D shape is written back with zero heights. The constructor copies the
 * points into a list the shape owns, and Move changes that list in place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure
{
    /// <summary>
    /// A shape kept as well-known text: POINT, MULTIPOINT or LINESTRING, with or without Z.
    /// Written always with Z, numbers in the invariant culture.
    /// </summary>
    public abstract class ShapeWKT
    {
        protected ShapeWKT(WKTType wktType, IEnumerable<Point3D> points, MeasurementType measurementType)
        {
            WKTType = wktType;
            // ToList copies the incoming sequence, so DeepCopy passing Points to Create gives the
            // copy a list of its own.
            Points = points.ToList();
            MeasurementType = measurementType;
        }

        public WKTType WKTType { get; }

        public MeasurementType MeasurementType { get; }

        public IList<Point3D> Points { get; }

        /// <summary>
        /// Reads a WKT string; throws FormatException for text that is not one of the supported
        /// geometries.
        /// </summary>
        public static ShapeWKT Parse(string wkt)
        {
            if (string.IsNullOrWhiteSpace(wkt))
            {
                throw new FormatException("Empty WKT");
            }

            var text = wkt.Trim();
            var open = text.IndexOf('(');
            // The header is the text before the first '(', or the whole text when there is none
            // (as in "POINT EMPTY"). It is upper-cased so that lower-case keywords match the case
            // labels below.
            var header = (open < 0 ? text : text.Substring(0, open)).Trim().ToUpperInvariant();
            var parts = header.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                throw new FormatException($"Invalid WKT: {wkt}");
            }

            var keyword = parts[0];
            // The second word is the dimension ("Z", "M", "ZM") or "EMPTY"; it is an empty string
            // when the header has a single word.
            var dimension = parts.Length > 1 ? parts[1] : "";
            // "POINTZ" style headers carry the dimension glued to the keyword.
            foreach (var suffix in new[] { "ZM", "Z", "M" })
            {
                // This only applies when there is no separate dimension word and the stripped
                // keyword is a WKTType name. For example, "POINTZM" ends with ZM and "POINT"
                // parses, so the keyword becomes POINT with dimension ZM. "POINTZ" is not a
                // WKTType name, so "POINTZM" matches neither Z nor M alone.
                if (dimension.Length == 0 && keyword.Length > suffix.Length && keyword.EndsWith(suffix, StringComparison.Ordinal)
                    && Enum.TryParse<WKTType>(keyword.Substring(0, keyword.Length - suffix.Length), out _))
                {
                    dimension = suffix;
                    keyword = keyword.Substring(0, keyword.Length - suffix.Length);
                }
            }

            // A header without '(' or with an EMPTY word yields no points. This covers "POINT Z
            // EMPTY" as written by ToWKTString, and "POINT ZM EMPTY" through parts.Contains.
            var points = open < 0 || dimension == "EMPTY" || parts.Contains("EMPTY")
                ? new List<Point3D>()
                : ParsePoints(text.Substring(open), dimension, wkt);

            switch (keyword)
            {
                case "POINT":
                    // A POINT may have zero or one position; an empty one still gives a
                    // NodePointShape.
                    if (points.Count > 1)
                    {
                        throw new FormatException($"POINT with more than one position: {wkt}");
                    }

                    return new NodePointShape(points, MeasurementType.Unknown);
                case "MULTIPOINT":
                    return new MultiPointShape(points, MeasurementType.Unknown);
                case "LINESTRING":
                    return new LineStringShape(points, MeasurementType.Unknown);
                default:
                    throw new FormatException($"Unsupported WKT geometry {keyword}: {wkt}");
            }
        }

        /// <summary>
        /// Writes the points as WKT of the given kind, e.g. "LINESTRING Z (0 0 0, 1 1 0)".
        /// </summary>
        public static string ToWKTString(List<Point3D> points, WKTType wktType, MeasurementType measurementType)
        {
            // A null list is treated as empty.
            var list = points ?? new List<Point3D>();
            var keyword = wktType.ToString("G");
            // The aliases share values with the three main names, so they take the same branches;
            // any other value is written as LINESTRING.
            switch (wktType)
            {
                case WKTType.POINT:
                    keyword = "POINT";
                    break;
                case WKTType.MULTIPOINT:
                    keyword = "MULTIPOINT";
                    break;
                default:
                    keyword = "LINESTRING";
                    break;
            }

            if (list.Count == 0)
            {
                // An empty shape is written as e.g. "MULTIPOINT Z EMPTY", which Parse reads back
                // as a shape with no points.
                return keyword + " Z EMPTY";
            }

            var builder = new StringBuilder(keyword).Append(" Z (");
            // MULTIPOINT wraps each position in its own parentheses, e.g. "MULTIPOINT Z ((1 2 3),
            // (4 5 6))". ParsePoints drops all parentheses, so both forms read back.
            builder.Append(string.Join(", ", list.Select(p => wktType == WKTType.MULTIPOINT ? "(" + Format(p) + ")" : Format(p))));
            return builder.Append(')').ToString();
        }

        /// <summary>
        /// ToList is needed because the static overload takes a List.
        /// </summary>
        public string ToWKTString() => ToWKTString(Points.ToList(), WKTType, MeasurementType);

        /// <summary>
        /// An independent copy with its own point list.
        /// </summary>
        public ShapeWKT DeepCopy() => Create(WKTType, Points, MeasurementType);

        /// <summary>
        /// Shifts every point by the given offsets.
        /// </summary>
        public void Move(double dx, double dy, double dz)
        {
            for (var i = 0; i < Points.Count; i++)
            {
                var p = Points[i];
                Points[i] = new Point3D(p.X + dx, p.Y + dy, p.Z + dz);
            }
        }

        /// <summary>
        /// Shifts every point by the vector.
        /// </summary>
        public void Move(Vector3D offset) => Move(offset.X, offset.Y, offset.Z);

        public override string ToString() => ToWKTString();

        /// <summary>
        /// Aliases fall into these cases; any other value gives a line string, as in ToWKTString.
        /// </summary>
        internal static ShapeWKT Create(WKTType wktType, IEnumerable<Point3D> points, MeasurementType measurementType)
        {
            switch (wktType)
            {
                case WKTType.POINT:
                    return new NodePointShape(points, measurementType);
                case WKTType.MULTIPOINT:
                    return new MultiPointShape(points, measurementType);
                default:
                    return new LineStringShape(points, measurementType);
            }
        }

        /// <summary>
        /// "R" writes values that parse back to the same doubles. The invariant culture keeps '.'
        /// as the decimal point, so commas stay position separators.
        /// </summary>
        private static string Format(Point3D p) =>
            string.Format(CultureInfo.InvariantCulture, "{0:R} {1:R} {2:R}", p.X, p.Y, p.Z);

        private static List<Point3D> ParsePoints(string body, string dimension, string wkt)
        {
            // Every parenthesis becomes a space, so nesting is ignored: "((1 2),(3 4))" splits at
            // the comma into "1 2" and "3 4".
            var coordinates = body.Replace("(", " ").Replace(")", " ");
            var result = new List<Point3D>();
            foreach (var position in coordinates.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var values = position.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(v => double.Parse(v, NumberStyles.Float, CultureInfo.InvariantCulture))
                    .ToArray();
                // Each position must have two to four numbers; one or five throws. A non-number
                // already threw in double.Parse.
                if (values.Length < 2 || values.Length > 4)
                {
                    throw new FormatException($"Invalid WKT position '{position.Trim()}': {wkt}");
                }

                // X Y, X Y Z, X Y M or X Y Z M: only a Z value becomes the height.
                var hasZ = dimension == "Z" || dimension == "ZM" || (dimension.Length == 0 && values.Length >= 3);
                // With "M", "1 2 5" gets height 0. With no dimension word, "1 2 5" and "1 2 5 7"
                // both take 5 as height. With "Z" but only two numbers, the height is 0.
                result.Add(new Point3D(values[0], values[1], hasZ && values.Length >= 3 ? values[2] : 0));
            }

            return result;
        }
    }
}
