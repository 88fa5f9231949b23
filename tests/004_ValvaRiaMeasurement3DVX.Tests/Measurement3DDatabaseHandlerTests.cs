using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.Template;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.VX;
using Xunit;
using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

namespace Measurement3DVX.Tests
{
    public class Measurement3DDatabaseHandlerTests
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "vx004-" + Guid.NewGuid().ToString("N"));
        private readonly WCProject project;
        private readonly Measurement3DDatabaseHandler handler;
        private readonly Guid fromNode = Guid.NewGuid(), toNode = Guid.NewGuid(), sectionPk = Guid.NewGuid(), inspectionPk = Guid.NewGuid();

        public Measurement3DDatabaseHandlerTests()
        {
            project = WCProject.Create(folder, "P1");
            project.CurrentTemplateNode = new WCTemplate();
            Guid projectPk = project.ThisProject.PRJ_PK;
            project.UserDatabase.ExecuteAction(c =>
            {
                c.NODE.AddObject(new NODE { OBJ_PK = fromNode, OBJ_Project_FK = projectPk, OBJ_Key = "A", OBJ_Type = "NOD", OBJ_Shape_WKT = "POINT Z (10 20 100)" });
                c.NODE.AddObject(new NODE { OBJ_PK = toNode, OBJ_Project_FK = projectPk, OBJ_Key = "B", OBJ_Type = "NOD", OBJ_Shape_WKT = "MULTIPOINT Z ((30 20 99), (30 20 97))" });
                c.SECTION.AddObject(new SECTION { OBJ_PK = sectionPk, OBJ_Project_FK = projectPk, OBJ_Key = "A-B", OBJ_FromNode_REF = fromNode, OBJ_ToNode_REF = toNode, OBJ_Offset = 0.5m, OBJ_ToHorizontalOffset = 0.2m });
                c.SECINSP.AddObject(new SECINSP { INS_PK = inspectionPk, INS_Section_FK = sectionPk, INS_InspectionDir = 1, INS_StartDate = new DateTime(2024, 5, 1) });
            });
            project.UserDatabase.Commit();
            handler = Measurement3DDatabaseHandler.Reinitialize(() => project.UserDatabase, null, new TemplateProvider(() => project.CurrentTemplateNode));
        }

        [Fact]
        public void ForwardMeasurementIsBackedUpSavedAndReadBack()
        {
            var measurement = new Measurement3D(null, true, fromNode) { InspectionFk = inspectionPk, Date = DateTime.Now, StartOffset = 0.3, EndOffset = 0.8 };
            measurement.Start(0, new Point3D(10, 20, 98));
            measurement.Update(1, new Point3D(11, 20, 98));

            Guid pk = handler.AddMeasurementToDB(measurement, "A-B");
            handler.SaveMeasurement(pk, new List<Point3D> { new Point3D(10, 20, 98), new Point3D(11, 20, 98), new Point3D(13, 20, 97.9) }, true);

            Assert.Single(Directory.GetDirectories(Path.Combine(folder, "Backup")));
            SECMES stored = project.UserDatabase.ExecuteFunc(c => c.SECMES.Single(m => m.MES_PK == pk));
            Assert.Equal("3DGS", stored.MES_Type);
            Assert.Equal("forward", stored.MES_Method);
            Assert.NotNull(stored.MES_TimeEnd);
            Measurement3D readBack = handler.GetMeasurements(sectionPk).Single();
            Assert.Equal(pk, readBack.PK);
            Assert.True(readBack.IsForward);
            Assert.Equal(3, readBack.GetCurrentMeasurementPoints().Count);
            Assert.Equal(97.9, readBack.GetCurrentMeasurementPoints().Values.Last().Z, 6);
            Assert.Equal(stored.MES_PK, handler.GetLastForwardMeasurement(inspectionPk).MES_PK);

            handler.DeleteMeasurement(pk);
            Assert.Empty(handler.GetMeasurements(sectionPk));
        }

        [Fact]
        public void ChamberLevelEditMovesTheChamberPointAndAnnouncesIt()
        {
            var heard = new List<Messages>();
            NewMessageHandler listener = (sender, message, args) => heard.Add(message);
            Messaging.NewMessage += listener;
            try
            {
                handler.SetNodeChamberZ(toNode, 96.5);
            }
            finally
            {
                Messaging.NewMessage -= listener;
            }

            Node node = handler.GetNode(toNode);
            Assert.Equal(99, node.CoverZ);
            Assert.Equal(96.5, node.ChamberZ);
            Assert.Contains(Messages.NodeCoordinatesChanged, heard);
            // Only the shape changed: no protected column, so no audit entry.
            Assert.Empty(project.UserDatabase.ExecuteFunc(c => c.USRLOG.ToArray()));
        }

        [Theory]
        [InlineData("to", 0.2)]
        [InlineData("from", 0.5)]
        [InlineData("other", 0.5)]
        [InlineData("none", 0.0)]
        public void OffsetOfAnEndFallsBackToTheSectionOffsetAndNoNodeGivesZero(string end, double expected)
        {
            Guid? node = end == "to" ? toNode : end == "from" ? fromNode : end == "other" ? Guid.NewGuid() : (Guid?)null;

            Assert.Equal(expected, handler.GetOffset(sectionPk, node), 6);
        }
    }
}
