/*
 * Exposes the insertion choices of the preview step as nullable flags that read and write straight
 * through to an InsertionModel, and passes the upstream and downstream nodes through from the
 * wizard. Each setter writes and raises PropertyChanged only when the value actually changes, so
 * setting the same value again is silent. A null value is a valid state, which the wizard form
 * shows as an unchecked pair of radio buttons.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.ViewModel
{
    /// <summary>
    /// The insertion choices of the preview step: which node the device goes in at and in which
    /// direction it measures. The values live in the shared InsertionModel.
    /// </summary>
    public class InsertionViewModel : INotifyPropertyChanged
    {
        private readonly MeasurementWizardViewModel parentViewModel;
        private readonly InsertionModel model;

        public InsertionViewModel(MeasurementWizardViewModel parentViewModel, InsertionModel model)
        {
            this.parentViewModel = parentViewModel;
            this.model = model;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Models.Node UpstreamNode => this.parentViewModel.UpstreamNode;

        public Models.Node DownstreamNode => this.parentViewModel.DownstreamNode;

        public bool? IsInsertedAtDownstreamNode
        {
            get => this.model.IsFromDownStreamNode;
            set
            {
                // The comparison is on bool?, so going from null to false counts as a change and
                // notifies.
                if (this.model.IsFromDownStreamNode != value)
                {
                    this.model.IsFromDownStreamNode = value;
                    this.OnPropertyChanged();
                }
            }
        }

        public bool? IsInsertedAtParentsDownstreamNode
        {
            get => this.model.IsParentFromDownStreamNode;
            set
            {
                if (this.model.IsParentFromDownStreamNode != value)
                {
                    // Same write-on-change rule as the other two flags, for the parent pipe's
                    // insertion node.
                    this.model.IsParentFromDownStreamNode = value;
                    this.OnPropertyChanged();
                }
            }
        }

        public bool? IsForward
        {
            get => this.model.IsForward;
            set
            {
                if (this.model.IsForward != value)
                {
                    this.model.IsForward = value;
                    this.OnPropertyChanged();
                }
            }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
