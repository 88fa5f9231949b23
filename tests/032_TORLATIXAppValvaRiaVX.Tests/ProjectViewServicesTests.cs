/*
 * Tests the section and node list services against a small SQLite project built anew for each test
 * instance. The constructor adds nodes, sections, inspections and one document and commits them.
 * Each test then queries SectionsControlService or NodesControlService through the project's
 * entity context. The filter test adds a query to the filter held by the static VxFilterProvider.
 * Dispose clears those queries, because otherwise they would remain and restrict the next test's
 * section lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The section and node lists' services on a SQLite project: N1 -> N2 is section S1 with two
    /// inspections (one inspected) and a document, S2 has one plain inspection, N1 one inspected
    /// node inspection; N3 is used by nothing.
    /// </summary>
    public class ProjectViewServicesTests : IDisposable
    {
        private readonly WCProject _project;
        private readonly Guid _n1, _n3, _s1, _s2;

        public ProjectViewServicesTests()
        {
            // Each fixture gets its own folder from a fresh Guid, so tests never share a database
            // file.
            _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxview-" + Guid.NewGuid().ToString("N")), "PV");
            Guid prj = _project.ThisProject.PRJ_PK;
            _n1 = Guid.NewGuid(); _n3 = Guid.NewGuid(); _s1 = Guid.NewGuid(); _s2 = Guid.NewGuid();
            // N2 is kept local: no test looks it up directly, it only links S1 and S2.
            Guid n2 = Guid.NewGuid();
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = _n1, OBJ_Project_FK = prj, OBJ_Key = "N1" });
                c.NODE.AddObject(new NODE { OBJ_PK = n2, OBJ_Project_FK = prj, OBJ_Key = "N2" });
                c.NODE.AddObject(new NODE { OBJ_PK = _n3, OBJ_Project_FK = prj, OBJ_Key = "N3" });
                // S1 is an SEC section from N1 to N2; S2 below is a LAT with only a from-node.
                // This is why N1 counts as used by S1 while N3 is used by nothing.
                c.SECTION.AddObject(new SECTION { OBJ_PK = _s1, OBJ_Project_FK = prj, OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_FromNode_REF = _n1, OBJ_ToNode_REF = n2 });
                c.SECTION.AddObject(new SECTION { OBJ_PK = _s2, OBJ_Project_FK = prj, OBJ_Key = "S2", OBJ_Type = "LAT", OBJ_FromNode_REF = n2 });
                // Of S1's two inspections only this one has INS_Control set. It is the inspected
                // one that makes S1 Inspected while S2's single plain inspection does not.
                c.SECINSP.AddObject(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = _s1, INS_Control = 1 });
                c.SECINSP.AddObject(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = _s1 });
                c.SECINSP.AddObject(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = _s2 });
                c.NODINSP.AddObject(new NODINSP { INS_PK = Guid.NewGuid(), INS_Node_FK = _n1, INS_Control = 2 });
                // The document is linked only by DOC_Record_REF to S1, giving S1 a DocumentsCount
                // of 1 and S2 a count of 0.
                c.DOCU.AddObject(new DOCU { DOC_PK = Guid.NewGuid(), DOC_Record_REF = _s1 });
            });
            // Commit before any test runs, so the services' queries on the entity context see the
            // rows.
            _project.UserDatabase.Commit();
        }

        public void Dispose()
        {
            ((VxFilter)VxFilterProvider.VxFilter).Queries.Clear();
            _project.UserDatabase.Dispose();
        }

        [Fact]
        public void SectionAndNodeListsCountInspectionsDocumentsAndUse()
        {
            WCUSEREntities context = _project.UserDatabase.Entity;

            // The result is keyed by section id; expected (count, documents, inspected) are (2, 1,
            // true) for S1 and (1, 0, false) for S2.
            var sections = SectionsControlService.GetSectionsInfo(context, new[] { _s1, _s2 }, false);
            Assert.Equal((2, 1, true), (sections[_s1].InspectionsCount, sections[_s1].DocumentsCount, sections[_s1].Inspected));
            Assert.Equal((1, 0, false), (sections[_s2].InspectionsCount, sections[_s2].DocumentsCount, sections[_s2].Inspected));

            // N3 has no inspection, and it gets no entry at all rather than one with Inspected
            // false.
            var nodes = NodesControlService.GetNodeInfo(context, new[] { _n1, _n3 });
            Assert.True(nodes[_n1].Inspected);
            Assert.False(nodes.ContainsKey(_n3));
            // N1 is a from-node of S1 only, so the first part names S1 and the second part is
            // empty.
            Assert.Equal(("S1", ""), NodesControlService.GetNodeUsageInfo(context, _n1));
        }

        [Fact]
        public void ANodeStillUsedBySectionCannotBeDeleted()
        {
            WCUSEREntities context = _project.UserDatabase.Entity;
            var messages = new StringBuilder();

            // Both calls write to one builder; only the refused N1 adds to it, so S1 must appear
            // in the text.
            Assert.False(NodesControlService.CanDeleteNode(context, context.NODE.Single(n => n.OBJ_PK == _n1), messages));
            Assert.True(NodesControlService.CanDeleteNode(context, context.NODE.Single(n => n.OBJ_PK == _n3), messages));
            Assert.Contains("S1", messages.ToString());
        }

        /// <summary>
        /// The new section has no OBJ_Key, so the message names it by "#" and its OBJ_SortOrder of
        /// 3. The wording follows the type: SEC gives "sections" and LAT gives "laterals".
        /// </summary>
        [Theory]
        [InlineData("SEC", "Related sections: #3")]
        [InlineData("LAT", "Related laterals: #3")]
        public void ANodeUsedByAKeylessSectionOrLateralCannotBeDeleted(string type, string related)
        {
            Guid prj = _project.ThisProject.PRJ_PK, node = Guid.NewGuid();
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = node, OBJ_Project_FK = prj, OBJ_Key = "N4" });
                c.SECTION.AddObject(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Type = type, OBJ_SortOrder = 3, OBJ_FromNode_REF = node });
            });
            _project.UserDatabase.Commit();
            WCUSEREntities context = _project.UserDatabase.Entity;
            var messages = new StringBuilder();

            Assert.False(NodesControlService.CanDeleteNode(context, context.NODE.Single(n => n.OBJ_PK == node), messages));
            Assert.Contains(related, messages.ToString());
        }

        /// <summary>
        /// Cases: a SECTION filter on key S1 keeps S1's 2 inspections, one on S2 leaves S1 with
        /// none, and a LATERALS filter on S2 leaves S1's count at 2.
        /// </summary>
        [Theory]
        [InlineData(SewerItemType.SECTION, "S1", 2)]
        [InlineData(SewerItemType.SECTION, "S2", 0)]
        [InlineData(SewerItemType.LATERALS, "S2", 2)]
        public void TheActiveListFilterRestrictsTheSectionListsInspections(SewerItemType filterType, string key, int s1Count)
        {
            ((VxFilter)VxFilterProvider.VxFilter).Queries.Add(new VXFilterQueryDefinition
            {
                FilterType = filterType,
                Conditions = new List<VXFilterQueryCondition> { new VXFilterQueryCondition { Column = "OBJ_Key", Operator = "=", Value = key } },
            });

            var sections = SectionsControlService.GetSectionsInfo(_project.UserDatabase.Entity, new[] { _s1 }, false);

            // A missing entry and a zero count are treated alike, so the test holds whichever of
            // the two the service returns when S1 is filtered out.
            Assert.Equal(s1Count, sections.TryGetValue(_s1, out var info) ? info.InspectionsCount : 0);
        }
    }
}
