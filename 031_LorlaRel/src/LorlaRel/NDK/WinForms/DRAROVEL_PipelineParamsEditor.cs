using System;

#pragma warning disable SYSLIB0011, 0067, 1591

namespace LorlaRel.NDK.WinForms
{
    using System.Drawing;
    using System.Windows.Forms;
    using LorlaRel.RTL;

    /// <summary>
    /// Dialog form for psecified the pipeline operation parameters.
    /// </summary>
    public class DRAROVEL_PipelineParamsEditor : DRAROVEL_ModalForm
    {
		#region Private routines
			
		internal int selectedColumn;
		
		internal int selectedRow;
		
		internal System.Windows.Forms.Label lblEmpty;

		internal System.Windows.Forms.DataGridView gridParams;

		internal System.Windows.Forms.ComboBox cmbValues;

		internal DRAROVEL_PipelineOperationAbstract fOperation;

		internal DRAROVEL_PipelineOperationAbstract fget_Operation()
		{
			DRAROVEL_PipelineOperationAbstract getRet_ = fOperation;
			return getRet_;
		}

		internal void fset_Operation(DRAROVEL_PipelineOperationAbstract value)
		{
			DRAROVEL_PipelineParamsEditor self = this;

			if (value == null)
				return;

			fOperation = value;
			Text = LorlaRel.RTL.__Global.Format(LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_PLNPRMEDT_FORM_CAPTION ), fOperation.Name);
			self.fillParams();
			
		}
		#endregion

		#region Events
		internal void doGridCellClick(object _sender, System.Windows.Forms.DataGridViewCellEventArgs _e)
        {
			cmbValues.Visible = false;

			// Only the value column (index 2) gets a pick list. Header clicks arrive with row -1
			// and are ignored. The combo is hidden first, so a click anywhere else in the grid
			// closes it.
			if ( _e.ColumnIndex != 2 ) return;
			if ( _e.RowIndex == -1 ) return;

			selectedColumn = _e.ColumnIndex;
			selectedRow = _e.RowIndex;

			DRAROVEL_Tokenizer tok;
			bool selectable;
			// Predefined holds the pick list as one string: a leading marker character, then
			// entries separated by '|'. A leading '!' restricts the value to the entries. Example:
			// "!a|b|c" gives the fixed list a, b, c. An empty pattern means the cell is edited in
			// the grid itself.
			string pattern = fOperation.Params[_e.RowIndex].Predefined;
			if (LorlaRel.RTL.__Global.IsStringEmpty(pattern))
				return;

			// Items are rebuilt on every click, because each row carries its own list.
			cmbValues.Items.Clear();

			cmbValues.BringToFront();
			Rectangle cell_rect = gridParams.GetCellDisplayRectangle( _e.ColumnIndex, _e.RowIndex, false);
			cmbValues.Top = gridParams.Top + cell_rect.Top;
			cmbValues.Left = gridParams.Top + cell_rect.Left;

			selectable = pattern[ 0 ] == '!';
			if ( selectable )
				cmbValues.DropDownStyle = ComboBoxStyle.DropDownList;
			else
				cmbValues.DropDownStyle = ComboBoxStyle.DropDown;

			// The first character is dropped whatever it is, so "!a|b" becomes "a|b".
			pattern = LorlaRel.RTL.__Global.Copy( pattern, 1, pattern.Length - 1 );

			tok = new DRAROVEL_Tokenizer();
			try
			{
				tok.Execute( pattern, new char[] { '|' } );
				for( int i = 0; i < tok.Result.Count; i++ )
					cmbValues.Items.Add( tok.Result[i] );
			}
			finally
			{
				// FreeObject takes a ref object, so the tokenizer goes through an object local and
				// is copied back afterwards.
				object obj = tok;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
				tok = (DRAROVEL_Tokenizer)obj;
			}

			// For a fixed list, the current cell text is matched case-insensitively, or the
			// parameter default when the cell is empty. With no match the first entry is selected.
			// selectedRow is already set, so the SelectedIndexChanged this raises writes the
			// chosen entry back into this row's cell.
			if ( selectable )
			{
				// Value.ToString() relies on the cell holding a non-null value, which fillParams
				// supplies from the parameter.
				pattern = gridParams.Rows[_e.RowIndex].Cells[ 2 ].Value.ToString();
				if (LorlaRel.RTL.__Global.IsStringEmpty(pattern))
					pattern = fOperation.Params[_e.RowIndex].Default;
				int index = -1;
				for ( int i = 0; i < cmbValues.Items.Count; i++ )
					if (LorlaRel.RTL.__Global.CompareText(pattern , cmbValues.Items[ i ].ToString()) == 0)
					{
						index = i;
						break;
					}

				if ( index == -1 )
					cmbValues.SelectedIndex = 0;
				else
					cmbValues.SelectedIndex = index;
			}
			else
				cmbValues.Text = gridParams.Rows[_e.RowIndex].Cells[ 2 ].Value.ToString();

			cmbValues.Visible = true;
        }

