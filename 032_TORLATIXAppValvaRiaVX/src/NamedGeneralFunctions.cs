namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// General data object functionality.
    /// Note: Needs to be in correspondence with "NamedFunctions"
    /// </summary>
    public enum NamedGeneralFunctions
    {
        /// <summary>
        /// Values match the hundreds of NamedFunctions plus one, e.g. edit is 102 here and 2xx
        /// there; 106 and 109 are not used.
        /// </summary>
        Unknown = 0,

        DataObjectNew            = 101,
        DataObjectEdit           = 102,
        DataObjectDelete         = 103,
        DataObjectSave           = 104,
        DataObjectCancel         = 105,
        DataObjectCopy           = 107,
        DataObjectPaste          = 108,
        DataObjectMultipleAction = 110,
        /// <summary>
        /// Validate, transfer and query from 111 on have no counterpart in NamedFunctions.
        /// </summary>
        DataObjectValidate       = 111,
        DataObjectTransferData   = 112,
        DataObjectExecuteQuery   = 113
    }
}
