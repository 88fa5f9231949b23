/*
 * Turns a measurement's cross-section file into a 3D view configuration. The file is parsed into
 * sections and run through CrossSectionDataProcessor, and each processed scan becomes one
 * LaserData entry. CrossFileScanProperties exposes the result's radius scale and overall radius
 * figures alongside that data. Create returns null when the measurement has no paths, the cross
 * file is absent, parsing yields no sections, or processing yields no scans.
 */
using System.Linq;
using TORLATIX.LaserScan.Reporting;
using ValvaRia.Spirallo;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features._3DView;

/// <summary>
/// Creates I3dConfiguration for Spirallo2 measurements from the
/// cross-section file and the shared Spirallo.CrossSectionDataProcessor.
/// </summary>
internal static class Measurement3DConfigurationFactory
{
    public static I3dConfiguration? Create(Measurement measurement)
    {
        var paths = measurement.Paths;
        if (paths is null)
            return null;

        var crossFile = paths.CrossFilePath;
        if (string.IsNullOrWhiteSpace(crossFile) || !System.IO.File.Exists(crossFile))
            return null;

        var sections = CrossSectionParser.Parse(crossFile);
        if (sections is null || sections.Count is 0)
            return null;

        var result = CrossSectionDataProcessor.Process(sections, 72, 50f);

        if (result.NumScans is 0)
            return null;

        // The result's arrays are parallel by scan index, so entry i copies element i of each;
        // DistanceMM is narrowed to float here.
        var laserData = new LaserData[result.NumScans];
        for (int i = 0; i < result.NumScans; i++)
        {
            laserData[i] = new LaserData
            {
                distMM = (float)result.DistanceMM[i],
                radiiMM = result.RadiiMM[i],
                avgRadiusMM = result.AvgRadiusMM[i],
                ovalityPC = result.OvalityPC[i],
                diameterMM = result.MedianDiameterMM[i],
                areaMM2 = result.AreaMM2[i]
            };
        }

        return new Configuration3D
        {
            LaserData = laserData,
            scanProperties = new CrossFileScanProperties(result)
        };
    }
}

/// <summary>
/// Adapts a ScanProcessingResult to IScanProperties; start angle, start depth and average
/// inclination are fixed at zero, so PipeMeshBuilder draws the pipe level with no angular offset
/// beyond its own.
/// </summary>
internal sealed class CrossFileScanProperties : IScanProperties
{
    private readonly ScanProcessingResult _result;

    public CrossFileScanProperties(ScanProcessingResult result)
    {
        _result = result;
    }

    public float StartAngleDEG => 0f;
    public float MinRadiusScaleMM => _result.MinRadiusScaleMM;
    public float MaxRadiusScaleMM => _result.MaxRadiusScaleMM;
    public float StartDepthM => 0f;
    public float AvgInclPC => 0f;

    public float MinRadiusMM => _result.MinRadiusMMAll;
    public float MaxRadiusMM => _result.MaxRadiusMMAll;
    public float AvgRadiusAllMM => _result.AvgRadiusAllMM;
}
