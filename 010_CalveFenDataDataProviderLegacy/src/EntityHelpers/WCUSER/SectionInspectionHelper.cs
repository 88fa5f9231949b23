/*
 * Maps rows of the SECINSP table to SectionInspection objects along the same path as the other
 * helpers: a registered table and key, an untracked projection of required plus requested columns,
 * and a per-row step that fills a SECINSP and copies the required columns onto the model.
 * Direction is the one required column converted by hand, from a nullable integer to an
 * InspectionDirectionType.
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
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCUSER
{
    internal class SectionInspectionHelper(ILogger logger) : BaseHelper<SectionInspection, SECINSP>(logger)
    {
        /// <summary>
        /// The keys are taken with nameof on Inspection members and are used as plain property
        /// names when MapToModelEntity calls SetValue on the SectionInspection.
        /// </summary>
        protected static readonly Dictionary<string, string> RequiredMapping = new()
        {
            { nameof(Inspection.Id), nameof(SECINSP.INS_PK) },
            { nameof(Inspection.Name), nameof(SECINSP.INS_Key) },
            { nameof(Inspection.Type), nameof(SECINSP.INS_Type) },
            { nameof(Inspection.Direction), nameof(SECINSP.INS_InspectionDir) },
            { nameof(Inspection.AssetId), nameof(SECINSP.INS_Section_FK) },
            { nameof(Inspection.StartDateTime), nameof(SECINSP.INS_StartDate) },
            { nameof(Inspection.EndDateTime), nameof(SECINSP.INS_EndDate) },
        };

        public override void ConfigureModel(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<SECINSP>()
                .ToTable(nameof(SECINSP))
                .HasKey(x => x.INS_PK);
        }

        protected override Dictionary<string, string> _requiredMapping => RequiredMapping;

        internal override IQueryable<SectionInspection> MapWithProjection(IQueryable<SECINSP> query, IEnumerable<string> propertyNamesRequested)
        {
            // The seven required columns are always selected, so every SectionInspection gets its
            // id, key, type, direction, section reference and both dates read from the row.
            var selector = ProjectionExpressionGenerator<SECINSP>.CreateSelectExpression(
                [.. RequiredMapping.Values.Union(propertyNamesRequested).Distinct()],
                out var fieldInfos);

            var projectedEntity = query
                .AsNoTracking()
                .Select(selector)
                .Select(t => MapToModelEntity(t, fieldInfos));
            return projectedEntity;
        }

        internal static SectionInspection MapToModelEntity(object projectedEntity, List<FieldInfo> fieldInfos)
        {
            var item = new SectionInspection();
            var keyValuePairs = fieldInfos.Select(t => new KeyValuePair<string, object?>(t.Name, t.GetValue(projectedEntity)));
            item.LegacyEntity = new SECINSP();
            item.LegacyEntity.SetAllValues(keyValuePairs);
            foreach (var kv in RequiredMapping)
            {
                // Direction is matched by column name so it alone gets the enum conversion below.
                if (kv.Value == nameof(SECINSP.INS_InspectionDir))
                {
                    // A null direction column becomes 0, so null gives (InspectionDirectionType)0
                    // and a stored 2 gives (InspectionDirectionType)2; no range check is made on
                    // the value.
                    item.Direction = (InspectionDirectionType)(item.LegacyEntity.GetValue<int?>(kv.Value) ?? 0);
                }
                else
                {
                    item.SetValue(kv.Key, item.LegacyEntity.GetValue<object>(kv.Value));
                }
            }
            return item;
        }

        /// <inheritdoc/>
        protected override SectionInspection Map(object projectedEntity, List<FieldInfo> fieldInfos)
        {
            return MapToModelEntity(projectedEntity, fieldInfos);
        }
    }
}
