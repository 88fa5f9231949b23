using System;

namespace TORLATIX.ValvaRia.Data.Interfaces
{
    /// <summary>
    /// A stored object of the sewer system (section or node) whose columns can be read by name,
    /// including user columns that the table holds beside the model's columns.
    /// </summary>
    public interface ISewerObject
    {
        Guid OBJ_PK { get; }

        /// <summary>The definition of the column of that name.</summary>
        ObjectBaseProperty GetPropertyDefinitionByName(string name);

        /// <summary>The value of a model or user column; null when the object has no such column.</summary>
        object GetAnyPropertyValue(ObjectBaseProperty property);
    }
}
