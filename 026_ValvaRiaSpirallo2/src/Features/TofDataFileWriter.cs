/*
 * Builds a text block headed "[TofData]" with one "ValN" entry per distinct ToF reading, and
 * writes it to a file. Points are sorted by timestamp and split into meter-counter samples and
 * angle/distance samples. Each angle sample gets a meter counter interpolated in time from the
 * counter samples. AppendEntry then drops duplicates and numbers the remaining lines from 0.
 */
using System.Globalization;
using System.Text;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features
{
	public class TofDataFileWriter : ITofDataFileWriter
	{
		public string BuildContent(IEnumerable<TofDataPoint> dataPoints)
		{
			// InterpolateMeterCounter relies on this sort, because its scan stops at the first
			// counter sample later than the angle time.
			var dataPointsSortedByTimestamp = dataPoints.OrderBy(p => p.Timestamp).ToArray();
			var timestampsData = dataPointsSortedByTimestamp.Where(p => p.MeterCounter.HasValue).ToArray();
			var anglesData = dataPointsSortedByTimestamp.Where(p => p.Distance.HasValue && p.Angle.HasValue).ToArray();

			var sb = new StringBuilder();
			sb.Append("[TofData]").Append(Environment.NewLine);

			var uniqueData = new HashSet<(double MeterCounter, int Angle, double Distance)>();
			int lineNumber = 0;

			foreach (var anglePoint in anglesData)
			{
				double? meterCounter = InterpolateMeterCounter(anglePoint.Timestamp, timestampsData);
				if (!meterCounter.HasValue)
				{
					// This happens only when there are no counter samples at all, and then every
					// angle point is dropped.
					continue;
				}

				int angle = anglePoint.Angle!.Value;
				// The distance is divided by 1000, so 2500 becomes 2.5; a missing TofId is written
				// as 0.
				double distanceM = anglePoint.Distance!.Value / 1000.0;
				int tofId = anglePoint.TofId ?? 0;

				AppendEntry(sb, uniqueData, ref lineNumber, meterCounter.Value, angle, distanceM, tofId);
			}

			return sb.ToString();
		}

		public void WriteToFile(string filePath, IEnumerable<TofDataPoint> dataPoints)
		{
			var content = BuildContent(dataPoints);
			File.WriteAllText(filePath, content);
		}

		/// <summary>
		/// Finds the last counter sample at or before angleTime and the first one after it, then
		/// interpolates linearly between them. With samples (t=100, 10.0) and (t=200, 12.0) and
		/// angleTime 150, the ratio is 0.5 and the result is 11.0. Outside the sampled range, the
		/// nearest end value is used unchanged.
		/// </summary>
		private static double? InterpolateMeterCounter(long angleTime, TofDataPoint[] meterCounterPoints)
		{
			if (meterCounterPoints.Length == 0)
			{
				return null;
			}

			TofDataPoint? before = null;
			TofDataPoint? after = null;

			foreach (var timePoint in meterCounterPoints)
			{
				if (timePoint.Timestamp <= angleTime)
				{
					before = timePoint;
				}
				else
				{
					after = timePoint;
					break;
				}
			}

			if (before != null && after != null)
			{
				long timeSpan = after.Timestamp - before.Timestamp;
				if (timeSpan == 0)
				{
					return before.MeterCounter;
				}

				double ratio = (double)(angleTime - before.Timestamp) / timeSpan;
				double? meterCounterDelta = after.MeterCounter - before.MeterCounter;

				return before.MeterCounter + meterCounterDelta * ratio;
			}

			if (before != null)
			{
				return before.MeterCounter;
			}

			if (after != null)
			{
				return after.MeterCounter;
			}

			return null;
		}

		private static void AppendEntry(
			StringBuilder sb,
			HashSet<(double MeterCounter, int Angle, double Distance)> uniqueData,
			ref int lineNumber,
			double meterCounter,
			int angle,
			double distance,
			int tofId)
		{
			// The key leaves out tofId, so of two readings that differ only in tofId, only the
			// first is kept. lineNumber advances only for written entries, so the Val indices have
			// no gaps.
			if (!uniqueData.Add((meterCounter, angle, distance)))
			{
				return;
			}

			// Invariant culture keeps '.' as the decimal separator whatever the machine locale.
			sb.AppendFormat(
				"Val{0}=\"{1};{2};{3};{4}\"{5}",
				lineNumber++,
				meterCounter.ToString(CultureInfo.InvariantCulture),
				angle.ToString(CultureInfo.InvariantCulture),
				distance.ToString(CultureInfo.InvariantCulture),
				tofId,
				Environment.NewLine);
		}
	}
}
