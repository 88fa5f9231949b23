/*
 * Checks two things of the project-backed data provider on a freshly created sample SQLite
 * project: finding an inspection's video once the project holds one, and writing a measurement
 * back and reading it again. Service calls run on the UI thread through StartupTests, and their
 * results are kept in locals so the assertions run after that thread's work returns.
 */
using CalveFen.Data.DataProvider.Legacy;
using CalveFen.Data.DataProvider.Legacy.Model;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Legacy.WCUSER;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;
using Xunit;

namespace ValvaRia.Spirallo2.Tests;

/// <summary>
/// What the measurement list does not reach of the project-backed data provider (CalveFen services
/// on the sample SQLite project): updates and the inspection's video.
/// </summary>
public class DataProviderTests
{
	/// <summary>
	/// Puts a video on the inspection directly in the sample database, bypassing the service: an
	/// observation on the inspection and a CLI media row on that observation holding the file's
	/// folder and name.
	/// </summary>
	private static void AddInspectionVideo(Guid inspection)
	{
		string folder = Path.Combine(StartupTests.DocumentsRoot, "Projects", "Sample");
		// Both meta contexts open the same project_Meta.db3 file.
		var provider = new LegacyDataProvider(
			LegacyDataProvider.GetContextOptionsSqlite<WcUserContext>(Path.Combine(folder, "project.db3")),
			LegacyDataProvider.GetContextOptionsSqlite<WcMetaContext>(Path.Combine(folder, "project_Meta.db3")),
			LegacyDataProvider.GetContextOptionsSqlite<WcMetaContext>(Path.Combine(folder, "project_Meta.db3")),
			NullLogger.Instance);
		var observation = Guid.NewGuid();
		provider.AddLegacyEntities(new[] { new SECOBS { OBS_PK = observation, OBS_Inspection_FK = inspection, OBS_SortOrder = 1 } }, DataContextCategory.Project);
		provider.AddLegacyEntities(new[] { new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = observation, OMM_Type = "CLI", OMM_Key = "1", OMM_FilePath = "00_RawData/Inspections/I1", OMM_FileName = "inspection.mpg" } }, DataContextCategory.Project);
		// The save is awaited synchronously because this helper runs inside the UI-thread
		// callback.
		provider.SaveChangesLegacyAsync(DataContextCategory.Project).GetAwaiter().GetResult();
		// Disposing the project context closes its connection before the service reads the
		// database again.
		provider._wcProjectContextLazy.Value.Dispose();
	}

	[Fact]
	public void InspectionVideo_IsFoundOnceTheInspectionHasOne()
	{
		SampleProject.Create(StartupTests.DocumentsRoot);
		GetInspectionVideoPathResult? before = null, after = null;
		string projectDirectory = "";

		StartupTests.RunOnUiThread(() =>
		{
			Assert.True(StartupTests.ConfigureServices());
			var data = StartupTests.Services.GetRequiredService<IModelDataProvider>();
			StartupTests.Await(data.LoadMeasurementsAsync());
			var measurement = data.Measurements.First();
			projectDirectory = measurement.Paths.ProjectDirectory;
			// Without a video the lookup still succeeds but reports nothing found.
			before = StartupTests.Await(data.GetInspectionVideoPath(measurement));
			AddInspectionVideo(measurement.InspectionId!.Value);
			after = StartupTests.Await(data.GetInspectionVideoPath(measurement));
		});

		Assert.True(before!.IsSuccess);
		Assert.False(before.Found);
		Assert.True(after!.Found);
		// The found path joins the project directory, the stored file path and the file name.
		Assert.Equal(Path.Combine(projectDirectory, "00_RawData/Inspections/I1", "inspection.mpg"), after.Path);
	}

	/// <summary>The status is stored as the project's measurement status and read back; the memo keeps the rest.</summary>
	[Theory]
	[InlineData(MeasurementStatus.Failed, MeasurementStatus.Failed)]
	[InlineData(MeasurementStatus.Completed, MeasurementStatus.Completed)]
	[InlineData(MeasurementStatus.Recording, MeasurementStatus.Pending)]
	public void UpdatedMeasurement_IsReadBackFromTheProject(MeasurementStatus written, MeasurementStatus read)
	{
		SampleProject.Create(StartupTests.DocumentsRoot);
		Measurement? reloaded = null;

		StartupTests.RunOnUiThread(() =>
		{
			Assert.True(StartupTests.ConfigureServices());
			var data = StartupTests.Services.GetRequiredService<IModelDataProvider>();
			StartupTests.Await(data.LoadMeasurementsAsync());
			var measurement = data.Measurements.Single(m => m.Id == "LTP-002");
			// Recording is not kept as such: it reads back as Pending, while Failed and Completed
			// round-trip unchanged.
			measurement.Status = written;
			measurement.FailureReason = "exit code 3";
			measurement.Duration = TimeSpan.FromSeconds(95);
			measurement.VideoRelativePath = "Video/Sec/run.mp4";
			StartupTests.Await(data.UpdateMeasurementAsync(measurement));
			// Loading again rebuilds the list from the project, so the reloaded object shows what
			// was stored.
			StartupTests.Await(data.LoadMeasurementsAsync());
			reloaded = data.Measurements.Single(m => m.Id == "LTP-002");
		});

		Assert.Equal(read, reloaded!.Status);
		Assert.Equal("exit code 3", reloaded.FailureReason);
		Assert.Equal(TimeSpan.FromSeconds(95), reloaded.Duration);
		Assert.Equal("Video/Sec/run.mp4", reloaded.VideoRelativePath);
	}
}
