/*
 * Draws laser-scan reports onto GDI+ bitmaps and checks the page flow, side-scan file naming, the
 * CSV export and the ovality peak search. Each print test follows one order: build the engine with
 * a front-scan provider and an optional side-scan provider on a per-test temp folder, call
 * CalculateLayout, then BeginPrint, then call PrintPage with the returned state until it reports
 * no more pages. The constructor creates that folder, and Dispose deletes it with everything the
 * tests wrote.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using LaserScan.Reporting.Engine.Contracts;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

// libgdiplus under mono crashes when test classes draw at the same time, so they run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LaserScan.Reporting.Engine.Tests
{
    public class ReportTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "report-tests-" + Guid.NewGuid().ToString("N"));

        public ReportTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Samples every second pixel on both axes, so the count is about a quarter of the
        /// non-white pixels; a 740 by 80 band offers 370 × 40 = 14800 sample points.
        /// </summary>
        private static int InkedPixels(Bitmap bmp, Rectangle area)
        {
            int count = 0;
            for (int y = area.Top; y < area.Bottom; y += 2)
                for (int x = area.Left; x < area.Right; x += 2)
                    if (bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                        count++;
            return count;
        }

        private static Bitmap A4Page()
        {
            // 827 by 1169 pixels at 100 dpi is 8.27 by 11.69 inches, the size of an A4 sheet.
            var bmp = new Bitmap(827, 1169);
            bmp.SetResolution(100, 100);
            return bmp;
        }

        [Fact]
        public void OverviewPage_IsPrintedOnABitmap()
        {
            var options = new Options();
            // The side-scan provider is null here, and a single PrintPage call is expected to
            // finish the report.
            var engine = new LaserScanReportEngine(new FileFrontScanProvider(_dir), NullLogger.Instance, null);
            var layout = engine.CalculateLayout(options, false);
            var state = engine.BeginPrint(options, layout);

            bool morePages;
            using (var bmp = A4Page())
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    // Clearing to white first matters, because InkedPixels counts every pixel that
                    // is not exactly white.
                    g.Clear(Color.White);
                    morePages = engine.PrintPage(g, layout, state, options, new Header(), new Contractor());
                }

                // Header band and each of the three graph bands carry ink.
                Assert.True(InkedPixels(bmp, new Rectangle(60, 40, 740, 80)) > 200);
                Assert.True(InkedPixels(bmp, new Rectangle(60, 150, 740, 300)) > 200);
                Assert.True(InkedPixels(bmp, new Rectangle(60, 480, 740, 300)) > 200);
                Assert.True(InkedPixels(bmp, new Rectangle(60, 820, 740, 300)) > 200);
            }

            Assert.False(morePages);
            // The sample scan peaks at ovality 8 at 2500 mm, above the default limit of 5, and
            // that peak is the only point kept over the threshold.
            Assert.Equal(8f, state.OvalityMaxPC, 1);
            Assert.Equal(new PointF(2500f, 8f), state.OvalityPointsOverThreshold.Single());
        }

        [Fact]
        public void ImagePages_RunSectionBySectionUntilFinished()
        {
            // All three image options in landscape; the loop stops at ten calls, so a report that
            // never finishes fails the test instead of hanging it.
            var options = new Options { ShowImgOvality = true, ShowImgDiameter = true, ShowImgCapacity = true, Landscape = true };
            var engine = new LaserScanReportEngine(new FileFrontScanProvider(_dir), NullLogger.Instance, new FileSideScanProvider(_dir));
            var layout = engine.CalculateLayout(options, true);
            var state = engine.BeginPrint(options, layout);

            int calls = 0;
            bool more = true;
            using (var bmp = new Bitmap(400, 300))
            using (var g = Graphics.FromImage(bmp))
            {
                while (more && calls < 10)
                {
                    more = engine.PrintPage(g, layout, state, options, new Header(), new Contractor());
                    calls++;
                }
            }

            Assert.False(more);
            Assert.Equal(ReportSection.Finished, state.CurrentSection);
            // Four PrintPage calls are expected, with CurrentPage at 3 once the state reaches
            // Finished.
            Assert.Equal(4, calls);
            Assert.Equal(3, state.CurrentPage);
        }

        [Fact]
        public void SideScanPage_WithPaletteAndNonIndexedImage_IsPrinted()
        {
            // Writes a blank 40 by 20 image in 32-bit ARGB, a format without a palette index,
            // under a name with four underscore-separated parts.
            using (var image = new Bitmap(40, 20, PixelFormat.Format32bppArgb))
                image.Save(Path.Combine(_dir, "SS_000000_001000_0.png"), ImageFormat.Png);
            // The 101 by 5 bitmap is handed to the side-scan provider as its palette.
            using var palette = new Bitmap(101, 5);

            var options = new Options { ShowImgDiameter = true };
            var engine = new LaserScanReportEngine(new FileFrontScanProvider(_dir), NullLogger.Instance, new FileSideScanProvider(_dir, palette));
            var layout = engine.CalculateLayout(options, false);
            var state = engine.BeginPrint(options, layout);

            int calls = 0;
            bool more = true;
            using (var bmp = new Bitmap(400, 300))
            using (var g = Graphics.FromImage(bmp))
            {
                while (more && calls < 10)
                {
                    more = engine.PrintPage(g, layout, state, options, new Header(), new Contractor());
                    calls++;
                }
            }

            Assert.False(more);
            Assert.Equal(ReportSection.Finished, state.CurrentSection);
        }

        [Fact]
        public void ImageNamedWithThreeParts_IsListedWithItsDistances()
        {
            // A name with only three parts still yields the minimum and maximum distances, 1000
            // and 2000, from its second and third parts.
            using (var bmp = new Bitmap(4, 4))
                bmp.Save(Path.Combine(_dir, "SS_001000_002000.png"), ImageFormat.Png);

            var image = new FileSideScanProvider(_dir).SideScanImages.Single();

            Assert.Equal(1000, image.MinDistMM);
            Assert.Equal(2000, image.MaxDistMM);
        }

        [Fact]
        public void CsvExport_IsReadBack()
        {
            // The sub folder does not exist yet, so Export must create it for the read below to
            // succeed.
            string file = Path.Combine(_dir, "sub", "report.csv");

            CsvReportExporter.Export(new CsvData(), file);

            var lines = File.ReadAllLines(file);
            Assert.Equal("ValvaRia LaserScan Excel Report", lines[0]);
            Assert.Contains("Video File:;clip.mp4", lines);
            Assert.Contains("Contractor Name:;Pipe Works", lines);
            // Entries with empty values, the contractor street and the Empty: custom cell, are
            // left out.
            Assert.DoesNotContain(lines, l => l.StartsWith("Contractor Street:") || l.StartsWith("Empty:"));
            Assert.Contains("Section:;S-100", lines);
            // The sample's last point lies at 5000 mm, which is written as 5.00 m.
            Assert.Contains(lines, l => l.StartsWith("Scanned Distance (m):;5.00"));
            // Data rows follow the line holding NO.; the 51 rows match the 51 sample points.
            var rows = lines.SkipWhile(l => !l.Contains("NO.")).Skip(1).ToArray();
            Assert.Equal(51, rows.Length);
            // Row 26 is the point at 2500 mm: ovality 8.0, radius 196.0, diameter 392.0 and area
            // 120687, with the first two fields empty.
            Assert.Equal(";;26;2500;8.0;196.0;392.0;120687", rows[25]);
        }

        [Fact]
        public void CsvExport_RefusesMissingData()
        {
            Assert.Throws<ArgumentNullException>(() => CsvReportExporter.Export(null, Path.Combine(_dir, "a.csv")));
            // A path of only whitespace is rejected, just as null data is.
            Assert.Throws<ArgumentException>(() => CsvReportExporter.Export(new CsvData(), " "));
        }

        [Theory]
        [InlineData(5f, false, 1)]
        [InlineData(9f, false, 0)]
        [InlineData(0.5f, true, 2)]
        public void OvalityPeaks_OverTheLimitAreKept(float limit, bool printAllPeaks, int expectedPeaks)
        {
            // Ovalities placed at 0 to 600 mm; 8 at 300 mm is the top, and 3 and 1.2 are smaller
            // local highs.
            var scan = new[] { 1f, 3f, 2f, 8f, 6f, 1f, 1.2f }
                .Select((o, i) => new ReportDataPoint(i * 100f, o, 400, 200, 100, 125000, new float[0])).ToArray();

            var peaks = OvalityPeakAnalyzer.GetOvalityPointsOverThreshold(scan, limit, printAllPeaks);

            // Limit 5 is expected to give one peak even though 6 also exceeds it, limit 9 none,
            // and limit 0.5 with all peaks printed two.
            Assert.Equal(expectedPeaks, peaks.Count);
        }
    }
}
