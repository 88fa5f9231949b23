/*
 * Adapts a measurement into the data the report engine reads through six interfaces, so one object
 * serves as options, scan statistics, header, contractor, front-scan and side-scan source. The
 * constructor does the heavy work once. It loads the scan points from the cross file and scales
 * distances when the unit setting is "ft". It then computes radius statistics, generates
 * cross-section images and gathers side-scan image info. Afterwards the interface members mostly
 * forward settings, turning missing values into empty strings or fixed defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using LaserScan.Reporting.Engine;
using LaserScan.Reporting.Engine.Contracts;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;
using ValvaRia.Spirallo2.Services;

namespace ValvaRia.Spirallo2.Features.Report
{
    public class MeasurementReportDataProvider : IReportOptions, IReportScanStats, IReportHeader, IReportContractor, IReportFrontScanProvider, IReportSideScanProvider
    {
        private const string IconsRoot = @"C:\Users\Public\Documents\Common\Resources\Symbol";
        /// <summary>
        /// Scale factor for distances when the unit is "ft": a raw distance of 1000 becomes 304.8
        /// here, and GetFrontView divides by it to go back.
        /// </summary>
        private const float MILLI_FEET_TO_MILLIMETRES = 0.3048f;

        private readonly Models.Measurement _measurement;
        private readonly ISpiralloApplicationSettingsProvider _spiralloApplicationSettingsProvider;
        private readonly IPrintingDataProvider _printingDataProvider;
        private readonly IContractorDataProvider _contractorDataProvider;
        private readonly ReportSettings _reportSettings;
        private readonly ReportDataPoint[] _scanData;
        /// <summary>
        /// Computed once from the already converted scan data, so these values share ScanData's
        /// units.
        /// </summary>
        private readonly (float MinRadius, float MaxRadius, float AvgRadius, float MinRadiusScale, float MaxRadiusScale) _radiusStats;
        private readonly FileFrontScanProvider _frontScanProvider;
        private readonly FileSideScanProvider _sideScanProvider;
        private readonly IReadOnlyList<SideScanInfo> _sideScanImages;
        private readonly ILogger<MeasurementReportDataProvider> _logger;
        private readonly System.Drawing.Bitmap _paletteBitmap;

        /// <summary>
        /// True only when application settings exist and their unit is exactly "ft"; a missing
        /// settings object counts as metric. It is read on each call, while everything converted in
        /// the constructor keeps the unit it had then.
        /// </summary>
        private bool IsImperial => _spiralloApplicationSettingsProvider.SpiralloApplicationSettings?.Unit == "ft";

        public MeasurementReportDataProvider(ValvaRia.Spirallo2.Models.Measurement measurement, ISpiralloApplicationSettingsProvider spiralloApplicationSettingsProvider, IPrintingDataProvider printingDataProvider, IContractorDataProvider contractorDataProvider, ReportSettings reportSettings, ILogger<MeasurementReportDataProvider> logger, System.Drawing.Bitmap? paletteBitmap = null)
        {
            ArgumentNullException.ThrowIfNull(measurement);
            ArgumentNullException.ThrowIfNull(spiralloApplicationSettingsProvider);
            ArgumentNullException.ThrowIfNull(printingDataProvider);
            ArgumentNullException.ThrowIfNull(contractorDataProvider);
            ArgumentNullException.ThrowIfNull(reportSettings);

            _measurement = measurement;
            _spiralloApplicationSettingsProvider = spiralloApplicationSettingsProvider;
            _printingDataProvider = printingDataProvider;
            _contractorDataProvider = contractorDataProvider;
            _reportSettings = reportSettings;
            // _reportSettings must be assigned before the image step below, because
            // GetRequiredFrontViewDistancesMM reads OvalityLimitPC from it.
            _logger = logger;

            _logger.LogInformation("Creating report data for measurement {MeasurementId}.", measurement.MeasurementId);
            // LoadScanData swallows its own failures, so construction goes on with an empty array.
            var rawScanData = LoadScanData(measurement, _logger);
            // Records are copied with scaled DistMM; the raw array is kept because image
            // generation works on unconverted distances.
            _scanData = IsImperial
                ? rawScanData.Select(point => point with { DistMM = point.DistMM * MILLI_FEET_TO_MILLIMETRES }).ToArray()
                : rawScanData;
            _radiusStats = CrossFileParser.ComputeRadiusStats(_scanData);
            var crossFilePath = measurement.Paths?.CrossFilePath;
            var reportDataDirectory = measurement.Paths?.ReportsDataDirectory ?? string.Empty;
            // Images are generated only when both the cross file path and the data directory are
            // set.
            if (!string.IsNullOrWhiteSpace(crossFilePath) && !string.IsNullOrWhiteSpace(reportDataDirectory))
            {
                try
                {
                    // Raw distances are passed, so the generated images follow the cross file's
                    // own units; GetFrontView converts back before each lookup.
                    CrossSectionImageGenerator.GenerateImagesIfNeeded(crossFilePath, reportDataDirectory, GetRequiredFrontViewDistancesMM(rawScanData));
                }
                catch (Exception ex)
                {
                    // A failure only costs the images; the report still builds.
                    _logger.LogWarning(ex, "Cross-section image generation failed for measurement {MeasurementId}. Report will render without images.", measurement.MeasurementId);
                }
            }
            // With no data directory, SafeCombine yields an empty path for both file providers.
            var frontViewDirectory = SafeCombine(reportDataDirectory, "FRONTVIEW");
            _frontScanProvider = new FileFrontScanProvider(frontViewDirectory);
            var sideScanDirectory = SafeCombine(reportDataDirectory, "SIDESCAN");
            // An injected palette wins; otherwise the embedded resource is used, which can be
            // null.
            _paletteBitmap = paletteBitmap ?? LoadPaletteBitmap();
            _sideScanProvider = new FileSideScanProvider(sideScanDirectory, _paletteBitmap);
            IReadOnlyList<SideScanInfo> sideScanImages = _sideScanProvider.SideScanImages;
            if (IsImperial)
            {
                // Side-scan ranges are scaled and rounded to whole numbers, e.g. MinDistMM 1000
                // becomes 304.8 and then 305.
                sideScanImages = sideScanImages.Select(image => image with
                {
                    MinDistMM = (int)Math.Round(image.MinDistMM * MILLI_FEET_TO_MILLIMETRES),
                    MaxDistMM = (int)Math.Round(image.MaxDistMM * MILLI_FEET_TO_MILLIMETRES)
                }).ToArray();
            }
            // Sorted ascending by the converted start distance and copied into an array once.
            _sideScanImages = sideScanImages.OrderBy(image => image.MinDistMM).ToArray();
        }

        /// <summary>
        /// Picks the distances that need a front-view image: the ovality points over OvalityLimitPC
        /// (PrintAllPeaks is always false here), X rounded to whole numbers, duplicates removed,
        /// e.g. 11.6 and 12.4 both give 12, so one image.
        /// </summary>
        private IReadOnlyCollection<int> GetRequiredFrontViewDistancesMM(ReportDataPoint[] rawScanData)
        {
            // Empty input returns before the analyzer is called.
            if (rawScanData.Length == 0)
            {
                return Array.Empty<int>();
            }

            var requiredDistances = OvalityPeakAnalyzer.GetOvalityPointsOverThreshold(rawScanData, OvalityLimitPC, PrintAllPeaks)
                .Select(point => (int)Math.Round(point.X))
                .Distinct()
                .ToArray();
            _logger.LogInformation("{FrontViewCount} front-view cross-section images are required out of {ScanDataCount} scans.", requiredDistances.Length, rawScanData.Length);
            return requiredDistances;
        }

        /// <summary>
        /// Reads scan points from the measurement's cross file, returning an empty array instead of
        /// throwing when the path is blank or parsing fails. A file with no points is logged but
        /// still returned.
        /// </summary>
        private static ReportDataPoint[] LoadScanData(Models.Measurement measurement, ILogger logger)
        {
            try
            {
                var crossFilePath = measurement.Paths?.CrossFilePath;
                if (string.IsNullOrWhiteSpace(crossFilePath))
                {
                    logger.LogWarning("Cross file path is empty for measurement {MeasurementId}. No scan data loaded.", measurement.MeasurementId);
                    return Array.Empty<ReportDataPoint>();
                }

                var scanData = CrossFileParser.LoadScanData(crossFilePath);
                logger.LogInformation("Loaded {ScanDataCount} scan data points from {CrossFilePath}.", scanData.Length, crossFilePath);
                if (scanData.Length == 0)
                {
                    logger.LogWarning("Cross file at {CrossFilePath} contained no scan data points.", crossFilePath);
                }
                return scanData;
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to load scan data for measurement {MeasurementId}.", measurement.MeasurementId);
                return Array.Empty<ReportDataPoint>();
            }
        }

        /// <summary>
        /// A blank root gives an empty string rather than a relative path such as "FRONTVIEW".
        /// </summary>
        private static string SafeCombine(string? root, string sub)
        {
            if (string.IsNullOrWhiteSpace(root))
                return string.Empty;

            return Path.Combine(root, sub);
        }

        /// <summary>
        /// Returns a copy of the embedded palette, or null when the resource is absent. The copy
        /// matters because a Bitmap built from a stream needs that stream open for its lifetime,
        /// and this stream is disposed on return.
        /// </summary>
        private static System.Drawing.Bitmap? LoadPaletteBitmap()
        {
            var assembly = Assembly.GetExecutingAssembly();
            using var stream = assembly.GetManifestResourceStream("ValvaRia.Spirallo2.Resources.palette.bmp");
            if (stream is null)
            {
                return null;
            }

            using var source = new System.Drawing.Bitmap(stream);
            return new System.Drawing.Bitmap(source);
        }

        #region IReportOptions
        public bool PageA4 => _reportSettings.PageA4;
        public bool Landscape => _reportSettings.Landscape;
        public bool UnitMM => _reportSettings.UnitMM;
        public bool MedianAsReferenceLine => _reportSettings.MedianAsReferenceLine;
        /// <summary>
        /// Fixed to false; it also limits which ovality points get front-view images.
        /// </summary>
        public bool PrintAllPeaks => false;
        public bool ShowImgOvality => _reportSettings.ShowImgOvality;
        public bool ShowImgDiameter => _reportSettings.ShowImgDiameter;
        public bool ShowImgCapacity => _reportSettings.ShowImgCapacity;
        public string MhStartName => _spiralloApplicationSettingsProvider.SpiralloApplicationSettings?.MhStartName ?? string.Empty;
        public string MhEndName => _spiralloApplicationSettingsProvider.SpiralloApplicationSettings?.MhEndName ?? string.Empty;
        /// <summary>
        /// Defaults to true when no application settings exist.
        /// </summary>
        public bool InspInFlowDirection => _spiralloApplicationSettingsProvider.SpiralloApplicationSettings?.InspInFlowDirection ?? true;
        /// <summary>
        /// Fixed value, not taken from settings.
        /// </summary>
        public float VideoAspect => 1.0f;
        public float OvalityLimitPC => _reportSettings.OvalityLimitPC;
        public float DiameterLimitPC => _reportSettings.DiameterLimitPC;
        public float AreaLimitPC => _reportSettings.AreaLimitPC;
        public float VerticalAxisScaleOffset => _reportSettings.VerticalAxisScaleOffset;
        /// <summary>
        /// Fixed value, not taken from settings.
        /// </summary>
        public float StartClockH => 12.0f;
        #endregion

        #region IReportScanStats
        /// <summary>
        /// Returns this object itself, as it implements the stats interface.
        /// </summary>
        public IReportScanStats? ScanStats => this;
        public ReportDataPoint[] ScanData => _scanData;
        public float MinRadiusMM => _radiusStats.MinRadius;
        public float MaxRadiusMM => _radiusStats.MaxRadius;
        public float AvgRadiusMM => _radiusStats.AvgRadius;
        public float MinRadiusScaleMM => _radiusStats.MinRadiusScale;
        public float MaxRadiusScaleMM => _radiusStats.MaxRadiusScale;
        #endregion

        #region IReportHeader
        /// <summary>
        /// When the provider has no settings, a new default object is made on each access; each
        /// cell then maps null text to an empty string.
        /// </summary>
        private ValvaRia.Spirallo2.Models.SpiralloPrintingSettings P => _printingDataProvider.SpiralloPrintingSettings ?? new ValvaRia.Spirallo2.Models.SpiralloPrintingSettings();
        public string Cell01Label => P.Cell01Label ?? string.Empty;
        public string Cell01Value => P.Cell01Value ?? string.Empty;
        public string Cell02Label => P.Cell02Label ?? string.Empty;
        public string Cell02Value => P.Cell02Value ?? string.Empty;
        public string Cell03Label => P.Cell03Label ?? string.Empty;
        public string Cell03Value => P.Cell03Value ?? string.Empty;
        public string Cell04Label => P.Cell04Label ?? string.Empty;
        public string Cell04Value => P.Cell04Value ?? string.Empty;
        public string Cell05Label => P.Cell05Label ?? string.Empty;
        public string Cell05Value => P.Cell05Value ?? string.Empty;
        public string Cell06Label => P.Cell06Label ?? string.Empty;
        public string Cell06Value => P.Cell06Value ?? string.Empty;
        public string Cell07Label => P.Cell07Label ?? string.Empty;
        public string Cell07Value => P.Cell07Value ?? string.Empty;
        public string Cell08Label => P.Cell08Label ?? string.Empty;
        public string Cell08Value => P.Cell08Value ?? string.Empty;
        public string Cell09Label => P.Cell09Label ?? string.Empty;
        public string Cell09Value => P.Cell09Value ?? string.Empty;
        public string Cell10Label => P.Cell10Label ?? string.Empty;
        public string Cell10Value => P.Cell10Value ?? string.Empty;
        public string Cell11Label => P.Cell11Label ?? string.Empty;
        public string Cell11Value => P.Cell11Value ?? string.Empty;
        public string Cell12Label => P.Cell12Label ?? string.Empty;
        public string Cell12Value => P.Cell12Value ?? string.Empty;
        public string ReportTitle => "Print Ovality Report";
        #endregion

        #region IReportContractor
        /// <summary>
        /// Same fallback as the header settings: a fresh default object when the provider returns
        /// none.
        /// </summary>
        private ValvaRia.Spirallo2.Models.SpiralloContractorSettings C => _contractorDataProvider.SpiralloContractorSettings ?? new ValvaRia.Spirallo2.Models.SpiralloContractorSettings();
        public string CompanyName => C.CompanyName ?? string.Empty;
        /// <summary>
        ///Gets the street address and house number associated with the contractor, if available.
        /// </summary>
        public string StreetAndNo => C.StreetAndNO ?? string.Empty;
        public string PlzCity => C.PLZ_City ?? string.Empty;
        public string TelNumber => C.TelNumber ?? string.Empty;
        public string Email => C.Email ?? string.Empty;
        public string WebLink => C.WebLink ?? string.Empty;
        public string LogoFile => C.LogoFile;
        /// <summary>
        /// Icon paths are built under the fixed IconsRoot; whether the files exist is not checked.
        /// </summary>
        public string TelNumberImage => Path.Combine(IconsRoot, "telephone.png");
        public string EmailImage => Path.Combine(IconsRoot, "email.png");
        public string WebLinkImage => Path.Combine(IconsRoot, "web.png");
        #endregion

        #region IReportFrontScanProvider
        /// <summary>
        /// Converts a report distance back to the cross file's units in imperial mode, rounded to a
        /// whole number, e.g. 305 / 0.3048 = 1000.66 gives 1001. This matches the rounded distances
        /// the images were generated for; metric distances pass through unchanged.
        /// </summary>
        public System.Drawing.Bitmap? GetFrontView(double distanceMM)
        {
            var lookupDistanceMM = IsImperial
                ? Math.Round(distanceMM / MILLI_FEET_TO_MILLIMETRES)
                : distanceMM;
            return _frontScanProvider.GetFrontView(lookupDistanceMM);
        }
        #endregion

        #region IReportSideScanProvider
        /// <summary>
        /// The scaled list, sorted by start distance, built in the constructor.
        /// </summary>
        public IReadOnlyList<SideScanInfo> SideScanImages => _sideScanImages;
        #endregion

        /// <summary>
        /// Null when neither an injected palette nor the embedded resource was available.
        /// </summary>
        public System.Drawing.Bitmap? PaletteBitmap => _paletteBitmap;
    }
}
