using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.ViewModel;
using ValvaRia.Measurement3D.VX;

namespace Measurement3DExample
{
    /// <summary>
    /// The host's side of the wizard: the map and the program it would be part of. Sections are
    /// chosen here, the measurement taken as section shape is written into the project, and a 3D
    /// measurement started by the wizard starts the simulated run.
    /// </summary>
    internal class HostMessageHandler : IVxMessageHandler
    {
        private readonly Measurement3DDatabaseHandler database;
        private readonly ProjectGisDataProvider gis;
        private readonly SimulatedRun run;

        public HostMessageHandler(Measurement3DDatabaseHandler database, ProjectGisDataProvider gis, SimulatedRun run)
        {
            this.database = database;
            this.gis = gis;
            this.run = run;
        }

        public event SectionChangedEventHandler SectionChanged;
        public event InspectionChangedEventHandler InspectionChanged;
        public event MeasurementStoppedEventHandler MeasurementStopped;
        public event CalibrationEndEventHandler CalibrationEnd;
        public event DistanceChangedEventHandler DistanceChanged;
        public event ObservationChangedEventHandler ObservationChanged;
        public event NodeChangedEventHandler NodeChanged;
        public event MeasurementChangedEventHandler MeasurementAdded;
        public event MeasurementChangedEventHandler MeasurementDeleted;

        public MeasurementWizardViewModel Wizard { get; set; }

        /// <summary>The measurement last taken as the section's shape.</summary>
        public Guid? SavedMeasurement { get; private set; }

        /// <summary>What the map does when the user selects a section.</summary>
        public void SelectSection(Guid sectionPk) => SectionChanged?.Invoke(database.GetSectionById(sectionPk));

        public void SelectMeasurementAsSectionShape(Guid measurementPk, SelectMeasurementAsSectionShapeArgs args = null)
        {
            Guid sectionPk = Wizard.Section.PK;
            var measurement = database.GetMeasurements(sectionPk).FirstOrDefault(m => m.PK == measurementPk);
            string shape = measurement == null ? null : LineStringShape.Create(measurement.GetCurrentMeasurementPoints().Values)?.ToWKTString();
            if (shape == null)
            {
                Console.WriteLine("Measurement " + measurementPk + " has no path to take as the section's shape.");
                return;
            }
            database.UserDatabase.ExecuteAction(context =>
            {
                context.SECTION.First(s => s.OBJ_PK == sectionPk).OBJ_Shape_WKT = shape;
                context.SaveAndSendMessages();
            });
            SavedMeasurement = measurementPk;
            Console.WriteLine("Section " + Wizard.Section.Key + " takes measurement " + measurementPk + " as its shape.");
        }

        /// <summary>The simulated sensor reports true headings: its calibration ends at the heading it reads.</summary>
        public void StartCalibration() => CalibrationEnd?.Invoke(run.Sensor.Heading);

        public void CancelCalibration() { }

        public void SelectDirection(double angle, Guid nodePk, string position = null) =>
            Console.WriteLine($"Map: start direction {angle:0}° at node {database.GetNode(nodePk)?.Key}");

        public void StopSelectingDirection() { }

        public void PromptUserToDrawNodeInMap(Guid endNode) => Console.WriteLine($"Map: draw node {database.GetNode(endNode)?.Key}");

        public void PromptUserToShiftNodeInMap(Guid endNode) => Console.WriteLine($"Map: shift node {database.GetNode(endNode)?.Key}");

        /// <summary>
        /// The device is pushed from where the wizard starts the path (the node it went in at, moved
        /// by the start offset) straight to the other node (forward runs count up to that length),
        /// or pulled back to the node it went in at (backward runs count down to 0).
        /// </summary>
        public void Start3DMeasurement()
        {
            Section section = Wizard.Section;
            Guid insertionNode = (Wizard.IsInsertedAtDownstreamNode == true ? section.DownstreamNodeFK : section.UpstreamNodeFK).Value;
            Vector3D direction = gis.GetSectionDirectionAtNode(section.PK, insertionNode);
            if (Wizard.IsForward != false)
            {
                Guid endNode = (insertionNode == section.UpstreamNodeFK ? section.DownstreamNodeFK : section.UpstreamNodeFK).Value;
                gis.TryGetSectionStartingPoint(section.PK, endNode, true, 0, out Point3D end);
                direction = end - Wizard.Measurement3D.GetCurrentMeasurementPoints()[0];
            }
            run.Start(direction.GetAngleXY(), direction.GetAngleZ(), Wizard.IsForward == false ? 0 : direction.Length);
        }

        public void Stop3DMeasurement() => run.Stop();
    }

    /// <summary>The inspection checked before a measurement: it must exist and belong to the section.</summary>
    internal class ProjectValidationHandler : IValidationHandler
    {
        private readonly Measurement3DDatabaseHandler database;

        public ProjectValidationHandler(Measurement3DDatabaseHandler database)
        {
            this.database = database;
        }

        public bool CanValidationBePerformed(out string reason)
        {
            reason = WCProject.CurrentProject == null ? "No project is open." : null;
            return reason == null;
        }

        public bool Validate(Guid sectionPk, Guid inspPk, out bool hasErrors, out bool hasWarnings)
        {
            SECINSP inspection = database.GetInspection(inspPk);
            hasErrors = inspection == null || inspection.INS_Section_FK != sectionPk;
            hasWarnings = inspection?.INS_StartDate == null;
            return !hasErrors;
        }

        public void ShowValidationResult(Guid inspPk) => Console.WriteLine("Validation: inspection " + inspPk + " has errors or warnings.");
    }

    internal class HostSettings : ISettingsProvider
    {
        public bool ShowLateralNearbyPopup => false;

        public bool UpdateEndNodeAfterMeasurement { get; set; }
    }

    /// <summary>The program's licence, as the licensing client finds it.</summary>
    internal class HostLicenseProvider : ILicenseProvider
    {
        public bool HasLicenseFor(int featureNumber)
        {
            using (var license = new TORLATIXLicense(Application.ProductVersion))
            {
                return license.CheckFeature(featureNumber).Value == LicResult.OK;
            }
        }
    }
}
