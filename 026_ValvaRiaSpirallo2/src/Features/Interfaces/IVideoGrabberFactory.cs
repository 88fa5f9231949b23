using ValvaRia.Spirallo2.Models;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.Spirallo2.Features.Interfaces;

public interface IVideoGrabberFactory
{
    /// <summary>
    /// Null when no grabber can be resolved for the mode.
    /// </summary>
    Task<IBasicVideoGrabber?> GetVideoGrabberAsync(MeasurementMode mode, CancellationToken cancellationToken = default);

    /// <summary>
    /// The interface identifier resolved during the most recent <see cref="GetVideoGrabberAsync"/> call.
    /// Returns null if no grabber has been resolved yet in this MQTTMeasurement session.
    /// Used by <see cref="IVideoGrabberProvider.WarmUpAsync"/> to cache the interface for reuse.
    /// </summary>
    String? LastResolvedInterface { get; }
}
