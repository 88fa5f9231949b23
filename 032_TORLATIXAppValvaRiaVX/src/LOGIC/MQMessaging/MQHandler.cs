using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
	/// <summary>
	/// The program's one handler of message queue connections; disposing it closes what it holds
	/// (this program opens no queue connection).
	/// </summary>
	public sealed class MQHandler : IDisposable
	{
		private static MQHandler s_instance;

		private MQHandler()
		{
		}

		public static MQHandler GetInstance() => s_instance ?? (s_instance = new MQHandler());

		public void Dispose()
		{
			s_instance = null;
		}
	}
}
