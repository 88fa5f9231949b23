namespace TORLATIX.ProgressNotification;

/// <summary>
/// How serious a progress notification is.
/// </summary>
public enum TorlatixNotifyLevels
{
	Info,
	Warning,
	Error,
}
