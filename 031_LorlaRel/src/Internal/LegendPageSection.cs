/*
 * Builds and runs the legend-editor page for a single legend section: a group box holding a
 * visibility check box and minimum and maximum scale pickers, each with a take-current-scale
 * button and a clear button. Control events are forwarded to the shared section model, and the
 * model reports back through doCallback with a numeric code that picks an on* handler to adjust
 * the controls and refresh the tree node. Read copies the section's values into the controls and
 * Write copies them back, so init must have run first. updateNode is virtual so a subclass can
 * change the summary shown in the tree.
 */
namespace Internal {
	using System.Windows.Forms;
	using System;

	using RTL = LorlaRel.RTL ;
	using LorlaRel.NDK.WinForms;
	using LorlaRel.NDK;

	using __Global = LorlaRel.NDK.WinForms.__Global ;
	using __global = LorlaRel.NDK.__Global ;

	class LegendPageSection : LegendPage {
		/// <summary>
		/// Section model taken from the legend in init; every control handler forwards to it, and
		/// it answers through doCallback.
		/// </summary>
		protected LorlaRel.NDK.DRAROVEL_ControlLegendFormMVC_Section section ;
		protected GroupBox gbSection ;
		protected CheckBox chkVisible ;
		protected Label lblMinScale ;
		protected Label lblMaxScale ;
		protected Button btnMinScaleCurrent ;
		protected Button btnMinScaleClear ;
		protected ComboBox cmbMinScale ;
		protected Button btnMaxScaleCurrent ;
		protected Button btnMaxScaleClear ;
		protected ComboBox cmbMaxScale ;

		/// <summary>
		/// Preview availability is decided by the section model, not by the page itself.
		/// </summary>
		protected internal override bool fget_HasPreview() {
			bool result;
			result = section.HasPreview ;
			return result ;
		}