        internal void doComboChange(object _sender, System.EventArgs _e)
        {
			// Only a change of selected index reaches the cell. Text typed into an editable combo
			// is not copied by this handler.
			gridParams.Rows[selectedRow].Cells[ 2 ].Value = cmbValues.Text;
        }

		internal void doGridScroll( object _sender, System.Windows.Forms.ScrollEventArgs _e )
		{
			// Keeps a visible combo over the last clicked cell while the grid scrolls.
			if ( !cmbValues.Visible ) return;

			Rectangle cell_rect = gridParams.GetCellDisplayRectangle( selectedColumn, selectedRow, false);
			cmbValues.Top = gridParams.Top + cell_rect.Top;
			cmbValues.Left = gridParams.Left + cell_rect.Left;
		}

		internal void fillParams()
		{
			// With no parameters the grid keeps the placeholder rows from initControls;
			// doAfterInitForm then hides the grid.
			if ( fOperation.Params.Count <= 0 ) return;

			string req_yes = LorlaRel.NDK.__Global._rsrc ( LorlaRel.NDK.__Global.GIS_RS_PLNPRMEDT_REQUIRED_YES );
			// Row i mirrors Params[i]. The click handler and btnOKClick both index rows and
			// parameters by the same number, so rows must not be added or reordered;
			// AllowUserToAddRows is off for this reason.
			gridParams.RowCount = fOperation.Params.Count;
			for ( int i = 0; i < fOperation.Params.Count; i++ )
			{
				gridParams.Rows[i].Cells[0].Value = fOperation.Params[i].Name;
				// Column 1 is written only for required parameters; other rows leave it unset.
				if ( fOperation.Params[i].Required )
					gridParams.Rows[i].Cells[1].Value= req_yes;
				gridParams.Rows[i].Cells[2].Value = fOperation.Params[i].Value;
			}
		}

		#endregion

