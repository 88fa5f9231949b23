/*
 * Opens one project in the main window and drives its ribbon data views as a user does: it clicks
 * the named ribbon control and answers the dialogs that open from a timer. Each test gets a new
 * instance. The constructor points the data roots at a new folder, connects a license, then builds
 * and opens the project. Dispose clears the static filter, inspected-only and grouping state so it
 * does not carry into the next test. Results are read from the section grid's keys and row
 * headers, or straight from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The ribbon's data views on an open project, each from its tool key: filters (the dialog's,
    /// a user's named one, inspected only), search and replace, sort, grouping, and the
    /// massplanning and delete-media dialogs. The project: sections S1 (street Old, group B,
    /// inspected, one observation with a picture), S2 (street Other, group A), S3 (street Old,
    /// group B), in that sort order.
    /// </summary>
    public class RibbonFilterSearchSortTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the previous root folder and
        /// license are captured before the constructor replaces them.
        /// </summary>
        private readonly string _root = ProgramRun.NewFolder();
        private readonly string _previousRootFolder = V9DataStructure.RootFolder;
        private readonly TORLATIXLicense _previousLicense = ValvaRiaCommon.Application.Environment.CurrentLicense;
        private readonly MainForm _form;
        /// <summary>
        /// Key of S1's observation, kept so the media test can find its picture record.
        /// </summary>
        private readonly Guid _observation = Guid.NewGuid();

        public RibbonFilterSearchSortTests()
        {
            TORLATIXCommon.Application.Environment.DataRoot = _root;
            V9DataStructure.RootFolder = _root;
            var license = new TORLATIXLicense(TORLATIXCommon.Application.Version);
            // A connected license is made current before MainForm is built.
            license.Connect(TORLATIX.Net.Net.VXKeyId);
            ValvaRiaCommon.Application.Environment.CurrentLicense = license;
            _form = new MainForm();
            // Project code reaches the main window through this static.
            WCProject.MainForm = _form;

            WCProject project = WCProject.Create(Path.Combine(_root, "P"), "P");
            Guid prj = project.ThisProject.PRJ_PK;
            var s1 = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Key = "S1", OBJ_Type = "SEC", OBJ_Street = "Old", OBJ_Group = "B", OBJ_SortOrder = 1 };
            // The only inspection, which makes S1 the single inspected section.
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = s1.OBJ_PK, INS_Control = 1, INS_StartDate = new DateTime(2024, 5, 1) };
            project.UserDatabase.ExecuteAction(c =>
            {
                c.SECTION.AddObject(s1);
                c.SECTION.AddObject(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Key = "S2", OBJ_Type = "SEC", OBJ_Street = "Other", OBJ_Group = "A", OBJ_SortOrder = 2 });
                c.SECTION.AddObject(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Key = "S3", OBJ_Type = "SEC", OBJ_Street = "Old", OBJ_Group = "B", OBJ_SortOrder = 3 });
                c.SECINSP.AddObject(inspection);
                c.SECOBS.AddObject(new SECOBS { OBS_PK = _observation, OBS_Inspection_FK = inspection.INS_PK, OBS_Distance = 3m, OBS_OpCode = "BAB" });
                // One picture record on the observation; the media delete test ticks it.
                c.SECOBSMM.AddObject(new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = _observation, OMM_Type = "PI1", OMM_Key = "1", OMM_FileName = "a.jpg" });
                // A job for the work-order tests, which use the selected or default job.
                c.JOB.AddObject(new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1" });
            });
            project.UserDatabase.Commit();
            string file = project.UserDatabase.Connector.FileName;
            // The database is released before the form opens the same file by registration.
            project.UserDatabase.Dispose();
            // Opened inside Answer, so any dialog the opening shows gets OK instead of blocking
            // the test.
            Answer(() => _form.ValvaRia_OpenProject(MainForm.RegisterProject(file)));
        }

        public void Dispose()
        {
            _form.Dispose();
            WCProject.MainForm = null;
            ((VxFilter)VxFilterProvider.VxFilter).Queries.Clear();
            FormBase.InspectedOnly = false;
            FormBase.CustomGrouping = null;
            V9DataStructure.RootFolder = _previousRootFolder;
            TORLATIXCommon.Application.Environment.DataRoot = null;
            ValvaRiaCommon.Application.Environment.CurrentLicense = _previousLicense;
        }

        /// <summary>
        /// The section form of whichever project is current; after a reopen this is the new one.
        /// </summary>
        private SectionForm Sections => (SectionForm)WCProject.CurrentProject.SectionForm;

        /// <summary>
        /// The value in the first grid column of each listed row, which is the section key in this
        /// project, in display order.
        /// </summary>
        private string[] ListedKeys => Sections.Sections.Select(s => (string)s.GetValue(Sections.GridColumns[0])).ToArray();

        /// <summary>Shows the window and runs body; answer handles each dialog it opens once (unanswered ones get OK).</summary>
        private List<Form> Answer(Action body, Func<Form, bool> answer = null)
        {
            // Dialogs already handled are remembered, so one still open is not answered again on
            // the next tick; the list also lets tests count what appeared.
            var seen = new List<Form>();
            // The form must be shown, with its handle created, before clicks and dialogs behave as
            // they do for a user.
            _form.Show();
            Application.DoEvents();
            // A WinForms timer on the test thread: Tick runs only while the body pumps messages,
            // as a dialog's modal loop does.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !seen.Contains(f)).ToList())
                    {
                        seen.Add(dialog);
                        // answer returns true when it has dealt with the dialog itself; otherwise
                        // OK is set.
                        if (answer == null || !answer(dialog))
                            dialog.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                body();
            }
            return seen;
        }

        /// <summary>Clicks the ribbon control of the tool key, on its tab, as the user does.</summary>
        private void Click(string key)
        {
            // Find searches all descendants by name; Single throws unless exactly one ButtonBase
            // carries the key.
            var button = (ButtonBase)_form.Controls.Find(key, true).Single(c => c is ButtonBase);
            // Selects every enclosing tab page, innermost first, so the control sits on a visible
            // tab; Button.PerformClick does nothing while the button cannot be selected.
            for (Control c = button; c != null; c = c.Parent)
                if (c is TabPage page)
                    ((TabControl)page.Parent).SelectedTab = page;
            Application.DoEvents();
            // Only Button has PerformClick, so for a check box or radio button the protected
            // OnClick is called by reflection, which also changes its checked state when it checks
            // itself automatically.
            if (button is Button plain)
                plain.PerformClick();
            else
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Searches all descendants by name; Single throws unless exactly one control matches, and
        /// the cast fails if it is not a T.
        /// </summary>
        private static T Find<T>(Control owner, string name) where T : Control => (T)owner.Controls.Find(name, true).Single();

        /// <summary>
        /// A text condition on a SECTION column, as one row of the filter dialog's condition list;
        /// op is the compare operator, such as =.
        /// </summary>
        private static VxFilterGridItem Condition(string column, string op, string value) =>
            new VxFilterGridItem { SearchFieldColumn = new SearchColumn { TableName = "SECTION", BoundColumn = column, ColumnName = column, DataType = "TXT" }, CompareOperator = op, FilterValue = value };

        [Fact]
        public void FilterApplyFilter_TheDialogsFilterNarrowsTheSectionGrid_NoConditionShowsAllAgain()
        {
            // The dialog gets one condition, street = Old, and is confirmed with its own OK
            // button; S2, on street Other, drops out.
            Answer(() => Click("FILTER_APPLY_FILTER"), dialog =>
            {
                var filter = (VXFilterDialog)dialog;
                filter.Conditions.Add(Condition("OBJ_Street", "=", "Old"));
                Find<Button>(filter, "ButtonOK").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "S1", "S3" }, ListedKeys);

            // Clearing every condition and confirming lists all three sections again.
            Answer(() => Click("FILTER_APPLY_FILTER"), dialog =>
            {
                ((VXFilterDialog)dialog).Conditions.Clear();
                Find<Button>(dialog, "ButtonOK").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "S1", "S2", "S3" }, ListedKeys);
        }

        [Fact]
        public void FilterApplyFilter_TwoConditionsJoinedByTheOrButtonListTheRowsMatchingEither()
        {
            bool orFree = false;
            Answer(() => Click("FILTER_APPLY_FILTER"), dialog =>
            {
                var filter = (VXFilterDialog)dialog;
                RadioButton and = Find<RadioButton>(filter, "RadioAnd"), or = Find<RadioButton>(filter, "RadioOr");
                // The two radio buttons must not overlap, so each can be clicked on its own.
                orFree = !and.Bounds.IntersectsWith(or.Bounds);
                filter.Conditions.Add(Condition("OBJ_Key", "=", "S1"));
                filter.Conditions.Add(Condition("OBJ_Street", "=", "Other"));
                // With OR, S1 matches by key and S2 by street, so both are listed; S3 matches
                // neither.
                or.PerformClick();
                Find<Button>(filter, "ButtonOK").PerformClick();
                return true;
            });

            Assert.True(orFree);
            Assert.Equal(new[] { "S1", "S2" }, ListedKeys);
        }

        [Fact]
        public void FilterEditFilter_StoresTheNamedFilter_FilterApplyUserFilterPutsTheChosenOneInForce()
        {
            Answer(() => Click("FILTER_EDIT_FILTER"), dialog =>
            {
                var filter = (VXFilterDialog)dialog;
                filter.FilterName = "Group A";
                filter.Conditions.Add(Condition("OBJ_Group", "=", "A"));
                Find<Button>(filter, "ButtonOK").PerformClick();
                return true;
            });
            // Editing puts the named filter in force at once: only S2 is in group A.
            Assert.Equal(new[] { "S2" }, ListedKeys);
            ((VxFilter)VxFilterProvider.VxFilter).Queries.Clear();
            Sections.LoadRows();
            Assert.Equal(3, ListedKeys.Length);

            var names = Find<ComboBox>(_form, "FILTER_NAME");
            // The stored name is picked in the ribbon's filter combo before it is applied.
            names.SelectedItem = "Group A";
            Answer(() => Click("FILTER_APPLY_USER_FILTER"));

            Assert.Equal(new[] { "S2" }, ListedKeys);
        }

        [Fact]
        public void FilterShowInspectedOnly_ListsTheInspectedSectionsWhileChecked()
        {
            // The first click lists only S1, the single section with an inspection; the second
            // click turns the view off.
            Answer(() => Click("FILTER_SHOW_INSPECTED_ONLY"));
            Assert.Equal(new[] { "S1" }, ListedKeys);

            Answer(() => Click("FILTER_SHOW_INSPECTED_ONLY"));
            Assert.Equal(new[] { "S1", "S2", "S3" }, ListedKeys);
        }

        [Fact]
        public void SearchAndReplace_ChangesTheMatchingRowsInTheDatabaseAndTheGrid()
        {
            var shown = Answer(() => Click("SEARCH_AND_REPLACE"), dialog =>
            {
                // Any dialog other than the search one is the confirmation that OK asks for, and
                // it is answered Yes.
                if (!(dialog is SearchAndReplaceDialog search))
                {
                    dialog.DialogResult = DialogResult.Yes;
                    return true;
                }
                var columns = Find<ComboBox>(search, "ComboColumn");
                // The column list holds SearchColumn items; the street column is picked by its
                // bound name.
                columns.SelectedItem = columns.Items.Cast<SearchColumn>().First(c => c.BoundColumn == "OBJ_Street");
                Find<TextBox>(search, "TextSearch").Text = "Old";
                Find<TextBox>(search, "TextReplace").Text = "New";
                // Add puts the search and replace pair into the dialog's list before OK.
                Find<Button>(search, "ButtonAdd").PerformClick();
                // OK asks for a confirmation: clicked after this answer, so the timer answers the question.
                search.BeginInvoke((Action)(() => Find<Button>(search, "ButtonOK").PerformClick()));
                return true;
            });

            // Two dialogs: the search dialog and its confirmation.
            Assert.Equal(2, shown.Count);
            // Both Old rows, S1 and S3, now read New in the database, listed in sort order; S2
            // keeps Other.
            Assert.Equal(new[] { "New", "Other", "New" }, WCProject.CurrentProject.UserDatabase.ExecuteFunc(c =>
                c.ExecuteStoreQuery<string>("SELECT OBJ_Street FROM SECTION ORDER BY OBJ_SortOrder").ToArray()));
            // The grid's first row, S1, shows the new value without a reload.
            Assert.Equal("New", Sections.Sections[0].GetValue(new GridColumnInfo { BoundColumn = nameof(SECTION.OBJ_Street) }));
        }

        [Fact]
        public void Sort_ReordersTheGridByTheChosenColumnAndKeepsTheOrder()
        {
            Answer(() => Click("SORT"), dialog =>
            {
                var sort = (SortDialog)dialog;
                // The column is picked from the grid's own column list by its bound name.
                sort.Column = Sections.GridColumns.First(c => c.BoundColumn == nameof(SECTION.OBJ_Key));
                sort.Descending = true;
                Find<Button>(sort, "ButtonOK").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "S3", "S2", "S1" }, ListedKeys);

            // After a project refresh the rows come back in the same descending order, so the sort
            // is kept, not only applied to the current view.
            Answer(() => Click("PROJECT_REFRESH"));
            Assert.Equal(new[] { "S3", "S2", "S1" }, ListedKeys);
        }

        [Fact]
        public void DataviewsSimpleGrouping_OnGroupsTheRowsByTheirGroup_OffListsThemInTheirOrder()
        {
            var grid = (DataGridView)Sections.GetMainObjectGridContainer().Grid;

            // Group A comes first: S2, then the two B sections in their sort order, S1 and S3;
            // each row header shows its group.
            Answer(() => Click("DATAVIEWS_SIMPLEGROUPING"));
            Assert.Equal(new[] { "S2", "S1", "S3" }, ListedKeys);
            Assert.Equal(new object[] { "A", "B", "B" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.HeaderCell.Value).ToArray());

            // A second click turns grouping off: rows return to sort order S1, S2, S3 with empty
            // headers.
            Answer(() => Click("DATAVIEWS_SIMPLEGROUPING"));
            Assert.Equal(new[] { "S1", "S2", "S3" }, ListedKeys);
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Null(r.HeaderCell.Value));
        }

        [Fact]
        public void DataviewsCustomGrouping_GroupsTheRowsByTheColumnChosenInTheForm()
        {
            var grid = (DataGridView)Sections.GetMainObjectGridContainer().Grid;

            Answer(() => Click("DATAVIEWS_CUSTOMGROUPING"), dialog =>
            {
                var columns = Find<ComboBox>(dialog, "ComboColumn");
                // Grouping by key puts each section in a group of its own, so each header shows
                // that section's key.
                columns.SelectedItem = columns.Items.Cast<GridColumnInfo>().First(c => c.BoundColumn == nameof(SECTION.OBJ_Key));
                Find<Button>(dialog, "ButtonOK").PerformClick();
                return true;
            });
            Assert.Equal(new object[] { "S1", "S2", "S3" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.HeaderCell.Value).ToArray());

            // Clicked again with no answer, the form gets OK without a choice, and the headers are
            // emptied.
            Answer(() => Click("DATAVIEWS_CUSTOMGROUPING"));
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Null(r.HeaderCell.Value));
        }

        [Fact]
        public void WorkOrderMassplanning_OpensTheDialogOnTheChosenCatalog()
        {
            // A minimal catalog as a DataSet: one method row in SINGLEMETHOD and an empty SMDGX
            // table that has its columns.
            var catalog = new DataSet("Catalog");
            DataTable methods = catalog.Tables.Add("SINGLEMETHOD");
            methods.Columns.Add("SM_PK", typeof(Guid));
            methods.Columns.Add("SM_Key", typeof(string));
            methods.Rows.Add(Guid.NewGuid(), "Crack repair");
            DataTable rules = catalog.Tables.Add("SMDGX");
            foreach (string column in new[] { "SDX_SingleMethod_FK", "SDX_MethodGroup_FK", "SDX_CharExt_REF", "SDX_BaseCode_REF" })
                rules.Columns.Add(column, typeof(Guid));
            rules.Columns.Add("SDX_Type", typeof(string));
            string file = Path.Combine(_root, "catalog.xml");
            // Written with its schema so the column types come back when it is read.
            catalog.WriteXml(file, XmlWriteMode.WriteSchema);

            var shown = Answer(() => Click("WORK_ORDER_MASSPLANNING"), dialog =>
            {
                // The massplanning dialog is closed at once; seeing it is all the test needs.
                if (dialog is WorkOrderMassplanningDialog)
                {
                    dialog.DialogResult = DialogResult.Cancel;
                    return true;
                }
                // Any other dialog is treated as the file dialog. Its file name box is the plain
                // ComboBox (exact type, not a subclass) with DropDown style, and Open confirms it.
                AllControls(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                AllControls(dialog).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                return true;
            });

            Assert.Contains(shown, f => f is WorkOrderMassplanningDialog);
        }

        [Fact]
        public void WorkOrderJobPosCosts_ListsTheCostsOfThePositionChosenOnTheSelectedSection()
        {
            WCProject project = WCProject.CurrentProject;
            // The only inspection, S1's.
            Guid inspection = project.UserDatabase.ExecuteFunc(c => c.SECINSP.Single().INS_PK);
            // A position of the selected or default job, J1, on that inspection, carrying one cost
            // line.
            var position = new JOBPOS { POS_PK = Guid.NewGuid(), POS_Job_FK = project.GetSelectedOrDefaultJob().JOB_PK, POS_Inspection_REF = inspection };
            project.UserDatabase.ExecuteAction(c =>
            {
                c.JOBPOS.AddObject(position);
                c.JOBPOSCOST.AddObject(new JOBPOSCOST { COST_PK = Guid.NewGuid(), COST_JobPos_FK = position.POS_PK, COST_Text1 = "Resin" });
            });
            project.UserDatabase.Commit();
            // Template views for the cost grid and cost detail, each with the single column
            // COST_Text1.
            project.CurrentTemplateNode = new TORLATIX.ValvaRia.Template.WCTemplate();
            foreach (string view in new[] { "grid_jobposcost", "detail_jobposcost" })
                project.CurrentTemplateNode.Views.Add(new TORLATIX.ValvaRia.Template.TemplateView { Name = view, Columns = { new TORLATIX.ValvaRia.Template.TemplateColumn { BoundProperty = { PropertyName = "COST_Text1" } } } });
            var grid = (DataGridView)Sections.GetMainObjectGridContainer().Grid;
            // S1 is made current inside Answer, so a dialog raised by the selection change cannot
            // block.
            Answer(() => grid.CurrentCell = grid.Rows[0].Cells[0]);
            // Stays -1 if the window never appears, which fails the final assertion.
            int costs = -1;

            Answer(() => Click("WORK_ORDER_JOBPOS_COSTS"), window =>
            {
                // The positions grid is found by its panel type inside the window; making its
                // first row current picks the position.
                var positions = (DataGridView)AllControls(window).OfType<PanelForWorkOrderPlanning>().Single().Grid;
                positions.CurrentCell = positions.Rows[0].Cells[0];
                // DoEvents lets the selection change reach the cost grid before its rows are
                // counted.
                Application.DoEvents();
                // The grid's new-row placeholder is left out, so the one cost line counts as 1.
                costs = ((DataGridView)Find<UI.ProjectView.Rehabilitation.JobPosCostControl>(window, "JobPosCosts").Grid).Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
                window.DialogResult = DialogResult.Cancel;
                return true;
            });

            Assert.Equal(1, costs);
        }

        /// <summary>
        /// Depth first: each control comes before its own descendants.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        [Fact]
        public void MediaDelete_DeletesTheTickedMediaOfTheSelectedSectionsObservations()
        {
            var grid = (DataGridView)Sections.GetMainObjectGridContainer().Grid;
            Answer(() => grid.CurrentCell = grid.Rows[0].Cells[0]);

            Answer(() => Click("MEDIA_DELETE"), dialog =>
            {
                // Ticks the first listed media item, S1's one picture, and confirms.
                Find<CheckedListBox>(dialog, "lstDelMedia").SetItemChecked(0, true);
                Find<Button>(dialog, "buttonOK1").PerformClick();
                return true;
            });

            // The media row stays in the table, or Single would throw, and its deleted field is
            // set.
            Assert.NotNull(WCProject.CurrentProject.UserDatabase.ExecuteFunc(c => c.SECOBSMM.Single(m => m.OMM_Observation_FK == _observation).OMM_Deleted));
        }
    }
}
