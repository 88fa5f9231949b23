using System.Collections.Generic;

namespace CalveFen.Api.DataServices.DatabaseReader
{
    /// <summary>
    /// A single row produced by <see cref="IGenericDatabaseReader"/>.
    /// </summary>
    public sealed class DatabaseRecord
    {
        /// <summary>
        /// A shared zero-length array, so Columns is never null and no record can add to it.
        /// </summary>
        private static readonly IReadOnlyList<DatabaseColumn> EmptyColumns = new DatabaseColumn[0];

        /// <summary>
        /// For rows without a column schema; Columns is then empty rather than null.
        /// </summary>
        public DatabaseRecord(string[] fieldNames, object[] values)
            : this(fieldNames, EmptyColumns, values)
        {
        }

        public DatabaseRecord(
            string[] fieldNames,
            IReadOnlyList<DatabaseColumn> columns,
            object[] values)
        {
            // Field names and values are kept as the same arrays, not copied.
            FieldNames = fieldNames;
            Columns    = columns ?? EmptyColumns;
            Values     = values;
        }

        /// <summary>
        /// A record that only carries the column schema (no row data), produced
        /// when a query returns no rows so the column shape is still known.
        /// </summary>
        public static DatabaseRecord SchemaOnly(string[] fieldNames, IReadOnlyList<DatabaseColumn> columns)
        {
            // Null values are what mark a record as schema-only: HasValues is false, and the
            // service adds no row for it.
            return new DatabaseRecord(fieldNames, columns, null);
        }

        /// <summary>
        /// Column names of the row.
        /// </summary>
        public string[] FieldNames { get; }

        /// <summary>
        /// Column schema. Empty when none was supplied.
        /// </summary>
        public IReadOnlyList<DatabaseColumn> Columns { get; }

        /// <summary>
        /// Raw row values in <see cref="FieldNames"/> order. <c>null</c> when this
        /// record only carries the column schema (empty resultset).
        /// </summary>
        public object[] Values { get; }

        /// <summary>
        /// <c>true</c> when the record carries row values.
        /// </summary>
        public bool HasValues => Values != null;
    }
}
