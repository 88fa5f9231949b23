/*
 * Runs a new section through SectionRowModel on a temp SQLite project that names sections
 * "{FromNode}-{ToNode}". The constructor commits nodes N1 and N2. The test then sets the section's
 * node references, names, merges and saves it, and reads the key back. A second row model, loaded
 * from the provider, edits both node depths and saves them. Both rows are merged before
 * SaveChanges.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// A section added and edited through its row model on a SQLite project with nodes N1 (depth
    /// 2.10) and N2, named by the project's pattern "{FromNode}-{ToNode}".
    /// </summary>
    public class SectionRowModelTests : IDisposable
    {
        private readonly WCProject _project;
        private readonly NODE _n1, _n2;

        public SectionRowModelTests()
        {
            _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxsec-" + Guid.NewGuid().ToString("N")), "PS");
            WCProject.CreateProjectVxFile(_project.UserDatabase, new AutoNamingModel { SectionPattern = "{FromNode}-{ToNode}", NodePattern = "{Number}" });
            Guid prj = _project.ThisProject.PRJ_PK;
            // N1 already has a depth of 2.10 while N2 has none. The final assertion relies on this
            // difference.
            _n1 = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Key = "N1", OBJ_DepthToInvert = 2.10m };
            _n2 = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Key = "N2" };
            _project.UserDatabase.ExecuteAction(c => { c.NODE.AddObject(_n1); c.NODE.AddObject(_n2); });
            _project.UserDatabase.Commit();
        }

        public void Dispose() => _project.UserDatabase.Dispose();

        [Fact]
        public void ASectionAddedBetweenTwoNodesIsNamedAfterThemAndAnEditedDepthReachesItsNode()
        {
            var provider = new ViewModelDataProvider(_project);
            SECTION section = _project.ObjectCreator.New<SECTION>(true);
            section.OBJ_Type = "SEC";
            var row = new SectionRowModel(section, provider, true);
            row.SetValue(nameof(SECTION.OBJ_FromNode_REF), _n1.OBJ_PK);
            row.SetValue(nameof(SECTION.OBJ_ToNode_REF), _n2.OBJ_PK);
            // The key "N1-N2" comes from these nodes' OBJ_Key values.
            row.SetNodes(_n1, _n2);

            // The inspection list is empty and has no columns; the pattern needs only the two node
            // keys.
            row.PerformAutonaming(new GridModelBindingList<SecInspRowModel>(Enumerable.Empty<GridColumnInfo>()));
            row.Merge();
            row.SaveChanges();

            // The key is read from the database, so it shows what SaveChanges wrote, not the
            // in-memory entity.
            Assert.Equal("N1-N2", _project.UserDatabase.ExecuteFunc(c => c.SECTION.Single(s => s.OBJ_PK == section.OBJ_PK).OBJ_Key));

            // The edit works on a section freshly loaded through the provider, built without the
            // flag the first row got.
            var edit = new SectionRowModel(provider.GetSection(section.OBJ_PK), provider);
            edit.SetNodes(_n1, _n2);
            edit.SetValue(nameof(SECTION.OBJ_FromNodeDepth), 1.80m);
            edit.SetValue(nameof(SECTION.OBJ_ToNodeDepth), 2.40m);
            edit.Merge();
            edit.SaveChanges();

            // N1 keeps its stored 2.10 although 1.80 was entered for the from-node, while N2,
            // which had no depth, takes the entered 2.40.
            Assert.Equal((2.10m, 2.40m), _project.UserDatabase.ExecuteFunc(c =>
                (c.NODE.Single(n => n.OBJ_PK == _n1.OBJ_PK).OBJ_DepthToInvert, c.NODE.Single(n => n.OBJ_PK == _n2.OBJ_PK).OBJ_DepthToInvert)));
        }
    }
}
