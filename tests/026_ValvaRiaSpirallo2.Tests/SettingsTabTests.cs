/*
 * Drives the settings tab view model on the UI thread over a freshly built sample project. Results
 * are read back through the settings provider, the measurement's settings.json and a newly
 * configured service set. Most tests go through WithSettingsTab: create the project, configure
 * services, load measurements, then hand the view model and the list to the body. Values are
 * captured into locals inside the UI-thread run and asserted after it returns. The dark-mode
 * toggle test instead opens the main view and reaches its private fields by reflection.
 */
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Microsoft.Extensions.DependencyInjection;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;
using ValvaRia.Spirallo2.ViewModels;
using Xunit;

namespace ValvaRia.Spirallo2.Tests;

/// <summary>
/// The settings tab's view model as the program joins it, over the sample project: the app settings
/// file beside the startup file, the per-measurement settings.json and the project's colour schemes.
/// </summary>
public class SettingsTabTests
{
	private static string AppSettingsFile => Path.Combine(StartupTests.DocumentsRoot, "ValvaRia.Spirallo2", "spirallo_settings.json");

	/// <summary>Runs the body on the UI thread with the services of a fresh start and the project's measurements.</summary>
	private static void WithSettingsTab(Action<SettingsTabViewModel, IReadOnlyList<Measurement>> body)
	{
		// The project is rebuilt before services are configured, so each test starts from the same
		// databases and startup file.
		SampleProject.Create(StartupTests.DocumentsRoot);
		StartupTests.RunOnUiThread(() =>
		{
			Assert.True(StartupTests.ConfigureServices());
			var data = StartupTests.Services.GetRequiredService<IModelDataProvider>();
			StartupTests.Await(data.LoadMeasurementsAsync());
			// The measurements are copied into a list so the body can index them.
			body(StartupTests.Services.GetRequiredService<SettingsTabViewModel>(), data.Measurements.ToList());
		});
	}

	[Fact]
	public void MeasurementAndAppSettings_AreSavedLoadedAndReset()
	{
		// Steps: slope 1.5 is saved for the measurement with calibration off, then calibration on
		// is saved app-wide, then slope 9 is left unsaved. Reloading gives slope 1.5 back, the
		// app-level calibration reads true, and the second measurement returns null. After a
		// reset, the measurement file holds calibration true and the app settings hold opacity 50,
		// scheme "Default" and interface "Auto".
		bool? measured = null, other = true;
		bool appCalibration = false;
		double slope = 0;
		string? measurementFile = null;
		SpiralloSettings? afterReset = null;

		WithSettingsTab((vm, measurements) =>
		{
			vm.LoadSettingsForMeasurement(measurements[0]);
			vm.Settings.Slope = 1.5;
			vm.Settings.Intercept = 2.5;
			vm.Settings.EnableCameraCalibration = false;
			vm.SaveSettings();
			vm.Settings.EnableCameraCalibration = true;
			vm.SaveAppSettings();
			vm.Settings.Slope = 9;

			measured = vm.LoadSettingsForMeasurement(measurements[0]);
			slope = vm.Settings.Slope;
			appCalibration = vm.GetAppLevelCalibration();
			other = vm.LoadSettingsForMeasurement(measurements[1]);

			vm.LoadSettingsForMeasurement(measurements[0]);
			vm.Settings.GridOpacityPercent = 10;
			vm.Settings.ActiveColorSchemeName = "Rainbow";
			vm.ResetToDefaults();
			measurementFile = File.ReadAllText(Path.Combine(measurements[0].Paths.RootDirectory, "settings.json"));
			afterReset = StartupTests.Services.GetRequiredService<ISettingsDataProvider>().LoadSettings();
		});

		Assert.False(measured);
		Assert.Equal(1.5, slope);
		Assert.True(appCalibration);
		Assert.Null(other);
		Assert.Contains("\"EnableCameraCalibration\": true", measurementFile);
		Assert.Equal(50, afterReset!.GridOpacityPercent);
		Assert.Equal("Default", afterReset.ActiveColorSchemeName);
		Assert.True(afterReset.EnableCameraCalibration);
		Assert.Equal("Auto", afterReset.MulticastInterface);
	}

