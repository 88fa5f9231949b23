/*
 * Asynchronously creates a Spirallo recorder for a measurement mode, with optional cancellation.
 */
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

public interface ISpiralloRecorderFactory
{
    Task<ISpiralloRecorder> CreateAsync(MeasurementMode mode, CancellationToken cancellationToken = default);
}
