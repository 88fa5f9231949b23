/*
 * Covers the Spirallo cross-section chain: parsing .cross profile files into point lists keyed by
 * distance, and turning them into radius, ovality and area figures for each scan. It also covers
 * drawing one profile as a bitmap, building command lines, starting the external tool and reading
 * its output, and finding where an index file's readings start. Each test instance works in its
 * own folder, created in the constructor and deleted with its contents in Dispose, so the shared
 * file name clip.cross never clashes. Profiles are built as ellipses so the expected figures can
 * be worked out exactly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ValvaRia.Spirallo;
using Xunit;

namespace ValvaRia.Spirallo.Tests
{
    public class SpiralloTests : IDisposable
    {
        /// <summary>
        /// The N format gives 32 hex digits with no dashes, so each test instance gets a folder of
        /// its own.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "spirallo-tests-" + Guid.NewGuid().ToString("N"));

        public SpiralloTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// One line per distance: an ellipse with semi-axes a and b (metres) around (cx, cy).
        /// </summary>
        private static string Profile(double distance, double a, double b, double cx, double cy)
        {
            // One point per degree, 360 in all, written with the invariant culture so the decimal
            // separator is always a dot. At i = 0 the point is (cx, cy + b), and at i = 90 it is
            // (cx - a, cy).
            var points = Enumerable.Range(0, 360).Select(i =>
            {
                double t = -i * Math.PI / 180;
                // Six decimal places in metres keep micrometre resolution.
                return string.Format(CultureInfo.InvariantCulture, "{0:0.######};{1:0.######}", cx + a * Math.Sin(t), cy + b * Math.Cos(t));
            });
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", distance, string.Join("|", points));
        }

        [Fact]
        public void CrossSectionFile_IsParsedProcessedAndMeasured()
        {
            string file = Path.Combine(_dir, "clip.cross");
            // The lines are written out of distance order, and the sorted DistanceMM checked below
            // shows that the scans come out ordered by distance.
            File.WriteAllLines(file, new[]
            {
                Profile(1.0, 0.2, 0.2, 0.05, -0.03),
                Profile(0.0, 0.2, 0.2, 0, 0),
                Profile(2.0, 0.21, 0.19, 0, 0)
            });

            var sections = CrossSectionParser.Parse(file);
            var result = CrossSectionDataProcessor.Process(sections);

            Assert.Equal(3, result.NumScans);
            // Metres become whole millimetres, so 1.0 m gives 1000.
            Assert.Equal(new[] { 0, 1000, 2000 }, result.DistanceMM);
            Assert.Equal(1.0f, result.ScanStepM, 3);
            // The off-centre circle is measured around its fitted centre.
            Assert.InRange(result.AvgRadiusMM[1], 199f, 201f);
            Assert.InRange(result.OvalityPC[0], 0f, 0.5f);
            // The circle at 0.0 m gives nearly zero ovality, while the 0.21 by 0.19 ellipse at 2.0
            // m lands between 4 and 6 percent.
            Assert.InRange(result.OvalityPC[2], 4f, 6f);
            // A 200 mm circle has area pi times 200 squared, about 125,664 mm², and the area must
            // be within one percent of that.
            Assert.InRange(result.AreaMM2[0], Math.PI * 200 * 200 * 0.99, Math.PI * 200 * 200 * 1.01);
            // The scale range must enclose every measured radius, from the smallest to the
            // largest.
            Assert.True(result.MinRadiusScaleMM <= result.MinRadiusMMAll && result.MaxRadiusScaleMM >= result.MaxRadiusMMAll);
        }

        [Fact]
        public void MissingCrossSectionFile_GivesNull()
        {
            // A missing file gives null, not an exception.
            Assert.Null(CrossSectionParser.Parse(Path.Combine(_dir, "none.cross")));
        }

        [Fact]
        public void CrossSectionLineWithoutAPoint_IsSkipped()
        {
            string file = Path.Combine(_dir, "clip.cross");
            // 0.5:bad has no x;y pair and is dropped. The good line keeps the double 1.5 as its
            // key.
            File.WriteAllLines(file, new[] { "0.5:bad", Profile(1.5, 0.1, 0.1, 0, 0) });

            var sections = CrossSectionParser.Parse(file);

            Assert.Equal(new[] { 1.5 }, sections.Keys);
        }

        [Fact]
        public void Radii_TakeTheFirstPointOfEachSector()
        {
            // An ellipse 0.3 wide and 0.1 high, one point every 10 degrees from 5 degrees on.
            double[] angles = Enumerable.Range(0, 36).Select(i => (5 + 10 * i) * Math.PI / 180).ToArray();
            var points = angles.Select(t => new Point(0.3 * Math.Sin(t), 0.1 * Math.Cos(t))).ToArray();

            // Four sectors of 90 degrees each; filled reports true here because every sector got a
            // point.
            var (filled, radii) = SpiralloCalculations.GetRadii(points, 4);

            Assert.True(filled);
            // Each sector starts at a multiple of 90 degrees, so its first point lies 5 degrees on.
            var expected = new[] { 0, 9, 18, 27 }.Select(i => Math.Sqrt(Math.Pow(points[i].X, 2) + Math.Pow(points[i].Y, 2))).ToArray();
            // Points 0, 9, 18 and 27 lie at 5, 95, 185 and 275 degrees. The comparison allows
            // three decimal places.
            for (int i = 0; i < 4; i++)
                Assert.Equal(expected[i], radii[i], 3);
        }

        [Fact]
        public void CrossSectionImage_DrawsTheProfileAroundTheCentre()
        {
            string file = Path.Combine(_dir, "clip.cross");
            File.WriteAllLines(file, new[] { Profile(0.5, 0.2, 0.2, 0, 0), Profile(1.5, 0.1, 0.1, 0, 0) });
            // The image is 1000 by 1000 pixels, so its centre is at (500, 500).
            var provider = new ImageProvider(1000, 1000, CrossSectionParser.Parse(file));

            // 0.6 has no profile of its own, so the nearest (0.5) is drawn under the asked distance.
            var image = provider.GetCrossSection(0.6);

            Assert.Equal(0.6, image.Distance);
            // Radius 0.2 spans 400 pixels, so one pixel is 0.2 / 400 = 0.0005 of a project unit.
            Assert.Equal(0.2 / 400, image.PixelToProjectUnit, 6);
            using (var bmp = image.Bitmap)
            {
                // The centre pixel keeps the black background.
                Assert.Equal(System.Drawing.Color.Black.ToArgb(), bmp.GetPixel(500, 500).ToArgb());
                // The profile's farthest point lands 400 pixels from the centre.
                Assert.Equal(System.Drawing.Color.White.ToArgb(), bmp.GetPixel(900, 500).ToArgb());
            }
        }

        [Fact]
        public async Task RunSpirallo_StartsTheToolWithTheBuiltArgumentsAndItsOutputIsRead()
        {
            // The root and output folders both contain spaces, so any argument left unquoted would
            // break the run.
            string root = Path.Combine(_dir, "root with space");
            string tool = Path.Combine(root, "Spirallo", "ValvariaSpirallo.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(tool));
            // A script from the test output folder is copied to the executable path under root,
            // where SpiralloAvailable and RunSpirallo look for it.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FakeSpirallo.sh"), tool);
            // chmod +x lets the copied script run as a program; the path is quoted because it
            // contains a space.
            Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
            Assert.True(SpiralloApiWrapper.SpiralloAvailable(root));

            string output = Path.Combine(_dir, "out dir");
            var parameters = new SpiralloApiParameters
            {
                VideoPath = Path.Combine(_dir, "video clip.mp4"),
                VideoIndexFilePath = Path.Combine(_dir, "video clip.txt"),
                OutputPath = output,
                CameraName = SpiralloApiWrapper.DefaultCameraName,
                StartTime = "00:00:01",
                EndTime = "00:00:09",
                UseCalibration = true,
                CalibrationSlope = "1.01",
                CalibrationIntercept = "-0.2"
            };
            var lines = new List<string>();
            var exited = new TaskCompletionSource<int>();
            var wrapper = new SpiralloApiWrapper();
            // These handlers can run on other threads, so every access to lines takes the lock.
            // Error lines get an ERR prefix so they can be told apart from normal output.
            wrapper.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            wrapper.ErrorReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add("ERR " + e.Data); };
            // ProcessInfo delivers the exit code, and TrySetResult does no harm if it is called
            // more than once.
            wrapper.ProcessInfo += (sender, exe, args, code) => exited.TrySetResult(code);

            wrapper.RunSpirallo(parameters);
            await wrapper.WaitForExit();
            // The 20-second delay bounds the wait, so a tool that never exits fails the test
            // instead of blocking it.
            var finished = await Task.WhenAny(exited.Task, Task.Delay(20000));

            Assert.Same(exited.Task, finished);
            Assert.Equal(0, await exited.Task);
            // Redirected output may still be arriving when the exit is reported.
            for (int i = 0; i < 100 && !lines.Contains("progress 100%"); i++)
                await Task.Delay(100);
            // lines is read under the same lock the handlers use.
            lock (lines)
            {
                // This output line shows that the default camera name reached the tool.
                Assert.Contains("mode video camera " + SpiralloApiWrapper.DefaultCameraName, lines);
                Assert.Contains("progress 100%", lines);
            }
            // The test expects the result in the output folder, named after the video with a
            // .cross extension, and readable by the same parser.
            var sections = CrossSectionParser.Parse(Path.Combine(output, "video clip.cross"));
            Assert.Equal(new[] { 0.0, 1.0, 2.0 }, sections.Keys.OrderBy(k => k));
        }

        [Fact]
        public void SpiralloAvailable_IsFalseWithoutTheTool()
        {
            // The temporary folder has no Spirallo executable, so SpiralloAvailable reports false.
            Assert.False(SpiralloApiWrapper.SpiralloAvailable(_dir));
        }

        [Theory]
        [InlineData(false, "")]
        [InlineData(true, "")]
        public void RunParameters_RefuseMissingValues(bool useCalibration, string cameraName)
        {
            // The first row leaves CameraName empty without calibration. The second row names a
            // camera but turns calibration on with no slope or intercept. Both must throw.
            var parameters = new SpiralloApiParameters
            {
                VideoPath = "v.mp4", VideoIndexFilePath = "v.txt", OutputPath = "out",
                CameraName = useCalibration ? "cam" : cameraName, StartTime = "0", EndTime = "1",
                UseCalibration = useCalibration
            };

            Assert.Throws<ArgumentException>(() => parameters.GetRunParameters());
            // A video-range request that sets only VifPath is refused as well.
            Assert.Throws<ArgumentException>(() => new SpiralloVideoRangeApiParameters { VifPath = "v.txt" }.GetRunParameters());
        }

        [Fact]
        public void RunParameters_QuotePathsForTheCommandLine()
        {
            // The quotes inside the file name become backslash-quote. The trailing backslash of
            // C:\out\ is doubled before the closing quote, so it does not escape that quote.
            var parameters = new SpiralloToFApiParameters { TofDataFile = @"C:\data\tof ""1"".bin", OutputPath = @"C:\out\" };

            Assert.Equal(@"--tof ""C:\data\tof \""1\"".bin"" ""C:\out\\""", parameters.GetRunParameters());
        }

        /// <summary>
        /// Reading i falls at second i + 1. In row one the pan holds near 10 to 12 and then jumps
        /// to 30 at second 4, giving second 3. In row two, 358 to 2 to 1 is a small move across
        /// zero and 20 comes at second 4, again giving second 3. In row three the pan never
        /// changes, so the distances alone decide, and the answer is second 3.
        /// </summary>
        [Theory]
        [InlineData(new[] { 10, 12, 11, 30, 10 }, new[] { 5f, 5f, 5f, 5f, 5f }, 3)]
        [InlineData(new[] { 358, 2, 1, 20, 20 }, new[] { 5f, 5f, 5f, 5f, 5f }, 3)]
        [InlineData(new[] { 10, 10, 10, 10, 10 }, new[] { 5f, 5.5f, 4.96f, 4.9f, 4f }, 3)]
        public void StartTime_IsTheLastReadingBeforeTheCameraMoves(int[] panAngles, float[] distances, int expectedSecond)
        {
            var points = panAngles.Select((pan, i) => new SpiralloDataPoint
            {
                time = new TimeOnly(12, 0, i + 1),
                panAngle = pan,
                distance = distances[i]
            });

            Assert.Equal(new TimeOnly(12, 0, expectedSecond), SpiralloIndexFileAnalyzer.GetStartTime(points));
        }
    }
}
