/*
 * Holds the latest usable laser calibration for the current camera. A different camera ID,
 * compared ordinally, clears it, while repeating the same ID keeps it. A received calibration
 * whose Slope is exactly zero counts as none: the stored value is cleared and null is returned.
 * Any other calibration is stored and returned unchanged.
 */
using System;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features;

/// <inheritdoc />
public class LaserCalibrationTracker : ILaserCalibrationTracker
{
    private readonly ILogger<LaserCalibrationTracker> _logger;
    private LaserCalibrationPayload? _lastKnownCalibration;
    private string? _lastCameraId;

    public LaserCalibrationTracker(ILogger<LaserCalibrationTracker> logger)
    {
        _logger = logger;
    }

    /// <inheritdoc />
    public LaserCalibrationPayload? LastKnownCalibration => _lastKnownCalibration;

    /// <inheritdoc />
    public void OnCameraIdChanged(string cameraId)
    {
        if (string.Equals(_lastCameraId, cameraId, StringComparison.Ordinal))
            return;

        _lastCameraId = cameraId;

        _lastKnownCalibration = null;
    }

    /// <inheritdoc />
    public LaserCalibrationPayload? ProcessReceivedCalibration(LaserCalibrationPayload calibration)
    {
        // Exact comparison: only a slope of exactly 0.0 is rejected, and any non-zero slope,
        // however small, is stored.
        if (calibration.Slope == 0.0)
        {
            // A zero intercept with zero slope is logged as information, and any other intercept
            // as a warning.
            if (calibration.Intercept == 0.0)
                _logger.LogInformation("Camera reports no laser calibration (Slope=0, Intercept=0)");
            else
                _logger.LogWarning("Received laser calibration with Slope=0 but non-zero Intercept={Intercept}; treating as no usable calibration", calibration.Intercept);

            _lastKnownCalibration = null;
            return null;
        }

        _lastKnownCalibration = calibration;

        return calibration;
    }
}
