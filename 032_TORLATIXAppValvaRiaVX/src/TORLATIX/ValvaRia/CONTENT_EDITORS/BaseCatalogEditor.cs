using System;

namespace TORLATIX.ValvaRia.CONTENT_EDITORS
{
    /// <summary>What the catalog editors share: the error report and the column positions of the catalog tables (see CatalogDataSet.Schema).</summary>
    public static class BaseCatalogEditor
    {
        /// <summary>Reports an error of a catalog editor with the module and method it happened in.</summary>
        public delegate void CatalogEditorErrorHandler(object sender, Exception error, string module, string method);

        /// <summary>Position of COL_ListClass_REF in the COL table.</summary>
        public const int COL_LISTCLASS_REF = 4;

        /// <summary>Position of COL_DataType in the COL table.</summary>
        public const int COL_DATATYPE = 8;
    }
}
