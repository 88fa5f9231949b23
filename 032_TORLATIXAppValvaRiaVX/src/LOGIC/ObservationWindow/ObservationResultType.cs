namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow
{
    /// <summary>
    /// Outcome of the observation window; stays NotSet until the window finishes.
    /// </summary>
    public enum ObservationResultType
    {
        /// <summary>
        /// Initial value of the shape ot the result.
        /// </summary>
        NotSet,
        /// <summary>
        /// Set when <b>OK</b> button is pressed and no validation errors are found while saving.
        /// </summary>
        Success,
        /// <summary>
        /// Set when <b>Cancel</b> button is pressed.
        /// </summary>
        Cancelled,
        /// <summary>
        /// Set when form ends with a validation errors while saving. Closing the window without saving, eg. <b>Cancel</b> button press, is not considered an error and the value is not set.
        /// </summary>
        Error
    }
}
