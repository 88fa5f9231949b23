/*
 * Tests section and node auto-naming against a SQLite project built in a fresh temp folder. Each
 * test first rewrites the project's naming file with the patterns it needs, so the naming service
 * and the static ProjectInstance look-ups read those patterns. The last test instead seeds a node
 * with three inspections and checks the node form's static look-ups. Dispose releases the user
 * database.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// Section naming on a SQLite project whose project.vx holds the naming patterns, and the node
    /// form's look-ups of a node's inspections.
    /// </summary>
    public class SectionAutoNamingTests : IDisposable
    {
        private readonly WCProject _project;

        public SectionAutoNamingTests()
        {
            // The "N" format gives 32 hex digits with no dashes. xUnit builds a new instance for
            // each test, so each test gets its own project folder.
            _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxname-" + Guid.NewGuid().ToString("N")), "AN");
        }

        public void Dispose() => _project.UserDatabase.Dispose();

        /// <summary>
        /// Writes the project's naming file. It must run before GetName, GetAutonamingFormat or any
        /// ProjectInstance look-up, so that they see this test's patterns.
        /// </summary>
        private void Naming(string section, string node) =>
            WCProject.CreateProjectVxFile(_project.UserDatabase, new AutoNamingModel { SectionPattern = section, NodePattern = node });

        [Theory]
        [InlineData("{FromNode}-{ToNode}", "N1", "N2", "N1-N2")]
        [InlineData("{FromNode}-{ToNode}", "N1", null, null)]
        [InlineData("{Group}/{StartNode}", "N1", "N2", "G7/N2")]
        public void ASectionIsNamedFromItsNodesByTheProjectPattern(string pattern, string fromKey, string? toKey, string? expected)
        {
            // The node pattern is checked by the last assertion: OBJ_Group "G7" and
            // OBJ_AssetNumber "42" give "G7.42".
            Naming(pattern, "{Group}.{Number}");

            // StartNodeKey is fed toKey and EndNodeKey is fed fromKey. In the third case
            // {StartNode} therefore resolves to N2, giving "G7/N2". In the second case a null
            // ToNode leaves the key null rather than producing "N1-".
            AutoNamingResult result = new AutoNamingService().GetName(new SectionAutoNamingParameters
            {
                FromNodeKey = fromKey, ToNodeKey = toKey, StartNodeKey = toKey, EndNodeKey = fromKey, SectionObjGroup = "G7",
                FromNodeAssetNumber = "10", ToNodeAssetNumber = "11",
            });

            Assert.Equal(expected, result.NewKey);
            // The asset number joins the two node asset numbers as "10-11" in every case, whatever
            // the key pattern.
            Assert.Equal("10-11", result.NewAssetNumber);
            // Only the third pattern contains {StartNode}, so only that case expects true.
            Assert.Equal(pattern.Contains("{StartNode}"), ProjectInstance.HasStartEndNodeReference(false));
            Assert.Equal("G7.42", ProjectInstance.GetDefaultNodeKey(new System.Collections.Generic.Dictionary<string, string> { { "OBJ_Group", "G7" }, { "OBJ_AssetNumber", "42" } }));
        }

        [Fact]
        public void TheRunningNumberRuleGivesTheNextFreeNumber()
        {
            // The section pattern is "K" followed by a running number.
            Naming("K{ContNumber}", "{Number}");
            Guid prj = _project.ThisProject.PRJ_PK;
            // Seeds live sections K1 and K3 and a deleted K9. The expected next number is 4: the
            // highest live number 3 plus one, with the deleted K9 not counted.
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.SECTION.AddObject(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Key = "K1" });
                c.SECTION.AddObject(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Key = "K3" });
                c.SECTION.AddObject(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Key = "K9", OBJ_Deleted = DateTime.Now });
            });
            _project.UserDatabase.Commit();
            // The format comes from the naming file written a few lines above.
            var context = new RegenerateAutonamingContext { DbContext = _project.UserDatabase.Entity, AutonamingFormat = ProjectInstance.GetAutonamingFormat() };

            Assert.True(RegenerateAutonamingKeys.RunForContNumber(context, new AutoNamingService(), new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "X" }, out string newKey));
            Assert.Equal("K4", newKey);
            // A key that already fits the pattern and is not taken keeps its number. K2 fills the
            // gap instead of becoming K5.
            Assert.True(RegenerateAutonamingKeys.RunForContNumber(context, new AutoNamingService(), new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "K2" }, out newKey));
            Assert.Equal("K2", newKey);
        }

        [Fact]
        public void TheNodeFormFindsTheLatestInspectionAndOpenContinuousDefects()
        {
            // Of the three inspections, the 2026 one is deleted, so the latest live one is the
            // 2025 inspection held in latest.
            Guid node = Guid.NewGuid(), latest = Guid.NewGuid();
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = node, OBJ_Project_FK = _project.ThisProject.PRJ_PK, OBJ_Key = "N1" });
                c.NODINSP.AddObject(new NODINSP { INS_PK = Guid.NewGuid(), INS_Node_FK = node, INS_StartDate = new DateTime(2024, 1, 1) });
                c.NODINSP.AddObject(new NODINSP { INS_PK = latest, INS_Node_FK = node, INS_StartDate = new DateTime(2025, 1, 1) });
                c.NODINSP.AddObject(new NODINSP { INS_PK = Guid.NewGuid(), INS_Node_FK = node, INS_StartDate = new DateTime(2026, 1, 1), INS_Deleted = DateTime.Now });
            });
            _project.UserDatabase.Commit();

            Assert.Equal(latest, NodeFormService.GetLatestNodeInspection(node).INS_PK);
            // An observation without the open-continuous-defect flag does not count; one flagged
            // observation in the list is enough.
            Assert.False(NodeFormService.HasOpenContinuousDefects(new[] { new NODOBS() }));
            Assert.True(NodeFormService.HasOpenContinuousDefects(new[] { new NODOBS(), new NODOBS { V_OBS_OpenContDefect = true } }));
        }
    }
}