		#region GUI
		/// <inheritdoc/>
		protected override internal void initForm() {
				Text = "DRAROVEL_PipelineParamsEditor";
				ClientSize = new System.Drawing.Size( ppiFix( 400 ), ppiFix( 300 ));
				this.Name = "DRAROVEL_PipelineParamsEditor";
		}
        /// <inheritdoc/>
        protected override internal void initControls() {
            DRAROVEL_PipelineParamsEditor self = this;

            lblEmpty = new System.Windows.Forms.Label();
            lblEmpty.Parent = this;
            lblEmpty.AutoSize = false;
            lblEmpty.TextAlign = ContentAlignment.MiddleCenter;
            lblEmpty.Left = 0;
            // The label sits somewhat above the vertical middle, offset by twice its default
            // height.
            lblEmpty.Top = this.Height / 2 - lblEmpty.Height *2;
            lblEmpty.Width = ClientSize.Width;
            lblEmpty.Text = "empty";
            lblEmpty.Visible = false;

            gridParams = new System.Windows.Forms.DataGridView();
            gridParams.Parent = this;
            gridParams.Left = self.ppiFix( 8 );
            gridParams.Top = self.ppiFix( 8 );
            gridParams.Width = ClientSize.Width - self.ppiFix( 16 );
            gridParams.Height = ClientSize.Height - gridParams.Top - self.ppiFix(40);
            gridParams.AllowUserToResizeColumns = false;
            gridParams.AllowUserToResizeRows = false;
            gridParams.AllowUserToAddRows = false;
            gridParams.BackColor = System.Drawing.Color.White;
            gridParams.RowHeadersVisible = false;
            gridParams.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridParams.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridParams.Scroll += new ScrollEventHandler( doGridScroll );

            gridParams.ColumnCount = 3;
            gridParams.Columns[ 0 ].Width = self.ppiFix( 96 );
            gridParams.Columns[ 1 ].Width = self.ppiFix( 64 );
            // Each fixed column adds its width plus 2 scaled pixels for grid lines. The value
            // column takes what is left, less 16 more. Example at scale 1: client width 400 gives
            // a grid of 384, table_width = 98 + 66 = 164, so the value column is 384 - 164 - 16 =
            // 204.
            int table_width = 0;
            for ( int i = 0; i <= 1; i++ )
                table_width += gridParams.Columns[ i ].Width + self.ppiFix( 2 );
            gridParams.Columns[ 2 ].Width = gridParams.Width - table_width - self.ppiFix(16);
            gridParams.RowCount = 2;
            gridParams.Columns[ 0 ].Name = LorlaRel.NDK.__Global._rsrc ( LorlaRel.NDK.__Global.GIS_RS_PLNPRMEDT_NAME_COL_TITLE );
            gridParams.Columns[ 0 ].ReadOnly = true;
            gridParams.Columns[ 1 ].Name = LorlaRel.NDK.__Global._rsrc ( LorlaRel.NDK.__Global.GIS_RS_PLNPRMEDT_REQUIRED_COL_TITLE );
            gridParams.Columns[ LorlaRel.NDK.__Global.GIS_RS_PLNPRMEDT_REQUIRED_COL_TITLE ].ReadOnly = true;
            gridParams.Columns[ 2 ].Name = LorlaRel.NDK.__Global._rsrc ( LorlaRel.NDK.__Global.GIS_RS_PLNPRMEDT_VALUE_COL_TITLE );
            gridParams.Columns[ 2 ].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gridParams.CellClick += new DataGridViewCellEventHandler( doGridCellClick );

            cmbValues = new System.Windows.Forms.ComboBox();
            cmbValues.Parent = this;
            // The combo starts aligned with the value column and matches its width; its position
            // is set again on each click.
            cmbValues.Left = gridParams.Left + table_width;
            cmbValues.Top = 0;
            cmbValues.Width = gridParams.Columns[ 2 ].Width;
            // doComboChange writes into selectedRow, so the combo must only become visible after a
            // cell click has set that row.
            cmbValues.SelectedIndexChanged += new System.EventHandler( doComboChange );
            cmbValues.Visible = false;
		}
        #endregion
        #region Events_Designer
        /// <inheritdoc/>
        protected override internal void doAfterInitForm() {
            base.doAfterInitForm();

            btnHelp.Visible = FOnHelp != null;
            gridParams.Visible = true;
            lblEmpty.Visible = false;

            // A null operation shows a message instead of the grid. fset_Operation ignores null,
            // so a fresh dialog keeps fOperation null here.
            if ( fOperation == null )
            {
                Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_PLNPRMEDT_FORM_CAPTION );
                lblEmpty.Text = LorlaRel.NDK.__Global._rsrc ( LorlaRel.NDK.__Global.GIS_RS_PLNPRMEDT_NO_OPERATION );
                lblEmpty.Visible = true;
                gridParams.Visible = false;
            }
            else if ( fOperation.Params.Count == 0 )
            {
                lblEmpty.Text = LorlaRel.RTL.__Global.Format( LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_PLNPRMEDT_NO_PARAMS ), fOperation.Name );
                lblEmpty.Visible = true;
                gridParams.Visible = false;
            }
        }
        #endregion

        #region Events
        /// <inheritdoc/>
        protected override internal void btnOKClick( object _sender, System.EventArgs _e )
        {
            string val;
            if ( fOperation == null )
            {
                base.btnOKClick( _sender, _e );
                return;
            }
            // The first pass only validates, so no parameter changes when any required value is
            // empty. Returning early keeps the dialog open for correction.
            for ( int i = 0; i < fOperation.Params.Count; i++ )
            {
                if ( fOperation.Params[ i ].Required &&
                     LorlaRel.RTL.__Global.IsStringEmpty( gridParams.Rows[ i ].Cells[ 2 ].Value.ToString() ) )
                {
                    System.Windows.Forms.MessageBox.Show( LorlaRel.RTL.__Global.Format( LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_PLNPRMEDT_REQUIRED_PARAM ), fOperation.Params[ i ].Name ),
                                                          LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_DLG_WARNING_CAPTION ),
                                                          System.Windows.Forms.MessageBoxButtons.OK,
                                                          System.Windows.Forms.MessageBoxIcon.Warning );
                    return;
                }
            }

            // Empty cells fall back to the parameter default, so a blank value is stored as
            // Default rather than as an empty string.
            for ( int i = 0; i < fOperation.Params.Count; i++ )
            {
                val = gridParams.Rows[ i ].Cells[ 2 ].Value.ToString();
                if ( LorlaRel.RTL.__Global.IsStringEmpty( val ) )
                    fOperation.Params[ i ].Value = fOperation.Params [ i ].Default;
                else
                    fOperation.Params[ i ].Value = val;
            }

            // The base handler runs only after every value has been written back.
            base.btnOKClick( _sender, _e );
        }

        /// <inheritdoc/>
        protected override internal void btnHelpClick( object _sender, System.EventArgs _e )
        {
            // The help topic is the form name with the operation name passed as a detail query.
            if ( FOnHelp != null )
                FOnHelp( this, new LorlaRel.NDK.DRAROVEL_HelpEventArgs( this.Name + "?detail=" + fOperation.Name ) );
        }

        #endregion

        #region ShowPipelineOperationParams
        /// <summary>
        /// Show pipeline parameters editor.
        /// <param name="_onhelp">
        /// event for help notification
        /// </param>
        /// <param name="_operation">
        /// pipeline operation instance
        /// </param>
        /// <returns>
        /// Result of Dialog.Execute
        /// </returns>
        /// </summary>
        public System.Windows.Forms.DialogResult Execute( DRAROVEL_PipelineOperationAbstract _operation, DRAROVEL_HelpEvent _onhelp )
        {
            DRAROVEL_PipelineParamsEditor self = this;

            // The help handler and operation must be set before doAfterInitForm, which reads both
            // to pick the caption, help button visibility and empty label.
            FOnHelp = _onhelp;

            self.Operation = _operation;
            // Called here because the operation is only known now; ShowDialog follows and blocks
            // until the dialog closes.
            doAfterInitForm();
            return ShowDialog();
        }

        /// <summary>
        /// Show operations parameters form as a modal dialog.
        /// </summary>
        /// <param name="_operation">
        /// pipeline operation
        /// </param>
        /// <returns>
        /// Result of Dialog.Execute
        /// </returns>
        public System.Windows.Forms.DialogResult Execute( LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation )
        {
            DRAROVEL_PipelineParamsEditor self = this;

            return self.Execute( _operation, null );
        }
        /// <summary>
        /// Show operations parameters form as a modal dialog.
        /// </summary>
        /// <param name="_owner">
        /// owner control. If null, then desktop is assumed.
        /// </param>
        /// <param name="_operation">
        /// pipeline operation
        /// </param>
        /// <returns>
        /// Result of Dialog.Execute
        /// </returns>
        public static System.Windows.Forms.DialogResult ShowPipelineOperationParams( System.ComponentModel.Component _owner , LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation )
        {
            return ShowPipelineOperationParams( MetaClass.Instance, _owner , _operation );
        }

        /// <summary>
        /// Show operations parameters form as a modal dialog.
        /// </summary>
        /// <param name="_owner">
        /// owner control. If null, then desktop is assumed.
        /// </param>
        /// <param name="_operation">
        /// pipeline operation
        /// </param>
        /// <param name="_onhelp">
        /// event for help notification
        /// </param>
        /// <returns>
        /// Result of Dialog.Execute
        /// </returns>
        public static System.Windows.Forms.DialogResult ShowPipelineOperationParams( System.ComponentModel.Component _owner , LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation, LorlaRel.NDK.DRAROVEL_HelpEvent _onhelp)
        {
            return ShowPipelineOperationParams( MetaClass.Instance, _owner , _operation, _onhelp );
        }

        /// <summary>
        /// Show operations parameters form as a modal dialog.
        /// </summary>
        /// <param name="_operation">
        /// pipeline operation
        /// </param>
        /// <returns>
        /// Result of Dialog.Execute
        /// </returns>
        public static System.Windows.Forms.DialogResult ShowPipelineOperationParams( LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation )
        {
            return ShowPipelineOperationParams( MetaClass.Instance, _operation );
        }
        /// <summary>
        /// Show operations parameters form as a modal dialog and sets the
        /// operation.Result property to the result of Dialog.Execute
        /// </summary>
        /// <param name="_operation">
        /// pipeline operation
        /// </param>
        /// <param name="_onhelp">
        /// event for help notification
        /// </param>
        /// <returns>
        /// Result of Dialog.Execute
        /// </returns>
        /// <remarks>
        /// For every case when you change the value of the operation.Result, even when
        /// the user cancels the dialog, the property is set to the last value
        /// returned by the Dialog.Execute.
        /// </remarks>
        public static System.Windows.Forms.DialogResult ShowPipelineOperationParams( LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation, LorlaRel.NDK.DRAROVEL_HelpEvent _onhelp )
        {
            return  ShowPipelineOperationParams( MetaClass.Instance, _operation, _onhelp );
        }

        /// <summary>
        /// Show operations parameters form as a modal dialog using the given class.
        /// </summary>
        /// <param name="_class">
        /// class used to show the dialog
        /// </param>
        /// <param name="_owner">
        /// owner control. If null, then desktop is assumed.
        /// </param>
        /// <param name="_operation">
        /// pipeline operation
        /// </param>
        /// <returns>
        /// Result of Dialog.Execute
        /// </returns>
        public static DialogResult ShowPipelineOperationParams( MetaClass _class, System.ComponentModel.Component _owner , LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation )
        {
            // Routed through the virtual MetaClass method, so a derived metaclass can supply its
            // own dialog.
            return _class.ShowPipelineOperationParams( _owner, _operation, (DRAROVEL_HelpEvent)null );
        }

        /// <summary>
        /// Show operations parameters form as a modal dialog.
        /// </summary>
        /// <param name="_owner">
        /// owner control. If null, then desktop is assumed.
        /// </param>
        /// <param name="_operation">
        /// pipeline operation
        /// </param>
        /// <param name="_onhelp">
        /// event for help notification
        /// </param>
        /// <returns>
        /// Result of Dialog.Execute
        /// </returns>
        /// <remarks>
        /// For every case when you change the value of the operation.Result,
        /// even when the user cancels the dialog, the property is set
        /// to the last value returned by the Dialog.Execute.
        /// </remarks>
        public static DialogResult ShowPipelineOperationParams( MetaClass _class, System.ComponentModel.Component _owner , LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation, LorlaRel.NDK.DRAROVEL_HelpEvent _onhelp)
        {
            if ( _operation == null )
                return DialogResult.None;

            // A null operation returns None without a dialog and leaves Result untouched.
            // Otherwise Result becomes true only for OK; cancel or any other close sets it false.
            // The dialog is disposed before returning.
            using ( DRAROVEL_PipelineParamsEditor dlg = new DRAROVEL_PipelineParamsEditor(false) )
            {
                DialogResult dr = dlg.Execute( _operation, _onhelp );
                _operation.Result = (dr == DialogResult.OK);
                
                return dr;
            
            }
        }

        /// <summary>
        /// Show operations parameters form as a modal dialog using the given class.
        /// </summary>
        /// <param name="_class">
        /// class used to show the dialog
        /// </param>
        /// <param name="_operation">
        /// pipeline operation
        /// </param>
        /// <returns>
        /// Result of Dialog.Execute
        /// </returns>
        public static DialogResult ShowPipelineOperationParams( MetaClass _class, LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation )
        {
            // As above, a null help handler is passed explicitly to pick the overload.
            return _class.ShowPipelineOperationParams( _operation, (DRAROVEL_HelpEvent)null );
        }

        /// <summary>
        /// Show operations parameters form as a modal dialog and sets the
        /// operation.Result property to the result of Dialog.Execute
        /// </summary>
        /// <param name="_class">
        /// class used to show the dialog
        /// </param>
        /// <param name="_operation">
        /// pipeline operation
        /// </param>
        /// <param name="_onhelp">
        /// event for help notification
        /// </param>
        /// <returns>
        /// Result of Dialog.Execute
        /// </returns>
        public static DialogResult ShowPipelineOperationParams( MetaClass _class, LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation, LorlaRel.NDK.DRAROVEL_HelpEvent _onhelp )
        {
            if ( _operation == null )
                return DialogResult.None;

            using ( DRAROVEL_PipelineParamsEditor dlg = new DRAROVEL_PipelineParamsEditor(false) )
            {
                DialogResult dr = dlg.Execute( _operation, _onhelp );
                _operation.Result = (dr == DialogResult.OK);

                return dr;
            }
        }
        #endregion

        #region properties
        ///<inheritdoc/>
        public DRAROVEL_PipelineOperationAbstract Operation
        {
            get
            {
                DRAROVEL_PipelineParamsEditor self = this;

                return self.fget_Operation();
            }
            set
            {
                DRAROVEL_PipelineParamsEditor self = this;

                self.fset_Operation( value );
            }
        }
        #endregion
        
        #region Class definition
        
        /// <summary>
        /// Define class info for runtime purpose.
        /// </summary>
		new public class MetaClass : LorlaRel.NDK.WinForms.DRAROVEL_ModalForm.MetaClass
		{
    		/// <summary>
    		/// MetaClass singleton.
    		/// </summary>
    		public static readonly LorlaRel.NDK.WinForms.DRAROVEL_PipelineParamsEditor.MetaClass Instance;
			protected internal MetaClass (  ) : base() {}
			
			/// <summary>
			/// The singleton is created once, on first use of MetaClass.
			/// </summary>
			static MetaClass()  {
				LorlaRel.NDK.WinForms.DRAROVEL_PipelineParamsEditor.MetaClass.Instance = new LorlaRel.NDK.WinForms.DRAROVEL_PipelineParamsEditor.MetaClass (); 
			}

			 ///<inheritdoc/>
            public override System.Type ActualType()
			{
				return typeof(DRAROVEL_PipelineParamsEditor);
			}
			/// <summary>
		    /// General purpose method to show Pipeline operation parameters editor dialog.
		    /// </summary>
		    /// <param name="_operation">
		    /// operation instance
		    /// </param>
		    public virtual System.Windows.Forms.DialogResult ShowPipelineOperationParams( System.ComponentModel.Component _owner , LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation)
            {
				return LorlaRel.NDK.WinForms.DRAROVEL_PipelineParamsEditor.ShowPipelineOperationParams(this, _owner , _operation);
            }
			/// <summary>
		    /// General purpose method to show Pipeline operation parameters editor dialog.
		    /// </summary>
		    /// <param name="_owner">
		    /// owner control. If null, then desktop is assumed.
		    /// </param>
		    /// <param name="_operation">
		    /// operation instance
		    /// </param>
		    /// <param name="_onhelp">
		    /// event for help notification
		    /// </param>
		    public virtual System.Windows.Forms.DialogResult ShowPipelineOperationParams( System.ComponentModel.Component _owner , LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation, LorlaRel.NDK.DRAROVEL_HelpEvent _onhelp)
            {
				return LorlaRel.NDK.WinForms.DRAROVEL_PipelineParamsEditor.ShowPipelineOperationParams(this, _owner , _operation, _onhelp);
            }
			/// <summary>
		    /// General purpose method to show Pipeline operation parameters editor dialog.
		    /// </summary>
		    /// <param name="_operation">
		    /// operation instance
		    /// </param>
		    public virtual System.Windows.Forms.DialogResult ShowPipelineOperationParams( LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation)
            {
				return LorlaRel.NDK.WinForms.DRAROVEL_PipelineParamsEditor.ShowPipelineOperationParams(this, _operation);
            }
			/// <summary>
		    /// General purpose method to show Pipeline operation parameters editor dialog.
		    /// Sets the operation.Result property to the result of Dialog.Execute
		    /// </summary>
		    /// <param name="_operation">
		    /// operation instance
		    /// </param>
		    /// <param name="_onhelp">
		    /// event for help notification
		    /// </param>
		    /// <remarks>
		    /// For every case when you change the value of the operation.Result,
		    /// even when the user cancels the dialog, the property is set to the
		    /// last value returned by the Dialog.Execute.
		    /// </remarks>
		    public virtual System.Windows.Forms.DialogResult ShowPipelineOperationParams( LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract _operation, LorlaRel.NDK.DRAROVEL_HelpEvent _onhelp)
            {
				return LorlaRel.NDK.WinForms.DRAROVEL_PipelineParamsEditor.ShowPipelineOperationParams(this, _operation, _onhelp);
            }
            ///<inheritdoc/>
            public override object @new()
			{
				return new DRAROVEL_PipelineParamsEditor();
			}

            ///<inheritdoc/>
            public override object @new( bool _sizeable )
			{
				return new DRAROVEL_PipelineParamsEditor(_sizeable);
			}

			
		}

		///<inheritdoc/>
		public override DRAROVEL_ModalForm.MetaClass GetMetaClass()
        {
			return DRAROVEL_PipelineParamsEditor.MetaClass.Instance;
		}
		#endregion

		#region constructors

		/// <inheritdoc/>
		public DRAROVEL_PipelineParamsEditor() : base()
		{
		}
		/// <inheritdoc/>
		public DRAROVEL_PipelineParamsEditor( bool _sizeable ) : base(_sizeable)
		{
		}
		#endregion
    }
}
