/*
 * Plays a QuickTime/MP4 file through a GStreamer pipeline and records the CAN frames carried in
 * its H.264 SEI messages as text lines. The constructor builds the pipeline, attaches a bus watch
 * and a buffer probe on the h264parse output, and creates the GLib main loop. Run then plays the
 * pipeline and blocks on that loop until BusHandler quits it at end of stream or on an error. Each
 * probed buffer is split with H264NalParser, its SEI units are parsed with H264SeiParser, and
 * every decoded frame is appended to SeiDataOutput in the format IndexGenerator reads back.
 */
using TORLATIX.Core.Logs;
using System;
using System.Text;
using System.Threading;

namespace ValvaRia.VideoMetadataGrabber
{

    public class H264VideoMetadataGrabber
    {
        public string LogFilePath { get { return _logger.LogFilePath; } }
        public bool ReachedEndOfStream { get; private set; }
        public bool HadReadError { get; private set; }

        private ILogger _logger = Logger.Get("H264VideoMetadataGrabber", VXComponent.VXPackageCore);

        /// <summary>
        /// Filled by the probe callback while Run is blocked. Each line has the form "SEI frame N,
        /// pts P, ts T, canid 0x..., data 0x...".
        /// </summary>
        public StringBuilder SeiDataOutput { get; set; } = new StringBuilder();
        private Gst.Pipeline _pipeline;
        private GLib.MainLoop _mainLoop;
        /// <summary>
        /// Counts the buffers seen by the probe, starting at 1. It is incremented with Interlocked
        /// because pad probes run on a GStreamer streaming thread, not on the caller's thread.
        /// </summary>
        long _frameNumber = 0;

