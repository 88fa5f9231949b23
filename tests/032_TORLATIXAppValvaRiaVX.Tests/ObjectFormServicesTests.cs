/*
 * Exercises the object forms' service classes and two of their WinForms controls against a fresh
 * project in the temp folder. Each database test creates its own project, commits its rows through
 * Add, and then calls a service: sections climb to their root and list laterals, the project
 * service switches jobs, and the node wizard detects duplicate keys and applies template
 * connection rules. The UI tests build an UltraTree node pair and a FlowLayoutPanel in memory,
 * with no project. Every test that opens a project disposes its user database at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conditions;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The object forms' services (sections, project, node wizard) on a project the test makes.</summary>
    public class ObjectFormServicesTests
    {
        /// <summary>
        /// A GUID suffix gives each call its own folder, so tests never share a project database.
        /// </summary>
        private static WCProject NewProject() =>
            WCProject.Create(Path.Combine(Path.GetTempPath(), "vxobjforms-" + Guid.NewGuid().ToString("N")), "P1");

        /// <summary>
        /// Creates an entity, lets the caller fill it, and commits it at once, so later queries in
        /// the test see the row.
        /// </summary>
        private static T Add<T>(WCProject project, Action<T> fill) where T : System.Data.Entity.Core.Objects.DataClasses.EntityObject, new()
        {
            // The ObjectCreator supplies the new entity. The true argument is passed to it
            // unchanged.
            T entity = project.ObjectCreator.New<T>(true);
            fill(entity);
            // The entity set name passed to AddObject is the type name, so this helper only works
            // for types whose entity set has the same name as the class.
            project.UserDatabase.ExecuteAction(context => context.AddObject(typeof(T).Name, entity));
            project.UserDatabase.Commit();
            return entity;
        }

        [Fact]
        public void SectionServiceClimbsToTheMainLineListsItsLateralsAndFindsTheLatestInspection()
        {
            WCProject project = NewProject();
            // The tree built here is M1 ← L1 ← L2, plus L3 hanging off M1 but marked deleted. Only
            // L1 is a live direct child of the main line.
            SECTION main = Add<SECTION>(project, s => { s.OBJ_Key = "M1"; s.OBJ_Number = "12"; });
            SECTION lateral = Add<SECTION>(project, s => { s.OBJ_Key = "L1"; s.OBJ_Section_REF = main.OBJ_PK; });
            SECTION subLateral = Add<SECTION>(project, s => { s.OBJ_Key = "L2"; s.OBJ_Section_REF = lateral.OBJ_PK; });
            // L3 is deleted, and the later assertion that GetLaterals returns only "L1" shows that
            // deleted children are left out.
            Add<SECTION>(project, s => { s.OBJ_Key = "L3"; s.OBJ_Section_REF = main.OBJ_PK; s.OBJ_Deleted = DateTime.Now; });
            Add<SECINSP>(project, i => { i.INS_Section_FK = main.OBJ_PK; i.INS_StartDate = new DateTime(2020, 1, 1); });
            // There are two inspections of M1. The one with the later start date must be the one
            // returned.
            SECINSP latest = Add<SECINSP>(project, i => { i.INS_Section_FK = main.OBJ_PK; i.INS_StartDate = new DateTime(2024, 5, 1); });

            project.UserDatabase.ExecuteAction(context =>
            {
                // The start section is loaded in the same context that FindRootSection receives to
                // follow the parent references upward.
                SECTION start = context.SECTION.Single(s => s.OBJ_PK == subLateral.OBJ_PK);
                // From L2 the climb goes L2 → L1 → M1 and stops at M1, which has no parent
                // reference.
                Assert.Equal(main.OBJ_PK, SectionFormService.FindRootSection(start, context).OBJ_PK);
                // L2 is excluded even though it belongs to M1's tree, because it hangs off L1.
                // Only direct children are listed.
                Assert.Equal(new[] { "L1" }, SectionFormService.GetLaterals(main.OBJ_PK, context).Select(s => s.OBJ_Key));
            });
            // The display name puts the number first and the key second, separated by ": ".
            Assert.Equal("12: M1", SectionFormService.GetSectionDisplayName(main));
            // Only the primary key is passed, and the call is made outside ExecuteAction, so the
            // service does its own lookup.
            Assert.Equal(latest.INS_PK, SectionFormService.GetLatestInspection(main.OBJ_PK).INS_PK);
            project.UserDatabase.Dispose();
        }

        [Fact]
        public void ASectionWhoseParentIsMissingIsItsOwnRoot()
        {
            WCProject project = NewProject();
            // The parent reference is a fresh GUID that matches no row, so the climb has nowhere
            // to go.
            SECTION orphan = Add<SECTION>(project, s => { s.OBJ_Key = "L9"; s.OBJ_Section_REF = Guid.NewGuid(); });

            project.UserDatabase.ExecuteAction(context =>
                Assert.Equal(orphan.OBJ_PK, SectionFormService.FindRootSection(context.SECTION.Single(s => s.OBJ_PK == orphan.OBJ_PK), context).OBJ_PK));
            project.UserDatabase.Dispose();
        }

        [Theory]
        [InlineData("", false)]
        [InlineData("Pattern A", true)]
        public void LateralsAreCreatedAutomaticallyOnlyWithASelectedPattern(string pattern, bool expected)
        {
            // This is the application-wide configuration, so the setting written here is visible
            // to every other test.
            var config = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration;
            config.SetSetting("AutoCreateConnections.SelectedPatternName", ConfigControl.Scalar, pattern);
            try
            {
                // An empty pattern name yields false. Any non-empty name yields true.
                Assert.Equal(expected, SectionFormService.ShouldAutoCreateLaterals());
            }
            finally
            {
                // The setting is reset in finally, even when the assertion fails, so later tests
                // see no selected pattern.
                config.SetSetting("AutoCreateConnections.SelectedPatternName", ConfigControl.Scalar, string.Empty);
            }
        }

        [Fact]
        public void ProjectServiceSelectsTheJobAndClearsItsPositionAndListsStaffInOrder()
        {
            WCProject project = NewProject();
            JOB job = Add<JOB>(project, j => j.JOB_Key = "J1");
            // The position belongs to the job and is made the current object before the switch, so
            // that clearing it can be observed.
            JOBPX position = Add<JOBPX>(project, p => { p.JPX_Job_FK = job.JOB_PK; p.JPX_Type = "CON"; });
            Add<TECHASST>(project, t => { t.TEA_SortOrder = 2; });
            TECHASST first = Add<TECHASST>(project, t => { t.TEA_SortOrder = 1; });
            // The deleted assistant has the lowest sort order (0). If deleted rows were not
            // filtered out, it would come first.
            Add<TECHASST>(project, t => { t.TEA_SortOrder = 0; t.TEA_Deleted = DateTime.Now; });
            var service = new ProjectFormService(project);

            project.SetCurrentObject(position, false);
            // Setting the job records its key as SelectedJobId and drops the current JOBPX, even
            // though the position belongs to that same job.
            service.SetCurrentJobObject(job);

            Assert.Equal(job.JOB_PK, project.SelectedJobId);
            Assert.Null(project.GetCurrentObject(typeof(JOBPX)));
            TECHASST[] staff = service.GetTechAssts().Cast<TECHASST>().ToArray();
            Assert.Equal(2, staff.Length);
            // The list is in ascending sort order and excludes deleted rows: sort order 1 comes
            // first, then 2, and the length is 2.
            Assert.Equal(first.TEA_PK, staff[0].TEA_PK);
            project.UserDatabase.Dispose();
        }

        [Fact]
        public void NodeWizardFindsDuplicateNodeKeysButNotTheEditedNode()
        {
            WCProject project = NewProject();
            NODE edited = Add<NODE>(project, n => { n.OBJ_Key = "N1"; n.OBJ_SortOrder = 1; });
            // Three nodes share key "N1". The edited one has sort order 1, a live duplicate has 4,
            // and a deleted duplicate has 5.
            Add<NODE>(project, n => { n.OBJ_Key = "N1"; n.OBJ_SortOrder = 4; });
            Add<NODE>(project, n => { n.OBJ_Key = "N1"; n.OBJ_SortOrder = 5; n.OBJ_Deleted = DateTime.Now; });

            // The edited node's key is passed so that it does not count as its own duplicate. The
            // result holds the sort orders of the remaining live matches.
            var duplicates = NodeWizardService.FindDuplicateNodes("N1", edited.OBJ_PK, null);

            // Only 4 remains: 1 is the edited node itself and 5 is deleted.
            Assert.Equal(new[] { 4 }, duplicates);
            Assert.Contains("N1", NodeWizardService.GetDuplicateNodeMessage("N1", duplicates));
            project.UserDatabase.Dispose();
        }

        [Theory]
        [InlineData("MH", false)]
        [InlineData("XX", true)]
        public void ATemplateConnectionRuleTurnsNodeEntriesOff(string nodeType, bool entriesAllowed)
        {
            // The licence the program connects at its start (Shared.Init): the stand-in's, which refuses.
            var license = new TORLATIX.ValvaRia.TORLATIXLicense(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Version);
            // The license is connected and installed as the current one before any project is
            // created. The later service call runs under it.
            license.Connect(TORLATIX.Net.Net.VXKeyId);
            TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense = license;
            WCProject project = NewProject();
            NODE node = Add<NODE>(project, n => { n.OBJ_Key = "N1"; n.OBJ_Type = nodeType; });
            var provider = new ViewModelDataProvider(project);
            var row = new NodeWizardRowModel(new NodeRowModel(node, provider), provider);
            var column = new TemplateColumn();
            // The single rule reads: when NODE.OBJ_Type equals "MH", set ConnectionsText to
            // "false".
            column.ColumnActions.Actions.Add(new ColumnActionSet
            {
                Conditions = { new ColumnCondition { BoundProperty = new TemplateBoundProperty { ObjectName = "NODE", PropertyName = "OBJ_Type" }, Value = "MH" } },
                Actions = { new ColumnAction { ConnectionsText = "false" } },
            });
            var template = new WCTemplate();
            // The column sits in a view named "detail_n", and that is the view the evaluation
            // reads for node rows.
            template.Views.Add(new TemplateView { Name = "detail_n", Columns = { column } });

            // The row wraps the node through the provider, so the condition is checked against the
            // node's OBJ_Type.
            var result = NodeWizardService.EvaluateTemplateConditions(template, new[] { row }, true, true);

            // Part stays true in both cases, because the rule only sets connections text.
            Assert.True(result.Part);
            // For "MH" the rule matches and entries are turned off. For "XX" it does not match and
            // entries stay allowed.
            Assert.Equal(entriesAllowed, result.Entry);
            project.UserDatabase.Dispose();
        }

        [Fact]
        public void TheNodeWizardTreeSkipsPaintingOnlyTheActiveAddNode()
        {
            using (var tree = new UltraTree())
            {
                // The key ending in "_ADD_NODE" marks the add node. The other node has a plain
                // key.
                var add = new UltraTreeNode("N1_ADD_NODE", "+");
                var other = new UltraTreeNode("N1", "N1");
                tree.Nodes.Add(add);
                tree.Nodes.Add(other);
                // The add node is selected, which makes it the active one that the filter acts on.
                tree.SelectedNode = add;
                var filter = new NodeWizardDrawFilter();

                // Draw params are built over a NodeTextUIElement for each node. No graphics object
                // is needed, because only the filter's decision is checked.
                var addParams = new UIElementDrawParams(new NodeTextUIElement(add), null, default);
                var otherParams = new UIElementDrawParams(new NodeTextUIElement(other), null, default);

                // The filter asks to take part in drawing the add node's text.
                Assert.NotEqual(DrawPhase.None, filter.GetPhasesToFilter(ref addParams));
                // Returning true from DrawElement means the filter handled the element, so the
                // default painting of the active add node is skipped.
                Assert.True(filter.DrawElement(DrawPhase.BeforeDrawElement, ref addParams));
                // The other node gets false and is painted normally.
                Assert.False(filter.DrawElement(DrawPhase.BeforeDrawElement, ref otherParams));
            }
        }

        [Fact]
        public void AConnectionRuleRowGivesItsRuleAndItsRemoveButtonTakesItOut()
        {
            using (var list = new FlowLayoutPanel())
            {
                var rule = new TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure.ConnectionVariant
                {
                    LowerNodeNamePattern = "{N}-A", LowerNodeType = "CON", UpperNodeNamePattern = "{N}-B", UpperNodeNodeType = "MH",
                };
                // The row is placed inside a panel so that its remove button has a parent to
                // remove it from.
                var row = new VariantRecordControl(rule);
                list.Controls.Add(row);

                // ToConnectionCondition returns the four pattern and type values the row was built
                // with.
                var copy = row.ToConnectionCondition();
                Assert.Equal(new[] { "{N}-A", "CON", "{N}-B", "MH" }, new[] { copy.LowerNodeNamePattern, copy.LowerNodeType, copy.UpperNodeNamePattern, copy.UpperNodeNodeType });

                // The row has exactly one UltraButton. Clicking it removes the row from its parent
                // panel, which leaves the list empty.
                row.Controls.OfType<Infragistics.Win.Misc.UltraButton>().Single().PerformClick();
                Assert.Empty(list.Controls);
            }
        }
    }
}
