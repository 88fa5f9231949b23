/*
 * Lists what a 3D view reads from its host: the printing unit choice, the hardware acceleration
 * flag, the saved window position, the laser type, the laser rings with their scan properties, and
 * a set of View3D values. Only _3D_ShowGrid is writable.
 */
namespace TORLATIX.LaserScan.Reporting
{
    public interface I3dConfiguration
    {
        bool Printing_UnitMM { get; }
        bool Application_ForceHWAcceleration { get; }
        IWindowPosition WindowPosition { get; }
        bool _3D_ShowGrid { get; set; }
        int Application_LaserType { get; }
        LaserData[] LaserData { get; }
        IScanProperties scanProperties { get; }
        double View3D_CX { get; }
        double View3D_CY { get; }
        double View3D_CZ { get; }
        double View3D_CDX { get; }
        double View3D_CDY { get; }
        double View3D_CDZ { get; }
        double View3D_CRX { get; }
        double View3D_CRY { get; }
        double View3D_CRZ { get; }
        double View3D_CRW { get; }
        double View3D_CD { get; }
    }
}
