/*
 * A typed TObjectList of shapes; the boolean constructor passes the ownership flag to the base
 * list, and the parameterless one keeps the base default.
 */
namespace LorlaRel.NDK
{
    public class DRAROVEL_ShapeList : 
        global::LorlaRel.RTL.TObjectList<DRAROVEL_Shape>
    {
        public DRAROVEL_ShapeList()
        {
        }
        public DRAROVEL_ShapeList(
            bool _ownsobjects
        ) : base( _ownsobjects )
        {
        }
    }
}
