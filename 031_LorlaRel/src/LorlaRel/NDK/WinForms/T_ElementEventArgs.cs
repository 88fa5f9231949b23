/*
 * Carries the print layout element an event is about; the constructor stores it, and afterwards it
 * is only read.
 */
namespace LorlaRel.NDK.WinForms
{
    using System ;
    using System.Drawing ;
    using System.ComponentModel ;

    /// <summary>
    ///   The class which wraps an event about DRAROVEL_Elements
    /// </summary>
    public class T_ElementEventArgs : EventArgs
    {
        /// <summary>
        /// Internal, so code in the assembly can reach the element without going through the
        /// property.
        /// </summary>
        internal DRAROVEL_PrintLayoutElement element ;

        #region public events region

        /// <inheritdoc />
        public T_ElementEventArgs(
         DRAROVEL_PrintLayoutElement _element
        )
        {
            // These two calls run before the element is stored.
            dz.M7xdy9o0nyDgeRAAAy();
            Internal.gSk.t6mT() ;
            this.element = _element ;
        }
        #endregion public events region

        #region public properties region

        /// <summary>
        ///   Gets an Element.
        /// </summary>
        public DRAROVEL_PrintLayoutElement Element
        {
            // Returns the stored element as given, null included.
            get {
                return element ;
            }
        }
        #endregion public properties region
    }
}
