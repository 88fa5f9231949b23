/*
 * Reads values from a ConflictItem, which is enumerated as name and value pairs with string
 * values. Key lookups go through TableKeyMapping, id lookups through the first primary-key column
 * in the database model, and typed lookups through FromStringOrDefault, which tries string, Guid,
 * enum, a TypeDescriptor converter and then IConvertible, in that order. Each reader returns null
 * or default instead of throwing when a property is missing, empty or cannot be parsed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Project.Database;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Common
{
    public static class ConflictItemExtension
    {
        public static string? GetConflictKeyValue(this ConflictItem? conflictItem, string? tableName)
        {
            if (conflictItem == null)
            {
                return null;
            }

            // A table missing from the mapping gives a null column name.
            var keyColumn = TableKeyMapping.GetTableKeyColumn(tableName);

            var keyProperty =  conflictItem.FirstOrDefault(p => p.PropertyName == keyColumn);
            return keyProperty?.PropertyValue;
        }
        
        public static Guid? GetConflictIdValue(this ConflictItem? conflictItem, DatabaseModel model, string? tableName)
        {
            // Only the first column of a primary key is used; an unknown table or a table without
            // a primary key gives a null column.
            var idColumn = model.Tables.FirstOrDefault(t => t.Name == tableName)?.PrimaryKey?.Columns?.FirstOrDefault()?.Name;
            var idProperty = conflictItem?.FirstOrDefault(p => p.PropertyName == idColumn);
            // A missing property or a value that is not a Guid yields null rather than an
            // exception.
            return Guid.TryParse(idProperty?.PropertyValue, out var id) ? id : null;
        }

        public static string? GetProjectName(this ConflictItem? conflictItem)
        {
            if (conflictItem == null)
            {
                return null;
            }

            // The project name is always read from the ShortName property, whatever the table.
            var shortNameProperty = conflictItem.FirstOrDefault(p => p.PropertyName == "ShortName");
            return shortNameProperty?.PropertyValue;
        }
        
        public static T? GetPropertyValue<T>(this ConflictItem? conflictItem, string? propertyName) 
        {
            var property = conflictItem?.FirstOrDefault(p => p.PropertyName == propertyName);
            // For a non-nullable value type, default is the zero value. For example,
            // GetPropertyValue<int> on a missing property returns 0, while GetPropertyValue<int?>
            // returns null.
            if (property is null || string.IsNullOrEmpty(property.PropertyValue)) return default;
            
            try
            {
                return FromStringOrDefault<T?>(property.PropertyValue);
            }
            catch
            {
                return default;
            }
        }
        
        /// <summary>
        /// Same lookup and conversion as GetPropertyValue.
        /// </summary>
        public static T? GetPropertyByNameValue<T>(this ConflictItem? conflictItem, string? propertyName) 
        {
            var property = conflictItem?.FirstOrDefault(p => p.PropertyName == propertyName);
            if (property is null || string.IsNullOrEmpty(property.PropertyValue)) return default;
            
            try
            {
                return FromStringOrDefault<T?>(property.PropertyValue);
            }
            catch
            {
                return default;
            }
        }
        
        private static T? FromStringOrDefault<T>(string? s, System.Globalization.CultureInfo? culture = null)
        {
            culture ??= System.Globalization.CultureInfo.InvariantCulture;

            if (string.IsNullOrEmpty(s))
                return default;

            var targetType = typeof(T);
            // A nullable target converts as its underlying type, so int? is parsed as int.
            var effective = Nullable.GetUnderlyingType(targetType) ?? targetType;

            if (effective == typeof(string))
                return (T?)(object?)s;
            
            // Text that is not a Guid falls through to the later attempts, which either fail
            // quietly or return default.
            if (effective == typeof(Guid) && Guid.TryParse(s, out var guid))
                return (T?)(object)guid;

            // Enum names are matched ignoring case, so "active" parses to a member named Active;
            // Enum.TryParse also accepts numeric text.
            if (effective.IsEnum && Enum.TryParse(effective, s, ignoreCase: true, out var enumObj))
                return (T?)enumObj;

            try
            {
                var converter = System.ComponentModel.TypeDescriptor.GetConverter(effective);
                if (converter != null && converter.CanConvertFrom(typeof(string)))
                {
                    // Invariant culture is the default, so the decimal separator is '.' whatever
                    // the machine culture.
                    var converted = converter.ConvertFromString(null, culture, s);
                    if (converted != null)
                        return (T?)converted;
                }
            }
            catch
            {
            }

            // Last attempt, for types that have no string converter or whose converter failed.
            try
            {
                if (typeof(IConvertible).IsAssignableFrom(effective))
                {
                    return (T?)Convert.ChangeType(s, effective, culture);
                }
            }
            catch
            {
            }

            return default;
        }

    }
}
