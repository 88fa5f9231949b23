using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Column access by name and soft deletion for the model's entities.
    /// </summary>
    public static class EntityObjectExtensions
    {
        private const string DeletedSuffix = "_Deleted";

        /// <summary>The value of a column property; an unknown name throws.</summary>
        public static object GetValue(this EntityObject entity, string propertyName)
        {
            return GetProperty(entity, propertyName).GetValue(entity);
        }

        /// <summary>
        /// Sets a column property by name, converting the value to the property's type (for example
        /// a Guid from its text or a decimal from an int); an unknown name throws.
        /// </summary>
        public static void SetValue(this EntityObject entity, string propertyName, object value)
        {
            PropertyInfo property = GetProperty(entity, propertyName);
            property.SetValue(entity, ConvertTo(value, property.PropertyType));
        }

        /// <summary>
        /// Marks the entity deleted by stamping its *_Deleted column with the current time; the row
        /// stays in the table. A detached entity is attached to the context first.
        /// </summary>
        public static void MarkDeleted(this EntityObject entity, ObjectContext context)
        {
            context.AttachIfDetached(entity);
            PropertyInfo deleted = entity.GetType().GetProperties()
                .FirstOrDefault(p => p.Name.EndsWith(DeletedSuffix, StringComparison.Ordinal) && p.PropertyType == typeof(DateTime?));
            if (deleted == null)
            {
                throw new InvalidOperationException($"{entity.GetType().Name} has no {DeletedSuffix} column to mark it deleted.");
            }

            deleted.SetValue(entity, DateTime.Now);
        }

        /// <summary>Marks the entity deleted; see <see cref="MarkDeleted(EntityObject, ObjectContext)"/>.</summary>
        public static void MarkDeleted(this ObjectContext context, EntityObject entity)
        {
            entity.MarkDeleted(context);
        }

        /// <summary>Attaches the entity unless the context already tracks it.</summary>
        public static void AttachIfDetached(this ObjectContext context, EntityObject entity)
        {
            if (!context.ObjectStateManager.TryGetObjectStateEntry(entity, out _))
            {
                context.Attach(entity);
            }
        }

        private static PropertyInfo GetProperty(EntityObject entity, string propertyName)
        {
            PropertyInfo property = entity.GetType().GetProperty(propertyName);
            if (property == null || property.GetCustomAttribute<EdmScalarPropertyAttribute>() == null)
            {
                throw new ArgumentException($"{entity.GetType().Name} has no column {propertyName}.", nameof(propertyName));
            }

            return property;
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }

            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
            {
                return value;
            }

            if (target == typeof(Guid))
            {
                return Guid.Parse(value.ToString());
            }

            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
