using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TORLATIX.Core.Logs;
using ValvaRia.VideoMetadataGrabber.App;
using Xunit;

namespace ValvaRia.VideoMetadataGrabber.Tests;

/// <summary>Runs the real GStreamer pipeline on a small MP4 made by the test (needs Debian's GStreamer).</summary>
public class GrabberTests
{
	const long StartTs = 5_000_000_000;
	static readonly string Folder = Path.Combine(Path.GetTempPath(), "vmg-tests-" + Guid.NewGuid().ToString("N"));

	/// <summary>
	/// Lazy builds the sample MP4 once for the whole class, on first use. The log folder is set
	/// before anything runs.
	/// </summary>
	static readonly Lazy<string> Mp4 = new(() =>
	{
		LoggerConfiguration.LogFolder = Path.Combine(Folder, "logs");
		// Five frames 100 ms apart, each with three records. Id 341 carries floats 2.5 to 4.5, and
		// id 1714 carries shorts 90, 45, 0, -45, -90.
		var frames = Enumerable.Range(0, 5).Select(k => new[]
		{
			new CanRecord(StartTs + k * 100_000_000L, 0, new byte[8]),
			new CanRecord(StartTs + k * 100_000_000L, 341, BitConverter.GetBytes(2.5f + 0.5f * k).Concat(new byte[4]).ToArray()),
			new CanRecord(StartTs + k * 100_000_000L, 1714, BitConverter.GetBytes((short)(90 - 45 * k)).Concat(new byte[6]).ToArray()),
		}).ToArray();
		Directory.CreateDirectory(Folder);
		return SampleVideo.CreateMp4(Path.Combine(Folder, "sample.mp4"), frames);
	});

	/// <summary>
	/// The pan column turns the shorts the other way: 90 → 270, -45 → 45. The times run 0,100 to
	/// 0,500 with a comma as the decimal separator.
	/// </summary>
	static readonly string[] ExpectedIndex =
	{
		"[Indexing]",
		"Val00000=\"0,100;2,500;0;270;90\"",
		"Val00001=\"0,200;3,000;0;315;90\"",
		"Val00002=\"0,300;3,500;0;0;90\"",
		"Val00003=\"0,400;4,000;0;45;90\"",
		"Val00004=\"0,500;4,500;0;90;90\"",
	};

	[Fact]
	public void GrabberCollectsTheSeiCanFramesOfEveryVideoFrame()
	{
		var grabber = new H264VideoMetadataGrabber(Mp4.Value);
		grabber.Run();

		Assert.True(grabber.ReachedEndOfStream);
		Assert.False(grabber.HadReadError);
		var lines = grabber.SeiDataOutput.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		// 5 frames × 3 records = 15 lines.
		Assert.Equal(15, lines.Length);
		Assert.Equal("SEI frame 1, pts 0, ts 5000000000, canid 0x00000000, data 0x0000000000000000", lines[0]);
		// 1714 is 0x6B2, and -90 as a short is 0xFFA6. The data is printed as one hex number, so
		// the short lands in the last four digits.
		Assert.Equal("SEI frame 5, pts 400000000, ts 5400000000, canid 0x000006B2, data 0x000000000000FFA6", lines[14]);
	}

	[Fact]
	public void ProgramPrintsTheIndexOfTheVideo()
	{
		var main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)!;
		var console = Console.Out;
		var output = new StringWriter();
		// The console is restored in finally, so a failure does not leave later tests writing into
		// this StringWriter.
		Console.SetOut(output);
		try { main.Invoke(null, new object[] { new[] { Mp4.Value } }); }
		finally { Console.SetOut(console); }

		Assert.Equal(ExpectedIndex, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void ProgramWithoutArgumentFailsOnTheMissingPath()
	{
		var main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)!;
		// Main reads args[0] unchecked. Reflection wraps the resulting IndexOutOfRangeException in
		// TargetInvocationException.
		var error = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { Array.Empty<string>() }));
		Assert.IsType<IndexOutOfRangeException>(error.InnerException);
	}
}
