using TORLATIX.LaserScan.Reporting;

namespace ValvaRia.Spirallo2.Features._3DView;

/// <summary>
/// The 3D view input built from a measurement: its laser data and scan properties. The program
/// keeps no stored window or camera values, so those read as unset (zero) and the view uses its
/// own defaults.
/// </summary>
public class Configuration3D : I3dConfiguration
{
    public LaserData[]? LaserData { get; init; }
    public IScanProperties? scanProperties { get; init; }

    public bool Printing_UnitMM { get; init; } = true;
    public bool Application_ForceHWAcceleration { get; init; }
    public IWindowPosition? WindowPosition { get; init; }
    public bool _3D_ShowGrid { get; set; } = true;
    public int Application_LaserType { get; init; }
    public double View3D_CX { get; init; }
    public double View3D_CY { get; init; }
    public double View3D_CZ { get; init; }
    public double View3D_CDX { get; init; }
    public double View3D_CDY { get; init; }
    public double View3D_CDZ { get; init; }
    public double View3D_CRX { get; init; }
    public double View3D_CRY { get; init; }
    public double View3D_CRZ { get; init; }
    public double View3D_CRW { get; init; }
    public double View3D_CD { get; init; }
}
