/*
 * Runs the 3D measurement wizard against the real GeoSensorWrapper, which polls the OSD counter on
 * its own thread, with a simulated geo-sensor as the 3D device. The constructor builds a two-node
 * section, MH1 upstream and MH2 downstream, and selects the simulator. It creates the shared
 * wrapper and a wizard view model that reaches the wrapper through ObservationPathSensor. Tests
 * drive steps with Next, change the counter or sensor heading, then wait up to 5 s for the poll to
 * store points in MemoryDatabase. Dispose releases the shared wrapper instance, so each test's
 * constructor starts a new one.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core.Logs;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRiaCOMM_V4;
using ValvaRia.Measurement3D.Commands;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.UI;
using ValvaRia.Measurement3D.ViewModel;
using Xunit;
using Step = ValvaRia.Measurement3D.ViewModel.MeasurementWizardViewModel.WizardStep;
using M3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

namespace ValvaRia.Measurement3D.Tests
{
    /// <summary>The host's licence answer: whatever the licensing library says about the feature.</summary>
    internal class LicensingLibraryProvider : ILicenseProvider
    {
        /// <summary>
        /// A licensing object is created for each query, and any result other than OK denies the
        /// feature.
        /// </summary>
        public bool HasLicenseFor(int featureNumber) => new Net(true, "1.0").CheckFeature(featureNumber).Value == LicResult.OK;
    }

    /// <summary>
    /// The wizard as the program joins it: the real GeoSensorWrapper polling an OSD counter through
    /// ValvaRiaCOMM, with the simulated geo-sensor as the 3D device.
    /// </summary>
    public sealed class WizardTests : IDisposable
    {
        private readonly OsdDevice osd = new OsdDevice();
        private readonly SimulatedGeoSensor sensor = new SimulatedGeoSensor();
        private readonly MemoryDatabase db = new MemoryDatabase();
        private readonly RecordingMessageHandler messages = new RecordingMessageHandler();
        private readonly StraightSectionGis gis = new StraightSectionGis();
        /// <summary>
        /// Built in the constructor. Some tests change their flags or levels before driving the
        /// wizard.
        /// </summary>
        private readonly Node upstream, downstream;
        private readonly MeasurementWizardViewModel vm;
        /// <summary>
        /// Kept so tests can flip FromObservations and LookupsFail on the object the view model
        /// actually uses.
        /// </summary>
        private readonly ObservationPathSensor sensorPath;

        public WizardTests()
        {
            upstream = new Node { PK = Guid.NewGuid(), Key = "MH1", HasShape = true };
            // The downstream cover of 102 and the section's ToNodeDepth of 2 are the levels the
            // depth checks below build on.
            downstream = new Node { PK = Guid.NewGuid(), Key = "MH2", HasShape = true, CoverZ = 102 };
            db.Nodes[upstream.PK] = upstream;
            db.Nodes[downstream.PK] = downstream;
            gis.UpstreamPk = upstream.PK;
            gis.DownstreamPk = downstream.PK;
            db.Section = new Section { PK = Guid.NewGuid(), Key = "S1", UpstreamNodeFK = upstream.PK, DownstreamNodeFK = downstream.PK, ToNodeDepth = 2 };
            db.Inspection = new SectionInspection { PK = Guid.NewGuid(), SectionPk = db.Section.PK, InspectionDirection = 1 };

            // These are static settings, so they are set before the wrapper is created and stay in
            // force for every test.
            DeviceInterfaceFactory.SelectedDevice = ValvaRiaCOMM.Devices.Simulator;
            DeviceInterfaceFactory.SimulatedSensor = sensor;
            var wrapper = GeoSensorWrapper.Reinitialize(Logger.Get<WizardTests>(), new ValvaRiaCOMM(osd), messages, db, gis);
            sensorPath = new ObservationPathSensor(wrapper);
            // The view model gets sensorPath, not the raw wrapper; the calibration checks call
            // GeoSensorWrapper.Instance directly.
            vm = MeasurementWizardViewModel.Reinitialize(db, messages, sensorPath, gis, new NoValidation(), new IdentityTemplate(), new Settings());
            vm.Section = db.Section;
        }

        /// <summary>
        /// xUnit creates a new class instance for each test, and this releases the wrapper that
        /// instance's constructor made.
        /// </summary>
        public void Dispose() => GeoSensorWrapper.DisposeInstance();

        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // Checks every 20 ms and fails the test once 5 s have passed without the condition.
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "the 200 ms poll did not deliver");
                Thread.Sleep(20);
            }
        }

        /// <summary>Moves the camera: the wrapper's next poll reads the counter and the sensor.</summary>
        private void MoveTo(double distance, int expectedPoints)
        {
            osd.Distance = distance;
            // Waits until a measurement exists and its stored list has exactly expectedPoints
            // entries; after a start at 0, MoveTo(4, 2) expects the start point plus one.
            WaitFor(() => vm.MeasurementPK != null && db.Points[vm.MeasurementPK.Value].Count == expectedPoints);
        }

        private void Next(Step expected)
        {
            // CanExecute is checked first, so a step that refuses to advance fails here instead of
            // leaving the step unchanged.
            Assert.True(vm.nextStepCommand.CanExecute(null));
            vm.nextStepCommand.Execute(null);
            Assert.Equal(expected, vm.CurrentStep);
        }

        /// <summary>
        /// Inserts at upstream going forward with a start offset of 0.5, starts, moves to 4 heading
        /// north, turns the sensor to 90 and moves to 6. With stop false the run is left in
        /// progress.
        /// </summary>
        private Guid MeasureForward(bool stop = true)
        {
            var insertion = vm.GetInsertionViewModel();
            insertion.IsInsertedAtDownstreamNode = false;
            insertion.IsForward = true;
            Assert.Same(upstream, vm.StartNode);
            Next(Step.Validation);
            Next(Step.OffsetAndPreset);
            vm.StartOffsetAndCameraPresetModel.Offset = 0.5;
            Next(Step.DirectionClock);
            vm.GetDirectionClockViewModel();
            Next(Step.Measurement);

            vm.startMeasurementCommand.Execute(null);
            var pk = vm.MeasurementPK.Value;
            MoveTo(4, 2);
            // Sensor turned to 90 between the two moves.
            sensor.Heading = 90;
            MoveTo(6, 3);
            if (stop)
                vm.stopMeasurementCommand.Execute(null);
            return pk;
        }

        [Fact]
        public void ForwardMeasurement_FromCalibrationToSavedShape()
        {
            // A new wizard opens on InsertionPreview.
            Assert.Equal(Step.InsertionPreview, vm.CurrentStep);
            Assert.True(vm.IsCalibrationAvailable);
            // The heading the program's calibration ends with becomes the sensor's zero.
            sensor.Heading = 37;
            var calibration = new CalibrationViewModel(messages, GeoSensorWrapper.Instance);
            calibration.StartCalibration();
            Assert.True(calibration.IsCalibrationInProgress);
            messages.EndCalibration(0);
            Assert.False(calibration.IsCalibrationInProgress);
            sensor.Heading = 0;
            GeoSensorWrapper.Instance.GetSensorOrientation(out var heading, out _);
            // The zero was set at 37, so a raw heading of 0 reads as 360 - 37 = 323.
            Assert.Equal(323, heading, 6);
            // Recalibrates with the sensor at 0 before measuring, and the points checked below
            // then put the 90-degree leg on +X.
            GeoSensorWrapper.Instance.Calibrate(0);

            var pk = MeasureForward();

            // Start 0.5 in from the upstream node, 4 north, then 2 east after the sensor turned.
            Assert.Contains(pk, db.Finished);
            var points = db.Points[pk];
            // The node start (0,0,100) moved 0.5 along +Y by the start offset.
            Assert.Equal(new Point3D(0, 0.5, 100), points[0]);
            // Counter 4 plus the 0.5 offset gives Y 4.5.
            Assert.Equal(new Point3D(0, 4.5, 100), points[1]);
            // The two further counter units at heading 90 move X by 2 while Y stays at 4.5. Both
            // values are compared to 9 decimals.
            Assert.Equal(2, points[2].X, 9);
            Assert.Equal(4.5, points[2].Y, 9);
            Assert.Contains("Stop3D", messages.Calls);

            // Stopping the run moves the wizard to the choice of end-node type.
            Assert.Equal(Step.EndNodeTypeSelection, vm.CurrentStep);
            var nodeType = vm.GetNodeTypeSelectionModel(new Settings());
            nodeType.SelectedNodeType = "NOD";
            Next(Step.OffsetAndPresetAtEndNode);
            // Advancing applies the chosen type to the end node, MH2.
            Assert.Contains("UpdateNode MH2 NOD", db.Calls);
            vm.EndOffsetAndCameraPresetModel.Offset = 0.4;
            vm.nextStepCommand.Execute(null);

            // On failure the message lists every logged call.
            Assert.True(db.Calls.Contains("SetOffsets 0.5 0.4"), string.Join("|", db.Calls));
            // The expected size of 0.8 is twice the end offset of 0.4 set above.
            Assert.Contains("SetNodeSize MH2 0.8", db.Calls);
            Assert.Contains("SelectShape " + pk, messages.Calls);
            Assert.Equal(Step.MakeBackwardsMeasurementQuestion, vm.CurrentStep);
        }

        [Fact]
        public void InspectionChange_RebuildsAnObservationPathWithoutTheLookupsThatFailed()
        {
            // The run is left in progress, so the inspection changes in the middle of it.
            var pk = MeasureForward(stop: false);
            var measured = db.Points[pk].ToList();
            // The observations lie at 0, 3 and 5 along the path; 5 and the current 6 are looked up
            // again, and the device cannot place either.
            gis.ObservationPath = new[] { new Point3D(0, 0.5, 100), new Point3D(0, 3.5, 100), new Point3D(0, 5.5, 100) };
            sensorPath.FromObservations = true;
            sensorPath.LookupsFail = true;

            vm.Inspection = db.Inspection;

            // The stored points must equal the measured ones: the failed lookups neither add nor
            // remove any.
            Assert.Equal(measured, db.Points[pk]);
        }

        [Fact]
        public void Window_ShowsTheStepAndItsButtonsDriveTheWizard()
        {
            // The licensing library refuses the combine feature here, so the combine button starts
            // disabled.
            using (var form = new MeasurementWizardForm(vm, new Settings(), new LicensingLibraryProvider()))
            {
                form.Show();
                // Searches all child controls, and Single fails unless exactly one control has the
                // name.
                Button Button(string name) => (Button)form.Controls.Find(name, true).Single();
                Assert.Contains("direction it measures", form.stepLabel.Text);
                // Next starts disabled; the two radio buttons set below enable it.
                Assert.False(Button("nextButton").Enabled);
                // Combining is licence-gated: the licensing library refuses it.
                Assert.False(Button("combineButton").Enabled);

                form.upstreamRadioButton.Checked = true;
                form.forwardRadioButton.Checked = true;
                Button("nextButton").PerformClick();
                Assert.Equal(Step.Validation, vm.CurrentStep);
                Assert.Contains("The inspection is valid.", form.textLabel.Text);
                // Back returns one step, from Validation to InsertionPreview.
                Button("backButton").PerformClick();
                Assert.Equal(Step.InsertionPreview, vm.CurrentStep);
                // Four clicks walk to the measurement step, keeping the default offset.
                foreach (var step in new[] { Step.Validation, Step.OffsetAndPreset, Step.DirectionClock, Step.Measurement })
                {
                    Button("nextButton").PerformClick();
                    Assert.Equal(step, vm.CurrentStep);
                }
                Assert.Contains("move the device through the pipe", form.stepLabel.Text);

                Button("startButton").PerformClick();
                var pk = vm.MeasurementPK.Value;
                Assert.True(vm.IsMeasurementInProgress);
                Assert.True(Button("cancelButton").Enabled);
                // Cancelling a running measurement returns to InsertionPreview and deletes the
                // measurement's points.
                Button("cancelButton").PerformClick();
                Assert.Equal(Step.InsertionPreview, vm.CurrentStep);
                Assert.False(db.Points.ContainsKey(pk));
            }
        }

        [Fact]
        public void BackwardRunBackAtZeroWithoutLength_IsCancelledOnTheWindowsThread()
        {
            using (var form = new MeasurementWizardForm(vm, new Settings(), new LicensingLibraryProvider()))
            {
                form.Show();
                var insertion = vm.GetInsertionViewModel();
                insertion.IsInsertedAtDownstreamNode = false;
                insertion.IsForward = false;
                Next(Step.Validation);
                Next(Step.OffsetAndPreset);
                Next(Step.DirectionClock);
                vm.GetDirectionClockViewModel();
                Next(Step.Measurement);
                osd.Distance = 3;
                // Waits until the poll has read 3, so the backward run starts at counter 3.
                WaitFor(() => vm.CurrentDistance == 3);
                var stepThreads = new System.Collections.Concurrent.ConcurrentBag<int>();
                // Records the thread of every change to CurrentStep.
                vm.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(vm.CurrentStep)) stepThreads.Add(Thread.CurrentThread.ManagedThreadId); };

                // The device places no point on the way back, so the run ends at 0 with a path of
                // no length, on the poll's thread.
                vm.startMeasurementCommand.Execute(null);
                var pk = vm.MeasurementPK.Value;
                sensorPath.LookupsFail = true;
                osd.Distance = 0;
                // DoEvents pumps this thread's message queue, so work the poll posts to the form's
                // thread can run during the wait.
                WaitFor(() => { Application.DoEvents(); return vm.CurrentStep == Step.InsertionPreview; });

                Assert.False(db.Points.ContainsKey(pk));
                // Exactly one step change happened, on this test's thread rather than the poll's
                // thread.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, Assert.Single(stepThreads));
            }
        }

        [Fact]
        public void BackwardMeasurement_AndItsCombinationWithTheForwardOne()
        {
            var forwardPk = MeasureForward();
            var forward = vm.Measurement3D;
            Next(Step.OffsetAndPresetAtEndNode);
            vm.nextStepCommand.Execute(null);
            Assert.Equal(Step.MakeBackwardsMeasurementQuestion, vm.CurrentStep);

            // Choosing a backward run goes back to insertion with the downstream node as the
            // start.
            vm.setBackwardMeasurementCommand.Execute(null);
            Assert.Equal(Step.InsertionPreview, vm.CurrentStep);
            Assert.False(vm.IsForward);
            Assert.Same(downstream, vm.StartNode);

            sensor.Heading = 0;
            Next(Step.Validation);
            Next(Step.OffsetAndPreset);
            Next(Step.DirectionClock);
            vm.GetDirectionClockViewModel();
            Next(Step.Measurement);
            vm.startMeasurementCommand.Execute(null);
            var backward = vm.Measurement3D;
            Assert.True(backward.IsBackward);
            Assert.Equal(downstream.PK, backward.StartNodePK);
            // Pulling the camera back to 0 ends the backward run by itself.
            MoveTo(3, 2);
            osd.Distance = 0;
            WaitFor(() => !vm.IsMeasurementInProgress);
            Assert.Contains(backward.PK, db.Finished);
            var backwardPoints = backward.GetCurrentMeasurementPoints();
            // The start offset of 0.5 holds at the downstream node too.
            Assert.Equal(new Point3D(0, 9.5, 100), backwardPoints[6]);
            // Counter 3 is 3 units further toward -Y: Y = 9.5 - 3 = 6.5.
            Assert.Equal(new Point3D(0, 6.5, 100), backwardPoints[3]);
            // Counter 0 gives Y = 9.5 - 6 = 3.5, where the run ended by itself.
            Assert.Equal(new Point3D(0, 3.5, 100), backwardPoints[0]);

            // Combining needs runs inserted at different nodes: the forward one from upstream and
            // one from downstream. Both strategies join them from node to node.
            var fromDownstream = new M3D(Logger.Get<WizardTests>(), true, downstream.PK);
            fromDownstream.Start(0, new Point3D(0, 9.5, 100));
            fromDownstream.Update(4, new Point3D(0, 5.5, 100));
            foreach (ICombineMeasurementStrategy strategy in new ICombineMeasurementStrategy[] { new SimpleCombineMeasurementByConcatenationOfLines(gis), new CombineMeasurementsByMeetingAtMidpointStrategy(gis) })
            {
                var combined = strategy.CombineMeasurements(db.Section, forward, fromDownstream);
                var ordered = combined.GetCurrentMeasurementPoints().OrderBy(p => p.Key).Select(p => p.Value).ToList();
                Assert.True(combined.IsCombined);
                Assert.Equal(upstream.PK, combined.StartNodePK);
                // Both runs start 0.5 in, yet the combined path starts exactly at the upstream
                // node.
                Assert.Equal(new Point3D(0, 0, 100), ordered.First());
                // It also ends exactly at the downstream node.
                Assert.Equal(new Point3D(0, 10, 100), ordered.Last());
            }

            var combine = new CombineMeasurementsCommand(db.Section, new[] { forward, fromDownstream }, db, new LicensingLibraryProvider(), gis);
            // The licence check fails, so the command cannot run.
            Assert.False(combine.CanExecute(null));
            combine.Execute(null);
            // Calling Execute anyway creates nothing and leaves LastCreatedMeasurement at
            // Guid.Empty.
            Assert.Equal(Guid.Empty, combine.LastCreatedMeasurement);
        }

        [Fact]
        public void LateralEntrance_CalibratesToTheClockAndTakesTheSensorHeading()
        {
            // Connector node, virtual node and lateral section together make the wizard go from
            // Validation straight to DirectionClock, skipping the offset step.
            upstream.IsConnectorNode = true;
            upstream.IsVirtualNode = true;
            db.Section.IsLateral = true;
            var insertion = vm.GetInsertionViewModel();
            insertion.IsInsertedAtDownstreamNode = false;
            insertion.IsForward = true;
            Next(Step.Validation);
            Next(Step.DirectionClock);
            var clock = vm.GetDirectionClockViewModel();
            clock.Angle = 0;
            // A clock angle of 0 must give a global angle of 90 here.
            Assert.Equal(90, vm.Direction.GlobalAngle);

            // The sensor is calibrated to the clock's global heading, and the start angle is
            // preselected from the connection observation (the lateral runs north, the main pipe east).
            sensor.Heading = 200;
            Next(Step.LateralStartAngleSelection);
            GeoSensorWrapper.Instance.GetSensorOrientation(out var heading, out _);
            // Although the sensor is at 200, it now reads 90, the clock's global heading.
            Assert.Equal(90, heading, 6);
            Assert.Equal(LateralStartAngle.Angle90, vm.SelectedLateralStartAngle);

            vm.SelectedLateralStartAngle = LateralStartAngle.Free;
            Next(Step.CentraliseCameraInPipe);
            Next(Step.LateralEntranceProcedure);
            sensor.Heading = 170;
            Next(Step.OffsetAndPreset);
            // After calibration 200 reads as 90, so the turn to 170 reads as 90 - 30 = 60. With
            // the Free start angle, that becomes the direction.
            Assert.Equal(60, vm.Direction.Angle, 6);
        }

        [Fact]
        public void EndNodeZ_AndPipeDepth_AreAdjustedFromTheMeasurement()
        {
            // The upstream cover is set to 105, away from the 102 the adjustment should choose.
            upstream.CoverZ = 105;
            var pk = MeasureForward();
            var model = new AdjustZLevelOfEndNodeModel { Section = db.Section, Node = upstream, Measurement3D = vm.Measurement3D, MeasuredAltitudeToPrint = 100 };
            var adjustZ = new AdjustZLevelOfEndNodeCommand(model, db, gis);
            // Measured start and end heights are equal, the lower end lies at 100 and the default
            // node depth is 2: the cover belongs at 102, not 105.
            Assert.True(adjustZ.CanExecute(null));
            adjustZ.Execute(null);
            Assert.Contains("SetNodeZValue MH1 102.00", db.Calls);
            // With the cover moved, the upstream invert is logged at the measured 100.
            Assert.Contains("FromInvert 100.00", db.Calls);

            // Cover 102.5 with a measured altitude of 99.8 gives a depth of 2.70. Invert and
            // chamber move down to 99.80, and the depth to invert is 2.70.
            var depthModel = new AdjustPipeDepthModel { Section = db.Section, Node = new Node { PK = downstream.PK, CoverZ = 102.5, ChamberZ = 100 }, MeasuredAltitudeToPrint = 99.8 };
            new AdjustPipeDepthCommand(depthModel, db).Execute(null);
            Assert.Contains("PipeDepth up=False depth=2.70 invert=99.80 chamber=99.80 toInvert=2.70", db.Calls);

            // Without a chamber level or a measured altitude, the command cannot run.
            var noNodeLevels = new AdjustPipeDepthModel { Section = db.Section, Node = new Node { PK = downstream.PK, CoverZ = 102.5 } };
            Assert.False(new AdjustPipeDepthCommand(noNodeLevels, db).CanExecute(null));
        }
    }
}
