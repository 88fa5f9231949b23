/*
 * A modal dialog that lets the user choose a projected system, a geographic system or "unknown",
 * each through a radio button. Each of the first two choices has a combo box and a "..." button.
 * initControls builds and stacks the controls top to bottom and binds each combo box to a list
 * helper. The "..." buttons open DRAROVEL_ControlCSSystemSetup on the current choice and feed its
 * result back into the lists. Execute seeds both lists, checks the radio button that matches the
 * passed-in system and shows the dialog. On OK it rebuilds oCS by EPSG from whichever radio button
 * is checked, and CS then returns it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LorlaRel.RTL ;
using static LorlaRel.NDK.__Global;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   Visual component for list of all coordinate systems.
	/// </summary>
	public class DRAROVEL_ControlCSSystem : DRAROVEL_ModalForm
	{
        internal Button btnProjCS;
        internal Button btnGeogCS;
        internal RadioButton rbProjCS;
        internal RadioButton rbGeogCS;
        internal ComboBox cmbProjCS;
        internal ComboBox cmbGeogCS;
        internal RadioButton rbUnknownCS;
        /// <summary>
        /// Current selection: set from Execute's argument, replaced by each setup dialog's result
        /// and rebuilt on OK; CS returns it as is.
        /// </summary>
        internal DRAROVEL_CSCoordinateSystem oCS;
        /// <summary>
        /// Both helpers are created at the end of initControls and released in Dispose, so Execute
        /// and the click handlers rely on initControls having already run.
        /// </summary>
        internal DRAROVEL_CSAbstractListHelper geogHelper;
        internal DRAROVEL_CSAbstractListHelper projHelper;
        /// <summary>
        /// Builds a system from the checked radio button (EPSG 0 when "unknown" is checked) and
        /// hands it to the setup dialog. Whatever that dialog returns replaces oCS, and a non-null
        /// result is then selected in the geographic list.
        /// </summary>
        internal void doGeogSetupClick(object _sender, EventArgs _e) {
            if (rbUnknownCS.Checked)
                oCS = DRAROVEL_CSFactory.ByEPSG(0);
            else if (rbGeogCS.Checked)
                oCS = DRAROVEL_CSFactory.ByEPSG(geogHelper.SelectedObject.EPSG);
            else if (rbProjCS.Checked)
                oCS = DRAROVEL_CSFactory.ByEPSG(projHelper.SelectedObject.EPSG);
            var dlg = new DRAROVEL_ControlCSSystemSetup();
            // The finally block releases the setup dialog even when its Execute throws, so no
            // dialog outlives this handler.
            try {
                dlg.Execute(oCS, helpEvent);
                oCS = dlg.CS;
            }
            finally {
                // FreeObject takes a ref object, so the dialog is first copied into an object
                // variable.
                object obj = dlg;
                LorlaRel.RTL.__Global.FreeObject(ref obj);
            }
            // A null result becomes the unknown system, so oCS is never null after this handler.
            if (oCS == null)
                oCS = CSUnknownCoordinateSystem();
            else
                geogHelper.ByEPSG(oCS.EPSG);
        }
        /// <summary>
        /// Same flow as doGeogSetupClick, but the result goes to the projected list.
        /// </summary>
        internal void doProjSetupClick(object _sender, EventArgs _e) {
            if (rbUnknownCS.Checked)
                oCS = DRAROVEL_CSFactory.ByEPSG(0);
            else if (rbGeogCS.Checked)
                oCS = DRAROVEL_CSFactory.ByEPSG(geogHelper.SelectedObject.EPSG);
            else if (rbProjCS.Checked)
                oCS = DRAROVEL_CSFactory.ByEPSG(projHelper.SelectedObject.EPSG);
            var dlg = new DRAROVEL_ControlCSSystemSetup();
            try {
                dlg.Execute(oCS, helpEvent);
                oCS = dlg.CS;
            }
            finally {
                object obj = dlg;
                LorlaRel.RTL.__Global.FreeObject(ref obj);
            }
            if (oCS == null)
                oCS = CSUnknownCoordinateSystem();
            // Only a positive EPSG is looked up in the projected list; 0 or less checks "unknown"
            // instead. Setting Checked from code does not raise Click, so doUnknownClick does not
            // run here.
            if (oCS.EPSG > 0)
                projHelper.ByEPSG(oCS.EPSG);
            else
                rbUnknownCS.Checked = true;
        }
        /// <summary>
        /// "Unknown" needs no list, so both combo boxes and both "..." buttons are disabled.
        /// </summary>
        internal void doUnknownClick(object _sender, EventArgs _e) {
            cmbGeogCS.Enabled = false;
            btnGeogCS.Enabled = false;
            cmbProjCS.Enabled = false;
            btnProjCS.Enabled = false;
        }
        internal void doGeogClick(object _sender, EventArgs _e) {
            cmbGeogCS.Enabled = true;
            btnGeogCS.Enabled = true;
            cmbProjCS.Enabled = false;
            btnProjCS.Enabled = false;
            // Moves focus to the combo box that has just become usable.
            ActiveControl = cmbGeogCS;
        }
        internal void doProjClick(object _sender, EventArgs _e) {
            cmbGeogCS.Enabled = false;
            btnGeogCS.Enabled = false;
            cmbProjCS.Enabled = true;
            btnProjCS.Enabled = true;
            ActiveControl = cmbProjCS;
        }

        /// <inheritdoc/>
        protected internal override void initForm()
        {
            // Only a starting height; doAfterInitForm recomputes it once the controls are placed.
            ClientSize = new Size(
                ppiFix( 426), ppiFix( 158)
            );
            this.Name  = "DRAROVEL_ControlCSSystem";
			this.Text  = _rsrc( GIS_RS_CS_DLG );
        }

        /// <inheritdoc/>
        protected internal override void initControls()
        {
            btnProjCS            = new Button();
            btnGeogCS            = new Button();
            rbProjCS         = new RadioButton();
            rbGeogCS         = new RadioButton();
            cmbProjCS      = new ComboBox();
            cmbGeogCS = new ComboBox();
            rbUnknownCS       = new RadioButton();
            this.Controls.Add(btnProjCS);
            this.Controls.Add(btnGeogCS);
            this.Controls.Add(cmbProjCS);
            this.Controls.Add(cmbGeogCS);
            this.Controls.Add(rbUnknownCS);
            this.Controls.Add(rbProjCS);
            this.Controls.Add(rbGeogCS);
            // diff is a running vertical position. Each radio button is placed at diff, and diff
            // then grows by that button's height. Its combo row sits at the new diff, after which
            // diff grows by the combo height plus ppiFix(6). The third row therefore starts at
            // ppiFix(8) + radio + combo + ppiFix(6) + radio + combo + ppiFix(6).
            int diff = ppiFix(8);
            rbProjCS.Location = new Point(rbProjCS.Location.X, diff);rbProjCS
                .Text               = _rsrc( GIS_RS_CS_PROJCS );rbProjCS
                .Size               = rbProjCS.PreferredSize ;
            __Global.PlaceControl(RightToLeft, null, rbProjCS, ppiFix( 8), ppiFix(376));rbProjCS
                .TabIndex           = 0;rbProjCS
                .Checked            = true ;rbProjCS
                .Click                += new EventHandler( doProjClick ) ;
            diff +=  rbProjCS.Height ;
            cmbProjCS.Location = new Point(cmbProjCS.Location.X, diff);
            __Global.PlaceControl(RightToLeft, null, cmbProjCS, ppiFix( 8) + ppiFix(16), ppiFix(360));
            cmbProjCS.TabIndex         = 1;
            cmbProjCS.Text             = "";
            cmbProjCS.DropDownHeight = ppiFix( 110);
            btnProjCS.Location  = new Point(btnProjCS.Location.X, diff);
            // The "..." button takes the combo's height before PlaceControl, which receives the
            // combo as its reference control.
            btnProjCS.Size = new Size(btnProjCS.Size.Width, cmbProjCS.Height);
            __Global.PlaceControl(RightToLeft, cmbProjCS, btnProjCS, ppiFix( 6), btnProjCS.Size.Height + ppiFix( 2));
            btnProjCS.TabIndex   = 2;
            btnProjCS.Text             = "...";
            btnProjCS.Click              += new EventHandler( doProjSetupClick ) ;
            diff = diff + cmbProjCS.Height + ppiFix( 6);
            rbGeogCS.Location = new Point(rbGeogCS.Location.X, diff);
            rbGeogCS
                .Text               = _rsrc( GIS_RS_CS_GEOGCS );rbGeogCS
                .Size               = rbGeogCS.PreferredSize ;
            __Global.PlaceControl(RightToLeft, null, rbGeogCS, ppiFix( 8), ppiFix(376));
            rbGeogCS.TabIndex             = 3;
            rbGeogCS
                .Click              += new EventHandler( doGeogClick ) ;
            diff +=  rbGeogCS.Height;
            cmbGeogCS.Location = new Point(cmbGeogCS.Location.X, diff);
            __Global.PlaceControl(RightToLeft, null, cmbGeogCS, ppiFix( 8) + ppiFix(16), ppiFix(360));
            cmbGeogCS.TabIndex         = 4;
            cmbGeogCS.Text             = "";
            cmbGeogCS.DropDownHeight = ppiFix( 110);
            btnGeogCS.Location  = new Point(btnGeogCS.Location.X, diff);
            btnGeogCS.Size = new Size(btnGeogCS.Size.Width, cmbGeogCS.Height);
            __Global.PlaceControl(RightToLeft, cmbGeogCS, btnGeogCS, ppiFix( 6), btnGeogCS.Size.Height + ppiFix( 2));
            btnGeogCS.TabIndex   = 5;
            btnGeogCS.Text             = "...";
            btnGeogCS.Click              += new EventHandler( doGeogSetupClick ) ;
            diff = diff + cmbGeogCS.Height + ppiFix( 6);
            rbUnknownCS.Location = new Point(rbUnknownCS.Location.X, diff);
            rbUnknownCS
                .Text               = _rsrc( GIS_RS_CS_UNKNOWN );rbUnknownCS
                .Size               = rbUnknownCS.PreferredSize ;
            __Global.PlaceControl(RightToLeft, null, rbUnknownCS, ppiFix( 8), ppiFix(376));
            rbUnknownCS.TabIndex            = 6;
            rbUnknownCS
                .Click              += new EventHandler( doUnknownClick ) ;
            // Tab order continues after the radio button rows as Help 7, OK 8, Cancel 9, so OK
            // precedes Cancel even though Cancel is assigned first.
            btnHelp.TabIndex        = 7 ;
            // helpEvent may not be set yet at this point, so Execute sets this visibility again
            // after it stores the handler.
            btnHelp.Visible         = helpEvent != null ;
            btnCancel.TabIndex      = 9 ;
            btnOK.TabIndex          = 8 ;
            AcceptButton            = btnOK ;
            ActiveControl           = btnOK ;
            // The helpers come last because they need the finished combo boxes.
            geogHelper      = new DRAROVEL_CSAbstractListHelper( cmbGeogCS, CSGeographicCoordinateSystemList() );
            projHelper      = new DRAROVEL_CSAbstractListHelper( cmbProjCS, CSProjectedCoordinateSystemList() );
        }

        /// <inheritdoc/>
        protected internal override void doAfterInitForm()
        {
            // Height is the bottom of the "unknown" radio button, plus ppiFix(16), plus the Cancel
            // button's height, plus ppiFix(8).
            Size size = ClientSize;
            size.Height = rbUnknownCS.Location.Y +
                          rbUnknownCS.Height + ppiFix(16) +
                          btnCancel.Height + ppiFix(8); 
            ClientSize = size;
        }

        /// <inheritdoc />
        protected override void Dispose( bool _disposing )
        {
            // uponDestroy makes the helpers be released only once even if Dispose runs again. The
            // ref value FreeObject leaves in obj is cast back into each field.
            if ( !uponDestroy ) {
                uponDestroy = true ;
                object obj = geogHelper ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                geogHelper = (DRAROVEL_CSAbstractListHelper)obj ;
                obj = projHelper ;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                projHelper = (DRAROVEL_CSAbstractListHelper)obj ;
            }

            base.Dispose( _disposing ) ;
        }

        /// <summary>
        ///   Select a coordinate system object.
        /// </summary>
        /// <param name="_cs">
        ///   selected coordinate system object
        /// </param>
        /// <param name="_onhelp">
        ///   if assigned then show help button.
        /// </param>
        /// <returns>
        ///   Dialog result.
        /// </returns>
        public  System.Windows.Forms.DialogResult Execute( DRAROVEL_CSCoordinateSystem _cs,
                                                           DRAROVEL_HelpEvent          _onhelp
                                                         )
        {
            this.helpEvent   = _onhelp ;

            btnHelp.Visible = helpEvent != null ;

            oCS = _cs;
            // Defaults are selected first so each list has a selection even when the input is of
            // the other kind or unknown.
            geogHelper.ByEPSG(4326);
            projHelper.ByEPSG(3786);
            // For a geographic system, checks its radio button and selects its EPSG in the
            // geographic list. doGeogClick is called directly because setting Checked does not
            // raise Click.
            if (oCS is DRAROVEL_CSGeographicCoordinateSystem)
            {
                rbGeogCS.Checked = true;
                doGeogClick(this, new EventArgs());
                var cs = (DRAROVEL_CSGeographicCoordinateSystem)_cs;
                geogHelper.ByEPSG(cs.EPSG);
            }
            else if (_cs is DRAROVEL_CSProjectedCoordinateSystem)
            {
                rbProjCS.Checked = true;
                doProjClick(this, new EventArgs());
                var cs = (DRAROVEL_CSProjectedCoordinateSystem)_cs;
                // A projected system also selects its Geocs in the geographic list, so both lists
                // reflect the input.
                geogHelper.ByEPSG(cs.Geocs.EPSG);
                projHelper.ByEPSG(cs.EPSG);
            }
            else
                rbUnknownCS.Checked = true;
            // Blocks until the dialog closes.
            var result = this.ShowDialog();
            // Only OK rebuilds oCS from the checked radio button. On Cancel, oCS keeps the input
            // or the last setup dialog's result.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                if (rbUnknownCS.Checked)
                    oCS = DRAROVEL_CSFactory.ByEPSG(0);
                else if (rbGeogCS.Checked)
                    oCS = DRAROVEL_CSFactory.ByEPSG(geogHelper.SelectedObject.EPSG);
                else if (rbProjCS.Checked)
                    oCS = DRAROVEL_CSFactory.ByEPSG(projHelper.SelectedObject.EPSG);
            }
            return result;
        }

        /// <summary>
        ///   Select a coordinate system object.
        /// </summary>
        ///<param name="_cs">
        ///  selected coordinate system object
        ///</param>
        /// <returns>
        ///   Dialog result.
        /// </returns>
        public  System.Windows.Forms.DialogResult Execute( DRAROVEL_CSCoordinateSystem _cs )
        {
            // Same as the two-argument overload with no help handler, so the help button stays
            // hidden.
            var result = this.Execute( _cs, null ) ;

            return result ;
        }

        /// <summary>
        ///   Selected coordinate system.
        /// </summary>
        public DRAROVEL_CSCoordinateSystem CS
        {
            get
            {
                // Read this after Execute returns; it is the factory-built system on OK, otherwise
                // whatever oCS held when the dialog closed.
                return oCS;
            }
        }

        public class MetaClass:DRAROVEL_ModalForm.MetaClass
        {
            public static new readonly MetaClass Instance;

            protected internal MetaClass():base()
            {}

            static MetaClass()
            {
                // The static constructor builds the single shared Instance before first use.
                Instance = new MetaClass();
            }

            public override System.Type ActualType()
            {
                return typeof(DRAROVEL_ControlCSSystem);
            }
            public override Object @new()
            {
                return new DRAROVEL_ControlCSSystem();
            }
            public override Object @new(bool _sizeable)
            {
                return new DRAROVEL_ControlCSSystem(_sizeable);
            }
        }
        public override DRAROVEL_ModalForm.MetaClass GetMetaClass() { return MetaClass.Instance; }

        /// <summary>
        ///   Create instance.
        /// </summary>
        public DRAROVEL_ControlCSSystem() : base() {}

        /// <summary>
        ///   Create instance.
        /// </summary>
        /// <param name="_sizeable">
        ///   if true, then resize buttons are visible
        /// </param>
        public DRAROVEL_ControlCSSystem(
            bool _sizeable
        )
        : base(
            _sizeable
        )
        { }

    }
}
