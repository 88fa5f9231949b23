namespace TORLATIX.Core.UI.Ribbon
{
	/// <summary>
	/// The user's customizing of the ribbon: while it runs, the ribbon's tools can be rearranged;
	/// terminating it ends that mode.
	/// </summary>
	public class RibbonCustomization
	{
		public bool IsCustomizing { get; private set; }

		public void TerminateRibbonCustomization() => IsCustomizing = false;
	}
}
