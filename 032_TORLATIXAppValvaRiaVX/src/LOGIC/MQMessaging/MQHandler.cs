using System;
using TORLATIX.ValvaRia.MQ.Abstraction;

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

		/// <summary>
		/// The port of the queue the companion programs are told to connect to; 0, as this program opens none.
		/// </summary>
		public static int MQPort { get; private set; }

		/// <summary>
		/// Whether the companion program answers on the queue for the project; with no queue connection none does.
		/// </summary>
		public bool IsApplicationAlive(Guid projectPk, ApplicationEnum application) => false;

		public void Dispose()
		{
			s_instance = null;
		}
	}
}
