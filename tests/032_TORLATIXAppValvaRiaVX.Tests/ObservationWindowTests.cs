/*
 * Checks the observation-entry rules against a real project database. xUnit creates a new instance
 * for each test, so each test gets a fresh project in its own temporary folder. That project holds
 * nodes N1 and N2, section S1 of length 10 between them, and one inspection. Tests add
 * observations through AddObservation inside an ExecuteAction context. They then call
 * ObservationDistanceHelper or ObservationWindowHelpers and read the stored rows back. Status and
 * distance-validation cases build entities or the ObservationModelStub in memory and need no saved
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.Observations;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using Infragistics.Win;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The rules under the observation entry on a SQLite project: section S1 (length 10) from N1 to
    /// N2 with one inspection.
    /// </summary>
    public class ObservationWindowTests : IDisposable
    {
        /// <summary>
        /// Created in the constructor and released in Dispose; each test instance has its own.
        /// </summary>
        private readonly WCProject _project;
        private readonly Guid _section = Guid.NewGuid();
        /// <summary>
        /// Fixed for the instance so that AddObservation can link each new observation to the one
        /// seeded inspection.
        /// </summary>
        private readonly Guid _inspection = Guid.NewGuid();

        public ObservationWindowTests()
        {
            // The "N" format gives 32 hex digits without hyphens, so each instance gets a separate
            // folder.
            _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxobswin-" + Guid.NewGuid().ToString("N")), "PW");
            Guid prj = _project.ThisProject.PRJ_PK, n1 = Guid.NewGuid(), n2 = Guid.NewGuid();
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = n1, OBJ_Project_FK = prj, OBJ_Key = "N1", OBJ_SortOrder = 1 });
                c.NODE.AddObject(new NODE { OBJ_PK = n2, OBJ_Project_FK = prj, OBJ_Key = "N2", OBJ_SortOrder = 2 });
                // The length of 10 is the value the moved-observation test expects to grow to
                // 12.5.
                c.SECTION.AddObject(new SECTION { OBJ_PK = _section, OBJ_Project_FK = prj, OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_FromNode_REF = n1, OBJ_ToNode_REF = n2, OBJ_Length = 10m });
                c.SECINSP.AddObject(new SECINSP { INS_PK = _inspection, INS_Section_FK = _section });
            });
            // Commit runs after the seeding action, as in the other setups in these tests, before
            // any test opens its own action.
            _project.UserDatabase.Commit();
        }

        public void Dispose() => _project.UserDatabase.Dispose();

        /// <summary>
        /// Adds to the context only and does not save, so callers call SaveChanges themselves. The
        /// op code defaults to "BAB" and the water level to null.
        /// </summary>
        private SECOBS AddObservation(WCUSEREntities c, decimal? distance, string opCode = "BAB", decimal? waterLevel = null)
        {
            var obs = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = _inspection, OBS_Distance = distance, OBS_OpCode = opCode, OBS_WaterLevel = waterLevel };
            c.SECOBS.AddObject(obs);
            return obs;
        }

        /// <summary>
        /// Observations at 2 and 5 on a section of length 10; the one at 5 is moved to 12.5, past
        /// the end of the section.
        /// </summary>
        [Fact]
        public void AMovedObservationLengthensTheSectionAndSetsInspectedLengthAndDistancesToGo()
        {
            _project.UserDatabase.ExecuteAction(c =>
            {
                AddObservation(c, 2m);
                SECOBS moved = AddObservation(c, 5m);
                c.SaveChanges();
                // "DWA" accepts any distance (see the theory below), so the move is not refused
                // for range.
                var model = new ObservationModelStub { Template = new WCTemplate { Name = "DWA" }, IsPipe = true };

                // SetNewDistance receives the context, so its changes to the section, inspection
                // and observations are read back through the same c below.
                SetDistanceResult result = ObservationDistanceHelper.SetNewDistance(c, model, moved, 12.5m);

                // All three flags are compared in one tuple, so a failure shows every flag
                // together.
                Assert.Equal((true, true, true), (result.ObservationDistanceUpdated, result.LengthChanged, result.DistanceToGoChanged));
                SECINSP inspection = c.SECINSP.Single();
                Assert.Equal(12.5m, inspection.SECTION.OBJ_Length);
                // 12.5 minus the first observation's distance of 2 gives 10.5.
                Assert.Equal(10.5m, inspection.INS_InspectedLength);
                // Sorted by distance: the observation at 2 keeps 12.5 − 2 = 10.5 to go, and the
                // moved one at 12.5 has 0 left.
                Assert.Equal(new decimal?[] { 10.5m, 0m }, inspection.SECOBS.OrderBy(o => o.OBS_Distance).Select(o => o.OBS_DistanceToGo).ToArray());
            });
        }

        [Theory]
        [InlineData("PACP-8", -1.0, false)]   // BRAREZA -8 templates: distances between 0 and the maximum only
        [InlineData("PACP-8", 2.25, false)]   // … with one decimal place
        [InlineData("PACP-8", 2.5, true)]
        [InlineData("DWA", -1.0, true)]       // other templates take any distance
        public void DistancesAreCheckedByTheTemplatesStandard(string template, double distance, bool valid)
        {
            var model = new ObservationModelStub { Template = new WCTemplate { Name = template }, IsPipe = true };
            // Attribute arguments cannot be decimal constants, so the cases arrive as double and
            // are cast here; the second argument is null.
            Assert.Equal(valid, ObservationDistanceHelper.ValidDistanceForDefect(model, null, (decimal)distance).IsValid);
        }

        /// <summary>
        /// Each case gives the changed code's flags, its flags before the change and the
        /// inspection's existing control bits. For example, an abandoning code on an inspection
        /// that already has AbandonedControlFlag set gives NoOperation.
        /// </summary>
        [Theory]
        [InlineData(CodeTypeFlag.Abandoned, CodeTypeFlag.NoFlags, 0L, "AbandonNew")]
        [InlineData(CodeTypeFlag.Abandoned, CodeTypeFlag.NoFlags, SECINSP.AbandonedControlFlag, "NoOperation")]
        [InlineData(CodeTypeFlag.Completed, CodeTypeFlag.NoFlags, 0L, "FinishNew")]
        [InlineData(CodeTypeFlag.Starting | CodeTypeFlag.Completed, CodeTypeFlag.NoFlags, 0L, "StartNew")] // a lone start+end code starts
        [InlineData(CodeTypeFlag.NoFlags, CodeTypeFlag.NoFlags, SECINSP.StartedControlFlag, "NoOperation")]
        [InlineData(CodeTypeFlag.NoFlags, CodeTypeFlag.Abandoned, SECINSP.AbandonedControlFlag, "StartNew")] // the abandoning code was changed
        public void AnObservationsCodeStartsFinishesOrAbandonsItsInspection(CodeTypeFlag flags, CodeTypeFlag previousFlags, long control, string expected)
        {
            // INS_Control carries the status bits, using the SECINSP control-flag constants from
            // the cases.
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Control = control };
            var obs = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_CodeTypeFlags = (long)flags };
            // Linked into the inspection's observations; for the start+end case it is the only one
            // there.
            inspection.SECOBS.Add(obs);

            var result = ObservationWindowHelpers.UpdateInspectionStatusIfModified(inspection, obs, previousFlags);

            // The result is compared by enum name, so the expected value can be given as a plain
            // string in InlineData.
            Assert.Equal(expected, result.ToString());
            // Only the three results that change status are checked against the derived V_INS_
            // properties.
            if (result == ObservationWindowHelpers.UpdateInspectionResult.AbandonNew)
                Assert.True(inspection.V_INS_Abandoned);
            if (result == ObservationWindowHelpers.UpdateInspectionResult.FinishNew)
                Assert.True(inspection.V_INS_Completed && !inspection.V_INS_Abandoned);
            if (result == ObservationWindowHelpers.UpdateInspectionResult.StartNew)
                Assert.True(inspection.V_INS_Started && !inspection.V_INS_Abandoned && !inspection.V_INS_Completed);
        }

        /// <summary>
        /// The expected levels trace as follows: BAB at 0 has no earlier marker and gets 0; SI at 1
        /// sets 5; BAB at 2 replaces its own 9 with 5; VN at 3 stays null; BAB at 4 still gets 5
        /// from the SI at 1.
        /// </summary>
        [Theory]
        [InlineData(new[] { 0, 1, 2, 3, 4 })]
        [InlineData(new[] { 4, 2, 0, 3, 1 })] // saved out of distance order
        public void WaterLevelsFollowTheLastMarkerObservation(int[] saveOrder)
        {
            // Saved one by one in the given order: the rule runs along the distances, whatever order the database lists them in.
            var observations = new (decimal, string, decimal?)[] { (0m, "BAB", 7m), (1m, "SI", 5m), (2m, "BAB", 9m), (3m, "VN", null), (4m, "BAB", null) };
            // Each observation is saved in its own action, so insertion order follows saveOrder
            // and not distance.
            foreach (var (distance, code, level) in saveOrder.Select(i => observations[i]))
            {
                _project.UserDatabase.ExecuteAction(c =>
                {
                    AddObservation(c, distance, code, level);
                    c.SaveChanges();
                });
            }

            // Runs in a separate action from the assertion, which reads the stored values back in
            // a third one.
            _project.UserDatabase.ExecuteAction(c => ObservationWindowHelpers.UpdateWaterLevels(c, c.SECINSP.Single()));

            _project.UserDatabase.ExecuteAction(c =>
                Assert.Equal(new decimal?[] { 0m, 5m, 5m, null, 5m }, c.SECOBS.OrderBy(o => o.OBS_Distance).Select(o => o.OBS_WaterLevel).ToArray()));
        }
    }

    /// <summary>An observation view model with only what the observation entry reads (test helper).</summary>
    internal class ObservationModelStub : IObservationObjectModel
    {
        /// <summary>
        /// The template's name picks the distance rules in the validation theory.
        /// </summary>
        public WCTemplate Template { get; set; }

        public bool IsPipe { get; set; }

        public SewerItemType BaseObjectType { get; set; } = SewerItemType.SECTION;

        public GridModelBindingList<ObservationRowModel> Observations { get; } = new GridModelBindingList<ObservationRowModel>(Enumerable.Empty<GridColumnInfo>());

        public Guid InspectionId { get; set; }

        public Guid ObservationId { get; set; }

        public IObjectInspection CurrentInspection { get; set; }

        public EntityObject CurrentObservation { get; set; }

        /// <summary>
        /// Counts calls to GetObservations; the setter is private, so only that method changes it.
        /// </summary>
        public int ObservationsRead { get; private set; }

        public void GetObservations() => ObservationsRead++;

        public bool IsLateral => false;

        public bool IsIST => false;

        public void InsertObservation(EntityObject obs) { }

        /// <summary>
        /// The events have empty accessors, so subscribing is accepted and handlers are never kept
        /// or raised.
        /// </summary>
        public event EventHandler<Guid> ObservationChanged { add { } remove { } }

        public event EventHandler<FontData> GridEditFontChanged { add { } remove { } }

        public event EventHandler<FontData> GridListFontChanged { add { } remove { } }

        public event EventHandler SettingsSaved { add { } remove { } }

        public event EventHandler<Guid> BaseObjectChanged { add { } remove { } }

        public event EventHandler<Guid> InspectionChanged { add { } remove { } }

        public IEnumerable<GridColumnInfo> BaseObjectColumns => Enumerable.Empty<GridColumnInfo>();

        public Guid BaseObjectId { get; set; }

        public IMainSewerObject BaseObject { get; set; }

        public bool IsBaseObjectChanging => false;

        public FontData GridEditFont { get; set; }

        public FontData GridListFont { get; set; }

        public bool LayoutInProgress { get; set; }
    }
}
