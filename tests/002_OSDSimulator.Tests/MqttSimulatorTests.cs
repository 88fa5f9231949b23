/*
 * Starts the simulator service's broker on a free loopback port and checks what the service
 * publishes, using a second client subscribed to the state and cameraId topics. Session.StartAsync
 * must run first. It starts the broker, connects the service and then connects the watcher, which
 * queues every message for Next to take in arrival order. The tests cover direct publishes, a
 * recording macro with no sink, and a macro with a sink that either gets feedback or times out.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Protocol;
using Xunit;

namespace OSD_Simulator.Tests
{
    /// <summary>
    /// The MQTT simulator (the service behind MqttSpiralloSimulatorControl) with its in-process broker
    /// on 127.0.0.1, watched by a second client that plays the Spirallo side.
    /// </summary>
    public class MqttSimulatorTests
    {
        private const string STATE_TOPIC = "system/features/spirallo/state";

        private sealed class Session : IDisposable
        {
            public readonly MqttSimulatorService Service = new MqttSimulatorService();
            public readonly IMqttClient Spirallo = new MqttClientFactory().CreateMqttClient();
            public readonly BlockingCollection<Tuple<string, string>> Seen = new BlockingCollection<Tuple<string, string>>();

            public async Task StartAsync()
            {
                Environment.SetEnvironmentVariable("MOSQUITTO_BIND_ADDRESS", "127.0.0.1");
                int port = FreePort();
                await Service.StartBrokerAsync(port);
                await Service.ConnectAsync("127.0.0.1", port, "osd-sim");
                // The handler is attached before connecting and subscribing, so the first message
                // after the subscription is already caught.
                Spirallo.ApplicationMessageReceivedAsync += e =>
                {
                    Seen.Add(Tuple.Create(e.ApplicationMessage.Topic, Encoding.UTF8.GetString(e.ApplicationMessage.Payload.First.ToArray())));
                    return Task.CompletedTask;
                };
                await Spirallo.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", port).WithClientId("spirallo").Build());
                await Spirallo.SubscribeAsync(new MqttClientSubscribeOptionsBuilder().WithTopicFilter(STATE_TOPIC)
                    .WithTopicFilter("system/features/spirallo/cameraId").Build());
            }

            public Tuple<string, string> Next()
            {
                Tuple<string, string> item;
                // BlockingCollection takes items in arrival order by default. A five-second wait
                // with no message fails the test instead of hanging it.
                Assert.True(Seen.TryTake(out item, 5000), "no message arrived");
                return item;
            }

            public Task PublishAsync(string topic, string payload)
            {
                return Spirallo.PublishAsync(new MqttApplicationMessageBuilder().WithTopic(topic).WithPayload(payload)
                    .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.AtLeastOnce).Build());
            }

            public async Task RegisterSinkAsync()
            {
                await PublishAsync("devices/spirallo2/spirallo_sink", "1");
                // Polls up to 100 times at 50 ms, about five seconds, for the service to record
                // the sink message before asserting.
                for (int i = 0; i < 100 && !Service.HasReceivedSinkRegistration; i++)
                    await Task.Delay(50);
                Assert.True(Service.HasReceivedSinkRegistration);
            }

            public void Dispose()
            {
                Spirallo.Dispose();
                Service.Dispose();
            }

            private static int FreePort()
            {
                // Port 0 lets the system pick a free loopback port. The listener is stopped at
                // once so the broker can bind the same number.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                return port;
            }
        }

        [Fact]
        public async Task PublishesStateAndCameraId()
        {
            using (var s = new Session())
            {
                await s.StartAsync();
                Assert.True(s.Service.IsBrokerRunning);
                Assert.True(s.Service.IsConnected);

                await s.Service.PublishStateAsync(2, 3);
                await s.Service.PublishCameraIdAsync("50332795");

                // The test relies on messages arriving in publish order: the state message, with
                // type 2 and state 3, comes first.
                Assert.Equal(Tuple.Create(STATE_TOPIC, "{\"type\":2,\"state\":3}"), s.Next());
                Assert.Equal(Tuple.Create("system/features/spirallo/cameraId", "50332795"), s.Next());
            }
        }

        [Fact]
        public async Task RecordingMacroWithoutSinkSendsMeasuringDirectly()
        {
            using (var s = new Session())
            {
                await s.StartAsync();
                // With no sink registered, the macro returns true and goes straight to Measuring
                // (5), with no WaitingForRecording message ahead of it.
                Assert.True(await s.Service.StartRecordingMacroAsync(1));
                Assert.Equal(Tuple.Create(STATE_TOPIC, "{\"type\":1,\"state\":5}"), s.Next());
            }
        }

        /// <summary>
        /// With a sink registration the macro parks in WaitingForRecording (4) and goes on to
        /// Measuring (5) only after feedback; without feedback it gives up after the timeout.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task RecordingMacroWithSinkWaitsForFeedback(bool feedback)
        {
            using (var s = new Session())
            {
                await s.StartAsync();
                await s.RegisterSinkAsync();
                // Set after registration and before the macro starts. Ten seconds leaves room for
                // the reply, and half a second lets the no-feedback run end quickly.
                s.Service.FeedbackTimeout = TimeSpan.FromSeconds(feedback ? 10 : 0.5);

                // Not awaited yet, so the test can read the waiting state and answer while the
                // macro is still pending.
                Task<bool> macro = s.Service.StartRecordingMacroAsync(2);
                Assert.Equal(Tuple.Create(STATE_TOPIC, "{\"type\":2,\"state\":4}"), s.Next());
                if (feedback)
                    await s.PublishAsync("system/features/spirallo/feedback", "ok");

                Assert.Equal(feedback, await macro);
                if (feedback)
                    Assert.Equal(Tuple.Create(STATE_TOPIC, "{\"type\":2,\"state\":5}"), s.Next());
                else
                    Assert.Empty(s.Seen);
            }
        }
    }
}
