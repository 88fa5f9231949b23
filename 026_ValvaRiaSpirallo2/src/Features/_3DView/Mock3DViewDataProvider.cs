/*
 * Supplies 3D view configurations from fixed local files rather than from a live measurement.
 * Laser mode wraps a laser scan configuration file in an ExportConfigurationAdapter, ToF mode
 * parses a ToF output folder through TofSpiralloExecutor, and any other mode gets null.
 */
using TORLATIX.Core;
using TORLATIX.LaserScan.Reporting;
using ValvaRia.Spirallo;
using ValvaRia.Spirallo.Tof;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features._3DView;

public class Mock3DViewDataProvider
{
    public static I3dConfiguration? Get3dConfiguration(MeasurementMode mode) => mode switch
    {
        MeasurementMode.Laser => GetLaserScanData(),
        MeasurementMode.ToF => GetTofData(),
        _ => null
    };

    static I3dConfiguration GetTofData()
    {
        var tofOutputDir = @"C:\ValvaRia_Projects\WVX-11559\Video\Sec\Tof";
        string indexTxtPath = "index.txt";

        // Only the first item of the returned tuple is used; when it is null the configuration
        // carries null LaserData, which BuildMeshes reports as having no data.
        var result = TofSpiralloExecutor.ParseOutput(tofOutputDir, indexTxtPath);
        var result3D = result.Item1;
        LaserData[]? laserData = result3D?.LaserData;

        var configuration = new Configuration3D()
        {
            LaserData = laserData
        };
        return configuration;
    }

    static I3dConfiguration? GetLaserScanData()
    {
        var clsConfiguration = new clsConfiguration(@"C:\ValvaRia_Projects\WVX-11559\Video\Sec\LaserScan_39431.txt");
        var writableConfiguration = TORLATIX.Core.clsConfiguration.GetWritableConfiguration("LaserScan", "LaserScan");
        ExportConfigurationAdapter adapter = new ExportConfigurationAdapter(writableConfiguration, clsConfiguration);
        return adapter;
    }

    public Mock3DViewDataProvider()
    {
    }
}
