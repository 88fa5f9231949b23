/*
 * Builds the list of custom merge strategies handed to the project merger, choosing entries by two
 * option flags and taking tolerances from the target template. Two job-position strategies are
 * always present. The two job strategies are added only with add-only job merging, and ten node,
 * section and inspection strategies are added only with differential merging, so the list holds 2,
 * 4, 12 or 14 entries. The list is filled in a fixed order and a new one is returned on every
 * call.
 */
using System;
using System.Collections.Generic;
using Valvaria.Merger.Helper;
using Valvaria.Merger.Helpers;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.MergeCondition;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    public static class CustomMergeStrategyFactory
    {
        /// <summary>
        /// targetTemplateId may be null; it is only passed to the precision lookups, which run only
        /// when useDifferentialMerging is true.
        /// </summary>
        public static List<IMergeStrategy> GetCustomStrategies(bool useAddOnlyMergingForJobs, bool useDifferentialMerging, Guid? targetTemplateId)
        {
            List<IMergeStrategy> strategies = new List<IMergeStrategy>();

            // Added whatever the flags are; JOBPOS rows are ordered by POS_GAEBStatus from highest
            // to lowest.
            strategies.Add(new OrderColumnMergeStrategy("JOBPOS", new OrderColumnMergeStrategy.OrderColumn() { ColumnName = "POS_GAEBStatus", Ordering = OrderColumnMergeStrategy.Ordering.Descending }));
            strategies.Add(new JobInvoicePositionMergeStrategy());

            if (useAddOnlyMergingForJobs)
            {
                // The JOB table gets two strategies keyed on different columns: JOB_Key for
                // add-only and JOB_PK for differential.
                strategies.Add(new AddOnlyMergeStrategy("JOB", "JOB_Key"));
                strategies.Add(new DifferentialMergeStrategy("JOB", "JOB_PK"));
            }
            if (useDifferentialMerging)
            {
                strategies.Add(new TypeMergeStrategy("NODE", "OBJ_Key", "OBJ_Type"));
                strategies.Add(new TypeMergeStrategy("SECTION", "OBJ_Key", "OBJ_Type"));
                strategies.Add(new DifferentialMergeStrategy("NODE", "OBJ_Key"));
                strategies.Add(new DifferentialMergeStrategy("SECTION", "OBJ_Key", "OBJ_Type"));

                // The template's node-part precision becomes the tolerance passed with NOP_Size1
                // as the unique column; node entries below get their own precision for NOE_Drop.
                decimal nodePartPrecision = UnitsHelper.ToPrecision(UnitsHelper.GetNodePartPrecision(targetTemplateId));
                strategies.Add(new DifferentialToleranceMergeStrategy("NODPART", "NOP_Node_FK", "NOP_Key", "NOP_Type", "NOP_Shape", new DifferentialToleranceMergeStrategy.UniqueColumn("NOP_Size1", tolerance: nodePartPrecision)));
                
                decimal nodeEntryPrecision = UnitsHelper.ToPrecision(UnitsHelper.GetNodeEntryPrecision(targetTemplateId));
                strategies.Add(new DifferentialToleranceMergeStrategy("NODENTRY", "NOE_Node_FK", "NOE_Key", "NOE_Type", "NOE_ClockPosition", new DifferentialToleranceMergeStrategy.UniqueColumn("NOE_Drop", tolerance: nodeEntryPrecision)));
                // Node and section inspections share one setup. The plain string INS_InspectionDir
                // converts implicitly to a unique column, while start date and start time are
                // typed as Date and Time. The child table names differ only by their NOD or SEC
                // prefix, and each strategy gets its own new filter builder.
                strategies.Add(new ChildrenDependMergeStrategy(
                                    "NODINSP", 
                                    "NODE", 
                                    new ChildrenDependMergeStrategy.UniqueColumn[] { "INS_InspectionDir", new ChildrenDependMergeStrategy.UniqueColumn("INS_StartDate", ChildrenDependMergeStrategy.ColumnType.Date), new ChildrenDependMergeStrategy.UniqueColumn("INS_StartTime", ChildrenDependMergeStrategy.ColumnType.Time) }, 
                                    new string[] { "NODSTAT", "NODOBS", "NODMES" },
                                    new string[] {"INS_Control", "INS_Type"},
                                    InspectionHelper.CreateInspectionFilterBuilder())); 
                strategies.Add(new ChildrenDependMergeStrategy(
                                    "SECINSP", 
                                    "SECTION", 
                                    new ChildrenDependMergeStrategy.UniqueColumn[] { "INS_InspectionDir", new ChildrenDependMergeStrategy.UniqueColumn("INS_StartDate", ChildrenDependMergeStrategy.ColumnType.Date), new ChildrenDependMergeStrategy.UniqueColumn("INS_StartTime", ChildrenDependMergeStrategy.ColumnType.Time) }, 
                                    new string[] { "SECSTAT", "SECOBS", "SECMES" },
                                    new string[] { "INS_Control", "INS_Type" },
                                    InspectionHelper.CreateInspectionFilterBuilder()));

                // Both inspection tables also get a singleton strategy on start date and time,
                // conditioned on an equality bit check of INS_Control against 1024; each names its
                // own parent key column.
                strategies.Add(new SingletonMergeStrategy("SECINSP", new string[] { "INS_StartDate", "INS_StartTime" }, new string[] { "INS_Control", "INS_Section_FK" }, new BitCheckCondition { ColumnName = "INS_Control", Value = 1024, Type = Valvaria.Merger.ProjectMerge.ComparisonType.EQUAL }));
                strategies.Add(new SingletonMergeStrategy("NODINSP", new string[] { "INS_StartDate", "INS_StartTime" }, new string[] { "INS_Control", "INS_Node_FK" }, new BitCheckCondition { ColumnName = "INS_Control", Value = 1024, Type = Valvaria.Merger.ProjectMerge.ComparisonType.EQUAL }));
            }

            return strategies;
        }
    }
}
