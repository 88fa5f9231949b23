/*
 * Drives the measurement list through the main view model and the main view on the sample project:
 * adding, deleting and restoring a measurement, text and mode filters, opening a folder, typing
 * into the search box, and the licence check that disables editing. Private view fields are read
 * through reflection, and UI work runs on the UI thread with its results asserted afterwards.
 */
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using ValvaRia.Spirallo2.Features;
using ValvaRia.Spirallo2.Models;
using Xunit;

namespace ValvaRia.Spirallo2.Tests;

/// <summary>
/// The measurement list as MainView drives MainViewModel over the sample SQLite project.
/// </summary>
public class MeasurementListTests
{
	[Fact]
	public void AddDeleteUndoFilterModeAndOpenFolder_WorkOnTheProject()
	{
		SampleProject.Create(StartupTests.DocumentsRoot);
		// The folder opener starts the desktop's opener; a script of that name records the folder.
		string bin = Path.Combine(StartupTests.DocumentsRoot, "bin"), opened = Path.Combine(bin, "opened.txt");
		Directory.CreateDirectory(bin);
		// The script writes its first argument into opened.txt.
		File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
		System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open"))!.WaitForExit();
		// Putting bin first on PATH makes this script the one found; the ':' separator assumes a
		// Unix-like system.
		Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
		// The -1 starting values keep an unset count from passing as 0.
		int loaded = 0, afterAdd = 0, afterDelete = 0, afterUndo = 0, filteredOut = -1, tofCount = -1, laserAgain = 0;
		Measurement? added = null;

		StartupTests.RunOnUiThread(() =>
		{
			Assert.True(StartupTests.ConfigureServices());
			var vm = StartupTests.Services.GetRequiredService<MainViewModel>();
			StartupTests.Await(vm.OnCreate());
			loaded = vm.FilteredMeasurements.Count;

			added = StartupTests.Await(vm.AddNewMeasurement());
			afterAdd = vm.FilteredMeasurements.Count;
			// The index is taken before deleting so undo can put the measurement back at its old
			// place.
			int index = vm.Measurements.IndexOf(added!);
			Assert.True(StartupTests.Await(vm.DeleteMeasurementAsync(added!)));
			afterDelete = vm.FilteredMeasurements.Count;
			StartupTests.Await(vm.UndoDeleteMeasurementAsync(added!, index));
			afterUndo = vm.FilteredMeasurements.Count;

			// A filter text matching no measurement empties the filtered list; clearing it
			// restores the full list.
			vm.FilterText = "no such date";
			filteredOut = vm.FilteredMeasurements.Count;
			vm.FilterText = "";
			// No sample measurement is in ToF mode, so that mode shows none; back in Laser mode
			// all three show.
			vm.CurrentMode = MeasurementMode.ToF;
			tofCount = vm.FilteredMeasurements.Count;
			vm.CurrentMode = MeasurementMode.Laser;
			laserAgain = vm.FilteredMeasurements.Count;

			StartupTests.Await(vm.OpenMeasurementFolderAsync(added!));
		});

		Assert.Equal(2, loaded);
		Assert.Equal(3, afterAdd);
		Assert.True(Directory.Exists(added!.Paths.RootDirectory));
		Assert.Equal(2, afterDelete);
		Assert.Equal(3, afterUndo);
		Assert.Equal(0, filteredOut);
		Assert.Equal(0, tofCount);
		Assert.Equal(3, laserAgain);
		// The opener runs as a separate process, so the test waits up to 100 times 50 ms, five
		// seconds, for its file.
		for (int i = 0; i < 100 && !File.Exists(opened); i++) Thread.Sleep(50);
		Assert.Equal(added.Paths.RootDirectory, File.ReadAllText(opened).Trim());
	}

	[Fact]
	public void TypingInTheSearchBox_NarrowsTheList()
	{
		SampleProject.Create(StartupTests.DocumentsRoot);
		// The search text is a date in the current culture's general short date and time format.
		string typed = new DateTime(2025, 4, 10).ToString("g");
		int before = 0, after = 0;
		string searchText = "";

		StartupTests.RunOnUiThread(() =>
		{
			Assert.True(StartupTests.ConfigureServices());
			using var view = StartupTests.Services.GetRequiredService<MainView>();
			view.Show();
			var vm = (MainViewModel)typeof(MainView).GetField("_viewModel", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(view)!;
			// Loading runs after Show, so the message loop is pumped until both sample
			// measurements are listed, for up to 30 seconds.
			StartupTests.PumpUntil(() => vm.FilteredMeasurements.Count == 2, TimeSpan.FromSeconds(30));
			before = vm.FilteredMeasurements.Count;
			// As a user: click into the box right of its text (the prompt goes) and type at the caret.
			var search = (TextBox)typeof(MainView).GetField("searchMeasurements", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(view)!;
			view.Activate();
			search.Focus();
			StartupTests.PumpUntil(() => search.Focused, TimeSpan.FromSeconds(5));
			// Moving the caret to the end and replacing the empty selection inserts the text as
			// typing at the caret would.
			search.Select(search.TextLength, 0);
			search.SelectedText = typed;
			// Pumps until the filter has run and the list has shrunk.
			StartupTests.PumpUntil(() => vm.FilteredMeasurements.Count < 2, TimeSpan.FromSeconds(5));
			after = vm.FilteredMeasurements.Count;
			searchText = search.Text;
			view.Close();
		});

		Assert.Equal(2, before);
		Assert.Equal(typed, searchText);
		Assert.Equal(1, after);
	}

	[Fact]
	public void WithoutLicence_AddDeleteAndCalibrationAreRefused()
	{
		SampleProject.Create(StartupTests.DocumentsRoot);
		bool deleteAllowed = true, calibrationEnabled = true;

		StartupTests.RunOnUiThread(() =>
		{
			Assert.True(StartupTests.ConfigureServices());
			// Initializes licensing under this product name; with no licence present the view must
			// come up with editing refused.
			StartupTests.Services.GetRequiredService<IValvaRiaLicenseProvider>().Initialize("ValvaRia Spirallo2 - test");
			using var view = StartupTests.Services.GetRequiredService<MainView>();
			view.Show();
			// A condition that never holds pumps messages for the full two seconds, giving the
			// view time to finish loading.
			StartupTests.PumpUntil(() => false, TimeSpan.FromSeconds(2));
			T Field<T>(string name) => (T)typeof(MainView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(view)!;
			var list = Field<object>("listBoxMeasurements");
			// AllowDeleteAction is a non-public property of the list control's own type.
			deleteAllowed = (bool)list.GetType().GetProperty("AllowDeleteAction", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(list)!;
			calibrationEnabled = Field<Control>("toggleCalibration").Enabled;
			view.Close();
		});

		Assert.False(deleteAllowed);
		Assert.False(calibrationEnabled);
	}
}
