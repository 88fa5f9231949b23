/*
 * Runs Measurement3DDatabaseHandler against a real project created in a temporary folder for each
 * test. The constructor seeds the following and commits them: node A as one point at z 100, node B
 * as two points, the section A-B with offsets 0.5 and 0.2, and one inspection. It then builds the
 * handler over that database. The tests save, read back and delete a measurement, and drive the
 * measurement wizard end to end with a simulated counter and sensor. They also edit a chamber
 * level and check how end offsets fall back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRiaCOMM_V4;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.Tests;
using ValvaRia.Measurement3D.ViewModel;
using ValvaRia.Measurement3D.VX;
using Xunit;
using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;
using Step = ValvaRia.Measurement3D.ViewModel.MeasurementWizardViewModel.WizardStep;

namespace Measurement3DVX.Tests
{
    public class Measurement3DDatabaseHandlerTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own project folder and
        /// its own keys.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "vx004-" + Guid.NewGuid().ToString("N"));
        private readonly WCProject project;
        private readonly Measurement3DDatabaseHandler handler;
        private readonly Guid fromNode = Guid.NewGuid(), toNode = Guid.NewGuid(), sectionPk = Guid.NewGuid(), inspectionPk = Guid.NewGuid();

        public Measurement3DDatabaseHandlerTests()
        {
            project = WCProject.Create(folder, "P1");
            // TemplateProvider reads CurrentTemplateNode through a lambda, so it sees the template
            // as it is at each call.
            project.CurrentTemplateNode = new WCTemplate();
            Guid projectPk = project.ThisProject.PRJ_PK;
            project.UserDatabase.ExecuteAction(c =>
            {
                // B's first point carries the cover level (z 99) and its second the chamber level
                // (z 97), which is what the chamber-level test expects.
                c.NODE.AddObject(new NODE { OBJ_PK = fromNode, OBJ_Project_FK = projectPk, OBJ_Key = "A", OBJ_Type = "NOD", OBJ_Shape_WKT = "POINT Z (10 20 100)" });
                c.NODE.AddObject(new NODE { OBJ_PK = toNode, OBJ_Project_FK = projectPk, OBJ_Key = "B", OBJ_Type = "NOD", OBJ_Shape_WKT = "MULTIPOINT Z ((30 20 99), (30 20 97))" });
                c.SECTION.AddObject(new SECTION { OBJ_PK = sectionPk, OBJ_Project_FK = projectPk, OBJ_Key = "A-B", OBJ_FromNode_REF = fromNode, OBJ_ToNode_REF = toNode, OBJ_Offset = 0.5m, OBJ_ToHorizontalOffset = 0.2m });
                c.SECINSP.AddObject(new SECINSP { INS_PK = inspectionPk, INS_Section_FK = sectionPk, INS_InspectionDir = 1, INS_StartDate = new DateTime(2024, 5, 1) });
            });
            // The rows are committed before the handler is built, so it reads them from the
            // database.
            project.UserDatabase.Commit();
            handler = Measurement3DDatabaseHandler.Reinitialize(() => project.UserDatabase, null, new TemplateProvider(() => project.CurrentTemplateNode));
        }

        [Fact]
        public void ForwardMeasurementIsBackedUpSavedAndReadBack()
        {
            // The true argument gives a forward measurement, and IsForward confirms this after the
            // read-back.
            var measurement = new Measurement3D(null, true, fromNode) { InspectionFk = inspectionPk, Date = DateTime.Now, StartOffset = 0.3, EndOffset = 0.8 };
            measurement.Start(0, new Point3D(10, 20, 98));
            measurement.Update(1, new Point3D(11, 20, 98));

            Guid pk = handler.AddMeasurementToDB(measurement, "A-B");
            // After this save with true, the stored row has MES_TimeEnd set.
            handler.SaveMeasurement(pk, new List<Point3D> { new Point3D(10, 20, 98), new Point3D(11, 20, 98), new Point3D(13, 20, 97.9) }, true);

            // Saving made exactly one backup folder under the project's Backup folder.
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
        public void WizardRunsWithTheSimulatedSensorFromCalibrationToSaveIntoTheProject()
        {
            // The program's joining: 030's wizard and poller over this handler, the simulated sensor as the device.
            var osd = new OsdDevice();
            var sensor = new SimulatedGeoSensor();
            var messages = new RecordingMessageHandler();
            var gis = new StraightSectionGis { UpstreamPk = fromNode, DownstreamPk = toNode };
            // DeviceInterfaceFactory settings are static, so they are set before the wrapper is
            // created and apply to the whole process.
            DeviceInterfaceFactory.SelectedDevice = ValvaRiaCOMM.Devices.Simulator;
            DeviceInterfaceFactory.SimulatedSensor = sensor;
            // GeoSensorWrapper keeps a single reinitialized instance, and DisposeInstance in
            // finally clears it for the next test.
            var wrapper = GeoSensorWrapper.Reinitialize(Logger.Get<Measurement3DDatabaseHandlerTests>(), new ValvaRiaCOMM(osd), messages, handler, gis);
            try
            {
                var vm = MeasurementWizardViewModel.Reinitialize(handler, messages, wrapper, gis, new NoValidation(), new IdentityTemplate(), new Settings());
                vm.Section = handler.GetSectionById(sectionPk);
                var calibration = new CalibrationViewModel(messages, wrapper);
                calibration.StartCalibration();
                // EndCalibration(0) completes the calibration started above, which ends its
                // in-progress state.
                messages.EndCalibration(0);
                Assert.False(calibration.IsCalibrationInProgress);

                var insertion = vm.GetInsertionViewModel();
                insertion.IsInsertedAtDownstreamNode = false;
                insertion.IsForward = true;
                // Each Execute is expected to advance exactly one step. The offset 0.5 is set just
                // before leaving OffsetAndPreset, and it is read back later as StartOffset.
                foreach (var step in new[] { Step.Validation, Step.OffsetAndPreset, Step.DirectionClock, Step.Measurement })
                {
                    if (step == Step.DirectionClock) vm.StartOffsetAndCameraPresetModel.Offset = 0.5;
                    vm.nextStepCommand.Execute(null);
                    Assert.Equal(step, vm.CurrentStep);
                }
                vm.GetDirectionClockViewModel();
                vm.startMeasurementCommand.Execute(null);
                Guid pk = vm.MeasurementPK.Value;
                // A row with no stored values yet parses the fallback as one point, so the counts
                // 2 and 3 are reached only by real saves.
                Func<int> storedPoints = () => ShapeWKT.Parse(project.UserDatabase.ExecuteFunc(c => c.SECMES.Single(m => m.MES_PK == pk)).MES_TxtValues ?? "POINT Z (0 0 0)").Points.Count;
                // Each move waits for the poll to store one more point before the next change, so
                // the heading change affects only the last leg.
                MoveTo(osd, 4, () => storedPoints() == 2);
                sensor.Heading = 90;
                MoveTo(osd, 6, () => storedPoints() == 3);
                vm.stopMeasurementCommand.Execute(null);
                // After stopping, the node type and then the end offset 0.4 are set, each followed
                // by one step forward.
                vm.GetNodeTypeSelectionModel(new Settings()).SelectedNodeType = "NOD";
                vm.nextStepCommand.Execute(null);
                vm.EndOffsetAndCameraPresetModel.Offset = 0.4;
                vm.nextStepCommand.Execute(null);
                // Node A's stored cover (100) is off the one the run implies (pipe at 100 plus the default node height): asked next.
                Assert.Equal(Step.UpdateZLevelOfEndNodeQuestion, vm.CurrentStep);

                SECMES stored = project.UserDatabase.ExecuteFunc(c => c.SECMES.Single(m => m.MES_PK == pk));
                Assert.Equal(inspectionPk, stored.MES_Inspection_FK);
                Assert.NotNull(stored.MES_TimeEnd);
                // The end offset 0.4 has replaced the section's seeded 0.2.
                Assert.Equal(0.4m, project.UserDatabase.ExecuteFunc(c => c.SECTION.Single(x => x.OBJ_PK == sectionPk)).OBJ_ToHorizontalOffset);
                Measurement3D readBack = handler.GetMeasurements(sectionPk).Single();
                Assert.True(readBack.IsForward);
                Assert.Equal(fromNode, readBack.StartNodePK);
                Assert.Equal(0.5, readBack.StartOffset, 6);
                Assert.Equal(0.4, readBack.EndOffset, 6);
                var points = readBack.GetCurrentMeasurementPoints().Values.ToList();
                // 0.5 in from the upstream node, 4 north, then 2 east after the sensor turned.
                Assert.Equal(new Point3D(0, 0.5, 100), points[0]);
                Assert.Equal(new Point3D(0, 4.5, 100), points[1]);
                Assert.Equal(2, points[2].X, 6);
                Assert.Equal(4.5, points[2].Y, 6);
            }
            finally
            {
                // This runs even when an assert fails, so the static wrapper is cleared.
                GeoSensorWrapper.DisposeInstance();
            }
        }

        /// <summary>Moves the camera; the wrapper's 200 ms poll reads counter and sensor and saves.</summary>
        private static void MoveTo(OsdDevice osd, double distance, Func<bool> saved)
        {
            // Setting Distance is the only input. The loop then checks every 20 ms and fails after
            // 5 s if the expected save has not appeared.
            osd.Distance = distance;
            for (int waited = 0; !saved(); waited += 20)
            {
                Assert.True(waited < 5000, "the 200 ms poll did not deliver");
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void ChamberLevelEditMovesTheChamberPointAndAnnouncesIt()
        {
            var heard = new List<Messages>();
            NewMessageHandler listener = (sender, message, args) => heard.Add(message);
            // Messaging.NewMessage is static, so the listener is removed in finally to keep it
            // from hearing later tests.
            Messaging.NewMessage += listener;
            try
            {
                // Only B's second point changes, from z 97 to 96.5, while its cover stays at 99.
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
            // Maps the case name to the section's end node, its start node, an unrelated node, or
            // no node.
            Guid? node = end == "to" ? toNode : end == "from" ? fromNode : end == "other" ? Guid.NewGuid() : (Guid?)null;

            // The end node gives the section's end offset 0.2, the start node and an unknown node
            // both give its offset 0.5, and null gives 0.
            Assert.Equal(expected, handler.GetOffset(sectionPk, node), 6);
        }
    }
}
