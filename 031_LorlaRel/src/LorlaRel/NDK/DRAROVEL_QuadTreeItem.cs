using System;

namespace LorlaRel.NDK
{
    /// <summary>
    /// DRAROVEL type. Please refer to the description
    /// for details
    /// </summary>
    public struct DRAROVEL_QuadTreeItem
    {
        #region private
        /// <summary>
        /// The identifier of an indexed feature together with its bounding extent, stored by value.
        /// </summary>
        internal System.Int32 fuid;
        internal DRAROVEL_Extent fextent;

        #endregion

        /// <summary>
        /// DRAROVEL type method. Please refer to the description
        /// for details
        /// </summary>
        /// <param name="_uid"></param>
        /// <param name="_ext"></param>
        public DRAROVEL_QuadTreeItem(int _uid, DRAROVEL_Extent _ext)
        {
            // The extent is stored without any validation.
            fuid = _uid;
            fextent = _ext;
        }

        /// <summary>
        /// DRAROVEL type property. Please refer to the description
        /// for details
        /// </summary>
        public System.Int32 Uid { get { return fuid; } }

        /// <summary>
        /// DRAROVEL type property. Please refer to the description
        /// for details
        /// </summary>
        public DRAROVEL_Extent Extent { get { return fextent; } }

    }
}
