/*
 * Lets foreach run over a layer enumerator by exposing it as IEnumerable. GetEnumerator returns
 * the one stored object on every call, cast with as, so all loops share its position, and the
 * result is null if that object is not an IEnumerator.
 */
namespace LorlaRel.NDK
{
    public class DRAROVEL_LayerVectorEnumeratorFactoryLinq : 
        System.Collections.IEnumerable
    {
        internal DRAROVEL_LayerVectorEnumerator FEn;

        public DRAROVEL_LayerVectorEnumeratorFactoryLinq(
            DRAROVEL_LayerVectorEnumerator _en
        ) : base()
        {
            FEn = _en ;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            System.Collections.IEnumerator lv_Result = FEn as System.Collections.IEnumerator;

            return lv_Result;
        }
    } // DRAROVEL_LayerVectorEnumeratorFactoryLinq

}
