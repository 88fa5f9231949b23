/*
 * Opens WorkOrderMassplanningDialog on one section of a freshly created project and checks that
 * the cmdAlt1 button gives that section's observation a single method. The constructor installs a
 * licence connected with the VX key and sets a new MainForm as WCProject.MainForm. Dispose undoes
 * both and releases the project's database. The test builds a JOB, SECTION, SECINSP and SECOBS
 * chain in the database, plus an in-memory catalog DataSet with a SINGLEMETHOD and an SMDGX table.
 * It then reads private dialog fields by reflection to inspect the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The massplanning dialog opened on a project's sections from the main window.</summary>
    public class WorkOrderMassplanningDialogTests : IDisposable
    {
        /// <summary>
        /// The previous licence is captured at field initialisation, before the constructor
        /// replaces it, so Dispose can restore it.
        /// </summary>
        private readonly TORLATIXLicense _previousLicense = ValvaRiaCommon.Application.Environment.CurrentLicense;
        private readonly MainForm _form;
        /// <summary>
        /// A GUID in the folder name keeps every instance's project apart under the temp path.
        /// </summary>
        private readonly WCProject _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxwomd-" + Guid.NewGuid().ToString("N")), "PD");

        public WorkOrderMassplanningDialogTests()
        {
            var license = new TORLATIXLicense(TORLATIXCommon.Application.Version);
            license.Connect(TORLATIX.Net.Net.VXKeyId);
            ValvaRiaCommon.Application.Environment.CurrentLicense = license;
            _form = new MainForm();
            WCProject.MainForm = _form;
        }

        public void Dispose()
        {
            _form.Dispose();
            WCProject.MainForm = null;
            ValvaRiaCommon.Application.Environment.CurrentLicense = _previousLicense;
            _project.UserDatabase.Dispose();
        }

        /// <summary>
        /// When no private instance field has that name, GetField returns null and the GetValue
        /// call throws.
        /// </summary>
        private T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        [Fact]
        public void TheDialogListsTheSectionsCodesAndAlternativeOneAssignsTheirMethod()
        {
            var job = _project.ObjectCreator.New<JOB>(true);
            job.JOB_Key = "J1";
            var section = _project.ObjectCreator.New<SECTION>(true);
            var inspection = _project.ObjectCreator.New<SECINSP>(true);
            // The inspection points at the section, and the observation at the inspection, so the
            // observation belongs to the one section passed to the dialog.
            inspection.INS_Section_FK = section.OBJ_PK;
            var obs = _project.ObjectCreator.New<SECOBS>(true);
            obs.OBS_Inspection_FK = inspection.INS_PK;
            obs.OBS_OpCode = "BAB";
            Guid code = Guid.NewGuid();
            // The rule row below stores this same GUID in SDX_CharExt_REF; that is the only link
            // between the observation and "Crack repair".
            obs.OBS_Code_REF = code;
            _project.UserDatabase.ExecuteAction(c => { c.JOB.AddObject(job); c.SECTION.AddObject(section); c.SECINSP.AddObject(inspection); c.SECOBS.AddObject(obs); });
            _project.UserDatabase.Commit();
            Guid method = Guid.NewGuid();
            var catalog = new DataSet();
            DataTable methods = catalog.Tables.Add("SINGLEMETHOD");
            methods.Columns.Add("SM_PK", typeof(Guid));
            methods.Columns.Add("SM_Key", typeof(string));
            methods.Rows.Add(method, "Crack repair");
            DataTable rules = catalog.Tables.Add("SMDGX");
            foreach (string column in new[] { "SDX_SingleMethod_FK", "SDX_MethodGroup_FK", "SDX_CharExt_REF", "SDX_BaseCode_REF" })
                rules.Columns.Add(column, typeof(Guid));
            rules.Columns.Add("SDX_Type", typeof(string));
            // The method group and base code are DBNull, and the rule type is "AT1".
            rules.Rows.Add(method, DBNull.Value, code, DBNull.Value, "AT1");

            using (var dialog = new WorkOrderMassplanningDialog(_project, catalog, new[] { section.OBJ_PK }, "SEC", new List<PanelForWorkOrderPlanning.RehabMETHODGROUP>()))
            {
                // Showing the dialog and pumping events lets its loading run before the button is
                // clicked.
                dialog.Show();
                Application.DoEvents();
                Field<Button>(dialog, "cmdAlt1").PerformClick();

                // Single requires exactly one damage row, matching the one observation.
                DataRow damage = Field<DataSet>(dialog, "m_damageDS").Tables["Damages"].Rows.Cast<DataRow>().Single();
                // The row must carry the observation's op code "BAB" and the GUID of the "Crack
                // repair" method.
                Assert.Equal(("BAB", method), ((string)damage["OpCode"], (Guid)damage["SingleMethodId"]));
                Assert.Equal("SectionGeneral", Field<Infragistics.Win.UltraWinGrid.UltraGrid>(dialog, "grdMain").DataMember);
            }
        }
    }
}
