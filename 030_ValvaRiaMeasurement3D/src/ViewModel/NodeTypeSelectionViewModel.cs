/*
 * Collects the far end node's type, connection type and key for the measurement into a
 * NodeTypeSelectionModel. The user picks display values from the template's lists; each setter
 * keeps that display value here and stores the template's code value in the model. The constructor
 * takes as end node whichever of upstream and downstream is not the start node, seeds the old and
 * new key with its key, and starts the update choice from the settings, to which later changes are
 * written back.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.ViewModel
{
    /// <summary>
    /// Type, connection type and key of the node at the far end of the measurement. The lists and
    /// labels come from the template; the choices are stored in template values.
    /// </summary>
    public class NodeTypeSelectionViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Only a connection node carries a connection type.
        /// </summary>
        private const string ConnectionNodeType = "CON";

        private readonly ITemplateProvider templateProvider;
        private readonly NodeTypeSelectionModel model;
        private readonly ISettingsProvider settingsProvider;
        /// <summary>
        /// These two fields hold the values as picked from the lists; the model holds their
        /// template codes instead.
        /// </summary>
        private string selectedNodeType;
        private string selectedConnectionType;

        public NodeTypeSelectionViewModel(ITemplateProvider templateProvider, NodeTypeSelectionModel model,
            IMeasurement3DDatabaseHandler dbHandler, MeasurementWizardViewModel parentViewModel, ISettingsProvider settingsProvider)
        {
            this.templateProvider = templateProvider;
            this.model = model;
            this.settingsProvider = settingsProvider;

            // If the start node is the upstream node the end is the downstream node; in every
            // other case, a null start node included, it is the upstream node.
            var endNode = parentViewModel.StartNode == parentViewModel.UpstreamNode ? parentViewModel.DownstreamNode : parentViewModel.UpstreamNode;
            // OldNodeKey keeps the key as it was; EndNodeKey later changes only NewNodeKey, so the
            // two can be compared afterwards.
            this.model.OldNodeKey = endNode?.Key;
            this.model.NewNodeKey = endNode?.Key;
            // Without settings the update choice starts as false.
            this.model.UpdateNodeKey = settingsProvider?.UpdateEndNodeAfterMeasurement ?? false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string NodeTypeLabelText => this.templateProvider.NodeObjTypeFieldLabel;

        public string ConnectionTypeLabelText => this.templateProvider.NodeConnectionTypeFieldLabel;

        public string[] NodeTypes => this.templateProvider.NodeObjTypeAvailableOptions();

        public string[] ConnectionTypes => this.templateProvider.NodeConnectionTypeAvailableOptions();

        /// <summary>
        /// Compares the model's template code, not the picked display value, with the code
        /// constant; the SelectedNodeType setter notifies only its own name, so a view must re-read
        /// this after a node type change.
        /// </summary>
        public bool ConnectionTypeSelectionVisible => this.model.SelectedNodeType == ConnectionNodeType;

        public string SelectedNodeType
        {
            get => this.selectedNodeType;
            set
            {
                this.selectedNodeType = value;
                // A null choice clears the model value without asking the template for a code.
                this.model.SelectedNodeType = value == null ? null : this.templateProvider.GetNodeObjTypeValueForUserValue(value);
                this.OnPropertyChanged();
            }
        }

        public string SelectedConnectionType
        {
            get => this.selectedConnectionType;
            set
            {
                this.selectedConnectionType = value;
                // Stored whatever the node type is; only ConnectionTypeSelectionVisible ties it to
                // a connection node.
                this.model.SelectedConnectionType = value == null ? null : this.templateProvider.GetNodeConnectionTypeValueForUserValue(value);
                this.OnPropertyChanged();
            }
        }

        public string EndNodeKey
        {
            get => this.model.NewNodeKey;
            set
            {
                // Notifies only when the key text differs from the current new key.
                if (this.model.NewNodeKey != value)
                {
                    this.model.NewNodeKey = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The choice is remembered in the settings for the next measurement.
        /// </summary>
        public bool UpdateEndNodeKey
        {
            get => this.model.UpdateNodeKey;
            set
            {
                if (this.model.UpdateNodeKey != value)
                {
                    this.model.UpdateNodeKey = value;
                    // Without settings the choice lives only in the model for this measurement.
                    if (this.settingsProvider != null)
                    {
                        this.settingsProvider.UpdateEndNodeAfterMeasurement = value;
                    }
                    this.OnPropertyChanged();
                }
            }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
