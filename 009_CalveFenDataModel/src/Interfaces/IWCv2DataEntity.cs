using System.Collections.Generic;

namespace CalveFen.Data.Model.Interfaces
{
    /// <summary>
    /// Base data entity contract, used for in-memory data collection/modeling.
    /// </summary>
    public interface IWCv2DataEntity
    {
        /// <summary>
        /// Retrieves the value of a specified column from the current data row.
        /// This method provides access to models that might change with the database version.
        /// </summary>
        T GetValue<T>(string propertyName);

        /// <summary>
        /// Updates a value in the data row.
        /// </summary>
        void SetValue<T>(string propertyName, T value);

        /// <summary>
        /// Retrieves all values from the data row as a read-only dictionary.
        /// </summary>
        IReadOnlyDictionary<string, object> GetAllValues();

        /// <summary>
        /// Updates multiple values in the data row at once.
        /// </summary>
        void SetAllValues(IEnumerable<KeyValuePair<string, object>> values);

        /// <summary>
        /// Returns the legacy representation of the model.
        /// </summary>
        IWCv2DataEntity GetLegacyEntity();
    }
}
