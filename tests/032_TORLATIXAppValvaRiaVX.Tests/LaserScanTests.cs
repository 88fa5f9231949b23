/*
 * Tests the laser-scan interaction, in two ways. The first test stores a contractor in the meta
 * database, a job linked to that contractor by a JOBPX row of type CON, and a section whose
 * inspection belongs to the job. On an STA thread it selects the section's row, makes the form
 * active and calls FillHeaderAndContractor, which writes through adapters into an ini file. Fresh
 * adapters then read the file back, so the asserts check what was written to disk. The theory
 * feeds CheckRecords rows of semicolon-separated fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.LaserScan.Reporting;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// The ribbon's laser scan (SCAN_LASERS → LaserScanInteraction): the report page's header and
    /// contractor it hands the laser-scan tool, taken from the section selected in the project.
    /// </summary>
    public class LaserScanTests
    {
        [Fact]
        public void ReportHeaderAndContractorComeFromTheSelectedSectionInspectionAndItsJob()
        {
            string folder = ProgramRun.NewFolder();
            WCProject project = WCProject.Create(folder, "LS");
            var job = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J-7", JOB_Description = "Main street" };
            var contractor = new PARTICIPANT { P_PK = Guid.NewGuid(), P_Type = "CON", P_Name1 = "Pipe Works", P_ZipCode = "12345", P_City = "Town", P_Email = "info@pipe.works" };
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "S1", OBJ_SortOrder = 1 };
            // The contractor goes into the meta database and is committed there; the user
            // database's JOBPX row only refers to it by P_PK.
            project.MetaDatabase.ExecuteAction(c => c.PARTICIPANT.AddObject(contractor));
            project.MetaDatabase.Commit();
            project.UserDatabase.ExecuteAction(c =>
            {
                c.JOB.AddObject(job);
                c.JOBPX.AddObject(new JOBPX { JPX_PK = Guid.NewGuid(), JPX_Job_FK = job.JOB_PK, JPX_Type = "CON", JPX_Participant_REF = contractor.P_PK });
                c.SECTION.AddObject(section);
                // The inspection links the section to the job; its start date and the job's key
                // and description feed the header.
                c.SECINSP.AddObject(new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK, INS_Job_FK = job.JOB_PK, INS_StartDate = new DateTime(2024, 5, 1) });
            });
            project.UserDatabase.Commit();
            // The ini file sits in the project folder; the first configuration writes it and the
            // second one reads it.
            string settings = Path.Combine(folder, "LaserScan.ini");

            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var window = new Form())
                    using (var sections = new SectionForm(project))
                    {
                        window.Controls.Add(sections);
                        window.Show();
                        sections.LoadRows();
                        DataGridView grid = sections.GetMainObjectGridContainer().Grid;
                        // Setting the current cell to row 0 selects the only section before the
                        // form is made active.
                        grid.CurrentCell = grid.Rows[0].Cells[0];
                        sections.MakeActive();

                        var config = new clsConfiguration(settings);
                        LaserScanInteraction.FillHeaderAndContractor(new ContractorAdapter(config, folder), new HeaderAdapter(config));
                    }
                }
                catch (Exception ex) { failure = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)));
            // The database is disposed after Join whether or not the UI thread failed.
            project.UserDatabase.Dispose();
            if (failure != null) throw new Exception("UI thread failed", failure);

            // What the laser-scan tool reads for its report page.
            var written = new clsConfiguration(settings);
            var header = new HeaderAdapter(written);
            var company = new ContractorAdapter(written, folder);
            // The inspection's start date of 1 May 2024 comes out as "2024-05-01".
            Assert.Equal(("Start date", "2024-05-01"), (header.Cell01Label, header.Cell01Value));
            Assert.Equal(("Job ID", "J-7"), (header.Cell02Label, header.Cell02Value));
            Assert.Equal(("Object key", "S1"), (header.Cell05Label, header.Cell05Value));
            Assert.Equal("1", header.Cell06Value);
            Assert.Equal("Main street", header.Cell12Value);
            Assert.Equal("Pipe Works", company.CompanyName);
            // The zip code and the city are joined with a single space.
            Assert.Equal("12345 Town", company.PLZ_City);
            Assert.Equal("info@pipe.works", company.Email);
        }

        /// <summary>
        /// An index whose pan falls in three runs reads as a spiral scan, unless a row's distance
        /// goes back toward zero from the first row's (-5) or its temperature field is below 80.
        /// </summary>
        [Theory]
        [InlineData("-5", "90", true)]
        [InlineData("-4", "90", false)]
        [InlineData("-5", "0", false)]
        public void SpiralIndex_IsRefusedWhenARowReturnsTowardZeroOrIsBelow80(string distance, string temperature, bool spiral)
        {
            // Thirteen pans: the run 10, 9, 8, 7 three times, then a closing 10.
            int[] pans = { 10, 9, 8, 7, 10, 9, 8, 7, 10, 9, 8, 7, 10 };
            // Each row reads index;distance;0;pan;temperature. Only row 2 takes the theory's
            // distance and temperature; every other row has -5 and 90. Distance -4 at row 2 is
            // nearer zero than -5 and gives false; temperature 0 is below 80 and gives false.
            string[] rows = pans.Select((pan, i) => $"{i};{(i == 2 ? distance : "-5")};0;{pan};{(i == 2 ? temperature : "90")}").ToArray();

            Assert.Equal(spiral, LaserScanInteraction.CheckRecords(rows));
        }
    }
}
