/*
 * Maps rows of the SECTION table to Section objects. ConfigureModel registers the table,
 * MapWithProjection builds a deferred, untracked query that selects the required and requested
 * columns, and MapToModelEntity fills a SECTION from each projected row and copies the required
 * columns onto Section properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using CalveFen.Data.LinqExpressionHelpers.Visitors;
using CalveFen.Data.Model.Legacy.WCUSER;
using CalveFen.Data.Model.Project.MasterData;
using System.Dynamic;
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCUSER
{
    internal class SectionHelper(ILogger logger) : BaseHelper<Section, SECTION>(logger)
    {
        /// <summary>
        /// Keys are Section property names and values are SECTION columns; these columns are always
        /// projected, so Id, Name, Type and both node ids are read even when the caller asks for
        /// none of them.
        /// </summary>
        protected static readonly Dictionary<string, string> RequiredMapping = new()
        {
            { nameof(Section.Id), nameof(SECTION.OBJ_PK) },
            { nameof(Section.Name), nameof(SECTION.OBJ_Key) },
            { nameof(Section.Type), nameof(SECTION.OBJ_Type) },
            { nameof(Section.USNodeId), nameof(SECTION.OBJ_FromNode_REF) },
            { nameof(Section.DSNodeId), nameof(SECTION.OBJ_ToNode_REF) },
        };

        public override void ConfigureModel(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<SECTION>()
                .ToTable(nameof(SECTION))
                .HasKey(x => x.OBJ_PK);
        }

        protected override Dictionary<string, string> _requiredMapping => RequiredMapping;

        internal override IQueryable<Section> MapWithProjection(IQueryable<SECTION> query, IEnumerable<string> propertyNamesRequested)
        {
            // Example: requesting OBJ_Key and one column outside the mapping yields six names,
            // because OBJ_Key is already among the five required ones.
            var selector = ProjectionExpressionGenerator<SECTION>.CreateSelectExpression(
                [.. RequiredMapping.Values.Union(propertyNamesRequested).Distinct()],
                out var fieldInfos);

            var projectedEntity = query
                .AsNoTracking()
                .Select(selector)
                .Select(t => MapToModelEntity(t, fieldInfos));
            return projectedEntity;
        }

        internal static Section MapToModelEntity(object projectedEntity, List<FieldInfo> fieldInfos)
        {
            var item = new Section();
            // Pairs each projected field's name with its value in this row.
            var keyValuePairs = fieldInfos.Select(t => new KeyValuePair<string, object?>(t.Name, t.GetValue(projectedEntity)));
            item.LegacyEntity = new SECTION();
            item.LegacyEntity.SetAllValues(keyValuePairs);
            // Runs after SetAllValues, because it reads the required columns back from
            // LegacyEntity.
            foreach (var kv in RequiredMapping)
            {
                item.SetValue(kv.Key, item.LegacyEntity.GetValue<object>(kv.Value));
            }
            return item;
        }

        /// <inheritdoc/>
        protected override Section Map(object projectedEntity, List<FieldInfo> fieldInfos)
        {
            return MapToModelEntity(projectedEntity, fieldInfos);
        }
    }
}