		/// <summary>
		/// Must run before Read, Write or any handler, because it creates every control and binds
		/// section; the vector subclass calls it first and then lays out its own rows below
		/// btnMaxScaleCurrent.
		/// </summary>
		protected internal override void init() {
			LegendPageSection self = this ;
			
			RightToLeft rightToLeft ;
			AnchorStyles cmdAnchor ;
			int top ;
			
		    base.init() ;
			self.insertNodeLine( __global._rsrc( __global.GIS_RS_LEGEND_SEC_VISIBLE ) ) ;
			section = BaseCtrl.legend.Section ;
			// Registering the callback is what routes the section's notifications into doCallback;
			// without it none of the on* handlers would run.
			section.Callback = new DRAROVEL_ControlLegendCallbackEvent(doCallback);
			gbSection = new GroupBox() ;
			self.Panel.Controls.Add( gbSection ) ;
			rightToLeft = BaseCtrl.RightToLeft ; //Get right to left property
			
			
			// In right-to-left layouts the group is anchored to the right edge so it stays on the
			// side it was placed from.
			if( rightToLeft == System.Windows.Forms.RightToLeft.Yes ) 
			    cmdAnchor = AnchorStyles.Top | AnchorStyles.Right ;
			else 
			    cmdAnchor = AnchorStyles.Top | AnchorStyles.Left ;
			gbSection.Top = self.scaleValue( 4 ) ;
			gbSection.Height = self.scaleValue( 200 ) ;
			__Global.PlaceControl( rightToLeft, null, gbSection, self.scaleValue( 8 ), self.scaleValue( 380 ) ) ;
			gbSection.Anchor = cmdAnchor ;
			gbSection.Text = __global._rsrc( __global.GIS_RS_LEGEND_PAG_SECTION ) ;
			
			chkVisible = new CheckBox() ;
			lblMinScale = new Label() ;
			cmbMinScale = new ComboBox() ;
			btnMinScaleCurrent = new Button() ;
			btnMinScaleClear = new Button() ;
			lblMaxScale = new Label() ;
			cmbMaxScale = new ComboBox() ;
			btnMaxScaleCurrent = new Button() ;
			btnMaxScaleClear = new Button() ;
			// Layout is suspended while children are added and positioned, then resumed without a
			// forced layout once the group height has been set.
			gbSection.SuspendLayout() ;
			gbSection.Controls.Add( chkVisible ) ;
			gbSection.Controls.Add( cmbMinScale ) ;
			gbSection.Controls.Add( btnMinScaleCurrent ) ;
			gbSection.Controls.Add( btnMinScaleClear ) ;
			gbSection.Controls.Add( lblMinScale ) ;
			gbSection.Controls.Add( cmbMaxScale ) ;
			gbSection.Controls.Add( btnMaxScaleCurrent ) ;
			gbSection.Controls.Add( btnMaxScaleClear ) ;
			gbSection.Controls.Add( lblMaxScale ) ;
			// top is a running vertical cursor: each row adds its height plus a small scaled gap,
			// e.g. 24 plus the check box height plus 1 gives the top of the minimum-scale label.
			top = self.scaleValue( 24 ) ;
			chkVisible.Top = top ;
			chkVisible.Text = __global._rsrc( __global.GIS_RS_LEGEND_PRM_VISIBLE ) ;
			chkVisible.Size = chkVisible.PreferredSize ;
			__Global.PlaceControl( rightToLeft, null, chkVisible, self.scaleValue( 16 ), self.scaleValue( 182 ) ) ;
			
			chkVisible.Checked = true ;
			chkVisible.Click += new System.EventHandler(doVisibleClick);
			top = top + chkVisible.Height + self.scaleValue( 1 ) ;
			lblMinScale.Top = top ;
			lblMinScale.Text = __global._rsrc( __global.GIS_RS_LEGEND_PRM_MINSCALE ) ;
			lblMinScale.Size = lblMinScale.PreferredSize ;
			__Global.PlaceControl( rightToLeft, null, lblMinScale, self.scaleValue( 16 ), lblMinScale.Width ) ;
			
			top = top + lblMinScale.Height + self.scaleValue( 2 ) ;
			// The combo box sits 1 pixel below top while its buttons start at top and are 2 scaled
			// units taller, so at 100% scaling the combo is centred against the buttons.
			cmbMinScale.Top = top + 1 ;
			__Global.PlaceControl( rightToLeft, null, cmbMinScale, self.scaleValue( 16 ), self.scaleValue( 107 ) ) ;
			cmbMinScale.Text = "" ;
			{
				// BeginUpdate/EndUpdate stop the list redrawing for each of the 18 preset scale
				// strings.
				cmbMinScale.BeginUpdate() ;
				cmbMinScale.Items.Add( "1:500" ) ;
				cmbMinScale.Items.Add( "1:1000" ) ;
				cmbMinScale.Items.Add( "1:2500" ) ;
				cmbMinScale.Items.Add( "1:5000" ) ;
				cmbMinScale.Items.Add( "1:10 000" ) ;
				cmbMinScale.Items.Add( "1:12 000" ) ;
				cmbMinScale.Items.Add( "1:25 000" ) ;
				cmbMinScale.Items.Add( "1:50 000" ) ;
				cmbMinScale.Items.Add( "1:100 000" ) ;
				cmbMinScale.Items.Add( "1:250 000" ) ;
				cmbMinScale.Items.Add( "1:500 000" ) ;
				cmbMinScale.Items.Add( "1:1 000 000" ) ;
				cmbMinScale.Items.Add( "1:2 000 000" ) ;
				cmbMinScale.Items.Add( "1:5 000 000" ) ;
				cmbMinScale.Items.Add( "1:10 000 000" ) ;
				cmbMinScale.Items.Add( "1:25 000 000" ) ;
				cmbMinScale.Items.Add( "1:50 000 000" ) ;
				cmbMinScale.Items.Add( "1:100 000 000" ) ;
				cmbMinScale.EndUpdate() ;
			}
			cmbMinScale.DropDownHeight = 105 ;
			// Any text change, typed or picked from the list, is forwarded to the section model.
			cmbMinScale.TextChanged += new System.EventHandler(doMinScaleChange);
			btnMinScaleCurrent.Top = top ;
			btnMinScaleCurrent.Height = cmbMinScale.Height + self.scaleValue( 2 ) ;
			// cmbMinScale is passed as the neighbour, so the button is placed beside the combo
			// box, 2 scaled units away.
			__Global.PlaceControl( rightToLeft, cmbMinScale, btnMinScaleCurrent, self.scaleValue( 2 ), self.scaleValue( 70 ) ) ;
			btnMinScaleCurrent.Text = __global._rsrc( __global.GIS_RS_LEGEND_PRM_SCALE_CURRENT ) ;
			btnMinScaleCurrent.Click += new System.EventHandler(doMinScaleCurrentClick);
			btnMinScaleClear.Top = top ;
			btnMinScaleClear.Height = cmbMinScale.Height + self.scaleValue( 2 ) ;
			// The width argument equals the button's own height (combo height plus 2 scaled
			// units), making the clear button square; it is placed after btnMinScaleCurrent.
			__Global.PlaceControl( rightToLeft, btnMinScaleCurrent, btnMinScaleClear, self.scaleValue( 2 ), cmbMinScale.Height + self.scaleValue( 2 ) ) ;
			btnMinScaleClear.Click += new System.EventHandler(doMinScaleClearClick);
			// The clear button shows only image 1 of the shared image list and has no text.
			btnMinScaleClear.ImageList = BaseCtrl.Images ;
			btnMinScaleClear.ImageIndex = 1 ;
			
			// Moves past the combo row (its 1-pixel offset plus its height) and a 7-unit gap; the
			// maximum-scale block below repeats the minimum-scale layout.
			top = top + 1 + cmbMinScale.Height + self.scaleValue( 7 ) ;
			lblMaxScale.Top = top ;
			lblMaxScale.Text = __global._rsrc( __global.GIS_RS_LEGEND_PRM_MAXSCALE ) ;
			lblMaxScale.Size = lblMaxScale.PreferredSize ;
			__Global.PlaceControl( rightToLeft, null, lblMaxScale, self.scaleValue( 16 ), lblMaxScale.Width ) ;
			
			top = top + lblMaxScale.Height + self.scaleValue( 2 ) ;
			cmbMaxScale.Top = top + 1 ;
			__Global.PlaceControl( rightToLeft, null, cmbMaxScale, self.scaleValue( 16 ), self.scaleValue( 107 ) ) ;
			cmbMaxScale.Text = "" ;
			{
				cmbMaxScale.BeginUpdate() ;
				cmbMaxScale.Items.Add( "1:500" ) ;
				cmbMaxScale.Items.Add( "1:1000" ) ;
				cmbMaxScale.Items.Add( "1:2500" ) ;
				cmbMaxScale.Items.Add( "1:5000" ) ;
				cmbMaxScale.Items.Add( "1:10 000" ) ;
				cmbMaxScale.Items.Add( "1:12 000" ) ;
				cmbMaxScale.Items.Add( "1:25 000" ) ;
				cmbMaxScale.Items.Add( "1:50 000" ) ;
				cmbMaxScale.Items.Add( "1:100 000" ) ;
				cmbMaxScale.Items.Add( "1:250 000" ) ;
				cmbMaxScale.Items.Add( "1:500 000" ) ;
				cmbMaxScale.Items.Add( "1:1 000 000" ) ;
				cmbMaxScale.Items.Add( "1:2 000 000" ) ;
				cmbMaxScale.Items.Add( "1:5 000 000" ) ;
				cmbMaxScale.Items.Add( "1:10 000 000" ) ;
				cmbMaxScale.Items.Add( "1:25 000 000" ) ;
				cmbMaxScale.Items.Add( "1:50 000 000" ) ;
				cmbMaxScale.Items.Add( "1:100 000 000" ) ;
				cmbMaxScale.EndUpdate() ;
			}
			cmbMaxScale.DropDownHeight = 105 ;
			cmbMaxScale.TextChanged += new System.EventHandler(doMaxScaleChange);
			btnMaxScaleCurrent.Top = top ;
			btnMaxScaleCurrent.Height = cmbMaxScale.Height + self.scaleValue( 2 ) ;
			__Global.PlaceControl( rightToLeft, cmbMaxScale, btnMaxScaleCurrent, self.scaleValue( 2 ), self.scaleValue( 70 ) ) ;
			btnMaxScaleCurrent.Text = __global._rsrc( __global.GIS_RS_LEGEND_PRM_SCALE_CURRENT ) ;
			btnMaxScaleCurrent.Click += new System.EventHandler(doMaxScaleCurrentClick);
			btnMaxScaleClear.Top = top ;
			btnMaxScaleClear.Height = cmbMaxScale.Height + self.scaleValue( 2 ) ;
			__Global.PlaceControl( rightToLeft, btnMaxScaleCurrent, btnMaxScaleClear, self.scaleValue( 2 ), cmbMaxScale.Height + self.scaleValue( 2 ) ) ;
			btnMaxScaleClear.Click += new System.EventHandler(doMaxScaleClearClick);
			btnMaxScaleClear.ImageList = BaseCtrl.Images ;
			btnMaxScaleClear.ImageIndex = 1 ;
			
			gbSection.ResumeLayout( false ) ;
			// The group height is derived from the final cursor: top of the max row plus the combo
			// height plus a 16-unit bottom margin.
			gbSection.Height = top + cmbMaxScale.Height + self.scaleValue( 16 ) ;
		}

