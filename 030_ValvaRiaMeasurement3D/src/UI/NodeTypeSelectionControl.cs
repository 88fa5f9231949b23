/*
 * Binds two drop-down lists, a check box and a text box to a node type selection view model.
 * UpdateViewModel fills the labels and lists from the view model, selects the first entries, and
 * syncs the remaining fields by calling the property-changed handler directly, then subscribes.
 * From then on, control events write into the view model, and the view model's PropertyChanged
 * updates visibility, the name text and the check box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValvaRia.Measurement3D.UI
{
    public partial class NodeTypeSelectionControl : UserControl
    {
        private ViewModel.NodeTypeSelectionViewModel viewModel;

        public NodeTypeSelectionControl()
        {
            InitializeComponent();
        }
        internal ViewModel.NodeTypeSelectionViewModel ViewModel
        {
            get { return this.viewModel; }
            set { this.UpdateViewModel(value); }
        }
        private void UpdateViewModel(ViewModel.NodeTypeSelectionViewModel viewModel)
        {
            if (this.viewModel != null)
            {
                this.viewModel.PropertyChanged -= this.ViewModel_PropertyChanged;
            }

            this.viewModel = viewModel;

            if (viewModel != null)
            {
                this.connectionTypeLabel.Text = viewModel.ConnectionTypeLabelText;
                this.objTypeLabel.Text = viewModel.NodeTypeLabelText;

                this.connectionTypeComboBox.Items.Clear();
                this.connectionTypeComboBox.Items.AddRange(viewModel.ConnectionTypes);
                this.objTypeComboBox.Items.Clear();
                this.objTypeComboBox.Items.AddRange(viewModel.NodeTypes);

                // Setting index 0 fires SelectedValueChanged. Because the field is already
                // assigned, the first entries are written into the view model as SelectedNodeType
                // and SelectedConnectionType.
                if (this.objTypeComboBox.Items.Count > 0)
                {
                    this.objTypeComboBox.SelectedIndex = 0;
                }

                if (this.connectionTypeComboBox.Items.Count > 0)
                {
                    this.connectionTypeComboBox.SelectedIndex = 0;
                }

                this.connectionTypeComboBox.Visible = viewModel.ConnectionTypeSelectionVisible;
                this.connectionTypeLabel.Visible = viewModel.ConnectionTypeSelectionVisible;

                // These calls run the handler for each watched property name so the controls match
                // the view model before subscribing. The subscription comes last, so the writes
                // made above do not reach this handler through the event.
                ViewModel_PropertyChanged(this, new PropertyChangedEventArgs("SelectedNodeType"));
                ViewModel_PropertyChanged(this, new PropertyChangedEventArgs("EndNodeKey"));
                ViewModel_PropertyChanged(this, new PropertyChangedEventArgs("UpdateEndNodeKey"));

                viewModel.PropertyChanged += this.ViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Reacts only to SelectedNodeType, EndNodeKey and UpdateEndNodeKey; other property names
        /// are ignored.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedNodeType")
            {
                this.connectionTypeComboBox.Visible = viewModel.ConnectionTypeSelectionVisible;
                this.connectionTypeLabel.Visible = viewModel.ConnectionTypeSelectionVisible;
            }
            if (e.PropertyName == "EndNodeKey")
            {
                this.updatedNodeNameTextBox.Text = viewModel.EndNodeKey;
            }

            if (e.PropertyName == "UpdateEndNodeKey")
            {
                // Setting Checked here also fires CheckedChanged, which writes the same value back
                // to the view model.
                this.updateNodeNameCheckBox.Checked = viewModel.UpdateEndNodeKey;
                // The name box is editable only while the check box is ticked.
                this.updatedNodeNameTextBox.Enabled = this.updateNodeNameCheckBox.Checked;
            }
        }

        private void objTypeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (viewModel != null)
            {
                // With nothing selected, null is passed to the view model.
                this.viewModel.SelectedNodeType = this.objTypeComboBox.SelectedItem?.ToString();
            }
        }

        private void connectionTypeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (viewModel != null)
            {
                this.viewModel.SelectedConnectionType = this.connectionTypeComboBox.SelectedItem?.ToString();
            }
        }

        private void updateNodeNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.viewModel.UpdateEndNodeKey = this.updateNodeNameCheckBox.Checked;
        }

        private void updatedNodeNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke is copied to EndNodeKey, not only the final text.
            this.viewModel.EndNodeKey = this.updatedNodeNameTextBox.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
