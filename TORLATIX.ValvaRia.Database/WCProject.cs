namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// The program's project context: the main window that shows the projects.
	/// </summary>
	public partial class WCProject
	{
		/// <summary>
		/// The main window, set once it is made at start.
		/// </summary>
		public static IMainForm MainForm { get; set; }
	}
}
