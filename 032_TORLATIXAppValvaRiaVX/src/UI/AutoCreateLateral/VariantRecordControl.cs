/*
 * Shows one editable row of a connection variant, with name pattern and node type text boxes for
 * the lower and upper node and a button that removes the row from its container. The second
 * constructor copies a variant into the boxes, and ToConnectionCondition reads them back as a new
 * ConnectionVariant. Each box carries its translated hint in Tag, and a shared tooltip shows that
 * hint above the box while it has focus.
 */
using System;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure;
using TORLATIX.Core;
using Infragistics.Win;

namespace TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral
{
    public class VariantRecordControl : UserControl
    {
        /// <summary>
        /// Passed as the first argument of every Translation.Txt call in this control.
        /// </summary>
        private const string CLASS_NAME = "PluginAutoCreateConnections.SettingsPanelControl.ConditionRecordControl";
        private System.ComponentModel.IContainer components;
        private TextBox txtUpperNodeType;
        private Infragistics.Win.Misc.UltraButton buttonRemoveCondition;
        /// <summary>
        /// _toolTip is shown and hidden by hand on focus changes; _buttonToolTip is attached to the
        /// remove button.
        /// </summary>
        private ToolTip _toolTip = new ToolTip();
        private ToolTip _buttonToolTip = new ToolTip();

        private TextBox txtUpperNodeNamePattern;
        private TextBox txtLowerNodeNodeType;
        private TextBox txtLowerNodeNamePattern;

        public TextBox UpperNodeTypeBox
        {
            get
            {
                return this.txtUpperNodeType;
            }
        }

        public TextBox LowerNodeNamePatternBox
        {
            get
            {
                return this.txtLowerNodeNamePattern;
            }
        }

        public VariantRecordControl()
        {
            this.InitializeComponent();
            // The hint text is kept in each box's Tag because ShowTooltip reads it from the
            // sender.
            this.txtLowerNodeNamePattern.Tag = Translation.Txt(CLASS_NAME, "txtLowerNodeNamePatternTooltip", "Lower node name pattern");
            this.txtUpperNodeType.Tag = Translation.Txt(CLASS_NAME, "txtUpperNodeNodeTypeTooltip", "Upper node node type");
            this.txtLowerNodeNodeType.Tag = Translation.Txt(CLASS_NAME, "txtLowerNodeNodeTypeTooltip", "Lower node node type");
            this.txtUpperNodeNamePattern.Tag = Translation.Txt(CLASS_NAME, "txtUpperNodeNamePatternTooltip", "Upper node name pattern");
            this._buttonToolTip.SetToolTip(this.buttonRemoveCondition, Translation.Txt(CLASS_NAME, "txtRemoveCond", "Remove condition"));
            this.AddHandlers();
        }

        public VariantRecordControl(ConnectionVariant variant) : this()
        {
            this.txtLowerNodeNamePattern.Text = variant.LowerNodeNamePattern;
            // Note the pairing: txtUpperNodeType holds UpperNodeNodeType and txtLowerNodeNodeType
            // holds LowerNodeType, and ToConnectionCondition uses the same pairing.
            this.txtUpperNodeType.Text = variant.UpperNodeNodeType;
            this.txtLowerNodeNodeType.Text = variant.LowerNodeType;
            this.txtUpperNodeNamePattern.Text = variant.UpperNodeNamePattern;
        }

        public ConnectionVariant ToConnectionCondition()
        {
            return new ConnectionVariant()
            {
                LowerNodeNamePattern = this.txtLowerNodeNamePattern.Text,
                UpperNodeNodeType = this.txtUpperNodeType.Text,
                LowerNodeType = this.txtLowerNodeNodeType.Text,
                UpperNodeNamePattern = this.txtUpperNodeNamePattern.Text
            };
        }

        private void AddHandlers()
        {
            this.txtLowerNodeNamePattern.GotFocus += this.ShowTooltip;
            this.txtUpperNodeType.GotFocus += this.ShowTooltip;
            this.txtLowerNodeNodeType.GotFocus += this.ShowTooltip;
            this.txtUpperNodeNamePattern.GotFocus += this.ShowTooltip;

            this.txtLowerNodeNamePattern.LostFocus += this.HideTooltip;
            this.txtUpperNodeType.LostFocus += this.HideTooltip;
            this.txtLowerNodeNodeType.LostFocus += this.HideTooltip;
            this.txtUpperNodeNamePattern.LostFocus += this.HideTooltip;
        }

