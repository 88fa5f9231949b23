namespace ValvaRia.VideoInterfaces
{
    public enum enmVPPlayerType
    {
        /// <summary>
        /// Starts at -1, so elecard is 0 and default(enmVPPlayerType) is elecard, not none.
        /// </summary>
        none = -1,
        elecard,
        DirectShow,
        GStreamer,
        VLC,

        // Names used by callers for the same members; same values.
        vptUnknow = none,
        vptElecard = elecard,
        vptDirectShow = DirectShow,
        vptGStreamer = GStreamer,
        vptVLC = VLC,
    }
}
