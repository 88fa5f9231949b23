using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace LaserScan.Reporting.Engine.Tests
{
    public class FileSideScanProviderMendTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "sidescan-tests-" + Guid.NewGuid().ToString("N"));

        public FileSideScanProviderMendTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void ImageNamedWithThreeParts_IsListedWithItsDistances()
        {
            using (var bmp = new Bitmap(4, 4))
                bmp.Save(Path.Combine(_dir, "SS_001000_002000.png"), ImageFormat.Png);

            var image = new FileSideScanProvider(_dir).SideScanImages.Single();

            Assert.Equal(1000, image.MinDistMM);
            Assert.Equal(2000, image.MaxDistMM);
        }
    }
}
