using System;

namespace TORLATIX.ValvaRia.Data.Interfaces
{
    /// <summary>
    /// A column of a sewer object's table by name: a column of the model, or a user column that
    /// only the table holds.
    /// </summary>
    public class ObjectBaseProperty
    {
        private ObjectBaseProperty(string name, Type propertyType)
        {
            Name = name;
            PropertyType = propertyType;
        }

        /// <summary>The column name, for example "NOD_LowestRim".</summary>
        public string Name { get; }

        /// <summary>The value type of a model column; null for a column the model does not know.</summary>
        public Type PropertyType { get; }

        /// <summary>The property of a column by its name.</summary>
        public static ObjectBaseProperty Create(string name)
        {
            return Create(name, null);
        }

        /// <summary>The property of a model column by its name and value type.</summary>
        public static ObjectBaseProperty Create(string name, Type propertyType)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A property needs a column name.", nameof(name));
            }

            return new ObjectBaseProperty(name, propertyType);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
