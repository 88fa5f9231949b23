/*
 * Builds a fresh SQLite project for each test, fills it with a section, its inspection and crack
 * observations, and adds a job with one variant. The tests then drive WorkOrderMassplanningService
 * and WOMMethods against a catalog DataSet held in memory. Catalog and Damages build the DataSets
 * the service reads, SectionWithCracks and Job commit the database rows, and each test reads back
 * JOBPOS rows or RehabModel state. The last two tests skip massplanning and send insert and delete
 * messages to a RehabModel to check which job position cost ends up selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>Work order planning (massplanning of catalog methods) and job position costs on a SQLite project.</summary>
    public class WorkOrderPlanningTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own project
        /// under a new temp folder named with a random GUID.
        /// </summary>
        private readonly WCProject _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxwom-" + Guid.NewGuid().ToString("N")), "PW");
        /// <summary>
        /// Random keys that stay fixed for one test instance; the catalog rows, the damage row and
        /// the assertions all share them.
        /// </summary>
        private readonly Guid _crackMethod = Guid.NewGuid();
        private readonly Guid _linerMethod = Guid.NewGuid();
        /// <summary>
        /// The crack code is the link between the AT1 rule row and the damage row's CharExtId.
        /// </summary>
        private readonly Guid _crackCode = Guid.NewGuid();

        public void Dispose() => _project.UserDatabase.Dispose();

        /// <summary>A catalog with a piece method (crack repair) and a whole-length method (liner), both ruled for the crack code as alternative 1.</summary>
        private DataSet Catalog()
        {
            var catalog = new DataSet();
            DataTable methods = catalog.Tables.Add("SINGLEMETHOD");
            methods.Columns.Add("SM_PK", typeof(Guid));
            methods.Columns.Add("SM_Key", typeof(string));
            methods.Columns.Add("SM_Position", typeof(string));
            methods.Columns.Add("SM_LengthType", typeof(string));
            methods.Columns.Add("SM_Price1", typeof(decimal));
            // Crack repair has length type ST and price 120; its SM_Key and SM_Position become the
            // saved positions' POS_Text1 and POS_ItemNo.
            methods.Rows.Add(_crackMethod, "Crack repair", "01.001", "ST", 120m);
            // The liner has no rule row in SMDGX, so the whole-length test writes its key into the
            // damage row by hand.
            methods.Rows.Add(_linerMethod, "Liner", "02.001", "WL", 80m);
            // MGSMX stays empty, which matches the empty method-group list each test hands to the
            // service.
            DataTable groups = catalog.Tables.Add("MGSMX");
            groups.Columns.Add("MSX_MethodGroup_FK", typeof(Guid));
            groups.Columns.Add("MSX_SingleMethod_FK", typeof(Guid));
            DataTable rules = catalog.Tables.Add("SMDGX");
            rules.Columns.Add("SDX_Type", typeof(string));
            rules.Columns.Add("SDX_SingleMethod_FK", typeof(Guid));
            rules.Columns.Add("SDX_MethodGroup_FK", typeof(Guid));
            rules.Columns.Add("SDX_CharExt_REF", typeof(Guid));
            rules.Columns.Add("SDX_BaseCode_REF", typeof(Guid));
            // The only rule: type AT1 maps the crack code, given as SDX_CharExt_REF, to the crack
            // method, with no method group and no base code.
            rules.Rows.Add("AT1", _crackMethod, DBNull.Value, _crackCode, DBNull.Value);
            return catalog;
        }

        /// <summary>
        /// One damage row with op code BAB, the given code as CharExtId, a random BaseCodeId and no
        /// method yet; DamageGroups has columns but no rows.
        /// </summary>
        private static DataSet Damages(Guid crackCode)
        {
            var damages = new DataSet();
            DataTable detail = damages.Tables.Add("Damages");
            detail.Columns.Add("OpCode", typeof(string));
            detail.Columns.Add("CharExtId", typeof(Guid));
            detail.Columns.Add("BaseCodeId", typeof(Guid));
            detail.Columns.Add("SingleMethodId", typeof(Guid));
            detail.Rows.Add("BAB", crackCode, Guid.NewGuid(), DBNull.Value);
            DataTable groups = damages.Tables.Add("DamageGroups");
            groups.Columns.Add("OpCode", typeof(string));
            groups.Columns.Add("BaseCodeId", typeof(Guid));
            groups.Columns.Add("SingleMethodId", typeof(Guid));
            return damages;
        }

        /// <summary>
        /// Returns the key of a 40 m section with one inspection dated today and one BAB
        /// observation per distance, so SectionWithCracks(3.5m, 12m) yields two observations.
        /// </summary>
        private Guid SectionWithCracks(params decimal[] distances)
        {
            var section = _project.ObjectCreator.New<SECTION>(true);
            section.OBJ_Key = "S1";
            section.OBJ_Type = "SEC";
            section.OBJ_Length = 40m;
            var inspection = _project.ObjectCreator.New<SECINSP>(true);
            inspection.INS_Section_FK = section.OBJ_PK;
            inspection.INS_StartDate = DateTime.Today;
            // The section, its inspection and all observations are added in one action and saved
            // by the single Commit that follows.
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.SECTION.AddObject(section);
                c.SECINSP.AddObject(inspection);
                foreach (decimal distance in distances)
                {
                    var obs = _project.ObjectCreator.New<SECOBS>(true);
                    obs.OBS_Inspection_FK = inspection.INS_PK;
                    obs.OBS_OpCode = "BAB";
                    obs.OBS_Distance = distance;
                    c.SECOBS.AddObject(obs);
                }
            });
            _project.UserDatabase.Commit();
            return section.OBJ_PK;
        }

        /// <summary>
        /// Saves a job of type REH with one variant V1, linked through JV_Job_FK, and returns both
        /// so tests can pass the job and the variant key to massplanning.
        /// </summary>
        private (JOB, JOBVAR) Job()
        {
            var job = _project.ObjectCreator.New<JOB>(true);
            job.JOB_Key = "Rehab 2026";
            job.JOB_Type = "REH";
            var variant = _project.ObjectCreator.New<JOBVAR>(true);
            variant.JV_Job_FK = job.JOB_PK;
            variant.JV_Key = "V1";
            _project.UserDatabase.ExecuteAction(c => { c.JOB.AddObject(job); c.JOBVAR.AddObject(variant); });
            _project.UserDatabase.Commit();
            return (job, variant);
        }

        [Fact]
        public void MassplanningSavesOnePositionPerObservationOfTheJobVariant()
        {
            Guid sectionId = SectionWithCracks(3.5m, 12m);
            (JOB job, JOBVAR variant) = Job();
            // The service gets the catalog, the one section key, object type SEC and no method
            // groups.
            var service = new WorkOrderMassplanningService(_project, Catalog(), new[] { sectionId }, "SEC", new List<PanelForWorkOrderPlanning.RehabMETHODGROUP>());
            DataSet damages = Damages(_crackCode);
            // Fills the damage row's method from the AT1 rules; the crack code matches the rule,
            // so the row gets the crack method.
            service.AssignAltMethods(damages, "AT1");

            WOMMethods.DoMassplanning(_project.UserDatabase.Entity, job, variant.JV_PK, service.GetMethodObservations(damages), null);

            // Sorting by distance fixes the order, so the first position is the observation at 3.5
            // and the second the one at 12.
            var positions = _project.UserDatabase.ExecuteFunc(c => c.JOBPOS.Where(p => p.POS_Job_FK == job.JOB_PK).OrderBy(p => p.POS_Distance).ToList());
            Assert.Equal(new decimal?[] { 3.5m, 12m }, positions.Select(p => p.POS_Distance));
            Assert.All(positions, p =>
            {
                Assert.Equal(variant.JV_PK, p.POS_JobVariant_FK);
                Assert.Equal(_crackMethod, p.POS_SingleMethod_REF);
                Assert.Equal(sectionId, p.POS_Object_REF);
                // Text comes from SM_Key, item number from SM_Position and defect code from the
                // observation's op code, giving ("Crack repair", "01.001", "BAB").
                Assert.Equal(("Crack repair", "01.001", "BAB"), (p.POS_Text1, p.POS_ItemNo, p.POS_DefectCode));
            });
        }

        [Fact]
        public void AWholeLengthMethodIsPlannedOncePerInspectionOverTheSectionLength()
        {
            Guid sectionId = SectionWithCracks(3.5m, 12m);
            (JOB job, JOBVAR variant) = Job();
            var service = new WorkOrderMassplanningService(_project, Catalog(), new[] { sectionId }, "SEC", new List<PanelForWorkOrderPlanning.RehabMETHODGROUP>());
            DataSet damages = Damages(_crackCode);
            // Sets the liner directly instead of calling AssignAltMethods, because no rule leads
            // to it.
            damages.Tables["Damages"].Rows[0]["SingleMethodId"] = _linerMethod;

            WOMMethods.DoMassplanning(_project.UserDatabase.Entity, job, variant.JV_PK, service.GetMethodObservations(damages), null);

            // Single asserts that the two observations at 3.5 and 12 yield only one liner
            // position.
            JOBPOS liner = _project.UserDatabase.ExecuteFunc(c => c.JOBPOS.Single(p => p.POS_Job_FK == job.JOB_PK));
            Assert.Equal(_linerMethod, liner.POS_SingleMethod_REF);
            // Length and quantity both equal the 40 m set as OBJ_Length in SectionWithCracks, and
            // the position has no distance because it covers the whole section.
            Assert.Equal(((decimal?)40m, (decimal?)40m), (liner.POS_Length, liner.POS_Quantity1));
            Assert.Null(liner.POS_Distance);
        }

        [Fact]
        public void TheDamageGridMarksACodeAlreadyPlannedInTheCurrentVariantOnly()
        {
            Guid sectionId = SectionWithCracks(3.5m);
            (JOB job, JOBVAR variant) = Job();
            var service = new WorkOrderMassplanningService(_project, Catalog(), new[] { sectionId }, "SEC", new List<PanelForWorkOrderPlanning.RehabMETHODGROUP>());
            DataSet damages = Damages(_crackCode);
            service.AssignAltMethods(damages, "AT1");
            WOMMethods.DoMassplanning(_project.UserDatabase.Entity, job, variant.JV_PK, service.GetMethodObservations(damages), null);

            // The same service builds the grid twice: once for the variant that was planned, once
            // for a random variant key with nothing planned.
            DataRow crack = service.BuildDamageDataSet(variant.JV_PK).Tables["Damages"].Rows.Cast<DataRow>().Single();
            DataRow otherVariant = service.BuildDamageDataSet(Guid.NewGuid()).Tables["Damages"].Rows.Cast<DataRow>().Single();

            // The single BAB row counts its one observation and is flagged as planned for the
            // variant used above.
            Assert.Equal(("BAB", 1, true), ((string)crack["OpCode"], (int)crack["AmountObs"], (bool)crack["IsAlreadyPlanned"]));
            Assert.False((bool)otherVariant["IsAlreadyPlanned"]);
        }

        [Fact]
        public void ACostAddedToAJobPositionThroughTheRehabModelIsListedAndSelected()
        {
            (JOB job, JOBVAR variant) = Job();
            // Creates and saves a crack-method position on the job's variant before the model is
            // built, so the model can be pointed at it by key.
            JOBPOS position = WOMMethods.CreateJobPos(job, variant.JV_PK, new WOMMethods.SingleMethodDTO { SM_PK = _crackMethod, SM_Key = "Crack repair" }, 2m, -1, WOMMethods.WOMMethodType.SectionPosition, false);
            _project.UserDatabase.ExecuteAction(c => c.JOBPOS.AddObject(position));
            _project.UserDatabase.Commit();
            // Both cost tests give the project a fresh template holding only a view named
            // grid_jobposcost before they create the RehabModel.
            _project.CurrentTemplateNode = new WCTemplate();
            _project.CurrentTemplateNode.Views.Add(new TemplateView { Name = "grid_jobposcost" });
            var model = new RehabModel(new ViewModelDataProvider(_project)) { CurrentJobPos = position };
            model.JobPosId = position.POS_PK;

            // The new row's DataObject is a JOBPOSCOST; the test adds and commits it itself, then
            // announces it with a RowInserted message.
            var row = model.CreateNewJobPosCost();
            var cost = (JOBPOSCOST)row.DataObject;
            cost.COST_Text1 = "Resin";
            _project.UserDatabase.ExecuteAction(c => c.JOBPOSCOST.AddObject(cost));
            _project.UserDatabase.Commit();
            model.HandleJobPosCostMessage(Messages.RowInserted_JOBPOSCOST, cost);

            Assert.Equal(cost.COST_PK, model.JobPosCostId);
            Assert.Same(cost, model.CurrentJobPosCost);
            model.GetJobPosCosts();
            Assert.Equal(new[] { "Resin" }, model.JobPosCosts.Select(r => ((JOBPOSCOST)r.DataObject).COST_Text1));
            // The saved cost points at the position, so CreateNewJobPosCost took its foreign key
            // from JobPosId.
            Assert.Equal(position.POS_PK, _project.UserDatabase.ExecuteFunc(c => c.JOBPOSCOST.Single().COST_JobPos_FK));
        }

        [Fact]
        public void DeletingTheSelectedCostSelectsTheFirstRemainingOne()
        {
            (JOB job, JOBVAR variant) = Job();
            JOBPOS position = WOMMethods.CreateJobPos(job, variant.JV_PK, new WOMMethods.SingleMethodDTO { SM_PK = _crackMethod }, 2m, -1, WOMMethods.WOMMethodType.SectionPosition, false);
            _project.UserDatabase.ExecuteAction(c => c.JOBPOS.AddObject(position));
            _project.UserDatabase.Commit();
            _project.CurrentTemplateNode = new WCTemplate();
            _project.CurrentTemplateNode.Views.Add(new TemplateView { Name = "grid_jobposcost" });
            var model = new RehabModel(new ViewModelDataProvider(_project));
            model.JobPosId = position.POS_PK;
            // Neither cost is saved to the database; this test works only through the insert and
            // delete messages the model handles.
            var first = (JOBPOSCOST)model.CreateNewJobPosCost().DataObject;
            var second = (JOBPOSCOST)model.CreateNewJobPosCost().DataObject;
            model.HandleJobPosCostMessage(Messages.RowInserted_JOBPOSCOST, first);
            model.HandleJobPosCostMessage(Messages.RowInserted_JOBPOSCOST, second);

            // Deleting the selected cost, the second one, moves the selection to the first cost
            // left.
            model.HandleJobPosCostMessage(Messages.RowDeleted_JOBPOSCOST, second);

            Assert.Equal(first.COST_PK, model.JobPosCostId);
            model.HandleJobPosCostMessage(Messages.RowDeleted_JOBPOSCOST, first);
            // With no costs left, the selection falls back to Guid.Empty.
            Assert.Equal(Guid.Empty, model.JobPosCostId);
        }
    }
}
