using System;
using System.Collections.Concurrent;
using System.Reflection;

namespace TORLATIX.Core;

/// <summary>
/// Reads and writes a property of T chosen by its name at run time.
/// </summary>
public interface IPropertyCallAdapter<in T>
{
	void InvokeSet(T instance, object value);
}

/// <summary>
/// Hands out one adapter per property name of T, made once and then reused.
/// </summary>
public static class PropertyCallAdapterProvider<T>
{
	private static readonly ConcurrentDictionary<string, IPropertyCallAdapter<T>> Adapters =
		new ConcurrentDictionary<string, IPropertyCallAdapter<T>>();

	/// <summary>
	/// The adapter of the public instance property of that name; null when T has no such property.
	/// </summary>
	public static IPropertyCallAdapter<T> GetInstance(string propertyName)
	{
		if (string.IsNullOrEmpty(propertyName))
			return null;
		return Adapters.GetOrAdd(propertyName, name =>
		{
			PropertyInfo property = typeof(T).GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			return property == null ? null : new PropertyCallAdapter(property);
		});
	}

	private sealed class PropertyCallAdapter : IPropertyCallAdapter<T>
	{
		private readonly PropertyInfo _property;

		public PropertyCallAdapter(PropertyInfo property)
		{
			_property = property;
		}

		/// <summary>Sets the value; the property's setter throws for a value of another type.</summary>
		public void InvokeSet(T instance, object value)
		{
			_property.SetValue(instance, value);
		}
	}
}
