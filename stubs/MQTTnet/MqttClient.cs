// Stand-in for MQTTnet 5: IMqttClient and its factory, handing on to Debian's libmosquitto (threaded network loop).
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Exceptions;
using MQTTnet.Formatter;

namespace MQTTnet
{
    public interface IMqttClient : IDisposable
    {
        event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;
        event Func<MqttClientConnectedEventArgs, Task> ConnectedAsync;
        event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;

        bool IsConnected { get; }

        /// <summary>
        /// Unlike MQTTnet, where ConnectAsync, PublishAsync and SubscribeAsync give result objects,
        /// these return plain tasks, and the cancellation token is ignored by every method of the
        /// client below.
        /// </summary>
        Task ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken = default);
        Task DisconnectAsync(MqttClientDisconnectOptions options, CancellationToken cancellationToken = default);
        Task PublishAsync(MqttApplicationMessage applicationMessage, CancellationToken cancellationToken = default);
        Task SubscribeAsync(MqttClientSubscribeOptions options, CancellationToken cancellationToken = default);
        Task UnsubscribeAsync(MqttClientUnsubscribeOptions options, CancellationToken cancellationToken = default);
    }

    public class MqttClientFactory
    {
        public IMqttClient CreateMqttClient()
        {
            return new MqttClient();
        }
    }

    public static class MqttClientExtensions
    {
        public static Task DisconnectAsync(this IMqttClient client, CancellationToken cancellationToken = default)
        {
            return client.DisconnectAsync(new MqttClientDisconnectOptions(), cancellationToken);
        }
    }

    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(string clientId, MqttApplicationMessage applicationMessage)
        {
            ClientId = clientId;
            ApplicationMessage = applicationMessage;
        }

        public string ClientId { get; }

        public MqttApplicationMessage ApplicationMessage { get; }
    }

    public class MqttClientConnectedEventArgs : EventArgs
    {
    }

    public class MqttClientDisconnectedEventArgs : EventArgs
    {
        public MqttClientDisconnectedEventArgs(bool clientWasConnected, Exception exception)
        {
            ClientWasConnected = clientWasConnected;
            Exception = exception;
        }

        public bool ClientWasConnected { get; }

        public Exception Exception { get; }
    }

    /// <summary>
    /// One libmosquitto handle per connection. The library's network thread calls back into this
    /// class; the events are raised one after another on the thread pool, so a handler may publish
    /// and wait without stalling the network loop.
    /// </summary>
    internal sealed class MqttClient : IMqttClient
    {
        static MqttClient()
        {
            Native.mosquitto_lib_init();
        }

        private readonly object _sync = new object();
        private readonly ConcurrentDictionary<int, TaskCompletionSource<bool>> _pending = new ConcurrentDictionary<int, TaskCompletionSource<bool>>();
        // The delegates are kept in fields so the collector does not free them while the library holds them.
        private readonly Native.ConnectCallback _onConnect;
        private readonly Native.ConnectCallback _onDisconnect;
        private readonly Native.MidCallback _onMid;
        private readonly Native.SubscribeCallback _onSubscribe;
        private readonly Native.MessageCallback _onMessage;

        private IntPtr _handle;
        private MqttClientOptions _options;
        private TaskCompletionSource<int> _connack;
        private TaskCompletionSource<bool> _disconnected;
        private Task _dispatchTail = Task.CompletedTask;
        private volatile bool _connected;
        private bool _disposed;

        public MqttClient()
        {
            _onConnect = OnConnect;
            _onDisconnect = OnDisconnect;
            _onMid = OnMid;
            _onSubscribe = OnSubscribe;
            _onMessage = OnMessage;
        }

        public event Func<MqttApplicationMessageReceivedEventArgs, Task> ApplicationMessageReceivedAsync;
        public event Func<MqttClientConnectedEventArgs, Task> ConnectedAsync;
        public event Func<MqttClientDisconnectedEventArgs, Task> DisconnectedAsync;

        public bool IsConnected => _connected;

        public async Task ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken = default)
        {
            if (options == null)
                throw new ArgumentNullException(nameof(options));
            if (_connected)
                throw new InvalidOperationException("The client is already connected.");

            await Task.Run(() => ReleaseHandle()).ConfigureAwait(false);
            _options = options;
            IntPtr handle = Native.mosquitto_new(Native.Utf8z(options.ClientId), options.CleanSession, IntPtr.Zero);
            if (handle == IntPtr.Zero)
                throw new MqttCommunicationException("libmosquitto could not create a client.");
            Native.mosquitto_int_option(handle, Native.MOSQ_OPT_PROTOCOL_VERSION,
                options.ProtocolVersion == MqttProtocolVersion.Unknown ? (int)MqttProtocolVersion.V311 : (int)options.ProtocolVersion);
            Native.mosquitto_connect_callback_set(handle, _onConnect);
            Native.mosquitto_disconnect_callback_set(handle, _onDisconnect);
            Native.mosquitto_publish_callback_set(handle, _onMid);
            Native.mosquitto_unsubscribe_callback_set(handle, _onMid);
            Native.mosquitto_subscribe_callback_set(handle, _onSubscribe);
            Native.mosquitto_message_callback_set(handle, _onMessage);
            lock (_sync)
            {
                _handle = handle;
                _connack = new TaskCompletionSource<int>(TaskCreationOptions.RunContinuationsAsynchronously);
            }

            // The TCP connect blocks, so it runs off the caller's thread.
            int rc = await Task.Run(() => Native.mosquitto_connect(handle, Native.Utf8z(options.Host), options.Port,
                (int)Math.Max(5, options.KeepAlivePeriod.TotalSeconds))).ConfigureAwait(false);
            // The keep-alive sent above is never under five seconds, so a shorter period, or zero
            // for no keep-alive, is raised to five, where MQTTnet sends the period as set.
            if (rc != Native.MOSQ_ERR_SUCCESS)
                throw new MqttCommunicationException("Connecting with the MQTT server failed: " + Native.ErrorText(rc));
            rc = Native.mosquitto_loop_start(handle);
            if (rc != Native.MOSQ_ERR_SUCCESS)
                throw new MqttCommunicationException("The network loop did not start: " + Native.ErrorText(rc));

            int code = await WaitAsync(_connack.Task).ConfigureAwait(false);
            if (code != 0)
            {
                await Task.Run(() => ReleaseHandle()).ConfigureAwait(false);
                // A refused CONNACK ends here in MqttCommunicationException, where MQTTnet throws
                // MqttConnectingFailedException with the connect result; nor is DisconnectedAsync
                // raised for the failed attempt, which MQTTnet raises with ClientWasConnected
                // false.
                throw new MqttCommunicationException("Connecting with the MQTT server failed: " + Native.ConnackText(code));
            }

            _connected = true;
            // MQTTnet's connected event args carry the connect result; these carry nothing.
            Dispatch(() => Raise(ConnectedAsync, new MqttClientConnectedEventArgs()));
        }

        public async Task DisconnectAsync(MqttClientDisconnectOptions options, CancellationToken cancellationToken = default)
        {
            IntPtr handle = _handle;
            if (handle == IntPtr.Zero || !_connected)
                return;
            var disconnected = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            _disconnected = disconnected;
            Native.mosquitto_disconnect(handle);
            await Task.WhenAny(disconnected.Task, Task.Delay(_options.Timeout)).ConfigureAwait(false);
            await Task.Run(() => Native.mosquitto_loop_stop(handle, false)).ConfigureAwait(false);
        }

        public async Task PublishAsync(MqttApplicationMessage applicationMessage, CancellationToken cancellationToken = default)
        {
            if (applicationMessage == null)
                throw new ArgumentNullException(nameof(applicationMessage));
            byte[] payload = applicationMessage.Payload.ToArray();

            int rc = Native.mosquitto_publish(CheckedHandle(), out int mid, Native.Utf8z(applicationMessage.Topic), payload.Length, payload,
                (int)applicationMessage.QualityOfServiceLevel, applicationMessage.Retain);
            Check(rc, "Publishing");
            await WaitForMidAsync(mid).ConfigureAwait(false);
        }

        public async Task SubscribeAsync(MqttClientSubscribeOptions options, CancellationToken cancellationToken = default)
        {
            // Each filter goes in its own SUBSCRIBE packet and the granted QoS is dropped, where
            // MQTTnet sends all filters in one packet and returns their result codes.
            foreach (MqttTopicFilter filter in options.TopicFilters)
            {
                int rc = Native.mosquitto_subscribe(CheckedHandle(), out int mid, Native.Utf8z(filter.Topic), (int)filter.QualityOfServiceLevel);
                Check(rc, "Subscribing to '" + filter.Topic + "'");
                await WaitForMidAsync(mid).ConfigureAwait(false);
            }
        }

        public async Task UnsubscribeAsync(MqttClientUnsubscribeOptions options, CancellationToken cancellationToken = default)
        {
            // As with subscribing, each filter takes its own UNSUBSCRIBE packet and no result
            // codes come back.
            foreach (string topic in options.TopicFilters)
            {
                int rc = Native.mosquitto_unsubscribe(CheckedHandle(), out int mid, Native.Utf8z(topic));
                Check(rc, "Unsubscribing from '" + topic + "'");
                await WaitForMidAsync(mid).ConfigureAwait(false);
            }
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            ReleaseHandle();
        }

        private IntPtr CheckedHandle()
        {
            IntPtr handle = _handle;
            if (handle == IntPtr.Zero || !_connected)
                throw new MqttCommunicationException("The client is not connected.");
            return handle;
        }

        private static void Check(int rc, string what)
        {
            if (rc != Native.MOSQ_ERR_SUCCESS)
                throw new MqttCommunicationException(what + " failed: " + Native.ErrorText(rc));
        }

        private async Task<T> WaitAsync<T>(Task<T> task)
        {
            if (await Task.WhenAny(task, Task.Delay(_options.Timeout)).ConfigureAwait(false) != task)
                throw new MqttCommunicationTimedOutException();
            return await task.ConfigureAwait(false);
        }

        private async Task WaitForMidAsync(int mid)
        {
            // The acknowledgement may come before this line runs; both sides take the same entry.
            TaskCompletionSource<bool> done = _pending.GetOrAdd(mid, NewPending);
            try
            {
                await WaitAsync(done.Task).ConfigureAwait(false);
            }
            finally
            {
                _pending.TryRemove(mid, out _);
            }
        }

        private static TaskCompletionSource<bool> NewPending(int mid)
        {
            return new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        private void ReleaseHandle()
        {
            IntPtr handle;
            lock (_sync)
            {
                handle = _handle;
                _handle = IntPtr.Zero;
            }
            if (handle == IntPtr.Zero)
                return;
            _connected = false;
            Native.mosquitto_disconnect(handle);
            Native.mosquitto_loop_stop(handle, false);
            Native.mosquitto_destroy(handle);
        }

        private void Dispatch(Func<Task> work)
        {
            lock (_sync)
            {
                _dispatchTail = _dispatchTail.ContinueWith(_ => work(), CancellationToken.None,
                    TaskContinuationOptions.None, TaskScheduler.Default).Unwrap();
            }
        }

        private static async Task Raise<T>(Func<T, Task> handlers, T args)
        {
            if (handlers == null)
                return;
            foreach (Func<T, Task> handler in handlers.GetInvocationList())
            {
                try
                {
                    await handler(args).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // Like MQTTnet, a failing handler does not stop the client.
                }
            }
        }

        private void OnConnect(IntPtr mosq, IntPtr obj, int rc)
        {
            _connack?.TrySetResult(rc);
        }

        private void OnDisconnect(IntPtr mosq, IntPtr obj, int rc)
        {
            bool wasConnected = _connected;
            _connected = false;
            // MQTTnet does not reconnect by itself; disconnecting here stops libmosquitto's retries.
            if (rc != 0)
                Native.mosquitto_disconnect(mosq);
            _disconnected?.TrySetResult(true);
            foreach (TaskCompletionSource<bool> pending in _pending.Values)
                pending.TrySetException(new MqttCommunicationException("The connection was closed."));
            // MQTTnet's disconnected args also carry a reason and the connect result; only the
            // exception is passed on here.
            Exception reason = rc == 0 ? null : new MqttCommunicationException("Connection lost: " + Native.ErrorText(rc));
            if (wasConnected)
                Dispatch(() => Raise(DisconnectedAsync, new MqttClientDisconnectedEventArgs(true, reason)));
        }

        private void OnMid(IntPtr mosq, IntPtr obj, int mid)
        {
            _pending.GetOrAdd(mid, NewPending).TrySetResult(true);
        }

        private void OnSubscribe(IntPtr mosq, IntPtr obj, int mid, int qosCount, IntPtr grantedQos)
        {
            OnMid(mosq, obj, mid);
        }

        private void OnMessage(IntPtr mosq, IntPtr obj, IntPtr messagePtr)
        {
            var native = (Native.mosquitto_message)Marshal.PtrToStructure(messagePtr, typeof(Native.mosquitto_message));
            byte[] payload = new byte[Math.Max(0, native.payloadlen)];
            if (payload.Length > 0)
                Marshal.Copy(native.payload, payload, 0, payload.Length);
            var message = new MqttApplicationMessage
            {
                Topic = Native.FromUtf8z(native.topic),
                Payload = new ReadOnlySequence<byte>(payload),
                QualityOfServiceLevel = (Protocol.MqttQualityOfServiceLevel)native.qos,
                Retain = native.retain
            };
            // MQTTnet's received args also let a handler hold back or fail the acknowledgement;
            // these carry only the client id and the message.
            var args = new MqttApplicationMessageReceivedEventArgs(_options?.ClientId, message);
            Dispatch(() => Raise(ApplicationMessageReceivedAsync, args));
        }
    }
}
