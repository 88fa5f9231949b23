using System;
using System.Threading.Tasks;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

/// <summary>
/// An immutable result; BlockedReason is null exactly when IsEligible is true.
/// </summary>
public sealed class ReprocessingEligibility
{
    public bool IsEligible { get; }
    public string? BlockedReason { get; }
    
    private ReprocessingEligibility(bool isEligible, string? blockedReason)
    {
        IsEligible = isEligible;
        BlockedReason = blockedReason;
    }
    
    public static ReprocessingEligibility Eligible() => new(true, null);
    public static ReprocessingEligibility NotEligible(string reason) => new(false, reason);
}

public interface ISpiralloMeasurementProcessingFeature
{
    Task<ProcessingResult> ExecuteAsync(Measurement measurement,
        string videoFilePath, 
        VideoRecordingType recordingType, 
        Action<int> updateProgressPercent);
    Task<ProcessingResult> ExecuteWithExistingIndexAsync(Measurement measurement,
        string videoFilePath, 
        VideoRecordingType recordingType, 
        Action<int> updateProgressPercent);
    Task<ProcessingResult> ExecuteImportedAsync(Measurement measurement,
        string videoFilePath, 
        VideoRecordingType recordingType, 
        Action<int> updateProgressPercent);
    string AddCalibrationInformation(string videoFilePath,
        VideoRecordingType recordingType, SpiralloSettings measurementSettings = null);
    /// <summary>
    /// A static interface member that forwards to the concrete class, so availability can be
    /// checked without an instance.
    /// </summary>
#if NETCOREAPP // static interface members need a runtime with default interface members (not net48)
    public static bool IsSpiralloAvailable()
    {
        return SpiralloMeasurementProcessingFeature.IsSpiralloAvailable();
    }
#endif
}
