using System.Collections.Generic;
using System.Drawing;

namespace TORLATIX.LaserScan
{
	/// <summary>
	/// The result of a two-point (parallel) laser measurement: diameters in mm, ovality and area loss
	/// in percent, the picture of the scan and the scanned points.
	/// </summary>
	public class ParallelLaserResult
	{
		public bool MeasurementSuccessful { get; set; }
		public string CameraName { get; set; }
		public double CalculatedDiameter { get; set; }
		public double MinimumDiameter { get; set; }
		public double MaximumDiameter { get; set; }
		public double AreaLoss { get; set; }
		public double Ovality { get; set; }
		public Bitmap ScanImage { get; set; }
		public List<ParallelLaserMeasurementData> MeasurementData { get; } = new List<ParallelLaserMeasurementData>();
	}

	/// <summary>
	/// One scanned point: radius in mm at an angle in degrees, time in ms since the scan started.
	/// </summary>
	public class ParallelLaserMeasurementData
	{
		public ParallelLaserMeasurementData(double radius, double angle, int time)
		{
			Radius = radius;
			Angle = angle;
			Time = time;
		}

		public double Radius { get; }
		public double Angle { get; }
		public int Time { get; }
	}
}