		/// <summary>
		/// Writes a one-line summary of visibility, minimum and maximum scale into the currently
		/// edited control's text, with the three trailing fields empty, then refreshes the tree
		/// view so the change shows at once.
		/// </summary>
		protected internal virtual void  updateNode() {
			BaseCtrl.currentCtrl.Text = __Global.lstParamsPrepare(chkVisible.Checked, cmbMinScale.Text, cmbMaxScale.Text, "", "", "" ) ;
			BaseCtrl.treeView.Refresh() ;
		}

		public override void Read() {
			LegendPageSection self = this ;
			// finally ensures EndUpdate runs even if a section property or prepareScale throws
			// midway.
			self.StartUpdate() ;
			try {
				chkVisible.Checked = section.Visible ;
				// prepareScale turns the stored numeric scale into the display text used in the
				// combo boxes.
				cmbMinScale.Text = __Global.prepareScale( section.MinScale ) ;
				cmbMaxScale.Text = __Global.prepareScale( section.MaxScale ) ;
				// After both texts are loaded, the section is asked to run its min and max change
				// handling against the new values.
				section.DoMinScaleChange();
				section.DoMaxScaleChange();
			}
			finally {
				self.EndUpdate() ;
			}
		}

		public override void Write() {
			section.Visible = chkVisible.Checked ;
			// Text is parsed back to numbers; the minimum passes 0 and the maximum passes
			// 1.7e+308, close to the largest double, as the second argument.
			section.MinScale = __Global.prepareScale( cmbMinScale.Text, 0 ) ;
		    section.MaxScale = __Global.prepareScale( cmbMaxScale.Text, 1.7e+308 ) ;
		}

