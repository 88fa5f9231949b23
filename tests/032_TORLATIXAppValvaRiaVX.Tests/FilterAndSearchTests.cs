/*
 * Runs the filter dialog's query building and the search and replace service against a real SQLite
 * project. Sections S1 and S2 have type SEC and S1L has type LAT, and the active tab is "SEC". The
 * tests expect queries to be narrowed by item type as well as by the condition. Filter queries
 * live on the shared VxFilterProvider.VxFilter instance, so Dispose clears them and each test
 * starts with none.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The filter dialog's queries and search and replace on a SQLite project: sections S1 and S2,
    /// lateral S1L; S1 and S1L lie in street "Old", S2 in "Other".
    /// </summary>
    public class FilterAndSearchTests : IDisposable
    {
        private readonly WCProject _project;
        private readonly Guid _s1 = Guid.NewGuid(), _s2 = Guid.NewGuid(), _l1 = Guid.NewGuid();

        public FilterAndSearchTests()
        {
            _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxfilter-" + Guid.NewGuid().ToString("N")), "PF");
            // Active tab "SEC": search and replace is expected to touch only SEC objects, and the
            // filter count is asked for this tab.
            _project.ActiveSecLatNod = "SEC";
            Guid prj = _project.ThisProject.PRJ_PK;
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.SECTION.AddObject(new SECTION { OBJ_PK = _s1, OBJ_Project_FK = prj, OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_Street = "Old" });
                c.SECTION.AddObject(new SECTION { OBJ_PK = _s2, OBJ_Project_FK = prj, OBJ_Key = "S2", OBJ_Type = "SEC", OBJ_Street = "Other" });
                c.SECTION.AddObject(new SECTION { OBJ_PK = _l1, OBJ_Project_FK = prj, OBJ_Key = "S1L", OBJ_Type = "LAT", OBJ_Street = "Old" });
            });
            _project.UserDatabase.Commit();
        }

        public void Dispose()
        {
            ((VxFilter)VxFilterProvider.VxFilter).Queries.Clear();
            _project.UserDatabase.Dispose();
        }

        /// <summary>
        /// Reads the stored column through SQL, bypassing entity tracking; the {0} placeholder is
        /// passed as a query parameter.
        /// </summary>
        private string Street(Guid section) =>
            _project.UserDatabase.Entity.ExecuteStoreQuery<string>("SELECT OBJ_Street FROM SECTION WHERE OBJ_PK = {0}", section).Single();

        [Fact]
        public void AFilterBuiltInTheDialogNarrowsTheSectionsToTheMatchingOnesOfTheTab()
        {
            var filter = (VxFilter)VxFilterProvider.VxFilter;
            var key = new SearchColumn { TableName = "SECTION", BoundColumn = "OBJ_Key", ColumnName = "OBJ_Key", DataType = "TXT" };
            // A single condition joined with "AND"; the false flag and the SECTION item type are
            // passed as given.
            VXFilterQueryDefinition query = VXFilterDialogService.BuildQueryDefinition(
                new[] { new VxFilterGridItem { SearchFieldColumn = key, CompareOperator = "like", FilterValue = "S1%" } }, "AND", false, SewerItemType.SECTION);

            // "S1%" matches both S1 and S1L, but only S1 has type SEC, so the count for the "SEC"
            // tab is 1.
            Assert.Equal(1, VXFilterDialogService.GetMatchingRecordCount(filter, query, "SEC"));
            // The same query yields S1 for SECTION and S1L for LATERALS: the item type narrows the
            // results beyond the like condition.
            Assert.Equal(new[] { _s1 }, filter.PrepareQuery<SECTION>(query, SewerItemType.SECTION).ExecuteKeyQuery());
            Assert.Equal(new[] { _l1 }, filter.PrepareQuery<SECTION>(query, SewerItemType.LATERALS).ExecuteKeyQuery());
        }

        [Fact]
        public void TheDialogsEmptyAndInOperatorsFilterTheSections()
        {
            // S2's street becomes NULL so that "is empty" has a row to match.
            _project.UserDatabase.Entity.ExecuteStoreCommand("UPDATE SECTION SET OBJ_Street = NULL WHERE OBJ_Key = 'S2'");
            var filter = (VxFilter)VxFilterProvider.VxFilter;
            // Local helper: a one-condition query on any SECTION column, with a SearchColumn that
            // carries only table and column.
            VXFilterQueryDefinition Query(string column, string op, string value) => VXFilterDialogService.BuildQueryDefinition(
                new[] { new VxFilterGridItem { SearchFieldColumn = new SearchColumn { TableName = "SECTION", BoundColumn = column }, CompareOperator = op, FilterValue = value } },
                "AND", false, SewerItemType.SECTION);

            // NULL counts as empty, so only S2 matches. S1L is also non-empty, but the SECTION
            // type leaves it out of "is not empty".
            Assert.Equal(new[] { _s2 }, filter.PrepareQuery<SECTION>(Query("OBJ_Street", "is empty", null), SewerItemType.SECTION).ExecuteKeyQuery());
            Assert.Equal(new[] { _s1 }, filter.PrepareQuery<SECTION>(Query("OBJ_Street", "is not empty", null), SewerItemType.SECTION).ExecuteKeyQuery());
            // The list "S2, S1L" on LATERALS yields only S1L; the test expects the space after the
            // comma not to stop the match.
            Assert.Equal(new[] { _l1 }, filter.PrepareQuery<SECTION>(Query("OBJ_Key", "in", "S2, S1L"), SewerItemType.LATERALS).ExecuteKeyQuery());
        }

        [Fact]
        public void TheFilterListGetsTheDefaultFiltersOnceAndShowsThoseOfTheAskedKind()
        {
            var filter = (VxFilter)VxFilterProvider.VxFilter;

            // Only the call's effect on filter.Queries matters here; its returned list is ignored.
            VXFilterDialogService.PrepareListFromFilter(filter, SewerItemType.SECTION);
            VXFilterQueryDefinition[] laterals = VXFilterDialogService.PrepareListFromFilter(filter, SewerItemType.LATERALS);

            // Three queries after two calls: the second call is expected not to add the defaults
            // again.
            Assert.Equal(3, filter.Queries.Count);
            Assert.Equal("Default lateral", Assert.Single(laterals).Name);
        }

        [Fact]
        public void SearchAndReplaceChangesTheMatchingValuesOfTheActiveTabsObjects()
        {
            // Loaded before the replace, so the last assertion shows whether the tracked entity
            // also sees the new value.
            SECTION loaded = _project.UserDatabase.Entity.SECTION.Single(s => s.OBJ_PK == _s1);
            var service = new SearchAndReplaceService();
            // Columns must be loaded before GetSearchFieldColumn can find OBJ_Street;
            // AddReplacement creates the row edited at index 0.
            service.LoadColumns();
            service.AddReplacement();
            service.Model.Replacements[0].Column = service.GetSearchFieldColumn("OBJ_Street");
            service.Model.Replacements[0].SearchValue = "Old";
            service.Model.Replacements[0].ReplaceValue = "New";

            // Preview run: the number of items to change, and their keys grouped by table name.
            var (count, keys) = service.CalculateItemsToReplace(service.GetReplacementsToExecute());
            int updated = service.ExecuteUpdateSql(service.GetReplacementsToExecute(), null);

            // One item counted and one updated: S1L also holds "Old" but is a LAT object outside
            // the "SEC" tab, and S2 holds "Other".
            Assert.Equal((1, 1), (count, updated));
            Assert.Equal(new[] { _s1 }, keys["SECTION"]);
            Assert.Equal(("New", "Other", "Old"), (Street(_s1), Street(_s2), Street(_l1)));
            // The entity loaded before the update also reads "New" afterwards.
            Assert.Equal("New", loaded.OBJ_Street);
        }

        [Fact]
        public void AnEmptySearchValueReplacesTheEmptyValuesOnly()
        {
            // Gives S2 a NULL street while S1 keeps "Old".
            _project.UserDatabase.Entity.ExecuteStoreCommand("UPDATE SECTION SET OBJ_Street = NULL WHERE OBJ_Key = 'S2'");
            var service = new SearchAndReplaceService();
            service.LoadColumns();
            service.AddReplacement();
            service.Model.Replacements[0].Column = service.GetSearchFieldColumn("OBJ_Street");
            // SearchValue is left unset, which is expected to select only empty values.
            service.Model.Replacements[0].ReplaceValue = "Filled";

            service.ExecuteUpdateSql(service.GetReplacementsToExecute(), null);

            // S1's "Old" is untouched; only S2's NULL street is filled.
            Assert.Equal(("Old", "Filled"), (Street(_s1), Street(_s2)));
        }
    }
}
