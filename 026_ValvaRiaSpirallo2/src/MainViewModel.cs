/*
 * View model for the main window: it loads measurements from the model data provider into
 * Measurements and keeps FilteredMeasurements in step with it, showing only items of the current
 * mode whose date text matches FilterText. OnCreate subscribes to application settings changes and
 * loads the list, and OnDestroy unsubscribes. Adding, deleting and undoing a delete first go
 * through the data provider, then change Measurements, whose CollectionChanged handler re-runs the
 * filter. Settings-change events are posted to the UI synchronization context before the list is
 * reloaded.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using Microsoft.Extensions.Logging;
using System.Collections.ObjectModel;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;
using CalveFen.Data.Model.Abstracts;

namespace ValvaRia.Spirallo2;

/// <summary>
/// DevExpress builds a runtime subclass from this attribute, so the virtual properties raise change
/// notifications and call matching On&lt;Name&gt;Changed methods such as OnCurrentModeChanged.
/// </summary>
[POCOViewModel]
public class MainViewModel
{
	private readonly ILogger<MainViewModel> _logger;
	private readonly IModelDataProvider _modelDataProvider;
	private readonly SpiralloSettings _settings;
	private readonly ISpiralloApplicationSettingsProvider _applicationSettingsProvider;
	private readonly IFolderOpener _folderOpener;

	/// <summary>
	/// Set during a bulk reload so that each Add's CollectionChanged event does not re-run the
	/// filter.
	/// </summary>
	private bool _suppressFilter = false;
	private readonly SynchronizationContext _uiSynchronizationContext;
	/// <summary>
	/// Kept so OnDestroy removes the same delegate and a repeated OnCreate does not subscribe
	/// twice.
	/// </summary>
	private EventHandler? _applicationSettingsChangedHandler;

	public virtual MeasurementMode CurrentMode { get; set; }

	public virtual string Title { get; set; } = $"ValvaRia Spiral Laser";
	public virtual ObservableCollection<Measurement> Measurements { get; set; } = [];
	/// <summary>
	/// Changed in place by ApplyFilter rather than replaced, so bindings keep the same instance.
	/// </summary>
	public ObservableCollection<Measurement> FilteredMeasurements { get; } = [];
	/// <summary>
	/// Computed, so it gets no automatic notification and callers raise PropertyChanged for it by
	/// hand.
	/// </summary>
	public int TotalMeasurements => Measurements.Count;

	public virtual Measurement? SelectedMeasurement { get; set; }
	public virtual string FilterText { get; set; } = string.Empty;
	public virtual SpiralloSettings Calibration { get; set; } = new();
	public virtual DeviceStatus Device { get; set; } = new();
	public virtual String CurrentOperator { get; set; } = Environment.UserName;

	public MainViewModel()
	{
	}

	public MainViewModel(
		ILogger<MainViewModel>?				logger,
		IModelDataProvider					modelDataProvider,
		ISettingsDataProvider				settingsDataProvider,
		SpiralloSettings					settings,
		ISpiralloApplicationSettingsProvider applicationSettingsProvider,
		SynchronizationContext				uiSynchronizationContext,
		IFolderOpener						folderOpener)
	{
		// The logger may be null, so every log call uses the null-conditional operator.
		_logger = logger;
		_logger?.LogDebug("MainViewModel initializing");
		_uiSynchronizationContext = uiSynchronizationContext
			?? throw new ArgumentNullException(nameof(uiSynchronizationContext));
		ArgumentNullException.ThrowIfNull(settingsDataProvider);

		_settings = settings ?? throw new ArgumentNullException(nameof(settings));
		_modelDataProvider = modelDataProvider ?? throw new ArgumentNullException(nameof(modelDataProvider));
		_applicationSettingsProvider = applicationSettingsProvider ?? throw new ArgumentNullException(nameof(applicationSettingsProvider));
		_folderOpener = folderOpener ?? throw new ArgumentNullException(nameof(folderOpener));

		CurrentMode = MeasurementMode.Laser;
		Calibration = _settings;

		InitializeDeviceStatus();

		// Any insert, add or removal in Measurements re-applies the filter unless a reload has set
		// _suppressFilter.
		Measurements.CollectionChanged += (sender, e) =>
		{
			ApplyFilter();
		};

		_logger?.LogDebug("MainViewModel initialized");
	}

	private async Task InitializeMeasurementsAsync()
	{
		await _modelDataProvider.LoadMeasurementsAsync();

		_suppressFilter = true;

		Measurements.Clear();

		foreach (var measurement in _modelDataProvider.Measurements)
		{
			Measurements.Add(measurement);
		}

		_suppressFilter = false;
		ApplyFilter();

		// Selects the first visible item, or clears the selection when nothing passes the filter.
		SelectedMeasurement = FilteredMeasurements.Count > 0 ? FilteredMeasurements[0] : null;
	}

	/// <summary>
	/// Dates are matched on their culture-dependent "g" (short date and time) text, ignoring case,
	/// and an empty FilterText keeps every item of the current mode.
	/// </summary>
	public void ApplyFilter()
	{
		if (_suppressFilter) return;

		// Build filtered list
		var filtered = Measurements
			.Where(m => m.Mode == CurrentMode &&
						   (string.IsNullOrEmpty(FilterText) ||
							m.Date.ToString("g").Contains(FilterText, StringComparison.OrdinalIgnoreCase)))
			.ToList();

		// Remove items not in filtered list
		for (int i = FilteredMeasurements.Count - 1; i >= 0; i--)
		{
			// The loop runs backwards so that removals do not shift indices it has not reached
			// yet.
			if (!filtered.Contains(FilteredMeasurements[i]))
				FilteredMeasurements.RemoveAt(i);
		}

		// Add/update items in filtered list
		for (int i = 0; i < filtered.Count; i++)
		{
			// After the removals, the remaining items keep their order, so only missing items are
			// inserted; for example filtered [A,B,C] against current [A,C] inserts B at index 1,
			// and C then matches at index 2.
			if (i >= FilteredMeasurements.Count || !ReferenceEquals(FilteredMeasurements[i], filtered[i]))
			{
				FilteredMeasurements.Insert(i, filtered[i]);
			}
		}
	}

	protected void OnCurrentModeChanged()
	{
		ApplyFilter();
	}

	protected void OnFilterTextChanged()
	{
		ApplyFilter();
	}

	private void InitializeDeviceStatus()
	{
		Device = new DeviceStatus
		{
			IsConnected = false,
		};
	}

	public virtual async Task<Measurement?> AddNewMeasurement()
	{
		// Laser mode creates a Spirallo measurement, and any other mode creates a SpiralloToF one.
		PipelineMeasurementType measurementType = CurrentMode == MeasurementMode.Laser
		   ? PipelineMeasurementType.Spirallo
		   : PipelineMeasurementType.SpiralloToF;

		var measurement = await _modelDataProvider.CreateNewMeasurementAsync(
			_applicationSettingsProvider.SpiralloApplicationSettings.PipePrimaryKey,
			measurementType
		);

		// The provider may return null, and then nothing is added and null is returned.
		if (measurement == null)
		{
			_logger?.LogError("Failed to create new measurement");
			return null;
		}

		measurement.Operator = CurrentOperator;

		// This Add also re-runs the filter through the CollectionChanged handler.
		Measurements.Add(measurement);
		SelectedMeasurement = measurement;

		this.RaisePropertyChanged(x => x.TotalMeasurements);

		return measurement;
	}

	public async Task<bool> DeleteMeasurementAsync(Measurement measurement)
	{
		// Check if measurement can be deleted (not in processing state)
		if (measurement.Status == MeasurementStatus.Processing ||
			measurement.Status == MeasurementStatus.Recording)
		{
			// Measurements that are processing or recording are refused before the provider is
			// called.
			return false;
		}

		await _modelDataProvider.DeleteMeasurementAsync(measurement);

		// Remove from observable collections
		Measurements.Remove(measurement);

		ApplyFilter();

		this.RaisePropertyChanged(x => x.TotalMeasurements);

		return true;
	}

	public async Task UndoDeleteMeasurementAsync(Measurement measurement, int index = -1)
	{
		// Restore the measurement
		await _modelDataProvider.RestoreMeasurementAsync(measurement, index);

		// Add back to collection at specified position or at end
		if (index >= 0 && index <= Measurements.Count)
		{
			Measurements.Insert(index, measurement);
		}
		else
		{
			Measurements.Add(measurement);
		}

		ApplyFilter();

		this.RaisePropertyChanged(x => x.TotalMeasurements);
	}

	public async Task OpenMeasurementFolderAsync(Measurement measurement)
	{
		if (measurement?.Paths?.RootDirectory == null)
		{
			_logger?.LogWarning("Cannot open measurement folder: measurement or path is null");
			return;
		}

		// Failures from the folder opener are logged and not rethrown.
		try
		{
			await _folderOpener.OpenFolderAsync(measurement.Paths.RootDirectory);
		}
		catch (Exception ex)
		{
			_logger?.LogError(ex, "Failed to open measurement folder");
		}
	}

	public void OpenUserManual()
	{
		_logger?.LogDebug("Opening user manual");
	}

	public void OpenSettings()
	{
		_logger?.LogDebug("Opening settings");
	}

	public void OpenHelp()
	{
		_logger?.LogDebug("Opening help");
	}

	public async Task OnCreate()
	{
		_logger?.LogDebug("View created");

		if (_applicationSettingsChangedHandler == null)
		{
			_applicationSettingsChangedHandler = OnApplicationSettingsChanged;
			_applicationSettingsProvider.SpiralloApplicationSettingsChanged += _applicationSettingsChangedHandler;
		}

		await InitializeMeasurementsAsync();
	}

	public Task OnDestroy()
	{
		_logger?.LogDebug("View destroyed");

		// Resetting the field lets a later OnCreate subscribe again.
		_applicationSettingsProvider.SpiralloApplicationSettingsChanged -= _applicationSettingsChangedHandler;
		_applicationSettingsChangedHandler = null;

		return Task.CompletedTask;
	}

	private void OnApplicationSettingsChanged(object? sender, EventArgs e)
	{
		// The reload changes bound collections, so it is posted to the UI context and its task is
		// discarded, with errors handled inside RefreshMeasurementsSafeAsync.
		_uiSynchronizationContext.Post(_ => _ = RefreshMeasurementsSafeAsync(), null);
	}

	private async Task RefreshMeasurementsSafeAsync()
	{
		try
		{
			// The caller discards this task, so exceptions are caught and logged here instead of
			// going unobserved.
			await InitializeMeasurementsAsync();
		}
		catch (Exception ex)
		{
			_logger?.LogError(ex, "Failed to refresh measurements after application settings changed.");
		}
	}
}
