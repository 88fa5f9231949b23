/*
 * Shows an overview page listing every legend section as one summary line and lets a double-click
 * jump to that section's node in the tree. FillSections walks the sections by temporarily moving
 * the legend's current section index and restores it afterwards. Read and Write are empty and
 * there is no preview, so the page only displays and navigates.
 */
namespace Internal {
	using System.Windows.Forms;
	using System;

	using LorlaRel.NDK.WinForms;
	using LorlaRel.NDK;

	using __Global = LorlaRel.NDK.WinForms.__Global ;
	using __global = LorlaRel.NDK.__Global ;

	class LegendPageSections : LegendPage {
		protected GroupBox gbSections ;
		protected ListBox lbSections ;

		protected internal override bool fget_HasPreview() {
			bool result;
			result = false ;
			return result ;
		}

		/// <summary>
		/// Maps the list position to a child of the tree's second root node; with nothing selected
		/// SelectedIndex is -1, the loop never runs, node stays null and the selection is left
		/// alone.
		/// </summary>
		protected internal void  doSectionsDoubleClick(object sender, System.EventArgs e) {
			TreeNode node;
			int selectedNode ;
			
			node = null ;
			{
				// The loop ends with node at child index SelectedIndex, e.g. list item 2 gives
				// selectedNode 3 and the last pass reads Nodes[2].
				selectedNode = lbSections.SelectedIndex + 1 ;
				for(int index = 0; index < selectedNode; ++index) {
					node = BaseCtrl.tree.Nodes[1].Nodes[index] ;
				}
			}
			if(node != null) {
				BaseCtrl.tree.SelectedNode = node ;
			}
		}

		protected internal override void init() {
			LegendPageSections self = this ;

			RightToLeft rightToLeft ;
			AnchorStyles cmdAnchor ;

		    base.init() ;

			self.insertNodeLine( __global._rsrc( __global.GIS_RS_LEGEND_PAG_SECTIONS ) ) ;
			rightToLeft = BaseCtrl.RightToLeft ; //Get right to left property		
			
			if( rightToLeft == System.Windows.Forms.RightToLeft.Yes ) 
			    cmdAnchor = AnchorStyles.Top | AnchorStyles.Right ;
			else 
			    cmdAnchor = AnchorStyles.Top | AnchorStyles.Left ;
			
			
			gbSections = new GroupBox() ;
			gbSections.SuspendLayout() ;
			self.Panel.Controls.Add( gbSections ) ;
			gbSections.Top = self.scaleValue( 4 ) ;
			gbSections.Height = self.scaleValue( 200 ) ;
			__Global.PlaceControl( rightToLeft, null, gbSections, self.scaleValue( 8 ), self.scaleValue( 380 ) ) ;
			gbSections.Anchor = cmdAnchor ;
			gbSections.Text = __global._rsrc( __global.GIS_RS_LEGEND_PAG_SECTIONS ) ;
			
			lbSections = new ListBox() ;
			gbSections.Controls.Add( lbSections ) ;
			lbSections.Top = self.scaleValue( 24 ) ;
			lbSections.Height = self.scaleValue( 160 ) ;
			__Global.PlaceControl( rightToLeft, null, lbSections, self.scaleValue( 16 ), self.scaleValue( 348 ) ) ;
			lbSections.Anchor = cmdAnchor ;
			lbSections.DoubleClick += new System.EventHandler(doSectionsDoubleClick);
			gbSections.ResumeLayout( false ) ;
		}

		/// <summary>
		/// Rebuilds the list with one summary line per section, in section order, using the same
		/// summary format as the section pages.
		/// </summary>
		public void  FillSections() {
			LorlaRel.NDK.DRAROVEL_ControlLegendFormMVC_Section section;
			string query;
			int currentSection;
			int index;
			
			// Preset to 0 so the finally block has a value to restore if reading SectionIndex
			// throws.
			currentSection = 0 ;
			try {
				lbSections.Items.Clear() ;
				currentSection = BaseCtrl.legend.SectionIndex ;
				// Runs SectionCount times; with zero sections the list is simply left empty.
				for(index = 0; index <= BaseCtrl.legend.SectionCount - 1; index++) {
					BaseCtrl.legend.SectionIndex = index ;
					section = BaseCtrl.legend.Section ;
					if(BaseCtrl.legend.IsVector) {
						query = section.Query ;
					}
					else {
						// Non-vector legends have no query, so an empty string fills that field of
						// the summary.
						query = ""  ;
					}
					lbSections.Items.Add( __Global.lstParamsPrepare( section.Visible, __Global.prepareScale( section.MinScale ), __Global.prepareScale( section.MaxScale ), query, "", "" ) ) ;
				}
			}
			finally {
				// Restores the originally current section so walking the list leaves the legend's
				// selection unchanged.
				BaseCtrl.legend.SectionIndex = currentSection ;
			}
		}

		public override void PreparePreview(IGIS_Viewer Viewer) {
			base.PreparePreview(Viewer) ;
		}

		public override void UpdatePreview() {
			base.UpdatePreview() ;
		}

		public override void Read() {
			
		}

		public override void Write() {
			
		}

		public LegendPageSections(DRAROVEL_ControlLegendForm BaseCtrl) : base(BaseCtrl) {
			RuntimeSetup.Initialize();RuntimeCheck.Run();
		}
	}
}//.ns
