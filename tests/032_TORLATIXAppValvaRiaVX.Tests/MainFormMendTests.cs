using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>What the main window writes into a project when it opens it.</summary>
    public class MainFormMendTests : IDisposable
    {
        private readonly string _root = ProgramRun.NewFolder();
        private readonly TORLATIXLicense _previousLicense = ValvaRiaCommon.Application.Environment.CurrentLicense;
        private readonly MainForm _form;

        public MainFormMendTests()
        {
            TORLATIXCommon.Application.Environment.DataRoot = _root;
            var license = new TORLATIXLicense(TORLATIXCommon.Application.Version);
            license.Connect(TORLATIX.Net.Net.VXKeyId);
            ValvaRiaCommon.Application.Environment.CurrentLicense = license;
            _form = new MainForm();
            WCProject.MainForm = _form;
        }

        public void Dispose()
        {
            typeof(MainForm).GetMethod("RunFunction_ProjectClose", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_form, new object[] { false });
            _form.Dispose();
            WCProject.MainForm = null;
            TORLATIXCommon.Application.Environment.DataRoot = null;
            ValvaRiaCommon.Application.Environment.CurrentLicense = _previousLicense;
        }

        [Fact]
        public void OpeningFillsTheAxialReferenceOnlyWhereANodeInspectionLacksIt()
        {
            // One of the node templates whose inspections get the axial reference from a single outlet.
            Guid template = Guid.Parse("9511bd5b-4c04-4f0e-983f-f498cdbb22e8");
            Guid missing = Guid.NewGuid(), set = Guid.NewGuid(), otherTemplate = Guid.NewGuid(), deleted = Guid.NewGuid();
            WCProject project = WCProject.Create(Path.Combine(_root, "P1"), "P1");
            project.UserDatabase.ExecuteAction(c =>
            {
                var node = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = project.ThisProject.PRJ_PK, OBJ_Key = "M1", OBJ_SortOrder = 1 };
                c.NODE.AddObject(node);
                // A single outlet dropping 0.05 gives the axial reference "1".
                c.NODENTRY.AddObject(new NODENTRY { NOE_PK = Guid.NewGuid(), NOE_Node_FK = node.OBJ_PK, NOE_Type = "OUL", NOE_Drop = 0.05m });
                c.NODINSP.AddObject(new NODINSP { INS_PK = missing, INS_Node_FK = node.OBJ_PK, INS_Template_REF = template, INS_InspectionDir = 1 });
                c.NODINSP.AddObject(new NODINSP { INS_PK = set, INS_Node_FK = node.OBJ_PK, INS_Template_REF = template, INS_InspectionDir = 1, INS_AxialRef = "2" });
                c.NODINSP.AddObject(new NODINSP { INS_PK = otherTemplate, INS_Node_FK = node.OBJ_PK, INS_Template_REF = Guid.NewGuid(), INS_InspectionDir = 1, INS_AxialRef = "2" });
                c.NODINSP.AddObject(new NODINSP { INS_PK = deleted, INS_Node_FK = node.OBJ_PK, INS_Template_REF = template, INS_InspectionDir = 1, INS_AxialRef = "2", INS_Deleted = new DateTime(2024, 1, 1) });
            });
            project.UserDatabase.Commit();
            string file = project.UserDatabase.Connector.FileName;
            project.UserDatabase.Dispose();

            _form.ValvaRia_OpenProject(MainForm.RegisterProject(file));

            WCProject.CurrentProject.UserDatabase.ExecuteAction(c =>
                Assert.Equal(new[] { "1", "2", "2", "2" }, new[] { missing, set, otherTemplate, deleted }.Select(pk => c.NODINSP.Single(i => i.INS_PK == pk).INS_AxialRef).ToArray()));
        }
    }
}
