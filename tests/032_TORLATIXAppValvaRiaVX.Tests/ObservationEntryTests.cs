/*
 * Calls ObservationEntryDialogService's static helpers directly on a SQLite project, without the
 * dialog. The constructor seeds one section S1 from N1 to N2, an inspection, and one existing
 * observation. Several tests use that seeded observation as "earlier" data: for continuous-defect
 * numbering, water level copying and lateral creation. The remaining theories run the pure helpers
 * (defect codes, completion flags, column mapping) on objects that are never stored. Each test
 * class instance owns its project and disposes its user database.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;
using TORLATIX.Data.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// Entering observations through the observation entry's service on a SQLite project: section
    /// S1 from N1 to N2 with one inspection holding a continuous defect start "A01" at 2.0 m
    /// (water level 10, sort order 1).
    /// </summary>
    public class ObservationEntryTests : IDisposable
    {
        private readonly WCProject _project;
        private readonly Guid _inspection = Guid.NewGuid();

        public ObservationEntryTests()
        {
            // A GUID-named folder keeps each instance's project separate.
            _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxobs-" + Guid.NewGuid().ToString("N")), "PO");
            _project.CurrentTemplateSection = new WCTemplate { Id = Guid.NewGuid(), Name = "T" };
            Guid prj = _project.ThisProject.PRJ_PK, n1 = Guid.NewGuid(), n2 = Guid.NewGuid(), s1 = Guid.NewGuid();
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = n1, OBJ_Project_FK = prj, OBJ_Key = "N1", OBJ_SortOrder = 1 });
                c.NODE.AddObject(new NODE { OBJ_PK = n2, OBJ_Project_FK = prj, OBJ_Key = "N2", OBJ_SortOrder = 2 });
                c.SECTION.AddObject(new SECTION { OBJ_PK = s1, OBJ_Project_FK = prj, OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_FromNode_REF = n1, OBJ_ToNode_REF = n2 });
                c.SECINSP.AddObject(new SECINSP { INS_PK = _inspection, INS_Section_FK = s1 });
                // "A01" with second code "1" is a continuous-defect start numbered 01. Water level
                // 10 is the value later copied forward.
                c.SECOBS.AddObject(new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = _inspection, OBS_Distance = 2.0m, OBS_OpCode = "BAB",
                    OBS_CD_Code1 = "A01", OBS_CD_Code2 = "1", OBS_WaterLevel = 10, OBS_SortOrder = 1 });
            });
            _project.UserDatabase.Commit();
        }

        public void Dispose() => _project.UserDatabase.Dispose();

        [Fact]
        public void AConnectionObservationIsSavedWithItsCodeLateralAndPosition()
        {
            // Parent info for the inspection is loaded first and used for counting observations
            // before and after the save.
            var parent = ObservationEntryDialogService.LoadParentInfo(_inspection, false);
            Guid obsId = Guid.Empty;
            _project.UserDatabase.ExecuteAction(ctx =>
            {
                SECINSP inspection = ctx.SECINSP.Single(i => i.INS_PK == _inspection);
                // The observation is created through the project's ObjectCreator, and its key is
                // kept for reading it back after the save.
                SECOBS obs = _project.ObjectCreator.New<SECOBS>(true);
                obsId = obs.OBS_PK;
                obs.OBS_Distance = 5.0m;
                obs.OBS_OpCode = "BCA";
                // The flag marks the code as a branch connection, which is what makes
                // SetObservationEntry build a connection.
                obs.OBS_CodeTypeFlags = (long)CodeTypeFlags.BranchConnection;
                // One observation already exists, so the new sort order is 1 + 1 = 2.
                obs.OBS_SortOrder = ObservationEntryDialogService.CountAllObservations(parent) + 1;
                inspection.SECOBS.Add(obs);
                // The new observation is in inspection.SECOBS, so SetCD sees the existing start
                // A01 and numbers this new "A" start A02.
                ObservationEntryDialogService.SetCD("A", "1", "", inspection.SECOBS, null, out string cd);
                obs.OBS_CD_Code1 = cd;
                obs.OBS_CD_Code2 = "1";
                // "N9" names the connected node. The call creates that node, a connector node
                // "S1.1" of type CON, and a LAT section from the connector to N9.
                ObservationEntryDialogService.SetObservationEntry("N9", obs, ctx, inspection);
                // Renumbering puts the new nodes after N1 (1) and N2 (2), which is why N9's order
                // is checked to be greater than 2.
                ObservationEntryDialogService.UpdateNodeSortOrder(ctx);
                // The water level is taken from the earlier observation, 10, since the new one has
                // none of its own.
                ObservationEntryDialogService.CopyWaterLevelFromPreviousObservations(obs);
                // This sets INS_SatNo, which is read back as "1".
                ObservationEntryDialogService.SetInspectionLateralNumber(inspection);
                // The code is a branch connection and not a start, so the inspection start is not
                // touched and the result is null.
                Assert.Null(ObservationEntryDialogService.UpdateInspectionStartDateTime(obs, true, true, ctx, inspection));
                ctx.SaveAndSendMessages();
            });

            // The active count is now 2: the seeded observation plus the new one.
            Assert.Equal(2, ObservationEntryDialogService.CountActiveObservations(parent));
            _project.UserDatabase.ExecuteAction(ctx =>
            {
                var saved = ctx.SECOBS.Where(o => o.OBS_PK == obsId)
                    .Select(o => new { o.OBS_CD_Code1, o.OBS_SortOrder, o.OBS_WaterLevel, o.OBS_ConnectedNode_REF, o.OBS_Entry_REF, o.OBS_LateralSection_REF }).Single();
                Assert.Equal(("A02", 2, 10m), (saved.OBS_CD_Code1, saved.OBS_SortOrder, saved.OBS_WaterLevel));
                var nodes = ctx.NODE.OrderBy(n => n.OBJ_SortOrder).Select(n => new { n.OBJ_PK, n.OBJ_Key, n.OBJ_Type, n.OBJ_SortOrder }).ToList();
                var connection = nodes.Single(n => n.OBJ_PK == saved.OBS_ConnectedNode_REF);
                Assert.Equal("N9", connection.OBJ_Key);
                Assert.True(connection.OBJ_SortOrder > 2);
                var connector = nodes.Single(n => n.OBJ_PK == saved.OBS_Entry_REF);
                Assert.Equal(("S1.1", "CON"), (connector.OBJ_Key, connector.OBJ_Type));
                var lateral = ctx.SECTION.Where(s => s.OBJ_PK == saved.OBS_LateralSection_REF).Select(s => new { s.OBJ_Type, s.OBJ_FromNode_REF, s.OBJ_ToNode_REF }).Single();
                // The lateral runs from the connector to the connected node, which ties the three
                // new rows together.
                Assert.Equal(("LAT", connector.OBJ_PK, connection.OBJ_PK), (lateral.OBJ_Type, lateral.OBJ_FromNode_REF.Value, lateral.OBJ_ToNode_REF.Value));
                Assert.Equal("1", ctx.SECINSP.Where(i => i.INS_PK == _inspection).Select(i => i.INS_SatNo).Single());
            });
        }

        [Fact]
        public void AJswaLateralObservationCreatesTheLateralItsNodeAndCoverOnce()
        {
            _project.UserDatabase.ExecuteAction(ctx =>
            {
                // This is the seeded observation at 2.0 m, moved to 12.5 m with Q1 "0.6".
                SECOBS obs = ctx.SECOBS.Single();
                obs.OBS_Distance = 12.5m;
                obs.OBS_Q1_Value = "0.6";
                // The culture is passed in and formats the distance, giving "12,50" in de-DE. The
                // first call creates the lateral, returns true, and is saved.
                Assert.True(ObservationEntryDialogService.JSWACreateOrUpdateNodeType(obs, ctx, CultureInfo.GetCultureInfo("de-DE")));
                ctx.SaveChanges();
                obs.OBS_Q1_Value = null;
                // The second call for the same observation creates nothing new and returns false,
                // even with Q1 cleared.
                Assert.False(ObservationEntryDialogService.JSWACreateOrUpdateNodeType(obs, ctx, CultureInfo.GetCultureInfo("de-DE")));
                SECTION lateral = ctx.SECTION.Single(s => s.OBJ_PK == obs.OBS_LateralSection_REF);
                NODE node = ctx.NODE.Single(n => n.OBJ_PK == lateral.OBJ_FromNode_REF);
                // The lateral and its from-node share the key "<from>-<to>_<distance>", here
                // "N1-N2_12,50".
                Assert.Equal(("N1-N2_12,50", "LAT", "N1-N2_12,50"), (lateral.OBJ_Key, lateral.OBJ_Type, node.OBJ_Key));
                // The node's cover part takes its size from the Q1 value, 0.6.
                Assert.Equal(0.6m, ctx.NODPART.Single(p => p.NOP_PK == node.V_OBJ_NODPART_COV_REF).NOP_Size1);
            });
        }

        [Theory]
        [InlineData("A", "1", "", null, "A08")]   // a new start: the highest start number plus one
        [InlineData("B", "2", "07", null, "B07")] // a continuation takes its start's number
        [InlineData("A", "1", "", "A03", "A03")]  // an edited start keeps its number
        public void ContinuousDefectCodes(string itemEx, string cdInternal, string startNumber, string editedCode, string expected)
        {
            // There are two "A" starts (A03, A07) and B09, whose second code is "9". The first
            // case gives A08 rather than A10, so B09 is not counted as a start.
            var observations = new List<SECOBS>
            {
                new SECOBS { OBS_CD_Code1 = "A03", OBS_CD_Code2 = "1" },
                new SECOBS { OBS_CD_Code1 = "A07", OBS_CD_Code2 = "1" },
                new SECOBS { OBS_CD_Code1 = "B09", OBS_CD_Code2 = "9" },
            };
            SECOBS edited = editedCode == null ? null : new SECOBS { OBS_CD_Code1 = editedCode };
            ObservationEntryDialogService.SetCD(itemEx, cdInternal, startNumber, observations, edited, out string cd);
            Assert.Equal(expected, cd);
        }

        [Theory]
        [InlineData(4L, true)]
        [InlineData(1L, true)]
        [InlineData(2L, false)]
        [InlineData(0L, false)]
        public void CompletedOrAbandonedCodes(long flags, bool expected)
        {
            // Of the values tried, 4 and 1 count as completed or abandoned, while 2 and 0 do not.
            Assert.Equal(expected, ObservationEntryDialogService.CheckIsCompletedOrAbandoned(flags));
        }

        [Fact]
        public void AStartDuringLiveVideoSetsTheInspectionStartOnlyWhenItIsTheFirstStart()
        {
            _project.UserDatabase.ExecuteAction(ctx =>
            {
                SECINSP inspection = ctx.SECINSP.Single();
                var stamp = new DateTime(2026, 3, 4, 5, 6, 7);
                // The first start carries a timestamp, which becomes the inspection's start time.
                var first = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_CodeTypeFlags = (long)CodeTypeFlags.Starting, OBS_TimeStamp = stamp };
                // With the third flag false, the start is not applied and null comes back.
                Assert.Null(ObservationEntryDialogService.UpdateInspectionStartDateTime(first, true, false, ctx, inspection));
                // With both flags true and no earlier start, the inspection's key is returned and
                // its start time is set from the stamp.
                Assert.Equal(_inspection, ObservationEntryDialogService.UpdateInspectionStartDateTime(first, true, true, ctx, inspection));
                Assert.Equal(stamp, inspection.INS_StartTime);
                inspection.SECOBS.Add(first);
                // After the first start is saved, the inspection already has a start observation.
                ctx.SaveChanges();
                var second = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_CodeTypeFlags = (long)CodeTypeFlags.Starting };
                // A second start is not the first one, so nothing is updated and null is returned.
                Assert.Null(ObservationEntryDialogService.UpdateInspectionStartDateTime(second, true, true, ctx, inspection));
            });
        }

        [Theory]
        [InlineData("COL_ID_OBS_Distance", StoredField.FieldType.t_decimal, 12.5, "OBS_Distance", 12.5)]
        [InlineData("COL_ID_OBS_ClockPos1", StoredField.FieldType.t_int, "3", "OBS_ClockPos1", 3)]
        [InlineData("COL_ID_OBS_AtJoint", StoredField.FieldType.t_bool, "1", "OBS_AtJoint", true)]
        [InlineData("COL_ID_OBS_memo", StoredField.FieldType.t_string, "x", "OBS_Memo", "x")]
        [InlineData("COL_ID_OBS_Memo", StoredField.FieldType.t_string, "", "OBS_Memo", null)]
        [InlineData("COL_ID_MEMO", StoredField.FieldType.t_string, "x", "OBS_Memo", "old")]
        public void CatalogColumnsMapOntoTheObservation(string column, StoredField.FieldType type, object value, string property, object expected)
        {
            var obs = new SECOBS { OBS_Memo = "old" };
            // The column id picks the SECOBS property and the field type decides how the value is
            // converted before it is set.
            ObservationEntryDialogService.MapObservationColumnId(obs, new StoredField(column, type, value), value);
            object actual = typeof(SECOBS).GetProperty(property).GetValue(obs);
            // InlineData cannot hold decimals, so 12.5 arrives as a double and is converted before
            // comparing. The memo cases show that the column match ignores case, that "" is stored
            // as null, and that "COL_ID_MEMO" maps to nothing, leaving "old".
            Assert.Equal(expected is double d ? (decimal)d : expected, actual);
        }
    }
}
