namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// The laser camera a clip was recorded with, kept as [Application] LaserType in the clip's index
	/// file for the laser-scan tool: WindowCam is the value of a file without the key (0, as the
	/// reporting adapters read it), SpiralloCam the report engine's Spirallo type (4).
	/// </summary>
	public enum WCLaserType
	{
		WindowCam = 0,
		SpiralloCam = 4,
	}
}
