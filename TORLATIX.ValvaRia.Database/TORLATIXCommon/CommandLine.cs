namespace TORLATIX.ValvaRia.Database.TORLATIXCommon
{
	/// <summary>
	/// The switches of this start, as TORLATIX.Core.Core.CommandLine.Process read them.
	/// </summary>
	public static class CommandLine
	{
		public static bool NoWindow => TORLATIX.Core.Core.CommandLine.NoWindow;

		public static bool ViewerMode => TORLATIX.Core.Core.CommandLine.ViewerMode;
	}
}
