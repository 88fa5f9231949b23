namespace ValvaRia.VideoInterfaces
{
    using System;

    /// <summary>
    /// Player contract without COM attributes; functions are chosen by enmVPFuncID.
    /// </summary>
    public interface IVideoPlayer
    {
        enmRetCodes ExecuteFunction(enmVPFuncID funcID, string parameters);
        object GetValue(enmVPFuncID funcID);
        void SetValue(enmVPFuncID funcID, object o);

        /// <summary>
        /// Reads the log file included in the XML reader settings.
        /// Makes also a check on the file version.
        /// </summary>
        void ReadLogSettings();
        IntPtr hWndVideo { get; }
        Int32 UsedRenderer { get; }
    }
}
