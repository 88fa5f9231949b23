/*
 * Builds and runs a modal dialog that edits a geographic or projected coordinate system, with a
 * page for its components and a page showing its WKT text. Execute stores the system in this_CS.
 * prepareTabs shows the page for its kind, and readCS pushes its datum, prime meridian, unit,
 * projection and parameters into combo boxes and text boxes; updateWkt then rebuilds the system
 * from those controls and writes its WKT into memWkt. Edits to parameter boxes run doProjcsVerify,
 * which paints bad entries red and gates the OK button, while every change to memWkt is parsed
 * back by memWktChange and accepted only when the kind matches. On OK, btnOKClick rebuilds this_CS
 * from the controls once more, callers read it through CS, and the six list helpers created in
 * initControls are freed in Dispose.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// Form representing ControlCSSystemSetup dialog.
	/// </summary>
	public class DRAROVEL_ControlCSSystemSetup : 
		DRAROVEL_ModalForm
	{
		/// <summary>
		/// Meta class.
		/// </summary>
		public new class MetaClass : LorlaRel.NDK.WinForms.DRAROVEL_ModalForm.MetaClass
		{
			   /// <summary>
			   /// Meta class instance.
			   /// </summary>
			   public static readonly LorlaRel.NDK.WinForms.DRAROVEL_ControlCSSystemSetup.MetaClass Instance
				  = new LorlaRel.NDK.WinForms.DRAROVEL_ControlCSSystemSetup.MetaClass();

			   /// <summary>
			   /// Name of an actual type represented by meta class instance.
			   /// </summary>
			   public override System.Type ActualType()
			   {
					// Lets code that works through the meta class learn which form type it builds,
					// which here is this dialog.
					return typeof( LorlaRel.NDK.WinForms.DRAROVEL_ControlCSSystemSetup );
			   }

			   /// <summary>
			   /// Creates a new instance of the represented type.
			   /// </summary>
			   public override object @new()
			   {
					// Builds the dialog through the parameterless constructor, which passes
					// nothing on to the base form.
					return new LorlaRel.NDK.WinForms.DRAROVEL_ControlCSSystemSetup();
			   }

			   /// <summary>
			   /// Creates a new instance of the represented type.
			   /// </summary>
			   /// <param name="_sizeable">
			   /// if true, then PerMonitorV2 is applied
			   /// </param>
			   public override object @new( bool _sizeable )
			   {
					// Forwards the flag unchanged to the matching constructor, which hands it to
					// the base form.
					return new LorlaRel.NDK.WinForms.DRAROVEL_ControlCSSystemSetup( _sizeable );
			   }

			/// <summary>
			 /// Non-public constructor.
			 /// </summary>
			protected internal MetaClass() : base() {}
		}

		/// <summary>
		/// Carries the form and a parameter object into the static readProjParams, which needs both
		/// the form's text boxes and somewhere to store the parsed values; it is passed by ref so
		/// the writes land in the caller's variable.
		/// </summary>
		internal struct T_ProjParamsRead
		{
			/// <summary>
			/// Form whose projection selection and parameter boxes are read.
			/// </summary>
			public LorlaRel.NDK.WinForms.DRAROVEL_ControlCSSystemSetup owner ;
			/// <summary>
			/// Receives the parsed parameters; the caller creates it before the read and then hands
			/// it to Prepare.
			/// </summary>
			public LorlaRel.NDK.DRAROVEL_CSProjParameters proj_param ;
		}

		/// <summary>
		/// Same shape as T_ProjParamsRead; btnOKClick fills it through readProjParamsAccept.
		/// </summary>
		internal struct T_ProjParamsAccept
		{
			public LorlaRel.NDK.WinForms.DRAROVEL_ControlCSSystemSetup owner ;
			public LorlaRel.NDK.DRAROVEL_CSProjParameters proj_param ;
		}

		/// <summary>
		/// Standard constructor.
		/// </summary>
		public DRAROVEL_ControlCSSystemSetup()
		  :base()
		{
		}

		/// <summary>
		/// Constructor which creates a new instance of ControlCSSystemSetup class with
		 /// given macro bahavior.
		 /// </summary>
		 /// <param name="_sizeable">
		 /// if true, then PerMonitorV2 is applied
		 /// </param>
		public DRAROVEL_ControlCSSystemSetup(bool _sizeable)
			: base(_sizeable)
		{
		}

		/// <inheritdoc/>
		 public override LorlaRel.NDK.WinForms.DRAROVEL_ModalForm.MetaClass GetMetaClass()
		 {
			  // Every instance of this form returns the one shared meta class object held in
			  // MetaClass.Instance.
			  return DRAROVEL_ControlCSSystemSetup.MetaClass.Instance;
		 }

		/// <summary>
		/// Tab control that prepareTabs empties and refills, so it shows the page for the current
		/// kind plus the WKT page.
		/// </summary>
		public System.Windows.Forms.TabControl pagMain;
		public System.Windows.Forms.TabPage tabGeocs;
		public System.Windows.Forms.TabPage tabProjcs;
		public System.Windows.Forms.TabPage tabWkt;
		public System.Windows.Forms.Label lblGeocsDatum;
		public System.Windows.Forms.Label lblGeocsPrimem;
		public System.Windows.Forms.Label lblGeocsUnit;
		public System.Windows.Forms.ComboBox cmbGeocsDatum;
		public System.Windows.Forms.ComboBox cmbGeocsPrimem;
		public System.Windows.Forms.ComboBox cmbGeocsUnit;
		public System.Windows.Forms.TextBox edtGeocsName;
		public System.Windows.Forms.TextBox edtProjcsName;
		public System.Windows.Forms.Label lblProjcsUnit;
		public System.Windows.Forms.ComboBox cmbProjcsUnit;
		public System.Windows.Forms.Label lblProjcsProj;
		public System.Windows.Forms.ComboBox cmbProjcsProj;
		/// <summary>
		/// Scrollable panel holding every projection parameter label and box; cmbProjcsProjChange
		/// moves the visible ones and sets its scroll range.
		/// </summary>
		public System.Windows.Forms.Panel pnlScrollBox;
		public System.Windows.Forms.Label lblProjcsCentralMeridian;
		public System.Windows.Forms.Label lblProjcsLatitudeOfOrigin;
		public System.Windows.Forms.Label lblProjcsFalseEasting;
		public System.Windows.Forms.Label lblProjcsFalseNorthing;
		public System.Windows.Forms.Label lblProjcsStandardParallel_1;
		public System.Windows.Forms.Label lblProjcsStandardParallel_2;
		public System.Windows.Forms.Label lblProjcsPseudoStandardParallel_1;
		public System.Windows.Forms.Label lblProjcsZone;
		public System.Windows.Forms.Label lblProjcsScaleFactor;
		public System.Windows.Forms.Label lblProjcsLongitudeOfCenter;
		public System.Windows.Forms.Label lblProjcsLatitudeOfCenter;
		public System.Windows.Forms.Label lblProjcsAzimuth;
		public System.Windows.Forms.TextBox edtProjcsLatitudeOfOrigin;
		public System.Windows.Forms.TextBox edtProjcsFalseNorthing;
		public System.Windows.Forms.TextBox edtProjcsAzimuth;
		public System.Windows.Forms.TextBox edtProjcsZone;
		public System.Windows.Forms.TextBox edtProjcsStandardParallel_2;
		public System.Windows.Forms.TextBox edtProjcsScaleFactor;
		public System.Windows.Forms.TextBox edtProjcsLatitudeOfCenter;
		public System.Windows.Forms.TextBox edtProjcsCentralMeridian;
		public System.Windows.Forms.TextBox edtProjcsFalseEasting;
		public System.Windows.Forms.TextBox edtProjcsStandardParallel_1;
		public System.Windows.Forms.TextBox edtProjcsPseudoStandardParallel_1;
		public System.Windows.Forms.TextBox edtProjcsLongitudeOfCenter;
		public System.Windows.Forms.Label lblProjcsLongitudeOfPoint_1;
		public System.Windows.Forms.Label lblProjcsLatitudeOfPoint_1;
		public System.Windows.Forms.TextBox edtProjcsLongitudeOfPoint_1;
		public System.Windows.Forms.TextBox edtProjcsLatitudeOfPoint_1;
		public System.Windows.Forms.Label lblProjcsLongitudeOfPoint_2;
		public System.Windows.Forms.Label lblProjcsLatitudeOfPoint_2;
		public System.Windows.Forms.TextBox edtProjcsLongitudeOfPoint_2;
		public System.Windows.Forms.TextBox edtProjcsLatitudeOfPoint_2;
		public System.Windows.Forms.Label lblProjcsYScale;
		public System.Windows.Forms.Label lblProjcsXScale;
		public System.Windows.Forms.TextBox edtProjcsYScale;
		public System.Windows.Forms.TextBox edtProjcsXScale;
		public System.Windows.Forms.Label lblProjcsXYPlaneRotation;
		/// <summary>
		/// cmbProjcsProjChange hides this label and its box for every projection.
		/// </summary>
		public System.Windows.Forms.Label lblProjcsCentralParallel;
		public System.Windows.Forms.TextBox edtProjcsXYPlaneRotation;
		public System.Windows.Forms.TextBox edtProjcsCentralParallel;
		public System.Windows.Forms.Label lblGeocs;
		public System.Windows.Forms.ComboBox cmbGeocs;
		public System.Windows.Forms.Button btnGeocs;
		/// <summary>
		/// Read-only WKT text; it changes only when code writes it, and each change runs
		/// memWktChange.
		/// </summary>
		public System.Windows.Forms.TextBox memWkt;
		public System.Windows.Forms.Button btnOpenWkt;
		public System.Windows.Forms.Button btnSaveWkt;
		/// <summary>
		/// Chooses between pretty multi-line WKT with both scroll bars and full WKT wrapped with a
		/// vertical bar.
		/// </summary>
		public System.Windows.Forms.CheckBox chkPretty;
		public System.Windows.Forms.OpenFileDialog dlgOpenWkt;
		public System.Windows.Forms.SaveFileDialog dlgSaveWkt;

		/// <summary>
		/// Coordinate system being edited. Execute sets it, and file import, memWktChange,
		/// updateWkt and btnOKClick replace it; CS exposes it read-only.
		/// </summary>
		private DRAROVEL_CSCoordinateSystem this_CS;

		/// <summary>
		/// Each helper binds a combo box to a global list; the code selects entries with ByEPSG and
		/// reads them back through SelectedObject.
		/// </summary>
		private DRAROVEL_CSAbstractListHelper CSGeogcs;
		private DRAROVEL_CSAbstractListHelper CSDatum;
		private DRAROVEL_CSAbstractListHelper CSPrimeMeridian;
		private DRAROVEL_CSAbstractListHelper CSUnit;
		/// <summary>
		/// Unit list for the projected page; it reads the same global units list as CSUnit but with
		/// angular units switched off.
		/// </summary>
		private DRAROVEL_CSAbstractListHelper CSPrUnit;
		private DRAROVEL_CSAbstractListHelper CSProj;

		/// <summary>
		/// Called on projection parameter change; validates the parameters.
		/// </summary>
		/// <param name="_sender">event sender</param>
		/// <param name="_e">event arguments</param>
		public void doProjcsVerify(
			Object    _sender,
			EventArgs _e
		)
		{
			// Starts false and turns true once any checked box fails. The ternary keeps true once
			// set, so a later passing check cannot clear it.
			bool er = false ;
			// The projection's ParametersSet bit mask decides which boxes are checked; these are
			// the same boxes cmbProjcsProjChange shows.
			var proj = CSProj.SelectedObject as DRAROVEL_CSProjAbstract ;
			// Each test runs even after an earlier one fails, so every failing visible box is
			// painted red, not only the first. For example, with a bad false easting and a good
			// zone, er ends true and only the easting box is red.
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.CentralMeridian ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditLongitude( edtProjcsCentralMeridian ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfOrigin) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditLatitude( edtProjcsLatitudeOfOrigin ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.FalseEasting ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditFloat( edtProjcsFalseEasting ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.FalseNorthing ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditFloat( edtProjcsFalseNorthing ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.StandardParallel_1 ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditLatitude( edtProjcsStandardParallel_1 ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.StandardParallel_2 ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditLatitude( edtProjcsStandardParallel_2 ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.PseudoStandardParallel_1 ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditLatitude( edtProjcsPseudoStandardParallel_1 ) ? true : er ;

			// Zone is checked as an integer, unlike the floating-point boxes around it.
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.Zone ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditInt( edtProjcsZone ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.ScaleFactor ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditFloat( edtProjcsScaleFactor ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfCenter ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditLongitude( edtProjcsLongitudeOfCenter ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfCenter ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditLatitude( edtProjcsLatitudeOfCenter ) ? true : er ;

			// Azimuth and XY-plane rotation are checked as plain angles rather than as a latitude
			// or a longitude.
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.Azimuth ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditAngle( edtProjcsAzimuth ) ? true : er ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfPoint_1) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditLongitude( edtProjcsLongitudeOfPoint_1 ) ? true : er ;

			if( ( proj.ParametersSet & (int) DRAROVEL_CSProjParametersSet.LatitudeOfPoint_1 ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditLatitude( edtProjcsLatitudeOfPoint_1 ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfPoint_2 ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditLongitude( edtProjcsLongitudeOfPoint_2 ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfPoint_2 ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditLatitude( edtProjcsLatitudeOfPoint_2 ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.XScale ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditFloat( edtProjcsXScale ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.YScale ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditFloat( edtProjcsYScale ) ? true : er ;

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.XYPlaneRotation ) != 0 )
				 er = DRAROVEL_ControlCSSystemSetup.testEditAngle( edtProjcsXYPlaneRotation ) ? true : er ;

			// OK stays disabled while any checked box fails; boxes hidden for the current
			// projection do not count.
			btnOK.Enabled = !er ;

			// Any parameter edit also marks the projected system as custom by resetting its name
			// box.
			doProjcsChange( _sender, _e ) ;
		}
		/// <summary>
		/// Called on WKT import button click.
		/// </summary>
		/// <param name="_sender">event sender</param>
		/// <param name="_e">event arguments</param>
		public void btnOpenWktClick(
			Object    _sender,
			EventArgs _e
		)
		{
			// Nothing happens unless a file is chosen.
			if( this.dlgOpenWkt.ShowDialog() == System.Windows.Forms.DialogResult.OK )
			{
				// The file text is read through a TStringList, and the finally block frees it even
				// when loading throws; that exception then leaves the method before the system is
				// replaced.
				TStringList sl = new TStringList() ;
				try
				{
					 sl.LoadFromFile( this.dlgOpenWkt.FileName );
					 // Assigning the text already fires memWktChange through TextChanged while
					 // this_CS still holds the old system, so at this point a file of the other
					 // kind is shown as rejected.
					 this.memWkt.Text = sl.Text;
				}
				finally
				{
					 object obj = sl ;
					 LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				}

				// Replaces the system outright, without the kind check memWktChange applies, so an
				// import can switch the dialog between geographic and projected.
				this_CS = DRAROVEL_CSFactory.ByWKT( this.memWkt.Text ) ;

				// Rebuilds the tabs for the imported kind and pushes the imported values into the
				// combo boxes and parameter boxes, then re-reads the WKT against the new kind.
				prepareTabs() ;
				memWktChange( _sender, _e ) ;
			}
		}

		/// <summary>
		/// Called on WKT export button click.
		/// </summary>
		/// <param name="_sender">event sender</param>
		/// <param name="_e">event arguments</param>
		public void btnSaveWktClick(
			Object    _sender,
			EventArgs _e
		)
		{
			// Writes memWkt exactly as displayed, so chkPretty at the moment of saving decides
			// between the pretty and the full form.
			if( this.dlgSaveWkt.ShowDialog() == System.Windows.Forms.DialogResult.OK )
			{
				// The finally block frees the list even when saving throws; the exception still
				// propagates to the caller.
				TStringList sl = new TStringList() ;
				try
				{
					 sl.Text = this.memWkt.Text;
					 sl.SaveToFile( this.dlgSaveWkt.FileName );
				}
				finally
				{
					 object obj = sl ;
					 LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				}
			}
		}

		/// <summary>
		/// Called on WKT text change.
		/// </summary>
		/// <param name="_sender">event sender</param>
		/// <param name="_e">event arguments</param>
		public void memWktChange(
			Object    _sender,
			EventArgs _e
		)
		{
			// Parses the current text on every change; the result replaces this_CS only when it is
			// the same kind as the current system.
			var cs = DRAROVEL_CSFactory.ByWKT( this.memWkt.Text ) ;
			// Both must be geographic or both projected. If this_CS is null, or the parse result
			// is null or of another kind, the is tests fail and the else branch runs.
			if( ( ( CS is DRAROVEL_CSGeographicCoordinateSystem  ) && ( cs is DRAROVEL_CSGeographicCoordinateSystem ) ) ||
				( ( CS is DRAROVEL_CSProjectedCoordinateSystem   ) && ( cs is DRAROVEL_CSProjectedCoordinateSystem  ) )
			)
			{
				 // The page set is not rebuilt here, so only a result of the current kind can be
				 // loaded into the controls that are showing.
				 this_CS  = cs;
				 readCS() ;

				 // Black text with OK, export and the pretty toggle enabled marks the WKT as
				 // accepted.
				 this.memWkt.ForeColor = System.Drawing.Color.Black;
				 this.chkPretty.Enabled   = true ;
				 // Set after readCS, so it overrides whatever doProjcsVerify decided while readCS
				 // refilled the parameter boxes.
				 this.btnOK.Enabled       = true ;
				 this.btnSaveWkt.Enabled  = true ;
			}
			else
			{
				 // Red text and disabled actions mark the text as rejected; this_CS keeps its
				 // previous value.
				 this.memWkt.ForeColor    = System.Drawing.Color.Red;
				 this.chkPretty.Enabled   = false ;
				 this.btnOK.Enabled       = false ;
				 this.btnSaveWkt.Enabled  = false ;
			}
		}

		/// <summary>
		/// Called on pretty WKT check box click.
		/// </summary>
		/// <param name="_sender">event sender</param>
		/// <param name="_e">event arguments</param>
		public void chkPrettyClick(
			Object    _sender,
			EventArgs _e
		)
		{
			// Does nothing until a coordinate system is set.
			if( CS != null )
			{
				// Re-parses the current text first, so PrettyWKT and FullWKT below come from the
				// latest accepted system; if that text is rejected, they come from the earlier
				// this_CS.
				memWktChange(
					_sender, new System.EventArgs()
				) ;
				// Assigning Text below fires memWktChange again, this time on the reformatted WKT.
				if( this.chkPretty.Checked )
				{
					this.memWkt.ScrollBars  = ScrollBars.Both ;
					this.memWkt.WordWrap    = false ;
					this.memWkt.Text        = this.CS.PrettyWKT ;
				}
				else
				{
					this.memWkt.ScrollBars  = ScrollBars.Vertical ;
					this.memWkt.WordWrap    = true ;
					this.memWkt.Text        = this.CS.FullWKT ;
				}
			}
		}

		/// <summary>
		/// Called on geographic coordinate system button click.
		/// </summary>
		/// <param name="_sender">event sender</param>
		/// <param name="_e">event arguments</param>
		public void btnGeocsClick(
			Object    _sender,
			EventArgs _e
		)
		{
			// The geographic system chosen on the projected page is edited in a nested copy of
			// this dialog.
			var pcs = CSGeogcs.SelectedObject as DRAROVEL_CSCoordinateSystem ;
			// The using block disposes the nested form, and with it the nested form's list
			// helpers, once its result has been read.
			using( DRAROVEL_ControlCSSystemSetup f = new DRAROVEL_ControlCSSystemSetup() )
			{
				if( f.Execute( pcs, helpEvent ) == System.Windows.Forms.DialogResult.OK )
				{
					// The nested dialog's CS holds the system its own btnOKClick rebuilt.
					pcs = f.CS ;
					// ByEPSG is called only for a positive EPSG code; otherwise the combo
					// selection stays as it was and the edited system is not kept.
					if( pcs.EPSG > 0 )
						CSGeogcs.ByEPSG( pcs.EPSG ) ;
				}
			}
		}

		/// <summary>
		/// Called on geographic coordinate system change.
		/// </summary>
		/// <param name="_sender">event sender</param>
		/// <param name="_e">event arguments</param>
		public void doGeocsChange(
			Object    _sender,
			EventArgs _e
		)
		{
			// Hooked to the datum, prime meridian and unit combos, so any change there turns the
			// name into an editable custom one; readCS disables the box again when it loads a
			// system.
			edtGeocsName.Text    = "Custom GCS" ;
			edtGeocsName.Enabled = true ;
		}

		/// <summary>
		/// Called on projected coordinate system change.
		/// </summary>
		/// <param name="_sender">event sender</param>
		/// <param name="_e">event arguments</param>
		public void doProjcsChange(
			Object    _sender,
			EventArgs _e
		)
		{
			// Hooked to the projected unit and geographic combos and also called from
			// doProjcsVerify and cmbProjcsProjChange, so any projected change resets the name the
			// same way.
			edtProjcsName.Text    = "Custom PCS" ;
			edtProjcsName.Enabled = true ;
		}

		/// <summary>
		/// Called on projection change.
		/// </summary>
		/// <param name="_sender">event sender</param>
		/// <param name="_e">event arguments</param>
		public void cmbProjcsProjChange(
			Object    _sender,
			EventArgs _e
		)
		{
			// The name is marked custom before any layout work, even when no projection is found
			// below.
			doProjcsChange( _sender, _e );

			DRAROVEL_CSProjAbstract proj = null ;
			// CSProj is unset while initControls has not yet created it; in that case the
			// projection is taken from the sender when it is a list helper, and otherwise the
			// method stops at the null check.
			if( CSProj == null )
			{
				if( _sender is DRAROVEL_CSAbstractListHelper )
					proj = ( (DRAROVEL_CSAbstractListHelper)_sender ).SelectedObject
							as
							DRAROVEL_CSProjAbstract ;
			}
			else
				proj = CSProj.SelectedObject as DRAROVEL_CSProjAbstract ;

			if( proj == null )
				return ;

			int pos;
			// dy is the step from a label's top to its box, and ddy is the height of one
			// label-and-box row plus spacing. For example, if ppiFix left values unchanged, a
			// 13-pixel label and a 20-pixel box give dy = 15 and ddy = 20 + 15 + 6 = 41.
			int dy  = lblProjcsCentralMeridian.Height + ppiFix( 2 ) ;
			int ddy = edtProjcsCentralMeridian.Height + dy + ppiFix( 6 ) ;
			// Scrolls back to the top first, so the Top values set below are measured from the
			// panel's unscrolled origin.
			pnlScrollBox.VerticalScroll.Value = 0 ;

			// Parameters come in fixed pairs that share one row; the left and right positions of
			// each member were set by initControls, so this code only sets Top and visibility.
			pos = ppiFix( 5 ) ;
			// skip records whether either member of the current pair is shown, and the row
			// advances by ddy only then, so a projection that needs neither leaves no gap. With
			// the figures above, showing only false easting and scale factor puts them at 5 and 5
			// + 41 = 46.
			var skip = false ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.CentralMeridian ) != 0 )
			{
				this.lblProjcsCentralMeridian.Visible = true ;
				this.edtProjcsCentralMeridian.Visible = true ;
				this.lblProjcsCentralMeridian.Top = pos ;
				this.edtProjcsCentralMeridian.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsCentralMeridian.Visible = false ;
				this.edtProjcsCentralMeridian.Visible = false ;
			}
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfOrigin) != 0 )
			{
				this.lblProjcsLatitudeOfOrigin.Visible = true ;
				this.edtProjcsLatitudeOfOrigin.Visible = true ;
				this.lblProjcsLatitudeOfOrigin.Top = pos ;
				this.edtProjcsLatitudeOfOrigin.Top = pos + dy;
				skip = true ;
			}
			else
			{
				this.lblProjcsLatitudeOfOrigin.Visible = false ;
				this.edtProjcsLatitudeOfOrigin.Visible = false ;
			}
			if( skip )
				pos += ddy ;

			// Each pair clears skip before its two members are tested.
			skip = false ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.FalseEasting ) != 0 )
			{
				this.lblProjcsFalseEasting.Visible = true ;
				this.edtProjcsFalseEasting.Visible = true ;
				this.lblProjcsFalseEasting.Top = pos ;
				this.edtProjcsFalseEasting.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsFalseEasting.Visible = false ;
				this.edtProjcsFalseEasting.Visible = false ;
			}
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.FalseNorthing ) != 0 )
			{
				this.lblProjcsFalseNorthing.Visible = true ;
				this.edtProjcsFalseNorthing.Visible = true ;
				this.lblProjcsFalseNorthing.Top = pos ;
				this.edtProjcsFalseNorthing.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsFalseNorthing.Visible = false ;
				this.edtProjcsFalseNorthing.Visible = false ;
			}
			if( skip )
				pos += ddy ;

			skip = false ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.StandardParallel_1 ) != 0 )
			{
				this.lblProjcsStandardParallel_1.Visible = true ;
				this.edtProjcsStandardParallel_1.Visible = true ;
				this.lblProjcsStandardParallel_1.Top = pos ;
				this.edtProjcsStandardParallel_1.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsStandardParallel_1.Visible = false ;
				this.edtProjcsStandardParallel_1.Visible = false ;
			}
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.StandardParallel_2 ) != 0 )
			{
				this.lblProjcsStandardParallel_2.Visible = true ;
				this.edtProjcsStandardParallel_2.Visible = true ;
				this.lblProjcsStandardParallel_2.Top = pos ;
				this.edtProjcsStandardParallel_2.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsStandardParallel_2.Visible = false ;
				this.edtProjcsStandardParallel_2.Visible = false ;
			}
			if( skip )
				pos += ddy ;

			skip = false ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.PseudoStandardParallel_1 ) != 0 )
			{
				this.lblProjcsPseudoStandardParallel_1.Visible = true ;
				this.edtProjcsPseudoStandardParallel_1.Visible = true ;
				this.lblProjcsPseudoStandardParallel_1.Top = pos ;
				this.edtProjcsPseudoStandardParallel_1.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsPseudoStandardParallel_1.Visible = false ;
				this.edtProjcsPseudoStandardParallel_1.Visible = false ;
			}
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.Zone ) != 0 )
			{
				this.lblProjcsZone.Visible = true ;
				this.edtProjcsZone.Visible = true ;
				this.lblProjcsZone.Top = pos ;
				this.edtProjcsZone.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsZone.Visible = false ;
				this.edtProjcsZone.Visible = false ;
			}
			if( skip )
				pos += ddy ;

			skip = false ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.ScaleFactor ) != 0 )
			{
				this.lblProjcsScaleFactor.Visible = true ;
				this.edtProjcsScaleFactor.Visible = true ;
				this.lblProjcsScaleFactor.Top = pos ;
				this.edtProjcsScaleFactor.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsScaleFactor.Visible = false ;
				this.edtProjcsScaleFactor.Visible = false ;
			}
			// Azimuth shares the scale factor's row as its right-hand member.
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.Azimuth ) != 0 )
			{
				this.lblProjcsAzimuth.Visible = true ;
				this.edtProjcsAzimuth.Visible = true ;
				this.lblProjcsAzimuth.Top = pos ;
				this.edtProjcsAzimuth.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsAzimuth.Visible = false ;
				this.edtProjcsAzimuth.Visible = false ;
			}
			if( skip )
				pos += ddy ;

			skip = false ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfCenter ) != 0 )
			{
				this.lblProjcsLongitudeOfCenter.Visible = true ;
				this.edtProjcsLongitudeOfCenter.Visible = true ;
				this.lblProjcsLongitudeOfCenter.Top = pos ;
				this.edtProjcsLongitudeOfCenter.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsLongitudeOfCenter.Visible = false ;
				this.edtProjcsLongitudeOfCenter.Visible = false ;
			}
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfCenter ) != 0 )
			{
				this.lblProjcsLatitudeOfCenter.Visible = true ;
				this.edtProjcsLatitudeOfCenter.Visible = true ;
				this.lblProjcsLatitudeOfCenter.Top = pos ;
				this.edtProjcsLatitudeOfCenter.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsLatitudeOfCenter.Visible = false ;
				this.edtProjcsLatitudeOfCenter.Visible = false ;
			}
			if( skip )
				pos += ddy ;

			skip = false ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfPoint_1) != 0 )
			{
				this.lblProjcsLongitudeOfPoint_1.Visible = true ;
				this.edtProjcsLongitudeOfPoint_1.Visible = true ;
				this.lblProjcsLongitudeOfPoint_1.Top = pos ;
				this.edtProjcsLongitudeOfPoint_1.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsLongitudeOfPoint_1.Visible = false ;
				this.edtProjcsLongitudeOfPoint_1.Visible = false ;
			}
			if( ( proj.ParametersSet & (int) DRAROVEL_CSProjParametersSet.LatitudeOfPoint_1 ) != 0 )
			{
				this.lblProjcsLatitudeOfPoint_1.Visible = true ;
				this.edtProjcsLatitudeOfPoint_1.Visible = true ;
				this.lblProjcsLatitudeOfPoint_1.Top = pos ;
				this.edtProjcsLatitudeOfPoint_1.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsLatitudeOfPoint_1.Visible = false ;
				this.edtProjcsLatitudeOfPoint_1.Visible = false ;
			}
			if( skip )
				pos += ddy ;

			skip = false ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfPoint_2 ) != 0 )
			{
				this.lblProjcsLongitudeOfPoint_2.Visible = true ;
				this.edtProjcsLongitudeOfPoint_2.Visible = true ;
				this.lblProjcsLongitudeOfPoint_2.Top = pos ;
				this.edtProjcsLongitudeOfPoint_2.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsLongitudeOfPoint_2.Visible = false ;
				this.edtProjcsLongitudeOfPoint_2.Visible = false ;
			}
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfPoint_2 ) != 0 )
			{
				this.lblProjcsLatitudeOfPoint_2.Visible = true ;
				this.edtProjcsLatitudeOfPoint_2.Visible = true ;
				this.lblProjcsLatitudeOfPoint_2.Top = pos ;
				this.edtProjcsLatitudeOfPoint_2.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsLatitudeOfPoint_2.Visible = false ;
				this.edtProjcsLatitudeOfPoint_2.Visible = false ;
			}
			if( skip )
				pos += ddy ;

			skip = false ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.XScale ) != 0 )
			{
				this.lblProjcsXScale.Visible = true ;
				this.edtProjcsXScale.Visible = true ;
				this.lblProjcsXScale.Top = pos ;
				this.edtProjcsXScale.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsXScale.Visible = false ;
				this.edtProjcsXScale.Visible = false ;
			}
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.YScale ) != 0 )
			{
				this.lblProjcsYScale.Visible = true ;
				this.edtProjcsYScale.Visible = true ;
				this.lblProjcsYScale.Top = pos ;
				this.edtProjcsYScale.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsYScale.Visible = false ;
				this.edtProjcsYScale.Visible = false ;
			}
			if( skip )
				pos += ddy ;

			// XY-plane rotation has no partner and takes a row alone when shown.
			skip = false ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.XYPlaneRotation ) != 0 )
			{
				this.lblProjcsXYPlaneRotation.Visible = true ;
				this.edtProjcsXYPlaneRotation.Visible = true ;
				this.lblProjcsXYPlaneRotation.Top = pos ;
				this.edtProjcsXYPlaneRotation.Top = pos + dy ;
				skip = true ;
			}
			else
			{
				this.lblProjcsXYPlaneRotation.Visible = false ;
				this.edtProjcsXYPlaneRotation.Visible = false ;
			}
			if( skip )
				pos += ddy ;

			// The central parallel row is hidden for every projection, so it never takes space in
			// this layout.
			this.lblProjcsCentralParallel.Visible = false ;
			this.edtProjcsCentralParallel.Visible = false ;

			 // The scroll range is the height of the laid-out rows, plus a bottom margin of
			 // ppiFix(5) when they overflow the panel. For example, with a panel 143 high, a pos
			 // of 210 gives a maximum of 215, while a pos of 120 gives 120.
			 if( pos + ppiFix( 5 ) > this.pnlScrollBox.Height )
			 {
					this.pnlScrollBox.VerticalScroll.Minimum = 0 ;
					this.pnlScrollBox.VerticalScroll.Maximum = pos + ppiFix( 5 ) ;
			 }
			 else
			 {
					this.pnlScrollBox.VerticalScroll.Minimum = 0 ;
					this.pnlScrollBox.VerticalScroll.Maximum = pos ;
			 }

			// Fills the shown boxes from the projection's own values, which fires doProjcsVerify
			// for each box whose text changes.
			showProjParams( proj, CSGeogcs.SelectedObject as DRAROVEL_CSGeographicCoordinateSystem ) ;
		}

		internal void readCS()
		{
			DRAROVEL_CSGeographicCoordinateSystem geocs ;

			// For a geographic system the three component combos are selected by EPSG code;
			// nothing happens when CS is null or of another kind.
			if( CS is DRAROVEL_CSGeographicCoordinateSystem )
			{
				 geocs = (DRAROVEL_CSGeographicCoordinateSystem)CS;
				 CSDatum.ByEPSG( geocs.Datum.EPSG );
				 CSPrimeMeridian.ByEPSG( geocs.PrimeMeridian.EPSG );
				 CSUnit.ByEPSG( geocs.Units.EPSG );
				 // The name box gets the system's WKT and is disabled. This comes after the combo
				 // selections, so a doGeocsChange call that they trigger cannot leave "Custom GCS"
				 // behind.
				 edtGeocsName.Text    = geocs.WKT ;
				 edtGeocsName.Enabled = false ;
			}
			else if ( CS is DRAROVEL_CSProjectedCoordinateSystem )
			{
				 var proj = (DRAROVEL_CSProjectedCoordinateSystem)CS;
				 // The projected case selects the geographic system, the linear unit and the
				 // projection by EPSG, then loads the projection's parameters relative to the
				 // geographic system now selected.
				 geocs = proj.Geocs ;
				 CSGeogcs.ByEPSG( geocs.EPSG );
				 CSPrUnit.ByEPSG( proj.Units.EPSG );
				 CSProj.ByEPSG( proj.Projection.EPSG );
				 // Passing the combo's selection rather than geocs means showProjParams uses
				 // whichever geographic system ByEPSG actually selected.
				 showProjParams( proj.Projection, CSGeogcs.SelectedObject as DRAROVEL_CSGeographicCoordinateSystem );

				 // Set last, after showProjParams has fired doProjcsVerify and through it
				 // doProjcsChange, so the WKT name and the disabled state remain.
				 edtProjcsName.Text    = proj.WKT ;
				 edtProjcsName.Enabled = false ;
			}
		}

		internal void prepareTabs()
		{
			// Removing every page first lets the method run again after an import changes the
			// kind.
			pagMain.Controls.Clear();
			if( CS is DRAROVEL_CSGeographicCoordinateSystem )
			{
				 pagMain.Controls.Add( tabGeocs );
			}
			else if ( CS is DRAROVEL_CSProjectedCoordinateSystem )
			{
				 pagMain.Controls.Add( tabProjcs );
			}

			// The WKT page is added last in every case, so it is the only page when CS is null or
			// neither kind.
			pagMain.Controls.Add( tabWkt );

			// Then loads the current system into the controls of the page just added.
			readCS() ;
		}

		internal void updateWkt()
		{
			// The parameter carrier is built even for a geographic system, where nothing reads it.
			DRAROVEL_ControlCSSystemSetup.T_ProjParamsRead prm = new DRAROVEL_ControlCSSystemSetup.T_ProjParamsRead();
			prm.owner = this;
			prm.proj_param = new DRAROVEL_CSProjParameters();

			if( this_CS is DRAROVEL_CSGeographicCoordinateSystem )
			{
				 // Rebuilds the system from the combo selections instead of keeping the one passed
				 // in; the -1 and the name box text are passed to Prepare as they stand.
				 this_CS = NDK.__Global.CSGeographicCoordinateSystemList().Prepare(
						   -1,
						   edtGeocsName.Text,
						   CSDatum.SelectedObject.EPSG,
						   CSPrimeMeridian.SelectedObject.EPSG,
						   CSUnit.SelectedObject.EPSG
					  );
			}
			else if ( this_CS is DRAROVEL_CSProjectedCoordinateSystem )
			{
				// Parses the visible parameter boxes; a box that cannot be parsed throws out of
				// this method before any WKT is written.
				readProjParams( ref prm );
				this_CS = NDK.__Global.CSProjectedCoordinateSystemList().Prepare(
					   -1,
					   edtProjcsName.Text,
					   CSGeogcs.SelectedObject.EPSG,
					   CSPrUnit.SelectedObject.EPSG,
					   CSProj.SelectedObject.EPSG,
					   prm.proj_param
				  );
			}

			// Writing memWkt fires memWktChange, which parses the text just produced and reloads
			// the controls from it through readCS.
			if( this.chkPretty.Checked )
			{
				this.memWkt.ScrollBars  = ScrollBars.Both ;
				this.memWkt.WordWrap    = false ;
				this.memWkt.Text        = this.CS.PrettyWKT ;
			}
			else
			{
				this.memWkt.ScrollBars  = ScrollBars.Vertical ;
				this.memWkt.WordWrap    = true ;
				this.memWkt.Text        = this.CS.FullWKT ;
			}
		}

		/// <summary>
		/// Returns true on error, not on success: the box turns red when GisStrToLongitude throws
		/// and goes back to the window colour when it parses. The parsed value is discarded.
		/// </summary>
		internal static  bool testEditLongitude( TextBox cntrl )
		{
			try
			{
				 NDK.__Global.GisStrToLongitude( cntrl.Text );
				 cntrl.BackColor  = System.Drawing.SystemColors.Window;
				 return false;
			}
			catch(Exception)
			{
				 cntrl.BackColor  = System.Drawing.Color.Red;
				 return true;
			};
		}

		/// <summary>
		/// Same pattern with GisStrToLatitude; an exception of any type counts as a failure.
		/// </summary>
		internal static bool testEditLatitude( TextBox cntrl )
		{
			try
			{
				 NDK.__Global.GisStrToLatitude( cntrl.Text ) ;
				 cntrl.BackColor  = System.Drawing.SystemColors.Window ;
				 return false ;
			}
			catch(Exception)
			{
				 cntrl.BackColor = System.Drawing.Color.Red ;
				 return true ;
			}
		}

		/// <summary>
		/// Same pattern with GisStrToAngle, which doProjcsVerify uses for azimuth and XY-plane
		/// rotation.
		/// </summary>
		internal static bool testEditAngle( TextBox cntrl )
		{
			try
			{
				 NDK.__Global.GisStrToAngle( cntrl.Text );
				 cntrl.BackColor  = System.Drawing.SystemColors.Window ;
				 return false ;
			}
			catch(Exception)
			{
				 cntrl.BackColor = System.Drawing.Color.Red ;
				 return true ;
			}
		}

		/// <summary>
		/// Same pattern with DotStrToFloat, which doProjcsVerify uses for false easting and
		/// northing, scale factor and the X and Y scales.
		/// </summary>
		internal static bool testEditFloat( TextBox cntrl )
		{
			try
			{
				 LorlaRel.RTL.__Global.DotStrToFloat( cntrl.Text ) ;
				 cntrl.BackColor  = System.Drawing.SystemColors.Window ;
				 return false ;
			}
			catch(Exception)
			{
				 cntrl.BackColor = System.Drawing.Color.Red ;
				 return true ;
			}
		}

		/// <summary>
		/// Same pattern with StrToInt, which doProjcsVerify uses for the zone box.
		/// </summary>
		internal static bool testEditInt( TextBox cntrl )
		{
			try
			{
				 LorlaRel.RTL.__Global.StrToInt( cntrl.Text ) ;
				 cntrl.BackColor  = System.Drawing.SystemColors.Window;
				 return false ;
			}
			catch(Exception)
			{
				 cntrl.BackColor = System.Drawing.Color.Red;
				 return true ;
			};
		}

		internal static void readProjParams(
			 ref DRAROVEL_ControlCSSystemSetup.T_ProjParamsRead _inm
		)
		{
			// The projection comes from the owner's list helper, so the parameters read match the
			// projection selected at this moment.
			var proj = _inm.owner.CSProj.SelectedObject as DRAROVEL_CSProjAbstract;
			// Every field starts as NaN, and Zone as 0, so parameters the projection does not use
			// reach Prepare as NaN or 0 rather than as text left in the boxes by another
			// projection.
			_inm.proj_param.CentralMeridian             = double.NaN ;
			_inm.proj_param.LatitudeOfOrigin            = double.NaN ;
			_inm.proj_param.FalseEasting                = double.NaN ;
			_inm.proj_param.FalseNorthing               = double.NaN ;
			_inm.proj_param.StandardParallel_1          = double.NaN ;
			_inm.proj_param.StandardParallel_2          = double.NaN ;
			_inm.proj_param.PseudoStandardParallel_1    = double.NaN ;
			_inm.proj_param.Zone                        = 0 ;
			_inm.proj_param.ScaleFactor                 = double.NaN ;
			_inm.proj_param.LongitudeOfCenter           = double.NaN ;
			_inm.proj_param.LatitudeOfCenter            = double.NaN ;
			_inm.proj_param.Azimuth                     = double.NaN ;
			_inm.proj_param.LongitudeOfPoint_1          = double.NaN ;
			_inm.proj_param.LatitudeOfPoint_1           = double.NaN ;
			_inm.proj_param.LongitudeOfPoint_2          = double.NaN ;
			_inm.proj_param.LatitudeOfPoint_2           = double.NaN ;
			_inm.proj_param.XScale                      = double.NaN ;
			_inm.proj_param.YScale                      = double.NaN ;
			_inm.proj_param.XYPlaneRotation             = double.NaN ;

			// Only boxes whose bit is set in ParametersSet are parsed, the same set doProjcsVerify
			// checks and cmbProjcsProjChange shows. Parse errors are not caught here and propagate
			// to the caller.
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.CentralMeridian ) != 0 )
				 _inm.proj_param.CentralMeridian = NDK.__Global.GisStrToLongitude( _inm.owner.edtProjcsCentralMeridian.Text );
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfOrigin) != 0 )
				 _inm.proj_param.LatitudeOfOrigin = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsLatitudeOfOrigin.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.FalseEasting ) != 0 )
				 _inm.proj_param.FalseEasting = LorlaRel.RTL.__Global.DotStrToFloat( _inm.owner.edtProjcsFalseEasting.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.FalseNorthing ) != 0 )
				 _inm.proj_param.FalseNorthing = LorlaRel.RTL.__Global.DotStrToFloat( _inm.owner.edtProjcsFalseNorthing.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.StandardParallel_1 ) != 0 )
				 _inm.proj_param.StandardParallel_1 = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsStandardParallel_1.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.StandardParallel_2 ) != 0 )
				 _inm.proj_param.StandardParallel_2 = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsStandardParallel_2.Text );
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.PseudoStandardParallel_1 ) != 0 )
				 _inm.proj_param.PseudoStandardParallel_1 = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsPseudoStandardParallel_1.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.Zone ) != 0 )
				 _inm.proj_param.Zone = LorlaRel.RTL.__Global.StrToInt( _inm.owner.edtProjcsZone.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.ScaleFactor ) != 0 )
				 _inm.proj_param.ScaleFactor = LorlaRel.RTL.__Global.DotStrToFloat( _inm.owner.edtProjcsScaleFactor.Text );

			// Longitudes are parsed as typed; no prime-meridian longitude is added to them.
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfCenter ) != 0 )
				 _inm.proj_param.LongitudeOfCenter = NDK.__Global.GisStrToLongitude( _inm.owner.edtProjcsLongitudeOfCenter.Text );
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfCenter ) != 0 )
				 _inm.proj_param.LatitudeOfCenter = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsLatitudeOfCenter.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.Azimuth ) != 0 )
				 _inm.proj_param.Azimuth = NDK.__Global.GisStrToAngle( _inm.owner.edtProjcsAzimuth.Text);
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfPoint_1) != 0 )
				 _inm.proj_param.LongitudeOfPoint_1 = NDK.__Global.GisStrToLongitude( _inm.owner.edtProjcsLongitudeOfPoint_1.Text);
			if( ( proj.ParametersSet & (int) DRAROVEL_CSProjParametersSet.LatitudeOfPoint_1 ) != 0 )
				 _inm.proj_param.LatitudeOfPoint_1 = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsLatitudeOfPoint_1.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfPoint_2 ) != 0 )
				 _inm.proj_param.LongitudeOfPoint_2 = NDK.__Global.GisStrToLongitude( _inm.owner.edtProjcsLongitudeOfPoint_2.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfPoint_2 ) != 0 )
				 _inm.proj_param.LatitudeOfPoint_2 = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsLatitudeOfPoint_2.Text );
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.XScale ) != 0 )
				 _inm.proj_param.XScale = LorlaRel.RTL.__Global.DotStrToFloat( _inm.owner.edtProjcsXScale.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.YScale ) != 0 )
				 _inm.proj_param.YScale = LorlaRel.RTL.__Global.DotStrToFloat( _inm.owner.edtProjcsYScale.Text );

			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.XYPlaneRotation ) != 0 )
				 _inm.proj_param.XYPlaneRotation = NDK.__Global.GisStrToAngle( _inm.owner.edtProjcsXYPlaneRotation.Text );
		}

		internal void showProjParams(
			 DRAROVEL_CSProjAbstract _proj ,
			 DRAROVEL_CSGeographicCoordinateSystem _geocs
		)
		{
			// Longitude-type values are shown relative to the geographic system's prime meridian:
			// a stored central meridian of 3 with a prime-meridian longitude of 2 is formatted as
			// the longitude 1. Latitudes, distances and angles are shown unchanged.
			double gc_prime_m = _geocs.PrimeMeridian.Longitude ;
			// Boxes whose bit is clear are left untouched and keep their earlier text.
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.CentralMeridian ) != 0 )
				 edtProjcsCentralMeridian.Text = NDK.__Global.GisLongitudeToStr( _proj.CentralMeridian - gc_prime_m );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfOrigin) != 0 )
				 edtProjcsLatitudeOfOrigin.Text = NDK.__Global.GisLatitudeToStr( _proj.LatitudeOfOrigin );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.FalseEasting ) != 0 )
				 edtProjcsFalseEasting.Text = LorlaRel.RTL.__Global.DotFloatToStr( _proj.FalseEasting );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.FalseNorthing ) != 0 )
				 edtProjcsFalseNorthing.Text = LorlaRel.RTL.__Global.DotFloatToStr( _proj.FalseNorthing );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.StandardParallel_1 ) != 0 )
				 edtProjcsStandardParallel_1.Text = NDK.__Global.GisLatitudeToStr( _proj.StandardParallel_1 );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.StandardParallel_2 ) != 0 )
				 edtProjcsStandardParallel_2.Text = NDK.__Global.GisLatitudeToStr( _proj.StandardParallel_2 );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.PseudoStandardParallel_1 ) != 0 )
				 edtProjcsPseudoStandardParallel_1.Text = NDK.__Global.GisLatitudeToStr( _proj.PseudoStandardParallel_1 ) ;
			// Zone is formatted as an integer, matching StrToInt when it is read back.
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.Zone ) != 0 )
				 edtProjcsZone.Text = LorlaRel.RTL.__Global.IntToStr( _proj.Zone ) ;
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.ScaleFactor ) != 0 )
				 edtProjcsScaleFactor.Text = LorlaRel.RTL.__Global.DotFloatToStr( _proj.ScaleFactor );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfCenter ) != 0 )
				 edtProjcsLongitudeOfCenter.Text = NDK.__Global.GisLongitudeToStr( _proj.LongitudeOfCenter - gc_prime_m );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfCenter ) != 0 )
				 edtProjcsLatitudeOfCenter.Text = NDK.__Global.GisLatitudeToStr( _proj.LatitudeOfCenter );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.Azimuth ) != 0 )
				 edtProjcsAzimuth.Text = NDK.__Global.GisAngleToStr( _proj.Azimuth ) ;
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfPoint_1) != 0 )
				 edtProjcsLongitudeOfPoint_1.Text = NDK.__Global.GisLongitudeToStr( _proj.LongitudeOfPoint_1 - gc_prime_m );
			if( ( _proj.ParametersSet & (int) DRAROVEL_CSProjParametersSet.LatitudeOfPoint_1 ) != 0 )
				 edtProjcsLatitudeOfPoint_1.Text = NDK.__Global.GisLatitudeToStr( _proj.LatitudeOfPoint_1 );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfPoint_2 ) != 0 )
				 edtProjcsLongitudeOfPoint_2.Text = NDK.__Global.GisLongitudeToStr( _proj.LongitudeOfPoint_2 - gc_prime_m );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfPoint_2 ) != 0 )
				 edtProjcsLatitudeOfPoint_2.Text = NDK.__Global.GisLatitudeToStr( _proj.LatitudeOfPoint_2 );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.XScale ) != 0 )
				 edtProjcsXScale.Text = LorlaRel.RTL.__Global.DotFloatToStr( _proj.XScale );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.YScale ) != 0 )
				 edtProjcsYScale.Text = LorlaRel.RTL.__Global.DotFloatToStr( _proj.YScale );
			if( ( _proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.XYPlaneRotation ) != 0 )
				 edtProjcsXYPlaneRotation.Text = NDK.__Global.GisAngleToStr( _proj.XYPlaneRotation );
		}

		/// <summary>
		/// Called on OK button click; builds the resulting coordinate system.
		/// </summary>
		/// <param name="_sender">event sender</param>
		/// <param name="_e">event arguments</param>
		protected internal override void btnOKClick(
			Object    _sender,
			EventArgs _e
		)
		{
			// Uses the Accept carrier and its reader, which fill the parameters the same way
			// readProjParams does.
			DRAROVEL_ControlCSSystemSetup.T_ProjParamsAccept prm = new DRAROVEL_ControlCSSystemSetup.T_ProjParamsAccept();
			prm.owner = this;
			prm.proj_param = new DRAROVEL_CSProjParameters();

			// The base handler runs first; the system is then rebuilt from the controls as they
			// stand.
			base.btnOKClick( _sender, _e ) ;

			// Same rebuild as updateWkt, so after OK CS holds a newly prepared system built from
			// the combos and boxes.
			if( this_CS is DRAROVEL_CSGeographicCoordinateSystem )
			{
				 this_CS = NDK.__Global.CSGeographicCoordinateSystemList().Prepare(
						   -1,
						   edtGeocsName.Text,
						   CSDatum.SelectedObject.EPSG,
						   CSPrimeMeridian.SelectedObject.EPSG,
						   CSUnit.SelectedObject.EPSG
					  );
			}
			else if ( this_CS is DRAROVEL_CSProjectedCoordinateSystem )
			{
				// A parameter box that fails to parse throws out of this handler after the base
				// handler has already run.
				readProjParamsAccept( ref prm );
				this_CS = NDK.__Global.CSProjectedCoordinateSystemList().Prepare(
					   -1,
					   edtProjcsName.Text,
					   CSGeogcs.SelectedObject.EPSG,
					   CSPrUnit.SelectedObject.EPSG,
					   CSProj.SelectedObject.EPSG,
					   prm.proj_param
				  );
			}
		}

		internal static  void readProjParamsAccept(
			 ref DRAROVEL_ControlCSSystemSetup.T_ProjParamsAccept _inm
		)
		{
			// Same steps as readProjParams: the projection is taken from the owner's list helper,
			// every field is reset to NaN (Zone to 0), and only parameters flagged in
			// ParametersSet are parsed from their boxes.
			var proj = _inm.owner.CSProj.SelectedObject as DRAROVEL_CSProjAbstract;
			_inm.proj_param.CentralMeridian             = double.NaN ;
			_inm.proj_param.LatitudeOfOrigin            = double.NaN ;
			_inm.proj_param.FalseEasting                = double.NaN ;
			_inm.proj_param.FalseNorthing               = double.NaN ;
			_inm.proj_param.StandardParallel_1          = double.NaN ;
			_inm.proj_param.StandardParallel_2          = double.NaN ;
			_inm.proj_param.PseudoStandardParallel_1    = double.NaN ;
			_inm.proj_param.Zone                        = 0 ;
			_inm.proj_param.ScaleFactor                 = double.NaN ;
			_inm.proj_param.LongitudeOfCenter           = double.NaN ;
			_inm.proj_param.LatitudeOfCenter            = double.NaN ;
			_inm.proj_param.Azimuth                     = double.NaN ;
			_inm.proj_param.LongitudeOfPoint_1          = double.NaN ;
			_inm.proj_param.LatitudeOfPoint_1           = double.NaN ;
			_inm.proj_param.LongitudeOfPoint_2          = double.NaN ;
			_inm.proj_param.LatitudeOfPoint_2           = double.NaN ;
			_inm.proj_param.XScale                      = double.NaN ;
			_inm.proj_param.YScale                      = double.NaN ;
			_inm.proj_param.XYPlaneRotation             = double.NaN ;
			// Parse errors are not caught here and reach btnOKClick.
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.CentralMeridian ) != 0 )
				 _inm.proj_param.CentralMeridian = NDK.__Global.GisStrToLongitude( _inm.owner.edtProjcsCentralMeridian.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfOrigin) != 0 )
				 _inm.proj_param.LatitudeOfOrigin = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsLatitudeOfOrigin.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.FalseEasting ) != 0 )
				 _inm.proj_param.FalseEasting = LorlaRel.RTL.__Global.DotStrToFloat( _inm.owner.edtProjcsFalseEasting.Text );
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.FalseNorthing ) != 0 )
				 _inm.proj_param.FalseNorthing = LorlaRel.RTL.__Global.DotStrToFloat( _inm.owner.edtProjcsFalseNorthing.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.StandardParallel_1 ) != 0 )
				 _inm.proj_param.StandardParallel_1 = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsStandardParallel_1.Text );
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.StandardParallel_2 ) != 0 )
				 _inm.proj_param.StandardParallel_2 = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsStandardParallel_2.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.PseudoStandardParallel_1 ) != 0 )
				 _inm.proj_param.PseudoStandardParallel_1 = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsPseudoStandardParallel_1.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.Zone ) != 0 )
				 _inm.proj_param.Zone = LorlaRel.RTL.__Global.StrToInt( _inm.owner.edtProjcsZone.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.ScaleFactor ) != 0 )
				 _inm.proj_param.ScaleFactor = LorlaRel.RTL.__Global.DotStrToFloat( _inm.owner.edtProjcsScaleFactor.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfCenter ) != 0 )
				 _inm.proj_param.LongitudeOfCenter = NDK.__Global.GisStrToLongitude( _inm.owner.edtProjcsLongitudeOfCenter.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfCenter ) != 0 )
				 _inm.proj_param.LatitudeOfCenter = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsLatitudeOfCenter.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.Azimuth ) != 0 )
				 _inm.proj_param.Azimuth = NDK.__Global.GisStrToAngle( _inm.owner.edtProjcsAzimuth.Text );
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfPoint_1) != 0 )
				 _inm.proj_param.LongitudeOfPoint_1 = NDK.__Global.GisStrToLongitude( _inm.owner.edtProjcsLongitudeOfPoint_1.Text ) ;
			if( ( proj.ParametersSet & (int) DRAROVEL_CSProjParametersSet.LatitudeOfPoint_1 ) != 0 )
				 _inm.proj_param.LatitudeOfPoint_1 = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsLatitudeOfPoint_1.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LongitudeOfPoint_2 ) != 0 )
				 _inm.proj_param.LongitudeOfPoint_2 = NDK.__Global.GisStrToLongitude( _inm.owner.edtProjcsLongitudeOfPoint_2.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.LatitudeOfPoint_2 ) != 0 )
				 _inm.proj_param.LatitudeOfPoint_2 = NDK.__Global.GisStrToLatitude( _inm.owner.edtProjcsLatitudeOfPoint_2.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.XScale ) != 0 )
				 _inm.proj_param.XScale = LorlaRel.RTL.__Global.DotStrToFloat( _inm.owner.edtProjcsXScale.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.YScale ) != 0 )
				 _inm.proj_param.YScale = LorlaRel.RTL.__Global.DotStrToFloat( _inm.owner.edtProjcsYScale.Text ) ;
			if( ( proj.ParametersSet & (int)DRAROVEL_CSProjParametersSet.XYPlaneRotation ) != 0 )
				 _inm.proj_param.XYPlaneRotation = NDK.__Global.GisStrToAngle( _inm.owner.edtProjcsXYPlaneRotation.Text ) ;
		}

		/// <summary>
		/// Called on extra actions after form is initialized.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Gendarme.Rules.Maintainability", "AvoidExcessiveComplexityRule" )]
		protected internal override void doAfterInitForm()
		{
			 // The height is fitted to the tab control, which initControls may have grown, plus
			 // the button row: 8 + tabs + 8 + button + 8, each scaled by ppiFix. The width is
			 // kept.
			 this.ClientSize  = new System.Drawing.Size(
				  this.ClientRectangle.Width,
				  (ppiFix(8) + pagMain.Height + ppiFix(8) + btnCancel.Height + ppiFix(8) )
			 );
		}

		/// <summary>
		/// Called on init form.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Gendarme.Rules.Maintainability", "AvoidExcessiveComplexityRule" )]
		protected internal override void initForm()
		{
			 // Enter triggers OK, and OK has the focus when the dialog opens.
			 this.AcceptButton           = this.btnOK ;
			 this.ActiveControl          = this.btnOK ;
			 // Starting size only; doAfterInitForm later recomputes the height from the tab
			 // control.
			 this.ClientSize             = new System.Drawing.Size( ppiFix(385), ppiFix(402) );
			 this.Name                   = "DRAROVEL_ControlCSSystemSetup";
			 // The caption is looked up in the resource table by its key.
			 this.Text                   = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_DLG );
		}

		/// <summary>
		/// Called on init controls.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Gendarme.Rules.Maintainability", "AvoidExcessiveComplexityRule" )]
		protected internal override void initControls()
		{
			// pos is the running vertical position, reused for each page and for the rows inside
			// the scroll panel.
			int  pos;

			// Every control is created before any is placed, because placing one control reads the
			// size of others, such as btnGeocs taking cmbGeocs's height.
			this.pagMain                          = new System.Windows.Forms.TabControl() ;
			this.tabGeocs                         = new System.Windows.Forms.TabPage() ;
			this.tabProjcs                        = new System.Windows.Forms.TabPage() ;
			this.tabWkt                           = new System.Windows.Forms.TabPage() ;
			this.lblGeocsDatum                    = new System.Windows.Forms.Label () ;
			this.lblGeocsPrimem                   = new System.Windows.Forms.Label () ;
			this.lblGeocsUnit                     = new System.Windows.Forms.Label () ;
			this.cmbGeocsDatum                    = new System.Windows.Forms.ComboBox() ;
			this.cmbGeocsPrimem                   = new System.Windows.Forms.ComboBox() ;
			this.cmbGeocsUnit                     = new System.Windows.Forms.ComboBox() ;
			this.edtGeocsName                     = new System.Windows.Forms.TextBox() ;
			this.edtProjcsName                    = new System.Windows.Forms.TextBox() ;
			this.lblProjcsUnit                    = new System.Windows.Forms.Label () ;
			this.cmbProjcsUnit                    = new System.Windows.Forms.ComboBox() ;
			this.lblProjcsProj                    = new System.Windows.Forms.Label () ;
			this.cmbProjcsProj                    = new System.Windows.Forms.ComboBox() ;
			this.pnlScrollBox                     = new System.Windows.Forms.Panel () ;
			this.lblProjcsCentralMeridian         = new System.Windows.Forms.Label () ;
			this.lblProjcsLatitudeOfOrigin        = new System.Windows.Forms.Label () ;
			this.lblProjcsFalseEasting            = new System.Windows.Forms.Label () ;
			this.lblProjcsFalseNorthing           = new System.Windows.Forms.Label () ;
			this.lblProjcsStandardParallel_1      = new System.Windows.Forms.Label () ;
			this.lblProjcsStandardParallel_2      = new System.Windows.Forms.Label () ;
			this.lblProjcsPseudoStandardParallel_1= new System.Windows.Forms.Label () ;
			this.lblProjcsZone                    = new System.Windows.Forms.Label () ;
			this.lblProjcsScaleFactor             = new System.Windows.Forms.Label () ;
			this.lblProjcsLongitudeOfCenter       = new System.Windows.Forms.Label () ;
			this.lblProjcsLatitudeOfCenter        = new System.Windows.Forms.Label () ;
			this.lblProjcsAzimuth                 = new System.Windows.Forms.Label () ;
			this.edtProjcsLatitudeOfOrigin        = new System.Windows.Forms.TextBox() ;
			this.edtProjcsFalseNorthing           = new System.Windows.Forms.TextBox() ;
			this.edtProjcsAzimuth                 = new System.Windows.Forms.TextBox() ;
			this.edtProjcsZone                    = new System.Windows.Forms.TextBox() ;
			this.edtProjcsStandardParallel_2      = new System.Windows.Forms.TextBox() ;
			this.edtProjcsScaleFactor             = new System.Windows.Forms.TextBox() ;
			this.edtProjcsLatitudeOfCenter        = new System.Windows.Forms.TextBox() ;
			this.edtProjcsCentralMeridian         = new System.Windows.Forms.TextBox() ;
			this.edtProjcsFalseEasting            = new System.Windows.Forms.TextBox() ;
			this.edtProjcsStandardParallel_1      = new System.Windows.Forms.TextBox() ;
			this.edtProjcsPseudoStandardParallel_1= new System.Windows.Forms.TextBox() ;
			this.edtProjcsLongitudeOfCenter       = new System.Windows.Forms.TextBox() ;
			this.lblProjcsLongitudeOfPoint_1      = new System.Windows.Forms.Label () ;
			this.lblProjcsLatitudeOfPoint_1       = new System.Windows.Forms.Label () ;
			this.edtProjcsLongitudeOfPoint_1      = new System.Windows.Forms.TextBox() ;
			this.edtProjcsLatitudeOfPoint_1       = new System.Windows.Forms.TextBox() ;
			this.lblProjcsLongitudeOfPoint_2      = new System.Windows.Forms.Label () ;
			this.lblProjcsLatitudeOfPoint_2       = new System.Windows.Forms.Label () ;
			this.edtProjcsLongitudeOfPoint_2      = new System.Windows.Forms.TextBox() ;
			this.edtProjcsLatitudeOfPoint_2       = new System.Windows.Forms.TextBox() ;
			this.lblProjcsYScale                  = new System.Windows.Forms.Label () ;
			this.lblProjcsXScale                  = new System.Windows.Forms.Label () ;
			this.edtProjcsYScale                  = new System.Windows.Forms.TextBox();
			this.edtProjcsXScale                  = new System.Windows.Forms.TextBox();
			this.lblProjcsXYPlaneRotation         = new System.Windows.Forms.Label () ;
			this.lblProjcsCentralParallel         = new System.Windows.Forms.Label () ;
			this.edtProjcsXYPlaneRotation         = new System.Windows.Forms.TextBox();
			this.edtProjcsCentralParallel         = new System.Windows.Forms.TextBox();
			this.lblGeocs                         = new System.Windows.Forms.Label () ;
			this.cmbGeocs                         = new System.Windows.Forms.ComboBox() ;
			this.btnGeocs                         = new System.Windows.Forms.Button () ;
			this.memWkt                           = new System.Windows.Forms.TextBox() ;
			this.btnOpenWkt                       = new System.Windows.Forms.Button () ;
			this.btnSaveWkt                       = new System.Windows.Forms.Button () ;
			this.dlgOpenWkt                       = new System.Windows.Forms.OpenFileDialog () ;
			this.dlgSaveWkt                       = new System.Windows.Forms.SaveFileDialog () ;
			this.chkPretty                        = new System.Windows.Forms.CheckBox () ;

			// Layout is suspended on the tab control and its pages while many properties change,
			// and resumed near the end.
			pagMain.SuspendLayout();
			tabGeocs.SuspendLayout();
			tabProjcs.SuspendLayout();
			tabWkt.SuspendLayout() ;

			this.Controls.Add( this.pagMain );

			// All three pages are added here so each can be built; prepareTabs later removes the
			// ones the current system does not need.
			pagMain.Controls.Add( this.tabGeocs  );
			pagMain.Controls.Add( this.tabProjcs );
			pagMain.Controls.Add( this.tabWkt    );
			// The tab control's position is in unscaled pixels, while its size goes through
			// ppiFix.
			pagMain.Location    = new System.Drawing.Point( 8, 8 ) ;
			pagMain.SelectedIndex = 0 ;
			pagMain.Size        = new System.Drawing.Size( ppiFix( 369 ), ppiFix( 353 ) ) ;
			pagMain.TabIndex    = 0 ;

			tabGeocs.Controls.Add( this.cmbGeocsUnit   ) ;
			tabGeocs.Controls.Add( this.lblGeocsUnit   ) ;
			tabGeocs.Controls.Add( this.cmbGeocsPrimem ) ;
			tabGeocs.Controls.Add( this.lblGeocsPrimem ) ;
			tabGeocs.Controls.Add( this.cmbGeocsDatum  ) ;
			tabGeocs.Controls.Add( this.lblGeocsDatum  ) ;
			tabGeocs.Controls.Add( this.edtGeocsName   ) ;
			tabGeocs.Location                               = new System.Drawing.Point( 4, 22 );
			tabGeocs.Size                                   = new System.Drawing.Size( ppiFix( 361 ), ppiFix( 330 ) );
			tabGeocs.TabIndex                               = 0 ;
			tabGeocs.Text                                   = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_GEOGCS ) ;

			// The geographic page stacks its controls top to bottom: each label sits ppiFix(2)
			// above its combo, and each combo ends with a gap of ppiFix(16).
			pos = ppiFix( 3 ) ;
			edtGeocsName.Location                           = new System.Drawing.Point( edtGeocsName.Location.X, pos );
			__Global.PlaceControl( RightToLeft, null, edtGeocsName, ppiFix( 3 ) );
			edtGeocsName.TabIndex                           = 0 ;
			// readCS overwrites this text when a geographic system is loaded.
			edtGeocsName.Text                               = "edtGeocsName" ;
			pos += edtGeocsName.Height + ppiFix( 12 ) ;

			lblGeocsDatum.Location                          = new System.Drawing.Point( lblGeocsDatum.Location.X, pos ) ;
			lblGeocsDatum.Text                              = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_DATUM ) ;
			// Labels are sized to their preferred size after the text is set, so the height added
			// to pos matches the localized text.
			lblGeocsDatum.Size                              = lblGeocsDatum.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblGeocsDatum, ppiFix( 3 ) ) ;
			lblGeocsDatum.TabIndex                          = 1 ;
			pos += lblGeocsDatum.Height + ppiFix( 2 ) ;

			cmbGeocsDatum.Location                          = new System.Drawing.Point( cmbGeocsDatum.Location.X, pos );
			__Global.PlaceControl( RightToLeft, null, cmbGeocsDatum, ppiFix( 3 ) );
			cmbGeocsDatum.TabIndex                          = 2 ;
			cmbGeocsDatum.DropDownHeight                    = ppiFix( 110 );
			// Each geographic combo change calls doGeocsChange, which marks the name as custom.
			cmbGeocsDatum.TextChanged                       += doGeocsChange ;
			pos += cmbGeocsDatum.Height + ppiFix( 16 );

			lblGeocsPrimem.Location                         = new System.Drawing.Point( lblGeocsPrimem.Location.X, pos );
			lblGeocsPrimem.Text                             = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_PRIME_MERIDIAN );
			lblGeocsPrimem.Size                             = lblGeocsPrimem.PreferredSize ;
			// From the prime meridian down, PlaceControl also gets ppiFix(164), which the datum
			// controls above do not get.
			__Global.PlaceControl( RightToLeft, null, lblGeocsPrimem, ppiFix( 3 ) , ppiFix( 164 ) );
			lblGeocsPrimem.TabIndex                         = 3 ;
			pos += lblGeocsPrimem.Height + ppiFix( 2 );

			cmbGeocsPrimem.Location                         = new System.Drawing.Point( cmbGeocsPrimem.Location.X, pos );
			__Global.PlaceControl( RightToLeft, null, cmbGeocsPrimem, ppiFix( 3 ), ppiFix( 164 ) );
			cmbGeocsPrimem.TabIndex                         = 4 ;
			cmbGeocsPrimem.DropDownHeight                   = ppiFix( 110 ) ;
			cmbGeocsPrimem.TextChanged                      += doGeocsChange ;
			pos += cmbGeocsPrimem.Height + ppiFix( 16 ) ;

			lblGeocsUnit.Location                           = new System.Drawing.Point( lblGeocsUnit.Location.X, pos ) ;
			lblGeocsUnit.Text                               = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_UNIT ) ;
			lblGeocsUnit.Size                               = lblGeocsUnit.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblGeocsUnit, ppiFix( 3 ), ppiFix( 164 ) ) ;
			lblGeocsUnit.TabIndex                           = 5 ;
			pos += lblGeocsUnit.Height + ppiFix( 2 ) ;

			cmbGeocsUnit.Location                           = new System.Drawing.Point( cmbGeocsUnit.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null , cmbGeocsUnit , ppiFix( 3 ) , ppiFix( 164 ) );
			cmbGeocsUnit.TabIndex                           = 6 ;
			cmbGeocsUnit.DropDownHeight                     = ppiFix( 110 ) ;
			cmbGeocsUnit.TextChanged                        += doGeocsChange ;

			tabProjcs.Controls.Add( this.btnGeocs         );
			tabProjcs.Controls.Add( this.cmbGeocs         );
			tabProjcs.Controls.Add( this.lblGeocs         );
			tabProjcs.Controls.Add( this.pnlScrollBox     );
			tabProjcs.Controls.Add( this.cmbProjcsProj    );
			tabProjcs.Controls.Add( this.lblProjcsProj    );
			tabProjcs.Controls.Add( this.cmbProjcsUnit    );
			tabProjcs.Controls.Add( this.lblProjcsUnit    );
			tabProjcs.Controls.Add( this.edtProjcsName    );
			tabProjcs.Location                              = new System.Drawing.Point( 4, 22 );
			tabProjcs.Size                                  = new System.Drawing.Size( ppiFix( 361 ), ppiFix( 330 ) );
			tabProjcs.TabIndex                              = 0 ;
			tabProjcs.Text                                  = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_PROJCS ) ;

			// The projected page starts pos again at the top: name box, projection label and
			// combo, then the scroll panel.
			pos = ppiFix( 3 ) ;
			edtProjcsName.Location                          = new System.Drawing.Point( edtProjcsName.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsName, ppiFix( 3 ) ) ;
			edtProjcsName.TabIndex                          = 0 ;
			edtProjcsName.Text                              = "edtProjcsName" ;
			pos += edtProjcsName.Height + ppiFix( 14 ) ;

			lblProjcsProj.Location                          = new System.Drawing.Point( lblProjcsProj.Location.X, pos ) ;
			lblProjcsProj.Text                              = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_PROJECTION ) ;
			lblProjcsProj.Size                              = lblProjcsProj.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsProj, ppiFix( 3 ) ) ;
			lblProjcsProj.TabIndex                          = 1 ;
			pos += lblProjcsProj.Height + ppiFix( 2 ) ;

			cmbProjcsProj.Location                          = new System.Drawing.Point( cmbProjcsProj.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, cmbProjcsProj, ppiFix( 3 ) ) ;
			cmbProjcsProj.TabIndex                          = 2 ;
			cmbProjcsProj.DropDownHeight                    = ppiFix( 110 ) ;
			// Changing the projection lays out the parameter rows again and reloads their values.
			cmbProjcsProj.TextChanged                       += cmbProjcsProjChange ;
			pos += cmbProjcsProj.Height + ppiFix( 10 ) ;

			// The panel holds every parameter label and box; cmbProjcsProjChange later hides and
			// moves them for each projection.
			this.pnlScrollBox.Controls.Add( this.edtProjcsCentralParallel        );
			this.pnlScrollBox.Controls.Add( this.lblProjcsCentralParallel        );
			this.pnlScrollBox.Controls.Add( this.edtProjcsXYPlaneRotation        );
			this.pnlScrollBox.Controls.Add( this.lblProjcsXYPlaneRotation        );
			this.pnlScrollBox.Controls.Add( this.edtProjcsYScale                 );
			this.pnlScrollBox.Controls.Add( this.lblProjcsYScale                 );
			this.pnlScrollBox.Controls.Add( this.edtProjcsXScale                 );
			this.pnlScrollBox.Controls.Add( this.lblProjcsXScale                 );
			this.pnlScrollBox.Controls.Add( this.edtProjcsLatitudeOfPoint_2      );
			this.pnlScrollBox.Controls.Add( this.lblProjcsLatitudeOfPoint_2      );
			this.pnlScrollBox.Controls.Add( this.edtProjcsLongitudeOfPoint_2     );
			this.pnlScrollBox.Controls.Add( this.lblProjcsLongitudeOfPoint_2     );
			this.pnlScrollBox.Controls.Add( this.edtProjcsLatitudeOfPoint_1      );
			this.pnlScrollBox.Controls.Add( this.lblProjcsLatitudeOfPoint_1      );
			this.pnlScrollBox.Controls.Add( this.edtProjcsLongitudeOfPoint_1     );
			this.pnlScrollBox.Controls.Add( this.lblProjcsLongitudeOfPoint_1     );
			this.pnlScrollBox.Controls.Add( this.edtProjcsLatitudeOfCenter       );
			this.pnlScrollBox.Controls.Add( this.lblProjcsLatitudeOfCenter       );
			this.pnlScrollBox.Controls.Add( this.edtProjcsLongitudeOfCenter      );
			this.pnlScrollBox.Controls.Add( this.lblProjcsLongitudeOfCenter     );
			this.pnlScrollBox.Controls.Add( this.edtProjcsAzimuth                );
			this.pnlScrollBox.Controls.Add( this.lblProjcsAzimuth                );
			this.pnlScrollBox.Controls.Add( this.edtProjcsScaleFactor            );
			this.pnlScrollBox.Controls.Add( this.lblProjcsScaleFactor            );
			this.pnlScrollBox.Controls.Add( this.edtProjcsZone                   );
			this.pnlScrollBox.Controls.Add( this.lblProjcsZone                   );
			this.pnlScrollBox.Controls.Add( this.edtProjcsPseudoStandardParallel_1 );
			this.pnlScrollBox.Controls.Add( this.lblProjcsPseudoStandardParallel_1 );
			this.pnlScrollBox.Controls.Add( this.edtProjcsStandardParallel_2     );
			this.pnlScrollBox.Controls.Add( this.lblProjcsStandardParallel_2     );
			this.pnlScrollBox.Controls.Add( this.edtProjcsStandardParallel_1     );
			this.pnlScrollBox.Controls.Add( this.lblProjcsStandardParallel_1     );
			this.pnlScrollBox.Controls.Add( this.edtProjcsFalseNorthing          );
			this.pnlScrollBox.Controls.Add( this.lblProjcsFalseNorthing          );
			this.pnlScrollBox.Controls.Add( this.edtProjcsFalseEasting           );
			this.pnlScrollBox.Controls.Add( this.lblProjcsFalseEasting           );
			this.pnlScrollBox.Controls.Add( this.edtProjcsLatitudeOfOrigin       );
			this.pnlScrollBox.Controls.Add( this.lblProjcsLatitudeOfOrigin       );
			this.pnlScrollBox.Controls.Add( this.edtProjcsCentralMeridian        );
			this.pnlScrollBox.Controls.Add( this.lblProjcsCentralMeridian        );
			this.pnlScrollBox.AutoScroll                    = true;
			this.pnlScrollBox.BorderStyle                 = System.Windows.Forms.BorderStyle.FixedSingle;
			// The panel sits below the projection combo at the pos reached so far, with a fixed
			// scaled size; its contents scroll inside it.
			pnlScrollBox.Location                        = new System.Drawing.Point( ppiFix( 3 ), pos ) ;
			pnlScrollBox.Size                            = new System.Drawing.Size( ppiFix( 355 ), ppiFix( 143 ) ) ;
			pnlScrollBox.TabIndex                        = 3 ;

			// Inside the panel pos starts again at ppiFix(5). The first member of each pair gets
			// the PlaceControl offset ppiFix(10) and the second ppiFix(170), and both share one
			// top.
			pos = ppiFix( 5 ) ;
			lblProjcsCentralMeridian.Location      = new System.Drawing.Point( lblProjcsCentralMeridian.Location.X, pos )  ;
			lblProjcsCentralMeridian.Text          = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_CENTRAL_MERIDIAN ) ;
			lblProjcsCentralMeridian.Size          = lblProjcsCentralMeridian.PreferredSize;
			__Global.PlaceControl( RightToLeft, null, lblProjcsCentralMeridian, ppiFix( 10 ) , ppiFix( 150 ) );
			lblProjcsCentralMeridian.TabIndex      = 0 ;

			lblProjcsLatitudeOfOrigin.Location     = new System.Drawing.Point( lblProjcsLatitudeOfOrigin.Location.X, pos ) ;
			lblProjcsLatitudeOfOrigin.Text         = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_LATITUDE_OF_ORIGIN ) ;
			lblProjcsLatitudeOfOrigin.Size         = lblProjcsLatitudeOfOrigin.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsLatitudeOfOrigin, ppiFix( 170 ), ppiFix( 150 ) ) ;
			// Tab indexes run label, box, label, box across each pair, so tabbing visits the left
			// box and then the right box of each row.
			lblProjcsLatitudeOfOrigin.TabIndex     = 2 ;

			// The step from label to box is the label height plus ppiFix(2), the same dy
			// cmbProjcsProjChange uses.
			pos += (int)( lblProjcsCentralMeridian.Height + ppiFix( 2 ) ) ;

			edtProjcsCentralMeridian.Location      = new System.Drawing.Point( edtProjcsCentralMeridian.Location.X , pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsCentralMeridian, ppiFix( 10 ), ppiFix( 150 ) ) ;
			edtProjcsCentralMeridian.TabIndex      = 1 ;
			edtProjcsCentralMeridian.Text          = "" ;

			edtProjcsLatitudeOfOrigin.Location     = new System.Drawing.Point( edtProjcsLatitudeOfOrigin.Location.X, pos );
			__Global.PlaceControl( RightToLeft , null , edtProjcsLatitudeOfOrigin, ppiFix( 170 ) , ppiFix( 150 ) );
			edtProjcsLatitudeOfOrigin.TabIndex     = 3 ;
			edtProjcsLatitudeOfOrigin.Text         = "" ;

			// Box height plus ppiFix(5) ends the row here; cmbProjcsProjChange computes these tops
			// again with its own spacing.
			pos += (int)( edtProjcsCentralMeridian.Height + ppiFix( 5 ) ) ;

			lblProjcsFalseEasting.Location         = new System.Drawing.Point( lblProjcsFalseEasting.Location.X, pos ) ;
			lblProjcsFalseEasting.Text             = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_FALSE_EASTING ) ;
			lblProjcsFalseEasting.Size             = lblProjcsFalseEasting.PreferredSize;
			__Global.PlaceControl( RightToLeft, null, lblProjcsFalseEasting, ppiFix( 10 ), ppiFix( 150 ) ) ;
			lblProjcsFalseEasting.TabIndex         = 4 ;

			lblProjcsFalseNorthing.Location        = new System.Drawing.Point( lblProjcsFalseNorthing.Location.X, pos ) ;
			lblProjcsFalseNorthing.Text            = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_FALSE_NORTHING ) ;
			lblProjcsFalseNorthing.Size            = lblProjcsFalseNorthing.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null , lblProjcsFalseNorthing, ppiFix( 170) , ppiFix( 150 ) ) ;
			lblProjcsFalseNorthing.TabIndex        = 6 ;

			pos += (int)( lblProjcsFalseEasting.Height + ppiFix( 2 ) );

			edtProjcsFalseEasting.Location         = new System.Drawing.Point( edtProjcsFalseEasting.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null , edtProjcsFalseEasting, ppiFix( 10 ), ppiFix( 150 ) ) ;
			edtProjcsFalseEasting.TabIndex         = 5 ;
			edtProjcsFalseEasting.Text             = "" ;

			edtProjcsFalseNorthing.Location        = new System.Drawing.Point( edtProjcsFalseNorthing.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsFalseNorthing, ppiFix( 170 ), ppiFix( 150 ) ) ;
			edtProjcsFalseNorthing.TabIndex        = 7 ;
			edtProjcsFalseNorthing.Text            = "" ;

			pos += (int)( edtProjcsFalseEasting.Height + ppiFix( 5 ) );

			lblProjcsStandardParallel_1.Location   = new System.Drawing.Point( lblProjcsStandardParallel_1.Location.X, pos ) ;
			lblProjcsStandardParallel_1.Text       = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_STANDARD_PARELLEL_1 ) ;
			lblProjcsStandardParallel_1.Size       = lblProjcsStandardParallel_1.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsStandardParallel_1, ppiFix( 10 ), ppiFix( 150 ) ) ;
			lblProjcsStandardParallel_1.TabIndex   = 8 ;

			lblProjcsStandardParallel_2.Location   = new System.Drawing.Point( lblProjcsStandardParallel_2.Location.X, pos ) ;
			lblProjcsStandardParallel_2.Text       = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_STANDARD_PARALLEL_2 ) ;
			lblProjcsStandardParallel_2.Size       = lblProjcsStandardParallel_2.PreferredSize;
			__Global.PlaceControl( RightToLeft, null, lblProjcsStandardParallel_2, ppiFix( 170 ), ppiFix( 150 ) ) ;
			lblProjcsStandardParallel_2.TabIndex   = 10;

			pos += (int)( lblProjcsStandardParallel_1.Height + ppiFix( 2 ) ) ;

			edtProjcsStandardParallel_1.Location   = new System.Drawing.Point( edtProjcsStandardParallel_1.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsStandardParallel_1, ppiFix( 10 ), ppiFix( 150 ) ) ;
			edtProjcsStandardParallel_1.TabIndex   = 9 ;
			edtProjcsStandardParallel_1.Text       = ""  ;

			edtProjcsStandardParallel_2.Location   = new System.Drawing.Point( edtProjcsStandardParallel_2.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsStandardParallel_2, ppiFix( 170 ), ppiFix( 150 ) ) ;
			edtProjcsStandardParallel_2.TabIndex   = 11 ;
			edtProjcsStandardParallel_2.Text       = ""  ;

			pos += (int)( edtProjcsStandardParallel_1.Height + ppiFix( 5 ) ) ;

			lblProjcsPseudoStandardParallel_1.Location = new System.Drawing.Point( lblProjcsPseudoStandardParallel_1.Location.X, pos );
			lblProjcsPseudoStandardParallel_1.Text = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_PSEUDO_STANDARD_PARALLEL_1 ) ;
			lblProjcsPseudoStandardParallel_1.Size = lblProjcsPseudoStandardParallel_1.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null , lblProjcsPseudoStandardParallel_1, ppiFix( 10 ) , ppiFix( 150 ) );
			lblProjcsPseudoStandardParallel_1.TabIndex = 12 ;

			lblProjcsZone.Location                 = new System.Drawing.Point( lblProjcsZone.Location.X, pos ) ;
			lblProjcsZone.Text                     = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_ZONE ) ;
			lblProjcsZone.Size                     = lblProjcsZone.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsZone, ppiFix( 170 ), ppiFix( 150 ) ) ;
			lblProjcsZone.TabIndex                 = 14 ;

			pos += (int)( lblProjcsPseudoStandardParallel_1.Height + ppiFix( 2 ) );
			edtProjcsPseudoStandardParallel_1.Location = new System.Drawing.Point( edtProjcsPseudoStandardParallel_1.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsPseudoStandardParallel_1, ppiFix( 10 ), ppiFix( 150 ) ) ;
			edtProjcsPseudoStandardParallel_1.TabIndex = 13 ;
			edtProjcsPseudoStandardParallel_1.Text = "";

			edtProjcsZone.Location                 = new System.Drawing.Point( edtProjcsZone.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsZone, ppiFix( 170 ), ppiFix( 150 ) ) ;
			edtProjcsZone.TabIndex                 = 15 ;
			edtProjcsZone.Text                     = "" ;

			pos += (int)( edtProjcsPseudoStandardParallel_1.Height + ppiFix( 5 ) ) ;

			lblProjcsScaleFactor.Location          = new System.Drawing.Point( lblProjcsScaleFactor.Location.X, pos ) ;
			lblProjcsScaleFactor.Text              = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_SCALE_FACTOR ) ;
			lblProjcsScaleFactor.Size              = lblProjcsScaleFactor.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsScaleFactor, ppiFix( 10 ), ppiFix( 150 ) ) ;
			lblProjcsScaleFactor.TabIndex          = 16 ;

			lblProjcsAzimuth.Location              = new System.Drawing.Point( lblProjcsAzimuth.Location.X, pos ) ;
			lblProjcsAzimuth.Text                  = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_AZIMUTH ) ;
			lblProjcsAzimuth.Size                  = lblProjcsAzimuth.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsAzimuth, ppiFix( 170 ), ppiFix( 150 ) ) ;
			lblProjcsAzimuth.TabIndex              = 18 ;

			pos += (int)( lblProjcsScaleFactor.Height + ppiFix( 2 ) ) ;
			edtProjcsScaleFactor.Location          = new System.Drawing.Point( edtProjcsScaleFactor.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsScaleFactor, ppiFix( 10 ), ppiFix( 150 ) ) ;
			edtProjcsScaleFactor.TabIndex          = 17 ;
			edtProjcsScaleFactor.Text              = "" ;

			edtProjcsAzimuth.Location              = new System.Drawing.Point( edtProjcsAzimuth.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsAzimuth, ppiFix( 170 ), ppiFix( 150 ) ) ;
			edtProjcsAzimuth.TabIndex              = 19 ;
			edtProjcsAzimuth.Text                  = "" ;

			pos += (int)( edtProjcsScaleFactor.Height + ppiFix( 5 ) );

			lblProjcsLongitudeOfCenter.Location    = new System.Drawing.Point( lblProjcsLongitudeOfCenter.Location.X, pos ) ;
			lblProjcsLongitudeOfCenter.Text        = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_LONGITUDE_OF_CENTER );
			lblProjcsLongitudeOfCenter.Size        = lblProjcsLongitudeOfCenter.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsLongitudeOfCenter, ppiFix( 10 ), ppiFix( 150 ) ) ;
			lblProjcsLongitudeOfCenter.TabIndex    = 20 ;

			lblProjcsLatitudeOfCenter.Location     = new System.Drawing.Point( lblProjcsLatitudeOfCenter.Location.X, pos );
			lblProjcsLatitudeOfCenter.Text         = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_LATITUDE_OF_CENTER ) ;
			lblProjcsLatitudeOfCenter.Size         = lblProjcsLatitudeOfCenter.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsLatitudeOfCenter, ppiFix( 170 ), ppiFix( 150 ) ) ;
			lblProjcsLatitudeOfCenter.TabIndex     = 22 ;

			pos += (int)( lblProjcsLongitudeOfCenter.Height + ppiFix( 2 ) );

			edtProjcsLongitudeOfCenter.Location    = new System.Drawing.Point( edtProjcsLongitudeOfCenter.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsLongitudeOfCenter, ppiFix( 10 ), ppiFix( 150 ) ) ;
			edtProjcsLongitudeOfCenter.TabIndex    = 21 ;
			edtProjcsLongitudeOfCenter.Text        = "" ;

			edtProjcsLatitudeOfCenter.Location     = new System.Drawing.Point( edtProjcsLatitudeOfCenter.Location.X, pos );
			__Global.PlaceControl( RightToLeft, null, edtProjcsLatitudeOfCenter, ppiFix( 170 ), ppiFix( 150 ) ) ;
			edtProjcsLatitudeOfCenter.TabIndex     = 23 ;
			edtProjcsLatitudeOfCenter.Text         = "" ;

			pos += (int)( edtProjcsLatitudeOfCenter.Height + ppiFix( 5 ) ) ;

			lblProjcsLongitudeOfPoint_1.Location   = new System.Drawing.Point( lblProjcsLongitudeOfPoint_1.Location.X, pos ) ;
			lblProjcsLongitudeOfPoint_1.Text       = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_LONGITUDE_OF_POINT_1 ) ;
			lblProjcsLongitudeOfPoint_1.Size       = lblProjcsLongitudeOfPoint_1.PreferredSize;
			__Global.PlaceControl( RightToLeft, null, lblProjcsLongitudeOfPoint_1, ppiFix( 10 ), ppiFix( 150 ) ) ;
			lblProjcsLongitudeOfPoint_1.TabIndex   = 24 ;

			lblProjcsLatitudeOfPoint_1.Location    = new System.Drawing.Point( lblProjcsLatitudeOfPoint_1.Location.X, pos ) ;
			lblProjcsLatitudeOfPoint_1.Text        = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_LATITUDE_OF_POINT_1 ) ;
			lblProjcsLatitudeOfPoint_1.Size        = lblProjcsLatitudeOfPoint_1.PreferredSize;
			__Global.PlaceControl( RightToLeft, null, lblProjcsLatitudeOfPoint_1, ppiFix( 170 ), ppiFix( 150 ) ) ;
			lblProjcsLatitudeOfPoint_1.TabIndex    = 26 ;

			pos += (int)( lblProjcsLongitudeOfPoint_1.Height + ppiFix( 2 ) ) ;

			edtProjcsLongitudeOfPoint_1.Location   = new System.Drawing.Point( edtProjcsLongitudeOfPoint_1.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsLongitudeOfPoint_1, ppiFix( 10 ), ppiFix( 150 ) ) ;
			edtProjcsLongitudeOfPoint_1.TabIndex   = 25 ;
			edtProjcsLongitudeOfPoint_1.Text       = "" ;

			edtProjcsLatitudeOfPoint_1.Location    = new System.Drawing.Point( edtProjcsLatitudeOfPoint_1.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsLatitudeOfPoint_1, ppiFix( 170 ), ppiFix( 150 ) ) ;
			edtProjcsLatitudeOfPoint_1.TabIndex    = 27 ;
			edtProjcsLatitudeOfPoint_1.Text        = "" ;

			pos += (int)( edtProjcsLongitudeOfPoint_1.Height + ppiFix( 5 ) );

			lblProjcsLongitudeOfPoint_2.Location   = new System.Drawing.Point( lblProjcsLongitudeOfPoint_2.Location.X, pos );
			lblProjcsLongitudeOfPoint_2.Text       = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_LONGITUDE_OF_POINT_2 ) ;
			lblProjcsLongitudeOfPoint_2.Size       = lblProjcsLongitudeOfPoint_2.PreferredSize;
			__Global.PlaceControl( RightToLeft, null , lblProjcsLongitudeOfPoint_2, ppiFix( 10 ), ppiFix( 150 ) ) ;
			lblProjcsLongitudeOfPoint_2.TabIndex   = 28 ;

			lblProjcsLatitudeOfPoint_2.Location    = new System.Drawing.Point( lblProjcsLatitudeOfPoint_2.Location.X, pos );
			lblProjcsLatitudeOfPoint_2.Text        = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_LATITUDE_OF_POINT_2 );
			lblProjcsLatitudeOfPoint_2.Size        = lblProjcsLatitudeOfPoint_2.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsLatitudeOfPoint_2, ppiFix( 170 ), ppiFix( 150 ) ) ;
			lblProjcsLatitudeOfPoint_2.TabIndex    = 30 ;

			pos += (int)( lblProjcsLongitudeOfPoint_2.Height + ppiFix( 2 ) );

			edtProjcsLongitudeOfPoint_2.Location   = new System.Drawing.Point( edtProjcsLongitudeOfPoint_2.Location.X, pos );
			__Global.PlaceControl( RightToLeft, null, edtProjcsLongitudeOfPoint_2, ppiFix( 10 ), ppiFix( 150 ) ) ;
			edtProjcsLongitudeOfPoint_2.TabIndex   = 29 ;
			edtProjcsLongitudeOfPoint_2.Text       = "" ;

			edtProjcsLatitudeOfPoint_2.Location    = new System.Drawing.Point( edtProjcsLatitudeOfPoint_2.Location.X, pos );
			__Global.PlaceControl( RightToLeft, null, edtProjcsLatitudeOfPoint_2, ppiFix( 170 ), ppiFix( 150 ) ) ;
			edtProjcsLatitudeOfPoint_2.TabIndex    = 31 ;
			edtProjcsLatitudeOfPoint_2.Text        = "" ;

			pos += (int)( edtProjcsLongitudeOfPoint_2.Height + ppiFix( 5 ) ) ;

			lblProjcsXScale.Location               = new System.Drawing.Point( lblProjcsXScale.Location.X, pos ) ;
			lblProjcsXScale.Text                   = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_X_SCALE );
			lblProjcsXScale.Size                   = lblProjcsXScale.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsXScale, ppiFix( 10 ), ppiFix( 150 ) ) ;
			lblProjcsXScale.TabIndex               = 32 ;

			lblProjcsYScale.Location               = new System.Drawing.Point( lblProjcsYScale.Location.X, pos ) ;
			lblProjcsYScale.Text                   = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_Y_SCALE ) ;
			lblProjcsYScale.Size                   = lblProjcsYScale.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsYScale, ppiFix( 170 ), ppiFix( 150 ) ) ;
			lblProjcsYScale.TabIndex               = 34 ;

			pos += (int)( lblProjcsXScale.Height + ppiFix( 2 ) ) ;

			edtProjcsXScale.Location               = new System.Drawing.Point( edtProjcsXScale.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsXScale, ppiFix( 10 ), ppiFix( 150 ) ) ;
			edtProjcsXScale.TabIndex               = 33 ;
			edtProjcsXScale.Text                   = "" ;

			edtProjcsYScale.Location               = new System.Drawing.Point( edtProjcsYScale.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsYScale, ppiFix( 170 ), ppiFix( 150 ) ) ;
			edtProjcsYScale.TabIndex               = 35 ;
			edtProjcsYScale.Text                   = "" ;

			pos += (int)( edtProjcsXScale.Height + ppiFix( 5 ) ) ;

			// XY-plane rotation has no right-hand partner.
			lblProjcsXYPlaneRotation.Location      = new System.Drawing.Point( lblProjcsXYPlaneRotation.Location.X, pos ) ;
			lblProjcsXYPlaneRotation.Text          = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_XY_PLANE_ROTATION ) ;
			lblProjcsXYPlaneRotation.Size          = lblProjcsXYPlaneRotation.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsXYPlaneRotation, ppiFix( 10 ), ppiFix( 150 ) ) ;
			lblProjcsXYPlaneRotation.TabIndex      = 36 ;

			pos += (int)( lblProjcsXYPlaneRotation.Height + ppiFix( 2 ) ) ;

			edtProjcsXYPlaneRotation.Location      = new System.Drawing.Point( edtProjcsXYPlaneRotation.Location.X, pos );
			__Global.PlaceControl( RightToLeft, null, edtProjcsXYPlaneRotation, ppiFix( 10 ), ppiFix( 150 ) ) ;
			edtProjcsXYPlaneRotation.TabIndex      = 37 ;
			edtProjcsXYPlaneRotation.Text          = "" ;

			pos += (int)( edtProjcsXYPlaneRotation.Height + ppiFix( 5 ) ) ;

			// The central parallel row is laid out last, although cmbProjcsProjChange hides it for
			// every projection.
			lblProjcsCentralParallel.Location      = new System.Drawing.Point(
					  lblProjcsCentralParallel.Location.X, pos
			) ;
			lblProjcsCentralParallel.Text          = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_CENTRAL_PARALLEL ) ;
			lblProjcsCentralParallel.Size          = lblProjcsCentralParallel.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsCentralParallel, ppiFix( 10 ), ppiFix( 150 ) ) ;
			lblProjcsCentralParallel.TabIndex      = 38 ;

			pos += (int)( lblProjcsCentralParallel.Height + ppiFix( 2 ) );

			edtProjcsCentralParallel.Location      = new System.Drawing.Point(
					  edtProjcsCentralParallel.Location.X, pos
			) ;
			__Global.PlaceControl( RightToLeft, null, edtProjcsCentralParallel, ppiFix( 10 ), ppiFix( 150 ) ) ;
			edtProjcsCentralParallel.TabIndex      = 39 ;
			edtProjcsCentralParallel.Text          = "" ;

			// Below the panel, pos continues from the panel's bottom edge rather than from the
			// last parameter row, because those rows scroll inside the panel.
			pos = pnlScrollBox.Location.Y + pnlScrollBox.Height + ppiFix( 9 ) ;
			lblProjcsUnit.Location                 = new System.Drawing.Point ( lblProjcsUnit.Location.X, pos ) ;
			lblProjcsUnit.Text                     = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_UNIT ) ;
			lblProjcsUnit.Size                     = lblProjcsUnit.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblProjcsUnit, ppiFix( 3 ), ppiFix( 325 ) ) ;
			lblProjcsUnit.TabIndex                 = 4 ;

			pos += (int)( lblProjcsUnit.Height + ppiFix( 2 ) ) ;

			cmbProjcsUnit.Location                 = new System.Drawing.Point( cmbProjcsUnit.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, cmbProjcsUnit, ppiFix( 3 ), ppiFix( 325 ) ) ;
			cmbProjcsUnit.TabIndex                 = 5 ;
			cmbProjcsUnit.DropDownHeight           = ppiFix( 110 ) ;
			// The unit and geographic combos also mark the projected name as custom.
			cmbProjcsUnit.TextChanged              += doProjcsChange ;
			pos += cmbProjcsUnit.Height + ppiFix( 14 );

			lblGeocs.Location                      = new System.Drawing.Point( lblGeocs.Location.X, pos ) ;
			lblGeocs.Text                          = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_GEOGCS ) ;
			lblGeocs.Size                          = lblGeocs.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, lblGeocs, ppiFix( 3 ), ppiFix( 325 ) ) ;
			lblGeocs.TabIndex                      = 6 ;

			pos += (int)( lblGeocs.Height + ppiFix( 2 ) );

			cmbGeocs.Location                      = new System.Drawing.Point( cmbGeocs.Location.X, pos ) ;
			__Global.PlaceControl( RightToLeft, null, cmbGeocs, ppiFix( 3 ), ppiFix( 325 ) ) ;
			cmbGeocs.TabIndex                      = 7 ;
			cmbGeocs.DropDownHeight                = ppiFix( 110 ) ;
			cmbGeocs.TextChanged                   += doProjcsChange ;

			// The "..." button takes the combo's height, is placed with cmbGeocs as the reference
			// control, and opens btnGeocsClick.
			btnGeocs.Location                      = new System.Drawing.Point( btnGeocs.Location.X, pos ) ;
			btnGeocs.Size                          = new System.Drawing.Size( btnGeocs.Size.Width, cmbGeocs.Size.Height );
			__Global.PlaceControl( RightToLeft, cmbGeocs, btnGeocs, ppiFix( 6 ), ppiFix( 24 ) ) ;
			btnGeocs.TabIndex                      = 8 ;
			btnGeocs.Text                          = "..." ;
			btnGeocs.Click                         += btnGeocsClick ;

			pos += cmbGeocs.Size.Height + ppiFix( 3 ) ;
			// If the projected page's controls run past the tab control's usable height, pos
			// becomes the overflow and both the tab control and the projected page grow by it;
			// otherwise pos is 0. With ppiFix leaving values unchanged, the limit is 353 - 22 - 5
			// = 326, so a pos of 340 grows both by 14.
			if( pos > pagMain.Height - tabProjcs.Location.Y - ppiFix( 5 ) )
				 pos -= (int)( pagMain.Height - tabProjcs.Location.Y - ppiFix( 5 ) ) ;
			else
				 pos = 0 ;

			// Only pagMain and tabProjcs grow; the geographic and WKT pages keep their size, and
			// doAfterInitForm fits the form height to the grown tab control.
			pagMain.Size    = new System.Drawing.Size( pagMain.Width, pagMain.Height + pos ) ;
			tabProjcs.Size  = new System.Drawing.Size( tabProjcs.Width, tabProjcs.Height + pos ) ;
			tabWkt.Controls.Add( this.chkPretty   ) ;
			tabWkt.Controls.Add( this.btnSaveWkt  ) ;
			tabWkt.Controls.Add( this.btnOpenWkt  ) ;
			tabWkt.Controls.Add( this.memWkt      ) ;
			tabWkt.Location                          = new System.Drawing.Point( 4, 22 ) ;
			tabWkt.Size                              = new System.Drawing.Size( ppiFix( 361 ), ppiFix( 330 ) ) ;
			tabWkt.TabIndex                          = 0 ;
			tabWkt.Text                              = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_PROJCS_WKT ) ;

			// WKT page: the pretty toggle and the export and import buttons on one line, then the
			// text box below them.
			pos = ppiFix( 10 ) ;
			chkPretty.Location                       = new System.Drawing.Point( chkPretty.Location.X, pos ) ;
			chkPretty.Text                           = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_PRETTY_WKT ) ;
			chkPretty.Size                           = chkPretty.PreferredSize ;
			__Global.PlaceControl( RightToLeft, null, chkPretty, ppiFix( 3 ), ppiFix( 182 ) ) ;
			chkPretty.TabIndex                       = 0 ;
			chkPretty.Click                          += chkPrettyClick ;

			// The buttons start ppiFix(3) above the check box's top and are ppiFix(21) high;
			// import is placed relative to export.
			btnSaveWkt.Location                      = new System.Drawing.Point( btnSaveWkt.Location.X, pos - ppiFix( 3 ) );
			btnSaveWkt.Size                          = new System.Drawing.Size( btnSaveWkt.Size.Width, ppiFix( 21 ) );
			__Global.PlaceControl( RightToLeft, null, btnSaveWkt, -ppiFix( 3 ), ppiFix( 75 ) ) ;
			btnSaveWkt.TabIndex                      = 2 ;
			btnSaveWkt.Text                          = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_EXPORT ) ;
			btnSaveWkt.Click                         += btnSaveWktClick ;

			btnOpenWkt.Location                      = new System.Drawing.Point( btnOpenWkt.Location.X, pos - ppiFix( 3 ) ) ;
			btnOpenWkt.Size                          = new System.Drawing.Size( btnOpenWkt.Size.Width, ppiFix( 21 ) ) ;
			__Global.PlaceControl( RightToLeft, btnSaveWkt, btnOpenWkt, -ppiFix( 3 ), ppiFix( 75 ) ) ;
			btnOpenWkt.TabIndex                      = 1 ;
			btnOpenWkt.Text                          = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_IMPORT ) ;
			btnOpenWkt.Click                         += btnOpenWktClick ;

			// The text box begins ppiFix(8) below the buttons.
			pos = btnSaveWkt.Location.Y + btnSaveWkt.Height + ppiFix( 8 ) ;

			memWkt.Multiline                         = true ;
			// Read-only, so memWktChange runs only for text written by code: import, updateWkt and
			// the pretty toggle.
			memWkt.ReadOnly                          = true ;
			memWkt.ScrollBars                        = ScrollBars.Vertical ;
			memWkt.Location                          = new System.Drawing.Point( memWkt.Location.X, pos ) ;
			memWkt.Size                              = new System.Drawing.Size( memWkt.Size.Width, ppiFix( 286 ) );
			__Global.PlaceControl( RightToLeft, null, memWkt, ppiFix( 3 ) ) ;
			memWkt.TabIndex                          = 3 ;
			memWkt.Text                              = "";
			memWkt.TextChanged                       += memWktChange ;

			// Both dialogs default to the prj extension and share one filter string from
			// resources; the save dialog asks before overwriting an existing file.
			dlgOpenWkt.DefaultExt                    = "prj" ;
			dlgOpenWkt.Filter                        = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_WKT_FILTER ) ;
			dlgSaveWkt.DefaultExt                    = "prj" ;
			dlgSaveWkt.Filter                        = NDK.__Global._rsrc( NDK.__Global.GIS_RS_CSSETUP_WKT_FILTER ) ;
			dlgSaveWkt.OverwritePrompt               = true ;

			// Execute repeats this check after it assigns helpEvent.
			btnHelp.Visible                          = ( helpEvent != null ) ;
			btnHelp.TabIndex                         = 1 ;
			btnCancel.TabIndex                       = 3 ;
			btnOK.TabIndex                           = 2 ;

			// ResumeLayout(false) restores layout without forcing a layout pass now.
			pagMain.ResumeLayout( false );
			tabGeocs.ResumeLayout( false );
			tabProjcs.ResumeLayout( false );
			tabWkt.ResumeLayout( false ) ;

			// Initial page choice; Execute runs prepareTabs, which replaces the page set before
			// the dialog is shown.
			pagMain.SelectedTab = tabGeocs ;

			// CSGeogcs is created before CSProj, so it already exists if filling the projection
			// combo raises cmbProjcsProjChange, which reads CSGeogcs.
			this.CSGeogcs       = new DRAROVEL_CSAbstractListHelper( this.cmbGeocs, NDK.__Global.CSGeographicCoordinateSystemList() );

			this.CSDatum        = new DRAROVEL_CSAbstractListHelper( this.cmbGeocsDatum, NDK.__Global.CSDatumList());
			this.CSPrimeMeridian= new DRAROVEL_CSAbstractListHelper( this.cmbGeocsPrimem, NDK.__Global.CSPrimeMeridianList());
			this.CSUnit         = new DRAROVEL_CSAbstractListHelper( this.cmbGeocsUnit, NDK.__Global.CSUnitsList());
			// The geographic and projected unit helpers read the same global units list and differ
			// only in which unit kind is switched off.
			this.CSUnit.ShowUnitsLinear    = false ;

			this.CSPrUnit       = new DRAROVEL_CSAbstractListHelper( this.cmbProjcsUnit, NDK.__Global.CSUnitsList()) ;
			this.CSPrUnit.ShowUnitsAngular = false ;

			this.CSProj         = new DRAROVEL_CSAbstractListHelper( this.cmbProjcsProj, NDK.__Global.CSProjList());
			this.CSProj.ShowProjRevertible = true ;
			this.CSProj.ShowProjStandard   = true ;

			// Every parameter box starts as the single character "0", so each one holds parseable
			// text before a projection loads its values.
			this.edtProjcsCentralMeridian.Text                  = new string( '0', 1 ) ;
			this.edtProjcsLatitudeOfOrigin.Text                 = new string( '0', 1 ) ;
			this.edtProjcsFalseEasting.Text                     = new string( '0', 1 ) ;
			this.edtProjcsFalseNorthing.Text                    = new string( '0', 1 ) ;
			this.edtProjcsStandardParallel_1.Text               = new string( '0', 1 ) ;
			this.edtProjcsStandardParallel_2.Text               = new string( '0', 1 ) ;
			this.edtProjcsPseudoStandardParallel_1.Text         = new string( '0', 1 ) ;
			this.edtProjcsZone.Text                             = new string( '0', 1 ) ;
			this.edtProjcsScaleFactor.Text                      = new string( '0', 1 ) ;
			this.edtProjcsLongitudeOfCenter.Text                = new string( '0', 1 ) ;
			this.edtProjcsLatitudeOfCenter.Text                 = new string( '0', 1 ) ;
			this.edtProjcsAzimuth.Text                          = new string( '0', 1 ) ;
			this.edtProjcsLongitudeOfPoint_1.Text               = new string( '0', 1 ) ;
			this.edtProjcsLatitudeOfPoint_1.Text                = new string( '0', 1 ) ;
			this.edtProjcsLongitudeOfPoint_2.Text               = new string( '0', 1 ) ;
			this.edtProjcsLatitudeOfPoint_2.Text                = new string( '0', 1 ) ;
			this.edtProjcsXScale.Text                           = new string( '0', 1 ) ;
			this.edtProjcsYScale.Text                           = new string( '0', 1 ) ;
			this.edtProjcsXYPlaneRotation.Text                  = new string( '0', 1 ) ;
			this.edtProjcsCentralParallel.Text                  = new string( '0', 1 ) ;

			// The handlers are attached after the initial texts, so setting those texts did not
			// run doProjcsVerify during construction.
			this.edtProjcsCentralMeridian.TextChanged           += doProjcsVerify ;
			this.edtProjcsLatitudeOfOrigin.TextChanged          += doProjcsVerify ;
			this.edtProjcsFalseEasting.TextChanged              += doProjcsVerify ;
			this.edtProjcsFalseNorthing.TextChanged             += doProjcsVerify ;
			this.edtProjcsStandardParallel_1.TextChanged        += doProjcsVerify ;
			this.edtProjcsStandardParallel_2.TextChanged        += doProjcsVerify ;
			this.edtProjcsPseudoStandardParallel_1.TextChanged  += doProjcsVerify ;
			this.edtProjcsZone.TextChanged                      += doProjcsVerify ;
			this.edtProjcsScaleFactor.TextChanged               += doProjcsVerify ;
			this.edtProjcsLongitudeOfCenter.TextChanged         += doProjcsVerify ;
			this.edtProjcsLatitudeOfCenter.TextChanged          += doProjcsVerify ;
			this.edtProjcsAzimuth.TextChanged                   += doProjcsVerify ;
			this.edtProjcsLongitudeOfPoint_1.TextChanged        += doProjcsVerify ;
			this.edtProjcsLatitudeOfPoint_1.TextChanged         += doProjcsVerify ;
			this.edtProjcsLongitudeOfPoint_2.TextChanged        += doProjcsVerify ;
			this.edtProjcsLatitudeOfPoint_2.TextChanged         += doProjcsVerify ;
			this.edtProjcsXScale.TextChanged                    += doProjcsVerify ;
			this.edtProjcsYScale.TextChanged                    += doProjcsVerify ;
			this.edtProjcsXYPlaneRotation.TextChanged           += doProjcsVerify ;
			// The central parallel box is wired too, but doProjcsVerify has no test for it, so its
			// edits only mark the name as custom.
			this.edtProjcsCentralParallel.TextChanged           += doProjcsVerify ;
		}

		/// <summary>
		/// Method called on disposing.
		/// </summary>
		/// <param name="_disposing">if true is disposing</param>
		protected override void Dispose(
			 bool _disposing
		)
		{
			// uponDestroy makes the helper cleanup run once even if Dispose is called again;
			// base.Dispose runs on every call.
			if( !uponDestroy )
			{
				 uponDestroy = true ;
				 // Each helper goes through an object variable because FreeObject takes an object
				 // by ref; whatever it leaves there is cast back into the field.
				 object obj = CSGeogcs ;
				 LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				 CSGeogcs           = (DRAROVEL_CSAbstractListHelper)obj ;
				 obj = CSDatum ;
				 LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				 CSDatum            = (DRAROVEL_CSAbstractListHelper)obj ;
				 obj = CSPrimeMeridian ;
				 LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				 CSPrimeMeridian    = (DRAROVEL_CSAbstractListHelper)obj ;
				 obj = CSUnit ;
				 LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				 CSUnit             = (DRAROVEL_CSAbstractListHelper)obj ;
				 obj = CSPrUnit ;
				 LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				 CSPrUnit           = (DRAROVEL_CSAbstractListHelper)obj ;
				 obj = CSProj ;
				 LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				 CSProj             = (DRAROVEL_CSAbstractListHelper)obj ;
			}
			base.Dispose( _disposing );
		}

		/// <summary>
		/// Shows ControlCSSystemSetup dialog.
		/// </summary>
		/// <param name="_cs">
		/// coordinate system instance
		/// </param>
		/// <param name="_onhelp">
		/// event handler for on help events
		/// </param>
		/// <returns>
		/// OK or Cancel
		/// </returns>
		public System.Windows.Forms.DialogResult Execute(
			DRAROVEL_CSCoordinateSystem _cs ,
			DRAROVEL_HelpEvent _onhelp
		)
		{
			// helpEvent is stored before showing, so the help button and the nested dialog opened
			// by btnGeocsClick can use it.
			helpEvent = _onhelp ;
			btnHelp.Visible = ( helpEvent != null ) ;
			// The passed system is stored as it is; for either kind, updateWkt below replaces it
			// with a newly prepared one.
			this_CS = _cs ;

			// prepareTabs must run first: it loads the system into the combos and boxes that
			// updateWkt then reads back to rebuild the system and its WKT.
			prepareTabs()  ;
			updateWkt()  ;

			// Blocks until the dialog closes; on OK, CS holds the system btnOKClick built.
			System.Windows.Forms.DialogResult res = this.ShowDialog();
			return res ;
		}

		/// <summary>
		/// Shows ControlCSSystemSetup dialog.
		/// </summary>
		/// <param name="_cs">
		/// coordinate system instance
		/// </param>
		/// <returns>
		/// OK or Cancel
		/// </returns>
		public System.Windows.Forms.DialogResult Execute(
			 DRAROVEL_CSCoordinateSystem _cs
		)
		{
			 // Shows the dialog with no help handler, so the help button stays hidden.
			 System.Windows.Forms.DialogResult res = Execute(
				   _cs,
				   null
				   );
			 return res;
		}

		/// <summary>
		/// Selected coordinate system.
		/// </summary>
		public DRAROVEL_CSCoordinateSystem CS
		{
			get
			{
				 // Returns this_CS as it was last set; updateWkt and memWktChange also set it, so
				 // it is not reset when the dialog is cancelled.
				 return this.this_CS;
			}
		}
	}
}
