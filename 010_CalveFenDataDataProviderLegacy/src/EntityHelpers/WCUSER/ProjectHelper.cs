/*
 * Translates rows of the PROJECT table into ProjectSettings objects: ConfigureModel registers the
 * table and key with EF Core, MapWithProjection builds an untracked query that selects only the
 * requested columns, and MapToModelEntity turns each projected row into a ProjectSettings whose
 * LegacyEntity holds those values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using CalveFen.Data.LinqExpressionHelpers.Visitors;
using CalveFen.Data.Model.Legacy.WCUSER;
using System.Dynamic;
using CalveFen.Data.Model.Project.Misc;
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using CalveFen.Data.DataProvider.Legacy.Model;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCUSER
{
    internal class ProjectHelper(ILogger logger) : BaseHelper<ProjectSettings, PROJECT>(logger)
    {
        /// <summary>
        /// Empty, so queries project only the names the caller requests and MapToModelEntity copies
        /// no values onto ProjectSettings itself; the data is reached through LegacyEntity.
        /// </summary>
        protected static readonly Dictionary<string, string> RequiredMapping = [];

        public override void ConfigureModel(ModelBuilder modelBuilder)
        {
            // The table name is the class name and PRJ_PK is the primary key.
            modelBuilder.Entity<PROJECT>()
                .ToTable(nameof(PROJECT))
                .HasKey(x => x.PRJ_PK);
        }

        protected override Dictionary<string, string> _requiredMapping => RequiredMapping;

        internal override IQueryable<ProjectSettings> MapWithProjection(IQueryable<PROJECT> query, IEnumerable<string> propertyNamesRequested)
        {
            // With the empty mapping the column list is just the requested names without
            // duplicates; fieldInfos lists the fields of the projected object, which
            // MapToModelEntity reads back.
            var selector = ProjectionExpressionGenerator<PROJECT>.CreateSelectExpression(
                [.. RequiredMapping.Values.Union(propertyNamesRequested).Distinct()],
                out var fieldInfos);

            var projectedEntity = query
                .AsNoTracking()
                .Select(selector)
                .Select(t => MapToModelEntity(t, fieldInfos));
            return projectedEntity;
        }

        internal static ProjectSettings MapToModelEntity(object projectedEntity, List<FieldInfo> fieldInfos)
        {
            var item = new ProjectSettings();
            var keyValuePairs = fieldInfos.Select(t => new KeyValuePair<string, object?>(t.Name, t.GetValue(projectedEntity)));
            item.LegacyEntity = new PROJECT();
            item.LegacyEntity.SetAllValues(keyValuePairs);
            foreach (var kv in RequiredMapping)
            {
                item.SetValue(kv.Key, item.LegacyEntity.GetValue<object>(kv.Value));
            }
            return item;
        }

        /// <inheritdoc/>
        protected override ProjectSettings Map(object projectedEntity, List<FieldInfo> fieldInfos)
        {
            return MapToModelEntity(projectedEntity, fieldInfos);
        }
    }
}
