using System.IO;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>The folders inside a project folder.</summary>
	public class ProjectDirectory
	{
		public ProjectDirectory(string projectPath)
		{
			ProjectPath = projectPath;
		}

		public string ProjectPath { get; }

		/// <summary>Miscellaneous files of the project (documents, logos…).</summary>
		public string MiscPath => Path.Combine(ProjectPath, "Misc");

		/// <summary>The participants' logos the reports use.</summary>
		public string MiscLogoPath => Path.Combine(MiscPath, "Logo");
	}
}
