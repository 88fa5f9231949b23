using System;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>A finished scan attached to a project that has no nodes yet.</summary>
    public class AttachScanServiceMendTests : IDisposable
    {
        private readonly string _root = ProgramRun.NewFolder();
        private readonly string _templateFolderBefore = TemplateCatalogProvider.TemplateFolder;
        private readonly Guid _catalogKey = Guid.NewGuid();
        private readonly WCProject _project;

        public AttachScanServiceMendTests()
        {
            TORLATIXCommon.Application.Environment.DataRoot = _root;
            TemplateCatalogProvider.TemplateFolder = Path.Combine(_root, "Templates");
            Directory.CreateDirectory(Path.Combine(TemplateCatalogProvider.TemplateFolder, "Catalogs"));
            // A node catalog with one code a CleverScan observation maps to (TypeFlags 64).
            File.WriteAllText(Path.Combine(TemplateCatalogProvider.TemplateFolder, "Catalogs", "nod.xml"),
                $@"<Catalog Id=""{_catalogKey}"" Name=""Node catalog"" ObjectType=""NOD"" BaseType=""CUSTOM"" CustomType=""T"">
  <CodeClasses>
    <CodeClass Id=""{Guid.NewGuid()}"" Code=""D"" Text=""Manhole"">
      <Code Id=""{Guid.NewGuid()}"" Code=""DCS"" Text=""3D scan"" TypeFlags=""64"" />
    </CodeClass>
  </CodeClasses>
</Catalog>");
            _project = WCProject.Create(Path.Combine(_root, "project"), "AS");
            _project.SetCurrent();
            _project.ProjectModel = new ProjectModel();
            _project.CurrentTemplateNode = new WCTemplate { Id = Guid.NewGuid() };
        }

        public void Dispose()
        {
            _project.UserDatabase.Dispose();
            if (WCProject.CurrentProject == _project)
                WCProject.CloseCurrent();
            CatalogHelper.LoadedCatalogs.Remove(_catalogKey);
            TemplateCatalogProvider.TemplateFolder = _templateFolderBefore;
            TORLATIXCommon.Application.Environment.DataRoot = null;
        }

        [Fact]
        public void TheFirstNodeAScanAddsIsNumberedOne()
        {
            ObservationCatalogs.EnsureLoaded(_catalogKey);
            _project.UserDatabase.ExecuteAction(c => c.JOB.AddObject(new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "J1", JOB_Type = "TVI", JOB_IsDefault = true, JOB_DefNodeCat_REF = _catalogKey }));
            _project.UserDatabase.Commit();
            string scan = Path.Combine(_root, "scans", "M1");
            Directory.CreateDirectory(scan);
            File.WriteAllText(Path.Combine(scan, "export.x3d"), "<X3D/>");

            AttachScanResult result = new AttachScanService().AttachScan(new AttachScanMessage { ScanPath = scan, ScanName = "M1" });

            Assert.True(result.IsSuccess());
            Assert.True(result.WasNodeAdded);
            Assert.Equal(1, _project.UserDatabase.ExecuteFunc(c => c.NODE.Single(n => n.OBJ_Key == "M1").OBJ_SortOrder));
        }
    }
}
