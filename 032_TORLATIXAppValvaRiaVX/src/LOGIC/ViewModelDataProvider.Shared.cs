namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	public partial class ViewModelDataProvider
	{
		/// <summary>
		/// A provider with no project, shared by the global-meta row models: their edits reach the
		/// meta database through GetMergedModificationsDictionary, not through this provider.
		/// </summary>
		public ViewModelDataProvider() : this(null)
		{
		}
	}
}
