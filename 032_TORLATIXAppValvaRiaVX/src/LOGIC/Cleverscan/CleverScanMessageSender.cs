using Newtonsoft.Json;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// Sends messages to the scanning tool over the program's message queue: the message's type
    /// name is the command, its fields (JSON) the payload, under the open project's key.
    /// </summary>
    internal class CleverScanMessageSender
    {
        private readonly ILogger _logger = Logger.Get<CleverScanMessageSender>(VXComponent.Cleverscan);
        private readonly IVxMessagingService _messagingService;

        /// <param name="messagingService">The queue connection; null where the program has none (MQHandler opens none).</param>
        public CleverScanMessageSender(IVxMessagingService messagingService)
        {
            _messagingService = messagingService;
        }

        /// <summary>Returns whether the message was handed to the queue.</summary>
        public bool Send(ICleverScanMessage message)
        {
            string command = message.GetType().Name;
            if (_messagingService == null || !_messagingService.IsInitialized)
            {
                _logger.Info("No message queue connection, '{0}' not sent to CleverScan", command);
                return false;
            }

            string projectPk = WCProject.CurrentProject?.ThisProject?.PRJ_PK.ToString() ?? string.Empty;
            var mqMessage = _messagingService.CreateMessage(projectPk, command, null, JsonConvert.SerializeObject(message));
            return _messagingService.SendMessage(mqMessage);
        }
    }
}
