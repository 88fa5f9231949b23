/*
 * Settable observation fields on incoming scan messages: the key, an optional depth in metres, an
 * optional clock range, and the code, description, clock type and time as text.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    internal interface IMessageWithObservation : ICleverScanMessage
    {
        Guid ObsPk { get; set; }
        decimal? DepthInMeters { get; set; }
        int? ClockPositionFrom { get; set; }
        int? ClockPositionTo { get; set; }
        string ObservationCode { get; set; }
        string ObservationDescription { get; set; }
        string ClockType { get; set; }
        string ObservationTime { get; set; }
    }
}
