/*
 * Declares the contract between an MQTT device and its consumers: a message source that is
 * prepared by PreInit and Init, reports incoming messages and connection changes through events,
 * and can renew one topic subscription; a publisher for outgoing payloads; and the event data sent
 * with each message.
 */
using MQTTnet.Protocol;

namespace TORLATIX.ValvaRiaCOMM_V4
{
   

    public interface IMessageSource
    {
        event EventHandler<MessageReceivedEventArgs> MessageReceived;
        event EventHandler<bool> ConnectionStateChanged;

        bool IsConnected { get; }

        void Shutdown();
        ValvaRia.VideoInterfaces.ReturnCodes Init();
        ValvaRia.VideoInterfaces.ReturnCodes PreInit();

        Task ResubscribeAsync(string topic);
    }

    public interface IMqttMessagePublisher
    {
       Task PublishAsync(string topic, string payload, bool retain, MqttQualityOfServiceLevel qos = MqttQualityOfServiceLevel.AtMostOnce, CancellationToken cancellationToken = default);
    }

    

    /// <summary>
    /// Holds one incoming message; the custom-topic constructor leaves Value and NumericValue null,
    /// which lets handlers tell raw custom payloads apart from mapped numeric readings.
    /// </summary>
    public class MessageReceivedEventArgs : EventArgs
    {
        public ValvaRia.VideoInterfaces.Values? Value { get; }
        public string Topic { get; }
        public double? NumericValue { get; }
        public string RawPayload { get; }

        // For standard value mappings
        public MessageReceivedEventArgs(ValvaRia.VideoInterfaces.Values value, double numericValue, string rawPayload, string topic)
        {
            Value = value;
            NumericValue = numericValue;
            RawPayload = rawPayload;
            Topic = topic;
        }

        // For user-defined/custom mappings
        public MessageReceivedEventArgs(string topic, string rawPayload)
        {
            Topic = topic;
            RawPayload = rawPayload;
        }
    }

}
