using System.Runtime.InteropServices;

namespace ValvaRia.VideoInterfaces
{
    /// <summary>
    /// Exposed to COM, so existing values must keep their numbers.
    /// </summary>
    [ComVisible(true)]
    [Guid("7439BC62-7498-448f-B1CA-FD99752D674E")]
    public enum enmVPGraphState
    {
        /// <summary>
        /// The first three take 0, 1 and 2; the later ones sit at multiples of 0x10 apart from
        /// them.
        /// </summary>
        STOPPED,
        PAUSED,
        RUNNING,
        PAUSEDNOTPUSHING = 0x10,
        INTERMEDIATE = 0x20,
        NONE = 0x30,
        ERROR = 0x40,

        // Names used by callers for the same members; same values.
        vpgsStopped = STOPPED,
        vpgsPaused = PAUSED,
        vpgsStarted = RUNNING,
        vpgsError = ERROR,
    }
}
