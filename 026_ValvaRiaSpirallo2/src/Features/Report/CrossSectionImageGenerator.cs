/*
 * Writes the front-view and side-scan PNG images for a report from a cross-section file, creating
 * only the ones missing on disk. GenerateImagesIfNeeded first checks the FRONTVIEW folder for each
 * requested distance and the SIDESCAN folder for any SS* file. When nothing is missing it returns
 * before the cross file is parsed at all. Otherwise the file is parsed once: missing front views
 * are rendered in parallel straight from the parsed sections. Only when side scans are needed does
 * it run the scan processing, build one grayscale bitmap and hand it to the helper to be cut into
 * chunks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LaserScan.Reporting;
using ValvaRia.Spirallo;

namespace ValvaRia.Spirallo2.Features.Report
{
    public static class CrossSectionImageGenerator
    {
        /// <summary>
        /// Radii per cross-section given to the processor; the side-scan image width is this times
        /// yFactor.
        /// </summary>
        private const int NUM_RADII = 72;
        private const int FRONTVIEW_SIZE = 1000;
        /// <summary>
        /// Six-digit zero-padded distance key, e.g. 1250 mm gives "001250". The same format builds
        /// file names and checks existing ones, so both must match or existing images go
        /// unrecognised and are rebuilt.
        /// </summary>
        private const string DISTANCE_KEY_FORMAT = "000000";
        private const float FIXED_SCAN_STEP_M = 50f;

        public static void GenerateImagesIfNeeded(string crossFilePath, string reportsDataDirectory, IReadOnlyCollection<int> requiredFrontViewDistancesMM)
        {
            if (string.IsNullOrWhiteSpace(crossFilePath) || !File.Exists(crossFilePath))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(reportsDataDirectory))
            {
                return;
            }

            string frontviewDir = Path.Combine(reportsDataDirectory, "FRONTVIEW");
            string sidescanDir = Path.Combine(reportsDataDirectory, "SIDESCAN");

            // Both needs are worked out before parsing, so a fully populated folder costs no
            // parse.
            HashSet<int> missingFrontViews = GetMissingFrontViewDistances(frontviewDir, requiredFrontViewDistancesMM);
            // The presence of any single file matching SS* counts as side scans already existing.
            bool needsSideScan = !DirectoryHasFiles(sidescanDir, "SS*");

            if (missingFrontViews.Count == 0 && !needsSideScan)
            {
                return;
            }

            // Parsed once and shared by the front-view and side-scan paths.
            Dictionary<double, SpiralloCrossSection> crossSections = CrossSectionParser.Parse(crossFilePath);
            if (crossSections is null || crossSections.Count == 0)
            {
                return;
            }

            if (missingFrontViews.Count > 0)
            {
                Directory.CreateDirectory(frontviewDir);
                GenerateFrontViewImages(crossSections, frontviewDir, missingFrontViews);
            }

            if (!needsSideScan)
            {
                return;
            }

            // Scan processing happens only here, so a front-view-only run skips it.
            ScanProcessingResult result = CrossSectionDataProcessor.Process(crossSections, NUM_RADII, FIXED_SCAN_STEP_M);
            if (result.NumScans == 0)
            {
                return;
            }

            Directory.CreateDirectory(sidescanDir);
            GenerateSideScanImages(result, reportsDataDirectory, sidescanDir);
        }

        private static HashSet<int> GetMissingFrontViewDistances(string frontviewDir, IReadOnlyCollection<int> requiredFrontViewDistancesMM)
        {
            HashSet<int> missing = new HashSet<int>();
            if (requiredFrontViewDistancesMM.Count == 0)
            {
                return missing;
            }

            HashSet<string> existing = GetExistingFrontViewDistanceKeys(frontviewDir);
            foreach (int distMM in requiredFrontViewDistancesMM)
            {
                // Existing keys are strings, so each requested distance is formatted the same way
                // before lookup.
                if (!existing.Contains(distMM.ToString(DISTANCE_KEY_FORMAT)))
                {
                    missing.Add(distMM);
                }
            }

            return missing;
        }

        private static HashSet<string> GetExistingFrontViewDistanceKeys(string frontviewDir)
        {
            HashSet<string> keys = new HashSet<string>();
            if (!Directory.Exists(frontviewDir))
            {
                return keys;
            }

            // E.g. "FV0003_001250_0.png" splits into "FV0003", "001250" and "0.png", giving key
            // "001250"; names without an underscore add nothing.
            foreach (string file in Directory.GetFiles(frontviewDir, "FV*"))
            {
                string[] parts = Path.GetFileName(file).Split('_');
                if (parts.Length >= 2)
                {
                    keys.Add(parts[1]);
                }
            }

            return keys;
        }

        private static void GenerateFrontViewImages(Dictionary<double, SpiralloCrossSection> crossSections,
                                                    string frontviewDir,
                                                    HashSet<int> requestedDistancesMM)
        {
            ImageProvider imageProvider = new ImageProvider(FRONTVIEW_SIZE, FRONTVIEW_SIZE, crossSections);

            // Keys are sorted ascending, so index i is the position in distance order and becomes
            // the FV number in the file name.
            List<double> distances = crossSections.Keys.OrderBy(d => d).ToList();

            // Build the full target list synchronously (dictionary has no reliable index order).
            List<(int Index, double Meters, int DistanceMM)> targets = new List<(int, double, int)>();
            HashSet<int> seen = new HashSet<int>();
            for (int i = 0; i < distances.Count; i++)
            {
                // Metres become millimetres by truncation, e.g. 1.2505 m gives 1250. Two keys
                // truncating to the same value yield one target, the first in sorted order,
                // through seen.
                int distMM = (int)(distances[i] * 1000);
                if (requestedDistancesMM.Contains(distMM) && seen.Add(distMM))
                {
                    targets.Add((i, distances[i], distMM));
                }
            }

            // Targets have distinct distMM values, so parallel iterations write distinct file
            // names.
            Parallel.For(0, targets.Count, t =>
            {
                var (index, distMeters, distMM) = targets[t];
                SpiralloCrossSectionImage csi = imageProvider.GetCrossSection(distMeters);
                if (csi?.Bitmap is null)
                {
                    return;
                }
                string filename = $"FV{index:0000}_{distMM.ToString(DISTANCE_KEY_FORMAT)}_0.png";
                // The bitmap is mirrored horizontally in place before being saved.
                csi.Bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                csi.Bitmap.Save(Path.Combine(frontviewDir, filename), ImageFormat.Png);
                csi.Bitmap.Dispose();
            });
        }

        private static void GenerateSideScanImages(ScanProcessingResult result, string reportsDataDirectory, string sidescanDir)
        {
            // With yFactor 5 the image has 72 × 5 = 360 pixel columns around the circumference.
            int yFactor = 5;
            float circumferenceMM = result.AvgRadiusAllMM * 2 * MathF.PI;
            float scanStepMM = result.ScanStepM * 1000;
            float reportLengthMM = (result.NumScans - 1) * scanStepMM;

            // E.g. average radius 100 mm gives a circumference of about 628.3 mm, so one pixel is
            // 628.3 / 360 ≈ 1.745 mm.
            float widthPixelMM = circumferenceMM / (NUM_RADII * yFactor);
            if (widthPixelMM <= 0 || reportLengthMM <= 0)
            {
                return;
            }

            // Rows use the same millimetres per pixel as columns, rounded to nearest: 21 scans at
            // 0.05 m span 1000 mm, and 1000 / 1.745 ≈ 572.96 gives 573 rows.
            int heightPixelMM = (int)(reportLengthMM / widthPixelMM + 0.5f);
            int numRadii = NUM_RADII * yFactor;

            // Fewer than two rows returns without writing any side-scan file.
            if (heightPixelMM <= 1 || numRadii <= 1)
            {
                return;
            }

            clsBMP bmp = SideScanHelper.CreateOutputGrayScaleImage(
                NUM_RADII, result.NumScans, result.RadiiMM,
                result.MinRadiusScaleMM, result.MaxRadiusScaleMM,
                heightPixelMM, numRadii, reportsDataDirectory);

            // The smallest scan distance is passed as the starting distance for the chunks.
            int pipeStartMM = result.DistanceMM.Min();
            SideScanHelper.SplitBitmapIntoFixedLengthChunks(widthPixelMM, heightPixelMM, bmp, pipeStartMM, sidescanDir);
            bmp.Dispose();
        }

        private static bool DirectoryHasFiles(string dir, string pattern)
        {
            // Checking existence first returns false for a missing folder instead of letting
            // GetFiles throw.
            return Directory.Exists(dir) && Directory.GetFiles(dir, pattern).Length > 0;
        }

    }
}
