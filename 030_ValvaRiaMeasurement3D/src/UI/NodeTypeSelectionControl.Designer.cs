namespace ValvaRia.Measurement3D.UI
{
    partial class NodeTypeSelectionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.objTypeComboBox = new System.Windows.Forms.ComboBox();
            this.connectionTypeComboBox = new System.Windows.Forms.ComboBox();
            this.objTypeLabel = new System.Windows.Forms.Label();
            this.connectionTypeLabel = new System.Windows.Forms.Label();
            this.updateNodeNameCheckBox = new System.Windows.Forms.CheckBox();
            this.updatedNodeNameTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // objTypeComboBox
            // 
            this.objTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.objTypeComboBox.FormattingEnabled = true;
            this.objTypeComboBox.Location = new System.Drawing.Point(3, 38);
            this.objTypeComboBox.Name = "objTypeComboBox";
            this.objTypeComboBox.Size = new System.Drawing.Size(300, 21);
            this.objTypeComboBox.TabIndex = 0;
            this.objTypeComboBox.SelectedValueChanged += new System.EventHandler(this.objTypeComboBox_SelectedValueChanged);
            // 
            // connectionTypeComboBox
            // 
            this.connectionTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.connectionTypeComboBox.FormattingEnabled = true;
            this.connectionTypeComboBox.Location = new System.Drawing.Point(3, 83);
            this.connectionTypeComboBox.Name = "connectionTypeComboBox";
            this.connectionTypeComboBox.Size = new System.Drawing.Size(300, 21);
            this.connectionTypeComboBox.TabIndex = 1;
            this.connectionTypeComboBox.SelectedValueChanged += new System.EventHandler(this.connectionTypeComboBox_SelectedValueChanged);
            // 
            // objTypeLabel
            // 
            this.objTypeLabel.AutoSize = true;
            this.objTypeLabel.Location = new System.Drawing.Point(4, 22);
            this.objTypeLabel.Name = "objTypeLabel";
            this.objTypeLabel.Size = new System.Drawing.Size(57, 13);
            this.objTypeLabel.TabIndex = 2;
            this.objTypeLabel.Text = "OBJ_Type";
            // 
            // connectionTypeLabel
            // 
            this.connectionTypeLabel.AutoSize = true;
            this.connectionTypeLabel.Location = new System.Drawing.Point(4, 68);
            this.connectionTypeLabel.Name = "connectionTypeLabel";
            this.connectionTypeLabel.Size = new System.Drawing.Size(111, 13);
            this.connectionTypeLabel.TabIndex = 3;
            this.connectionTypeLabel.Text = "OBJ_ConnectionType";
            // 
            // updateNodeNameCheckBox
            // 
            this.updateNodeNameCheckBox.AutoSize = true;
            this.updateNodeNameCheckBox.Location = new System.Drawing.Point(7, 132);
            this.updateNodeNameCheckBox.Name = "updateNodeNameCheckBox";
            this.updateNodeNameCheckBox.Size = new System.Drawing.Size(134, 17);
            this.updateNodeNameCheckBox.TabIndex = 4;
            this.updateNodeNameCheckBox.Text = "Change node name to:";
            this.updateNodeNameCheckBox.UseVisualStyleBackColor = true;
            this.updateNodeNameCheckBox.CheckedChanged += new System.EventHandler(this.updateNodeNameCheckBox_CheckedChanged);
            // 
            // updatedNodeNameTextBox
            // 
            this.updatedNodeNameTextBox.Location = new System.Drawing.Point(4, 155);
            this.updatedNodeNameTextBox.Name = "updatedNodeNameTextBox";
            this.updatedNodeNameTextBox.Size = new System.Drawing.Size(296, 20);
            this.updatedNodeNameTextBox.TabIndex = 5;
            this.updatedNodeNameTextBox.TextChanged += new System.EventHandler(this.updatedNodeNameTextBox_TextChanged);
            // 
            // NodeTypeSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.updatedNodeNameTextBox);
            this.Controls.Add(this.updateNodeNameCheckBox);
            this.Controls.Add(this.connectionTypeLabel);
            this.Controls.Add(this.objTypeLabel);
            this.Controls.Add(this.connectionTypeComboBox);
            this.Controls.Add(this.objTypeComboBox);
            this.Name = "NodeTypeSelectionControl";
            this.Size = new System.Drawing.Size(306, 188);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox objTypeComboBox;
        private System.Windows.Forms.ComboBox connectionTypeComboBox;
        private System.Windows.Forms.Label objTypeLabel;
        private System.Windows.Forms.Label connectionTypeLabel;
        private System.Windows.Forms.CheckBox updateNodeNameCheckBox;
        private System.Windows.Forms.TextBox updatedNodeNameTextBox;
    }
}