	[Fact]
	public void NetworkInterface_IsDetectedFromTheMulticastStreamAndSaved()
	{
		List<string>? available = null;
		string? detected = null, saved = null;
		bool autoAvailable = false, unknownAvailable = true;

		WithSettingsTab((vm, _) =>
		{
			available = vm.GetAvailableNetworkInterfaces();
			autoAvailable = vm.IsMulticastInterfaceAvailable("Auto");
			unknownAvailable = vm.IsMulticastInterfaceAvailable("no-such-nic");
			// The camera's stream (appsettings: 239.0.0.1:5004) sent on the first interface.
			var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => available.Contains(n.Name));
			// Sends the camera stream through the first listed interface's IPv4 address; with none
			// found, the system chooses the route.
			using var sender = new UdpClient(AddressFamily.InterNetwork);
			if (nic != null)
				sender.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface,
					nic.GetIPProperties().UnicastAddresses.First(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Address.GetAddressBytes());
			var detection = vm.RefreshNetworkInterfaceStatusAsync();
			// Sends a two-byte datagram to the group and pumps for 100 ms, up to 15 times or until
			// detection ends, so detection has traffic to see.
			for (int i = 0; i < 15 && !detection.IsCompleted; i++)
			{
				sender.Send(new byte[] { 0x80, 0x21 }, 2, new IPEndPoint(IPAddress.Parse("239.0.0.1"), 5004));
				StartupTests.PumpUntil(() => detection.IsCompleted, TimeSpan.FromMilliseconds(100));
			}
			detected = StartupTests.Await(detection);
			vm.SetMulticastInterface(detected ?? "");
			saved = StartupTests.Services.GetRequiredService<ISettingsDataProvider>().LoadSettings().MulticastInterface;
		});

