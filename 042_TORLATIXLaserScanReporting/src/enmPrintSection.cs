/*
 * Print sections numbered 0 to 4: Ovality, Diameter, Capacity and Fotos3D, ending with Finished.
 */
namespace TORLATIX.LaserScan.Reporting
{
    enum enmPrintSection
    {
        Ovality = 0,
        Diameter = 1,
        Capacity = 2,
        Fotos3D = 3,
        Finished = 4
    }
}
