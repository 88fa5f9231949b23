// Stand-in for MQTTnet 5: application messages and their builder.
using System;
using System.Buffers;
using System.Text;
using MQTTnet.Protocol;

namespace MQTTnet
{
    public class MqttApplicationMessage
    {
        public string Topic { get; set; }

        public ReadOnlySequence<byte> Payload { get; set; } = ReadOnlySequence<byte>.Empty;

        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }

        public bool Retain { get; set; }
    }

    public class MqttApplicationMessageBuilder
    {
        private readonly MqttApplicationMessage _message = new MqttApplicationMessage();

        public MqttApplicationMessageBuilder WithTopic(string topic)
        {
            _message.Topic = topic;
            return this;
        }

        public MqttApplicationMessageBuilder WithPayload(byte[] payload)
        {
            _message.Payload = new ReadOnlySequence<byte>(payload ?? new byte[0]);
            return this;
        }

        public MqttApplicationMessageBuilder WithPayload(string payload)
        {
            // Like MQTTnet, text payloads are sent as UTF-8; null gives an empty payload.
            return WithPayload(payload == null ? null : Encoding.UTF8.GetBytes(payload));
        }

        public MqttApplicationMessageBuilder WithRetainFlag(bool value = true)
        {
            _message.Retain = value;
            return this;
        }

        public MqttApplicationMessageBuilder WithQualityOfServiceLevel(MqttQualityOfServiceLevel qualityOfServiceLevel)
        {
            _message.QualityOfServiceLevel = qualityOfServiceLevel;
            return this;
        }

        public MqttApplicationMessage Build()
        {
            if (string.IsNullOrEmpty(_message.Topic))
                throw new InvalidOperationException("Topic is not set.");
            // Every call hands back the one message this builder holds, so later With calls change
            // a message already built, where MQTTnet's Build makes a new message each time.
            return _message;
        }
    }
}
