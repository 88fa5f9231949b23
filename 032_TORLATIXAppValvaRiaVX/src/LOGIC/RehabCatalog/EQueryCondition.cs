/*
 * Joins rehab query conditions with OR or AND; OR is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public enum EQueryCondition
    {
        OR,
        AND
    }
}