        private void ShowTooltip(object sender, EventArgs e)
        {
            var box = (Control)sender;
            // The hint is placed 8 pixels right of the box and 30 above its top, in this control's
            // coordinates. For the upper type box at (143, 3) that is (151, -27), just above the
            // row.
            var offsetY = 30;
            this._toolTip.Show(
                box.Tag?.ToString() ?? string.Empty,
                this,
                box.Location.X + 8,
                box.Location.Y - offsetY
                );
        }

        private void HideTooltip(object sender, EventArgs e)
        {
            // There is one shared tooltip, so moving focus between boxes hides it and shows it
            // again at the new box.
            this._toolTip.Hide(this);
        }

        private void buttonRemoveCondition_Click(object sender, EventArgs e)
        {
            // The row detaches itself from whatever container holds it.
            this.Parent?.Controls.Remove(this);
            Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The boxes sit left to right as lower name pattern, upper type, lower type and upper name
        /// pattern, followed by the button, and the tab order follows that sequence. The control
        /// grows and shrinks to fit them.
        /// </summary>
        private void InitializeComponent()
        {
            var appearance1 = new Infragistics.Win.Appearance();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(VariantRecordControl));
            this.txtUpperNodeType = new TextBox();
            this.buttonRemoveCondition = new Infragistics.Win.Misc.UltraButton();
            this.txtUpperNodeNamePattern = new TextBox();
            this.txtLowerNodeNodeType = new TextBox();
            this.txtLowerNodeNamePattern = new TextBox();
            this.SuspendLayout();
            this.txtUpperNodeType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txtUpperNodeType.Location = new System.Drawing.Point(143, 3);
            this.txtUpperNodeType.Name = "txtUpperNodeType";
            this.txtUpperNodeType.Size = new System.Drawing.Size(58, 21);
            this.txtUpperNodeType.TabIndex = 2;
            this.buttonRemoveCondition.AcceptsFocus = false;
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.buttonRemoveCondition.Appearance = appearance1;
            this.buttonRemoveCondition.Location = new System.Drawing.Point(412, 0);
            this.buttonRemoveCondition.Margin = new Padding(3, 3, 0, 3);
            this.buttonRemoveCondition.Name = "buttonRemoveCondition";
            this.buttonRemoveCondition.Size = new System.Drawing.Size(24, 24);
            this.buttonRemoveCondition.TabIndex = 5;
            this.buttonRemoveCondition.Click += new EventHandler(this.buttonRemoveCondition_Click);
            this.txtUpperNodeNamePattern.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUpperNodeNamePattern.Location = new System.Drawing.Point(271, 3);
            this.txtUpperNodeNamePattern.Name = "txtUpperNodeNamePattern";
            this.txtUpperNodeNamePattern.Size = new System.Drawing.Size(135, 21);
            this.txtUpperNodeNamePattern.TabIndex = 4;
            this.txtLowerNodeNodeType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLowerNodeNodeType.Location = new System.Drawing.Point(207, 3);
            this.txtLowerNodeNodeType.Name = "txtLowerNodeNodeType";
            this.txtLowerNodeNodeType.Size = new System.Drawing.Size(58, 21);
            this.txtLowerNodeNodeType.TabIndex = 3;
            this.txtLowerNodeNamePattern.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLowerNodeNamePattern.Location = new System.Drawing.Point(2, 3);
            this.txtLowerNodeNamePattern.Margin = new Padding(0, 3, 3, 3);
            this.txtLowerNodeNamePattern.Name = "txtLowerNodeNamePattern";
            this.txtLowerNodeNamePattern.Size = new System.Drawing.Size(135, 21);
            this.txtLowerNodeNamePattern.TabIndex = 1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add((Control)this.txtUpperNodeType);
            this.Controls.Add((Control)this.buttonRemoveCondition);
            this.Controls.Add((Control)this.txtUpperNodeNamePattern);
            this.Controls.Add((Control)this.txtLowerNodeNodeType);
            this.Controls.Add((Control)this.txtLowerNodeNamePattern);
            this.Margin = new Padding(0);
            this.Name = "VariantRecordControl";
            this.Size = new System.Drawing.Size(436, 27);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public TextBox LowerNodeTypeBox
        {
            get
            {
                return this.txtLowerNodeNodeType;
            }
        }

        public TextBox UpperNodeNamePatternBox
        {
            get
            {
                return this.txtUpperNodeNamePattern;
            }
        }
    }
}
