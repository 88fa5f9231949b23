#pragma warning disable 1591
#pragma warning disable IDE1006 // Naming Styles

namespace LorlaRel.RTL
{
    /// <summary>
    /// Abstract class for permanent objects.
    /// </summary>
    public class TPersistent
    {
        /// <summary>
        /// Assign an object.
        /// </summary>
        /// <param name="_val">object to be assigned</param>
        public virtual void Assign( TPersistent _val )
        {
        }
    }
}
