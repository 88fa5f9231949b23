using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    /// <summary>
    /// The mode this program runs in: a viewer session (started as viewer, or only a viewer
    /// licence) or a full one.
    /// </summary>
    internal class VxModeProvider
    {
        /// <summary>
        /// True in a viewer session and when there is no licence or only a viewer licence.
        /// </summary>
        public bool IsInViewerModeOrHasInvalidLicense()
        {
            var license = ValvaRiaCommon.Application.Environment.CurrentLicense;
            return Super.ViewerMode || license == null || license.IsViewer;
        }
    }
}
