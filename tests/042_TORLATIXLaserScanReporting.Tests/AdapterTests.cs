/*
 * Checks the adapters that expose INI-style settings, read through clsConfiguration from an
 * application file and a per-video file, to the laser scan report engine and to export. The
 * constructor writes the application file's Printing section. WriteVideo writes the video file
 * with a laser type, one section per scanner kind, and 31 scan rings. The tests print a report
 * page by page into a bitmap, round-trip a ring's text form, check which scanner section a laser
 * type selects, and confirm that adapter setters write back to the files.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using LaserScan.Reporting.Engine;
using LaserScan.Reporting.Engine.Contracts;
using Microsoft.Extensions.Logging.Abstractions;
using TORLATIX.Core;
using TORLATIX.LaserScan.Reporting;
using TORLATIX.LaserScan.Reporting.Adapters;
using Xunit;

namespace TORLATIX.LaserScan.Reporting.Tests
{
    public class AdapterTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own directory, which Dispose deletes.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "laserscan-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _appFile;
        private readonly string _videoFile;

        public AdapterTests()
        {
            // LaserData texts follow the current culture; the expected texts here use ".".
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Directory.CreateDirectory(_dir);
            _appFile = Path.Combine(_dir, "LaserScan.ini");
            _videoFile = Path.Combine(_dir, "clip.txt");
            // pageA4=False with landscape=True yields a landscape Letter page 279 mm wide.
            // OvalityLimitPC is written as "4,5" and is later read back as 4.5.
            File.WriteAllLines(_appFile, new[]
            {
                "[Printing]",
                "pageA4=False",
                "landscape=True",
                "OvalityLimitPC=4,5",
                "mhStartName=MH1",
                "mhEndName=MH2"
            });
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// The laser type selects which section supplies the scan statistics. RingLaserScan gives a
        /// minimum radius of 190, DigiSewerLaserScan gives 150, and the theory below maps each type
        /// to one of them.
        /// </summary>
        private void WriteVideo(int laserType)
        {
            var lines = new[]
            {
                "[Application]",
                "LaserType=" + laserType,
                "[RingLaserScan]",
                "minRadiusMM=190",
                "maxRadiusMM=212",
                "avgRadiusAllMM=200",
                "[DigiSewerLaserScan]",
                "minRadiusMM=150",
                "[RadiusScan]"
            }.Concat(Enumerable.Range(0, 31).Select(i =>
            {
                // 3 m of 400 mm pipe with ovality rising to 7 % at 1.5 m.
                float ovality = 1f + 6f * (float)Math.Exp(-Math.Pow((i - 15) / 2.0, 2));
                // Every ring has eight radii of 200 and the area of a 200 mm circle, which is why
                // AreaPC comes out near 100. The diameter is reduced by the ovality.
                var ring = new LaserData { distMM = i * 100, avgRadiusMM = 200, ovalityPC = ovality, diameterMM = 400 - ovality, areaMM2 = (float)(Math.PI * 200 * 200), radiiMM = Enumerable.Repeat(200f, 8).ToArray() };
                return "R" + i + "=" + ring;
            }));
            File.WriteAllLines(_videoFile, lines);
        }

        /// <summary>
        /// Only the first header cell and the title carry text; the other cells are empty strings.
        /// </summary>
        private class Header : IReportHeader
        {
            public string Cell01Label => "Start date"; public string Cell01Value => "2024-05-01";
            public string Cell02Label => ""; public string Cell02Value => "";
            public string Cell03Label => ""; public string Cell03Value => "";
            public string Cell04Label => ""; public string Cell04Value => "";
            public string Cell05Label => ""; public string Cell05Value => "";
            public string Cell06Label => ""; public string Cell06Value => "";
            public string Cell07Label => ""; public string Cell07Value => "";
            public string Cell08Label => ""; public string Cell08Value => "";
            public string Cell09Label => ""; public string Cell09Value => "";
            public string Cell10Label => ""; public string Cell10Value => "";
            public string Cell11Label => ""; public string Cell11Value => "";
            public string Cell12Label => ""; public string Cell12Value => "";
            public string ReportTitle => "Laser scan";
        }

        /// <summary>
        /// Only the company name is filled in; every other contractor field is an empty string.
        /// </summary>
        private class Contractor : IReportContractor
        {
            public string CompanyName => "Pipe Works";
            public string StreetAndNo => "";
            public string PlzCity => "";
            public string TelNumber => "";
            public string Email => "";
            public string WebLink => "";
            public string LogoFile => "";
            public string TelNumberImage => "";
            public string EmailImage => "";
            public string WebLinkImage => "";
        }

        [Fact]
        public void ConfiguredReport_IsPrintedByTheEngine()
        {
            WriteVideo(1);
            // The third argument "1,2" ends up as a VideoAspect of 1.2, as asserted further down.
            var printOptions = new PrintOptionsAdapter(new clsConfiguration(_appFile), new clsConfiguration(_videoFile), "1,2");
            var options = new PrintOptionsReportAdapter(printOptions, startClockH: 3f);
            var engine = new LaserScanReportEngine(new FileFrontScanProvider(_dir), NullLogger.Instance, null);

            // The layout must be calculated first, and BeginPrint then returns the state that
            // every PrintPage call advances.
            var layout = engine.CalculateLayout(options, false);
            var state = engine.BeginPrint(options, layout);
            // The image options default to on, so the report runs section by section, a page per call.
            int pages = 0;
            using (var bmp = new Bitmap(1100, 850))
            {
                bmp.SetResolution(100, 100);
                bool morePages = true;
                // The cap of 10 ends the loop if PrintPage keeps returning true, while the
                // expected page count is 4.
                while (morePages && pages < 10)
                {
                    // A new Graphics is made per page over the same bitmap and cleared to white,
                    // so each check sees only the current page.
                    using (var g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        morePages = engine.PrintPage(g, layout, state, options, new Header(), new Contractor());
                    }
                    pages++;
                    // Ink along a diagonal through the graph area below the header.
                    if (pages == 1)
                        Assert.True(Enumerable.Range(0, 300).Count(i => bmp.GetPixel(100 + i * 2, 160 + i / 2).ToArgb() != Color.White.ToArgb()) > 20);
                }
            }

            Assert.Equal(4, pages);
            Assert.Equal(ReportSection.Finished, state.CurrentSection);
            // Letter, landscape.
            Assert.Equal(279, layout.PageWMM);
            Assert.Equal(1.2f, options.VideoAspect, 3);
            Assert.Equal(4.5f, options.OvalityLimitPC, 3);
            Assert.Equal(190f, options.ScanStats.MinRadiusMM);
            Assert.Equal(200f, options.ScanStats.AvgRadiusMM);
            Assert.Equal(31, options.ScanData.Length);
            Assert.InRange(options.ScanData[0].AreaPC, 99f, 102f);
            // Only one over-threshold point is reported: the peak at 1500 mm with ovality 7.
            Assert.Equal(new PointF(1500f, 7f), state.OvalityPointsOverThreshold.Single());
        }

        [Fact]
        public void LaserData_RoundTripsThroughItsText()
        {
            // Keys, zero padding and the comma-separated radii are all kept exactly, so ToString
            // must reproduce the input text character for character.
            const string text = "DMM:001500;RMM:0200;OPC:2.5;CMMX:0.1;CMMY:-0.2;MDMM:399.0;AMM2:125000;N:0004;RadMM:199,201,200,200";

            var ring = new LaserData(text);

            Assert.Equal(1500f, ring.distMM);
            Assert.Equal(2.5f, ring.ovalityPC);
            Assert.Equal(-0.2f, ring.centerOffsetYMM);
            Assert.Equal(new[] { 199f, 201f, 200f, 200f }, ring.radiiMM);
            Assert.Equal(text, ring.ToString());
        }

        [Theory]
        [InlineData(0, 150f, 150f)]
        [InlineData(1, 190f, 190f)]
        [InlineData(2, 190f, 190f)]
        [InlineData(9, 0f, 150f)]
        public void LaserType_PicksTheScanSection(int laserType, float exportMinRadius, float printMinRadius)
        {
            WriteVideo(laserType);
            var app = new clsConfiguration(_appFile);
            var video = new clsConfiguration(_videoFile);

            Assert.Equal(exportMinRadius, new ExportConfigurationAdapter(app, video).scanProperties.MinRadiusMM);
            Assert.Equal(printMinRadius, new PrintOptionsAdapter(app, video, "1.0").ScanProperties.MinRadiusMM);
        }

        [Fact]
        public void Settings_AreWrittenBackToTheirFiles()
        {
            WriteVideo(2);
            // Each adapter holds its own configuration objects over the same two files, so writes
            // must reach the files to be seen by the fresh readers below.
            var printOptions = new PrintOptionsAdapter(new clsConfiguration(_appFile), new clsConfiguration(_videoFile), "1.0");
            var export = new ExportConfigurationAdapter(new clsConfiguration(_appFile), new clsConfiguration(_videoFile));

            printOptions.pageA4 = true;
            printOptions.PdfReportFile = "report.pdf";
            export._3D_ShowGrid = false;
            export.WindowPosition.wndWidth = 640;

            var app = new clsConfiguration(_appFile);
            Assert.True(app.GetBool("Printing", "pageA4", false));
            // The landscape key, which was never changed, keeps its value after pageA4 is
            // rewritten.
            Assert.True(app.GetBool("Printing", "landscape", false));
            Assert.False(app.GetBool("3D", "showGrid", true));
            Assert.Equal(640, new ExportConfigurationAdapter(app, new clsConfiguration(_videoFile)).WindowPosition.wndWidth);
            Assert.Equal("report.pdf", new clsConfiguration(_videoFile).GetString("RingLaserScan", "PdfReportFile", ""));
            // The 31 ring entries stay in RadiusScan after PdfReportFile is written into the same
            // video file.
            Assert.Equal(31, new clsConfiguration(_videoFile).GetKeysAndValues("RadiusScan").GetLength(0));
        }
    }
}
