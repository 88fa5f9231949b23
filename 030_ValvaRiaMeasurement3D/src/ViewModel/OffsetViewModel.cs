/*
 * Edits the offset and camera preset of one end of the section, writing straight to an
 * OffsetAndCameraPreset model. The constructor picks the node, the start node or else the other
 * end, reads that end's stored offset from the GIS data for a connector node or from the database
 * otherwise, and copies it into the model only when it is positive. Zero, negative or failed
 * lookups therefore keep the model's own offset. Each setter notifies only when the value changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.ViewModel
{
    /// <summary>
    /// Offset and camera preset at the start or the end node. The offset starts with the value
    /// stored for that end of the section (for a connector node: the lateral offset from the map).
    /// </summary>
    public class OffsetViewModel : INotifyPropertyChanged
    {
        private readonly OffsetAndCameraPreset model;

        public OffsetViewModel(OffsetAndCameraPreset model, MeasurementWizardViewModel parentViewModel, bool isStart,
            IGisDataProvider gisDataProvider, IMeasurement3DDatabaseHandler dbHandler)
        {
            this.model = model;
            this.IsStart = isStart;

            var section = parentViewModel.Section;
            // For the end node: downstream when the start is upstream, upstream in every other
            // case.
            var node = isStart ? parentViewModel.StartNode
                : (parentViewModel.StartNode == parentViewModel.UpstreamNode ? parentViewModel.DownstreamNode : parentViewModel.UpstreamNode);
            if (section == null || node == null)
            {
                // Without a section or node the model keeps its values and no lookup is made.
                return;
            }

            double storedOffset;
            if (node.IsConnectorNode)
            {
                if (!gisDataProvider.TryGetLateralOffset(section.PK, node.PK, out storedOffset))
                {
                    // A failed lookup counts as 0, which the check below then skips.
                    storedOffset = 0;
                }
            }
            else
            {
                storedOffset = dbHandler.GetOffset(section.PK, node.PK);
            }

            // For example a stored 0.35 replaces the model's offset, while 0 keeps whatever the
            // model already holds.
            if (storedOffset > 0)
            {
                this.model.Offset = storedOffset;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsStart { get; }

        public double Offset
        {
            get => this.model.Offset;
            set
            {
                // An exact comparison on double, so any difference at all writes and notifies.
                if (this.model.Offset != value)
                {
                    this.model.Offset = value;
                    this.OnPropertyChanged();
                }
            }
        }

        public double CameraPreset
        {
            get => this.model.CameraPreset;
            set
            {
                if (this.model.CameraPreset != value)
                {
                    this.model.CameraPreset = value;
                    this.OnPropertyChanged();
                }
            }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
