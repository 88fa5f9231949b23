/*
 * Tests that the delete-media dialog marks only the ticked item deleted and turns off that item's
 * flag. Each test stores a small chain of rows in the user database and commits it. It then passes
 * TickFirstAndConfirm a delegate that fills the dialog, either from a list of observation keys or
 * from a job position entity. TickFirstAndConfirm runs the dialog on an STA thread, reaches its
 * private list and OK handler by reflection, and hands any exception back to the test thread. The
 * test then reads the media and flags back through the same database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The delete-media dialog: it lists the media the observation (or job position) holds (its flags)
    /// and marks the ticked media deleted, so the flag of that media goes off and the others stay.
    /// </summary>
    public class DeleteMediaTests
    {
        [Fact]
        public void TickedPictureIsMarkedDeletedAndItsFlagGoesOff()
        {
            string folder = ProgramRun.NewFolder();
            WCProject project = WCProject.Create(folder, "DM");
            // Section, inspection, observation and two media rows are chained by their foreign
            // keys; the two media rows differ in OMM_Type, which the later dictionary is keyed on.
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "S1", OBJ_SortOrder = 1 };
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, INS_StartDate = new DateTime(2024, 5, 1) };
            var obs = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_Distance = 3m, OBS_OpCode = "BAB" };
            var picture1 = new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = obs.OBS_PK, OMM_Type = "PI1", OMM_Key = "1", OMM_FileName = "a.jpg" };
            var picture2 = new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = obs.OBS_PK, OMM_Type = "PI2", OMM_Key = "2", OMM_FileName = "b.jpg" };
            project.UserDatabase.ExecuteAction(c =>
            {
                c.SECTION.AddObject(section);
                c.SECINSP.AddObject(inspection);
                c.SECOBS.AddObject(obs);
                c.SECOBSMM.AddObject(picture1);
                c.SECOBSMM.AddObject(picture2);
            });
            // The rows must be committed before the dialog reads them through the project's
            // context.
            project.UserDatabase.Commit();

            // The delegate fills the dialog from the observation's key; "listed" is counted before
            // anything is ticked.
            int listed = TickFirstAndConfirm(project, dialog => dialog.InitializeObservations(new List<Guid> { obs.OBS_PK }, true));

            Assert.Equal(2, listed);
            // ToDictionary on OMM_Type throws if two media rows share a type; each value is true
            // when OMM_Deleted holds a timestamp.
            var media = project.UserDatabase.ExecuteFunc(c => c.SECOBSMM.Where(m => m.OMM_Observation_FK == obs.OBS_PK).ToList()
                .ToDictionary(m => m.OMM_Type, m => m.OMM_Deleted.HasValue));
            // Only item 0 is ticked, so this passes only if the dialog lists PI1 first.
            Assert.True(media["PI1"]);
            Assert.False(media["PI2"]);
            // The observation is read again from the database, so its flags reflect the stored
            // media after the deletion.
            SECOBS stored = project.UserDatabase.ExecuteFunc(c => c.SECOBS.First(o => o.OBS_PK == obs.OBS_PK));
            Assert.False(stored.V_OBS_Picture1);
            Assert.True(stored.V_OBS_Picture2);
            // Deleting media must leave the observation itself undeleted.
            Assert.Null(stored.OBS_Deleted);
            project.UserDatabase.Dispose();
        }

        [Fact]
        public void TickedPictureOfAJobPositionIsMarkedDeletedAndItsFlagGoesOff()
        {
            string folder = ProgramRun.NewFolder();
            WCProject project = WCProject.Create(folder, "DJ");
            var job = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "01", JOB_Type = "TVI" };
            var position = new JOBPOS { POS_PK = Guid.NewGuid(), POS_Job_FK = job.JOB_PK };
            // The picture and the clip share OMM_Key "1" but differ in type, so they still get
            // separate dictionary entries.
            var picture = new JOBPOSMM { OMM_PK = Guid.NewGuid(), OMM_JobPos_FK = position.POS_PK, OMM_Type = "PI1", OMM_Key = "1", OMM_FileName = "a.jpg" };
            var clip = new JOBPOSMM { OMM_PK = Guid.NewGuid(), OMM_JobPos_FK = position.POS_PK, OMM_Type = "CLI", OMM_Key = "1", OMM_FileName = "a.mp4" };
            project.UserDatabase.ExecuteAction(c =>
            {
                c.JOB.AddObject(job);
                c.JOBPOS.AddObject(position);
                c.JOBPOSMM.AddObject(picture);
                c.JOBPOSMM.AddObject(clip);
            });
            project.UserDatabase.Commit();

            // Here the delegate fills the dialog from the JOBPOS entity loaded from the database,
            // not from a key list.
            int listed = TickFirstAndConfirm(project, dialog => dialog.InitializeObservation(project.UserDatabase.ExecuteFunc(c => c.JOBPOS.First(p => p.POS_PK == position.POS_PK))));

            Assert.Equal(2, listed);
            var media = project.UserDatabase.ExecuteFunc(c => c.JOBPOSMM.Where(m => m.OMM_JobPos_FK == position.POS_PK).ToList()
                .ToDictionary(m => m.OMM_Type, m => m.OMM_Deleted.HasValue));
            Assert.True(media["PI1"]);
            Assert.False(media["CLI"]);
            // The flags are read from a new JOBPOS that holds only the key, so the test expects
            // them to come from the stored media rather than from the loaded entity.
            Assert.False(new JOBPOS { POS_PK = position.POS_PK }.V_POS_Picture1);
            Assert.True(new JOBPOS { POS_PK = position.POS_PK }.V_POS_Clip);
            project.UserDatabase.Dispose();
        }

        /// <summary>
        /// Opens the dialog over an active section form, lets init fill it, ticks its first item and
        /// confirms; gives the number of items it listed.
        /// </summary>
        private static int TickFirstAndConfirm(WCProject project, Action<DeleteMediaDialog> init)
        {
            // Both locals are written on the UI thread and read only after Join has returned.
            Exception failure = null;
            int listed = 0;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var window = new Form())
                    using (var sections = new SectionForm(project))
                    {
                        // The section form is hosted in a shown window, loaded and made active
                        // before the dialog opens.
                        window.Controls.Add(sections);
                        window.Show();
                        sections.LoadRows();
                        sections.MakeActive();

                        // The identity function hands out the database's context itself, so the
                        // dialog works on the same context the asserts later read through.
                        WCUSEREntities context = project.UserDatabase.ExecuteFunc(c => c);
                        using (var dialog = new DeleteMediaDialog(context, null))
                        {
                            init(dialog);
                            // The list is a private field; if lstDelMedia is renamed, GetField
                            // returns null and the following call throws.
                            var list = (CheckedListBox)typeof(DeleteMediaDialog).GetField("lstDelMedia", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                            listed = list.Items.Count;
                            list.SetItemChecked(0, true);
                            // The private OK handler is invoked directly with a null sender, as a
                            // click on the button would invoke it.
                            typeof(DeleteMediaDialog).GetMethod("buttonOK1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                        }
                    }
                }
                catch (Exception ex) { failure = ex; }
            });
            // WinForms controls need a single-threaded apartment, which the test thread does not
            // have.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The one-minute limit makes a hung dialog fail the assert instead of blocking the
            // run.
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)));
            // The UI thread's exception is kept as the inner exception, so its stack trace
            // survives.
            if (failure != null) throw new Exception("UI thread failed", failure);
            return listed;
        }
    }
}
