// Stand-in for the project data window of the larger program: the open project's jobs and their participants (JOBPX).
using ValvaRia.Modules;

namespace TORLATIX.App.ValvaRia.VX
{
	public class ProjectForm : ModuleStandInForm
	{
		public ProjectForm()
			: base("Project data")
		{
		}

		/// <summary>Reads the jobs' participants again; the stand-in lists none, so there is nothing to read.</summary>
		public void RefreshJOBPX()
		{
		}
	}
}
