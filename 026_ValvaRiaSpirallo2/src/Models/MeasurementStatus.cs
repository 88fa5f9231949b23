namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Represents the processing status of a measurement
/// </summary>
public enum MeasurementStatus
{
    /// <summary>
    /// Measurement has not been processed yet
    /// </summary>
    Pending,
    
    /// <summary>
    /// Measurement is currently being processed
    /// </summary>
    Processing,
    
    /// <summary>
    /// Measurement has been successfully processed
    /// </summary>
    Completed,
    
    /// <summary>
    /// Measurement processing failed
    /// </summary>
    Failed,

    /// <summary>
    /// Recording is in progress
    /// </summary>
    Recording,

    /// <summary>
    /// Recording has ended and LLD is not connected; ready for processing
    /// </summary>
    ReadyForProcessing
}
