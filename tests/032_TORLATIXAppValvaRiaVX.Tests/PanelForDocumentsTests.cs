/*
 * Checks that SetAsPhoto swaps media types between two media rows of one observation and sets the
 * observation's picture flag.
 */
using System;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The documents panel's "set as photo": the chosen media takes the picture slot and the former holder its type.</summary>
    public class PanelForDocumentsTests
    {
        [Fact]
        public void SetAsPhotoSwapsTheTypesAndSetsThePictureFlag()
        {
            // The project is created in a fresh folder, and the section, inspection, observation
            // and two media rows are committed before the call.
            WCProject project = WCProject.Create(ProgramRun.NewFolder(), "PD");
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "S1", OBJ_SortOrder = 1 };
            var inspection = new SECINSP { INS_PK = Guid.NewGuid(), INS_Section_FK = section.OBJ_PK };
            var obs = new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = inspection.INS_PK, OBS_OpCode = "BAB" };
            // "first" holds slot PI1 and "other" holds PI3. Moving "other" into slot 1 must hand
            // PI3 back to "first".
            var first = new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = obs.OBS_PK, OMM_Type = "PI1", OMM_Key = "1" };
            var other = new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = obs.OBS_PK, OMM_Type = "PI3", OMM_Key = "2" };
            project.UserDatabase.ExecuteAction(c =>
            {
                c.SECTION.AddObject(section);
                c.SECINSP.AddObject(inspection);
                c.SECOBS.AddObject(obs);
                c.SECOBSMM.AddObject(first);
                c.SECOBSMM.AddObject(other);
            });
            project.UserDatabase.Commit();

            // Slot 1 is requested for "other", so it becomes PI1 and the previous PI1 holder takes
            // its old type, PI3.
            PanelForDocumentsService.SetAsPhoto(obs, other, 1);

            // The types are read back from the database, which shows that the swap was stored.
            var types = project.UserDatabase.ExecuteFunc(c => c.SECOBSMM.Where(m => m.OMM_Observation_FK == obs.OBS_PK).ToList().ToDictionary(m => m.OMM_PK, m => m.OMM_Type));
            Assert.Equal("PI1", types[other.OMM_PK]);
            Assert.Equal("PI3", types[first.OMM_PK]);
            // The flag is checked on the in-memory observation passed to SetAsPhoto.
            Assert.True(obs.V_OBS_Picture1);
            project.UserDatabase.Dispose();
        }
    }
}
