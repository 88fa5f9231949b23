/*
 * Tests the coordinate clear and reset service on a project created in a new temp folder for each
 * test. It holds sections S1 and S2 of type SEC and L1 of type LAT, each with a line shape and one
 * inspection, plus point nodes N1 and N2, where only N1 has a metadata row with another point.
 * Filters go into the static VxFilter query list before the service is created, and Dispose
 * empties that list. Results are read back with SQL straight from the tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// Clearing and resetting coordinates on a SQLite project: sections S1, S2 and lateral L1,
    /// each with a shape and an inspection with a shape, nodes N1 (imported geometry on record) and N2.
    /// </summary>
    public class ClearCoordinateTests : IDisposable
    {
        private readonly WCProject _project;
        private readonly Guid _s1 = Guid.NewGuid(), _s2 = Guid.NewGuid(), _l1 = Guid.NewGuid(), _n1 = Guid.NewGuid(), _n2 = Guid.NewGuid();

        public ClearCoordinateTests()
        {
            _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxclear-" + Guid.NewGuid().ToString("N")), "PC");
            Guid prj = _project.ThisProject.PRJ_PK;
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = _n1, OBJ_Project_FK = prj, OBJ_Key = "N1", OBJ_Shape_WKT = "POINT (5 5)" });
                c.NODE.AddObject(new NODE { OBJ_PK = _n2, OBJ_Project_FK = prj, OBJ_Key = "N2", OBJ_Shape_WKT = "POINT (6 6)" });
                // Only N1 gets this metadata row, holding point 1 1. The reset test expects N1 to
                // take this point and N2 to keep its own.
                c.NODE_MD.AddObject(new NODE_MD { MD_PK = Guid.NewGuid(), MD_Object_FK = _n1, MD_Type = 3, MD_MetaData = "POINT (1 1)" });
                foreach (var (id, key, type) in new[] { (_s1, "S1", "SEC"), (_s2, "S2", "SEC"), (_l1, "L1", "LAT") })
                {
                    // All three rows share the same line, so a clear shows only as null in the
                    // rows it touched.
                    c.SECTION.AddObject(new SECTION { OBJ_PK = id, OBJ_Project_FK = prj, OBJ_Key = key, OBJ_Type = type, OBJ_Shape_WKT = "LINESTRING (0 0, 1 1)" });
                    c.SECINSP.AddObject(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = id, INS_Shape_WKT = "LINESTRING (0 0, 1 1)" });
                }
            });
            _project.UserDatabase.Commit();
        }

        /// <summary>
        /// The filter list is static and shared, so it is cleared here; otherwise one test's
        /// filters would narrow the next test's service. The database is released after that; the
        /// temp folder is not deleted.
        /// </summary>
        public void Dispose()
        {
            ((VxFilter)VxFilterProvider.VxFilter).Queries.Clear();
            _project.UserDatabase.Dispose();
        }

        /// <summary>
        /// Parameterized SQL straight against the tables. Single needs exactly one inspection per
        /// section, which the seed provides.
        /// </summary>
        private (string Section, string Inspection) Shapes(Guid section) => (
            _project.UserDatabase.Entity.ExecuteStoreQuery<string>("SELECT OBJ_Shape_WKT FROM SECTION WHERE OBJ_PK = {0}", section).Single(),
            _project.UserDatabase.Entity.ExecuteStoreQuery<string>("SELECT INS_Shape_WKT FROM SECINSP WHERE INS_Section_FK = {0}", section).Single());

        private string NodeShape(Guid node) =>
            _project.UserDatabase.Entity.ExecuteStoreQuery<string>("SELECT OBJ_Shape_WKT FROM NODE WHERE OBJ_PK = {0}", node).Single();

        /// <summary>
        /// Adds one query for the item type with a single condition on OBJ_Key, e.g. = S1 or LIKE
        /// N%.
        /// </summary>
        private static void AddFilter(TORLATIX.Core.SewerItemType type, string op, string key) =>
            ((VxFilter)VxFilterProvider.VxFilter).Queries.Add(new VXFilterQueryDefinition
            {
                FilterType = type,
                Conditions = new List<VXFilterQueryCondition> { new VXFilterQueryCondition { Column = "OBJ_Key", Operator = op, Value = key } },
            });

        [Fact]
        public void ClearingSectionsEmptiesTheFilteredSectionsAndTheirInspectionsOnly()
        {
            // Only S1 matches. S2 is excluded by the filter, and L1 by its type.
            AddFilter(TORLATIX.Core.SewerItemType.SECTION, "=", "S1");
            var service = ClearCoordinateService.Create(_project.UserDatabase);
            Assert.True(service.IsSectionCoordinateClearable());

            service.Execute(ClearCoordinateType.Section);

            Assert.Equal((null, null), Shapes(_s1));
            Assert.Equal(("LINESTRING (0 0, 1 1)", "LINESTRING (0 0, 1 1)"), Shapes(_s2));
            Assert.Equal(("LINESTRING (0 0, 1 1)", "LINESTRING (0 0, 1 1)"), Shapes(_l1));
        }

        [Fact]
        public void WithoutFilterOrSelectionClearingLateralsEmptiesEveryLateralAndNoSection()
        {
            // With no filter added, the lateral clear covers every LAT row: L1's shape and
            // inspection become null, while sections and nodes keep theirs.
            ClearCoordinateService.Create(_project.UserDatabase).Execute(ClearCoordinateType.Lateral);

            Assert.Equal((null, null), Shapes(_l1));
            Assert.Equal(("LINESTRING (0 0, 1 1)", "LINESTRING (0 0, 1 1)"), Shapes(_s1));
            Assert.Equal("POINT (5 5)", NodeShape(_n1));
        }

        [Fact]
        public void ResettingNodesRestoresTheImportedShapeOfTheFilteredNodesThatHaveOne()
        {
            // LIKE N% matches both nodes, so the count of 1 comes from N1 alone having an imported
            // shape.
            AddFilter(TORLATIX.Core.SewerItemType.NODE, "LIKE", "N%");
            var service = ClearCoordinateService.Create(_project.UserDatabase);
            Assert.True(service.IsNodeCoordinateResetable());

            Assert.Equal(1, service.ResetCoordinates(ClearCoordinateType.ResetToOriginal));

            Assert.Equal("POINT (1 1)", NodeShape(_n1));
            Assert.Equal("POINT (6 6)", NodeShape(_n2));
        }
    }
}
