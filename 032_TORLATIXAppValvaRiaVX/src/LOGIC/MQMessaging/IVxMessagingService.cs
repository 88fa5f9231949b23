/*
 * Disposable message-queue service contract. Callers initialize it with loose parameters, then
 * create, publish, send or receive messages and send heartbeats. SendMessage's maxRetries and
 * retryDelayMs both default to 10, and most operations report their outcome as a Boolean.
 */
using System;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Factories;
using TORLATIX.ValvaRia.MQ.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    public interface IVxMessagingService : IDisposable
    {
        bool Initialize(params object[] parameters);
        void SendHeartbeat();

        bool ReceiveMessage(out MQMessage message);
        bool PublishMessage(MQMessage message);
        bool SendMessage(MQMessage message, int maxRetries = 10, int retryDelayMs = 10);

        MQMessage CreateMessage(string projectPK, string command, string subcommand = null, string payload = null);

        bool IsInitialized { get; }
        bool IsPublisherAvailable { get; }

        IMessageSerializer GetSerializer();
        IMessageFactory GetMessageFactory();
    }
}
