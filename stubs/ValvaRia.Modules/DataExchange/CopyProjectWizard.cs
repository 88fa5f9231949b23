// Stand-in for the data-exchange module: the wizard that copies (exports) the open project, with its options.
using System;
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class CopyProjectWizard : ModuleStandInForm
	{
		public CopyProjectWizard(Guid projectId)
			: base("ValvaRia project copy")
		{
			ProjectId = projectId;
		}

		public Guid ProjectId { get; }

		/// <summary>The view the copy starts from (SEC, LAT or NOD).</summary>
		public string ActiveView { get; set; }

		public bool CheckCopyInspectionData { get; set; }

		public bool CheckCopyMedia { get; set; }

		public bool CheckAddToProjectList { get; set; }

		public bool CheckIncludeAllDocuments { get; set; }

		public bool CheckCreateLocalCopy { get; set; }
	}
}
