using System;
using System.IO;
using System.Linq;
using System.Text;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>A node used only by a section and a lateral that have no key yet cannot be deleted.</summary>
    public class NodesControlServiceMendTests : IDisposable
    {
        private readonly WCProject _project = WCProject.Create(Path.Combine(Path.GetTempPath(), "vxnodemend-" + Guid.NewGuid().ToString("N")), "NM");

        public void Dispose() => _project.UserDatabase.Dispose();

        [Theory]
        [InlineData("SEC", "Related sections: #3")]
        [InlineData("LAT", "Related laterals: #3")]
        public void ANodeUsedByAKeylessSectionOrLateralCannotBeDeleted(string type, string related)
        {
            Guid prj = _project.ThisProject.PRJ_PK, node = Guid.NewGuid();
            _project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = node, OBJ_Project_FK = prj, OBJ_Key = "N1" });
                c.SECTION.AddObject(new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = prj, OBJ_Type = type, OBJ_SortOrder = 3, OBJ_FromNode_REF = node });
            });
            _project.UserDatabase.Commit();
            WCUSEREntities context = _project.UserDatabase.Entity;
            var messages = new StringBuilder();

            Assert.False(NodesControlService.CanDeleteNode(context, context.NODE.Single(n => n.OBJ_PK == node), messages));
            Assert.Contains(related, messages.ToString());
        }
    }
}
