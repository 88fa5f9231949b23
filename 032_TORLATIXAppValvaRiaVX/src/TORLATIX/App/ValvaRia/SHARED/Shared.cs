using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRiaCOMM_V4;
using ValvaRia.VideoInterfaces;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.SHARED
{
	/// <summary>
	/// The modules all of the program shares: the licence, the run mode and this run's temporary
	/// folder. Init, Maintenance and Start run once at start in that order; Exit at the end.
	/// </summary>
	public static partial class Shared
	{
		private static readonly ILogger Log = Logger.Get("Shared", VXComponent.ValvaRiaVXLib);

		/// <summary>
		/// The program only shows data: read-only start, or a licence that allows no more.
		/// </summary>
		public static bool ViewerMode { get; private set; }

		/// <summary>
		/// This run's temporary folder (one folder per process under the system's temporary folder).
		/// </summary>
		public static string TemporaryFolder { get; private set; }

		public static TORLATIX.App.ValvaRia.VX.MainForm TheMainForm => WCProject.MainForm as TORLATIX.App.ValvaRia.VX.MainForm;

		/// <summary>
		/// The program's front to the OSD device behind the video recorder; null until a recorder
		/// started it, and after StopValvaRiaCOMM.
		/// </summary>
		public static ValvaRiaCOMM ValvaRiaCOMM { get; private set; }

		public static ValvaRiaCOMM ValvaRiaCOMMInstance => ValvaRiaCOMM;

		/// <summary>
		/// The settings were restored from a backup; the main window then drops the projects whose
		/// databases cannot be reached and clears the flag.
		/// </summary>
		public static bool IsRestored { get; set; }

		/// <summary>
		/// Files the program made for this run that go when it ends (the main window deletes them on closing).
		/// </summary>
		public static List<string> TemporaryFilesToDeleteOnExit { get; } = new List<string>();

		/// <summary>
		/// The name of the layout profile of the main window's panes the user saved or chose last.
		/// </summary>
		public static string CurrentProfile
		{
			get => LayoutProfile.CurrentName;
			set => LayoutProfile.CurrentName = value;
		}

		/// <summary>
		/// Saves the main window's pane layout as the profile profileName and makes it the current one.
		/// </summary>
		public static void SaveDockmanagerSettings(string profileName)
		{
			var profile = LayoutProfile.GetByName(profileName) ?? new LayoutProfile(profileName, null);
			profile.Save(TheMainForm.DockManager);
			CurrentProfile = profile.Name;
			Log.Info("Layout profile {0} saved.", profile.Name);
		}

		/// <summary>
		/// Shows again the main window's panes the user closed (the project forms have no panes of their
		/// own, so activeChild adds none); caption is the command's text.
		/// </summary>
		public static void DockmanagerShowHiddenWindows(System.Windows.Forms.Form activeChild, string caption)
		{
			TheMainForm.DockManager.ShowAll();
			Log.Info("{0}: hidden panes shown.", caption);
		}

		/// <summary>
		/// Starts the device front for the recorder's grabber (null: no recorder, so no front). A
		/// grabber that is itself the OSD device is talked to directly; otherwise the front goes to
		/// the RPC server's device (ServerDevice).
		/// </summary>
		public static void StartValvaRiaCOMM(IclsVCR vcr)
		{
			StopValvaRiaCOMM();
			if (vcr == null)
				return;
			ValvaRiaCOMM = new ValvaRiaCOMM(vcr as IDevice ?? ServerDevice()) { vcr = vcr };
			_ = CurrentOSDPanel;
			Log.Info("Device front started for {0}.", vcr.DeviceName);
		}

		/// <summary>
		/// The RPC server's device ("CustomMQTT": the MQTT device its Mqtt settings map) over the RPC
		/// client's device service; null when the client cannot reach the server. A device the server
		/// lacks answers every read as invalid.
		/// </summary>
		public static IDevice ServerDevice() =>
			CalveFen.Rpc.ClientNet48.ValvaRiaRpcClient.Instance.TryGetServiceClient(out CalveFen.Api.FeatureInterfaces.Services.IApiDeviceService service, out _)
				? new TORLATIX.App.ValvaRia.VX.ApiDeviceProxy(service, "CustomMQTT") : null;

		public static void StopValvaRiaCOMM()
		{
			ValvaRiaCOMM = null;
		}

		private static string TemporaryRoot => Path.Combine(Path.GetTempPath(), "ValvaRiaVX");

		public static void Init(bool readOnlyMode)
		{
			TORLATIX.Net.Net.DocumentsRootPath = V9DataStructure.RootFolder;

			var license = new TORLATIXLicense(TORLATIXCommon.Application.Version);
			license.Connect(TORLATIX.Net.Net.VXKeyId);
			ValvaRiaCommon.Application.Environment.CurrentLicense = license;

			ViewerMode = readOnlyMode || license.IsViewer;
			if (!readOnlyMode)
				Directory.CreateDirectory(Path.Combine(V9DataStructure.RootFolder, "ValvaRiaVX", "Config"));

			TemporaryFolder = Path.Combine(TemporaryRoot, Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture));
			Directory.CreateDirectory(TemporaryFolder);
			Log.Info("Shared modules initialised: read-only {0}, licence {1}, viewer mode {2}.", readOnlyMode, license.KeyMode, ViewerMode);
		}

		/// <summary>
		/// Removes the temporary folders that runs which have ended left behind.
		/// </summary>
		public static void Maintenance()
		{
			if (!Directory.Exists(TemporaryRoot))
				return;
			var running = Process.GetProcesses().Select(p => p.Id.ToString(CultureInfo.InvariantCulture)).ToList();
			foreach (var folder in Directory.GetDirectories(TemporaryRoot))
			{
				if (running.Contains(Path.GetFileName(folder)))
					continue;
				try
				{
					Directory.Delete(folder, true);
				}
				catch (IOException ex)
				{
					Log.Exception(ex, "Temporary folder " + folder + " stays.");
				}
				catch (UnauthorizedAccessException ex)
				{
					Log.Exception(ex, "Temporary folder " + folder + " stays.");
				}
			}
		}

		/// <summary>
		/// Starts the shared modules. With a Turkish system culture the start keeps the invariant
		/// culture for numbers and dates, now for every thread the program starts too.
		/// </summary>
		public static void Start(bool isTurkish)
		{
			if (isTurkish)
			{
				CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
				CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("tr-TR");
			}
			Log.Info("{0} {1} started (language {2}).", TORLATIXCommon.Application.Name, TORLATIXCommon.Application.Version, TORLATIX.Core.Translation.CurrentLanguage);
		}

		public static void Exit()
		{
			if (TemporaryFolder != null && Directory.Exists(TemporaryFolder))
			{
				try
				{
					Directory.Delete(TemporaryFolder, true);
				}
				catch (IOException ex)
				{
					Log.Exception(ex, "Temporary folder " + TemporaryFolder + " stays.");
				}
			}
			Log.Info("Shared modules stopped.");
		}
	}
}
