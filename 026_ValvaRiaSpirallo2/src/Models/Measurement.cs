/*
 * Holds one measurement's identity, state, timing, calibration and file locations as a bindable
 * model. Setters that go through SetProperty raise change notifications, and Status, Mode and
 * Duration also notify their derived text properties. Auto-properties such as the ids, Paths,
 * VideoRelativePath and FailureReason raise none. Internal cancellation sources, one per recording
 * step plus one for processing, are kept here for other code in the assembly.
 */
using System.Text.Json.Serialization;
using ValvaRia.Spirallo;

namespace ValvaRia.Spirallo2.Models;

public class Measurement : BindableBase
{
    private DateTime _date;
    private MeasurementStatus _status;
    private MeasurementMode _mode;
    private int _progressPercentage;
    private TimeSpan? _duration;
    private double? _calibrationSlope;
    private double? _calibrationIntercept;

    internal CancellationTokenSource? RecordingStartCancellationTokenSource;
    internal CancellationTokenSource? RecordingStopCancellationTokenSource;
    internal CancellationTokenSource? RecordingPauseCancellationTokenSource;
    internal CancellationTokenSource? RecordingResumeCancellationTokenSource;
    internal CancellationTokenSource? ProcessingCancellationTokenSource;

    public Guid MeasurementId { get; set; }
    public Guid SectionId { get; set; }
    public Guid? InspectionId { get; set; }
    public MeasurementPaths? Paths { get; set; }
    public string SelectedCamera { get; internal set; } = SpiralloApiWrapper.DefaultCameraName;
    
    private string _id = string.Empty;
    /// <summary>
    /// Null is stored as an empty string, so Id never reads as null. Operator follows the same
    /// rule.
    /// </summary>
    public string Id { get => _id; set => SetProperty(ref _id, value ?? string.Empty, nameof(Id)); }

    public DateTime Date { get => _date; set => SetProperty(ref _date, value, nameof(Date)); }
    
    public MeasurementStatus Status
    {
        get => _status;
        set
        {
            // SetProperty's result gates the extra notification, so StatusText is raised only when
            // the status actually changed. Mode and Duration work the same way.
            if (SetProperty(ref _status, value, nameof(Status)))
            {
                OnPropertyChanged(nameof(StatusText));
            }
        }
    }

    public string StatusText => Status.ToString();

    public MeasurementMode Mode
    {
        get => _mode;
        set
        {
            if (SetProperty(ref _mode, value, nameof(Mode)))
            {
                OnPropertyChanged(nameof(ModeText));
            }
        }
    }

    public string ModeText => Mode.ToString();
    
    public int ProgressPercentage
    {
        get => _progressPercentage;
        set
        {
            // Out-of-range input is clamped, not rejected: 150 stores 100 and -5 stores 0.
            int clampedValue = Math.Clamp(value, 0, 100);
            SetProperty(ref _progressPercentage, clampedValue, nameof(ProgressPercentage));
        }
    }
    
    private string _operator = string.Empty;
    public string Operator { get => _operator; set => SetProperty(ref _operator, value ?? string.Empty, nameof(Operator)); }
    
    public TimeSpan? Duration
    {
        get => _duration;
        set
        {
            if (SetProperty(ref _duration, value, nameof(Duration)))
            {
                OnPropertyChanged(nameof(DurationDisplay));
            }
        }
    }

    /// <summary>
    /// The hh format shows only the hours part of the span: 1 h 2 min 3 s reads 01:02:03, 25 hours
    /// reads 01:00:00, and a null duration reads --:--:--.
    /// </summary>
    public string DurationDisplay => Duration?.ToString(@"hh\:mm\:ss") ?? "--:--:--";

    public string? VideoRelativePath { get; set; }
    public string? FailureReason { get; set; }
    public string? LinkedObservationMediaId { get; set; }

    public TimeSpan StartTime { get; internal set; }
    public TimeSpan EndTime { get; internal set; }

    public double? CalibrationSlope { get => _calibrationSlope; set => SetProperty(ref _calibrationSlope, value, nameof(CalibrationSlope)); }
    public double? CalibrationIntercept { get => _calibrationIntercept; set => SetProperty(ref _calibrationIntercept, value, nameof(CalibrationIntercept)); }
    public VideoRecordingType RecordingType { get; set; } 
}
