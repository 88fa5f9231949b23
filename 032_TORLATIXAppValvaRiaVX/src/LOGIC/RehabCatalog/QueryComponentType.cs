/*
 * Which rehab query part a component is: IF, THEN or ELSE.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public enum QueryComponentType
    {
        IF,
        THEN,
        ELSE
    }
}