		/// <summary>Method called by back-end for callback.</summary>
		/// <param name="sender">sender control</param>
		/// <param name="e">callback event arguments</param>
		protected internal virtual void  doCallback(object sender, DRAROVEL_ControlLegendCallbackEventArgs e) {
			// Codes 0 to 6 each select one handler; any other code is ignored here, and the vector
			// subclass adds 7 and 8 on top of this dispatch.
			switch (e.Code) {
				case 0: {
					onUpdate();
					break;
				}
				case 1: {
					onMinScaleSet();
					break;
				}
				case 2: {
					onMinScaleClear();
					break;
				}
				case 3: {
					onMinScaleChange();
					break;
				}
				case 4: {
					onMaxScaleSet();
					break;
				}
				case 5: {
					onMaxScaleClear();
					break;
				}
				case 6: {
					onMaxScaleChange();
					break;
				}
			}
		}

		protected internal void  doVisibleClick(object sender, System.EventArgs e) {
			section.DoVisibleClick();
		}

		protected internal void  doMinScaleCurrentClick(object sender, System.EventArgs e) {
			section.DoMinScaleClick();
		}

		protected internal void  doMinScaleClearClick(object sender, System.EventArgs e) {
			section.DoMinScaleClear();
		}

		protected internal void  doMinScaleChange(object sender, System.EventArgs e) {
			section.DoMinScaleChange();
		}

		protected internal void  doMaxScaleCurrentClick(object sender, System.EventArgs e) {
			section.DoMaxScaleClick();
		}

		protected internal void  doMaxScaleClearClick(object sender, System.EventArgs e) {
			section.DoMaxScaleClear();
		}

		protected internal void  doMaxScaleChange(object sender, System.EventArgs e) {
			section.DoMaxScaleChange();
		}

		public LegendPageSection(DRAROVEL_ControlLegendForm BaseCtrl) : base(BaseCtrl) {
			RuntimeSetup.Initialize();RuntimeCheck.Run();
		}

		internal void onUpdate() {
			updateNode() ;
		}

		internal void onMinScaleSet() {
			// The minimum is set 1% below the viewer's current scale, e.g. 0.002 becomes 0.00198,
			// so the current scale falls just inside the range.
			cmbMinScale.Text = __Global.prepareScale( BaseCtrl.viewer.ScaleAsFloat * 0.99 ) ;
			btnMinScaleClear.Enabled = true ;
			updateNode();
		}

		internal void onMinScaleClear() {
			cmbMinScale.Text = "" ;
			btnMinScaleClear.Enabled = false ;
			updateNode() ;
		}

		internal void onMinScaleChange() {
			// The clear button is enabled only while the combo text is non-empty.
			btnMinScaleClear.Enabled = !( RTL.__Global.IsStringEmpty( cmbMinScale.Text) ) ;
			updateNode() ;
		}

		internal void onMaxScaleSet() {
			// The maximum is set 1% above the current scale, e.g. 0.002 becomes 0.00202.
			cmbMaxScale.Text = __Global.prepareScale( BaseCtrl.viewer.ScaleAsFloat * 1.01 ) ;
			btnMaxScaleClear.Enabled = true ;
			updateNode() ;
		}

		internal void onMaxScaleClear() {
			cmbMaxScale.Text = "" ;
			btnMaxScaleClear.Enabled = false ;
			updateNode() ;
		}

		internal void onMaxScaleChange() {
			btnMaxScaleClear.Enabled = !( RTL.__Global.IsStringEmpty( cmbMaxScale.Text) ) ;
			updateNode() ;
		}
	}
}//.ns
