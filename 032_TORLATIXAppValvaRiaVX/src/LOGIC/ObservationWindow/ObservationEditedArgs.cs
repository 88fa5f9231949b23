using System;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow
{
    /// <summary>
    /// An observation edited in the observation window, with the window's result and the CleverScan
    /// exchange it was edited for (null for an ordinary edit).
    /// </summary>
    public class ObservationEditedArgs : EventArgs
    {
        internal ObservationEditedArgs(IObservation observation, ObservationDialogResult result, CleverScanContext context)
        {
            Observation = observation;
            Result = result;
            Context = context;
        }

        public IObservation Observation { get; }

        public ObservationDialogResult Result { get; }

        internal CleverScanContext Context { get; }
    }
}
