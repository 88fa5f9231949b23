// Stand-in for the DDMS work-order module: the check of jobs received from the DDMS server; none arrive here.
using ValvaRia.Modules;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ddms
{
	public class JobChecker
	{
		/// <summary>Fetches new jobs into the project; true when the project changed.</summary>
		public bool CheckJobs()
		{
			ModuleNotice.Show("DDMS job check");
			return false;
		}
	}
}