        public H264VideoMetadataGrabber(string filePath)
        {
            const string ENVIRONMENT_VARIABLE_PATH = "C:\\Program Files (x86)\\Contoso\\Assemblies\\x64\\gstreamer";
            string x64Path = ENVIRONMENT_VARIABLE_PATH;
            var pathEnv = Environment.GetEnvironmentVariable("PATH");
            // A backslash separator identifies Windows. There the GStreamer directories are placed
            // ahead of the existing PATH so their native libraries are found before
            // Gst.Application.Init runs.
            if (System.IO.Path.DirectorySeparatorChar == '\\') // Windows only: elsewhere the libraries come from the system
            Environment.SetEnvironmentVariable("PATH", $@"{x64Path};{pathEnv};C:\Program Files (x86)\Contoso\Assemblies\gstreamer\");

            SeiDataOutput.Clear();
            Gst.Application.Init();
            // The path is quoted so that spaces survive launch parsing. Decoded frames go to
            // fakesink and are discarded, so the pipeline only serves to drive buffers past the
            // parser.
            string fileSrcElement = "filesrc location=" + '"' + NormalizeFilePath(filePath) + '"' + " ! qtdemux name=demux ! h264parse name=h264parser ! avdec_h264 ! videoconvert ! fakesink";
            _pipeline = (Gst.Pipeline)Gst.Parse.Launch(fileSrcElement);
            if (_pipeline == null)
            {
                _logger.Error($"Pipeline creation failed.");
            }
            // The watch only fires while the GLib main loop created below is running.
            _ = _pipeline.Bus.AddWatch(BusHandler);

            var parser = ((Gst.Bin)_pipeline).GetByName("h264parser");
            var parserSrcPad = parser?.GetStaticPad("src");
            if (parserSrcPad == null)
            {
                _logger.Error($"Failed to get h264parser src pad.");
            }
            else
            {
                // The probe sees each buffer on the parser's source pad, after h264parse and
                // before decoding.
                _ = parserSrcPad.AddProbe(
                   Gst.PadProbeType.Buffer,
                   new Gst.PadProbeCallback(OnH264ParseBuffer));
            }
            _mainLoop = new GLib.MainLoop();
        }

        public void Run()
        {
            try
            {
                // SetState only starts playback; _mainLoop.Run blocks until BusHandler calls Quit,
                // and only then is the pipeline set to Null and disposed.
                _pipeline.SetState(Gst.State.Playing);
                _mainLoop.Run();
                _pipeline.SetState(Gst.State.Null);
                _pipeline.Dispose();
            }
            catch (Exception ex)
            {
                // Any exception raised while running is logged and recorded through HadReadError
                // rather than rethrown.
                HadReadError = true;
                _logger.Exception(ex, "");
            }
        }

        string NormalizeFilePath(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                _logger.Error($"File path cannot be null or empty.");
            }
            // Backslashes become forward slashes before the path is placed in the launch string.
            return filePath.Replace(@"\", @"/");
        }

        bool BusHandler(Gst.Bus bus, Gst.Message msg)
        {
            switch (msg.Type)
            {
                case Gst.MessageType.Eos:
                    _logger.Info("End of stream");
                    ReachedEndOfStream = true;
                    _mainLoop.Quit();
                    break;
                case Gst.MessageType.Error:
                    msg.ParseError(out GLib.GException err, out string dbg);
                    HadReadError = true;
                    // An error also ends the loop, so Run returns with HadReadError set and
                    // ReachedEndOfStream still false.
                    _logger.Error(err.Message + ": "+ dbg);
                    _mainLoop.Quit();
                    break;
                default:
                    _logger.Info($"Message received: {msg.Type}");
                    break;
            }
            // Returning true keeps the watch installed for later messages.
            return true;
        }

        private Gst.PadProbeReturn OnH264ParseBuffer(Gst.Pad pad, Gst.PadProbeInfo info)
        {
            var buffer = info.Buffer;
            if (buffer == null)
            {
                return Gst.PadProbeReturn.Ok;
            }

            Gst.MapInfo map = new ();
            // A failed map flags a read error but still lets the buffer pass downstream.
            if (!buffer.Map(ref map, Gst.MapFlags.Read))
            {
                HadReadError = true;
                _logger.Error($"Failed to map buffer.");
                return Gst.PadProbeReturn.Ok;
            }

            try
            {
                byte[] data = map.Data;

                // A buffer without a timestamp carries GStreamer's all-ones clock value, which
                // IndexGenerator.ParsePts treats as unknown.
                ulong pts = buffer.Pts;

                long frame = Interlocked.Increment(ref _frameNumber);

                // Data leaving h264parse is read as AVCC with 4-byte length prefixes.
                var nalus = ValvaRia.VideoMetadataGrabber.H264NalParser.ParseAvcc(data, 4);
                foreach (var nal in nalus)
                {
                    if (nal.Type == ValvaRia.VideoMetadataGrabber.H264NaluType.SEI)
                    {
                        var sei = ValvaRia.VideoMetadataGrabber.H264SeiParser.ParseSeiRbsp(nal.Rbsp.Span);
                        foreach (var m in sei)
                        {
                            // Only user_data_unregistered messages with a full 24-byte payload
                            // become output lines.
                            if (ValvaRia.VideoMetadataGrabber.H264SeiParser.TryParseCanSei(m, pts, out var frameData, true) ||
                                ValvaRia.VideoMetadataGrabber.H264SeiParser.TryParseCanSei(m, pts, out frameData, false))
                            {
                                // CanId and Data are zero-padded to 8 and 16 hex digits;
                                // IndexGenerator.DecodeMeterCount relies on the 16 data digits.
                                string data_string = $"SEI frame {frame}, pts {frameData.Pts}, ts {frameData.Timestamp}, canid 0x{(long)frameData.CanId:X8}, data 0x{(long)frameData.Data:X16}";
                                SeiDataOutput.AppendLine(data_string);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HadReadError = true;
                _logger.Exception(ex, "");
            }
            finally
            {
                // Unmapping in finally releases the mapping even when parsing throws.
                buffer.Unmap(map);
            }
            // Ok lets every buffer continue downstream unchanged.
            return Gst.PadProbeReturn.Ok;
        }
    }
}
