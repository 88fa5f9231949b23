using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace TORLATIX.Tech.Multimedia
{
	/// <summary>
	/// The index file beside a recorded clip (clsVCR writes it: one "milliseconds;distance;pan;tilt" line per
	/// distance step): the distance the camera stood at for a point of the clip.
	/// </summary>
	public class clsClipIndexData
	{
		private readonly List<KeyValuePair<TimeSpan, double>> _distances = new List<KeyValuePair<TimeSpan, double>>();

		/// <summary>The index data of the clip videoFile; null when it has no index file.</summary>
		public static clsClipIndexData Load(string videoFile)
		{
			string indexFile = Path.ChangeExtension(videoFile, ".idx");
			if (!File.Exists(indexFile))
				return null;
			var data = new clsClipIndexData();
			foreach (string line in File.ReadAllLines(indexFile))
			{
				string[] parts = line.Split(';');
				if (parts.Length >= 2
					&& long.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out long ms)
					&& double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double distance))
					data._distances.Add(new KeyValuePair<TimeSpan, double>(TimeSpan.FromMilliseconds(ms), distance));
			}
			return data;
		}

		/// <summary>The distance of the last entry at or before position; null before the first entry.</summary>
		public double? GetDistance(TimeSpan position)
		{
			double? distance = null;
			foreach (var entry in _distances)
			{
				if (entry.Key > position)
					break;
				distance = entry.Value;
			}
			return distance;
		}
	}
}