		Assert.True(autoAvailable);
		Assert.False(unknownAvailable);
		// Without an interface that takes multicast the stream cannot arrive and detection gives none.
		Assert.Equal(available!.FirstOrDefault(), detected);
		// An empty selection is saved as "Auto".
		Assert.Equal(detected ?? "Auto", saved);
	}

	[Fact]
	public void ColourSchemes_AreSavedRenamedLoadedAndDeleted()
	{
		string? added = null, activeAfterRename = null, activeAfterDelete = null;
		IReadOnlyList<string>? namesAfterSave = null, namesAfterDelete = null;
		Color loadedFirst = Color.Empty, defaultFirst = Color.Empty;
		Exception? builtInRefused = null;

		WithSettingsTab((vm, _) =>
		{
			// User schemes left from earlier runs are deleted first, so the list starts with the
			// four built-ins and the new scheme is "Custom 1".
			foreach (var name in vm.SchemeNames.Where(n => !vm.IsBuiltInScheme(n)).ToList()) vm.DeleteColorScheme(name);
			added = vm.AddNewColorScheme();
			vm.UpdateColorStops([new ColorStop { PositionPercent = -10, Color = Color.Red }, new ColorStop { PositionPercent = 10, Color = Color.Blue }]);
			// The save list then holds both "Custom 1" and "Mine". Saving under the built-in
			// "Default" throws InvalidOperationException, and deleting the active "Pipe" falls
			// back to "Default".
			vm.SaveColorScheme("Mine");
			namesAfterSave = vm.SchemeNames;
			vm.RenameColorScheme("Mine", "Pipe");
			activeAfterRename = vm.Settings.ActiveColorSchemeName;
			vm.LoadColorScheme("Default");
			defaultFirst = vm.Settings.ActiveColorStops[0].Color;
			vm.LoadColorScheme("Pipe");
			loadedFirst = vm.Settings.ActiveColorStops[0].Color;
			builtInRefused = Record.Exception(() => vm.SaveColorScheme("Default"));
			vm.DeleteColorScheme("Pipe");
			activeAfterDelete = vm.Settings.ActiveColorSchemeName;
			// A fresh provider reads the project's scheme file again.
			Assert.True(StartupTests.ConfigureServices());
			namesAfterDelete = StartupTests.Services.GetRequiredService<SettingsTabViewModel>().SchemeNames;
		});

		Assert.Equal("Custom 1", added);
		Assert.Equal(["Default", "Heat Map", "Grayscale", "Rainbow", "Custom 1", "Mine"], namesAfterSave);
		Assert.Equal("Pipe", activeAfterRename);
		Assert.Equal(Color.Black.ToArgb(), defaultFirst.ToArgb());
		Assert.Equal(Color.Red.ToArgb(), loadedFirst.ToArgb());
		Assert.IsType<InvalidOperationException>(builtInRefused);
		Assert.Equal("Default", activeAfterDelete);
		Assert.Equal(["Default", "Heat Map", "Grayscale", "Rainbow", "Custom 1"], namesAfterDelete);
	}

	[Fact]
	public void DarkModeToggle_RecolorsLabelsAndGivesTheLightColourBack()
	{
		SampleProject.Create(StartupTests.DocumentsRoot);
		Color light = Color.Empty, dark = Color.Empty, lightAgain = Color.Empty, formLight = Color.Empty;

		StartupTests.RunOnUiThread(() =>
		{
			Assert.True(StartupTests.ConfigureServices());
			using var view = StartupTests.Services.GetRequiredService<MainView>();
			view.Show();
			// With a predicate that is never true, PumpUntil serves to pump messages for the whole
			// span, here so the shown view can finish loading.
			StartupTests.PumpUntil(() => false, TimeSpan.FromSeconds(1));
			// The label and the toggle are private fields, reached by their field names through
			// reflection.
			object Field(object owner, string name) => owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(owner)!;
			var label = (Control)Field(view, "labelMeasurementsHeader");
			var toggle = (ToggleSwitch)Field(Field(view, "settingsTabView"), "toggleDarkMode");
			light = label.ForeColor;
			toggle.IsOn = true;
			StartupTests.PumpUntil(() => false, TimeSpan.FromMilliseconds(300));
			dark = label.ForeColor;
			toggle.IsOn = false;
			StartupTests.PumpUntil(() => false, TimeSpan.FromMilliseconds(300));
			lightAgain = label.ForeColor;
			formLight = view.ForeColor;
			view.Close();
		});

		// Dark mode turns the label white; switching back restores its first colour, which equals
		// the form's own fore colour.
		Assert.Equal(Color.White.ToArgb(), dark.ToArgb());
		Assert.Equal(light.ToArgb(), lightAgain.ToArgb());
		Assert.Equal(formLight.ToArgb(), lightAgain.ToArgb());
	}

	[Fact]
	public void DarkSkinAndExcludeAreaTemplate_AreAppliedAndKept()
	{
		string palette = "";
		bool darkSaved = false;
		List<AngularRange>? template = null, afterReset = null;

		WithSettingsTab((vm, _) =>
		{
			// Dark mode sets the WXI skin with the Darkness palette and stores DarkMode in the app
			// settings.
			vm.ApplyDarkMode(true);
			palette = UserLookAndFeel.Default.ActiveSkinName + " | " + UserLookAndFeel.Default.ActiveSvgPaletteName;
			var settings = StartupTests.Services.GetRequiredService<ISettingsDataProvider>();
			darkSaved = settings.LoadSettings().DarkMode;
			vm.ApplyDarkMode(false);

			// The template keeps ranges in order and as given, including 350-10, which runs across
			// zero; resetting empties it.
			vm.SaveExcludeAreaTemplate([new AngularRange(170, 190), new AngularRange(350, 10)]);
			template = settings.LoadSettings().IgnoredAnglesTemplate;
			vm.ResetExcludeAreaTemplate();
			afterReset = settings.LoadSettings().IgnoredAnglesTemplate;
		});

		Assert.Equal("WXI | Darkness", palette);
		Assert.True(darkSaved);
		Assert.Equal("170-190,350-10", string.Join(",", template!.Select(r => $"{r.From}-{r.To}")));
		Assert.Empty(afterReset!);
	}
}
