/*
 * Seeds a project with node N1, one inspection, a connection observation, an entry already
 * referenced by another observation and a free entry. It then drives NodeEntrySelectionDialog on
 * an STA thread while the node form shows N1 as its current row. The dialog fills its grid
 * asynchronously, so the test installs its own SynchronizationContext and pumps posted work until
 * rows appear. It then either confirms the free entry or asks for a new one. Afterwards it checks
 * which entry the connection observation's OBS_Entry_REF points to in the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The node entry a connection observation refers to, chosen in the dialog for the node selected in the node form.</summary>
    public class NodeEntrySelectionTests
    {
        /// <summary>
        /// Runs the action on a new single-threaded apartment thread, as WinForms controls need. An
        /// exception thrown there is caught and rethrown wrapped on the test thread. A thread still
        /// running after one minute fails the test.
        /// </summary>
        private static void OnUiThread(Action action)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)));
            if (failure != null) throw new Exception("UI thread failed", failure);
        }

        /// <summary>
        /// The UI thread's context for work posted back to it (the dialog loads its rows off the thread):
        /// Mono's WinForms context belongs to the first thread that made one, which in a test run is
        /// gone, so the test's UI thread runs what is posted to it itself.
        /// </summary>
        private sealed class UiThreadContext : SynchronizationContext
        {
            /// <summary>
            /// Callbacks posted from any thread wait here until PumpUntil runs them on the thread
            /// that calls it; the lock guards the queue against Post calls arriving from a
            /// background thread.
            /// </summary>
            private readonly Queue<Action> _posted = new Queue<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (_posted) _posted.Enqueue(() => d(state));
            }

            /// <summary>
            /// Send runs the callback at once on the caller's thread instead of queuing it.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state) => d(state);

            /// <summary>
            /// On each pass, runs at most one queued callback, then pending window messages, then
            /// sleeps 20 ms, until the condition holds or 20 seconds pass. On timeout it returns
            /// silently, leaving the caller's assertion to fail.
            /// </summary>
            public void PumpUntil(Func<bool> done)
            {
                DateTime end = DateTime.Now.AddSeconds(20);
                while (!done() && DateTime.Now < end)
                {
                    Action next = null;
                    lock (_posted) if (_posted.Count > 0) next = _posted.Dequeue();
                    next?.Invoke();
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AFreeEntryOfTheSelectedNodeIsChosenOrANewOneMade(bool createNew)
        {
            // A licence is connected and made current before any form is built, since the forms
            // run under the application's current licence.
            var license = new TORLATIX.ValvaRia.TORLATIXLicense(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Version);
            license.Connect(TORLATIX.Net.Net.VXKeyId);
            TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense = license;
            WCProject project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxnodeentry-" + Guid.NewGuid().ToString("N")), "P1");
            project.ProjectModel = new ProjectModel();
            var keyColumn = new TemplateColumn { BoundProperty = new TemplateBoundProperty { PropertyName = nameof(NODENTRY.NOE_Key) } };
            // A node template whose detail_n_entry view has only the NOE_Key column, giving the
            // dialog's entry grid its columns.
            project.CurrentTemplateNode = new WCTemplate { Views = { new TemplateView { Name = "detail_n_entry", Columns = { keyColumn } } } };
            var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "N1" };
            var inspection = new NODINSP { INS_PK = Guid.NewGuid(), INS_Node_FK = node.OBJ_PK };
            // Clock position 3 on the connection observation; in the new-entry case the entry that
            // is made is expected to carry the same clock position.
            var connection = new NODOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_ClockPos1 = 3 };
            var taken = new NODENTRY { NOE_PK = Guid.NewGuid(), NOE_Node_FK = node.OBJ_PK, NOE_Key = "1", NOE_SortOrder = 1 };
            var free = new NODENTRY { NOE_PK = Guid.NewGuid(), NOE_Node_FK = node.OBJ_PK, NOE_Key = "2", NOE_SortOrder = 2 };
            project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(node);
                c.NODINSP.AddObject(inspection);
                c.NODOBS.AddObject(connection);
                // This second observation references the taken entry, so only the free entry is
                // expected to be offered.
                c.NODOBS.AddObject(new NODOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_Entry_REF = taken.NOE_PK });
                c.NODENTRY.AddObject(taken);
                c.NODENTRY.AddObject(free);
            });
            project.UserDatabase.Commit();

            OnUiThread(() =>
            {
                using (var window = new Form())
                using (var nodes = new NodeForm(project))
                {
                    window.Controls.Add(nodes);
                    window.Show();
                    nodes.LoadRows();
                    DataGridView nodeGrid = nodes.GetMainObjectGridContainer().Grid;
                    // Selecting N1's row makes N1 the selected node in the node form.
                    nodeGrid.CurrentCell = nodeGrid.Rows[0].Cells[0];

                    var context = new UiThreadContext();
                    // Set before the dialog is created, so the work it posts while loading lands
                    // in this queue.
                    SynchronizationContext.SetSynchronizationContext(context);
                    using (var dialog = new NodeEntrySelectionDialog(connection.OBS_PK, node.OBJ_PK))
                    {
                        // Mono installs its own context while it makes the window; the dialog loads after that.
                        dialog.HandleCreated += (sender, e) => SynchronizationContext.SetSynchronizationContext(context);
                        dialog.Show(window);
                        var grid = dialog.Controls.Find("NodeEntryGrid", true).OfType<UltraGrid>().Single();
                        context.PumpUntil(() => grid.Rows.Count > 0);
                        // Only the free entry is listed; the taken entry, referenced by another
                        // observation, is left out.
                        Assert.Equal(new[] { free.NOE_PK }, grid.Rows.Select(r => ((NodeEntryRowModel)r.ListObject).Id));
                        grid.CurrentCell = ((DataGridView)grid)[0, 0];
                        // cmdOk links the highlighted free entry, while cmdNew makes a new entry,
                        // expected to be keyed 3 after entries 1 and 2.
                        string button = createNew ? "cmdNew" : "cmdOk";
                        ((Button)dialog.Controls.Find(button, true).Single()).PerformClick();
                        // Either button ends the dialog, by disposing or hiding it.
                        Assert.True(dialog.IsDisposed || !dialog.Visible);
                        if (createNew)
                            Assert.Equal("3", dialog.NewlyCreatedNodeEntry.NOE_Key);
                    }
                }
            });

            project.UserDatabase.ExecuteAction(c =>
            {
                Guid? chosen = c.NODOBS.Single(o => o.OBS_PK == connection.OBS_PK).OBS_Entry_REF;
                if (createNew)
                {
                    NODENTRY made = c.NODENTRY.Single(e => e.NOE_PK == chosen);
                    // The made entry belongs to N1, and its clock position 3 matches the
                    // connection observation's OBS_ClockPos1.
                    Assert.Equal((node.OBJ_PK, 3), (made.NOE_Node_FK, made.NOE_ClockPosition.GetValueOrDefault()));
                }
                else
                {
                    Assert.Equal(free.NOE_PK, chosen);
                }
            });
            project.UserDatabase.Dispose();
        }
    }
}
