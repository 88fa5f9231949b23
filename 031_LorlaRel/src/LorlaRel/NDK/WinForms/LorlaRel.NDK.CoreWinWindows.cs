namespace LorlaRel.NDK.WinForms
{

	/// <summary>
	/// Dialog display Statistics details for passed layer.
	/// </summary>
	public class DRAROVEL_ControlStatistics : DRAROVEL_ModalForm
	{

        /// <summary>
        /// Label for InfoText.
        /// </summary>
        internal System.Windows.Forms.Label lblInfo;

		/// <summary>
		/// Control for full scan.
		/// </summary>
		internal System.Windows.Forms.RadioButton rdbFullScan;

		/// <summary>
		/// Control for fast scan.
		/// </summary>
		internal System.Windows.Forms.RadioButton rdbFastScan;

		/// <summary>
		/// Layer.
		/// </summary>
		internal DRAROVEL_Layer layer;

		/// <summary>
		/// Adjust calculation.
		/// </summary>
		internal bool shouldAbort;

		/// <summary>
		/// Dialog status report.
		/// </summary>
		internal void doStatus( object a, DRAROVEL_BusyEventArgs b ) {
			// A Pos of -1 carries no percentage, so the label keeps its last value.
			if ( b.Pos != -1 )
				lblInfo.Text = LorlaRel.RTL.__Global.Format( "%d%%", new object[] { b.Pos } ) ;

			// Passing the abort flag on every progress callback is the only path by which Cancel
			// reaches the running calculation.
			b.Abort = shouldAbort ;
			// Pumps messages so the percentage repaints and a Cancel click can be handled while
			// Calculate is still running on this thread.
			System.Windows.Forms.Application.DoEvents();

		}
		protected internal  override void btnOKClick(
			object    _sender ,
			System.EventArgs    _e
		)
		{
			// The scan options are hidden and OK is disabled so the settings cannot be changed and
			// a second run cannot start while Calculate is pumping messages.
			btnOK.Enabled = false ;
			rdbFastScan.Visible = false ;
			rdbFullScan.Visible = false ;
			lblInfo.Visible = true ;
            // Cleared before each run so that a Cancel from an earlier run does not abort this one
            // at once.
            shouldAbort = false;
            ( layer.Statistics as DRAROVEL_StatisticsLayer ).BusyEvent += doStatus;

            // This runs synchronously and returns only when the calculation ends or is aborted
            // through doStatus.
            try
            {
                layer.Statistics.Calculate( layer.Extent, null, "", rdbFastScan.Checked ) ;
            }
            finally
            {
                ( layer.Statistics as DRAROVEL_StatisticsLayer ).BusyEvent -= doStatus;
            }
			// A Cancel during the scan sets shouldAbort, and the dialog result then stays Cancel
			// even though OK started the run.
			if ( shouldAbort )
				DialogResult = System.Windows.Forms.DialogResult.Cancel ;	// no changes
			else
				base.btnOKClick( _sender, _e ) ;
		}

		protected internal  override void btnCancelClick(
			object     _sender ,
			System.EventArgs     _e
		)
		{
			// Set before the base handler runs so that a calculation in progress sees the flag at
			// its next progress callback.
			shouldAbort = true ;
			base.btnCancelClick( _sender, _e ) ;
		}

		protected internal  override void initForm()
		{
			Name = "DRAROVEL_ControlStatistics" ;
			Text = LorlaRel.NDK.__Global._rsrcna( LorlaRel.NDK.__Global.GIS_RS_STATISTICS_DLG_FORM_NAME ) ;
            Size = new System.Drawing.Size( ppiFix(375), ppiFix(195) );
		}

		protected internal  override void initControls()
		{
			base.initControls() ;

            lblInfo = new System.Windows.Forms.Label();
			rdbFastScan = new System.Windows.Forms.RadioButton();
			rdbFullScan = new System.Windows.Forms.RadioButton();

            Controls.Add( lblInfo );
			Controls.Add( rdbFastScan );
			Controls.Add( rdbFullScan );

            lblInfo.Location = new System.Drawing.Point( lblInfo.Location.X, ppiFix( 48 ) );
            // The progress label uses three times the base font size.
            lblInfo.Font = new System.Drawing.Font( lblInfo.Font.FontFamily, lblInfo.Font.Size * 3, lblInfo.Font.Style );
            lblInfo.Height = ppiFix(30);
            lblInfo.Width = ppiFix(120);
            lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            __Global.PlaceControl( RightToLeft, null, lblInfo, 0, -1 ) ;
            lblInfo.Text = "";
            // The label stays hidden until a calculation starts and the scan options are hidden.
            lblInfo.Visible = false;

			rdbFastScan.Location = new System.Drawing.Point( rdbFastScan.Location.X, ppiFix( 40 ) );
			rdbFastScan.Text = LorlaRel.NDK.__Global._rsrcna( LorlaRel.NDK.__Global.GIS_RS_STATISTICS_DLG_FAST_SCAN ) ;
			rdbFastScan.Size = rdbFastScan.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, rdbFastScan, ppiFix(80), ppiFix(200) ) ;
			// Fast scan is the default choice, and Calculate reads its state as the fast-scan
			// flag.
			rdbFastScan.Checked = true ;
            rdbFastScan.TabIndex = 0;

			rdbFullScan.Location = new System.Drawing.Point( rdbFullScan.Location.X, ppiFix( 64 ) );
			rdbFullScan.Text = LorlaRel.NDK.__Global._rsrcna( LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RDBFULLSCAN ) ;
			rdbFullScan.Size = rdbFullScan.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, rdbFullScan, ppiFix(80), ppiFix(200) ) ;
			rdbFullScan.Checked = false ;
            rdbFullScan.TabIndex = 1;

            // The tab order runs from fast scan to full scan, then help, OK and Cancel.
            btnHelp.TabIndex = 2;
            btnCancel.TabIndex = 4;
            btnOK.TabIndex = 3;
        }


		/// <summary>
		/// Show modal dialog.
		/// </summary>
		/// <param name="_layer">
		/// object to be displayed
		/// </param>
		/// <returns>
		/// True if user accepted layer attributes changed
		/// </returns>
		public System.Windows.Forms.DialogResult Execute( DRAROVEL_Layer _layer )
        {
			return Execute( _layer, null ) ;
		}

        /// <summary>
        /// Show modal dialog.
        /// </summary>
        /// <param name="_layer">
        /// object to be displayed
        /// </param>
        /// <returns>
        /// True if user accepted layer attributes changed
        /// </returns>
        public System.Windows.Forms.DialogResult Execute(DRAROVEL_Layer _layer, DRAROVEL_HelpEvent _onhelp)
        {
            // The layer must be set before ShowDialog, because btnOKClick reads it.
            layer = _layer;
            helpEvent = _onhelp;

            // The help button is shown only when a help handler was passed.
            btnHelp.Visible = helpEvent != null;

            System.Windows.Forms.DialogResult res = ShowDialog();
            // On Cancel, including an aborted scan, the modified state of the layer statistics is
            // reset.
            if (res == System.Windows.Forms.DialogResult.Cancel)
            {
                layer.Statistics.ResetModified();
            }
            return res;
		}

		#region LorlaRel Internal Code

		/// <summary>
		/// Metaclass support.
		/// </summary>
		public new class MetaClass : DRAROVEL_ModalForm.MetaClass
		{
			/// <summary>
			/// Provide new instance.
			/// </summary>
			public static readonly MetaClass Instance = new MetaClass() ;

			/// <summary>
			/// Create new metaclass object.
			/// </summary>
			protected internal MetaClass()
			: base() {}

			/// <summary>
			/// Get object actual type.
			/// </summary>
			/// <returns>
			/// Actual type.
			/// </returns>
			public override System.Type ActualType() {
				return typeof( DRAROVEL_ControlStatistics ) ;
			}

			public override object @new(

			)
			{
				return new DRAROVEL_ControlStatistics() ;
			}

			public override object @new(
				bool _sizeable
			)
			{
				return new DRAROVEL_ControlStatistics( _sizeable ) ;
			}
		}

		/// <summary>
		/// Get object meta class
		/// </summary>
		public override DRAROVEL_ModalForm.MetaClass GetMetaClass() {
			return (DRAROVEL_ModalForm.MetaClass)DRAROVEL_ControlStatistics.MetaClass.Instance ;
		}

		#endregion LorlaRel Internal Code

        /// <summary>
        /// Create default instance of the modal dialog.
        /// </summary>
        /// <remarks>
        /// This dialog is not sizeable.
        /// </remarks>
        /// <code>
        /// using ( DRAROVEL_ControlStatistics ctl = new DRAROVEL_ControlStatistics() )
        /// {
        ///     ctl.Execute( layer ) ;
        /// }
        /// </code>
        public DRAROVEL_ControlStatistics()
                : base() { }

		/// <summary>
		/// Create instance of the modal dialog.
		/// </summary>
		/// <param name="_sizeable">if True, enables resizing</param>
		/// <code>
		/// using ( DRAROVEL_ControlStatistics ctl = new DRAROVEL_ControlStatistics( false ) )
		/// {
		///     ctl.Execute( layer ) ;
		/// }
		/// </code>
		public DRAROVEL_ControlStatistics( bool _sizeable )
				: base( _sizeable ) { }
	}

    /// <summary>
    /// Extended UpDown control.
    /// </summary>
    [System.ComponentModel.ToolboxItem( false )]
    public class DRAROVEL_UpDown : System.Windows.Forms.DomainUpDown
    {
        /// <summary>
        /// Capture up button event.
        /// </summary>
        public override void UpButton()
        {
            // avoid zero increment
            if ((this.Parent as DRAROVEL_SpinEdit).Increment == 0)
                return;

            // Increment is known to be non-zero here, so this division cannot give infinity.
            double F = 1.0 / (this.Parent as DRAROVEL_SpinEdit).Increment;
            double V = (this.Parent as DRAROVEL_SpinEdit).Value;
            // The value is scaled into increment units, stepped by one, rounded back onto the
            // increment grid and then scaled out, so an off-grid value snaps to a grid point.
            // Example: with Increment 0.5, F is 2; a Value of 1.3 becomes RoundS(3.6) / 2, which
            // gives 2 if RoundS rounds to the nearest whole number.
            V = LorlaRel.RTL.__Global.RoundS(V * F + 1) / F;

            // The result is clamped to MinVal first and then to MaxVal, so when MinVal exceeds
            // MaxVal, MaxVal wins.
            if (V < (this.Parent as DRAROVEL_SpinEdit).MinVal)
                V = (this.Parent as DRAROVEL_SpinEdit).MinVal;

            if (V > (this.Parent as DRAROVEL_SpinEdit).MaxVal)
                V = (this.Parent as DRAROVEL_SpinEdit).MaxVal;

            (this.Parent as DRAROVEL_SpinEdit).Value = V;

        }

        /// <summary>
        /// Capture down button event.
        /// </summary>
        public override void DownButton()
        {
            // avoid zero increment
            if ((this.Parent as DRAROVEL_SpinEdit).Increment == 0)
                return;

            double F = 1.0 / (this.Parent as DRAROVEL_SpinEdit).Increment;
            double V = (this.Parent as DRAROVEL_SpinEdit).Value;
            // Mirrors the up step, using one unit fewer on the increment grid. Example: with
            // Increment 0.25, F is 4; a Value of 1.0 becomes RoundS(3) / 4 = 0.75.
            V = LorlaRel.RTL.__Global.RoundS(V * F - 1) / F;

            if (V < (this.Parent as DRAROVEL_SpinEdit).MinVal)
                V = (this.Parent as DRAROVEL_SpinEdit).MinVal;

            if (V > (this.Parent as DRAROVEL_SpinEdit).MaxVal)
                V = (this.Parent as DRAROVEL_SpinEdit).MaxVal;

            (this.Parent as DRAROVEL_SpinEdit).Value = V;
        }

        /// <summary>
        /// Exposes the protected OnKeyDown so that other code can forward key events to this
        /// control.
        /// </summary>
        public void KeyDownEx( System.Windows.Forms.KeyEventArgs _e )
        {
            OnKeyDown( _e );
        }
    }

    /// <summary>
    /// Extended TextBox control.
    /// </summary>
    [System.ComponentModel.ToolboxItem( false )]
    public class DRAROVEL_TextBox : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Simplyfy KeyDown with extended args.
        /// </summary>
        /// <param name="_e">KeyEventArgs</param>
        public void KeyDownEx( System.Windows.Forms.KeyEventArgs _e )
        {
            // Exposes the protected OnKeyDown so that other code can forward key events to this
            // control.
            OnKeyDown( _e );
        }
    }

}
