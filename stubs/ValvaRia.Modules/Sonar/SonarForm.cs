// Stand-in for the sonar module: its recorder and viewer of sonar profiles.
using ValvaRia.Modules;

namespace TORLATIX.App.ValvaRia.VX.UI.Sonar
{
	public class SonarForm : ModuleStandInForm
	{
		public SonarForm(bool isRecorder)
			: base(isRecorder ? "ValvaRia Sonar recorder" : "ValvaRia Sonar viewer")
		{
			IsRecorder = isRecorder;
		}

		public bool IsRecorder { get; }
	}
}
