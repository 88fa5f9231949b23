// Stand-in for MQTTnet 5: client, subscribe, unsubscribe and disconnect options with their builders.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using MQTTnet.Formatter;
using MQTTnet.Protocol;

namespace MQTTnet
{
    public class MqttClientOptions
    {
        public string Host { get; set; }
        public int Port { get; set; } = 1883;
        public string ClientId { get; set; } = Guid.NewGuid().ToString("N");
        public bool CleanSession { get; set; } = true;
        public MqttProtocolVersion ProtocolVersion { get; set; } = MqttProtocolVersion.V311;
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(10);
        public TimeSpan KeepAlivePeriod { get; set; } = TimeSpan.FromSeconds(15);
    }

    public class MqttClientOptionsBuilder
    {
        private readonly MqttClientOptions _options = new MqttClientOptions();

        /// <summary>
        /// The addressFamily argument is ignored here; MQTTnet passes it on to the TCP channel to
        /// choose the socket's address family.
        /// </summary>
        public MqttClientOptionsBuilder WithTcpServer(string host, int? port = null, AddressFamily addressFamily = AddressFamily.Unspecified)
        {
            _options.Host = host;
            _options.Port = port ?? 1883;
            return this;
        }

        public MqttClientOptionsBuilder WithClientId(string value)
        {
            _options.ClientId = value;
            return this;
        }

        public MqttClientOptionsBuilder WithCleanSession(bool value = true)
        {
            _options.CleanSession = value;
            return this;
        }

        public MqttClientOptionsBuilder WithProtocolVersion(MqttProtocolVersion value)
        {
            _options.ProtocolVersion = value;
            return this;
        }

        public MqttClientOptions Build()
        {
            if (string.IsNullOrEmpty(_options.Host))
                throw new InvalidOperationException("A TCP server must be set (WithTcpServer).");
            return _options;
        }
    }

    public class MqttTopicFilter
    {
        public string Topic { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
    }

    public class MqttClientSubscribeOptions
    {
        public List<MqttTopicFilter> TopicFilters { get; } = new List<MqttTopicFilter>();
    }

    public class MqttClientSubscribeOptionsBuilder
    {
        private readonly MqttClientSubscribeOptions _options = new MqttClientSubscribeOptions();

        public MqttClientSubscribeOptionsBuilder WithTopicFilter(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce)
        {
            _options.TopicFilters.Add(new MqttTopicFilter { Topic = topic, QualityOfServiceLevel = qualityOfServiceLevel });
            return this;
        }

        public MqttClientSubscribeOptions Build()
        {
            return _options;
        }
    }

    public class MqttClientUnsubscribeOptions
    {
        public List<string> TopicFilters { get; } = new List<string>();
    }

    public class MqttClientUnsubscribeOptionsBuilder
    {
        private readonly MqttClientUnsubscribeOptions _options = new MqttClientUnsubscribeOptions();

        public MqttClientUnsubscribeOptionsBuilder WithTopicFilter(string topic)
        {
            _options.TopicFilters.Add(topic);
            return this;
        }

        public MqttClientUnsubscribeOptions Build()
        {
            return _options;
        }
    }

    /// <summary>
    /// This class has no members here, so no disconnect reason or user properties can be passed,
    /// unlike MQTTnet's disconnect options.
    /// </summary>
    public class MqttClientDisconnectOptions
    {
    }

    public class MqttClientDisconnectOptionsBuilder
    {
        public MqttClientDisconnectOptions Build()
        {
            return new MqttClientDisconnectOptions();
        }
    }
}
