/*
 * Shows a text value in a single-bordered panel whose only child is a label filling it, with the
 * text left-aligned and vertically centered. Field reads and writes that label's text, and a
 * handler keeps the label's Enabled state in step with the panel's.
 */
using System;
using System.Windows.Forms;

namespace Internal
{
    [global::System.ComponentModel.ToolboxItem(false)]
    internal class LabelFieldPanel : global::System.Windows.Forms.Panel
    {
        private global::System.Windows.Forms.Label label;
        
        internal string GetField()
        {
            string text = label.Text;
            return text;
        }
        
        internal void SetField(string value)
        {
            label.Text = value;
        }
        
        internal void DoEnabledChanged(object sender, global::System.EventArgs e)
        {
            // Copies the panel's Enabled value so that disabling the panel also greys out the
            // label text.
            label.Enabled = Enabled;
        }
        
        public LabelFieldPanel()
        {
            dz.M7xdy9o0nyDgeRAAAy();
            gSk.t6mT();
            Text = "";
            BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            label = new global::System.Windows.Forms.Label();
            // Layout is suspended here while the label is added and configured, and resumed at
            // the end of this constructor so the fill docking applies.
            SuspendLayout();
            Controls.Add(label);
            label.Dock = global::System.Windows.Forms.DockStyle.Fill;
            label.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            label.Text = "";
            EnabledChanged += DoEnabledChanged;
            ResumeLayout();
        }
        
        /// <summary>
        /// Starts as an empty string, and values pass to the label without any checks in this
        /// class.
        /// </summary>
        public string Field {
            get {
                return GetField();
            }
            set {
                SetField(value);
            }
        }
    }
}
