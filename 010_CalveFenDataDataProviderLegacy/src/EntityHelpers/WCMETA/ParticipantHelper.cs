/*
 * Maps rows of the legacy PARTICIPANT table into Participant model objects for the project and
 * global helpers derived from it. MapWithProjection selects the required columns plus requested
 * ones without change tracking and passes each row to MapToModelEntity. That method fills a new
 * PARTICIPANT through the projection's field infos, then copies P_PK, P_Name1 and P_Type onto Id,
 * Name and Type. ConfigureModel registers the table and its primary key.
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
    internal abstract class ParticipantHelper<T> : BaseHelper<T, PARTICIPANT> where T : Participant
    {
        protected ParticipantHelper(Microsoft.Extensions.Logging.ILogger logger) : base(logger)
        {
        }

        /// <summary>
        /// The values are the columns always added to a projection, and the keys are the model
        /// properties they fill.
        /// </summary>
        protected static readonly Dictionary<string, string> RequiredMapping = new()
        {
            { "Id", "P_PK" },
            { "Name", "P_Name1" },
            { "Type", "P_Type" }
        };

        protected override Dictionary<string, string> _requiredMapping => RequiredMapping;

        public override void ConfigureModel(ModelBuilder modelBuilder)
        {
            // Führen Sie die Primärschlüsselkonfiguration hier durch
            modelBuilder.Entity<PARTICIPANT>()
                        .ToTable("PARTICIPANT")
                .HasKey(x => x.P_PK); // Primärschlüssel definieren
        }

        internal override IQueryable<T> MapWithProjection(IQueryable<PARTICIPANT> query, IEnumerable<string> propertyNamesRequested)
        {
            // For example, requesting P_Type and P_Mail adds only P_Mail to the three required
            // columns.
            var properties = RequiredMapping.Values.Union(propertyNamesRequested).Distinct().ToList();

            var select = ProjectionExpressionGenerator<PARTICIPANT>.CreateSelectExpression(properties, out var fieldInfos);
            return query.AsNoTracking().Select(select).Select(t => MapToModelEntity(t, fieldInfos));
        }

        internal static T MapToModelEntity(object projectedEntity, List<System.Reflection.FieldInfo> fieldInfos)
        {
            // The type constraint has no new(), so the instance comes from Activator, which throws
            // at run time if T lacks a public parameterless constructor.
            T result = Activator.CreateInstance<T>();

            var legacyEntityValues = fieldInfos
                    .Select(t => new KeyValuePair<string, object>(t.Name, t.GetValue(projectedEntity)!));

            result.LegacyEntity = new PARTICIPANT();
            result.LegacyEntity.SetAllValues(legacyEntityValues);

            // Each required column is read from the filled legacy entity and written to the model
            // property named by the key.
            foreach (var item in RequiredMapping)
            {
                result.SetValue<object>(item.Key, result.LegacyEntity.GetValue<object>(item.Value));
            }

            return result;
        }

        protected override T Map(object projectedEntity, List<System.Reflection.FieldInfo> fieldInfos)
        {
            return MapToModelEntity(projectedEntity, fieldInfos);
        }
    }
}
