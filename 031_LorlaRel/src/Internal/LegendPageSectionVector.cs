/*
 * Extends the section page for vector legends with a query combo box filled with attribute names
 * and a free-text legend caption, laid out below the inherited scale controls. Control changes
 * still go to the section model, and doCallback first runs the base dispatch, then handles codes
 * 0, 7 and 8 itself. The legend caption follows the query text until the two are seen to differ,
 * which legendModified records, and the caption also names the section's node in the tree.
 */
namespace Internal {
	using System.Windows.Forms;
	using System;

	using RTL = LorlaRel.RTL ;
	using LorlaRel.NDK.WinForms;
	using LorlaRel.NDK;

	using __Global = LorlaRel.NDK.WinForms.__Global ;
	using __global = LorlaRel.NDK.__Global ;

	class LegendPageSectionVector : LegendPageSection {
		protected Label lblQuery ;
		protected ComboBox cmbQuery ;
		protected Label lblLegend ;
		protected TextBox edtLegend ;
		/// <summary>
		/// False until the legend text is seen differing from the query; while false, query changes
		/// are copied into the legend. Only init resets it.
		/// </summary>
		protected bool legendModified ;

		protected internal override void init() {
			LegendPageSectionVector self = this ;
			
			int top ;
			RightToLeft rightToLeft ;
			
			base.init() ;
			rightToLeft = BaseCtrl.RightToLeft ; //Get right to left property
			
			self.insertNodeLine( __global._rsrc( __global.GIS_RS_LEGEND_SEC_VISIBLE ) ) ;
			lblQuery = new Label() ;
			cmbQuery = new ComboBox() ;
			lblLegend = new Label() ;
			edtLegend = new TextBox() ;
			gbSection.SuspendLayout() ;
			gbSection.Controls.Add( cmbQuery ) ;
			gbSection.Controls.Add( lblQuery ) ;
			gbSection.Controls.Add( edtLegend ) ;
			gbSection.Controls.Add( lblLegend ) ;
			// The new rows start 16 scaled units below the bottom of the maximum-scale button row
			// laid out by the base init.
			top = btnMaxScaleCurrent.Top + btnMaxScaleCurrent.Height + self.scaleValue( 16 ) ;
			lblQuery.Top = top ;
			lblQuery.Text = __global._rsrc( __global.GIS_RS_LEGEND_PRM_QUERY ) ;
			lblQuery.Size = lblQuery.PreferredSize ;
			__Global.PlaceControl( rightToLeft, null, lblQuery, self.scaleValue( 16 ), lblQuery.Width ) ;
			
			top = top + lblQuery.Height + self.scaleValue( 2 ) ;
			cmbQuery.Top = top ;
			__Global.PlaceControl( rightToLeft, null, cmbQuery, self.scaleValue( 16 ), -1 ) ;
			cmbQuery.SelectedIndex = -1 ;
			cmbQuery.TextChanged += new System.EventHandler(doQueryChange);
			cmbQuery.DropDownHeight = 105 ;
			// The query list is filled with choices from the form's attribute helper; free text
			// can still be typed.
			BaseCtrl.FillAttributesCombobox( cmbQuery ) ;
			top = top + cmbQuery.Height + self.scaleValue( 8 ) ;
			lblLegend.Top = top ;
			lblLegend.Text = __global._rsrc( __global.GIS_RS_LEGEND_PRM_LEGEND ) ;
			lblLegend.Size = lblLegend.PreferredSize ;
			__Global.PlaceControl( rightToLeft, null, lblLegend, self.scaleValue( 16 ), lblLegend.Width ) ;
			
			top = top + lblLegend.Height + self.scaleValue( 2 ) ;
			edtLegend.Top = top ;
			__Global.PlaceControl( rightToLeft, null, edtLegend, self.scaleValue( 16 ), -1 ) ;
			edtLegend.Text = "" ;
			edtLegend.TextChanged += new System.EventHandler(doLegendChange);
			legendModified = false ;
			gbSection.ResumeLayout( false ) ;
			// Recomputes the group height set by the base init so the group encloses the legend
			// text box.
			gbSection.Height = top + edtLegend.Height + self.scaleValue( 16 ) ;
		}

