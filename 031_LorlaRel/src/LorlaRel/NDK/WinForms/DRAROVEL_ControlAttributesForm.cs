using System ;
using System.Linq ;
using System.Drawing ;
using System.ComponentModel ;
using System.Windows.Forms ;

using LorlaRel.NDK ;
using LorlaRel.RTL ;

namespace LorlaRel.NDK.WinForms
{
	/// <summary> 
	/// Windows edit table layout form. 
	/// </summary>
	public class DRAROVEL_ControlAttributesForm : DRAROVEL_ModalForm
	{
		private enum currentOperation { add, modify, delete }

		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox edName;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.TextBox edWidth;
		private IGIS_ValueValidator valWidth;
		private System.Windows.Forms.Label lblDecimal;
		private System.Windows.Forms.TextBox edDecimal;
		private IGIS_ValueValidator valDecimal;

		private DRAROVEL_FieldInfo XField_;
		private currentOperation operation_ ;
		private DRAROVEL_LayerVector layer_ ;

		protected internal override void initForm()
		{
			ClientSize = new System.Drawing.Size( b(307), b(88) )
									 ;
			ActiveControl = btnOK  ;
			Name = "DRAROVEL_ControlAttributesForm"  ;
		}

		protected internal override void initControls()
		{
			lblName = new System.Windows.Forms.Label() ;
			lblType = new System.Windows.Forms.Label() ;
			lblWidth = new System.Windows.Forms.Label() ;
			lblDecimal = new System.Windows.Forms.Label() ;
			edName = new System.Windows.Forms.TextBox() ;
			cmbType = new System.Windows.Forms.ComboBox() ;
			edWidth = new System.Windows.Forms.TextBox() ;
			edDecimal = new System.Windows.Forms.TextBox() ;
			Controls.Add( lblName ) ;
			Controls.Add( lblType ) ;
			Controls.Add( lblWidth ) ;
			Controls.Add( lblDecimal ) ;
			Controls.Add( edName ) ;
			Controls.Add( cmbType ) ;
			Controls.Add( edWidth ) ;
			Controls.Add( edDecimal ) ;

			lblName.Top = b(8);
			lblName.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_LBLNAME );
			lblName.Size = lblName.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblName, b(8), b(38)) ;

