using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace TORLATIX.Data;

/// <summary>
/// Measures shapes given as well-known text (POINT, LINESTRING, MULTILINESTRING, POLYGON…, with
/// or without Z). Coordinates use "." as decimal separator, as WKT prescribes.
/// </summary>
public static class ShapeWKTHelper
{
	private static readonly Regex InnermostGroup = new Regex(@"\(([^()]*)\)", RegexOptions.Compiled);

	/// <summary>
	/// Planar length: the sum of the segment lengths of every part. Points, empty or unreadable
	/// text give 0.
	/// </summary>
	public static double Get2DLength(string wkt) => GetLength(wkt, false);

	/// <summary>
	/// Spatial length over x, y and z; a shape without z measures as in Get2DLength.
	/// </summary>
	public static double Get3DLength(string wkt) => GetLength(wkt, true);

	/// <summary>x of the first coordinate, null when the text holds none.</summary>
	public static decimal? GetX(string wkt) => GetFirstOrdinate(wkt, 0);

	/// <summary>y of the first coordinate, null when the text holds none.</summary>
	public static decimal? GetY(string wkt) => GetFirstOrdinate(wkt, 1);

	/// <summary>z of the first coordinate, null when the shape has no z.</summary>
	public static decimal? GetZ(string wkt) => GetFirstOrdinate(wkt, 2);

	private static double GetLength(string wkt, bool useZ)
	{
		double length = 0;
		foreach (var part in ReadParts(wkt))
		{
			for (int i = 1; i < part.Count; i++)
			{
				double dx = part[i][0] - part[i - 1][0];
				double dy = part[i][1] - part[i - 1][1];
				double dz = useZ && part[i].Length > 2 && part[i - 1].Length > 2 ? part[i][2] - part[i - 1][2] : 0;
				length += Math.Sqrt(dx * dx + dy * dy + dz * dz);
			}
		}
		return length;
	}

	private static decimal? GetFirstOrdinate(string wkt, int index)
	{
		foreach (var part in ReadParts(wkt))
		{
			if (part.Count > 0)
				return part[0].Length > index ? (decimal?)Convert.ToDecimal(part[0][index]) : null;
		}
		return null;
	}

	/// <summary>
	/// Splits the text into its innermost coordinate lists. Each coordinate keeps x, y and,
	/// where the shape has one, z; an M value ("POINT M", or the fourth value of "ZM") is dropped.
	/// </summary>
	private static List<List<double[]>> ReadParts(string wkt)
	{
		var parts = new List<List<double[]>>();
		if (string.IsNullOrWhiteSpace(wkt))
			return parts;

		int open = wkt.IndexOf('(');
		if (open < 0)
			return parts;
		string tag = wkt.Substring(0, open).ToUpperInvariant();
		bool measuredOnly = tag.TrimEnd().EndsWith(" M");

		foreach (Match group in InnermostGroup.Matches(wkt))
		{
			var coordinates = new List<double[]>();
			foreach (string coordinateText in group.Groups[1].Value.Split(','))
			{
				var numbers = coordinateText.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				if (numbers.Length < 2)
					continue;
				int dimension = measuredOnly ? 2 : Math.Min(numbers.Length, 3);
				var coordinate = new double[dimension];
				bool valid = true;
				for (int i = 0; i < dimension && valid; i++)
					valid = double.TryParse(numbers[i], NumberStyles.Float, CultureInfo.InvariantCulture, out coordinate[i]);
				if (valid)
					coordinates.Add(coordinate);
			}
			if (coordinates.Count > 0)
				parts.Add(coordinates);
		}
		return parts;
	}
}
