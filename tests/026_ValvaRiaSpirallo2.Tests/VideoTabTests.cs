/*
 * Writes output files for the sample's completed measurement, then drives VideoTabViewModel on the
 * shared UI thread. Selecting the measurement loads the video and one chart point per
 * cross-section. A seek to 10 s then lands on the section at 1 m. Ignored angles are set, then
 * loaded back. WriteProcessedMeasurement is also used by the 3D tab test.
 */
using System.Globalization;
using Microsoft.Extensions.DependencyInjection;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;
using ValvaRia.Spirallo2.ViewModels;
using Xunit;

namespace ValvaRia.Spirallo2.Tests;

/// <summary>
/// The video tab as the view drives it when a processed measurement is selected.
/// </summary>
public class VideoTabTests
{
	/// <summary>
	/// Writes a processed measurement's files: the video, the cross-section file (an ellipse, sampled
	/// between whole degrees, every 5 cm over 2 m, 10 % wider than high) and the video index (1 s per 10 cm).
	/// </summary>
	internal static void WriteProcessedMeasurement(Measurement m)
	{
		Directory.CreateDirectory(m.Paths.OutputDirectory);
		// The video holds 16 zero bytes; the test checks only that its path is resolved.
		File.WriteAllBytes(m.Paths.MeasurementFilePath, new byte[16]);
		var lines = new List<string>();
		// s from 0 to 40 gives 41 sections at 0.00 to 2.00 m, which is where the 41 chart points
		// come from.
		for (int s = 0; s <= 40; s++)
		{
			var points = Enumerable.Range(0, 360).Select(a => string.Format(CultureInfo.InvariantCulture, "{0:F4};{1:F4}",
				0.165 * Math.Cos((a + 0.5) * Math.PI / 180), 0.15 * Math.Sin((a + 0.5) * Math.PI / 180)));
			// Each line is "distance:" followed by 360 "x;y" points joined by "|", all in
			// invariant culture so the decimal point is a dot.
			lines.Add(string.Format(CultureInfo.InvariantCulture, "{0:F2}:", s * 0.05) + string.Join("|", points));
		}
		File.WriteAllLines(m.Paths.CrossFilePath, lines);
		File.WriteAllLines(m.Paths.IndexFilePath, Enumerable.Range(0, 21).Select(i => string.Format(CultureInfo.InvariantCulture, "{0};{1:F1}", i, i * 0.1)));
	}

	[Fact]
	public void SelectingAProcessedMeasurement_LoadsVideoAndChart_SeeksAndKeepsIgnoredAngles()
	{
		SampleProject.Create(StartupTests.DocumentsRoot);
		VideoTabViewModel? vm = null;
		string? video = null;
		int chartPoints = 0;
		float crossWidth = 0, crossHeight = 0;
		string distance = "", ovality = "";
		List<AngularRange>? reloaded = null;

		StartupTests.RunOnUiThread(() =>
		{
			Assert.True(StartupTests.ConfigureServices());
			var data = StartupTests.Services.GetRequiredService<IModelDataProvider>();
			StartupTests.Await(data.LoadMeasurementsAsync());
			// Single requires the sample to hold exactly one completed measurement.
			var measurement = data.Measurements.Single(m => m.Status == MeasurementStatus.Completed);
			WriteProcessedMeasurement(measurement);

			vm = StartupTests.Services.GetRequiredService<VideoTabViewModel>();
			vm.SelectedMeasurement = measurement;
			// Video and chart load asynchronously, so both are waited for.
			StartupTests.PumpUntil(() => vm.IsVideoAvailable && vm.ChartData.Count > 0, TimeSpan.FromSeconds(20));
			video = vm.ResolvedVideoPath;
			chartPoints = vm.ChartData.Count;

			vm.UpdatePositionFromVideoTime(10_000);
			StartupTests.PumpUntil(() => vm.DistanceValue != "--", TimeSpan.FromSeconds(5));
			distance = vm.DistanceValue;
			ovality = vm.OvalityValue;
			// Only the extents of the displayed points are compared, and these must keep the
			// ellipse wider than it is high.
			var cross = vm.GenerateCrossSectionFromRadii(vm.CurrentRadiiMM, 100, 100, 80).DisplayedPoints;
			crossWidth = cross.Max(p => p.X) - cross.Min(p => p.X);
			crossHeight = cross.Max(p => p.Y) - cross.Min(p => p.Y);

			vm.SetIgnoredAngles([new AngularRange(80, 100)]);
			// Loading right after setting checks that the range survives a round trip through
			// storage.
			vm.LoadIgnoredAngles();
			reloaded = vm.IgnoredAngles;
		});

		Assert.EndsWith("video.mp4", video);
		Assert.Equal(41, chartPoints);
		Assert.Equal("1.00 m", distance);
		// (Dmax - Dmin) / (Dmax + Dmin) of 330 x 300 mm.
		Assert.Equal("4.8 %", ovality);
		Assert.True(crossWidth > crossHeight * 1.05, $"{crossWidth} x {crossHeight}");
		Assert.Equal("80-100", string.Join(",", reloaded!.Select(r => $"{r.From}-{r.To}")));
	}
}
