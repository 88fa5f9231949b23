using System.Collections.Generic;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    /// <summary>
    /// Narrows a filter's conditions to the ones the sections' or the laterals' list can check:
    /// the conditions on the SECTION table (or on no named table). Both kinds of pipes are rows of
    /// SECTION; the query tells them apart by their type.
    /// </summary>
    public static class FilterConditionExtensions
    {
        public static List<VXFilterQueryCondition> GetOnlySections(this List<VXFilterQueryCondition> conditions) => KeepSectionTable(conditions);

        public static List<VXFilterQueryCondition> GetOnlyLaterals(this List<VXFilterQueryCondition> conditions) => KeepSectionTable(conditions);

        private static List<VXFilterQueryCondition> KeepSectionTable(List<VXFilterQueryCondition> conditions)
        {
            conditions?.RemoveAll(condition => !string.IsNullOrEmpty(condition.TableName) && condition.TableName != "SECTION");
            return conditions;
        }
    }
}
