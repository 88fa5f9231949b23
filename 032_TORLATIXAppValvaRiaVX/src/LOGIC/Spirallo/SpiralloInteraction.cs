/*
 * Launches an external program for the section shown in the active form and then serves it over a
 * message channel. StartInterface checks for a project, the executable and a current section. It
 * then picks a free loopback port and opens a ZmqSpiralloCommunication on it. Next it writes the
 * startup settings, including that port, as JSON into a shared documents folder, and starts the
 * process. Through the channel, preview and recording requests are relayed to a lazily created
 * SpiralloVideoRecorderHost, and each reply is sent back. Project and section messages from
 * Messaging are forwarded to the channel. All state is static and shared. StopInterface disposes
 * the channel and recorder, and StartInterface runs it first so only one session exists.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using TORLATIX.LaserScan.DataExchange.Models.ZmqClientCommunication;
using TORLATIX.LaserScan.Reporting;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.VX.ZMQData.Client;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Unfolding;
using System;
using TORLATIX.ValvaRiaAPI.Common.VisionCapture.RIBSDeviceSharedTypes;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Windows.Forms;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Spirallo
{
    public class SpiralloInteraction
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.SpiralloInteraction";
        private const string SpiralloAppFolder = "ValvaRia.Spirallo2";
        private const string StartupSettingsFileName = "spirallo_startup.json";

        private static readonly TORLATIX.Core.Logs.ILogger logger = TORLATIX.Core.Logs.Logger.Get<SpiralloInteraction>(TORLATIX.Core.Logs.VXComponent.LaserScanDataExchange);
        /// <summary>
        /// Serializes access to _zmqCommunication. StartInterface, StopInterface and HandleMessage
        /// all take it.
        /// </summary>
        private static readonly object _zmqCommunicationLock = new object();
        
        private static ISpiralloCommunication _zmqCommunication;
        /// <summary>
        /// Primary key of the last section sent, so HandleMessage can skip notifications when the
        /// same section is activated again.
        /// </summary>
        private static Guid _previousSectionPk = Guid.Empty;
        /// <summary>
        /// Created on the first preview request. It is disposed and cleared by a stop-recording
        /// request or by StopInterface.
        /// </summary>
        private static SpiralloVideoRecorderHost _hostRecorder;

        private static string SpiralloSharedDirectory => System.IO.Path.Combine(TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath, SpiralloAppFolder);
        private static string SpiralloStartupSettingsFilePath => System.IO.Path.Combine(SpiralloSharedDirectory, StartupSettingsFileName);

        /// <summary>
        /// True only when a recorder host with a capture object exists and its state is Preview or
        /// later in VCCaptureState order.
        /// </summary>
        public static bool IsRecorderActive
        {
            get
            {
                if (_hostRecorder?.Recorder?.VCR == null)
                {
                    return false;
                }

                return _hostRecorder.Recorder.VCR.State >= VCCaptureState.Preview;
            }
        }

        public static void StartInterface()
        {
            // Nothing happens without an open project, because TryPreparingSettings dereferences
            // WCProject.CurrentProject.
            if (WCProject.CurrentProject == null)
            {
                return;
            }

            var applicationPath = TORLATIXCommon.Application.Environment.ValvaRiaSpiralloVxFullPath;

            if (!File.Exists(applicationPath))
            {
                TORLATIX.Core.ProgressNotification.ProgressSimple(null, 1, TORLATIX.Core.Translation.Msg(CLASS_NAME, "Run_ValvaRiaSpirallo", "ValvaRia Spiral Laser is not installed, please check your installation"));
                return;
            }

            if (!TryPreparingSettings(out SpiralloStartupSettings messageToSend))
            {
                VXMessageBox.Show(Core.Translation.Msg(CLASS_NAME, "Run_ValvaRiaSpirallo_NoSectionSelected", "No section selected. Please select a section to run ValvaRia Spiral Laser."), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // Get a free port
                TcpListener l = new TcpListener(IPAddress.Loopback, 0);
                // Binding to port 0 lets the operating system pick a free port. The listener is
                // stopped right after reading the port so the port is released for the
                // communication object.
                l.Start();
                int port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();

                // The port travels to the launched program only through the serialized settings
                // file.
                messageToSend.VxConnectionPort = port;

                lock (_zmqCommunicationLock)
                {
                    // StopInterface takes the same lock again, which Monitor allows on the same
                    // thread. It disposes any earlier channel and recorder before the new ones
                    // replace them.
                    StopInterface();
                    _previousSectionPk = messageToSend.SpiralloApplication.PipePrimaryKey;
                    _zmqCommunication = new ZmqSpiralloCommunication(port);
                    _zmqCommunication.VideoPreviewRequested += VideoPreviewRequested;
                    _zmqCommunication.StopVideoRecordingRequested += StopVideoRecordingRequested;
                    _zmqCommunication.PauseVideoRecordingRequested += PauseVideoRecordingRequested;
                    _zmqCommunication.StartVideoRecordingRequested += StartVideoRecordingRequested;
                    _zmqCommunication.ResumeVideoRecordingRequested += ResumeVideoRecordingRequested;

                    // HandleMessage is subscribed only here and removed in StopInterface. Because
                    // StopInterface runs first, a repeated start does not subscribe twice.
                    Messaging.NewMessage += HandleMessage;

                    // Started before the settings file is written and the process launched, so the
                    // channel exists by the time the port becomes readable.
                    _zmqCommunication.Start();
                }

                Directory.CreateDirectory(SpiralloSharedDirectory);

                var writeOptions = new JsonSerializerOptions
                {
                    WriteIndented = true
                };

                // Overwrites any settings file left by an earlier start.
                File.WriteAllText(SpiralloStartupSettingsFilePath, JsonSerializer.Serialize(messageToSend, writeOptions));

                logger.Info($"Starting ValvaRia Spirallo from path {applicationPath}");
                // Fire and forget: the process is not awaited or tracked.
                Process.Start(new ProcessStartInfo()
                {
                    FileName = applicationPath
                });
            }
            catch (Exception ex)
            {
                // Any failure in port lookup, channel setup, file writing or launching tears down
                // the partly built session before the user is notified.
                StopInterface();
                TORLATIX.Core.ProgressNotification.ProgressSimple(null, 1, TORLATIX.Core.Translation.Msg(CLASS_NAME, "Run_ValvaRiaSpirallo_Failed", "ValvaRia Spiral Laser could not be started. Please check your installation and project folder permissions."));
                logger.Exception(ex, "Failed to start ValvaRia Spirallo");
            }
        }

        /// <summary>
        /// Sends back the result of StopRecording and then disposes the host, so the next preview
        /// request builds a new one. Without a host, a failure result is sent so the requester
        /// always gets a reply.
        /// </summary>
        private static void StopVideoRecordingRequested(object sender, EventArgs e)
        {
            if (_hostRecorder != null)
            {
                var stopRecording = _hostRecorder.StopRecording();
                _hostRecorder.Dispose();
                _hostRecorder = null;

                _zmqCommunication.NotifyStopPerformed(stopRecording);
            }
            else
            {
                _zmqCommunication.NotifyStopPerformed(RecorderResult.Failure("Recorder has not been initialized, execute 'InitPreview' first"));
            }
        }

        /// <summary>
        /// Same pattern as the stop handler, except that the host is kept after pausing.
        /// </summary>
        private static void PauseVideoRecordingRequested(object sender, EventArgs e)
        {
            if (_hostRecorder != null)
            {
                _zmqCommunication.NotifyPausePerformed(_hostRecorder.PauseRecording());
            }
            else
            {
                _zmqCommunication.NotifyPausePerformed(RecorderResult.Failure("Recorder has not been initialized, execute 'InitPreview' first"));
            }
        }

        private static void ResumeVideoRecordingRequested(object sender, EventArgs e)
        {
            if (_hostRecorder != null)
            {
                _zmqCommunication.NotifyResumePerformed(_hostRecorder.ResumeRecording());
            }
            else
            {
                _zmqCommunication.NotifyResumePerformed(RecorderResult.Failure("Recorder has not been initialized, execute 'InitPreview' first"));
            }
        }

        /// <summary>
        /// The first request creates the host with its window handle and device parameters. Later
        /// requests reuse that host and ignore new values until it is disposed. An already active
        /// recorder gets a failure reply. Otherwise the host is initialized with the device chosen
        /// in UISettings.
        /// </summary>
        private static void VideoPreviewRequested(object sender, VideoPreviewRequestedEventArgs e)
        {
            if (_hostRecorder == null)
            {
                _hostRecorder = new SpiralloVideoRecorderHost(e.LiveVideoWindowHandle, e.DeviceParameters);
            }

            if (IsRecorderActive)
            {
                _zmqCommunication.NotifyPreviewInitialized(RecorderResult.Failure("Recorder is already active"));
                return;
            }

            var selectedDevice = TORLATIX.ValvaRia.UISettings.Current.LiveVideo_UseDevice;
            _zmqCommunication.NotifyPreviewInitialized(_hostRecorder.Init(selectedDevice));
        }

        /// <summary>
        /// Forwards the path supplied by the request to StartRecording, or replies with a failure
        /// when no preview was set up.
        /// </summary>
        private static void StartVideoRecordingRequested(object sender, StartVideoRecordingRequestedEventArgs e)
        {
            if (_hostRecorder != null)
            {
                _zmqCommunication.NotifyStartPerformed(_hostRecorder.StartRecording(e.RecordingPath));
            }
            else
            {
                _zmqCommunication.NotifyStartPerformed(RecorderResult.Failure("Recorder has not been initialized, execute 'InitPreview' first"));
            }
        }

        /// <summary>
        /// Does nothing when no channel exists, so repeated calls are harmless. It also disposes
        /// the recorder, which ends any recording still running through it.
        /// </summary>
        public static void StopInterface()
        {
            lock (_zmqCommunicationLock)
            {
                if (_zmqCommunication == null)
                {
                    return;
                }

                Messaging.NewMessage -= HandleMessage;

                _zmqCommunication.Dispose();
                _zmqCommunication = null;

                if (_hostRecorder != null)
                {
                    _hostRecorder.Dispose();
                    _hostRecorder = null;
                }
            }
        }

        /// <summary>
        /// Runs under the lock and ignores every message once StopInterface has cleared the
        /// channel.
        /// </summary>
        private static void HandleMessage(object sender, Messages messageType, params object[] args)
        {
            lock (_zmqCommunicationLock)
            {
                if (_zmqCommunication == null)
                {
                    return;
                }

                switch (messageType)
                {
                    case Messages.MessagePipeDataActivated:
                        {
                            if (args.Any())
                            {
                                // is an actual section model not null and only send if the data is different
                                if (args[0] is SECTION section && section?.OBJ_PK != _previousSectionPk)
                                {
                                    // When no section form is active, settings cannot be built,
                                    // and null is sent instead of skipping the notification.
                                    var newSettings = TryPreparingSettings(out var messageToSend) ? messageToSend : null;
                                    _zmqCommunication.NotifySectionChanged(newSettings);
                                    // Recorded after notifying, so the next activation of this
                                    // same section is skipped.
                                    _previousSectionPk = section?.OBJ_PK ?? Guid.Empty;
                                }
                            }
                            break;
                        }
                    case Messages.MessageProjectOpened:
                        {
                            // Unlike section activation, every project opening is forwarded, with
                            // null settings when no section is current.
                            var newSettings = TryPreparingSettings(out var messageToSend) ? messageToSend : null;
                            _zmqCommunication.NotifyProjectOpened(newSettings);
                            break;
                        }
                    case Messages.MessageProjectClosed:
                        {
                            _zmqCommunication.NotifyProjectClosed();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Returns false with null settings when the active form's model is not an
        /// ISectionObjectModel or has no current section. Otherwise it fills the settings from the
        /// current project, section, inspection and template.
        /// </summary>
        private static bool TryPreparingSettings(out SpiralloStartupSettings settings)
        {
            settings = null;

            var sectionModel = (FormBase.ActiveForm?.Model) as ISectionObjectModel;

            if (sectionModel == null || sectionModel.CurrentSection == null)
            {
                return false;
            }

            var section = sectionModel.CurrentSection;
            var inspection = sectionModel.CurrentInspection;

            settings = new SpiralloStartupSettings();
            settings.SpiralloApplication.ProjectPrimaryKey = WCProject.CurrentProject.ThisProject.PRJ_PK;
            settings.SpiralloApplication.PipePrimaryKey = section.OBJ_PK;
            settings.SpiralloApplication.ProjectPath = WCProject.CurrentProject.ProjectPath;
            settings.SpiralloApplication.VXVersion = TORLATIXCommon.Application.Version ?? string.Empty;

            var unit = "m";

            // The template unit null, "m" or "M" maps to "m". Any other value, for example "FT",
            // maps to "ft".
            switch (FormBase.ActiveForm.CurrentTemplate.Unit())
            {
                case null:
                case "m":
                case "M":
                    unit = "m";
                    break;
                default:
                    unit = "ft";
                    break;
            }

            settings.SpiralloApplication.Unit = unit;

            // Left at its default when the section has no size.
            if (section.OBJ_Size1.HasValue)
            {
                settings.SpiralloApplication.ExpectedInnerDiameterMM = Convert.ToInt32(section.OBJ_Size1);
            }

            // Any flow direction other than NodeStart counts as in flow.
            var inFlowDirection = section.OBJ_FlowDir != WCFlowDirection.NodeStart;

            // Start and end node keys follow from and to only when the section is in flow and the
            // inspection is not reversed; a null inspection counts as not reversed. For example, a
            // section from node A to node B with a reversed inspection gets start B and end A. A
            // node that is not found gives an empty string.
            if (inFlowDirection && inspection?.INS_InspectionDir != WCInspectionDirection.Reversed)
            {
                settings.SpiralloApplication.MhStartName = WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                {
                    return ctx.NODE.Where(t => t.OBJ_PK == section.OBJ_FromNode_REF).Select(t => t.OBJ_Key).FirstOrDefault();
                }) ?? string.Empty;


                settings.SpiralloApplication.MhEndName = WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                {
                    return ctx.NODE.Where(t => t.OBJ_PK == section.OBJ_ToNode_REF).Select(t => t.OBJ_Key).FirstOrDefault();
                }) ?? string.Empty;
            }
            else
            {
                settings.SpiralloApplication.MhStartName = WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                {
                    return ctx.NODE.Where(t => t.OBJ_PK == section.OBJ_ToNode_REF).Select(t => t.OBJ_Key).FirstOrDefault();
                }) ?? string.Empty;


                settings.SpiralloApplication.MhEndName = WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                {
                    return ctx.NODE.Where(t => t.OBJ_PK == section.OBJ_FromNode_REF).Select(t => t.OBJ_Key).FirstOrDefault();
                }) ?? string.Empty;
            }

            // Records only the flow direction. The inspection direction affects only the node
            // order above.
            settings.SpiralloApplication.InspInFlowDirection = inFlowDirection;

            // Fills the pre-created Contractor and Printing objects in place.
            LaserScanInteraction.FillHeaderAndContractor(settings.Contractor, settings.Printing);

            return true;
        }
    }

    /// <summary>
    /// Shape of the JSON startup file and of section and project notifications. VxConnectionPort is
    /// set only by StartInterface, so notifications built in HandleMessage carry a null port. The
    /// nested objects are created up front so TryPreparingSettings can assign their members
    /// directly.
    /// </summary>
    public class SpiralloStartupSettings
    {
        public int? VxConnectionPort { get; set; }

        public SpiralloApplicationSettings SpiralloApplication { get; set; } = new SpiralloApplicationSettings();
        public Contractor Contractor { get; set; } = new Contractor();
        public Header Printing { get; set; } = new Header();
    }
}
