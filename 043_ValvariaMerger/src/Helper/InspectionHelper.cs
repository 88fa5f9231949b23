/*
 * Builds the merge condition that selects inspections: a row passes when INS_Control lacks the
 * SUPERSEDED flag bits and the row is not both a cleaning-type inspection (INS_Type equal to
 * CLEANING) and exactly COMPLETED.
 */
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Merger.Template.CatalogProvider;
using Valvaria.Project.Database;

namespace Valvaria.Merger.Helper
{
    public static class InspectionHelper
    {
        public const string CLEANING = "CLN";

        public static MergerConditionBuilder CreateInspectionFilterBuilder()
        {
            return new MergerConditionBuilder()
                .Where("@readonlyFlag != (INS_Control & @readonlyFlag)", (int)TemplateCatalogProvider.InspectionControlFlags.SUPERSEDED)
                .AndGroup(g => {
                    g.Where("INS_Type != @cleaningFlag", CLEANING)
                        .Or("INS_Control != @completedFlag", (int)TemplateCatalogProvider.InspectionControlFlags.COMPLETED);
                });
        }
    }
}
