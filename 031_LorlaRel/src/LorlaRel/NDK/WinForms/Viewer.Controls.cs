/*
 * A drop-down list of font family names whose items all pass through a shared combo-box helper.
 * Fill lists the installed system families and, when the global font collection is set, its
 * families too, each added with SetItem between BeginFill and EndFill. Value reads and writes the
 * helper's Value.
 */
namespace LorlaRel.NDK.WinForms
{
	using global::System;
	using global::System.Collections;
	using global::System.ComponentModel;
	using global::System.Drawing;
	using global::System.Drawing.Text;
	using global::System.Diagnostics;
	using global::System.Windows.Forms;
	using global::System.Text.RegularExpressions;
	using global::System.Runtime.InteropServices;
	
	using global::LorlaRel.RTL;

	/// <summary>
	/// Font name ComboBox in Viewer.Controls - compatibility with NDK.
	/// </summary>
	[ToolboxItem(false)]
	public class DRAROVEL_FontNameComboBox : global::System.Windows.Forms.ComboBox
	{
		internal DRAROVEL_ComboBoxHelper helper ;
		internal DRAROVEL_ComboBoxHelperCustomEvent customEvent ;
		internal TNotifyEvent notifyEvent ;
		
		#region helpers

		/// <summary>
		/// Called by the helper with a raw value. It wraps the value as an 's' item at the Lru
		/// position, using the same text as caption and value, and returns "" if PrepareItem
		/// throws.
		/// </summary>
		internal string fh_ValueEvent( Object _sender, DRAROVEL_ComboBoxHelperValueEventArgs _e )
		{
			try {
				return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
				  false, 's', DRAROVEL_ComboBoxHelperPosition.Lru, _e.Value, _e.Value ) ;
			}
			catch {
				return "" ;
			}
		}

		internal string getValue()
		{
			return helper.Value ;
		}

		internal void setValue( string _value )
		{
			helper.Value = _value ;
		}

		#endregion

		#region .ctor

		/// <summary>
		/// Standard constructor.
		/// </summary>
		public DRAROVEL_FontNameComboBox()
		{
			// Name is read here, before any caller can set it, so the helper key is built from the
			// default Name.
			helper = new DRAROVEL_ComboBoxHelper( this, Name + "_Size", 3, null ) ;
			
			helper.ValueEvent += new DRAROVEL_ComboBoxHelperValueEvent( fh_ValueEvent ) ;
			
			// Leaves room for eight rows plus 13 pixels; with an ItemHeight of 15 that is 8 * 15 +
			// 13 = 133.
			DropDownHeight = 8 * ItemHeight + 13 ;
			
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		}

		#endregion

		#region public

		/// <summary>
		/// Method for filing up a combo box with items list.
		/// </summary>
		public void Fill(  )
		{
		  string nam ;

		  helper.BeginFill() ;
		  try {
			Items.Clear() ;

			InstalledFontCollection installedFonts = new InstalledFontCollection() ;

			{ var __index = 0;
			  // Runs __index from 0 to Length - 1. For 3 families __stop becomes 2, then 3, and
			  // the loop visits 0, 1 and 2; with no families the body is skipped.
			  var __stop  = ( installedFonts.Families ).Length - 1;
			  if( __index <= __stop ) {
				  __stop++;
				  do {
					nam = ( installedFonts.Families )[__index].Name ;
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem( 
					  false, 's', DRAROVEL_ComboBoxHelperPosition.Top, nam, nam ) ) ;
				  }
				  while( ++__index != __stop );
			  }
			}

			if (LorlaRel.RTL.__Global.FontCollection != null)
			{
				// Sorted is switched on only when a global collection exists; otherwise it is left
				// as it was.
				Sorted = true;

				{ var __index = 0;
				  var __stop  = (LorlaRel.RTL.__Global.FontCollection.Families).Length - 1;
				  if( __index <= __stop ) {
					  __stop++;
					  do {
						nam = (LorlaRel.RTL.__Global.FontCollection.Families)[__index].Name ;
						helper.SetItem(DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						  false, 's', DRAROVEL_ComboBoxHelperPosition.Top, nam, nam));
					  }
					  while( ++__index != __stop );
				  }
				}
			}

		  }
		  finally {
			// In finally so that EndFill pairs with BeginFill even when reading fonts or a SetItem
			// call throws.
			helper.EndFill() ;
		  }
		}
		
		/// <summary>
		/// Custom event fired if selected entry is 'Custom.
		/// </summary>
		public DRAROVEL_ComboBoxHelperCustomEvent CustomEvent {
			get
			{
				return customEvent ;
			}
			set
			{
				customEvent = value ;
			}
		}
		
		#endregion
		
		#region public properties

		/// <summary>
		/// Get/set value property.
		/// </summary>
		public string Value { 
			get
			{ 
				return getValue() ;  
			}
			set
			{
				setValue( value ) ;
			}
		}
		#endregion
	}
}