		protected internal override void  updateNode() {
			LegendPageSectionVector self = this ;
			// With an empty legend the node line falls back to the section caption and a 1-based
			// number, e.g. SectionIndex 0 gives number 1.
			if( RTL.__Global.IsStringEmpty( edtLegend.Text ) ) 
		    	self.insertNodeLine( RTL.__Global.Format( "%s %d", new object[] { __global._rsrc( __global.GIS_RS_LEGEND_PAG_SECTION ), BaseCtrl.legend.SectionIndex + 1 } ) ) ;
			else
		    	self.insertNodeLine( edtLegend.Text ) ;
			
			// Same summary as the base version, but with the query text as the fourth field.
			BaseCtrl.currentCtrl.Text = __Global.lstParamsPrepare( chkVisible.Checked, cmbMinScale.Text, cmbMaxScale.Text, cmbQuery.Text, "", "" ) ;
		
		    BaseCtrl.treeView.Refresh();
		}

		/// <summary>
		/// Renames only a selected node at level 1 under a root node; with no selection or a root
		/// selected it returns without change.
		/// </summary>
		protected internal void  updateTreeNodeText() {
			TreeNode node;
			node = BaseCtrl.tree.SelectedNode ;
			if( node == null ) return;
			
			TreeNode parent;
			parent = node.Parent ;
			if( parent == null ) return;
			
			if( ( parent.Level == 0 ) && ( node.Level == 1 ) ) {
				if( RTL.__Global.IsStringEmpty( edtLegend.Text ) ) 
				    node.Text = RTL.__Global.Format( "%s %d", new object[] {
				       __global._rsrc( __global.GIS_RS_LEGEND_PAG_SECTION ),
				       BaseCtrl.legend.SectionIndex + 1 } ) ;
				else
				    node.Text = edtLegend.Text ;
			}
		}

		public override void Read() {
			LegendPageSectionVector self = this ;
			// The base Read loads visibility and scales inside its own update bracket before this
			// one loads query and legend.
			base.Read() ;
			self.StartUpdate() ;
			try {
				cmbQuery.Text = section.Query ;
				edtLegend.Text = section.Legend ;
				section.DoVisibleClick();
			}
			finally {
				self.EndUpdate() ;
			}
		}

		public override void Write() {
			base.Write() ;
			section.Query = cmbQuery.Text ;
			section.Legend = edtLegend.Text ;
		}

		/// <summary>Method called by back-end for callback.</summary>
		/// <param name="sender">sender control</param>
		/// <param name="e">callback event arguments</param>
		protected internal override void doCallback(object sender, DRAROVEL_ControlLegendCallbackEventArgs e) {
			// For code 0 the overridden updateNode runs once through the base onUpdate and again
			// through onSectionUpdate below.
			base.doCallback(sender, e) ;
			switch (e.Code) {
				case 0: {
					onSectionUpdate();
					break;
				}
				case 7: {
					onQueryChange();
					break;
				}
				case 8: {
					onLegendChange();
					break;
				}
			}
		}

		protected internal void  doQueryChange(object sender, System.EventArgs e) {
			section.DoQueryChange();
		}

		protected internal void  doLegendChange(object sender, System.EventArgs e) {
			section.DoLegendChange() ;
		}

		public LegendPageSectionVector(DRAROVEL_ControlLegendForm BaseCtrl) : base(BaseCtrl) {
			RuntimeSetup.Initialize();RuntimeCheck.Run();
		}

		internal void onQueryChange() {
			// E.g. choosing query "POP > 1000" while legendModified is false also sets the legend
			// to "POP > 1000", so the two stay equal.
			if( !legendModified ) {
				edtLegend.Text = cmbQuery.Text;
			}
			updateNode() ;
		}

		internal void onLegendChange() {
			LegendPageSectionVector self = this ;
			self.updateTreeNodeText();
			// Once legendModified is set, later legend edits only rename the tree node and skip
			// updateNode here.
			if( legendModified ) return ;
			
			if( edtLegend.Text != cmbQuery.Text  ) {
				legendModified = true ;
			}
			updateNode();
		}

		internal void onSectionUpdate() {
			updateNode();
		}
	}
}//.ns
