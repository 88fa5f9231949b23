namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
	/// <summary>
	/// The licence slots a ribbon tool needs (any one of them enables it) and whether it also needs
	/// an open project; kept in the tool's Tag.
	/// </summary>
	public class VxButtonTag
	{
		public VxButtonTag(int slot, bool enableOnlyWithProject)
			: this(new[] { slot }, enableOnlyWithProject)
		{
		}

		public VxButtonTag(int[] slots, bool enableOnlyWithProject)
		{
			Slots = slots ?? new int[0];
			EnableOnlyWithProject = enableOnlyWithProject;
		}

		public int[] Slots { get; }

		public bool EnableOnlyWithProject { get; }

		/// <summary>What the tool does among the tools of its kind (a renaming action, a coordinate clearing type).</summary>
		public object TagValue { get; set; }
	}
}
