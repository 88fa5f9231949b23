using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.SDK.GIS.LoggingExtensions
{
	/// <summary>
	/// The log the GIS functions write to: the program names the component once at start, until
	/// then entries go nowhere.
	/// </summary>
	public static class SdkGisLogger
	{
		public static ILogger Log { get; private set; } = new NullLogger();

		public static void InitializeSdkGisLogging(VXComponent component)
		{
			Log = Logger.Get("SDK.GIS", component);
		}
	}
}
