using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.Monitoring
{
    /// <summary>
    /// Usage monitoring of the program: what it reports goes to the program's log.
    /// </summary>
    public static class MonitoringConnector
    {
        private static readonly ILogger _logger = Logger.Get(typeof(MonitoringConnector).Name, VXComponent.VXGeneral);

        /// <summary>The playback engine a video player started with.</summary>
        public static void VideoPlayerInfo(string playerType)
        {
            _logger.Info($"Video player: {playerType}");
        }
    }
}
