using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring
{
	/// <summary>The user's decision whether the module usage may be counted, kept in the program configuration.</summary>
	public static partial class VXMonitoringGateway
	{
		private const string AuthSetting = "VXMonitoring_Authorized";

		/// <summary>The user allowed the monitoring (false until decided).</summary>
		public static bool IsAuth => TORLATIXCommon.Application.Configuration?.GetFirstSettingBool(AuthSetting, false) ?? false;

		/// <summary>Keeps the user's decision and saves the configuration.</summary>
		public static void SaveDecision(bool authorized)
		{
			ProgramConfig configuration = TORLATIXCommon.Application.Configuration;
			if (configuration == null)
				return;
			configuration.SetSetting(AuthSetting, ConfigControl.Scalar, authorized);
			configuration.Save();
		}
	}
}
