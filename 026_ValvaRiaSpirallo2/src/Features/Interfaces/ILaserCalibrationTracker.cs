using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

/// <summary>
/// Encapsulates laser calibration state management.
/// Handles CameraId tracking, calibration caching, and Spirallo restart detection.
/// </summary>
public interface ILaserCalibrationTracker
{
    /// <summary>
    /// Most recent calibration kept by the tracker, or null until one has been received.
    /// </summary>
    LaserCalibrationPayload? LastKnownCalibration { get; }
    void OnCameraIdChanged(String cameraId);
    /// <summary>
    /// May return null, in which case the received calibration produces no new result for the
    /// caller.
    /// </summary>
    LaserCalibrationPayload? ProcessReceivedCalibration(LaserCalibrationPayload calibration);
}
