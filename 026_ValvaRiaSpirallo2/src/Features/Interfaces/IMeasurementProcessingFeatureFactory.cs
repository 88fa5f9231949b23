/*
 * Creates the Spirallo measurement processing feature for a given measurement mode.
 */
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

public interface IMeasurementProcessingFeatureFactory
{
    ISpiralloMeasurementProcessingFeature Create(MeasurementMode mode);
}
