// Stand-in for the device driver's laser-scan window (two-point laser measurement on the live video of the camera system).
using System.Collections.Generic;
using System.Drawing;
using TORLATIX.ValvaRiaCOMM_V4;
using ValvaRia.Modules;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.ValvaRiaCOMM_V4.UI
{
	/// <summary>
	/// One point of the laser scan: radius in mm at an angle in degrees, time in ms since the start.
	/// </summary>
	public struct LaserScanPoint
	{
		public double rad;
		public double angle;
		public double time;
	}

	/// <summary>
	/// ShowDialog answers Cancel; nothing is measured (diameters 0, no points, no picture).
	/// </summary>
	public class dlgLaserScan : ModuleStandInForm
	{
		public dlgLaserScan(IclsVCR vcr, ValvaRiaCOMM comm)
			: base("Laser scan")
		{
		}

		public bool CalibrationMode { get; set; }
		public string CameraName => string.Empty;
		public double CalculatedDiameter => 0;
		public double MinimumDiameter => 0;
		public double MaximumDiameter => 0;
		public double AreaLoss => 0;
		public double Ovality => 0;
		public Bitmap ScanImage => null;
		public List<LaserScanPoint> LaserScanResult { get; } = new List<LaserScanPoint>();
	}
}
