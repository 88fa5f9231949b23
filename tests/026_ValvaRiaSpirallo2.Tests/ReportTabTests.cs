using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;
using ValvaRia.Spirallo2.ViewModels;
using Xunit;

namespace ValvaRia.Spirallo2.Tests;

/// <summary>
/// The report tab on a processed measurement: the report built by the engine, printed on the CUPS
/// PDF printer picked in the print dialog, and the CSV export to the file named in the save dialog.
/// </summary>
public class ReportTabTests
{
	/// <summary>CUPS-PDF writes into the home that the account database names; a changed HOME does not move it.</summary>
	private static readonly string PdfFolder = Path.Combine(AccountHome(), "PDF");

	private static string AccountHome()
	{
		using var p = Process.Start(new ProcessStartInfo("sh", "-c \"getent passwd $(id -u) | cut -d: -f6\"") { UseShellExecute = false, RedirectStandardOutput = true })!;
		var home = p.StandardOutput.ReadToEnd().Trim();
		p.WaitForExit();
		return home.Length > 0 ? home : Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
	}

	/// <summary>Starts CUPS and adds its PDF printer (printer-driver-cups-pdf) where they are missing.</summary>
	private static void EnsurePdfPrinter()
	{
		static int Run(string file, string args)
		{
			using var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true })!;
			p.WaitForExit();
			return p.ExitCode;
		}
		if (Run("lpstat", "-r") != 0 || Run("sh", "-c \"lpstat -r | grep -q 'not running'\"") == 0) { Run("cupsd", ""); Thread.Sleep(1000); }
		if (Run("lpstat", "-p PDF") != 0) Run("lpadmin", "-p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd");
	}

	/// <summary>
	/// On the UI thread: when a dialog's form opens, gives it to the handler (which fills it in and
	/// presses its button).
	/// </summary>
	internal static System.Windows.Forms.Timer WhenDialogOpens(Func<Form, bool> handler)
	{
		var timer = new System.Windows.Forms.Timer { Interval = 300 };
		timer.Tick += (_, _) =>
		{
			foreach (var form in Application.OpenForms.Cast<Form>().ToList())
			{
				if (form.Modal && handler(form)) { timer.Stop(); return; }
			}
		};
		timer.Start();
		return timer;
	}

	internal static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

	[Fact]
	public void ProcessedMeasurement_ReportIsBuiltPrintedToPdfAndExportedToCsv()
	{
		EnsurePdfPrinter();
		SampleProject.Create(StartupTests.DocumentsRoot);
		var pdfsBefore = Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder, "*.pdf").ToList() : new List<string>();
		string csvFile = Path.Combine(StartupTests.DocumentsRoot, "export", "report.csv");
		if (File.Exists(csvFile)) File.Delete(csvFile);
		int pages = 0;
		bool empty = true;

		StartupTests.RunOnUiThread(() =>
		{
			Assert.True(StartupTests.ConfigureServices());
			var data = StartupTests.Services.GetRequiredService<IModelDataProvider>();
			StartupTests.Await(data.LoadMeasurementsAsync());
			var measurement = data.Measurements.Single(m => m.Status == MeasurementStatus.Completed);
			VideoTabTests.WriteProcessedMeasurement(measurement);

			var vm = StartupTests.Services.GetRequiredService<ReportTabViewModel>();
			vm.SelectedMeasurement = measurement;
			StartupTests.PumpUntil(() => vm.HasReport, TimeSpan.FromSeconds(60));
			pages = vm.ReportDocument!.PrintingSystem.Pages.Count;
			empty = vm.ReportDocument.HasEmptyScanData;

			// The print dialog: the PDF printer, then OK.
			using (WhenDialogOpens(form =>
			{
				var printers = All(form).OfType<ComboBox>().Single();
				printers.SelectedItem = "PDF";
				All(form).OfType<Button>().First(b => b.Text == "OK").PerformClick();
				return true;
			}))
			{
				vm.Print();
			}
			// The save dialog: the file name, then Save.
			using (WhenDialogOpens(form =>
			{
				All(form).OfType<ComboBox>().Single(c => c.Text == "SpiralLaserReport").Text = csvFile;
				All(form).OfType<Button>().First(b => b.Text == "Save").PerformClick();
				return true;
			}))
			{
				vm.ExportToCsv();
			}
		});

		Assert.True(pages > 0);
		Assert.False(empty);
		// CUPS-PDF writes the job into ~/PDF once the print queue has run it.
		string? pdf = null;
		for (int i = 0; i < 100 && pdf == null; i++, Thread.Sleep(200))
			pdf = Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder, "*.pdf").Except(pdfsBefore).FirstOrDefault() : null;
		Assert.NotNull(pdf);
		using (var info = Process.Start(new ProcessStartInfo("pdfinfo", "\"" + pdf + "\"") { UseShellExecute = false, RedirectStandardOutput = true })!)
			Assert.Contains($"Pages:           {pages}", info.StandardOutput.ReadToEnd());
		var csv = File.ReadAllLines(csvFile);
		Assert.Equal("ValvaRia LaserScan Excel Report", csv[0]);
		Assert.EndsWith("video.mp4", csv.Single(l => l.StartsWith("Video File:;")));
		// The data table: one row per cross-section of the measurement (41, every 5 cm).
		int table = Array.FindIndex(csv, l => l.Contains("Distance (mm)"));
		Assert.Equal(41, csv.Skip(table + 1).Count(l => l.Trim(';').Length > 0));
	}

	[Fact]
	public void UnprocessedMeasurementGetsNoReport_AndEmptyScanDataIsReported()
	{
		SampleProject.Create(StartupTests.DocumentsRoot);
		bool unprocessedReport = true;
		string? status = null;

		StartupTests.RunOnUiThread(() =>
		{
			Assert.True(StartupTests.ConfigureServices());
			var data = StartupTests.Services.GetRequiredService<IModelDataProvider>();
			StartupTests.Await(data.LoadMeasurementsAsync());
			var vm = StartupTests.Services.GetRequiredService<ReportTabViewModel>();
			vm.SelectedMeasurement = data.Measurements.Single(m => m.Status != MeasurementStatus.Completed);
			StartupTests.Await(vm.GenerateReportAsync());
			unprocessedReport = vm.HasReport;

			var processed = data.Measurements.Single(m => m.Status == MeasurementStatus.Completed);
			Directory.CreateDirectory(processed.Paths.OutputDirectory);
			File.WriteAllText(processed.Paths.CrossFilePath, "");
			vm.SelectedMeasurement = processed;
			StartupTests.PumpUntil(() => vm.HasReport, TimeSpan.FromSeconds(60));
			status = vm.StatusMessage;
		});

		Assert.False(unprocessedReport);
		Assert.StartsWith("No scan data available", status);
	}
}
