// Stand-in for the web integration module: the web project manager (upload, download and overview of web projects).
using System;
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.WebIntegration.UI
{
	public class WebProjectManageForm : ModuleStandInForm
	{
		public WebProjectManageForm()
			: this(null)
		{
		}

		public WebProjectManageForm(Guid? projectId)
			: base("ValvaRia Web project manager")
		{
		}

		/// <summary>Selects the project to upload: the stand-in holds no project list.</summary>
		public void UpdateUiUsingProjectId(Guid projectId)
		{
		}

		public void UploadMiraculixProject()
		{
		}

		public void UpdateProjectsOverviewControl()
		{
		}
	}
}
