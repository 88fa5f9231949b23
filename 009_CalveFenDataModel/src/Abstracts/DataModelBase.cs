using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data.Model.Abstracts
{
    /// <summary>
    /// Represents the base class for data models in ValvaRia v2 database structure.
    /// This class implements a schema-less storage pattern where property values
    /// are stored in a dictionary instead of private fields.
    /// </summary>
    public abstract class DataModelBase : IWCv2DataEntity
    {
        private Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// Retrieves the value of a specified column from the current data row.
        /// This method provides access to models that might change with the database version.
        /// </summary>
        public T GetValue<T>(string propertyName)
        {
            // The name is passed explicitly, so any string key works, including keys no property
            // declares.
            return GetPropertyValue<T>(propertyName);
        }

        /// <summary>
        /// Gets the value of the specified property from the dictionary storage.
        /// Returns the default value if the property hasn't been set yet.
        /// </summary>
        protected T GetPropertyValue<T>([CallerMemberName] string propertyName = null)
        {
            // A missing key yields default(T), so an unset Guid reads as Guid.Empty and an unset
            // int? as null. A stored value of another type throws InvalidCastException on the
            // unboxing cast, for example an int stored under a name read as long?.
            return _values.TryGetValue(propertyName, out var value) ? (T)value : default(T);
        }

        /// <summary>
        /// Retrieves all values from the data row as a read-only dictionary.
        /// </summary>
        public IReadOnlyDictionary<string, object> GetAllValues()
        {
            // The wrapper is a live read-only view over the store, not a snapshot, so later sets
            // show through it.
            return new ReadOnlyDictionary<string, object>(_values);
        }

        /// <summary>
        /// Updates a value in the data row.
        /// </summary>
        public void SetValue<T>(string propertyName, T value)
        {
            // Takes the same path as property setters, so a default value removes the key instead
            // of storing it.
            SetPropertyValue(value, propertyName);
        }

        /// <summary>
        /// Sets the value of the specified property and stores it in the dictionary.
        /// Automatically removes entries when set to default values to maintain memory efficiency.
        /// </summary>
        protected void SetPropertyValue<T>(T value, [CallerMemberName] string propertyName = null)
        {
            // Reading the current value first lets an unchanged assignment return early without
            // touching the store.
            var currentValue = GetPropertyValue<T>(propertyName);
            SetDictionaryValue(ref _values, propertyName, currentValue, value);
        }

        /// <summary>
        /// Updates multiple values in the data row at once.
        /// </summary>
        public void SetAllValues(IEnumerable<KeyValuePair<string, object>> values)
        {
            // Bulk load replaces all values: names absent from the input end up unset and read
            // back as defaults.
            _values.Clear();

            // Pairs go through the same default-stripping path, so a pair whose value is null or a
            // type default is not stored. Duplicate keys keep the last value.
            foreach (var pair in values)
                SetPropertyValue(pair.Value, pair.Key);
        }

        /// <summary>
        /// Returns the legacy representation of the model.
        /// </summary>
        public virtual IWCv2DataEntity GetLegacyEntity()
        {
            // The base has no legacy counterpart. Subclasses that hold one override this.
            return null;
        }

        /// <summary>
        /// Sets a value in the dictionary, either adding/updating the value or removing the entry
        /// if the value equals the default for its type. This keeps the dictionary clean and memory-efficient.
        /// </summary>
        private static void SetDictionaryValue<T>(ref Dictionary<string, object> dictionary, string propertyName, T currentValue, T value)
        {
            // Equal values leave the store untouched, including an existing entry.
            if (EqualityComparer<T>.Default.Equals(currentValue, value)) return;

            if (dictionary == null)
                dictionary = new Dictionary<string, object>();

            // Setting a type default removes the entry, so "set to default" and "never set" cannot
            // be told apart. For example, setting an int property to 0 deletes the key and
            // GetAllValues no longer lists it.
            if (!Equals(value, default(T)))
                dictionary[propertyName] = value;
            else if (dictionary.ContainsKey(propertyName))
                dictionary.Remove(propertyName);
        }
    }
}
