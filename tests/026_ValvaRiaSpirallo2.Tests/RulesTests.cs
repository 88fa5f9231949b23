/*
 * Checks, mostly as xUnit theories, the rules behind reprocessing eligibility, video path
 * resolution, processing output checks, laser calibration reading and merging, VIF section
 * editing, ToF file content, index file provider choice and per-project colour schemes. Tests that
 * touch files build their inputs in a fresh folder from NewFolder, so rows never see each other's
 * files. Each test calls the feature class directly, with null loggers where one is needed, and
 * compares its result or exception with the row's expected value. State is carried between steps
 * only inside a test: the calibration tracker's remembered value, and the settings stub whose
 * project switch the colour scheme provider follows.
 */
using Microsoft.Extensions.Logging.Abstractions;
using ValvaRia.Spirallo2.Features;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers;
using ValvaRia.Spirallo2.Providers.Interfaces;
using Xunit;

namespace ValvaRia.Spirallo2.Tests;

/// <summary>
/// The rules the processing, calibration, VIF and ToF jobs rest on.
/// </summary>
public class RulesTests
{
	/// <summary>
	/// Each call creates a new folder under the temp path, named with a GUID in "N" form (32 hex
	/// digits, no dashes), so rows never share files; nothing here deletes it.
	/// </summary>
	private static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "spirallo2-rules-" + Guid.NewGuid().ToString("N"))).FullName;

	/// <summary>
	/// Columns are status, the measurement's recording type, the app-wide setting, whether the
	/// video and its .txt VIF exist, and the expected result. Reading the rows: Pending blocks,
	/// Failed counts as finished, a missing video blocks, and a missing VIF blocks unless the
	/// recording is Ethernet. Default follows the app setting (row 6 passes without a VIF), but an
	/// explicit Hdmi does not (row 7 is blocked even with the app set to Ethernet).
	/// </summary>
	[Theory]
	[InlineData(MeasurementStatus.Pending, VideoRecordingType.Default, VideoRecordingType.Hdmi, true, true, false)]
	[InlineData(MeasurementStatus.Completed, VideoRecordingType.Default, VideoRecordingType.Hdmi, false, true, false)]
	[InlineData(MeasurementStatus.Completed, VideoRecordingType.Default, VideoRecordingType.Hdmi, true, false, false)]
	[InlineData(MeasurementStatus.Completed, VideoRecordingType.Default, VideoRecordingType.Hdmi, true, true, true)]
	[InlineData(MeasurementStatus.Failed, VideoRecordingType.Ethernet, VideoRecordingType.Hdmi, true, false, true)]
	[InlineData(MeasurementStatus.Completed, VideoRecordingType.Default, VideoRecordingType.Ethernet, true, false, true)]
	[InlineData(MeasurementStatus.Completed, VideoRecordingType.Hdmi, VideoRecordingType.Ethernet, true, false, false)]
	public void Reprocessing_NeedsFinishedStatusVideoAndVifUnlessEthernet(MeasurementStatus status, VideoRecordingType recording, VideoRecordingType appSetting, bool video, bool vif, bool eligible)
	{
		var folder = NewFolder();
		var m = new Measurement { Status = status, RecordingType = recording, Paths = new VideoMeasurementPaths(folder, Path.Combine(folder, "M1")) };
		Directory.CreateDirectory(m.Paths.RootDirectory);
		if (video) File.WriteAllText(m.Paths.MeasurementFilePath, "");
		// The VIF is the video path with its extension changed to .txt, the same rule
		// IndexFilePath_IsTheTxtBesideTheVideo checks on the providers.
		if (vif) File.WriteAllText(Path.ChangeExtension(m.Paths.MeasurementFilePath, ".txt"), "");
		// Only the app-wide recording type is set on the settings; the factory is the real one, so
		// the checker picks the actual provider for the recording.
		var checker = new ReprocessingEligibilityChecker(NullLogger<ReprocessingEligibilityChecker>.Instance, new TORLATIX.Core.TranslationService(),
			new VideoIndexFileProviderFactory(), new SpiralloSettings { VideoRecordingHdmiOrEthernet = appSetting });

		var result = checker.Check(m);

		Assert.Equal(eligible, result.IsEligible);
		// Eligibility and reason must agree: a blocked measurement carries a BlockedReason, an
		// eligible one has none.
		Assert.Equal(eligible, result.BlockedReason == null);
	}

	/// <summary>
	/// Expected paths are relative to the temp folder and are combined with it at the assertion.
	/// With project "&lt;tmp&gt;/Proj", "Video/Sec/v.mp4" resolves to
	/// "&lt;tmp&gt;/Proj/Video/Sec/v.mp4". "../Proj2/v.mp4" would land in the sibling
	/// "&lt;tmp&gt;/Proj2" and gives null. No relative path falls back to video.mp4 in the
	/// measurement folder M1.
	/// </summary>
	[Theory]
	[InlineData("Video/Sec/v.mp4", "Proj/Video/Sec/v.mp4")]
	[InlineData("../Proj2/v.mp4", null)]
	[InlineData(null, "Proj/M1/video.mp4")]
	public void ReprocessingVideoPath_StaysInsideTheProjectFolder(string? relative, string? expected)
	{
		var folder = NewFolder();
		var project = Path.Combine(folder, "Proj");
		var m = new Measurement { VideoRelativePath = relative, Paths = new VideoMeasurementPaths(project, Path.Combine(project, "M1")) };

		var path = new ReprocessingEligibilityChecker(NullLogger<ReprocessingEligibilityChecker>.Instance, new TORLATIX.Core.TranslationService(),
			new VideoIndexFileProviderFactory(), new SpiralloSettings()).ResolveVideoPath(m);

		Assert.Equal(expected == null ? null : Path.Combine(folder, expected), path);
	}

	/// <summary>
	/// Columns are whether paths are given, whether clip.cross and clip_cs_stats.json exist, and
	/// the expected result. Output is valid only with both files, each named after the clip's base
	/// name, with or without paths.
	/// </summary>
	[Theory]
	[InlineData(true, true, true, true)]
	[InlineData(true, true, false, false)]
	[InlineData(true, false, true, false)]
	[InlineData(false, true, true, true)]
	[InlineData(false, false, false, false)]
	public void ProcessingOutput_NeedsCrossAndStatsFiles(bool withPaths, bool cross, bool stats, bool valid)
	{
		var folder = NewFolder();
		var paths = withPaths ? new VideoMeasurementPaths(folder, folder) : null;
		// Files go to the paths' OutputDirectory when paths exist, else to folder/out; the
		// validator is handed folder/out in both cases.
		var output = paths?.OutputDirectory ?? Path.Combine(folder, "out");
		Directory.CreateDirectory(output);
		if (cross) File.WriteAllText(Path.Combine(output, "clip.cross"), "");
		if (stats) File.WriteAllText(Path.Combine(output, "clip_cs_stats.json"), "");

		Assert.Equal(valid, new MeasurementProcessingOutputValidator(NullLogger<MeasurementProcessingOutputValidator>.Instance).ValidateOutput("clip.mp4", Path.Combine(folder, "out"), paths));
	}

	/// <summary>
	/// Values are read only from [LaserCalibration], matched without regard to case, with spaces
	/// around "=" and ";" comment lines ignored. A comma decimal is accepted ("0,5" gives 0.5), and
	/// an unparsable value yields to a later valid key ("Slope=abc" then "slope=2" gives 2). A
	/// section lacking either Slope or Intercept gives null; keys in another section do not count.
	/// </summary>
	[Theory]
	[InlineData("[ClipInfo]\nSlope=9\n[LaserCalibration]\n; note\nSlope = 0,5\nIntercept=-2\n", 0.5, -2.0)]
	[InlineData("[laserCalibration]\nSlope=abc\nslope=2\nINTERCEPT=3\n", 2.0, 3.0)]
	[InlineData("[LaserCalibration]\nSlope=1\n[Other]\nIntercept=2\n", null, null)]
	[InlineData("[LaserCalibration]\nSlope=1\n", null, null)]
	public void LaserCalibration_IsReadFromItsVifSection(string vif, double? slope, double? intercept)
	{
		var file = Path.Combine(NewFolder(), "video.txt");
		File.WriteAllText(file, vif);

		var calibration = LaserCalibrationParser.LoadFromVifFile(file);

		Assert.Equal(slope, calibration?.Slope);
		Assert.Equal(intercept, calibration?.Intercept);
	}

	/// <summary>
	/// Merging with 0.5 and 1 appends the section after a blank line when absent, keeps stored
	/// valid values, and replaces an unparsable one ("Intercept=x" becomes 1). Two sections fold
	/// into the first one's place, keeping Slope=2 and Intercept=3 ahead of [X]. Contradicting
	/// duplicates (Slope 2 and 3) throw InvalidDataException.
	/// </summary>
	[Theory]
	[InlineData("[ClipInfo]\nA=1\n", "[ClipInfo]\nA=1\n\n[LaserCalibration]\nSlope=0.5\nIntercept=1\n")]
	[InlineData("[LaserCalibration]\nSlope=2\nIntercept=x\n", "[LaserCalibration]\nSlope=2\nIntercept=1\n")]
	[InlineData("[LaserCalibration]\nSlope=2\n[X]\nB=1\n[LaserCalibration]\nIntercept=3\n", "[LaserCalibration]\nSlope=2\nIntercept=3\n[X]\nB=1\n")]
	[InlineData("[LaserCalibration]\nSlope=2\nIntercept=3\n", "[LaserCalibration]\nSlope=2\nIntercept=3\n")]
	[InlineData("[LaserCalibration]\nSlope=2\n[LaserCalibration]\nSlope=3\n", null)]
	public void LaserCalibration_IsMergedIntoOneSectionKeepingStoredValues(string vif, string? expected)
	{
		if (expected == null)
			Assert.Throws<InvalidDataException>(() => LaserCalibrationParser.MergeCalibration(vif, 0.5, 1));
		else
			Assert.Equal(expected, LaserCalibrationParser.MergeCalibration(vif, 0.5, 1));
	}

	/// <summary>
	/// The same camera id keeps the remembered calibration, a new id clears it, and a zero slope is
	/// refused with null and also clears the one stored before.
	/// </summary>
	[Fact]
	public void LaserCalibrationTracker_ForgetsOnCameraChangeAndZeroSlope()
	{
		var tracker = new LaserCalibrationTracker(NullLogger<LaserCalibrationTracker>.Instance);
		var calibration = new LaserCalibrationPayload { Slope = 0.5, Intercept = 1 };

		tracker.OnCameraIdChanged("A");
		Assert.Same(calibration, tracker.ProcessReceivedCalibration(calibration));
		tracker.OnCameraIdChanged("A");
		Assert.Same(calibration, tracker.LastKnownCalibration);
		tracker.OnCameraIdChanged("B");
		Assert.Null(tracker.LastKnownCalibration);
		tracker.ProcessReceivedCalibration(calibration);
		Assert.Null(tracker.ProcessReceivedCalibration(new LaserCalibrationPayload { Slope = 0, Intercept = 3 }));
		Assert.Null(tracker.LastKnownCalibration);
	}

	/// <summary>
	/// Only the [Indexing] body is replaced, keeping the file's \r\n endings; the new text's
	/// trailing blank line is dropped, and [Tail] stays after it. Without an [Indexing] section,
	/// the new text is appended as given, even without a final newline.
	/// </summary>
	[Theory]
	[InlineData("[ClipInfo]\r\nCameraId=\"C1\"\r\n[Indexing]\r\nVal00001=old\r\n[Tail]\r\nX=1\r\n", "[Indexing]\nVal00001=\"1\"\n\n",
		"[ClipInfo]\r\nCameraId=\"C1\"\r\n[Indexing]\r\nVal00001=\"1\"\r\n[Tail]\r\nX=1\r\n")]
	[InlineData("[ClipInfo]\nA=1\n", "[Indexing]\nV", "[ClipInfo]\nA=1\n[Indexing]\nV")]
	public void VifContent_ReplacesOnlyTheIndexingSection(string existing, string indexing, string expected)
	{
		Assert.Equal(expected, VifContentBuilder.Build("video.mp4", existing, indexing));
	}

	/// <summary>
	/// CameraId comes only from [ClipInfo], trimmed and unquoted; one found only in another
	/// section, or blank, gives null.
	/// </summary>
	[Theory]
	[InlineData("[ClipInfo]\nCameraId = \"C1\" \n", "C1")]
	[InlineData("[ClipInfo]\r\nCameraId=C3\r\n[Indexing]\r\n", "C3")]
	[InlineData("[ClipInfo]\nA=1\n[Other]\nCameraId=C2\n", null)]
	[InlineData("[ClipInfo]\nCameraId=\"  \"\n", null)]
	public void VifCameraId_IsReadFromClipInfo(string vif, string? id)
	{
		Assert.Equal(id, VifContentBuilder.GetCameraId(vif));
	}

	[Fact]
	public void TofData_InterpolatesTheMeterCounterAndDropsRepeats()
	{
		TofDataPoint Meter(long t, double m) => new() { Timestamp = t, MeterCounter = m };
		TofDataPoint Angle(long t, int a, double d, int? id = null) => new() { Timestamp = t, Angle = a, Distance = d, TofId = id };
		// Meter points at 100 (10) and 200 (12) anchor the counter; angle points get values by
		// linear interpolation over timestamps and are written in timestamp order. Timestamp 150
		// gives 11, 50 is held at 10 and 300 at 12. The second 150/90 point (TofId 3) is dropped
		// as a repeat, keeping TofId 2.
		var points = new[] { Angle(300, 0, 1000), Meter(200, 12), Angle(150, 90, 1500, 2), Meter(100, 10), Angle(150, 90, 1500, 3), Angle(50, 45, 2000) };
		var nl = Environment.NewLine;
		var writer = new TofDataFileWriter();

		// Distance is written divided by 1000 (1500 gives 1.5), and a missing TofId is written as
		// 0.
		Assert.Equal($"[TofData]{nl}Val0=\"10;45;2;0\"{nl}Val1=\"11;90;1.5;2\"{nl}Val2=\"12;0;1;0\"{nl}", writer.BuildContent(points));
		// Without any meter point, only the header line is written.
		Assert.Equal($"[TofData]{nl}", writer.BuildContent(points.Where(p => p.MeterCounter == null)));
	}

	/// <summary>
	/// Default and Hdmi share the default provider and Ethernet has its own. Any other value, here
	/// the cast 9, is expected to throw NotSupportedException.
	/// </summary>
	[Theory]
	[InlineData(VideoRecordingType.Default, typeof(DefaultVideoIndexFileProvider))]
	[InlineData(VideoRecordingType.Hdmi, typeof(DefaultVideoIndexFileProvider))]
	[InlineData(VideoRecordingType.Ethernet, typeof(EthernetVideoIndexFileProvider))]
	[InlineData((VideoRecordingType)9, null)]
	public void IndexFileProvider_FollowsTheRecordingType(VideoRecordingType type, Type? expected)
	{
		var factory = new VideoIndexFileProviderFactory(NullLoggerFactory.Instance);
		if (expected == null)
			Assert.Throws<NotSupportedException>(() => factory.GetVideoIndexFileProvider(type));
		else
			Assert.IsType(expected, factory.GetVideoIndexFileProvider(type));
	}

	[Fact]
	public void IndexFilePath_IsTheTxtBesideTheVideo()
	{
		var video = Path.Combine(NewFolder(), "clip.mp4");
		var index = Path.ChangeExtension(video, ".txt");
		var ethernet = new EthernetVideoIndexFileProvider();

		Assert.Equal(index, new DefaultVideoIndexFileProvider().GetVideoIndexFilePath(video));
		// The Ethernet provider throws until the .txt exists, then returns its path and leaves the
		// content untouched.
		Assert.Throws<FileNotFoundException>(() => ethernet.GetVideoIndexFilePath(video));
		File.WriteAllText(index, "kept");
		Assert.Equal(index, ethernet.GetVideoIndexFilePath(video));
		Assert.Equal("kept", File.ReadAllText(index));
	}

	/// <summary>
	/// An existing VIF is kept (true) only when the new indexing has no frames and the existing one
	/// parses with strictly rising first values ("0,5" then "1.5", with either line ending). New
	/// frames give false. Falling or equal values, an unparsable line or no existing file throw
	/// InvalidOperationException.
	/// </summary>
	[Theory]
	[InlineData("[Indexing]\nVal00001=\"0.1;1;0;0\"", null, false)]
	[InlineData("[Indexing]\n", "[Indexing]\nVal00001=\"0,5;1;x\"\nVal00002=\"1.5;2;x\"\n", true)]
	[InlineData("[Indexing]\r\n", "[Indexing]\r\nVal00001=\"0,5;1;x\"\r\nVal00002=\"1.5;2;x\"\r\n", true)]
	[InlineData("[Indexing]\n", "[Indexing]\nVal00001=\"1.5;1;x\"\nVal00002=\"0.5;2;x\"\n", null)]
	[InlineData("[Indexing]\n", "[Indexing]\nVal00001=\"1;1;x\"\nVal00002=\"1;2;x\"\n", null)]
	[InlineData("[Indexing]\n", "[Indexing]\nVal00001=\"0.5;1;x\"\nVal00002=bad\n", null)]
	[InlineData("[Indexing]\n", null, null)]
	public void EthernetRegeneration_KeepsAnExistingVifOnlyWhenNoFramesAndItIsUsable(string indexing, string? existing, bool? keep)
	{
		if (keep == null)
			Assert.Throws<InvalidOperationException>(() => EthernetVideoIndexFileProvider.ShouldUseExistingVif(indexing, existing));
		else
			Assert.Equal(keep, EthernetVideoIndexFileProvider.ShouldUseExistingVif(indexing, existing));
	}

	/// <summary>
	/// Open replaces the settings with one holding only the project path and raises the change
	/// event, as a project switch would.
	/// </summary>
	private sealed class ProjectSettings : ISpiralloApplicationSettingsProvider
	{
		public SpiralloApplicationSettings SpiralloApplicationSettings { get; set; } = new();
		public event EventHandler? SpiralloApplicationSettingsChanged;
		public void Open(string projectPath)
		{
			SpiralloApplicationSettings = new SpiralloApplicationSettings { ProjectPath = projectPath };
			SpiralloApplicationSettingsChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// The scheme saved in the first project must not show in the second. Saving there writes the
	/// only file in the new folder, which must not contain it either.
	/// </summary>
	[Fact]
	public void ColorSchemes_OfAnotherProjectDoNotFollowIntoAProjectWithoutSchemes()
	{
		var settings = new ProjectSettings();
		settings.Open(NewFolder());
		var schemes = new JsonFileColorSchemesProvider(settings);
		schemes.Save(new ColorScheme { Name = "Mine" });

		var second = NewFolder();
		settings.Open(second);
		Assert.DoesNotContain(schemes.LoadAll(), s => s.Name == "Mine");
		schemes.Save(new ColorScheme { Name = "Theirs" });
		Assert.DoesNotContain("Mine", File.ReadAllText(Directory.GetFiles(second).Single()));
	}
}
