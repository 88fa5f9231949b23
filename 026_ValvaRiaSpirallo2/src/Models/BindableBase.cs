/*
 * Provides property-change notification: SetProperty writes a field and raises PropertyChanged
 * only on a real change, returning true so callers can notify dependent properties.
 */
namespace ValvaRia.Spirallo2.Models;

using System.ComponentModel;
using System.Runtime.CompilerServices;

/// <summary>
/// Minimal INotifyPropertyChanged implementation.
/// </summary>
public abstract class BindableBase : INotifyPropertyChanged {
	public event PropertyChangedEventHandler? PropertyChanged;

	protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null) {
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	/// <summary>
	/// Equality uses EqualityComparer&lt;T&gt;.Default; an equal value leaves the field untouched
	/// and raises nothing.
	/// </summary>
	protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string? propertyName = null) {
		if (EqualityComparer<T>.Default.Equals(field, value))
			return false;
		field = value;
		OnPropertyChanged(propertyName);
		return true;
	}

	protected void RaisePropertiesChanged(params string[] propertyNames) {
		foreach (string name in propertyNames)
			OnPropertyChanged(name);
	}
}
