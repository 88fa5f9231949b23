/*
 * Connects to an MQTT broker and turns the topics listed in the configuration either into numeric
 * readings keyed by Values or into raw text for topics mapped to "custom". PreInit must run before
 * Init: it fills the supported and custom sets that Init relies on when choosing which topics to
 * subscribe. Broker callbacks write the latest readings into concurrent dictionaries and raise
 * MessageReceived, so callers can either poll GetValue and GetCustomValue or handle the event.
 * m_connected is set by Init and cleared by Shutdown or by a broker disconnect, and it gates
 * GetValue validity, publishing and resubscribing.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using MQTTnet;
using MQTTnet.Protocol;
using Newtonsoft.Json;
using System.Buffers;
using System.Collections.Concurrent;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.ValvaRiaCOMM_V4
{
    public class Device_CustomMQTT : IDevice, IMessageSource, IMqttMessagePublisher, IDisposable
    {

        private readonly ILogger<Device_CustomMQTT> _logger;

        /// <summary>
        /// Latest numeric reading per mapped value, written on the MQTT client's callback and read
        /// by GetValue, hence the concurrent dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<Values, double> m_values = new();
        /// <summary>
        /// Latest raw payload per custom topic; topic keys ignore case, as m_customTopics does.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> m_customValues = new(StringComparer.OrdinalIgnoreCase);

        private readonly HashSet<Values> m_supportedValues = new();
        private readonly HashSet<string> m_customTopics = new(StringComparer.OrdinalIgnoreCase);
        private MqttConfiguration m_config;
        private IMqttClient m_mqttClient;
        private bool m_connected;

        public event EventHandler<MessageReceivedEventArgs> MessageReceived;
        public event EventHandler<bool> ConnectionStateChanged;

        public bool IsConnected => m_connected;

        public Device_CustomMQTT(MqttConfiguration configuration, ILogger<Device_CustomMQTT> logger = null)
        {
            m_config = configuration;
            _logger = logger ?? NullLogger<Device_CustomMQTT>.Instance;
        }

        public ReturnCodes PreInit()
        {
            if (m_config?.TopicMappings == null || m_config.TopicMappings.Count == 0)
            {
                return ReturnCodes.RETCODE_ERROR;
            }

            // A Value of "custom" (in any case) marks a raw-text topic; any other text goes
            // through Enum.TryParse, which is case-sensitive and also accepts numeric strings, and
            // mappings that fail to parse are silently ignored.
            foreach (TopicMapping mapping in m_config.TopicMappings)
            {
                if (string.Equals(mapping.Value, "custom", StringComparison.OrdinalIgnoreCase))
                {
                    m_customTopics.Add(mapping.Topic);
                    continue;
                }

                if (Enum.TryParse<Values>(mapping.Value, out Values value))
                {
                    m_supportedValues.Add(value);
                    // Seeding with 0 means GetValue returns 0 as a valid reading while connected,
                    // even before the first message arrives.
                    m_values[value] = 0;
                }
            }

            return ReturnCodes.RETCODE_SUCCESS;
        }

        public ReturnCodes Init()
        {
            if (m_config == null)
            {
                return ReturnCodes.RETCODE_WRONG_PARAMS;
            }

            try
            {
                var factory = new MqttClientFactory();
                m_mqttClient = factory.CreateMqttClient();

                var options = new MqttClientOptionsBuilder()
                    .WithTcpServer(m_config.BrokerHost, m_config.BrokerPort)
                    .WithClientId(m_config.ClientId)
                    .WithProtocolVersion(MQTTnet.Formatter.MqttProtocolVersion.V311)
                    .WithCleanSession(true)
                    .Build();

                // Handlers are attached before connecting, so no message or disconnect that
                // follows the connect goes unseen.
                m_mqttClient.ApplicationMessageReceivedAsync += OnMessageReceived;
                m_mqttClient.DisconnectedAsync += OnDisconnected;

                // Blocks the calling thread until the broker answers; any failure lands in the
                // catch blocks below and gives RETCODE_ERROR.
                m_mqttClient.ConnectAsync(options, CancellationToken.None).GetAwaiter().GetResult();

                var subscribeBuilder = new MqttClientSubscribeOptionsBuilder();
                foreach (TopicMapping mapping in m_config.TopicMappings)
                {
                    // Custom topics are subscribed only if PreInit has already filled
                    // m_customTopics, and mappings whose Value is not a Values name are skipped
                    // here as well.
                    if (m_customTopics.Contains(mapping.Topic) ||
                        Enum.TryParse<Values>(mapping.Value, out _))
                    {
                        subscribeBuilder.WithTopicFilter(mapping.Topic, MqttQualityOfServiceLevel.AtMostOnce);
                    }
                }

                m_mqttClient.SubscribeAsync(subscribeBuilder.Build(), CancellationToken.None)
                    .GetAwaiter().GetResult();

                // The flag and the event are set only after both connect and subscribe have
                // succeeded.
                m_connected = true;
                ConnectionStateChanged?.Invoke(this, true);

                return ReturnCodes.RETCODE_SUCCESS;
            }
            catch (MQTTnet.Exceptions.MqttCommunicationTimedOutException ex)
            {
                _logger.LogError("Failed to initialize MQTT connection: {ErrorMessage}", ex.Message);
                return ReturnCodes.RETCODE_ERROR;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to initialize MQTT connection");
                return ReturnCodes.RETCODE_ERROR;
            }
        }

        public void Shutdown()
        {
            // Clearing the flag first makes PublishAsync and ResubscribeAsync refuse work while
            // the client is being torn down.
            m_connected = false;

            if (m_mqttClient != null)
            {
                try
                {
                    m_mqttClient.DisconnectAsync(new MqttClientDisconnectOptionsBuilder().Build(), CancellationToken.None)
                        .GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex,"Failed to disconnect MQTT client cleanly");
                }
                // The client is disposed and the field set to null even if disconnecting failed,
                // so a second Shutdown or Dispose skips this block.
                m_mqttClient.Dispose();
                m_mqttClient = null;
            }
        }

        public void Dispose()
        {
            Shutdown();
        }

        public ReturnCodes CheckFunction(Functions functionID)
        {
            return ReturnCodes.RETCODE_NOT_SUPPORTED;
        }

        public ReturnCodes ExecuteFunction(Functions functionID, int i1, int i2, int i3, string s)
        {
            return ReturnCodes.RETCODE_NOT_SUPPORTED;
        }

        public ReturnCodes CheckValue(Values valueID)
        {
            if (!m_supportedValues.Contains(valueID))
            {
                return ReturnCodes.RETCODE_NOT_SUPPORTED;
            }

            return ReturnCodes.RETCODE_SUCCESS;
        }

        public ReturnCodes CheckValueSet(Values valueID)
        {
            return ReturnCodes.RETCODE_NOT_SUPPORTED;
        }

        public double GetValue(Values valueID, out bool isValid)
        {
            // The reading is flagged valid only while connected; a value that was never mapped or
            // received gives ERR_RETVALUE with isValid false.
            isValid = m_connected;
            if (m_values.TryGetValue(valueID, out double value))
            {
                return value;
            }
            isValid = false;
            return DeviceConstants.ERR_RETVALUE;
        }

        public MeasuringUnits GetValueUnit(Values valueID)
        {
            return MeasuringUnits.QU_User;
        }

        public ReturnCodes SetValue(Values valueID, double value)
        {
            return ReturnCodes.RETCODE_NOT_SUPPORTED;
        }

        public ObjectTableEntry CheckObject(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }

        public void BackgroundTask(int tickCount)
        {
        }

        private Task OnMessageReceived(MqttApplicationMessageReceivedEventArgs eventArgs)
        {
            string topic = eventArgs.ApplicationMessage.Topic;
            // Payloads are decoded as UTF-8 text before any matching.
            string payloadStr = System.Text.Encoding.UTF8.GetString(eventArgs.ApplicationMessage.Payload.ToArray());

            // Custom topics are stored and reported as raw text without any attempt to parse them
            // as numbers.
            if (m_customTopics.Contains(topic))
            {
                // Store raw string for any topic mapped to "custom"
                m_customValues[topic] = payloadStr;
                MessageReceived?.Invoke(this, new MessageReceivedEventArgs(topic, payloadStr));
                return Task.CompletedTask;
            }

            // Invariant culture fixes the decimal point: "21.5" and "1.5e2" (150) parse, but
            // "21,5" fails and the message is dropped without an event.
            if (!double.TryParse(payloadStr, System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out double numericValue))
            {
                return Task.CompletedTask;
            }

            // Only the first mapping whose topic matches (ignoring case) and whose Value parses is
            // updated; a topic mapped to two values updates only the earlier one.
            foreach (TopicMapping mapping in m_config.TopicMappings)
            {
                if (string.Equals(mapping.Topic, topic, StringComparison.OrdinalIgnoreCase) &&
                    Enum.TryParse<Values>(mapping.Value, out Values value))
                {
                    m_values[value] = numericValue;
                    MessageReceived?.Invoke(this, new MessageReceivedEventArgs(value, numericValue, payloadStr, topic));
                    break;
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns null if no payload has yet arrived for the topic.
        /// </summary>
        public string? GetCustomValue(string topic)
        {
            m_customValues.TryGetValue(topic, out string value);
            return value;
        }

        /// <summary>
        /// No reconnect is attempted; m_connected stays false until Init succeeds again.
        /// </summary>
        private Task OnDisconnected(MqttClientDisconnectedEventArgs eventArgs)
        {
            m_connected = false;
            ConnectionStateChanged?.Invoke(this, false);
            return Task.CompletedTask;
        }


        /// <summary>
        /// Messages are refused while disconnected, and broker errors are logged rather than
        /// thrown, so the returned task completes normally whether or not the publish succeeded.
        /// </summary>
        public async Task PublishAsync(string topic, string payload, bool retain, MqttQualityOfServiceLevel qos = MqttQualityOfServiceLevel.AtMostOnce, CancellationToken cancellationToken = default)
        {
            if (m_mqttClient == null || !m_connected)
            {
                _logger.LogWarning("Cannot publish to topic '{Topic}' - not connected (client null: {ClientNull}, connected: {Connected})", topic, m_mqttClient == null, m_connected);
                return;
            }

            try
            {
                var message = new MqttApplicationMessageBuilder()
                    .WithTopic(topic)
                    .WithPayload(payload)
                    .WithRetainFlag(retain)
                    .WithQualityOfServiceLevel(qos)
                    .Build();

                await m_mqttClient.PublishAsync(message, cancellationToken)
                    .ConfigureAwait(false);
                
                _logger.LogDebug("Published MQTT message to topic '{Topic}'", topic);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to publish MQTT message to topic '{Topic}'", topic);
            }
        }


        public async Task ResubscribeAsync(string topic)
        {
            if (string.IsNullOrWhiteSpace(topic))
            {
                _logger.LogWarning("Cannot resubscribe - topic is null or empty");
                return;
            }

            // A local copy keeps the null check and the later calls on the same client instance
            // even if Shutdown clears the field in the meantime.
            var client = m_mqttClient;
            if (client == null || !m_connected)
            {
                _logger.LogWarning("Cannot resubscribe to topic '{Topic}' - not connected", topic);
                return;
            }

            try
            {
                var unsubscribe = new MqttClientUnsubscribeOptionsBuilder()
                    .WithTopicFilter(topic)
                    .Build();
                // Unsubscribing before subscribing again makes the broker treat it as a new
                // subscription, so by MQTT rules it sends the topic's retained message again.
                await client.UnsubscribeAsync(unsubscribe, CancellationToken.None).ConfigureAwait(false);

                var subscribe = new MqttClientSubscribeOptionsBuilder()
                    .WithTopicFilter(topic, MqttQualityOfServiceLevel.AtMostOnce)
                    .Build();
                await client.SubscribeAsync(subscribe, CancellationToken.None).ConfigureAwait(false);

                _logger.LogDebug("Resubscribed to topic '{Topic}'", topic);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to resubscribe to topic '{Topic}'", topic);
            }
        }

        /// <summary>
        /// Broker settings read from JSON; any property missing from the JSON keeps the default
        /// shown here.
        /// </summary>
        public class MqttConfiguration
        {
            [JsonProperty("brokerHost")]
            public string BrokerHost { get; set; } = "localhost";

            [JsonProperty("brokerPort")]
            public int BrokerPort { get; set; } = 1883;

            [JsonProperty("clientId")]
            public string ClientId { get; set; } = "ValvaRiaCOMM_MQTT";

            [JsonProperty("topicMappings")]
            public List<TopicMapping> TopicMappings { get; set; } = new();
        }

        /// <summary>
        /// Links one broker topic to either a Values name or "custom"; see PreInit for how Value is
        /// interpreted.
        /// </summary>
        public class TopicMapping
        {
            [JsonProperty("topic")]
            public string Topic { get; set; }

            [JsonProperty("value")]
            public string Value { get; set; }
        }
    }
}
