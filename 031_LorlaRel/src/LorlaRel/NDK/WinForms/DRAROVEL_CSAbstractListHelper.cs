/*
 * Turns a ComboBox into a searchable picker over a coordinate-system list. The constructor wires
 * the combo box's DropDown, KeyPress and SelectedIndexChanged events to this helper. Typing builds
 * an upper-case search text, and FindMatch chooses the first visible entry whose name contains it.
 * Opening the list fills it with the visible entries that match the search, and picking from it
 * stores the chosen entry. IsHidden applies the Show* flags when listing and searching, and
 * SelectedObject holds the last choice.
 */
using System;
using System.Windows.Forms;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// Easy to use class helper for combo box with coordinate systems.
	/// </summary>
	public class DRAROVEL_CSAbstractListHelper
	{
		#region private

		/// <summary>
		/// Visibility filters read by IsHidden. The constructor turns on both unit kinds and leaves
		/// the four projection flags false.
		/// </summary>
		internal bool showUnitsLinear ;
		internal bool showUnitsAngular ;
		internal bool showProjRevertible ;
		internal bool showProjUnrevertible ;
		internal bool showProjStandard ;
		internal bool showProjGrid ;
		internal LorlaRel.NDK.DRAROVEL_CSAbstractList csList ;
		internal System.Windows.Forms.ComboBox comboBox ;
		/// <summary>
		/// Upper-case text typed so far; it is compared against upper-cased names.
		/// </summary>
		internal string searchText ;
		internal LorlaRel.NDK.DRAROVEL_CSAbstract selectedObject ;
	

			internal bool IsHidden( 
				LorlaRel.NDK.DRAROVEL_CSAbstract _item
			)
			{
				LorlaRel.NDK.DRAROVEL_CSUnits units; 
				LorlaRel.NDK.DRAROVEL_CSProjAbstract proj; 
				bool yes = true ;
				LorlaRel.NDK.WinForms.DRAROVEL_CSAbstractListHelper self = this;
				bool result = false ;
				// Entries that are neither units nor projections are never hidden.
				if ( _item is LorlaRel.NDK.DRAROVEL_CSUnits ) 
				{
					units = (LorlaRel.NDK.DRAROVEL_CSUnits)_item ;
					if ( ( !self.showUnitsLinear ) && ( units.UnitsType == LorlaRel.NDK.DRAROVEL_CSUnitsType.Linear ) ) 
						result = true ;

					if ( ( !self.showUnitsAngular ) && ( units.UnitsType == LorlaRel.NDK.DRAROVEL_CSUnitsType.Angular ) ) 
						result = true ;

				}
				else if ( _item is LorlaRel.NDK.DRAROVEL_CSProjAbstract ) 
				{
					// A projection is hidden if either its reversibility or its grid kind is
					// switched off. With ShowProjStandard and ShowProjGrid both false, every
					// projection is hidden, because IsGrid is either true or false.
					proj = (LorlaRel.NDK.DRAROVEL_CSProjAbstract)_item ;
					if ( ( !self.showProjRevertible ) && ( proj.IsRevertible == yes ) ) 
						result = true ;

					if ( ( !self.showProjUnrevertible ) && ( !proj.IsRevertible ) ) 
						result = true ;

					if ( ( !self.showProjStandard ) && ( !proj.IsGrid ) ) 
						result = true ;

					if ( ( !self.showProjGrid ) && ( proj.IsGrid == yes ) ) 
						result = true ;

				}
				 return result ;
			}
			
			internal void DoDropDown( 
				object _sender, 
				System.EventArgs e
			)
			{
				LorlaRel.NDK.WinForms.DRAROVEL_CSAbstractListHelper self = this;
				// The items are rebuilt on every drop-down, so they reflect the current flags and
				// search text.
				comboBox.BeginUpdate() ;
				comboBox.Items.Clear() ;
				try
				{
					int i;
					System.String name;
					System.Int32 last = csList.Count() - 1;
					for (i = 0; i <= last; i++ ){
						if ( self.IsHidden( csList[i] ) )  continue ;
						name = self.GetName( csList[i] ) ;
						// An empty search lists every visible entry. Otherwise only names
						// containing the search text, compared in upper case, are listed; for
						// example, search WGS matches the name wgs 84.
						if (
							( (LorlaRel.RTL.__Global.IsStringEmpty( searchText ) ) )
							||
							( LorlaRel.RTL.__Global.Pos( searchText, LorlaRel.RTL.__Global.UpperCase( name ) ) >= 0 )
						)
						{
							csList[i].DescriptionEx = name ;
							comboBox.Items.Add( csList[i] ) ;
						}
					}
				}
				finally 
				{
					comboBox.EndUpdate() ;
				}

			}
			
			internal void DoKeyPress(
				object _sender, 
				System.Windows.Forms.KeyPressEventArgs e
			)
			{
				comboBox.DroppedDown = false ;
				// The search restarts when the whole text is selected or nothing is selected.
				// After FindMatch highlights a match, the next key extends the search.
				if ( comboBox.SelectedText == comboBox.Text ) 
					searchText = "" ;

				if ( comboBox.SelectionLength == 0 ) 
					searchText = "" ;

				// Printable keys (code 32 and above) are appended in upper case; backspace, code
				// 8, removes the last character instead.
				if ( e.KeyChar >= 32 ) 
 					searchText = searchText + new System.String( LorlaRel.RTL.__Global.UpCase( e.KeyChar ), 1 ) ;

				if ( e.KeyChar == ((char)8) ) 
				{
					if ( LorlaRel.RTL.__Global.Length( searchText ) > 0 )
						LorlaRel.RTL.__Global.SetLengthStr( ref searchText, (LorlaRel.RTL.__Global.Length( searchText )) - ( 1 ) ) ;

				}

				FindMatch() ;
				// Marks the key handled so the combo box does not insert it; the visible text
				// comes only from FindMatch.
				e.Handled = true ;
			}
			
			internal void DoSelectedIndexChanged(
				object _sender, 
				System.EventArgs e
			)
			{
				LorlaRel.NDK.WinForms.DRAROVEL_CSAbstractListHelper self = this;
				// A pick from the list stores that entry and shows its name. With no selection,
				// the first entry of csList is used, whether or not IsHidden would hide it.
				if ( comboBox.SelectedIndex >= 0 ) 
				{
					selectedObject = comboBox.Items[ comboBox.SelectedIndex ] as LorlaRel.NDK.DRAROVEL_CSAbstract ;
					comboBox.Text = "" ;
					comboBox.Text = self.GetName( self.SelectedObject ) ;
				}
				else
				{
					selectedObject = csList[ 0 ] ;
					comboBox.Text = self.GetName( self.SelectedObject ) ;
				}

			}

			internal string GetName(
				LorlaRel.NDK.DRAROVEL_CSAbstract _item
			)
			{
				 return _item.FriendlyName ;
			}

			/// <summary>
			/// Select combobox item by its EPSG.
			/// </summary>
			/// <param name="_epsg">
			/// EPSG code
			/// </param>
			public void ByEPSG(
				int _epsg
			)
			{
				LorlaRel.NDK.WinForms.DRAROVEL_CSAbstractListHelper self = this;
				// Detached so the Text and selection changes below do not run
				// DoSelectedIndexChanged; the finally block reattaches it, even on the early
				// return.
				comboBox.SelectedIndexChanged -= DoSelectedIndexChanged ;
				try
				{
					int i;
					System.Int32 last = csList.Count() - 1;
					for (i = 0; i <= last; i++ ){
						if ( self.IsHidden( csList[i] ) )  continue ;
						// Only the first visible entry with this code is taken. If none matches,
						// the selection and text stay as they were.
						if ( _epsg == csList[i].EPSG ) 
						{
							selectedObject = csList[i] ;
							comboBox.Text = self.GetName( self.SelectedObject ) ;
							searchText = "" ;
							comboBox.SelectionStart = 0 ;
							comboBox.SelectionLength = 0 ;
							return;
						}
					}
				}
				finally 
				{
					comboBox.SelectedIndexChanged += DoSelectedIndexChanged ;
				}

			}

			internal void FindMatch(		
			)
			{
				LorlaRel.NDK.WinForms.DRAROVEL_CSAbstractListHelper self = this;
				// An empty search falls back to the first entry in csList.
				if ( LorlaRel.RTL.__Global.IsStringEmpty( searchText ) ) 
				{
					selectedObject = csList[ 0 ] ;
					comboBox.Text = self.GetName( self.SelectedObject ) ;
					return;
				}

				int i;
				int position;
				System.String name;
				System.Int32 last = csList.Count() - 1;
				for (i = 0; i <= last; i++ ){
					if ( self.IsHidden( csList[i] ) )  continue ;
					name = self.GetName( csList[i] ) ;
					position = LorlaRel.RTL.__Global.Pos( searchText, LorlaRel.RTL.__Global.UpperCase( name ) ) ;
					// Shows the first visible match and selects the matched span; search GS in WGS
					// 84 gives SelectionStart 1 and length 2.
					if ( position >= 0 ) 
					{
						selectedObject = csList[i] ;
						comboBox.Text = name ;
						comboBox.SelectionStart = position - ( 0 ) ;
						comboBox.SelectionLength = LorlaRel.RTL.__Global.Length( searchText ) ;
						return;
					}

				}
				// With no visible match, drops the last character and retries, so WGSX falls back
				// to WGS. At the latest, this ends at the empty case above.
				LorlaRel.RTL.__Global.SetLengthStr( ref searchText, (LorlaRel.RTL.__Global.Length( searchText )) - ( 1 ) ) ;
				FindMatch() ;
			}
		#endregion Private

		#region public methods

	
			public  DRAROVEL_CSAbstractListHelper( 
				System.Windows.Forms.ComboBox _combobox, 
				LorlaRel.NDK.DRAROVEL_CSAbstractList _wktlist 
			)
			{
				dz.M7xdy9o0nyDgeRAAAy() ;
				Internal.gSk.t6mT() ;
				showUnitsLinear = true ;
				showUnitsAngular = true ;
				comboBox = _combobox ;
				csList = _wktlist ;
				// Sorted orders the drop-down items. AutoComplete is off, so the helper's own
				// KeyPress search is the only completion.
				comboBox.Sorted = true ;
				comboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
				comboBox.DropDown += DoDropDown ;
				comboBox.KeyPress += new KeyPressEventHandler(DoKeyPress);
				comboBox.SelectedIndexChanged += DoSelectedIndexChanged ;
				comboBox.Text = "" ;
				// Char 0 is neither printable nor backspace, so this call adds nothing to the
				// search text and lets FindMatch set the initial selection and text.
				System.Char key = new System.Char();
				DoKeyPress( this, new System.Windows.Forms.KeyPressEventArgs( key ) ) ;
			}
		#endregion Public methods

		#region public properties 
			/// <summary>
			/// Get last selected coordinate system.
			/// </summary>
			public LorlaRel.NDK.DRAROVEL_CSAbstract SelectedObject
			{
				get{
					return  selectedObject;
				}
			}
		
			/// <summary>
			/// Should show Linear Units. Default is true.
			/// </summary>
			public bool ShowUnitsLinear
			{
				get{
					return  showUnitsLinear;
				}
				set
				{
					showUnitsLinear = value;
				}
			}
		
			/// <summary>
			/// Should show Angular Units. Default is true.
			/// </summary>
			public bool ShowUnitsAngular
			{
				get{
					return  showUnitsAngular;
				}
				set
				{
					showUnitsAngular = value;
				}
			}
		
			/// <summary>
			/// Should show Revertible Projections. Default is false.
			/// </summary>
			public bool ShowProjRevertible
			{
				get{
					return  showProjRevertible;
				}
				set
				{
					showProjRevertible = value;
				}
			}
		
			/// <summary>
			/// Should show Unrevertible Projections. Default is false.
			/// </summary>
			public bool ShowProjUnrevertible
			{
				get{
					return  showProjUnrevertible;
				}
				set
				{
					showProjUnrevertible = value;
				}
			}
		
			/// <summary>
			/// Should show classic projections. Default is false.
			/// </summary>
			public bool ShowProjStandard
			{
				get{
					return  showProjStandard;
				}
				set
				{
					showProjStandard = value;
				}
			}
		
			/// <summary>
			/// Should show grid projections. Default is false.
			/// </summary>
			public bool ShowProjGrid
			{
				get{
					return  showProjGrid;
				}
				set
				{
					showProjGrid = value;
				}
			}
		#endregion Public properties
	}
}
