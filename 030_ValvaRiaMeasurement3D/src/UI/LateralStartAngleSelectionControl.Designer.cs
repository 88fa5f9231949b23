namespace ValvaRia.Measurement3D.UI
{
    partial class LateralStartAngleSelectionControl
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
            this.angle45PictureBox = new System.Windows.Forms.PictureBox();
            this.angle90PictureBox = new System.Windows.Forms.PictureBox();
            this.angle135PictureBox = new System.Windows.Forms.PictureBox();
            this.freePictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.angle45PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.angle90PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.angle135PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.freePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // angle45PictureBox
            // 
            this.angle45PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.angle45PictureBox.Location = new System.Drawing.Point(3, 3);
            this.angle45PictureBox.Name = "angle45PictureBox";
            this.angle45PictureBox.Padding = new System.Windows.Forms.Padding(6);
            this.angle45PictureBox.Size = new System.Drawing.Size(148, 124);
            this.angle45PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.angle45PictureBox.TabIndex = 0;
            this.angle45PictureBox.TabStop = false;
            this.angle45PictureBox.Click += new System.EventHandler(this.PictureBox_Click);
            this.angle45PictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBox_Paint);
            // 
            // angle90PictureBox
            // 
            this.angle90PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.angle90PictureBox.Location = new System.Drawing.Point(155, 3);
            this.angle90PictureBox.Name = "angle90PictureBox";
            this.angle90PictureBox.Padding = new System.Windows.Forms.Padding(6);
            this.angle90PictureBox.Size = new System.Drawing.Size(148, 124);
            this.angle90PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.angle90PictureBox.TabIndex = 1;
            this.angle90PictureBox.TabStop = false;
            this.angle90PictureBox.Click += new System.EventHandler(this.PictureBox_Click);
            this.angle90PictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBox_Paint);
            // 
            // angle135PictureBox
            // 
            this.angle135PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.angle135PictureBox.Location = new System.Drawing.Point(3, 131);
            this.angle135PictureBox.Name = "angle135PictureBox";
            this.angle135PictureBox.Padding = new System.Windows.Forms.Padding(6);
            this.angle135PictureBox.Size = new System.Drawing.Size(148, 124);
            this.angle135PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.angle135PictureBox.TabIndex = 2;
            this.angle135PictureBox.TabStop = false;
            this.angle135PictureBox.Click += new System.EventHandler(this.PictureBox_Click);
            this.angle135PictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBox_Paint);
            // 
            // freePictureBox
            // 
            this.freePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.freePictureBox.Location = new System.Drawing.Point(155, 131);
            this.freePictureBox.Name = "freePictureBox";
            this.freePictureBox.Padding = new System.Windows.Forms.Padding(6);
            this.freePictureBox.Size = new System.Drawing.Size(148, 124);
            this.freePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.freePictureBox.TabIndex = 3;
            this.freePictureBox.TabStop = false;
            this.freePictureBox.Click += new System.EventHandler(this.PictureBox_Click);
            this.freePictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBox_Paint);
            // 
            // LateralStartAngleSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.freePictureBox);
            this.Controls.Add(this.angle135PictureBox);
            this.Controls.Add(this.angle90PictureBox);
            this.Controls.Add(this.angle45PictureBox);
            this.Name = "LateralStartAngleSelectionControl";
            this.Size = new System.Drawing.Size(306, 258);
            ((System.ComponentModel.ISupportInitialize)(this.angle45PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.angle90PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.angle135PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.freePictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox angle45PictureBox;
        private System.Windows.Forms.PictureBox angle90PictureBox;
        private System.Windows.Forms.PictureBox angle135PictureBox;
        private System.Windows.Forms.PictureBox freePictureBox;
    }
}
