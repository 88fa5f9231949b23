using System;
using System.Collections.Generic;
using System.Globalization;

namespace TORLATIX.UniDataProvider.UniDbTypeMapping
{
    /// <summary>
    /// The definitions of one database type: name quoting and schema type to column type mapping.
    /// </summary>
    public class UniDbDatabaseDefinition
    {
        private readonly Dictionary<string, (string DbType, string? SizedDbType)> _typeMappings =
            new Dictionary<string, (string DbType, string? SizedDbType)>(StringComparer.OrdinalIgnoreCase);

        public UniDbDatabaseDefinition(string quotePrefix, string quoteSuffix)
        {
            QuotePrefix = quotePrefix;
            QuoteSuffix = quoteSuffix;
        }

        public string QuotePrefix { get; }

        public string QuoteSuffix { get; }

        internal void AddTypeMapping(string schemaType, string dbType, string? sizedDbType)
        {
            _typeMappings[schemaType] = (dbType, sizedDbType);
        }

        /// <summary>
        /// Quotes a table, column or index name; a closing quote inside the name is doubled.
        /// </summary>
        public string Quote(string name)
        {
            return QuotePrefix + name.Replace(QuoteSuffix, QuoteSuffix + QuoteSuffix) + QuoteSuffix;
        }

        /// <summary>
        /// The column type for a schema type; the sized form is used when the column has a length.
        /// </summary>
        public string GetColumnType(string schemaType, int? maxLength)
        {
            if (!_typeMappings.TryGetValue(schemaType, out var mapping))
            {
                throw new NotSupportedException($"The database definitions hold no column type for '{schemaType}'.");
            }
            return maxLength.HasValue && mapping.SizedDbType != null
                ? string.Format(CultureInfo.InvariantCulture, mapping.SizedDbType, maxLength.Value)
                : mapping.DbType;
        }
    }
}
