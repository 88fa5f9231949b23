/*
 * Holds the heading the measurement starts in, in a Direction object passed in, and keeps the
 * map's direction marker in step with it. The constructor seeds the direction once from GIS data:
 * a relative angle taken from the parent section at a connector node, otherwise an absolute angle
 * taken from the section direction at the start node, each turned round for the opposite insertion
 * or run. Setting Angle writes to the Direction, notifies and redraws the marker; UseSensorHeading
 * replaces both angles with what the sensor reads.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.ViewModel
{
    /// <summary>
    /// The direction step: the heading the device starts in, shown on the map at the start node.
    /// It starts from the section direction at the start node; at a connector node the heading is
    /// relative to the parent pipe.
    /// </summary>
    public class DirectionClockViewModel : INotifyPropertyChanged
    {
        private readonly IGeoSensorWrapper geoSensorWrapper;
        private readonly IVxMessageHandler messageHandler;
        private readonly MeasurementWizardViewModel parentViewModel;
        /// <summary>
        /// All reads and writes of the angles go to this object, which the caller passes in.
        /// </summary>
        private readonly Direction direction;

        public DirectionClockViewModel(IGeoSensorWrapper geoSensorWrapper, IVxMessageHandler messageHandler,
            MeasurementWizardViewModel parentViewModel, Direction direction, IGisDataProvider gisDataProvider)
        {
            this.geoSensorWrapper = geoSensorWrapper;
            this.messageHandler = messageHandler;
            this.parentViewModel = parentViewModel;
            this.direction = direction;

            var section = parentViewModel.Section;
            var startNode = parentViewModel.StartNode;
            // Without a section or a start node the direction is left exactly as it was passed in.
            if (section != null && startNode != null)
            {
                if (startNode.IsConnectorNode)
                {
                    var parentDirection = gisDataProvider.GetParentSectionDirectionAtConnectorNode(section.PK);
                    // Compared with true, so a null choice counts as upstream; negating the vector
                    // makes it point the opposite way, turning its angle by 180 degrees.
                    if (parentViewModel.IsInsertedAtParentsDownstreamNode == true)
                    {
                        parentDirection = -parentDirection;
                    }
                    this.direction.IsRelative = true;
                    // At a connector node only ParentAngle is seeded; the device's own Angle keeps
                    // its current value.
                    this.direction.ParentAngle = parentDirection.GetAngleXY();
                }
                else
                {
                    // The section direction at a node points into the pipe; a backward run
                    // counts its distance the other way, as StartMeasurementCommand does.
                    var sectionDirection = gisDataProvider.GetSectionDirectionAtNode(section.PK, startNode.PK);
                    // Compared with false, so a null direction counts as forward and keeps the
                    // section direction.
                    if (parentViewModel.IsForward == false)
                    {
                        sectionDirection = -sectionDirection;
                    }
                    this.direction.IsRelative = false;
                    this.direction.Angle = sectionDirection.GetAngleXY();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public double Angle
        {
            get => this.direction.Angle;
            set
            {
                this.direction.Angle = value;
                this.OnPropertyChanged();
                // Every change of Angle redraws the marker; AngleZ changes do not, as the map
                // shows only the heading.
                this.ShowOnMap();
            }
        }

        public double AngleZ
        {
            get => this.direction.AngleZ;
            set
            {
                this.direction.AngleZ = value;
                this.OnPropertyChanged();
            }
        }

        public double GlobalAngle => this.direction.GlobalAngle;

        public bool SensorHeadingAvailable => this.geoSensorWrapper.DeviceSupportsSensorOrientation;

        /// <summary>
        /// Takes the heading and inclination the sensor reads now.
        /// </summary>
        public void UseSensorHeading()
        {
            if (!this.SensorHeadingAvailable)
            {
                return;
            }
            // Does nothing for a device that reports no orientation, as checked above.
            this.geoSensorWrapper.GetSensorOrientation(out var angleXY, out var angleZ);
            this.direction.IsRelative = false;
            this.AngleZ = angleZ;
            // Angle is set last because its setter draws the marker, so the map shows the
            // direction only once IsRelative and AngleZ are already updated.
            this.Angle = angleXY;
        }

        public void ShowOnMap()
        {
            var startNode = this.parentViewModel.StartNode;
            if (startNode != null)
            {
                // The map receives GlobalAngle rather than the stored Angle; without a start node
                // nothing is drawn.
                this.messageHandler.SelectDirection(this.direction.GlobalAngle, startNode.PK);
            }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
