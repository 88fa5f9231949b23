using System;

namespace ValvaRia.Spirallo2.ViewModels
{
    /// <summary>
    /// Enum representing the different visual states of the recording page.
    /// </summary>
    public enum RecordingViewState
    {
        /// <summary>
        /// Selects which layout the recording page shows.
        /// </summary>
        Empty,
        Recording,
        Processing
    }
}
