/*
 * Maps a measurement mode to one of two processing features that are injected at construction. The
 * same two instances are returned on every call, and Laser or any unlisted mode gets the laser
 * feature.
 */
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features;

public class MeasurementProcessingFeatureFactory : IMeasurementProcessingFeatureFactory
{
    private readonly SpiralloMeasurementProcessingFeature _laserFeature;
    private readonly TofMeasurementProcessingFeature _tofFeature;

    public MeasurementProcessingFeatureFactory(
        SpiralloMeasurementProcessingFeature laserFeature,
        TofMeasurementProcessingFeature tofFeature)
    {
        _laserFeature = laserFeature;
        _tofFeature = tofFeature;
    }

    public ISpiralloMeasurementProcessingFeature Create(MeasurementMode mode) => mode switch
    {
        MeasurementMode.Laser => _laserFeature,
        MeasurementMode.ToF => _tofFeature,
        _ => _laserFeature
    };
}
