using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database.Filter
{
    /// <summary>
    /// The filters in force for the project's tabs (sections, laterals, nodes) and their
    /// observation lists, and the queries over the open project that they restrict.
    /// </summary>
    public partial class VxFilter
    {
        /// <summary>The sections' filter in force; null when none is.</summary>
        public VXFilterQueryDefinition SectionActiveFilter => GetActiveFilter(SewerItemType.SECTION);

        /// <summary>The laterals' filter in force; null when none is.</summary>
        public VXFilterQueryDefinition LateralActiveFilter => GetActiveFilter(SewerItemType.LATERALS);

        /// <summary>The nodes' filter in force; null when none is.</summary>
        public VXFilterQueryDefinition NodeActiveFilter => GetActiveFilter(SewerItemType.NODE);

        /// <summary>The filter of the sections' observation list; null while none is set.</summary>
        public VXFilterQueryDefinition SectionObservationFilter { get; set; }

        /// <summary>The filter of the laterals' observation list; null while none is set.</summary>
        public VXFilterQueryDefinition LateralObservationFilter { get; set; }

        /// <summary>The filter of the nodes' observation list; null while none is set.</summary>
        public VXFilterQueryDefinition NodeObservationFilter { get; set; }

        /// <summary>
        /// The filter in force for one kind of objects: its first definition that has a condition
        /// on a column (the rule the project lists follow).
        /// </summary>
        public VXFilterQueryDefinition GetActiveFilter(SewerItemType type)
        {
            SewerItemType filterType = ToFilterType(type);
            return Queries.FirstOrDefault(query => ToFilterType(query.FilterType) == filterType && HasCondition(query));
        }

        /// <summary>Whether a filter connected to the object lists (one of the observation lists') is in force.</summary>
        public bool IsAnyConnectedFilterActive()
        {
            return HasCondition(SectionObservationFilter) || HasCondition(LateralObservationFilter) || HasCondition(NodeObservationFilter);
        }

        /// <summary>PrepareQuery over the open project's database.</summary>
        public VxFilterQuery<T> PrepareQuery<T>(string tableName, VXFilterQueryDefinition definition) where T : EntityObject
        {
            return PrepareQuery<T>(tableName, definition, WCProject.CurrentProject.UserDatabase.Entity);
        }

        /// <summary>
        /// The objects of one kind in the open project that pass the definition: nodes, or the
        /// sections of the pipe type (SEC, LAT) the kind names.
        /// </summary>
        public VxFilterQuery<T> PrepareQuery<T>(VXFilterQueryDefinition definition, SewerItemType type) where T : EntityObject
        {
            WCUSEREntities context = WCProject.CurrentProject.UserDatabase.Entity;
            SewerItemType filterType = ToFilterType(type);
            string tableName = filterType == SewerItemType.NODE ? "NODE" : "SECTION";
            List<Guid> keys = GetFilteredKeys(tableName, definition, context);
            if (filterType == SewerItemType.SECTION || filterType == SewerItemType.LATERALS)
            {
                string pipeType = filterType == SewerItemType.LATERALS ? "LAT" : "SEC";
                var ofType = context.ExecuteStoreQuery<Guid>("SELECT OBJ_PK FROM SECTION WHERE OBJ_Deleted IS NULL AND OBJ_Type = {0}", pipeType).ToList();
                keys = keys == null ? ofType : keys.Intersect(ofType).ToList();
            }
            return new VxFilterQuery<T>(context, keys, ParentKeyField(typeof(T), tableName));
        }

        private static bool HasCondition(VXFilterQueryDefinition query)
        {
            return query?.Conditions != null && query.Conditions.Any(condition => !string.IsNullOrEmpty(condition.Column));
        }

        /// <summary>The name a filter definition stores the kind of objects under.</summary>
        private static SewerItemType ToFilterType(SewerItemType type)
        {
            switch (type)
            {
                case SewerItemType.Main:
                case SewerItemType.Section:
                    return SewerItemType.SECTION;
                case SewerItemType.Lateral:
                    return SewerItemType.LATERALS;
                case SewerItemType.Node:
                case SewerItemType.Manhole:
                    return SewerItemType.NODE;
                default:
                    return type;
            }
        }
    }
}
