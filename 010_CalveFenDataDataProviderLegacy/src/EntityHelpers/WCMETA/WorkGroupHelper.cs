/*
 * Reads legacy WORKGROUP rows as work-group models of type T. A query is cut down to the requested
 * columns plus key and name and projected without change tracking. Each projected row is copied
 * into a new WORKGROUP kept on the model, and the model's Id and Name are then filled from it.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CalveFen.Data.LinqExpressionHelpers.Visitors;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Legacy.WCMETA;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCMETA
{
    internal abstract class WorkGroupHelper<T> : BaseHelper<T, WORKGROUP> where T : WorkGroup
    {
        protected WorkGroupHelper(Microsoft.Extensions.Logging.ILogger logger) : base(logger)
        {
        }

        /// <summary>
        /// Maps model property to legacy column; these columns are always selected, so every row
        /// can fill Id and Name.
        /// </summary>
        protected static readonly Dictionary<string, string> RequiredMapping = new()
        {
            { "Id", "WG_PK" },
            { "Name", "WG_Key" }
        };

        protected override Dictionary<string, string> _requiredMapping => RequiredMapping;

        public override void ConfigureModel(ModelBuilder modelBuilder)
        {
            // Führen Sie die Primärschlüsselkonfiguration hier durch
            modelBuilder.Entity<WORKGROUP>()
                        .ToTable("WORKGROUP")
                .HasKey(x => x.WG_PK); // Primärschlüssel definieren
        }

        internal override IQueryable<T> MapWithProjection(IQueryable<WORKGROUP> query, IEnumerable<string> propertyNamesRequested)
        {
            // Requesting {"WG_Key"} yields {"WG_PK", "WG_Key"}: required columns come first and
            // repeats are dropped.
            var properties = RequiredMapping.Values.Union(propertyNamesRequested).Distinct().ToList();

            var select = ProjectionExpressionGenerator<WORKGROUP>.CreateSelectExpression(properties, out var fieldInfos);
            // This last Select calls a .NET method, so as the top-level projection it runs on each
            // row after reading.
            return query.AsNoTracking().Select(select).Select(t => MapToModelEntity(t, fieldInfos));
        }

        internal static T MapToModelEntity(object projectedEntity, List<System.Reflection.FieldInfo> fieldInfos)
        {
            // T needs a public parameterless constructor or this throws.
            T result = Activator.CreateInstance<T>();

            var legacyEntityValues = fieldInfos
                    .Select(t => new KeyValuePair<string, object>(t.Name, t.GetValue(projectedEntity)!));

            // Only the selected columns are passed in; the rest stay as a new WORKGROUP has them.
            result.LegacyEntity = new WORKGROUP();
            result.LegacyEntity.SetAllValues(legacyEntityValues);

            foreach (var item in RequiredMapping)
            {
                // Fills Id from WG_PK and Name from WG_Key.
                result.SetValue<object>(item.Key, result.LegacyEntity.GetValue<object>(item.Value));
            }

            return result;
        }

        /// <summary>
        /// Shares the projection's mapping path.
        /// </summary>
        protected override T Map(object projectedEntity, List<System.Reflection.FieldInfo> fieldInfos)
        {
            return MapToModelEntity(projectedEntity, fieldInfos);
        }
    }
}
