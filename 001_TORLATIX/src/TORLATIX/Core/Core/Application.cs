namespace TORLATIX.Core.Core;

/// <summary>
/// Program-wide run state shared by the libraries.
/// </summary>
public static class Application
{
	/// <summary>
	/// The program only reads its data (viewer switch or read-only media); set at start before the
	/// modules start.
	/// </summary>
	public static bool ReadOnlyMode { get; set; }
}
