/*
 * Holds one aggregated result as an untyped Value together with an array of long Uids.
 */
namespace LorlaRel.NDK
{
    public class DRAROVEL_DynamicAggregatorValue
    {
        public object    Value ;
        public long[]    Uids ;
    }
}
