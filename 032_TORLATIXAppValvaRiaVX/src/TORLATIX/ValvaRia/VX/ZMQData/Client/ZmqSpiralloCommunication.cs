/*
 * Links the program to the laser tool over NetMQ. Callers on any thread hand outgoing frames to
 * Send, which puts them on a NetMQQueue. The poller thread that Start launches drains that queue
 * and reads the router socket, so both sockets are touched there only. Incoming messages set the
 * peer identity and are dispatched by their type frame to the request events. The program answers
 * through the Notify methods. Start must run before any Notify, because Send drops frames while
 * the queue is null, and Dispose stops the poller before it frees the sockets.
 */
using NetMQ;
using NetMQ.Sockets;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using TORLATIX.App.ValvaRia.VX.LOGIC.Spirallo;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.VX.ZMQData.Client
{
    /// <summary>
    /// The main program's end of the link to the spiral laser tool: a router socket on 127.0.0.1 at
    /// the port written into the tool's startup file. The tool connects with a dealer socket and
    /// sends heartbeats and video requests; project and section changes and the request results go
    /// back to it. Sockets are used on the poller thread only, and the request events are raised there.
    /// </summary>
    public sealed class ZmqSpiralloCommunication : ISpiralloCommunication
    {
        /// <summary>
        /// Each name is the frame after the identity in both directions; the results of the
        /// recording requests go back under the request's own name.
        /// </summary>
        private const string MSG_SECTION_CHANGED = "SectionChanged";
        private const string MSG_PROJECT_OPENED = "ProjectOpened";
        private const string MSG_PROJECT_CLOSED = "ProjectClosed";
        private const string MSG_HEARTBEAT = "Heartbeat";
        private const string MSG_INIT_PREVIEW = "InitPreview";
        private const string MSG_START_RECORDING = "StartVideoRecording";
        private const string MSG_STOP_RECORDING = "StopVideoRecording";
        private const string MSG_PAUSE_RECORDING = "PauseVideoRecording";
        private const string MSG_RESUME_RECORDING = "ResumeVideoRecording";

        private static readonly ILogger logger = Logger.Get<ZmqSpiralloCommunication>(VXComponent.LaserScanDataExchange);

        /// <summary>
        /// Fixed at construction; Start binds the router to this port on loopback only, so only a
        /// local process can connect.
        /// </summary>
        private readonly int _port;
        private RouterSocket _router;
        private NetMQQueue<string[]> _outbox;
        private NetMQPoller _poller;
        /// <summary>The tool's socket identity, known from its first message; nothing is sent before.</summary>
        private byte[] _peerIdentity;

        public ZmqSpiralloCommunication(int port)
        {
            _port = port;
        }

        public event EventHandler<VideoPreviewRequestedEventArgs> VideoPreviewRequested;
        public event EventHandler<StartVideoRecordingRequestedEventArgs> StartVideoRecordingRequested;
        public event EventHandler StopVideoRecordingRequested;
        public event EventHandler PauseVideoRecordingRequested;
        public event EventHandler ResumeVideoRecordingRequested;

        public void Start()
        {
            _router = new RouterSocket();
            _router.Bind(string.Format(CultureInfo.InvariantCulture, "tcp://127.0.0.1:{0}", _port));
            _router.ReceiveReady += OnRouterReceiveReady;

            _outbox = new NetMQQueue<string[]>();
            _outbox.ReceiveReady += OnOutboxReady;

            // The poller owns both sockets, and RunAsync starts its thread; the ReceiveReady
            // handlers, and so the request events, run on it.
            _poller = new NetMQPoller { _router, _outbox };
            _poller.RunAsync();
        }

        public void NotifySectionChanged(SpiralloStartupSettings settings) => Send(MSG_SECTION_CHANGED, JsonSerializer.Serialize(settings));

        public void NotifyProjectOpened(SpiralloStartupSettings settings) => Send(MSG_PROJECT_OPENED, JsonSerializer.Serialize(settings));

        public void NotifyProjectClosed() => Send(MSG_PROJECT_CLOSED);

        public void NotifyPreviewInitialized(RecorderResult result) => SendResult(MSG_INIT_PREVIEW, result);

        public void NotifyStopPerformed(RecorderResult result) => SendResult(MSG_STOP_RECORDING, result);

        public void NotifyStartPerformed(RecorderResult result) => SendResult(MSG_START_RECORDING, result);

        public void NotifyPausePerformed(RecorderResult result) => SendResult(MSG_PAUSE_RECORDING, result);

        public void NotifyResumePerformed(RecorderResult result) => SendResult(MSG_RESUME_RECORDING, result);

        /// <summary>
        /// A result goes back as the command name, "True" or "False" and the error text.
        /// </summary>
        private void SendResult(string command, RecorderResult result) =>
            Send(command, result.IsSuccess.ToString(), result.ErrorType ?? string.Empty);

        /// <summary>
        /// Null-conditional: before Start or after Dispose the frames are dropped without a
        /// warning.
        /// </summary>
        private void Send(params string[] frames)
        {
            _outbox?.Enqueue(frames);
        }

        private void OnOutboxReady(object sender, NetMQQueueEventArgs<string[]> e)
        {
            string[] frames = e.Queue.Dequeue();
            // Before the tool's first message no identity is known, so the frames are lost rather
            // than kept; a NotifyProjectOpened made before the first heartbeat never reaches the
            // tool.
            if (_peerIdentity == null)
            {
                logger.Warning($"ValvaRia Spirallo has not connected yet; {frames[0]} is not sent");
                return;
            }

            var message = new NetMQMessage();
            // A router socket routes by the first frame, so the identity must come before the
            // command frames.
            message.Append(_peerIdentity);
            foreach (string frame in frames)
            {
                message.Append(frame);
            }

            _router.SendMultipartMessage(message);
        }

        private void OnRouterReceiveReady(object sender, NetMQSocketEventArgs e)
        {
            NetMQMessage message = e.Socket.ReceiveMultipartMessage();
            // A message needs the identity and a type frame; a shorter one is ignored and does not
            // change the identity.
            if (message.FrameCount < 2)
            {
                return;
            }

            // The identity is replaced on every message, so outgoing frames go to whichever peer
            // spoke last.
            _peerIdentity = message[0].ToByteArray();
            string type = message[1].ConvertToString();
            try
            {
                switch (type)
                {
                    case MSG_HEARTBEAT:
                        // A heartbeat is answered by echoing it through the outbox, so the reply
                        // keeps its order behind frames already queued.
                        Send(MSG_HEARTBEAT);
                        break;
                    case MSG_INIT_PREVIEW:
                        // Frame 2 is the window handle as an invariant-culture integer, and 0 when
                        // it is absent; text that does not parse throws, the catch below logs it,
                        // and no event is raised.
                        long handle = message.FrameCount > 2 ? long.Parse(message[2].ConvertToString(), CultureInfo.InvariantCulture) : 0;
                        // Frame 3 is JSON of a two-level string-keyed dictionary of ints; when the
                        // frame is absent the event gets null.
                        var parameters = message.FrameCount > 3
                            ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, int>>>(message[3].ConvertToString())
                            : null;
                        VideoPreviewRequested?.Invoke(this, new VideoPreviewRequestedEventArgs(new IntPtr(handle), parameters));
                        break;
                    case MSG_START_RECORDING:
                        StartVideoRecordingRequested?.Invoke(this, new StartVideoRecordingRequestedEventArgs(message.FrameCount > 2 ? message[2].ConvertToString() : string.Empty));
                        break;
                    case MSG_STOP_RECORDING:
                        StopVideoRecordingRequested?.Invoke(this, EventArgs.Empty);
                        break;
                    case MSG_PAUSE_RECORDING:
                        PauseVideoRecordingRequested?.Invoke(this, EventArgs.Empty);
                        break;
                    case MSG_RESUME_RECORDING:
                        ResumeVideoRecordingRequested?.Invoke(this, EventArgs.Empty);
                        break;
                    default:
                        logger.Warning($"Unknown message {type} from ValvaRia Spirallo");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Parse errors and exceptions thrown by event handlers are logged and swallowed,
                // so the poller thread keeps serving later messages.
                logger.Exception(ex, $"Failed to handle {type} from ValvaRia Spirallo");
            }
        }

        public void Dispose()
        {
            // The poller stops before the sockets are disposed, so no handler runs on a freed
            // socket; nulling the fields makes a second Dispose do nothing.
            if (_poller != null)
            {
                _poller.Stop();
                _poller.Dispose();
                _poller = null;
            }

            _outbox?.Dispose();
            _outbox = null;
            _router?.Dispose();
            _router = null;
        }
    }
}
