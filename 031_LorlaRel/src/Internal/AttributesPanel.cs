/*
 * Builds and lays out a WinForms panel that shows the attribute fields of one shape, or summary
 * statistics for a layer's selected shapes, inside a DRAROVEL_ControlAttributes parent. A Build
 * method (read-only, editable or selection) fills namesPanel and valuesPanel with paired labels
 * and value controls whose names encode the field index. ArrangeControls then positions them, and
 * LoadValues and SaveValues move data between those controls and the shape by parsing the names
 * back. Control order is shared state: index 0 of each panel holds the header, and in two-column
 * layout the label at index i of namesPanel belongs to the control at index i of valuesPanel.
 * Mouse, click and key events are forwarded to the parent's S9Hm, and a right-click menu drives
 * field add, modify, delete and clipboard copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

using LorlaRel.NDK;
using LorlaRel.RTL;

using LorlaRel.NDK.WinForms;

using RtlGlobal      = LorlaRel.RTL.__Global;
using NdkGlobal      = LorlaRel.NDK.__Global;
using WinFormsGlobal = LorlaRel.NDK.WinForms.__Global;

namespace Internal
{
	/// <summary>
	/// Hosts mainPanel, which docks namesPanel, the splitter and valuesPanel; methods that need
	/// settings read the parent's ReadOnly, LayoutType, IgnoreFldxDefinition, AllowRestructure and
	/// FieldNameColumnWidth through a cast of Parent.
	/// </summary>
	[ToolboxItem(false)]
	internal class AttributesPanel : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Field index handed to layer.FieldInfo for the virtual UID field; through
		/// GetValueControlName it also names that field's text box val100001, which ParseFieldIndex
		/// reads back as 100001.
		/// </summary>
		private const int UID_FIELD_INDEX      = 100001 ;
		/// <summary>
		/// Field index for the virtual SELECTED field, giving its check box the name val100002.
		/// </summary>
		private const int SELECTED_FIELD_INDEX = 100002 ;
		/// <summary>
		/// Bit tested in FieldInfo.Flags by every build, statistics and value-reading loop; a field
		/// whose Flags lack it, for example Flags 4 since 4 &amp; 8 is 0, gets no row and no
		/// statistics slot.
		/// </summary>
		private const int ORIGINAL_FIELD_FLAG  = 8 ;
		/// <summary>
		/// Type code passed to RtlGlobal.VarAsType when a value is converted in CheckValue and when
		/// date statistics are turned into text in BuildSelection.
		/// </summary>
		private const int VAR_TYPE_DATE        = 17 ;

		/// <summary>
		/// Layer whose fields are shown; set by each Build method, cleared to null by Clear, and
		/// used without a null test by the name, value and validation helpers, so those run only
		/// after a Build.
		/// </summary>
		private DRAROVEL_LayerVector    layer;
		private string              layerName;
		/// <summary>
		/// Shape being shown or edited; null in selection mode, which is how AddHeader,
		/// UpdateHeader and the field menu tell selection statistics from a single shape.
		/// </summary>
		private DRAROVEL_Shape          shape;
		/// <summary>
		/// Row caption picked by the last right-click in doMouseDown; reset to empty on every
		/// mouse-down and read by doModifyField and doDeleteField.
		/// </summary>
		private string              selectedFieldName;
		private IGIS_Viewer         viewer;
		/// <summary>
		/// Copied from the parent's LayoutType at build time; decides whether captions go to
		/// namesPanel (TwoColumns) or sit above their values in valuesPanel (OneColumn).
		/// </summary>
		private DRAROVEL_LayoutType     layoutType;
		/// <summary>
		/// True after BuildReadOnly and false after BuildEditable; ArrangeControls adds 6 pixels of
		/// space below the last row when it is set.
		/// </summary>
		private bool                viewOnly;
		/// <summary>
		/// Multiplier given to a Build method and applied by ArrangeControls to the 30-pixel value
		/// column width and to the parent's FieldNameColumnWidth.
		/// </summary>
		private int                 widthFactor;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Panel namesPanel;
		private System.Windows.Forms.Panel valuesPanel;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private DRAROVEL_HelpEvent      helpEvent;
		/// <summary>
		/// Screen density used by ScaleByPPI; starts at 96 so scaling is one to one until the PPI
		/// property is set.
		/// </summary>
		private int                 ppi;
		/// <summary>
		/// Culture date-time pattern last assigned to a date picker; every AddDateTimePicker call
		/// overwrites it with the same current-culture value.
		/// </summary>
		internal string             dateTimeFormat ;

		/// <summary>
		/// Recovers a field index from a value control name built by GetValueControlName or
		/// AddJoinField. A name starting valdb, checked only when the layer has a join table, loses
		/// five characters and sets b to true; any other name loses three. Example: val12 gives 12
		/// with b false, and valdb5 on a joined layer gives 5 with b true. Convert.ToInt32 throws
		/// when the remainder is not an integer, which is why LoadValues, SaveValues and
		/// ValidateAll test IsVirtualField before calling it.
		/// </summary>
		internal int ParseFieldIndex(  string a, ref bool b )
		{
			int c = 0;
			string d;
			bool e = false;

			if( !e && layer.JoinNET != null )
			{
				// Take at most five characters so a name shorter than five does not make Substring
				// throw.
				d = a.Length >= 5 ? a.Substring( 0, 5 ) : a ;

				if( d == "valdb" ) {
				   e = true ;
				}
			}

			if( !e )
			{
				c = Convert.ToInt32(a.Substring(3));
			}
			else
			{
				c = Convert.ToInt32( a.Substring(5) ) ;
			}

			int f = c ;
			b = e ;
			return f ;
		}

		/// <summary>
		/// Maps a value control name to the field name used to read the shape: the layer field's
		/// NewName for ordinary fields, or the join column's name passed through
		/// NdkGlobal.ToJoinFieldName for valdb names.
		/// </summary>
		internal string GetFieldName(  string a )
		{
			int b ;
			bool c = false ;
			string d = "" ;

			b =this.ParseFieldIndex( a, ref c ) ;

			if( !c )
			{
				d = layer.FieldInfo( b ).NewName  ;
			}
			else if( layer.JoinNET != null )
			{
				// The join table is read as a DataTable and the parsed number used as its column
				// index.
				d = NdkGlobal.ToJoinFieldName( ( layer.JoinNET as System.Data.DataTable ).Columns[b].ColumnName ) ;
			}

			return d ;
		}

		/// <summary>
		/// Returns the ValueFormat of the field's rule, or an empty string when the name is a join
		/// name, the field has no rule, or parsing or lookup throws; the empty catch turns each
		/// such failure into no format. LoadValues treats an empty result as showing the raw value.
		/// </summary>
		internal string GetValueFormat(  string a )
		{
			int b ;
			bool c = false ;
			string d = "" ;

			try
			{
				b = this.ParseFieldIndex( a, ref c ) ;

				if( !c && layer.FieldInfo( b ).Rules != null )
				{
					d = ( (DRAROVEL_FieldRule)layer.FieldInfo( b ).Rules ).ValueFormat ;
				}
			}
			catch( Exception ) {}

			return d ;
		}

		/// <summary>
		/// Builds the name val followed by the index that ties a value control to its field; for
		/// index 7 it returns val7, and ParseFieldIndex strips the three-letter prefix to get 7
		/// back.
		/// </summary>
		internal string GetValueControlName( int a )
		{
			string b = "val" + a.ToString();

			return b;
		}

		/// <summary>
		/// Type-based check used by ValidateControl when the field has no rule or rule definitions
		/// are ignored. It returns true when the text converts for the field's type; any exception
		/// during conversion is caught and turned into a message in d naming the field, while an
		/// unrecognised Boolean letter returns false without touching d. The converted values in
		/// val are not returned or stored, only whether conversion throws matters.
		/// </summary>
		internal bool CheckValue( DRAROVEL_FieldInfo a, string b, DRAROVEL_FieldValueCheckMode c, ref string d)
		{
			object vv;
			object val;
			long il;
			string m;

			bool u = false;
			try
			{
				switch( a.FieldType )
				{
					// Any text is accepted for string fields.
					case DRAROVEL_FieldType.String:
						u = true;
						break;
					case DRAROVEL_FieldType.Number :
						// Empty text passes for numbers, and SaveValues later writes DBNull for
						// such a blank.
						if( !RtlGlobal.IsStringEmpty(b ) )
						{
							vv = RtlGlobal.DotStrToFloat(b);
							val = RtlGlobal.VarToDouble(vv);
							// With no decimals allowed a fractional value fails: for 12.5 Frac
							// gives 0.5 and RtlGlobal.Abort is called, leaving the try for the
							// catch below.
							if( a.NewDecimal == 0 )
							{
								if( RtlGlobal.Frac( RtlGlobal.VarToDouble(val) ) != 0 )
								    RtlGlobal.Abort();
								il = RtlGlobal.VarToInt64( vv );
								// Whole numbers beyond the Int32 range, such as 3000000000, are
								// kept as Int64; smaller ones go through VarToInt32.
								if( RtlGlobal.Abs( il ) > RtlGlobal.Abs( int.MaxValue ) )
							    	val = il;
							    else
							    	val = RtlGlobal.VarToInt32( vv );
							}
						}
						u = true;
						break;
					case DRAROVEL_FieldType.Float:
						if( !RtlGlobal.IsStringEmpty( b ) )
						{
						    vv = RtlGlobal.DotStrToFloat( b );
						    val = RtlGlobal.VarToDouble( vv );
						}
						u = true;
						break;
					case DRAROVEL_FieldType.Boolean:
						m = b;
						// Only the first character decides: T, 1, Y, F, 0 or N in either case
						// passes, so yes and False are accepted while empty text or x returns
						// false.
						if ((((m != null) ? m.Length : (int)0)) >= 1)
						{
							switch (RtlGlobal.UpCase(b[0]))
							{
								case 'T':
								case '1':
								case 'Y':
									u = true;
									break;
								case 'F':
								case '0':
								case 'N':
									u = true;
									break;
							}
						}
						break;
					case DRAROVEL_FieldType.Date:
						// Date text is converted with VarAsType; a string it cannot read throws
						// and leads to the date message.
						val = RtlGlobal.VarAsType( b, VAR_TYPE_DATE );
						u = true;
						break;
				}
			}
			catch( Exception )
			{
				// Pick a resource format by field type and fill in the field's NewName to produce
				// the message returned in d.
				string sFormat;
				switch( a.FieldType )
				{
					case DRAROVEL_FieldType.Number :
						sFormat = NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTR_INVALID_FLOAT );
						break;

					case DRAROVEL_FieldType.Float:
						sFormat = NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTR_INVALID_NUMERIC );
						break;

					case DRAROVEL_FieldType.Boolean:
						sFormat = NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTR_INVALID_LOGICAL );
						break;

					case DRAROVEL_FieldType.Date:
						sFormat = NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTR_INVALID_DATE );
						break;

					default :
						sFormat = NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTR_INVALID_ALPHANUM );
						break;
				}
				d = RtlGlobal.Format( sFormat, new object[]{ a.NewName } );
			}

			return u;
		}

		/// <summary>
		/// Text for the header in selection mode (a true, the selected count) or single-shape mode
		/// (a false, the shape's Uid). In TwoColumns it is just the number, since the caption has
		/// its own label; in OneColumn caption and number are joined with " : ", number first for
		/// right-to-left. Example: 5 selected shapes, left-to-right OneColumn, gives the count
		/// caption, then " : 5". GetFieldNameAtMouse relies on this " : " pattern to recognise the
		/// UID header.
		/// </summary>
		internal string GetHeaderText( bool a )
		{
			string b ;

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				if( a ) {
					b = RtlGlobal.IntToStr( layer.SelectedList.Count );
			    }
			    else {
					b = RtlGlobal.IntToStr( shape.Uid );
				}
			}
			else
			{
				if( this.RightToLeft == RightToLeft.Yes)
				{
					if( a ) {
						b = RtlGlobal.Format("%s : %s", new object[]{ RtlGlobal.IntToStr(layer.SelectedList.Count), NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_COUNT ) }  );
					}
				    else {
						b = RtlGlobal.Format("%s : %s", new object[]{ RtlGlobal.IntToStr(shape.Uid), NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_UID )} );
					}
				    
				}
				else
				{
					if( a ) {
						b = RtlGlobal.Format("%s : %s", new object[]{ NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_COUNT ), RtlGlobal.IntToStr(layer.SelectedList.Count)} );
					}
				    else {
						b = RtlGlobal.Format("%s : %s", new object[]{ NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_UID ), RtlGlobal.IntToStr(shape.Uid )} );
					}
				    
				}

			}

			return b ;
		}

		/// <summary>
		/// Creates the header labels that sit at index 0 of the panels, and in OneColumn also index
		/// 1 of valuesPanel, which ArrangeControls, UpdateHeader and GetFieldNameAtMouse address by
		/// position, so it has to run before any row is added. flag is true when there is no shape,
		/// that is in selection mode. In TwoColumns the caption goes to namesPanel and the bold
		/// count or Uid to valuesPanel; in OneColumn the combined text goes to valuesPanel followed
		/// by an empty second label.
		/// </summary>
		internal void AddHeader()
		{
			Label label;
			bool flag = shape == null;
			label = new Label();
			if (flag)
				label.Name = "lblGIS_SELECTED";
			else
				label.Name = "lblGIS_UID";
			label.Top = 6;
			label.Font = new Font(label.Font.Name, label.Font.Size, FontStyle.Bold);
			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				label.AutoSize = true;
				label.TextAlign = ContentAlignment.MiddleLeft;
				if(flag )
					label.Text = NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_COUNT );
				else
					label.Text = NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_UID );
				namesPanel.Controls.Add(label);
			}
			else
			{
				label.AutoSize = false;
				label.TextAlign = ContentAlignment.BottomLeft;
				label.Text = GetHeaderText(flag);
				valuesPanel.Controls.Add(label);
			}
			if( this.RightToLeft == RightToLeft.Yes )
			{
				label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				label.TextAlign = ContentAlignment.BottomLeft;
			}
			else
			{
				label.Anchor = AnchorStyles.Left | AnchorStyles.Top;
			}
			label.MouseDown += doMouseDown;
			// Second label: the value half of the header in TwoColumns, or an empty placeholder in
			// OneColumn that makes the rows start at index 2 of valuesPanel.
			Label label1 = new Label();
			if (flag)
				label1.Name = "GIS_SELECTED";
			else
				label1.Name = "GIS_UID";
			valuesPanel.Controls.Add(label1);
			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				if(flag)
					label1.Text = RtlGlobal.IntToStr(layer.SelectedList.Count);
				else
					label1.Text = RtlGlobal.IntToStr(shape.Uid);
				label1.AutoSize = true;
				label1.Font = new Font(label1.Font.Name, label1.Font.Size, FontStyle.Bold);
			}
			else
			{
				label1.Text = "";
			}
			if( this.RightToLeft == RightToLeft.Yes )
			{
				label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			}
			else
			{
				label1.Anchor = AnchorStyles.Left | AnchorStyles.Top;
			}
			label1.Top = 6;
		}

		/// <summary>
		/// Refreshes the header text without rebuilding by taking valuesPanel's first control: the
		/// bold value label in TwoColumns, where GetHeaderText returns only the number, or the
		/// combined caption label in OneColumn. It depends on AddHeader having put that label at
		/// index 0.
		/// </summary>
		internal void UpdateHeader()
		{
			Label label;
			bool flag = shape == null;
			label = valuesPanel.Controls[0] as Label;
			label.Text = GetHeaderText(flag);
		}

		/// <summary>
		/// Creates a row's caption label named lbl followed by the index, using the rule's Caption
		/// when it is non-empty and the field's NewName otherwise. It is added to namesPanel in
		/// TwoColumns or to valuesPanel in OneColumn before the caller adds the value control,
		/// which keeps label and control at matching indices or next to each other. Its click and
		/// mouse events go to the forwarding handlers.
		/// </summary>
		internal System.Windows.Forms.Label AddFieldLabel( int a, DRAROVEL_FieldInfo b, DRAROVEL_FieldRule c )
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();

			label.Name = "lbl" + a.ToString();

			if( c != null && !RtlGlobal.IsStringEmpty( c.Caption ) )
			{
				label.Text = c.Caption ;
			}
			else
			{
				label.Text = b.NewName;
			}

			label.Left = 6;
			label.AutoSize = true;

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
				{
				label.TextAlign = ContentAlignment.MiddleLeft;
				namesPanel.Controls.Add( label );
			}
			else
			{
				label.TextAlign = ContentAlignment.BottomLeft;
				valuesPanel.Controls.Add( label );
			}

			if( this.RightToLeft == RightToLeft.Yes )
			{
				label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			}
			else
			{
				label.Anchor = AnchorStyles.Left | AnchorStyles.Top;
			}

			label.Click        += new System.EventHandler(doLabelClick);
			label.DoubleClick  += new System.EventHandler(doLabelDoubleClick);
			label.MouseDown    += new System.Windows.Forms.MouseEventHandler(doMouseDown);
			label.MouseMove    += new System.Windows.Forms.MouseEventHandler(doMouseMove);
			label.MouseUp      += new System.Windows.Forms.MouseEventHandler(doMouseUp);

			System.Windows.Forms.Label result = label;
			return result;
		}

		/// <summary>
		/// Fixed height of multiline text boxes: 20 doubled, so 40 pixels, with no PPI scaling.
		/// </summary>
		internal int GetMultilineHeight()
		{
			int result = 20 ;
			result *= 2 ;
			return result ;
		}

		/// <summary>
		/// Adds a caption and a read-only text box named by GetValueControlName, whose text
		/// LoadValues fills later. d asks for a word-wrapped multiline box 40 pixels high with a
		/// vertical scroll bar. In TwoColumns AutoSize is turned off and the box grows to at least
		/// the label's height so rows line up in ArrangeControls.
		/// </summary>
		internal void AddReadOnlyTextBox(  int a, DRAROVEL_FieldInfo b, DRAROVEL_FieldRule c, bool d, ref int e )
		{
			System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();

			textBox.Name = this.GetValueControlName( a );
			textBox.ReadOnly = true;

			if( d )
			{
				textBox.Multiline = true;
				textBox.WordWrap = true;
			}

			System.Windows.Forms.Label label = this.AddFieldLabel( a, b, c );

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				textBox.AutoSize = false;
				if( label.Height > textBox.Height )
				{
					textBox.Height = label.Height;
				}
			}

			textBox.Text = "";
			textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				textBox.Left = 0;
			}
			else
			{
				textBox.Left = 6;
			}

			if( textBox.Multiline )
			{
				textBox.Height = this.GetMultilineHeight();
				textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical ;
			}

			// A read-only parent shows values without a border; the cast needs the parent given to
			// the constructor.
			if( ( (DRAROVEL_ControlAttributes)this.Parent ).ReadOnly )
			{
				textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			}

			valuesPanel.Controls.Add( textBox );
			textBox.Click      += new System.EventHandler(doControlClick);
		}

		/// <summary>
		/// Editable counterpart of AddReadOnlyTextBox: the box is read-only only when the parent
		/// is, and then gets no border and no focus, change or key handlers. When editable,
		/// GotFocus and TextChanged go to the parent's L9Hb and j9H1 and the key events to the
		/// forwarding handlers.
		/// </summary>
		internal void AddTextBox(  int a, DRAROVEL_FieldInfo b, DRAROVEL_FieldRule c, bool d, ref int e )
		{
			DRAROVEL_ControlAttributes attrExtra = (DRAROVEL_ControlAttributes)this.Parent;

			System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();

			textBox.Name = this.GetValueControlName( a );
			textBox.ReadOnly = attrExtra.ReadOnly;

			if( d )
			{
				textBox.Multiline = true;
				textBox.WordWrap = true;
			}

			System.Windows.Forms.Label label = this.AddFieldLabel( a, b, c );

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				textBox.AutoSize = false;
				if( label.Height > textBox.Height )
				{
					textBox.Height = label.Height;
				}
			}

			textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			if( textBox.Multiline )
			{
				// The multiline height replaces the label-matched height set just above.
				textBox.Height = this.GetMultilineHeight();
				textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical ;
			}

			if( !attrExtra.ReadOnly )
			{
				textBox.GotFocus     += new System.EventHandler(attrExtra.L9Hb);
				textBox.TextChanged  += new System.EventHandler(attrExtra.j9H1);
			}

			textBox.Click      += new System.EventHandler(doControlClick);

			if( !textBox.ReadOnly )
			{
				textBox.KeyDown     += new System.Windows.Forms.KeyEventHandler(doKeyDown);
				textBox.KeyPress    += new System.Windows.Forms.KeyPressEventHandler(doKeyPress);
				textBox.KeyUp     += new System.Windows.Forms.KeyEventHandler(doKeyUp);
			}

			if( attrExtra.ReadOnly )
			{
				textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			}

			valuesPanel.Controls.Add( textBox );
		}

		/// <summary>
		/// Adds a drop-down list for a SelectList rule, filled from c.Values.Items in order; c is
		/// dereferenced, and BuildEditable picks this only when a rule exists. DropDownList style
		/// allows only listed values, and SetControlText and SetControlValue select an item by
		/// exact string match. A read-only parent disables the box and attaches no change or key
		/// handlers.
		/// </summary>
		internal void AddComboBox(
							int a,
							DRAROVEL_FieldInfo b,
							DRAROVEL_FieldRule c,

							ref int e
						  )
		{
			DRAROVEL_ControlAttributes attrExtra = (DRAROVEL_ControlAttributes)this.Parent;

			System.Windows.Forms.ComboBox combo = new System.Windows.Forms.ComboBox();

			combo.DropDownStyle  = ComboBoxStyle.DropDownList;
			combo.FormattingEnabled = true ;

			if( c.Values.Items != null )
			{
				// Enumerating by hand and disposing in finally does what a foreach over the
				// List<string> would.
				System.Collections.Generic.List<string>.Enumerator en = c.Values.Items.GetEnumerator();

				try
				{
					while( en.MoveNext() )
					{
						string el = en.Current ;

						combo.Items.Add( el );
					}
				}
				finally { en.Dispose(); }
			}


			combo.Name = this.GetValueControlName( a );

			System.Windows.Forms.Label label = this.AddFieldLabel( a, b, c );

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				combo.AutoSize = false;
				if( label.Height > combo.Height )
				{
					combo.Height = label.Height;
				}
			}

			combo.Enabled = ! attrExtra.ReadOnly;

			if( !attrExtra.ReadOnly )
			{
				combo.GotFocus            += new System.EventHandler(attrExtra.L9Hb);
				combo.SelectedIndexChanged+= new System.EventHandler(attrExtra.j9H1);
			}

			combo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			valuesPanel.Controls.Add( combo );
			combo.Click      += new System.EventHandler(doControlClick);
			
			if( !attrExtra.ReadOnly )
			{
				combo.KeyDown     += new System.Windows.Forms.KeyEventHandler(doKeyDown);
				combo.KeyPress    += new System.Windows.Forms.KeyPressEventHandler(doKeyPress);
				combo.KeyUp     += new System.Windows.Forms.KeyEventHandler(doKeyUp);
			}
		}

		/// <summary>
		/// Adds a date-time picker formatted with the current culture's short date and long time
		/// patterns and records that pattern in dateTimeFormat. SetControlText later swaps the
		/// format for a single space to show an empty date, and SaveValues and ValidateAll skip
		/// pickers in that state.
		/// </summary>
		internal void AddDateTimePicker(
							int a,
							DRAROVEL_FieldInfo b,
							DRAROVEL_FieldRule c,

							ref int e
						  )
		{
			DRAROVEL_ControlAttributes attrExtra = (DRAROVEL_ControlAttributes)this.Parent;

			DateTimePicker dt = new DateTimePicker();

			dt.Name = this.GetValueControlName( a );
			dt.Format = DateTimePickerFormat.Custom;

			System.Globalization.DateTimeFormatInfo pi = CultureInfo.CurrentCulture.DateTimeFormat;
			dt.CustomFormat = pi.ShortDatePattern + " " + pi.LongTimePattern;
			dateTimeFormat = dt.CustomFormat ;

			System.Windows.Forms.Label label = this.AddFieldLabel( a, b, c );

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				dt.AutoSize = false;
				if( label.Height > dt.Height )
				{
					dt.Height = label.Height;
				}
			}

			dt.Enabled = ! attrExtra.ReadOnly ;
			if( ! attrExtra.ReadOnly )
			{
				dt.GotFocus       += new System.EventHandler(attrExtra.L9Hb);
				dt.ValueChanged   += new System.EventHandler(attrExtra.j9H1);
			}

			dt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			valuesPanel.Controls.Add( dt );
			dt.Click      += new System.EventHandler(doControlClick);
			
			if( ! attrExtra.ReadOnly )
			{
				dt.KeyDown     += new System.Windows.Forms.KeyEventHandler(doKeyDown);
				dt.KeyPress    += new System.Windows.Forms.KeyPressEventHandler(doKeyPress);
				dt.KeyUp     += new System.Windows.Forms.KeyEventHandler(doKeyUp);
			}
		}

		/// <summary>
		/// Adds a check box without text for Boolean fields and the SELECTED virtual field. The
		/// parent's j9H1 is hooked to Click rather than to a change event, so it runs on each click
		/// alongside doControlClick.
		/// </summary>
		internal void AddCheckBox(
							int a,
							DRAROVEL_FieldInfo b,
							DRAROVEL_FieldRule c,

							ref int e
						  )
		{
			DRAROVEL_ControlAttributes attrExtra = (DRAROVEL_ControlAttributes)this.Parent;

			System.Windows.Forms.Label label = this.AddFieldLabel( a, b, c );
			System.Windows.Forms.CheckBox cb = new System.Windows.Forms.CheckBox();

			cb.Enabled = ! attrExtra.ReadOnly ;
			cb.Name = this.GetValueControlName( a );
			cb.Text = "";
			cb.UseVisualStyleBackColor = true ;

			if( !attrExtra.ReadOnly )
			{
				cb.GotFocus += new System.EventHandler(attrExtra.L9Hb);
				cb.Click    += new System.EventHandler(attrExtra.j9H1);
			}

			valuesPanel.Controls.Add( cb );
			cb.Click      += new System.EventHandler(doControlClick);
			
			if( ! attrExtra.ReadOnly )
			{
				cb.KeyDown     += new System.Windows.Forms.KeyEventHandler(doKeyDown);
				cb.KeyPress    += new System.Windows.Forms.KeyPressEventHandler(doKeyPress);
				cb.KeyUp     += new System.Windows.Forms.KeyEventHandler(doKeyUp);
			}
		}

		/// <summary>
		/// Decides whether a control name is one of the computed GIS_ fields by running
		/// RtlGlobal.Pos on the name and this line-break-joined list, a non-negative position
		/// counting as a match. Virtual rows are named after the field itself, for example
		/// GIS_AREA, so the value loops use this test to keep them away from ParseFieldIndex, and
		/// doMouseDown uses it to disable modify and delete.
		/// </summary>
		internal bool IsVirtualField( string a )
		{
			bool result = RtlGlobal.Pos( a,
   												 "GIS_UID\r\n" +
												 "GIS_SELECTED\r\n" +
												 "GIS_AREA\r\n" +
												 "GIS_LENGTH\r\n" +
 												 "GIS_COORD_Z\r\n" +
												 "GIS_COORD_M\r\n" +
												 "GIS_NOW\r\n" +
												 "GIS_MIN_X\r\n" +
												 "GIS_MIN_Y\r\n" +
												 "GIS_MIN_Z\r\n" +
												 "GIS_MIN_M\r\n" +

												 "GIS_MAX_X\r\n" +
												 "GIS_MAX_Y\r\n" +
												 "GIS_MAX_Z\r\n" +
 												 "GIS_MAX_M\r\n" +
												 "GIS_CENTER_X\r\n" +
												 "GIS_CENTER_Y\r\n" +
												 "GIS_CENTER_Z\r\n" +
												 "GIS_CENTER_M\r\n" +
												 "GIS_CENTROID_X\r\n" +
												 "GIS_CENTROID_Y\r\n" +

												 "GIS_NUM_PARTS\r\n" +
												 "GIS_NUM_POINTS\r\n" +
												 "GIS_AGGREGATED_COUNT\r\n" +
												 "GIS_AGGREGATED_VALUE\r\n" +
												 "GIS_SHAPE_TYPE\r\n" +
												 "GIS_VIEWER_SCALE\r\n" +
												 "GIS_VIEWER_LEVEL"
												) >= 0;

			return result;
		}

		/// <summary>
		/// Adds a caption named lbl plus the field name and a read-only text box named with the
		/// bare field name, which is what IsVirtualField and LoadValues look for; LoadValues reads
		/// the value from the shape.
		/// </summary>
		internal void AddVirtualField( string a, ref int b )
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();

			label.Name = "lbl" + a;
			label.Text = a;
			label.Left = 6;
			label.AutoSize = true;

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
				{
				label.TextAlign = ContentAlignment.MiddleLeft;
				namesPanel.Controls.Add( label );
			}
			else
			{
				label.TextAlign = ContentAlignment.BottomLeft;
				valuesPanel.Controls.Add( label );
			}

			if( this.RightToLeft == RightToLeft.Yes )
			{
				label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			}
			else
			{
				label.Anchor = AnchorStyles.Left | AnchorStyles.Top;
			}

			label.Click        += new System.EventHandler(doLabelClick);
			label.DoubleClick  += new System.EventHandler(doLabelDoubleClick);
			label.MouseDown    += new System.Windows.Forms.MouseEventHandler(doMouseDown);
			label.MouseMove    += new System.Windows.Forms.MouseEventHandler(doMouseMove);
			label.MouseUp      += new System.Windows.Forms.MouseEventHandler(doMouseUp);

			System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();

			textBox.Name = a ;

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				textBox.AutoSize = false;
				if( label.Height > textBox.Height )
				{
					textBox.Height = label.Height;
				}
			}

			textBox.ReadOnly = true;

			textBox.Text = "";
			textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			if( ( (DRAROVEL_ControlAttributes)this.Parent ).ReadOnly )
			{
				textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			}

			valuesPanel.Controls.Add( textBox );
			textBox.Click      += new System.EventHandler(doControlClick);
		}

		/// <summary>
		/// Adds a read-only row for column a of the join table; the box name valdb followed by a
		/// lets ParseFieldIndex report it as a join field and GetFieldName resolve the column name.
		/// </summary>
		internal void AddJoinField( int a, ref int b )
		{
			string name = NdkGlobal.ToJoinFieldName( ( layer.JoinNET as System.Data.DataTable ).Columns[a].ColumnName);

			System.Windows.Forms.Label label = new System.Windows.Forms.Label();

			label.Name = "lbldb" + a.ToString() ;
			label.Text = name;
			label.Left = 6;
			label.AutoSize = true;

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
				{
				label.TextAlign = ContentAlignment.MiddleLeft;
				namesPanel.Controls.Add( label );
			}
			else
			{
				label.TextAlign = ContentAlignment.BottomLeft;
				valuesPanel.Controls.Add( label );
			}

			label.Click        += new System.EventHandler(doLabelClick);
			label.DoubleClick  += new System.EventHandler(doLabelDoubleClick);
			label.MouseDown    += new System.Windows.Forms.MouseEventHandler(doMouseDown);
			label.MouseMove    += new System.Windows.Forms.MouseEventHandler(doMouseMove);
			label.MouseUp      += new System.Windows.Forms.MouseEventHandler(doMouseUp);

			System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();

			textBox.Name = "valdb" + a.ToString();

			textBox.ReadOnly = true;

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				textBox.AutoSize = false;
				if( label.Height > textBox.Height )
				{
					textBox.Height = label.Height;
				}
			}

			textBox.Text = "";
			textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				textBox.Left = 0;
			}
			else
			{
				textBox.Left = 6;
			}

			textBox.Click      += new System.EventHandler(doControlClick);
			valuesPanel.Controls.Add( textBox );
		}

		/// <summary>
		/// Creates the caption for one statistic of a field, named lbl plus kind plus index, such
		/// as lblavg3, with text from the avg, min, max or sum format filled with the field's
		/// NewName; any other kind leaves the text empty.
		/// </summary>
		internal System.Windows.Forms.Label AddStatisticsLabel( 
							int a,
							DRAROVEL_FieldInfo b,
							string c
							)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();

			label.Name = "lbl" + c + a.ToString();
			if (c == "avg")
				label.Text = RtlGlobal.Format(NdkGlobal.GIS_RS_ATTRIBUTES_DLG_AVG, new object[] { b.NewName });
			else if (c == "min")
				label.Text = RtlGlobal.Format(NdkGlobal.GIS_RS_ATTRIBUTES_DLG_MIN, new object[] { b.NewName });
			else if (c == "max")
				label.Text = RtlGlobal.Format(NdkGlobal.GIS_RS_ATTRIBUTES_DLG_MAX, new object[] { b.NewName });
			else if (c == "sum")
				label.Text = RtlGlobal.Format(NdkGlobal.GIS_RS_ATTRIBUTES_DLG_SUM, new object[] { b.NewName });
			label.Left = 6;
			label.AutoSize = true;

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
				{
				label.TextAlign = ContentAlignment.MiddleLeft;
				namesPanel.Controls.Add( label );
			}
			else
			{
				label.TextAlign = ContentAlignment.BottomLeft;
				valuesPanel.Controls.Add( label );
			}

			if( this.RightToLeft == RightToLeft.Yes )
			{
				label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			}
			else
			{
				label.Anchor = AnchorStyles.Left | AnchorStyles.Top;
			}

			label.Click        += new System.EventHandler(doLabelClick);
			label.DoubleClick  += new System.EventHandler(doLabelDoubleClick);
			label.MouseDown    += new System.Windows.Forms.MouseEventHandler(doMouseDown);
			label.MouseMove    += new System.Windows.Forms.MouseEventHandler(doMouseMove);
			label.MouseUp      += new System.Windows.Forms.MouseEventHandler(doMouseUp);

			System.Windows.Forms.Label result = label;
			return result;
		}

		/// <summary>
		/// Name of a statistics box, for example valavg3 for kind avg and field 3;
		/// GetStatisticsTextBox compares against it to find existing boxes on a refresh.
		/// </summary>
		internal string GetStatisticsControlName( int a, string b )
		{
			string result = "val" + b + RtlGlobal.IntToStr( a ) ;
			return result ;
		}

		/// <summary>
		/// Adds a statistics caption and its read-only text box and returns the box so
		/// BuildSelection can fill it. The box is created first but added to valuesPanel after the
		/// label, so in OneColumn the caption still comes before it.
		/// </summary>
		internal System.Windows.Forms.TextBox AddStatisticsTextBox(  int a, DRAROVEL_FieldInfo b, string c, ref int d )
		{
			System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();

			textBox.Name = this.GetStatisticsControlName( a, c );
			textBox.ReadOnly = true;

			System.Windows.Forms.Label label = this.AddStatisticsLabel( a, b, c );

			if( layoutType == DRAROVEL_LayoutType.TwoColumns )
			{
				textBox.AutoSize = false;
				if( label.Height > textBox.Height )
				{
					textBox.Height = label.Height;
				}
			}

			textBox.Text = "";
			textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			if( ( (DRAROVEL_ControlAttributes)this.Parent ).ReadOnly )
			{
				textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			}

			valuesPanel.Controls.Add( textBox );
			textBox.Click      += new System.EventHandler(doControlClick);
			System.Windows.Forms.TextBox result = textBox;

			return result;
		}

		/// <summary>
		/// Scales a 96-dpi pixel value to the current ppi, rounding down: at 144 ppi 10 becomes 15,
		/// and at 120 ppi 1 stays 1 because 1.25 is floored. The product a * ppi is taken in int
		/// before the division.
		/// </summary>
		internal int ScaleByPPI( int a )
		{
			int result = Convert.ToInt32( Math.Floor( a * this.ppi / 96.000000  ) );
			return result;

		}

		/// <summary>
		/// Adds rows for the virtual fields whose bits are set in the parent's VirtualFields mask,
		/// in the fixed order below, and none when ShowVirtualFields is off. UID and SELECTED use
		/// field infos from the layer and become a read-only box and a check box; the rest get
		/// generic read-only rows. The Build methods call this right after AddHeader, so virtual
		/// rows come before the layer's own fields.
		/// </summary>
		internal void AddVirtualFields( DRAROVEL_ControlAttributes a, DRAROVEL_LayerVector b, ref int c )
		{
			if( !a.ShowVirtualFields ) return;

			DRAROVEL_FieldInfo i;
			DRAROVEL_FieldRule r;
			DRAROVEL_VirtualField vf = a.VirtualFields;

			// UID
			if ((DRAROVEL_VirtualField.GIS_UID & vf) != 0)
 			{
				i = b.FieldInfo(UID_FIELD_INDEX);
				r = i.Rules as DRAROVEL_FieldRule;
				AddReadOnlyTextBox(UID_FIELD_INDEX, i,r, false, ref c);
			}

			// SELECTED
			if ((DRAROVEL_VirtualField.GIS_SELECTED & vf) != 0)
			{
				i = b.FieldInfo(SELECTED_FIELD_INDEX);
				r = i.Rules as DRAROVEL_FieldRule;
				AddCheckBox(SELECTED_FIELD_INDEX, i,r, ref c);
			}

			// AREA
			if ((DRAROVEL_VirtualField.GIS_AREA & vf) != 0)
				AddVirtualField("GIS_AREA", ref c);

			// LENGTH
			if ((DRAROVEL_VirtualField.GIS_LENGTH & vf) != 0)
				AddVirtualField("GIS_LENGTH", ref c);

			// COORD_Z
			if ((DRAROVEL_VirtualField.GIS_COORD_Z & vf) != 0)
				AddVirtualField("GIS_COORD_Z", ref c);

			// COORD_M
			if ((DRAROVEL_VirtualField.GIS_COORD_M & vf) != 0)
				AddVirtualField("GIS_COORD_M", ref c);

			// GIS_NOW
			if ((DRAROVEL_VirtualField.GIS_NOW & vf) != 0)
				AddVirtualField("GIS_NOW", ref c);

			// MIN_X
			if ((DRAROVEL_VirtualField.GIS_MIN_X & vf) != 0)
				AddVirtualField("GIS_MIN_X", ref c);

			// MIN_Y
			if ((DRAROVEL_VirtualField.GIS_MIN_Y & vf) != 0)
				AddVirtualField("GIS_MIN_Y", ref c);

			// MIN_Z
			if ((DRAROVEL_VirtualField.GIS_MIN_Z & vf) != 0)
				AddVirtualField("GIS_MIN_Z", ref c);

			// MIN_M
			if ((DRAROVEL_VirtualField.GIS_MIN_M & vf) != 0)
				AddVirtualField("GIS_MIN_M", ref c);

			// MAX_X
			if ((DRAROVEL_VirtualField.GIS_MAX_X & vf) != 0)
				AddVirtualField("GIS_MAX_X", ref c);

			// MAX_Y
			if ((DRAROVEL_VirtualField.GIS_MAX_Y & vf) != 0)
				AddVirtualField("GIS_MAX_Y", ref c);

			// MAX_Z
			if ((DRAROVEL_VirtualField.GIS_MAX_Z & vf) != 0)
				AddVirtualField("GIS_MAX_Z", ref c);

			// MAX_M
			if ((DRAROVEL_VirtualField.GIS_MAX_M & vf) != 0)
				AddVirtualField("GIS_MAX_M", ref c);

			// CENTER_X
			if ((DRAROVEL_VirtualField.GIS_CENTER_X & vf) != 0)
				AddVirtualField("GIS_CENTER_X", ref c);

			// CENTER_Y
			if ((DRAROVEL_VirtualField.GIS_CENTER_Y & vf) != 0)
				AddVirtualField("GIS_CENTER_Y", ref c);

			// CENTER_Z
			if ((DRAROVEL_VirtualField.GIS_CENTER_Z & vf) != 0)
				AddVirtualField("GIS_CENTER_Z", ref c);

			// CENTER_M
			if ((DRAROVEL_VirtualField.GIS_CENTER_M & vf) != 0)
				AddVirtualField("GIS_CENTER_M", ref c);

			// CENTROID_X
			if ((DRAROVEL_VirtualField.GIS_CENTROID_X & vf) != 0)
				AddVirtualField("GIS_CENTROID_X", ref c);

			// CENTROID_Y
			if ((DRAROVEL_VirtualField.GIS_CENTROID_Y & vf) != 0)
				AddVirtualField("GIS_CENTROID_Y", ref c);

			// NUM_POINTS
			if ((DRAROVEL_VirtualField.GIS_NUM_POINTS & vf) != 0)
				AddVirtualField("GIS_NUM_POINTS", ref c);

			// NUM_PARTS
			if ((DRAROVEL_VirtualField.GIS_NUM_PARTS & vf) != 0)
				AddVirtualField("GIS_NUM_PARTS", ref c);

			// SHAPE_TYPE
			if ((DRAROVEL_VirtualField.GIS_SHAPE_TYPE & vf) != 0)
				AddVirtualField("GIS_SHAPE_TYPE", ref c);

			// GIS_VIEWER_SCALE
			if ((DRAROVEL_VirtualField.GIS_VIEWER_SCALE & vf) != 0)
				AddVirtualField("GIS_VIEWER_SCALE", ref c);

			// GIS_VIEWER_LEVEL
			if ((DRAROVEL_VirtualField.GIS_VIEWER_LEVEL & vf) != 0)
				AddVirtualField("GIS_VIEWER_LEVEL", ref c);

		}

		/// <summary>
		/// Forwards a label click to the parent's S9Hm tagged Click; the one-line do handlers below
		/// do the same for their own event types.
		/// </summary>
		internal void doLabelClick( object a, System.EventArgs b )
		{
			( (DRAROVEL_ControlAttributes)this.Parent ).S9Hm( a, DRAROVEL_TransferredEventType.Click, b );
		}

		internal void doLabelDoubleClick( object a, System.EventArgs b )
		{
			( (DRAROVEL_ControlAttributes)this.Parent ).S9Hm( a, DRAROVEL_TransferredEventType.DoubleClick, b );
		}

		/// <summary>
		/// Forwards the event, then on the right button builds a fresh context menu for the row
		/// under the mouse. Add, modify and delete appear only when the parent allows
		/// restructuring, is not read-only, a single shape is shown and the row is not the UID
		/// header; modify and delete are disabled for virtual names. Copy to clipboard is added in
		/// every case. selectedFieldName is cleared on each press so only a row picked by this
		/// press reaches the modify and delete handlers.
		/// </summary>
		internal void doMouseDown( object a, System.Windows.Forms.MouseEventArgs b )
		{
			DRAROVEL_ControlAttributes attrExtra = (DRAROVEL_ControlAttributes)this.Parent;
			AttributesPanel.MouseContext ctx = default( AttributesPanel.MouseContext );
			ctx.Sender = a ;
			ctx.Owner  = this ;
			ctx.Args   = b ;

			attrExtra.S9Hm( ctx.Sender, DRAROVEL_TransferredEventType.MouseDown, ctx.Args );
			this.selectedFieldName = "" ;

			if( ctx.Args.Button == System.Windows.Forms.MouseButtons.Right )
			{
				string s = GetFieldNameAtMouse( ref ctx ) ;
				// Items are cleared on each right-click so the handlers of the previous menu are
				// not kept.
				this.contextMenu.Items.Clear();

				if(  attrExtra.AllowRestructure &&
					 !attrExtra.ReadOnly &&
				    ( this.shape != null ) &&
					 ( String.Compare( s, NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_UID ) ) != 0 )
				   )
				{
					this.selectedFieldName = s ;

					ToolStripMenuItem    a1 = new ToolStripMenuItem( NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_MNUADD ) ) ;
					this.contextMenu.Items.Add( a1 );
					a1.Click += new System.EventHandler( doAddField ) ;
	
					a1 = new ToolStripMenuItem( NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_MNUMODIFY ) ) ;
					this.contextMenu.Items.Add( a1 );

					if( this.IsVirtualField( s ) ) a1.Enabled = false ;
					else
					{
						a1.Enabled = true ;
						a1.Click += new System.EventHandler( doModifyField ) ;
					}

					a1 = new ToolStripMenuItem( NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_MNUDELETE ) ) ;
					this.contextMenu.Items.Add( a1 );
					if( this.IsVirtualField( s ) ) a1.Enabled = false ;
					else
					{
						a1.Enabled = true ;
						a1.Click += new System.EventHandler( doDeleteField ) ;
					}

				   a1 = new ToolStripMenuItem( new string( '-', 1 ) ) ;
				   this.contextMenu.Items.Add( a1 ) ;
				}


				ToolStripMenuItem    a1c = new ToolStripMenuItem( NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_MNUCOPYTOCLIPBOARD ) ) ;
				this.contextMenu.Items.Add( a1c );
				a1c.Click += new System.EventHandler( doCopyToClipboard ) ;

				// The menu opens at the click position, relative to the control that raised the
				// event.
				this.contextMenu.Show( ctx.Sender as System.Windows.Forms.Control, new System.Drawing.Point( ctx.Args.X, ctx.Args.Y ) );
			}
		}

		internal void doMouseMove( object a, System.Windows.Forms.MouseEventArgs b )
		{
			( (DRAROVEL_ControlAttributes)this.Parent ).S9Hm( a, DRAROVEL_TransferredEventType.MouseMove, b );
		}

		internal void doMouseUp( object a, System.Windows.Forms.MouseEventArgs b )
		{
			( (DRAROVEL_ControlAttributes)this.Parent ).S9Hm( a, DRAROVEL_TransferredEventType.MouseUp, b );
		}

		internal void doControlClick( object a, System.EventArgs b )
		{
			( (DRAROVEL_ControlAttributes)this.Parent ).S9Hm( a, DRAROVEL_TransferredEventType.Click, b );
		}

		internal void doKeyDown( object a, System.Windows.Forms.KeyEventArgs b )
		{
			( (DRAROVEL_ControlAttributes)this.Parent ).S9Hm( a, DRAROVEL_TransferredEventType.KeyDown, b );
		}

		internal void doKeyPress( object a, System.Windows.Forms.KeyPressEventArgs b )
		{
			( (DRAROVEL_ControlAttributes)this.Parent ).S9Hm( a, DRAROVEL_TransferredEventType.KeyPress, b );
		}

		internal void doKeyUp( object a, System.Windows.Forms.KeyEventArgs b )
		{
			( (DRAROVEL_ControlAttributes)this.Parent ).S9Hm( a, DRAROVEL_TransferredEventType.KeyUp, b );
		}

		/// <summary>
		/// Stores the new name-column width in the parent as the names panel width minus 6 minus (6
		/// minus the splitter width). With FieldNameColumnWidth 80, a 3-pixel splitter and 96 ppi,
		/// ArrangeControls makes namesPanel 6 + 80 + 6 - 3 = 89 wide, and this turns 89 back into
		/// 89 - 6 - 3 = 80, so the two stay consistent.
		/// </summary>
		internal void doSplitterMoved( object a, System.EventArgs b )
		{
			( (DRAROVEL_ControlAttributes)this.Parent ).FieldNameColumnWidth =
				this.namesPanel.ClientRectangle.Width - 6 - ( 6 - this.splitter.Width ) ;
		}

		/// <summary>
		/// Shows the add-field dialog and, on OK, adds a field with the entered name, type, width
		/// and decimals, then invalidates the parent. The guards repeat the conditions doMouseDown
		/// checks before offering the item.
		/// </summary>
		internal void doAddField( object a, System.EventArgs b )
		{
			if( this.shape == null ) return ;
			if( !( (DRAROVEL_ControlAttributes)this.Parent ).AllowRestructure ) return;

			DRAROVEL_ControlAttributesForm fa = new DRAROVEL_ControlAttributesForm();
			try
			{
				if( fa.ShowAdd( this.layer, this.helpEvent ) == DialogResult.OK )
				{
					this.layer.AddField( fa.XField.NewName, fa.XField.FieldType, fa.XField.NewWidth, fa.XField.NewDecimal );

					( (DRAROVEL_ControlAttributes)this.Parent ).Invalidate();
				}
			}
			finally
			{
				// FreeObject takes a ref object, and C# does not pass a variable of another type
				// by ref as object, so the form goes through a temporary and is read back
				// afterwards.
				object oo = fa;
				RtlGlobal.FreeObject( ref oo );
				fa = (DRAROVEL_ControlAttributesForm)oo ;
			}
		}

		/// <summary>
		/// Shows the modify dialog for the row picked by the last right-click and, on OK, applies
		/// the new name, width and decimals through RenameField. selectedFieldName is the row's
		/// label text as found by GetFieldNameAtMouse.
		/// </summary>
		internal void doModifyField( object a, System.EventArgs b )
		{
			if( this.shape == null ) return ;

			if( !( (DRAROVEL_ControlAttributes)this.Parent ).AllowRestructure ) return ;

			DRAROVEL_ControlAttributesForm fa = new DRAROVEL_ControlAttributesForm();
			try
			{
				if( fa.ShowModify( this.layer, this.selectedFieldName, this.helpEvent ) == DialogResult.OK )
				{
					this.layer.RenameField( this.selectedFieldName, fa.XField.NewName, fa.XField.NewWidth, fa.XField.NewDecimal );
					( (DRAROVEL_ControlAttributes)this.Parent ).Invalidate();
				}
			}
			finally
			{
				object oo = fa;
				RtlGlobal.FreeObject( ref oo );
				fa = (DRAROVEL_ControlAttributesForm)oo ;
			}
		}

		/// <summary>
		/// Confirms through the delete dialog and, on OK, deletes the field named by
		/// selectedFieldName and invalidates the parent.
		/// </summary>
		internal void doDeleteField( object a, System.EventArgs b )
		{
			if( this.shape == null ) return ;

			if( !( (DRAROVEL_ControlAttributes)this.Parent ).AllowRestructure ) return;

			DRAROVEL_ControlAttributesForm fa = new DRAROVEL_ControlAttributesForm();
			try
			{
				if( fa.ShowDelete( this.layer,  this.selectedFieldName, this.helpEvent ) == DialogResult.OK )
				{
					this.layer.DeleteField( this.selectedFieldName ) ;
					( (DRAROVEL_ControlAttributes)this.Parent ).Invalidate();
				}
			}
			finally
			{
				object oo = fa;
				RtlGlobal.FreeObject( ref oo );
				fa = (DRAROVEL_ControlAttributesForm)oo ;
			}
		}

		internal void doCopyToClipboard( object a, System.EventArgs b )
		{
			this.CopyToClipboard() ;
		}

		/// <summary>
		/// Checks one value control's text against its field and paints the control valid or
		/// invalid. The field comes from parsing the control's name; the rule's Check is used when
		/// a rule exists and the parent does not ignore definitions, otherwise CheckValue does the
		/// type-based check. c receives the message from whichever check fails, and the returned
		/// flag matches the colour.
		/// </summary>
		internal bool ValidateControl( System.Windows.Forms.Control a,
							DRAROVEL_FieldValueCheckMode b,
							ref string c )
		{
			bool result = true;
			bool isJoin = false;
			DRAROVEL_FieldInfo fi;
			DRAROVEL_FieldRule r;

			bool valueIsGood = true ;

			fi = this.layer.FieldInfo( this.ParseFieldIndex( a.Name, ref isJoin ) );
			r = fi.Rules as DRAROVEL_FieldRule;

			if( r != null && !( (DRAROVEL_ControlAttributes)this.Parent ).IgnoreFldxDefinition )
			{
				if( !r.Check( a.Text, b, ref c ) )
				{
					valueIsGood = false ;
				}
			}
			else
			{
				valueIsGood = this.CheckValue( fi, a.Text, b, ref c ) ;
			}

			if( valueIsGood == result )
			{
				a.BackColor = WinFormsGlobal.clValid();
			}
			else
			{
				a.BackColor = WinFormsGlobal.clInvalid();
			}

			return valueIsGood;
		}

		/// <summary>
		/// Validates every editable value control in valuesPanel and returns false if any fails,
		/// putting the first error message into a; later errors do not overwrite it. Labels,
		/// virtual fields and read-only fields are skipped, as are date pickers showing the
		/// single-space blank marker, and check boxes are not validated.
		/// </summary>
		internal bool ValidateAll( ref string a )
		{
			int i;
			System.Windows.Forms.Control cntrl;
			DRAROVEL_FieldInfo fi;
			string err = null;
			bool isJoin = false;

			bool valueIsGood = true ;

			a = "";
			for (i = 0; i <= valuesPanel.Controls.Count - 1; i++)
			{
				cntrl = valuesPanel.Controls[i] ;

				if( cntrl is System.Windows.Forms.Label ) continue;

				if( this.IsVirtualField( cntrl.Name ) ) continue;

				fi = this.layer.FieldInfo( this.ParseFieldIndex( cntrl.Name, ref isJoin ) );
				if( fi.ReadOnly ) continue;

				if( cntrl is System.Windows.Forms.TextBox )
				{
					if( !this.ValidateControl( cntrl as System.Windows.Forms.TextBox, DRAROVEL_FieldValueCheckMode.Both, ref err ) )
					{
						valueIsGood = false ;
						if( RtlGlobal.IsStringEmpty( a ) ) a = err;
					}
				}
				else if( cntrl is System.Windows.Forms.ComboBox )
				{
					if( !this.ValidateControl( cntrl as System.Windows.Forms.ComboBox, DRAROVEL_FieldValueCheckMode.Both, ref err ) )
					{
						valueIsGood = false ;
						if( RtlGlobal.IsStringEmpty( a ) ) a = err;
					}
				}
				else if( cntrl is System.Windows.Forms.DateTimePicker )
				{
					if( ( (System.Windows.Forms.DateTimePicker)cntrl ).CustomFormat != " " )
					{
						if( !this.ValidateControl( cntrl as System.Windows.Forms.DateTimePicker, DRAROVEL_FieldValueCheckMode.Both, ref err ) )
						{
							valueIsGood = false ;
							if( RtlGlobal.IsStringEmpty( a ) ) a = err;
						}
					}
				}
			}

			return valueIsGood;
		}

		/// <summary>
		/// Builds the control tree: this panel scrolls, and mainPanel inside it holds namesPanel,
		/// the splitter and valuesPanel. The panel starts hidden, in two-column layout, with no
		/// layer, shape or viewer and at 96 ppi; a Build method followed by ArrangeControls fills
		/// it.
		/// </summary>
		public AttributesPanel( System.Windows.Forms.Control a )
		{

				Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
				AutoScroll = true;
				this.BorderStyle = System.Windows.Forms.BorderStyle.None;
				// Every handler casts Parent to DRAROVEL_ControlAttributes, so the panel must be
				// created with that control as its parent.
				this.Parent = a;
				if( this.Parent != null )
				{
					// Mirrors the parent's reading direction; the docking, anchoring and header
					// text choices in this class read this.RightToLeft.
					this.RightToLeft = this.Parent.RightToLeft;
				}

				this.ppi = 96;
				this.mainPanel =  new  System.Windows.Forms.Panel();
				this.mainPanel.Parent = this;
				this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this.mainPanel.Size = new  System.Drawing.Size(200, 200);
				this.mainPanel.Left = 0;
				this.mainPanel.Top = 0;

				this.splitter = new System.Windows.Forms.Splitter();
				this.splitter.Parent = mainPanel;
				// The splitter docks on the same side as namesPanel so it sits between names and
				// values.
				if( this.splitter.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
				   this.splitter.Dock = System.Windows.Forms.DockStyle.Right ;
				else
				   this.splitter.Dock = System.Windows.Forms.DockStyle.Left ;
				this.splitter.SplitPosition = 30;
				this.splitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.doSplitterMoved);

				this.namesPanel = new System.Windows.Forms.Panel();
				if( this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
				{
					namesPanel.Dock = System.Windows.Forms.DockStyle.Right ;
				}
				else
				{
					namesPanel.Dock = System.Windows.Forms.DockStyle.Left ;
				}
				this.namesPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.doMouseDown) ;

				this.valuesPanel = new System.Windows.Forms.Panel();
				this.valuesPanel.Width = 100;
				this.valuesPanel.Dock = System.Windows.Forms.DockStyle.Fill;

				// WinForms docks controls in reverse order of addition, so valuesPanel, added
				// first with Fill, takes the space left after namesPanel and the splitter are
				// docked.
				this.mainPanel.Controls.Add( this.valuesPanel ) ;
				this.mainPanel.Controls.Add( this.splitter ) ;
				this.mainPanel.Controls.Add( this.namesPanel );

				this.contextMenu = new System.Windows.Forms.ContextMenuStrip();

				this.Visible = false;

				SetStyle( System.Windows.Forms.ControlStyles.DoubleBuffer, true ) ;
				UpdateStyles() ;

				this.layoutType = DRAROVEL_LayoutType.TwoColumns;
				this.viewOnly = false;
				this.layer = null;
				this.shape  =null;
				this.widthFactor = 1;
				this.helpEvent = null;
		}

		/// <summary>
		/// Forgets the layer and shape and removes every row from both panels, so the next Build
		/// puts its header at index 0 again; viewer, layout and PPI settings are left as they are.
		/// </summary>
		public void Clear()
		{
			this.layer = null;
			this.layerName = "";
			this.shape = null;
			this.namesPanel.Controls.Clear();
			this.valuesPanel.Controls.Clear();
		}

		/// <summary>
		/// Fills the panels with read-only rows for shape b of layer a: header, enabled virtual
		/// fields, every field with the original-field flag, then each join column whose type
		/// NdkGlobal.JoinFieldInfo accepts. When rules apply, MultiLine fields get tall boxes and
		/// Hidden fields no row; without rules every flagged field gets a single-line box. It
		/// appends to existing controls, so Clear comes first on a rebuild. Layout is resumed
		/// without an immediate pass, leaving positions to ArrangeControls.
		/// </summary>
		public void BuildReadOnly(
							  DRAROVEL_LayerVector a,
							  DRAROVEL_Shape       b,
							  int              c
						 )
		{
			int i;
			DRAROVEL_FieldInfo fi;
			DRAROVEL_FieldRule r;
			DRAROVEL_ControlAttributes attrExtra = (DRAROVEL_ControlAttributes)this.Parent;

			// The viewer is taken from the layer's Viewer reference, or null when the layer has
			// none.
			this.viewer = a.Viewer == null ? null : a.Viewer.Ref;
			this.layer           =  a;
			this.layerName = a.Name ;
			this.shape          =  b;
			this.layoutType          = attrExtra.LayoutType;
			this.viewOnly       =  true;
			this.widthFactor        =  c;
			this.SuspendLayout();

			AddHeader();

			i = 0;
			AddVirtualFields( attrExtra, layer, ref i );

			for( i = 0; i <= layer.Fields.Count - 1; i ++ )
			{
				fi = layer.FieldInfo( i );

				if( ( fi.Flags & ORIGINAL_FIELD_FLAG ) == 0 ) continue;

				r = fi.Rules as DRAROVEL_FieldRule;
				// Rules count only when the parent does not ignore field definitions.
				if( !attrExtra.IgnoreFldxDefinition && (r != null) )
				{
					if( r.Values.Mode == DRAROVEL_FieldValuesMode.MultiLine )
					{
						this.AddReadOnlyTextBox( i, fi, r, true, ref i );
					}
					else if( r.Values.Mode != DRAROVEL_FieldValuesMode.Hidden )
					{
						this.AddReadOnlyTextBox( i, fi, r, false, ref i );
					}
				} else {
					r = null;
					this.AddReadOnlyTextBox( i, fi, r, false, ref i );
				}
			}

			bool finished = false;

			if( !finished && layer.JoinNET != null )
			{
				finished = true;
				System.Data.DataTable dt = (System.Data.DataTable)layer.JoinNET;
				for( i = 0; i <= dt.Columns.Count - 1; i++ )
				{
					if( NdkGlobal.JoinFieldInfo( dt.Columns[i].DataType ) )
					{
						this.AddJoinField( i, ref i );
					}
				}
			}

			this.ResumeLayout( false );
		}

		/// <summary>
		/// Like BuildReadOnly but picks an input control per field. Read-only fields get read-only
		/// boxes that keep the MultiLine height; with an applicable rule, MultiLine gives a tall
		/// text box, SelectList a combo box, then Boolean a check box, Date a date picker and
		/// anything else a text box, while Hidden gives no row. Without a rule the same type ladder
		/// applies minus the list and multiline choices. No join columns are added here.
		/// </summary>
		public void BuildEditable(
							  DRAROVEL_LayerVector a,
							  DRAROVEL_Shape       b,
							  int              c
						 )
		{
			int i;
			DRAROVEL_FieldInfo fi;
			DRAROVEL_FieldRule r;

			DRAROVEL_ControlAttributes attrExtra = (DRAROVEL_ControlAttributes)this.Parent;

			this.viewer = a.Viewer == null ? null : a.Viewer.Ref;
			this.layer           =  a;
			this.layerName = a.Name ;
			this.shape          =  b;
			this.layoutType          = attrExtra.LayoutType;
			this.viewOnly       =  false;
			this.widthFactor        =  c;
			this.SuspendLayout();
			this.AddHeader();

			i = 0;
			this.AddVirtualFields( attrExtra, layer, ref i );

			for( i = 0 ; i <= layer.Fields.Count - 1; i ++ )
			{
				fi = layer.FieldInfo( i );
				if( ( fi.Flags & ORIGINAL_FIELD_FLAG ) == 0 ) continue;

				r = fi.Rules as DRAROVEL_FieldRule ;
				if( !attrExtra.IgnoreFldxDefinition && ( r != null ) )
				{
					if( fi.ReadOnly )
					{
						if( r.Values.Mode == DRAROVEL_FieldValuesMode.MultiLine )
						{
							this.AddReadOnlyTextBox( i, fi, r, true, ref i ) ;
						}
						else
						{
						    this.AddReadOnlyTextBox( i, fi, r, false, ref i ) ;
						}
					}
					else if( r.Values.Mode != DRAROVEL_FieldValuesMode.Hidden )
					{
						if( r.Values.Mode == DRAROVEL_FieldValuesMode.MultiLine )
						{
							this.AddTextBox( i, fi, r, true, ref i );
						}
						else if( r.Values.Mode == DRAROVEL_FieldValuesMode.SelectList )
						{
							this.AddComboBox( i, fi, r, ref i );
						}
						else if( fi.FieldType == DRAROVEL_FieldType.Boolean )
						{
							this.AddCheckBox( i, fi, r, ref i );
						}
						else if( fi.FieldType == DRAROVEL_FieldType.Date )
						{
							this.AddDateTimePicker( i, fi, r, ref i );
						}
						else
						{
							this.AddTextBox( i, fi, r, false, ref i ) ;
						}
					}
				} else {
					r = null ;
					if( fi.ReadOnly )
					{
						this.AddReadOnlyTextBox( i, fi, r, false, ref i ) ;
					}
					else if( fi.FieldType == DRAROVEL_FieldType.Boolean )
					{
						this.AddCheckBox( i, fi, r, ref i );
					}
					else if( fi.FieldType == DRAROVEL_FieldType.Date )
					{
						this.AddDateTimePicker( i, fi, r, ref i );
					}
					else
					{
					    this.AddTextBox( i, fi, r, false, ref i ) ;
				    }
				}
			}

			this.ResumeLayout( false );
		}

		/// <summary>
		/// Shows statistics over the layer's selected shapes instead of one shape. With b true it
		/// creates the header and statistics rows; with b false it finds the existing rows by name
		/// and refreshes only the header and numbers, so the field set has to be unchanged. Number
		/// and Float fields get average, minimum, maximum and sum, Date fields average, minimum and
		/// maximum, and Boolean fields an average, the share of true values.
		/// </summary>
		public void BuildSelection( DRAROVEL_LayerVector a, bool b )
		{
			AttributesPanel.StatisticsContext ctx = default( AttributesPanel.StatisticsContext );
			ctx.Init  = b ;
			ctx.Owner = this ;

			DRAROVEL_ControlAttributes attrExtra = (DRAROVEL_ControlAttributes)this.Parent;

			this.viewer = a.Viewer == null ? null : a.Viewer.Ref;
			this.layer          =  a;
			this.layerName = a.Name ;
			this.shape         =  null;

			// With nothing selected it returns after switching to selection mode, leaving any
			// existing rows untouched.
			if( this.layer.SelectedList.Count == 0 ) return;

			this.layoutType = attrExtra.LayoutType;

			if( ctx.Init )
			{
				this.AddHeader();
			}
			else
			{
				this.UpdateHeader();
			}

			int i ;
			int j ;
			int idx ;

			DRAROVEL_FieldInfo fi;

			int[] ai = null;
			double[] ad = null;
			System.Windows.Forms.TextBox[] at = null;
			string[] df = null ;
			object o;
			bool Init;
			DRAROVEL_Shape currentshape;
			string sFormat;
			int n;
			Init = true;

			j = 0;

			idx = 0;
			// A field needs at most four slots, so Fields.Count * 4 is an upper bound; the arrays
			// are trimmed to the used count after the loop.
			int vmi = layer.Fields.Count * 4;
			Array.Resize<int>( ref ai, vmi );
			vmi = layer.Fields.Count * 4;
			Array.Resize<System.Windows.Forms.TextBox>( ref at, vmi );
			for( i = 0; i <= layer.Fields.Count - 1; i ++ )
			{
				fi = layer.FieldInfo( i );
				if( ( fi.Flags & ORIGINAL_FIELD_FLAG ) == 0 ) continue;

				switch( fi.FieldType )
				{
					case DRAROVEL_FieldType.Float :
						{
							// ai codes per slot: bit 1 means divide by the selection count, bit 2
							// means the value is an OLE date; so 1 is a numeric average, 0 a plain
							// numeric value, 3 a date average and 2 a date minimum or maximum.
							ai[idx] = 1 ;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "avg", j );
							idx ++;

							ai[idx] = 0;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "min", j );
							idx ++;

							ai[idx] = 0;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "max", j );
							idx ++;

							ai[idx] = 0;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "sum", j );
							idx ++;

							break ;
						}

					case DRAROVEL_FieldType.Number:
						{
							ai[idx] = 1 ;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "avg", j );
							idx ++;

							ai[idx] = 0;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "min", j );
							idx ++;

							ai[idx] = 0;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "max", j );
							idx ++;

							ai[idx] = 0;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "sum", j );
							idx ++;

							break ;
						}

					case DRAROVEL_FieldType.Date:
						{
							ai[idx] = 3;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "avg", j );
							idx ++;

							ai[idx] = 2;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "min", j );
							idx ++;

							ai[idx] = 2;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "max", j );
							idx ++;

							break;
						}

					case DRAROVEL_FieldType.Boolean:
						{
							ai[idx] = 1 ;
							at[idx] = GetStatisticsTextBox( ref ctx, i, fi, "avg", j );
							idx ++;

							break;
						}
				}
			}

			// Array.Resize on the still-null ad and df creates them at the trimmed length, ad
			// starting filled with zeros.
			Array.Resize<int> ( ref ai, idx );
			Array.Resize<System.Windows.Forms.TextBox> ( ref at, idx );
			Array.Resize<double> ( ref ad, idx );
			Array.Resize<string> ( ref df, idx );

			int loopto;
			loopto = layer.SelectedList.Count - 1;
			for( int i1 = 0; i1 <= loopto; i1++)
			{
				// A selected uid missing from this layer is looked up in the parent layer when
				// that is a vector layer; shapes found in neither are skipped.
				currentshape = layer.GetShape( layer.SelectedList[ i1 ] );
				if( currentshape == null )
				{
					if( layer.ParentLayer != null &&
						(layer.ParentLayer as DRAROVEL_Layer) is DRAROVEL_LayerVector )
		          		currentshape = ((DRAROVEL_LayerVector)layer.ParentLayer) .GetShape( layer.SelectedList[ i1 ] );
				}

				if( currentshape == null ) continue;

				try
				{
					// idx restarts for each shape and has to walk exactly the slots of the
					// creation loop: same field order, same flag filter, four slots for numbers,
					// three for dates, one for booleans.
					idx = 0;
					for( int i2 = 0; i2 <= layer.Fields.Count - 1; i2 ++ )
					{
						fi = layer.FieldInfo( i2 );
						if( ( fi.Flags & ORIGINAL_FIELD_FLAG ) == 0 ) continue;

						o = currentshape.GetField( fi.NewName );

						// A null value skips this shape's contribution to that field's slots;
						// averages still divide by the full selection count.
						if( RtlGlobal.VarIsNull(o) )
						{
							if( fi.FieldType == DRAROVEL_FieldType.Float || fi.FieldType == DRAROVEL_FieldType.Number ) idx += 4;
							else if( fi.FieldType == DRAROVEL_FieldType.Date ) idx += 3;
							else if( fi.FieldType == DRAROVEL_FieldType.Boolean ) idx += 1;
							continue;
						}
						
						if(fi.Rules!=null)
						{
							sFormat=((DRAROVEL_FieldRule)fi.Rules).ValueFormat; 
						}
						else
						{
							sFormat="";
						}

						switch( fi.FieldType )
						{
							case DRAROVEL_FieldType.Float : case DRAROVEL_FieldType.Number:
								{
									// Init is true only for the first shape processed, which seeds
									// each slot; later shapes add or take Min or Max. Example for
									// values 2, 4 and 9 of a Float field: the slots hold 15, 2, 9
									// and 15, shown as average 5, minimum 2, maximum 9 and sum 15.
									if( Init ) ad[idx] = RtlGlobal.VarToDouble(o);
									else   	   ad[idx] = ad[idx] + RtlGlobal.VarToDouble(o);
									df[idx]=sFormat;
									idx ++;

									if( Init ) ad[idx] = RtlGlobal.VarToDouble(o);
									else   ad[idx] = Math.Min( ad[idx], RtlGlobal.VarToDouble(o) );
									df[idx]=sFormat;
									idx ++;

									if( Init ) ad[idx] = RtlGlobal.VarToDouble(o);
									else   ad[idx] = Math.Max( ad[idx], RtlGlobal.VarToDouble(o) );
									df[idx]=sFormat;
									idx ++;

									if( Init ) ad[idx] = RtlGlobal.VarToDouble(o);
									else   ad[idx] = ad[idx] + RtlGlobal.VarToDouble(o);
									df[idx]=sFormat;
									idx ++;

									break ;
								}

							case DRAROVEL_FieldType.Date :
								{
									if( Init ) ad[idx] = RtlGlobal.VarToDouble(o);
									else  	   ad[idx] = ad[idx] + RtlGlobal.VarToDouble(o);
									df[idx]=sFormat;
									idx ++;

									if( Init ) ad[idx] = RtlGlobal.VarToDouble(o);
									else   ad[idx] = Math.Min( ad[idx], RtlGlobal.VarToDouble(o) );
									df[idx]=sFormat;
									idx ++;

									if( Init ) ad[idx] = RtlGlobal.VarToDouble(o);
									else   ad[idx] = Math.Max( ad[idx], RtlGlobal.VarToDouble(o) );
									df[idx]=sFormat;
									idx ++;
									break;
								}
							case DRAROVEL_FieldType.Boolean :
								{
									// Booleans count as 1 or 0, so the averaged slot is the
									// fraction of true values: 2 true out of 4 gives 0.5.
									if( RtlGlobal.VarToBoolean(o) )
									{
										n = 1;
									}
									else
									{
										n = 0;
									}
									if( Init ) ad[idx] = Math.Abs(n);
									else   	   ad[idx] = ad[idx] + n;
									df[idx]=sFormat;
									idx ++;

									break;
								}
						}
					}
				}
				finally
				{
					// Init turns false once a shape has been processed, whether or not its fields
					// were null.
					Init = false;
				}
			}

			loopto = idx - 1;
			for( int i1 = 0; i1 <= loopto; i1 ++)
			{
				// Numeric slots: averages divide by SelectedList.Count, others show the
				// accumulated value; the field's ValueFormat is used when present, FloatToStr
				// otherwise.
				if( ( ai[i1] & 2) == 0)
				{
					if( ( ai[i1] & 1 ) != 0 )
					{
						if(df[i1]=="")
						{
							at[i1].Text = RtlGlobal.FloatToStr( ad[i1] / layer.SelectedList.Count );
						}
						else
						{
							at[i1].Text = RtlGlobal.Format(df[i1],new object[] {( ad[i1] / layer.SelectedList.Count )});
						}
					}
					else
					{
						if(df[i1]=="")
						{
							at[i1].Text = RtlGlobal.FloatToStr( ad[i1] );
						}
						else
						{
							at[i1].Text = RtlGlobal.Format(df[i1],new object[] {ad[i1]});
						}
					}
				}

				// Date slots hold OLE automation dates as doubles, so the average of two dates is
				// their midpoint, turned back with DateTime.FromOADate and shown through
				// VarAsType.
				if( ( ai[i1] & 2) != 0 )
				{
					if( ( ai[i1] & 1) != 0 )
					{
						at[i1].Text = RtlGlobal.VarToString( RtlGlobal.VarAsType( (object)DateTime.FromOADate( ad[i1] / layer.SelectedList.Count ), VAR_TYPE_DATE ) );
					}
					else
					{
						at[i1].Text = RtlGlobal.VarToString( RtlGlobal.VarAsType( (object)DateTime.FromOADate( ad[i1] ), VAR_TYPE_DATE ) );
					}
				}
			}
		}

		/// <summary>
		/// Switches to another shape without rebuilding rows and refreshes the header; LoadValues
		/// is needed to show the new shape's values. Passing null makes the header show the
		/// selection count.
		/// </summary>
		public void SetShape( DRAROVEL_Shape a )
		{
			this.shape = a ;
			this.UpdateHeader();
		}

		/// <summary>
		/// Drops the viewer reference kept since the last Build; the rest of the state is kept.
		/// </summary>
		public void ClearViewer()
		{
			this.viewer = null;
		}

		/// <summary>
		/// Positions every row top to bottom and sizes mainPanel to fit, returning true only when
		/// there is a layer or shape and the panels hold controls for the current layout. Fonts are
		/// first reset to clones of the parent's font and the header controls made bold. Rows start
		/// 4 pixels below the header; in OneColumn labels and controls are stacked with 2 pixels
		/// after each non-label, and in TwoColumns each caption is centred vertically against its
		/// value control.
		/// </summary>
		public bool ArrangeControls()
		{
			if( this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
				this.namesPanel.Dock = System.Windows.Forms.DockStyle.Right;
			else
				this.namesPanel.Dock = System.Windows.Forms.DockStyle.Left;
			  this.valuesPanel.Dock  = System.Windows.Forms.DockStyle.Fill;


			DRAROVEL_ControlAttributes attrExtra = (DRAROVEL_ControlAttributes)this.Parent;

			bool isOk = false ;

			this.Font = attrExtra.Font.Clone() as System.Drawing.Font;
			this.mainPanel.Font = attrExtra.Font.Clone() as System.Drawing.Font;
			this.namesPanel.Font = attrExtra.Font.Clone() as System.Drawing.Font;
			this.valuesPanel.Font = attrExtra.Font.Clone() as System.Drawing.Font;

			System.Windows.Forms.Control cntrl;

			// Nothing is arranged for an empty panel: OneColumn needs rows in valuesPanel and
			// TwoColumns needs both panels filled.
			if( !( shape == null && layer == null ) &&
				( ( layoutType == DRAROVEL_LayoutType.OneColumn &&
					  ( this.valuesPanel.Controls.Count > 0 ) ) ||
				   ( layoutType == DRAROVEL_LayoutType.TwoColumns &&
					 ( this.namesPanel.Controls.Count > 0 ) && ( this.valuesPanel.Controls.Count > 0 ) ) ) )
			{
				if( layoutType == DRAROVEL_LayoutType.OneColumn)
				{
					cntrl = this.valuesPanel.Controls[0] ;
					cntrl.Font = new System.Drawing.Font(cntrl.Font.Name, cntrl.Font.Size, FontStyle.Bold);
					WinFormsGlobal.PlaceControl( this.RightToLeft, null, cntrl, 6, cntrl.Width );
				}
				else
				{
					cntrl = this.namesPanel.Controls[0];
					cntrl.Font = new System.Drawing.Font(cntrl.Font.Name, cntrl.Font.Size, FontStyle.Bold);
					WinFormsGlobal.PlaceControl( this.RightToLeft, null, cntrl, 6, cntrl.Width );

					cntrl = this.valuesPanel.Controls[0];
					cntrl.Font = new System.Drawing.Font(cntrl.Font.Name, cntrl.Font.Size, FontStyle.Bold);
					WinFormsGlobal.PlaceControl( this.RightToLeft, null, cntrl, 6, cntrl.Width );
				}

				int nextTop = cntrl.Top + cntrl.Height + 4;

				isOk = true ;

				// Value column width is 30 pixels times widthFactor; xl1 is the left edge of the
				// values, 6 + that width in OneColumn or 6 + name column width + 6 in TwoColumns.
				int fieldValueColumnWidth = 30 * this.widthFactor;

				int fnamepos = 6 ;
				int xlt = attrExtra.FieldNameColumnWidth * this.widthFactor;
				int xl1 ;

				if( layoutType == DRAROVEL_LayoutType.OneColumn)
				{
					xl1   = fnamepos + fieldValueColumnWidth ;
				}
				else
				{
					xl1   = fnamepos + xlt + 6;
				}

				System.Windows.Forms.Label labelName;

				int i ;

				if( layoutType == DRAROVEL_LayoutType.OneColumn)
				{
					// Starts at 2 because indices 0 and 1 hold the header and its empty
					// placeholder in this layout.
					for( i = 2; i <= this.valuesPanel.Controls.Count - 1; i ++ )
					{
						cntrl = this.valuesPanel.Controls[i];

						cntrl.Top = nextTop ;
						WinFormsGlobal.PlaceControl( this.RightToLeft, null, cntrl, 6, -1 );
						nextTop += cntrl.Height;

						if( !( cntrl is System.Windows.Forms.Label ) ) nextTop += 2 ;
					}

					if( this.viewOnly ) nextTop += 6 ;

					// The height is set first with width 0, then the width becomes the client
					// width or the minimum column span, whichever is wider.
					this.mainPanel.Size = new System.Drawing.Size(0, nextTop ) ;
					this.mainPanel.Size = new System.Drawing.Size( Math.Max( this.ClientRectangle.Width, xl1 + fieldValueColumnWidth + 6 ), this.mainPanel.Height );
				}
				else
				{
					// Index i pairs the caption with the value control at the same index, which
					// holds because each row adds its label before its control; rows are spaced
					// ScaleByPPI(1) apart.
					for( i = 1; i <= this.namesPanel.Controls.Count - 1; i ++ )
					{
						labelName = this.namesPanel.Controls[i] as  System.Windows.Forms.Label;
						cntrl = this.valuesPanel.Controls[i];

						WinFormsGlobal.PlaceControl( this.RightToLeft, null, labelName, 6, labelName.Width );

						// A taller control centres its caption: a 40-pixel multiline box beside a
						// 15-pixel label puts the label (40 - 15) / 2 = 12 pixels lower in integer
						// division.
						if( cntrl.Height > labelName.Height + 1)
						{
							labelName.Location = new System.Drawing.Point(labelName.Left, nextTop + ( cntrl.Height - labelName.Height ) / 2);
						}
						else
						{
							labelName.Location = new System.Drawing.Point(labelName.Left, nextTop);
						}

						cntrl.Location = new System.Drawing.Point(cntrl.Left, nextTop);
						nextTop = nextTop + cntrl.Height;

						// Value controls stretch to the values panel width minus 6.
						WinFormsGlobal.PlaceControl( this.RightToLeft, null, cntrl, 0, this.valuesPanel.ClientRectangle.Width - 6 );
						nextTop += ScaleByPPI( 1 );
					}

					if( viewOnly ) nextTop += 6;

					this.mainPanel.Size = new System.Drawing.Size(this.mainPanel.Width, nextTop) ;
					this.mainPanel.Size = new System.Drawing.Size( Math.Max(ClientRectangle.Width, ScaleByPPI( xl1 + fieldValueColumnWidth + 6 ) ), this.mainPanel.Height ) ;
					
					// The names panel width is the scaled value edge minus the splitter width,
					// which doSplitterMoved turns back into FieldNameColumnWidth when the user
					// drags.
					this.namesPanel.Size = new System.Drawing.Size(ScaleByPPI( xl1 ) - this.splitter.Width, this.namesPanel.Height);
				}

				if( layoutType == DRAROVEL_LayoutType.OneColumn)
				{
					this.namesPanel.Visible = false;
					this.splitter.Visible = false;
				}
				else
				{
					this.namesPanel.Visible = true;
					this.splitter.Visible = true;
				}
			}
			return isOk;
		}

		/// <summary>
		/// Fills each non-label control in valuesPanel from the current shape, so a shape has to be
		/// set. Virtual fields are read by their name with GetField, area and length converted to
		/// display units when the shape's layer has a non-zero EPSG code and the value is non-zero,
		/// and null shown as a dash. Other controls get their field from the control name;
		/// GetFieldEx is tried first and GetField is used when it returns Unassigned.
		/// </summary>
		public void LoadValues()
		{
			int i;
			object o;
			string n;
			string d;
			int idx ;
			DRAROVEL_FieldInfo fi;
			DRAROVEL_ControlAttributes attrExtra = (DRAROVEL_ControlAttributes)this.Parent;
			AttributesPanel.ControlContext ctx = default( AttributesPanel.ControlContext );

			bool isJoin = false;

			System.Windows.Forms.Control l;
			for (i = 0; i <= this.valuesPanel.Controls.Count - 1; i ++)
			{
				l = this.valuesPanel.Controls[i] ;
				ctx.Target = l ;
				if( l is System.Windows.Forms.Label ) continue; // Avoiding labels.  

				
				// Check the Exception conditions first.
				n = l.Name;

				if( IsVirtualField( n ) )
				{
					// Special fields should be read forcefully insted of being loaded from file.
					o = this.shape.GetField( n );

					if( n == "GIS_AREA" && this.shape.Layer.CS.EPSG != 0 && RtlGlobal.VarToDouble(  o ) != 0  )
					{
						o = attrExtra.Units.AsAreal(RtlGlobal.VarToDouble(o), true, "%s2" );
					}
					else if( n == "GIS_LENGTH" && this.shape.Layer.CS.EPSG != 0 && RtlGlobal.VarToDouble(  o ) != 0 )
					{
						o = attrExtra.Units.AsLinear(RtlGlobal.VarToDouble(o), true);
					}
					
					if( RtlGlobal.VarIsNull(o) )
					{
						l.Text = new string('-' , 1 );
					}
					else
					{
						l.Text = RtlGlobal.VarToString( o );
					}
				}
				else
				{
					d = this.GetFieldName( n );
					string formatStr = this.GetValueFormat( n );
					idx = this.ParseFieldIndex( n, ref isJoin );

					o = this.shape.GetFieldEx(d, true);
					if (o == RtlGlobal.Unassigned())
					    o = this.shape.GetField(d);

					// A check box shows null as unchecked; the cast needs the non-null value to be
					// a boxed bool.
					if (l is System.Windows.Forms.CheckBox)
					{
							if (RtlGlobal.VarIsNull(o))
							{
								((System.Windows.Forms.CheckBox)l).Checked = false;
							}
							else
							{
						        ((System.Windows.Forms.CheckBox)l).Checked = (bool)o;
							}
					}
					else if( RtlGlobal.VarIsNull(o) )
					{
						// Null sets empty text, which for a date picker also installs the
						// single-space blank format.
						SetControlText( ref ctx, "");
					}
					else
					{
						if( !isJoin )
						{
							fi = this.layer.FieldInfo( idx );

							// The rule's ValueFormat is applied only to editable fields of an
							// editable parent; integer fields are formatted as Int64, and decimal
							// fields have the value's text parsed to a float first.
							if( ( !attrExtra.ReadOnly && !fi.ReadOnly )
								&& ( formatStr != "" ) )
							{
								if( fi.FieldType == DRAROVEL_FieldType.String )
								{
									SetControlText( ref ctx, RtlGlobal.Format(formatStr, new object[]{ RtlGlobal.VarToString(o) }  ) );
								}
								else if( fi.FieldType == DRAROVEL_FieldType.Number || fi.FieldType == DRAROVEL_FieldType.Float )
								{
									if( fi.Decimal == 0 )
									{
										SetControlText( ref ctx, RtlGlobal.Format(formatStr, new object[]{ RtlGlobal.VarToInt64(o) }  ) );
									}
									else
									{
										SetControlText( ref ctx,  RtlGlobal.Format(formatStr, new object[]{ RtlGlobal.DotStrToFloat(RtlGlobal.VarToString(o)) }  ) );
									}
								}
								else
								{
									SetControlText( ref ctx, RtlGlobal.Format(formatStr, new object[]{ RtlGlobal.VarToString(o) }  ) );
								}

							}
							else if( fi.FieldType == DRAROVEL_FieldType.Date )
							{
								// Dates go through SetControlValue, which restores the real picker
								// format after a blank.
								SetControlValue( ref ctx, o );
							}
							else
							{
								SetControlText( ref ctx, RtlGlobal.VarToString(o) );
							}
						}
						else
						{
							SetControlText( ref ctx, RtlGlobal.VarToString(o) );
						}
					}

					// Editable text boxes are reset to the valid colour, clearing marks from an
					// earlier validation.
					if( ( l is System.Windows.Forms.TextBox )
						&& ( !((System.Windows.Forms.TextBox)l).ReadOnly ) )
					{
						((System.Windows.Forms.TextBox)l).BackColor = WinFormsGlobal.clValid();
					}
				}
			}
		}

		/// <summary>
		/// Writes editable controls back into the shape. A shape whose Uid is not -1 is first
		/// replaced by its MakeEditable result and invalidated at the end. Empty Number or Float
		/// text is stored as DBNull; other text boxes and combo boxes store their text, check boxes
		/// their state, and date pickers their value unless the blank marker format is set, which
		/// leaves the field unchanged. Labels, virtual and read-only fields are skipped.
		/// </summary>
		public void SaveValues()
		{
			int i;
			System.Windows.Forms.Control l;
			DRAROVEL_FieldInfo fi;

			bool isJoin = false;

			if( this.shape.Uid != -1 ) this.shape = this.shape.MakeEditable();

			for( i = 0; i <= this.valuesPanel.Controls.Count - 1; i ++ )
			{
				l = this.valuesPanel.Controls[i] ;

				if( l is System.Windows.Forms.Label ) continue ;

				// Check the Exception conditions first.
				if( this.IsVirtualField( l.Name ) ) continue ;

				fi = this.layer.FieldInfo( this.ParseFieldIndex( l.Name, ref isJoin ) );

				if( fi.ReadOnly ) continue;

				if( l is System.Windows.Forms.TextBox )
				{
					if( ( ( fi.FieldType == DRAROVEL_FieldType.Number ) || ( fi.FieldType == DRAROVEL_FieldType.Float ) )
						&& RtlGlobal.IsStringEmpty( ( (System.Windows.Forms.TextBox)l).Text ) )
					{
						this.shape.SetField( fi.NewName, System.Convert.DBNull ) ;
					}
					else
					{
						this.shape.SetField( fi.NewName, ( (System.Windows.Forms.TextBox)l).Text ) ;
					}
				}
				else if( l is System.Windows.Forms.ComboBox )
				{
					this.shape.SetField( fi.NewName, ( (System.Windows.Forms.ComboBox)l).Text ) ;
				}
				else if( l is System.Windows.Forms.CheckBox )
				{
					this.shape.SetField( fi.NewName, ( (System.Windows.Forms.CheckBox)l).Checked ) ;
				}
				else if( l is System.Windows.Forms.DateTimePicker )
				{
					if( ( (System.Windows.Forms.DateTimePicker)l).CustomFormat != new string( ' ', 1 ) )
					{
						this.shape.SetField( fi.NewName, ( (System.Windows.Forms.DateTimePicker)l).Value ) ;
					}
				}
			}

			if( this.shape.Uid != -1 ) this.shape.Invalidate();
		}

		/// <summary>
		/// Copies each two-column row as caption, tab, value and carriage return, starting after
		/// the header at index 0. It walks namesPanel, so in OneColumn, where that panel stays
		/// empty, nothing is copied. Check boxes are written as 1 or 0, and a date picker row
		/// contributes only its caption and tab.
		/// </summary>
		public void CopyToClipboard()
		{
		    System.Text.StringBuilder sb ;
			if( this.namesPanel.Controls.Count > 1)
			{
				int i;
				sb = new System.Text.StringBuilder();
				try
				{
					for( i = 1; i <= this.namesPanel.Controls.Count - 1; i ++ )
					{
						sb.Append( ( this.namesPanel.Controls[i] as System.Windows.Forms.Label).Text );
						sb.Append( '\t' );

						System.Windows.Forms.Control l;
						l = this.valuesPanel.Controls[i] ;

						if( l is System.Windows.Forms.TextBox )
						{
							sb.Append( ( (System.Windows.Forms.TextBox)l).Text ) ;
						}
						else if( l is System.Windows.Forms.ComboBox )
						{
							sb.Append( ( (System.Windows.Forms.ComboBox)l).Text ) ;
						}
						else if( l is System.Windows.Forms.CheckBox )
						{
							if( ( (System.Windows.Forms.CheckBox)l).Checked ) sb.Append('1');
							else sb.Append( '0' );
						}
						sb.Append( '\r' );
					}

					System.Windows.Forms.Clipboard.SetText( sb.ToString() ) ;
				}
				finally
				{
					// The builder goes through an object temporary for FreeObject's ref parameter,
					// as in the field dialogs.
					object ss = sb;
					RtlGlobal.FreeObject( ref ss );
					sb = (System.Text.StringBuilder)ss;
				}
			}
		}

		/// <summary>
		/// Read-only views of state set by the Build methods; Layer and Shape are null after Clear.
		/// </summary>
		public LorlaRel.NDK.IGIS_Viewer Viewer
		{
			get
			{
				return viewer;
			}
		}


		public LorlaRel.NDK.DRAROVEL_LayerVector Layer
		{
			get
			{
				return layer;
			}
		}

		public string LayerName
		{
			get
			{
				return layerName;
			}
		}

		public LorlaRel.NDK.DRAROVEL_Shape Shape
		{
			get
			{
				return shape;
			}
		}

		public LorlaRel.NDK.WinForms.DRAROVEL_LayoutType LayoutType
		{
			get
			{
				return layoutType;
			}
		}

		/// <summary>
		/// Set by the owner to the screen density; ScaleByPPI reads it when ArrangeControls spaces
		/// and sizes two-column rows.
		/// </summary>
		public int PPI
		{
			get{
				return ppi ; }
			set{
				ppi = value; }
		}

		/// <summary>
		/// Finds the caption of the row under the mouse for the context menu. A label sender gives
		/// its own text, with the OneColumn UID header reduced to the bare UID caption. Any other
		/// sender, such as namesPanel, is resolved by Y: above the control at valuesPanel index 1
		/// means the UID header, otherwise rows are walked adding each value height. Example: first
		/// top 30, heights 20 and 40, Y 65 passes row 1 (50 &lt; 65) and matches row 2 (90 &gt;=
		/// 65). Returns null when Y lies below every row.
		/// </summary>
		internal static string GetFieldNameAtMouse( ref AttributesPanel.MouseContext a )
		{
			int t;
			System.Windows.Forms.Label l;
			System.Windows.Forms.Control c;
			string result=default;

			if( a.Sender is System.Windows.Forms.Label )
			{
				result = ((System.Windows.Forms.Label)a.Sender).Text ;

				if( a.Owner.layoutType == DRAROVEL_LayoutType.OneColumn )
				{
					if( a.Owner.RightToLeft == System.Windows.Forms.RightToLeft.Yes )
					{
						if( result.Contains( " : " + NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_UID )) )
						{
							result = NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_UID ) ;
						    }
					}
					else
					{
						if( result.Contains( NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_UID ) + " : " ) ) 
						{
							result = NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_UID ) ;
						    }
					}

				}

			}
			else
			{
				t = a.Owner.valuesPanel.Controls[1].Top;
				if( a.Args.Y < t )
				{
					result = NdkGlobal._rsrc( NdkGlobal.GIS_RS_ATTRIBUTES_DLG_UID ) ;
				}
				else
				{
					int loopto = a.Owner.namesPanel.Controls.Count - 1;
					for (int i = 1; i <= loopto; i ++ )
					{
						l = a.Owner.namesPanel.Controls[i] as System.Windows.Forms.Label ;
						c = a.Owner.valuesPanel.Controls[i] ;

						if( t + c.Height >= a.Args.Y )
						{
							result = l.Text ;
						    break ;
						}

						t += c.Height ;
					}
				}
			}

			return result ;
		}

		/// <summary>
		/// Returns the statistics box for field b and kind d: on a first build (Init true) it
		/// creates one through AddStatisticsTextBox, on a refresh it searches valuesPanel for a
		/// text box named by GetStatisticsControlName and returns null when none matches.
		/// </summary>
		internal static System.Windows.Forms.TextBox GetStatisticsTextBox(  ref AttributesPanel.StatisticsContext a ,
															int b,
															DRAROVEL_FieldInfo c,
															string d,
															int e )
		{
			int i;
			System.Windows.Forms.Control ctrl;
			System.Windows.Forms.TextBox result;

			if( a.Init )
			{
				result = a.Owner.AddStatisticsTextBox( b, c, d, ref e );
			}
			else
			{
				result = null;
				for( i = 0; i <=  a.Owner.valuesPanel.Controls.Count - 1; i ++ )
				{
					ctrl = a.Owner.valuesPanel.Controls[i];

					if( ( ctrl is System.Windows.Forms.TextBox ) && ( ctrl.Name == a.Owner.GetStatisticsControlName( b, d ) ) )
					{
						result = ctrl as  System.Windows.Forms.TextBox;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Shows text in any kind of control. A combo box selects the first item whose string
		/// equals it and keeps its selection if none does. A date picker is set to the default date
		/// and given a single-space custom format, which blanks its display and serves as the
		/// empty-date marker read by SaveValues and ValidateAll. Other controls take the text
		/// directly.
		/// </summary>
		internal static void SetControlText(  ref AttributesPanel.ControlContext a, string b )
		{
			int i;
			if( a.Target is System.Windows.Forms.ComboBox )
			{
				System.Windows.Forms.ComboBox combo = a.Target as System.Windows.Forms.ComboBox;

				for( i = 0; i <= combo.Items.Count - 1; i ++)
				{
					if( combo.Items[i].ToString() == b )
					{
						combo.SelectedIndex = i;
						break;
					}
				}
			}
			else if( a.Target is System.Windows.Forms.DateTimePicker )
			{
				( a.Target as System.Windows.Forms.DateTimePicker ).Value = RtlGlobal.VarToDateTime( NdkGlobal.GisDefaultField( DRAROVEL_FieldType.Date ) );
				( a.Target as System.Windows.Forms.DateTimePicker ).CustomFormat = new string (' ', 1 );
				a.Target.Text = b;
			}
			else
			{
				a.Target.Text = b;
			}
		}

		/// <summary>
		/// Shows a raw value: a date picker gets the culture date-time format back before its value
		/// is set, undoing the blank marker; a combo box selects the item matching the value's
		/// string form; other controls show VarToString of it.
		/// </summary>
		internal static void SetControlValue( ref AttributesPanel.ControlContext a, object b )
		{
			if( a.Target is System.Windows.Forms.DateTimePicker )
			{
				System.Globalization.DateTimeFormatInfo pi = CultureInfo.CurrentCulture.DateTimeFormat;
				( a.Target as System.Windows.Forms.DateTimePicker ).CustomFormat = pi.ShortDatePattern + " " + pi.LongTimePattern;
				( a.Target as System.Windows.Forms.DateTimePicker ).Value =  RtlGlobal.VarToDateTime(  b ) ;
			}
			else if( a.Target is System.Windows.Forms.ComboBox )
			{
				int i;
				System.Windows.Forms.ComboBox combo = a.Target as System.Windows.Forms.ComboBox ;
				string s = RtlGlobal.VarToString( b );

				for( i = 0; i <= combo.Items.Count - 1; i ++ )
				{
					if( combo.Items[i].ToString() == s )
					{
						combo.SelectedIndex = i;
						break;
					}
				}
			}
			else
			{
				a.Target.Text = RtlGlobal.VarToString( b ) ;
			}
		}
		
		/// <summary>
		/// Bundles the sender, owning panel and mouse arguments so the static GetFieldNameAtMouse
		/// can read the panel's private state.
		/// </summary>
		internal struct MouseContext
		{
			public object Sender;
			public AttributesPanel Owner;
			public System.Windows.Forms.MouseEventArgs Args;
		}
		
		/// <summary>
		/// Carries the create-or-find flag and the owning panel to GetStatisticsTextBox.
		/// </summary>
		internal struct StatisticsContext
		{
			public bool Init;
			public AttributesPanel Owner;
		}
		
		/// <summary>
		/// Wraps the control being filled by SetControlText and SetControlValue.
		/// </summary>
		internal struct ControlContext
		{
			public System.Windows.Forms.Control Target;
		}
	}
}
