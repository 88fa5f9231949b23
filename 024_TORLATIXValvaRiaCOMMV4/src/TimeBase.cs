namespace TORLATIX.ValvaRiaCOMM_V4
{
    /// <summary>
    /// Common millisecond clock of the device drivers, used to stamp the last activity of a device.
    /// </summary>
    public static class TimeBase
    {
        /// <summary>
        /// Milliseconds since system start; wraps to negative after about 24.9 days, so only
        /// differences of two readings are meaningful.
        /// </summary>
        public static int msTimer => Environment.TickCount;
    }
}
