using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

// libgdiplus under mono crashes when test classes draw at the same time, so they run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LaserScan.Reporting.Engine.Tests
{
    public class LaserScanReportEngineMendTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "engine-tests-" + Guid.NewGuid().ToString("N"));

        public LaserScanReportEngineMendTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void SideScanPage_WithPaletteAndNonIndexedImage_IsPrinted()
        {
            using (var image = new Bitmap(40, 20, PixelFormat.Format32bppArgb))
                image.Save(Path.Combine(_dir, "SS_000000_001000_0.png"), ImageFormat.Png);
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
    }
}
