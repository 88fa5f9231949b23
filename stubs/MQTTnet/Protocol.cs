// Stand-in for MQTTnet 5: quality of service, protocol version and the exceptions callers catch.
using System;

namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel
    {
        AtMostOnce = 0,
        AtLeastOnce = 1,
        ExactlyOnce = 2
    }
}

namespace MQTTnet.Formatter
{
    public enum MqttProtocolVersion
    {
        Unknown = 0,
        V310 = 3,
        V311 = 4,
        V500 = 5
    }
}

namespace MQTTnet.Exceptions
{
    public class MqttCommunicationException : Exception
    {
        /// <summary>
        /// This stub has only a message constructor; MQTTnet's class also takes an inner exception.
        /// </summary>
        public MqttCommunicationException(string message) : base(message)
        {
        }
    }

    public class MqttCommunicationTimedOutException : MqttCommunicationException
    {
        public MqttCommunicationTimedOutException() : base("The operation has timed out.")
        {
        }
    }
}
