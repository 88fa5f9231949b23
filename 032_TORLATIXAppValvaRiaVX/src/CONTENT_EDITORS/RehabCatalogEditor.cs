/*
 * Declares part of a user control with a private holder that pairs a navigator tree node with its
 * data key, type, text and level.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class RehabCatalogEditor
        : UserControl
    {
        private delegate void InitializeMethodEditors();

        #region TreeDataItem

        private class TreeDataItem
        {
            public TORLATIX.ValvaRia.UI.NavigatorTreeNode Node;

            /// <summary>
            /// Nullable, so an item may carry no key at all.
            /// </summary>
            public Nullable<Guid> DataKey;

            public string DataType;

            public string DataText;

            public int DataLevel;
        }

        #endregion
    }
}
