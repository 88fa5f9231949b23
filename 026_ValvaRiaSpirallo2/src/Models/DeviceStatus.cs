/*
 * Holds the device connection flag and the latest MQTT state for binding, and derives display
 * texts from them; each setter, on a real change, also notifies the derived texts that depend on
 * it.
 */
namespace ValvaRia.Spirallo2.Models;

public class DeviceStatus : BindableBase {
	private bool _isConnected;
	private SpiralloMqttState? _currentMqttState;

	public bool IsConnected {
		get => _isConnected;
		set {
			if (SetProperty(ref _isConnected, value)) {
				OnPropertyChanged(nameof(ConnectionStatusText));
				OnPropertyChanged(nameof(StatusDisplayText));
			}
		}
	}

	public SpiralloMqttState? CurrentMqttState {
		get => _currentMqttState;
		set {
			if (SetProperty(ref _currentMqttState, value)) {
				OnPropertyChanged(nameof(MqttStateText));
				OnPropertyChanged(nameof(StatusDisplayText));
			}
		}
	}

	// Display properties
	public string ConnectionStatusText => IsConnected ? "Device Connected" : "Device Disconnected";
	public string MqttStateText => _currentMqttState?.ToString() ?? string.Empty;

	/// <summary>
	/// Disconnection takes precedence, so the MQTT state is shown only while connected; with no
	/// state yet, the plain connected text is shown.
	/// </summary>
	public string StatusDisplayText {
		get {
			if (!IsConnected) {
				return "Device Disconnected";
			}
			return _currentMqttState == null ? "Device Connected" : $"Device — {_currentMqttState.Value}";
		}
	}
}
