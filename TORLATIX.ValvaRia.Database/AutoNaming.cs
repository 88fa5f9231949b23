namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// Naming of new objects of a project: how section and node names are made from their parts.
	/// </summary>
	public class AutoNaming
	{
		public static AutoNaming DefaultInstance { get; } = new AutoNaming("{FromNode}-{ToNode}", "{Number}");

		public AutoNaming(string sectionPattern, string nodePattern)
		{
			SectionPattern = sectionPattern;
			NodePattern = nodePattern;
		}

		public string SectionPattern { get; }

		public string NodePattern { get; }

		/// <summary>The naming model a new project is created with.</summary>
		public AutoNamingModel CreateModel() => new AutoNamingModel { SectionPattern = SectionPattern, NodePattern = NodePattern };
	}

	public class AutoNamingModel
	{
		public string SectionPattern { get; set; }

		public string NodePattern { get; set; }
	}
}