			lblType.Top = b(8);
			lblType.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_LBLTYPE );
			lblType.Size = lblType.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblType, b(128), b(34)) ;

			lblWidth.Top = b(8);
			lblWidth.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_LBLWIDTH );
			lblWidth.Size = lblWidth.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblWidth, b(200), b(38)) ;

			lblDecimal.Top = b(8);
			lblDecimal.Text =  LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_LBLDECIMAL );
			lblDecimal.Size = lblDecimal.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblDecimal, b(248), b(48)) ;

			edName.Top = b(24);
			__Global.PlaceControl( RightToLeft, null, edName, b(8), b(121)) ;
			edName.TabIndex = 0;
			edName.TextChanged += new System.EventHandler(this.tbTextChange) ;

			cmbType.Top = b(24);
			__Global.PlaceControl( RightToLeft, null, cmbType, b(128), b(73)) ;
			cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbType.DropDownHeight = b(105);
			cmbType.TabIndex = 1;
			cmbType.Items.Add( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_CMBTYPE_STRING ) ;
			cmbType.Items.Add( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_CMBTYPE_NUMBER ) ;
			cmbType.Items.Add( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_CMBTYPE_FLOAT );
			cmbType.Items.Add( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_CMBTYPE_BOOLEAN );
			cmbType.Items.Add( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_CMBTYPE_DATE );
			cmbType.SelectedIndexChanged += new System.EventHandler(this.tbTextChange) ;

			edWidth.Top = b(24);
			__Global.PlaceControl( RightToLeft, null, edWidth, b(200), b(49)) ;
			edWidth.TabIndex = 2;
			edWidth.TextChanged += new System.EventHandler(this.tbTextChange) ;
			valWidth = new DRAROVEL_ValueValidatorEditHelper( edWidth ) ;
			valWidth.MinVal = 1;
			valWidth.MaxVal = 19;
			valWidth.Precision = 0;

			edDecimal.Top = b(24);
			__Global.PlaceControl( RightToLeft, null, edDecimal, b(248), b(49)) ;
			edDecimal.TabIndex = 3;
			edDecimal.TextChanged += new System.EventHandler(this.tbTextChange) ;
			valDecimal = new DRAROVEL_ValueValidatorEditHelper( edDecimal ) ;
			valDecimal.MinVal = 1;
			valDecimal.MaxVal = 18;
			valDecimal.Precision = 0;

			// AutoSize is turned off so the text boxes can take the combo box's height and the row
			// lines up.
			edName.AutoSize = false;
			edName.Height = cmbType.Height;
			edWidth.AutoSize = false;
			edWidth.Height = cmbType.Height;
			edDecimal.AutoSize = false;
			edDecimal.Height = cmbType.Height;
			XField_ = new DRAROVEL_FieldInfo() ;
		}

		/// <summary>
		/// Handles every edit and type change: it reapplies the type limits, then enables OK only
		/// when the trimmed name is not empty and both numeric fields pass their validators.
		/// </summary>
		private void tbTextChange( object _sender, System.EventArgs _e )
		{
			updateControls() ;
			( btnOK as Control ).Enabled = ( !LorlaRel.RTL.__Global.IsStringEmpty( LorlaRel.RTL.__Global.Trim( edName.Text ) ) )
										&& ( valWidth.Valid() )
										&& ( valDecimal.Valid() ) ;
		}

		/// <summary>
		///   Execute add modal form.
		/// </summary>
		/// <param name="_layer">
		///   layer reference
		/// </param>
		/// <param name="_help">
		///   DRAROVEL_HelpEvent delegate or null
		/// </param>
		/// <returns>
		///   result like in ShowModal
		/// </returns>
		public DialogResult ShowAdd( DRAROVEL_LayerVector _layer, DRAROVEL_HelpEvent _help )
		{
			helpEvent = _help;
			(btnHelp as Control).Visible = helpEvent != null;
			operation_ = currentOperation.add ;

			// On a null layer the default DialogResult (None) is returned and no dialog is shown.
			DialogResult result = default(DialogResult);
			if (_layer == null)
				return result;
			layer_ = _layer;

			(lblName as Control).Enabled = true;
			(edName as Control).Enabled = true;
			(lblType as Control).Enabled = true;
			(cmbType as Control).Enabled = true;

			XField_.NewName = LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_NEWFIELD ;
			XField_.FieldType = DRAROVEL_FieldType.String;
			// Defaults for a new field: a String column 64 characters wide.
			XField_.NewWidth = 64;

			UpdateFieldValues();

			Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_ADD ) ;
			result = ShowDialog();

			return result;
		}

		/// <summary>
		///   Execute add modal form.
		/// </summary>
		/// <param name="_layer">
		///   layer reference
		/// </param>
		/// <returns>
		///   result like in ShowModal
		/// </returns>
		public DialogResult ShowAdd( DRAROVEL_LayerVector _layer )
		{
			DialogResult result = ShowAdd( _layer, null ) ;
			return result;
		}

		/// <summary>
		///   Execute modify modal form.
		/// </summary>
		/// <param name="_layer">
		///   layer reference
		/// </param>
		/// <param name="_name">
		///   field name
		/// </param>
		/// <param name="_help">
		///   DRAROVEL_HelpEvent delegate or null
		/// </param>
		/// <returns>
		///   result like in ShowModal
		/// </returns>
		public DialogResult ShowModify( DRAROVEL_LayerVector _layer,
										String           _name,
										DRAROVEL_HelpEvent _help )
		{
			helpEvent = _help;
			(btnHelp as Control).Visible = helpEvent != null;
			operation_ = currentOperation.modify ;

			DialogResult result = default(DialogResult);
			if (_layer == null)
				return result;
			layer_ = _layer;

			(lblName as Control).Enabled = true;
			(edName as Control).Enabled = true;
			(lblType as Control).Enabled = false;
			(cmbType as Control).Enabled = false;

			// If _name is not found, XField_ keeps whatever it already holds, which may be the
			// values from an earlier call on this same form.
			getFieldInfo(_layer, _name) ;
			UpdateFieldValues();
			Text = LorlaRel.RTL.__Global.Format( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_MODIFY, new object[]{ _name } );

			result = ShowDialog();

			return result;
		}

		/// <summary>
		///   Execute modify modal form.
		/// </summary>
		/// <param name="_layer">
		///   layer reference
		/// </param>
		/// <param name="_name">
		///   field name
		/// </param>
		/// <returns>
		///   result like in ShowModal
		/// </returns>
		public DialogResult ShowModify( DRAROVEL_LayerVector _layer,
										String           _name
									  )
		{
			DialogResult result = ShowModify( _layer, _name, null ) ;
			return result;
		}

		/// <summary>
		///   Execute delete modal form.
		/// </summary>
		/// <param name="_layer">
		///   layer reference
		/// </param>
		/// <param name="_name">
		///   field name
		/// </param>
		/// <param name="_help">
		///   DRAROVEL_HelpEvent delegate or null
		/// </param>
		/// <returns>
		///   result like in ShowModal
		/// </returns>
		public DialogResult ShowDelete( DRAROVEL_LayerVector _layer,
										String           _name,
										DRAROVEL_HelpEvent _help
									  )
		{
			helpEvent = _help;
			(btnHelp as Control).Visible = helpEvent != null;
			operation_ = currentOperation.delete ;

			DialogResult result = default(DialogResult);
			if (_layer == null)
				return result;
			layer_ = _layer;

			(lblName as Control).Enabled = false;
			(edName as Control).Enabled = false;
			(lblType as Control).Enabled = false;
			(cmbType as Control).Enabled = false;

			getFieldInfo(_layer, _name) ;
			UpdateFieldValues();
			Text = LorlaRel.RTL.__Global.Format( LorlaRel.NDK.__Global.GIS_RS_ATTRIBUTES_DLG_DELETE, new object[]{ _name } );

			result = ShowDialog();

			return result;
		}

		/// <summary>
		///   Execute delete modal form.
		/// </summary>
		/// <param name="_layer">
		///   layer reference
		/// </param>
		/// <param name="_name">
		///   field name
		/// </param>
		/// <returns>
		///   result like in ShowModal
		/// </returns>
		public DialogResult ShowDelete( DRAROVEL_LayerVector _layer,
										String           _name
									  )
		{
			DialogResult result = ShowDelete( _layer, _name, null ) ;
			return result;
		}

		private void getFieldInfo(DRAROVEL_LayerVector _layer, String _name)
		{
			int idx = _layer.FindField(_name);
			if (idx < 0)
				return;

			DRAROVEL_FieldInfo fi = _layer.FieldInfo(idx);
			// Fields that belong to the file format cannot be modified or deleted; the exception
			// is thrown before the dialog is shown.
			if (fi.FileFormat)
				throw new EGIS_Exception( LorlaRel.NDK.__Global.GIS_RS_ERR_FIELDREADONLY, _name, 0 ) ;

			XField_.Deleted      = fi.Deleted     ;
			XField_.Saved        = fi.Saved       ;
			XField_.FieldType    = fi.FieldType   ;
			XField_.Name         = fi.Name        ;
			XField_.Width        = fi.Width       ;
			XField_.Decimal      = fi.Decimal     ;
			XField_.NewName      = fi.NewName     ;
			XField_.NewWidth     = fi.NewWidth    ;
			XField_.NewDecimal   = fi.NewDecimal  ;
			XField_.Binary       = fi.Binary      ;
			XField_.ExportName   = fi.ExportName  ;
			XField_.Hidden       = fi.Hidden      ;
			XField_.ReadOnly     = fi.ReadOnly    ;
			XField_.FileFormat   = fi.FileFormat  ;
		}

		private void UpdateFieldValues()
		{
			edName.Text  = XField_.NewName ;
			// The combo index is cast directly to and from DRAROVEL_FieldType, so the item order in
			// initControls must stay String, Number, Float, Boolean, Date to match the enum.
			cmbType.SelectedIndex = (int)XField_.FieldType ;
			// Runs updateControls for the new type before the width and decimal values are set, so
			// those values are checked against the limits of that type.
			tbTextChange( this,new System.EventArgs() ) ;
			valWidth.Value   = XField_.NewWidth;
			valDecimal.Value = XField_.NewDecimal;

			// Runs a second time because the decimal limit for Number depends on the width that
			// was just set.
			updateControls() ;
		}

		private void updateControls()
		{
			// An index outside the five handled cases, including -1 with nothing selected, matches
			// no case and leaves controls and limits unchanged.
			switch ( (DRAROVEL_FieldType)cmbType.SelectedIndex )
			{
				// Width and decimal controls follow edName's Enabled state, so in delete mode they
				// stay read-only.
				case DRAROVEL_FieldType.String :
					( lblWidth as Control).Enabled = ( edName as Control).Enabled;
					( edWidth as Control).Enabled = ( edName as Control).Enabled;
					( lblDecimal as Control).Enabled = false;
					( edDecimal as Control).Enabled = false;
					valWidth.MinVal = 1;
					valWidth.MaxVal = 254;
					valDecimal.MinVal = 0;
					valDecimal.MaxVal = 0;
					valDecimal.Value = 0;
				break;
				case DRAROVEL_FieldType.Number  :
					( lblWidth as Control).Enabled = ( edName as Control).Enabled;
					( edWidth as Control).Enabled = ( edName as Control).Enabled;
					( lblDecimal as Control).Enabled = ( edName as Control).Enabled;
					( edDecimal as Control).Enabled = ( edName as Control).Enabled;
					valWidth.MinVal = 1;
					valWidth.MaxVal = 19 ;
					// The Number limit of 19 is lower than the String limit of 254, so a width
					// kept from String is clamped here before the decimal limit is derived from
					// it.
					if (valWidth.Value > 19)
						valWidth.Value = 19;
					valDecimal.MinVal = 0;
					// Decimals may be at most width minus 2, and never below zero: width 10 allows
					// 8 decimals, while width 1 or 2 allows 0.
					valDecimal.MaxVal = LorlaRel.RTL.__Global.Max(0L, LorlaRel.RTL.__Global.Min(19L, LorlaRel.RTL.__Global.RoundS(valWidth.Value))-2L);
					if (valDecimal.Value > valDecimal.MaxVal)
						valDecimal.Value = valDecimal.MaxVal;
				break ;
				case DRAROVEL_FieldType.Float  :
					( lblWidth as Control).Enabled = false;
					( edWidth as Control).Enabled = false;
					( lblDecimal as Control).Enabled = false;
					( edDecimal as Control).Enabled = false;
					// Float and Date have a fixed width of 8 and Boolean a fixed width of 1, with
					// no decimals, so their edit boxes are disabled.
					valWidth.MinVal = 8;
					valWidth.MaxVal = 8;
					valDecimal.MinVal = 0;
					valDecimal.MaxVal = 0;
					valWidth.Value = 8;
					valDecimal.Value = 0;
				break ;
				case DRAROVEL_FieldType.Boolean :
					( lblWidth as Control).Enabled = false;
					( edWidth as Control).Enabled = false;
					( lblDecimal as Control).Enabled = false;
					( edDecimal as Control).Enabled = false;
					valWidth.MinVal = 1;
					valWidth.MaxVal = 1;
					valDecimal.MinVal = 0;
					valDecimal.MaxVal = 0;
					valWidth.Value = 1;
					valDecimal.Value = 0;
				break ;
				case DRAROVEL_FieldType.Date :
					( lblWidth as Control).Enabled = false;
					( edWidth as Control).Enabled = false;
					( lblDecimal as Control).Enabled = false;
					( edDecimal as Control).Enabled = false;
					valWidth.MinVal = 8;
					valWidth.MaxVal = 8;
					valDecimal.MinVal = 0;
					valDecimal.MaxVal = 0;
					valWidth.Value = 8;
					valDecimal.Value = 0;
				break ;
			}
		}

		/// <summary>
		///  Get field_info result
		/// </summary>
		public DRAROVEL_FieldInfo XField
		{
			get { return XField_; }
		}

		///////////////////////////////////////////////////////////////////////////
		// DRAROVEL_ModalForm implementation
		///////////////////////////////////////////////////////////////////////////

		protected internal override void  btnOKClick(object _sender, EventArgs _e)
		{
			int i;
			String newName = LorlaRel.RTL.__Global.Trim( edName.Text ) ;
			// The comparison uses the old NewName, so it must come before NewName is overwritten.
			bool flagDifferent = ( LorlaRel.RTL.__Global.CompareText( newName, XField_.NewName ) != 0 ) ;
			XField_.NewName = newName;
			// On modify, a name equal to the current NewName (compared without regard to case)
			// skips the uniqueness loop, so the field keeps its own name and is not renamed to
			// "Name_0". Add always runs the loop.
			if ( flagDifferent || operation_ == currentOperation.add )
			{
				i = 0 ;
				while ( true )
	            {
				    if ( layer_.FindField( XField_.NewName) < 0 )
				        break ;
                    // Clashes get suffixes built from the trimmed name typed by the user, not from
                    // the last attempt: "Area" becomes "Area_0", then "Area_1", and so on until
                    // FindField finds no field of that name.
                    XField_.NewName = LorlaRel.RTL.__Global.Format( "%s_%d", new object[]{ newName, i } ) ;
				    i++ ;
				}
            }
			// Type, width and decimals are read from the controls only on OK; on cancel XField
			// keeps the values it was loaded with.
			XField_.FieldType = (DRAROVEL_FieldType)cmbType.SelectedIndex;
			XField_.NewWidth = (int)LorlaRel.RTL.__Global.RoundS(valWidth.Value);
			XField_.NewDecimal = (int)LorlaRel.RTL.__Global.RoundS(valDecimal.Value);

			base.btnOKClick (_sender, _e);
		}

		///////////////////////////////////////////////////////////////////////////
		// DRAROVEL_ModalFormMetaClass manifestation
		///////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Calls the default constructor of a DRAROVEL_ControlAttributesForm.
		/// </summary>
		/// <returns>
		/// An instance of a class derived from DRAROVEL_ModalFormMetaClass.
		/// </returns>
		public override DRAROVEL_ModalForm.MetaClass GetMetaClass()
		{
			return DRAROVEL_ControlAttributesForm.MetaClass.Instance ;
		}

		/// <summary>
		/// Metaclass instance that has a function to create instances of a class
		/// derived from DRAROVEL_FormModalMetaClass.
		/// </summary>
		public new class MetaClass : DRAROVEL_ModalForm.MetaClass
		{
			/// <summary>
			/// The only instance of this metaclass
			/// </summary>
			public static readonly DRAROVEL_ControlAttributesForm.MetaClass 
				Instance = new DRAROVEL_ControlAttributesForm.MetaClass() ;

			protected internal MetaClass()
			{
			}

			/// <summary>
			/// Instantiate the class.
			/// </summary>
			/// <returns>
			/// An instance of a class derived from DRAROVEL_ModalFormMetaClass.
			/// </returns>
			public override Type ActualType()
			{
				return typeof(DRAROVEL_ControlAttributesForm);
			}
			/// <summary>
			/// Creates a new instance of the object with the Create call.
			/// </summary>
			/// <returns>
			/// A new instance of a DRAROVEL_ControlAttributesForm object.
			/// </returns>
			public override object @new()
			{
				return new DRAROVEL_ControlAttributesForm() ;
			}

			/// <summary>
			/// Create a new instance of the object with the Create call,
			/// passing a parameter that determines if the
			/// form will be sizeable or not.
			/// </summary>
			/// <param name="_sizeable"> true if created window is sizeable </param>
			/// <returns>
			/// A new instance of the form.
			/// </returns>
			public override object @new( bool _sizeable )
			{
				return new DRAROVEL_ControlAttributesForm( _sizeable ) ;
			}
		}

		/// <summary>
		/// Initializes a new instance of the DRAROVEL_ControlAttributesForm class.
		/// </summary>
		public DRAROVEL_ControlAttributesForm()
		{
		}

		/// <summary>
		/// Initializes a new instance of the DRAROVEL_ControlAttributesForm class,
		/// with the option to create a dialog box that contains a sizing border.
		/// </summary>
		/// <param name="_sizeable"> true if created window might be sized </param>
		public DRAROVEL_ControlAttributesForm( Boolean _sizeable ) : base( _sizeable )
		{
		}

	}
}
