/*
 * Enumerates laser kinds; Undefined is the default zero value.
 */
namespace LaserScan.Reporting.Engine
{
    public enum LaserType
    {
        Undefined,
        RingLaser,
        ParallelLaser,
        MultiLaser,
        Spirallo
    }
}
