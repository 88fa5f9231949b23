/*
 * Serves a measurement list held in memory. The list is seeded with five fixed sample measurements
 * the first time either the Measurements property or LoadMeasurementsAsync runs. A new measurement
 * gets a directory structure from the directory service and is inserted at the top of the list,
 * marshalled onto the synchronization context captured when the instance was built. Update moves
 * an item to the front, delete removes it, and restore reinserts it at a given index. The media
 * and video lookups return null, and ProjectPath is empty.
 */
using System.Collections.ObjectModel;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;
using CalveFen.Data.Model.Abstracts;
using Measurement = ValvaRia.Spirallo2.Models.Measurement;

namespace ValvaRia.Spirallo2.Providers;

public class InMemoryDataProvider : IModelDataProvider, ISectionMeasurementModelProvider
{
    /// <summary>
    /// The field stays null until first seeded. The update, delete and restore methods read the
    /// field directly, so before seeding they do nothing instead of creating the list.
    /// </summary>
    private ObservableCollection<Measurement>? _measurements;
    private readonly IMeasurementDirectoryService _directoryService;
    public string ProjectPath => string.Empty;

    public InMemoryDataProvider(IMeasurementDirectoryService directoryService)
    {
        _directoryService = directoryService;
    }
    
    /// <summary>
    /// Field initializers run during construction, so this captures the context of the thread that
    /// creates the provider. If it is null, inserts run on the caller's thread.
    /// </summary>
    private readonly SynchronizationContext? _syncContext = SynchronizationContext.Current;
    
    public ObservableCollection<Measurement> Measurements
    {
        get
        {
            if (_measurements == null)
                _measurements = new ObservableCollection<Measurement>(GetSampleMeasurements());
            
            return _measurements;
        }
    }
    
    public Task LoadMeasurementsAsync()
    {
        if (_measurements == null)
        {
            _measurements = new ObservableCollection<Measurement>(GetSampleMeasurements());
        }
        return Task.CompletedTask;
    }
    
    public async Task<Measurement> CreateNewMeasurementAsync(Guid sectionId, PipelineMeasurementType type)
    {
        var newMeasurement = CreateNewMeasurement(type);

        var paths = _directoryService.CreateMeasurementDirectoryStructure(newMeasurement.MeasurementId, newMeasurement.Mode);
        newMeasurement.Paths = paths;

        if (_syncContext != null)
        {
            // Send blocks until the insert has run on the captured context. As a result, the
            // measurement is already in the list when the task completes, and the collection's
            // change notifications are raised on that context.
            _syncContext.Send(_ => { Measurements.Insert(0, newMeasurement); }, null);
        }
        else
        {
            Measurements.Insert(0, newMeasurement);
        }
        
        // Awaiting an already-completed task does not yield, so the method finishes synchronously.
        return await Task.FromResult(newMeasurement);
    }

    /// <summary>
    /// Reading Measurements here seeds the list if needed. The Id suffix is Count + 1 padded to
    /// three digits, so with the five samples loaded the next suffix is 006. The Spirallo type maps
    /// to Laser mode, and every other type maps to ToF.
    /// </summary>
    private Measurement CreateNewMeasurement(PipelineMeasurementType type) => new()
    {
        SectionId = Guid.NewGuid(),
        MeasurementId = Guid.NewGuid(),
        Id = "MEAS-2025-" + (Measurements.Count + 1).ToString("D3"),
        Date = DateTime.Now.Date,
        Status = MeasurementStatus.Processing,
        Mode = type == PipelineMeasurementType.Spirallo ? MeasurementMode.Laser : MeasurementMode.ToF,
        ProgressPercentage = 45,
        Operator = "J. Smith",
        Duration = TimeSpan.FromMinutes(1)
    };

    private static List<Measurement> GetSampleMeasurements() =>
    [
        new()
        {
            SectionId = Guid.NewGuid(),
            MeasurementId = Guid.NewGuid(),
            Id = "MEAS-2025-001",
            Date = new DateTime(2025, 1, 13),
            Status = MeasurementStatus.Processing,
            Mode = MeasurementMode.Laser,
            ProgressPercentage = 45,
            Operator = "J. Smith",
            Duration = TimeSpan.FromMinutes(1)
        },
        new()
        {
            SectionId = Guid.NewGuid(),
            MeasurementId = Guid.NewGuid(),
            Id = "MEAS-2025-002",
            Date = new DateTime(2025, 1, 13),
            Status = MeasurementStatus.Completed,
            Mode = MeasurementMode.Laser,
            ProgressPercentage = 100,
            Operator = "J. Smith",
            Duration = TimeSpan.FromMinutes(5)
        },
        new()
        {
            SectionId = Guid.NewGuid(),
            MeasurementId = Guid.NewGuid(),
            Id = "MEAS-2025-003",
            Date = new DateTime(2025, 1, 13),
            Status = MeasurementStatus.Completed,
            Mode = MeasurementMode.ToF,
            ProgressPercentage = 100,
            Operator = "J. Smith",
            Duration = TimeSpan.FromMinutes(6)
        },
        new()
        {
            SectionId = Guid.NewGuid(),
            MeasurementId = Guid.NewGuid(),
            Id = "MEAS-2025-004",
            Date = new DateTime(2025, 1, 13),
            Status = MeasurementStatus.Processing,
            Mode = MeasurementMode.Laser,
            ProgressPercentage = 12,
            Operator = "J. Smith",
            Duration = TimeSpan.FromSeconds(30)
        },
        new()
        {
            SectionId = Guid.NewGuid(),
            MeasurementId = Guid.NewGuid(),
            Id = "MEAS-2025-005",
            Date = new DateTime(2025, 1, 13),
            Status = MeasurementStatus.Completed,
            Mode = MeasurementMode.Laser,
            ProgressPercentage = 100,
            Operator = "J. Smith",
            Duration = TimeSpan.FromMinutes(4)
        }
    ];

    public Task UpdateMeasurementAsync(Measurement measurement)
    {
        // Removing and then inserting at index 0 moves an existing item to the front. An item that
        // isn't in the list is simply added at the front. The comparison uses the collection's
        // default equality for Measurement.
        _measurements?.Remove(measurement);
        _measurements?.Insert(0, measurement);
        return Task.CompletedTask;
    }

    public Task DeleteMeasurementAsync(Measurement measurement)
    {
        _measurements?.Remove(measurement);
        return Task.CompletedTask;
    }

    public Task RestoreMeasurementAsync(Measurement measurement, int index = -1)
    {
        if (_measurements == null) return Task.CompletedTask;
        // An index equal to Count is allowed and appends. A negative index, including the default
        // -1, or one beyond Count falls back to adding at the end.
        if (index >= 0 && index <= _measurements.Count)
            _measurements.Insert(index, measurement);
        else
            _measurements.Add(measurement);
        return Task.CompletedTask;
    }

    /// <summary>
    /// These lookups return already-completed tasks with null results, because this provider has no
    /// media store.
    /// </summary>
    public Task<Guid?> FindObservationMediaPKByFileNameAsync(string fileName) => Task.FromResult<Guid?>(null);
    public Task<string?> GetObservationMediaFileNameAsync(string secobsmmPk) => Task.FromResult<string?>(null);
    public Task<string?> ResolveVideoFilePathAsync(Measurement measurement) => Task.FromResult<string?>(null);
    public Task<GetInspectionVideoPathResult?> GetInspectionVideoPath(Measurement measurement) => Task.FromResult<GetInspectionVideoPathResult?>(null);
}
