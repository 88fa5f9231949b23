/*
 * Numbered object functions: the hundreds give the operation and the last digit gives the object.
 */
using System;
namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Object related functionality e.g: "Section", "Node"...
    /// Note: Needs to be in correspondence with common "NamedGeneralFunctions"
    /// </summary>
    public enum NamedFunctions
    {
        Unknown = 0,

        /// <summary>
        /// Object digits are 1 for section, 2 for node, 3 for inspection and 4 for LS; for example,
        /// NODE_Edit = 202 is operation 2 on object 2.
        /// </summary>
        SECTION_New     = 101,
        NODE_New        = 102,
        INSPECTION_New  = 103,
        LS_New          = 104,

        SECTION_Edit    = 201,
        NODE_Edit       = 202,
        INSPECTION_Edit = 203,
        LS_Edit         = 204,

        SECTION_Delete    = 301,
        NODE_Delete       = 302,
        INSPECTION_Delete = 303,
        LS_Delete         = 304,

        SECTION_Save    = 401,
        NODE_Save       = 402,
        INSPECTION_Save = 403,
        LS_Save         = 404,

        SECTION_Cancel    = 501,
        NODE_Cancel       = 502,
        INSPECTION_Cancel = 503,
        LS_Cancel         = 504,

        /// <summary>
        /// Copy and paste use the 7xx and 8xx ranges; no 6xx or 9xx values are declared.
        /// </summary>
        SECTION_Copy    = 701,
        NODE_Copy       = 702,
        INSPECTION_Copy = 703,
        LS_Copy         = 704,

        SECTION_Paste    = 801,
        NODE_Paste       = 802,
        INSPECTION_Paste = 803,
        LS_Paste         = 804,

        /// <summary>
        /// Multiple actions use 100x, which is operation 10 with the same object digit.
        /// </summary>
        SECTION_Multiple_Action    = 1001,
        NODE_Multiple_Action       = 1002,
        INSPECTION_Multiple_Action = 1003,
        LS_Multiple_Action         = 1004

    }
}
