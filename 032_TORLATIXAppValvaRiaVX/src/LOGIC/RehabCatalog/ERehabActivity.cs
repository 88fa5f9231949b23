/*
 * Rehab activity kind, ADD or REMOVE; ADD is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public enum ERehabActivity
    {
        ADD,
        REMOVE
    }
}
