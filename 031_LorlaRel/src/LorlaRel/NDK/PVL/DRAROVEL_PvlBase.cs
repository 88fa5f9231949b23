namespace LorlaRel.NDK.PVL
{
    using LorlaRel.RTL;

    /// <summary>
	/// Platform version of Base.
	/// </summary> 
    public class DRAROVEL_PvlBase : LorlaRel.RTL.DRAROVEL_ObjectDisposable, IGIS_PvlBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_PvlBase(
        )
        {
        }
    }
}
