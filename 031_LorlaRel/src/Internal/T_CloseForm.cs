/*
 * Modal dialog that asks whether to save before closing. It adds Save and Don't Save buttons
 * beside the Cancel button it inherits from DRAROVEL_ModalForm. Both new buttons end the dialog
 * with DialogResult.OK, so after an OK result the caller reads Save to learn which one was
 * pressed. The nested MetaClass is a shared factory object that reports and creates this form
 * type.
 */
using System;
using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
namespace Internal {
    /// <summary>
    /// Close form.
    /// </summary>
    internal class T_CloseForm : LorlaRel.NDK.WinForms.DRAROVEL_ModalForm
    {
        private System.Windows.Forms.Label lblQuery; // Label
        private System.Windows.Forms.Button btnSave; // Button
        private System.Windows.Forms.Button btnDontSave; // Button
        private bool FSave; // bool
        /// <summary>
        /// Records the choice before setting DialogResult, because assigning DialogResult on a
        /// modal form closes it and the caller reads Save afterwards.
        /// </summary>
        protected internal void doSaveClick(object _sender, System.EventArgs _e)
        {
            FSave = true;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        protected internal void doDontSaveClick(object _sender, System.EventArgs _e)
        {
            FSave = false;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        protected internal override void initForm()
        {
            var asender = this;
            Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER);
            // All pixel values in this form, including this 306 by 124 size, are passed through
            // b9K9 and not used raw.
            Size = new System.Drawing.Size(asender.b9K9(306), asender.b9K9(124));
            Name = "T_CloseForm";
        }
        protected internal override void initControls()
        {
            var asender = this;
            lblQuery = new  System.Windows.Forms.Label();
            btnDontSave = new  System.Windows.Forms.Button();
            btnSave = new  System.Windows.Forms.Button();
            // Layout is suspended while the three controls are added and positioned, and it is
            // resumed at the end without forcing an immediate layout pass.
            SuspendLayout();
            // Label1
            Controls.Add( lblQuery );
            // Button1
            Controls.Add( btnDontSave );
            // Button2
            Controls.Add( btnSave );
            lblQuery.Top = asender.b9K9(18);
            lblQuery.Size = lblQuery.PreferredSize;
            LorlaRel.NDK.WinForms.__Global.PlaceControl(this.RightToLeft, null, lblQuery,asender.b9K9(25), asender.b9K9(100));
            lblQuery.Text = LorlaRel.NDK.__Global._rsrc ( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_CLOSE_SAVEQUERY) ;
            // Both new buttons copy btnCancel's top and height and are placed as a chain with
            // PlaceControl: Don't Save relative to btnCancel, then Save relative to Don't Save,
            // each with a -b9K9(8) offset and btnCancel's width. btnCancel must therefore already
            // be positioned when this runs.
            btnDontSave.Top = btnCancel.Top ;
            btnDontSave.Height = btnCancel.Height ;
            btnDontSave.Text = LorlaRel.NDK.__Global._rsrc ( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_CLOSE_DONTSAVE )    ;
            LorlaRel.NDK.WinForms.__Global.PlaceControl(this.RightToLeft, btnCancel, btnDontSave, -asender.b9K9(8), btnCancel.Width);
            btnDontSave.Click += doDontSaveClick;
            btnSave.Top = btnCancel.Top ;
            btnSave.Height = btnCancel.Height ;
            btnSave.Text = LorlaRel.NDK.__Global._rsrc ( LorlaRel.NDK.__Global.GIS_RS_TPL_DESIGNER_CLOSE_SAVE)  ;
            LorlaRel.NDK.WinForms.__Global.PlaceControl(this.RightToLeft, btnDontSave , btnSave, -asender.b9K9(8), btnCancel.Width);
            btnSave.Click += doSaveClick;
            // Save gets tab index 0 and becomes ActiveControl, so it holds focus when the dialog
            // opens. The inherited OK and Help buttons are hidden. FSave starts as false.
            btnSave.TabIndex = 0;
            btnOK.Visible = false ;
            btnHelp.Visible = false ;
            ResumeLayout(false);
            FSave = false;
            this.ActiveControl = btnSave;
        }

        /// <summary>
        /// True if user wants to save changes.
        /// </summary>
        public bool Save { get { return FSave; } }
        public override LorlaRel.NDK.WinForms.DRAROVEL_ModalForm.MetaClass GetMetaClass() { return Internal.T_CloseForm.MetaClass.Instance; }
        public class MetaClass : LorlaRel.NDK.WinForms.DRAROVEL_ModalForm.MetaClass
        {
            public static readonly new Internal.T_CloseForm.MetaClass Instance;
            protected internal MetaClass()
            {
                bool Internal_Init = false; 
                if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
            }
            static MetaClass()
            {
                bool Internal_Init = false; 
                if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
                Internal.T_CloseForm.MetaClass.Instance = new Internal.T_CloseForm.MetaClass();
            }
            public override Type ActualType() { return typeof(Internal.T_CloseForm); }
            public override object @new() { return new  Internal.T_CloseForm(); }
            public override object @new( bool _sizeable ) { return new  Internal.T_CloseForm( _sizeable ); }
        }

        public T_CloseForm()
            : base()
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }

        public T_CloseForm( bool _sizeable)
            : base(_sizeable)
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }

    } // T_CloseForm
}
