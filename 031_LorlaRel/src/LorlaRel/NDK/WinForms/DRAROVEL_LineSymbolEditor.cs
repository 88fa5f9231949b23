/*
 * Provides a modal editor for line-symbol code: one command per line in an upper-cased text box,
 * with a live preview drawn on sample lines. Each edit restarts a 500 ms timer, and parseCode then
 * runs the parser on each line. It reports the first error in a clickable label, appends a closing
 * bracket when the code is left open, and otherwise applies the joined code as the symbol of three
 * preview sections. The Symbol property converts between the stored string and the text box:
 * setSymbol expands it into lines, and getSymbol compacts each line and joins them. Code also
 * comes from the command buttons, the three wizard combo boxes and .sym files. initControls builds
 * the controls; doAfterInitForm then builds the preview layers that parseCode depends on and
 * schedules the first parse.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using LorlaRel.RTL;

#pragma warning disable 649, 1591, CA1707, SA1300

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// Modal form for Symbol Editor.
	/// </summary>
	public class DRAROVEL_LineSymbolEditor : DRAROVEL_ModalForm
	{
		/// <summary>
		/// Factory that reports DRAROVEL_LineSymbolEditor as its actual type and creates new
		/// instances, with or without the sizeable flag; GetMetaClass returns the shared Instance.
		/// </summary>
		public class MetaClass : DRAROVEL_ModalForm.MetaClass 
		{
			/// <summary>
			/// Single shared factory object, created once when the type is initialised and returned
			/// by GetMetaClass.
			/// </summary>
			public static readonly DRAROVEL_LineSymbolEditor.MetaClass Instance = new DRAROVEL_LineSymbolEditor.MetaClass() ;
			
			protected internal MetaClass(  ) 
			{
			}
			
			static MetaClass(  ) 
			{
			}
			
			public override Type ActualType() => typeof( DRAROVEL_LineSymbolEditor ) ;

			public override Object @new() => new DRAROVEL_LineSymbolEditor(  );
			
			public override Object @new( bool _sizeable ) => new DRAROVEL_LineSymbolEditor( _sizeable );
			
		}

		/// <summary>
		/// All controls below are created in initControls; none of them exist before that call.
		/// </summary>
		internal System.Windows.Forms.Panel pnlMain;
		internal System.Windows.Forms.Panel pnlCommands;
		internal System.Windows.Forms.Splitter splitterCommands;
		internal System.Windows.Forms.Panel pnlRight;
		internal System.Windows.Forms.Button btnOpen;
		internal System.Windows.Forms.Button btnSaveAs;
		internal System.Windows.Forms.Label lblCommands;
		internal System.Windows.Forms.Button btnGoto;
		internal System.Windows.Forms.Button btnMove;
		internal System.Windows.Forms.Button btnForEnd;
		internal System.Windows.Forms.Button btnDraw;
		internal System.Windows.Forms.Button btnLine;
		internal System.Windows.Forms.Button btnOutline;
		internal System.Windows.Forms.Button btnFill;
		internal System.Windows.Forms.Button btnWidth;
		internal System.Windows.Forms.Button btnColor;
		internal System.Windows.Forms.Label lblUnitSymbols;
		internal System.Windows.Forms.Label lblUnits;
		internal System.Windows.Forms.Label lblPreview;
		internal DRAROVEL_ViewerWnd gisPreview;
		internal System.Windows.Forms.Splitter splitterPreview;
		internal System.Windows.Forms.Label lblWizard;
		internal System.Windows.Forms.Panel pnlWizard;
		internal System.Windows.Forms.ComboBox cmbWizardLeft;
		internal System.Windows.Forms.ComboBox cmbWizardMiddle;
		internal System.Windows.Forms.ComboBox cmbWizardRight;
		internal System.Windows.Forms.Button btnApply;
		internal System.Windows.Forms.Label lblCode;
		internal System.Windows.Forms.TextBox txtCode;
		internal System.Windows.Forms.Label lblError;
		/// <summary>
		/// One-shot debounce timer for parsing: doCodeChange restarts it on every edit, and
		/// doParseTimer disables it after a single parse.
		/// </summary>
		internal System.Windows.Forms.Timer tmrParse;
		/// <summary>
		/// One-shot debounce timer for resizing: doFormResize restarts it, and doResizeTimer refits
		/// the preview once the resizing stops.
		/// </summary>
		internal System.Windows.Forms.Timer tmrResize;
		internal System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// Both layers are built by prepareLayers and hold the same three sample lines. The
		/// skeleton draws them in light gray, and the symbol layer draws them with the edited
		/// symbol.
		/// </summary>
		internal DRAROVEL_LayerVector layerSkeleton ;
		internal DRAROVEL_LayerVector layerSymbol ;
		/// <summary>
		/// Name of the symbol in use before parseCode assigns a new one, so it can be restored if
		/// building the new symbol throws.
		/// </summary>
		internal System.String oldSymbolName ;
		/// <summary>
		/// Set by parseCode when a line fails to parse; the error label's click and hover handlers
		/// do nothing while it is false.
		/// </summary>
		internal bool hasError ;
		/// <summary>
		/// After parseCode, holds the error position as an offset in the whole text, not in the
		/// line, so doErrorClick can pass it straight to SelectionStart.
		/// </summary>
		internal int errorStart ;
		internal int errorLength ;
		/// <summary>
		/// Reading returns the compact form built by getSymbol, and writing fills the text box
		/// through setSymbol.
		/// </summary>
		public System.String Symbol {
			get {
				return getSymbol();
			}
			set {
				setSymbol( value );
			}
		}
		/// <summary>
		/// Builds the stored form by compacting each text-box line with the parser and joining the
		/// results with no separator. An empty text box yields an empty string.
		/// </summary>
		internal System.String getSymbol (  ) 
		{
			System.Text.StringBuilder sym = new System.Text.StringBuilder(  ) ;
			DRAROVEL_LineSymbolParser parser = new DRAROVEL_LineSymbolParser(  ) ;
			try
			{
				for (int i = 0, ic = txtCode.Lines.Length - 1; i <= ic; i++)
				{
					System.String line = txtCode.Lines[i] ;
					line = parser.Compactify( line ) ;
					sym.Append( line ) ;
				}
				return sym.ToString(  );
			}
			finally
			{
				// Both helpers are released in finally, so they are freed even when Compactify
				// throws; the string is built before the builder is freed.
				object obj = parser ;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
				obj = sym ;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
			}
		}

		/// <summary>
		/// Expands a compact symbol string into the editable multi-line text. A null or empty
		/// string just clears the box and creates no parser.
		/// </summary>
		internal void setSymbol ( System.String path ) 
		{
			if ( ( path == null ? 0 : path.Length ) == 0 )
			{
				txtCode.Text = "";
				return;
			}

			DRAROVEL_LineSymbolParser parser = new DRAROVEL_LineSymbolParser(  ) ;
			try
			{
				// Assigning Text raises TextChanged when the text changes, which schedules a parse
				// and a preview refresh through doCodeChange.
				txtCode.Text = parser.Expand( path );
			}
			finally
			{
				object obj = parser ;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
			}
		}

		/// <summary>
		/// Each command button inserts a template and places the caret just after its first '?'
		/// placeholder. For "GOTO(?)" the '?' is at index 5, so an offset of 6 leaves the caret
		/// between it and ')'.
		/// </summary>
		internal void doGotoClick ( System.Object sender, EventArgs e ) 
		{
			appendText( "GOTO(?)", 6 );
		}

		internal void doMoveClick ( System.Object sender, EventArgs e ) 
		{
			appendText( "MOVE(? ?)", 6 );
		}

		/// <summary>
		/// In "FOR(?)END()" the first '?' is at index 4, so an offset of 5 leaves the caret after
		/// it.
		/// </summary>
		internal void doForEndClick ( System.Object sender, EventArgs e ) 
		{
			appendText( "FOR(?)END()", 5 );
		}

		internal void doDrawClick ( System.Object sender, EventArgs e ) 
		{
			appendText( "DRAW(? ?)", 6 );
		}

		internal void doLineClick ( System.Object sender, EventArgs e ) 
		{
			appendText( "LINE(?)", 6 );
		}

		/// <summary>
		/// In "OUTLINE(? ? ? ?)" the first '?' is at index 8, so the offset is 9.
		/// </summary>
		internal void doOutlineClick ( System.Object sender, EventArgs e ) 
		{
			appendText( "OUTLINE(? ? ? ?)", 9 );
		}

		internal void doFillClick ( System.Object sender, EventArgs e ) 
		{
			appendText( "FILL(? ? ? ? ? ?)", 6 );
		}

		/// <summary>
		/// WIDTH and COLOR have five-letter names, so their first '?' is at index 6 and the offset
		/// is 7.
		/// </summary>
		internal void doWidthClick ( System.Object sender, EventArgs e ) 
		{
			appendText( "WIDTH(?)", 7 );
		}

		internal void doColorClick ( System.Object sender, EventArgs e ) 
		{
			appendText( "COLOR(?,?,?)", 7 );
		}

		/// <summary>
		/// Replaces the editor text with the lines of a chosen .sym file. Nothing changes if the
		/// dialog is cancelled.
		/// </summary>
		internal void doOpenClick ( System.Object sender, EventArgs e ) 
		{
			OpenFileDialog dlg = new OpenFileDialog(  ) ;

			try
			{
				dlg.Filter = "Symbol file (*.sym)|*.sym";
				dlg.DefaultExt = "sym";

				if ( dlg.ShowDialog(  ) == DialogResult.OK )
				{
					// The box is cleared before reading, so the file replaces the text instead of
					// adding to it.
					txtCode.Clear(  );

					System.IO.StreamReader file = new System.IO.StreamReader( dlg.FileName ) ;
					try
					{
						while ( ! file.EndOfStream )
						{
							// Each line is appended with a CRLF, so the box keeps the file's line
							// structure. Every append raises TextChanged, but the debounce timer
							// ensures the text is parsed only once, after loading ends.
							txtCode.AppendText( file.ReadLine(  ) );
							txtCode.AppendText( "\r\n" );
						}
					}
					finally
					{
						object obj = file ;
						LorlaRel.RTL.__Global.FreeObject( ref obj );
					}
				}
			}
			finally
			{
				object obj = dlg ;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
			}
		}

		/// <summary>
		/// Writes every text-box line to the chosen file, each ending in CRLF, so the last line
		/// also ends with a line break.
		/// </summary>
		internal void doSaveAsClick ( System.Object sender, EventArgs e ) 
		{			 		
			SaveFileDialog dlg = new SaveFileDialog(  ) ;

			try
			{
				dlg.Filter = "Symbol file (*.sym)|*.sym";
				dlg.DefaultExt = "sym";

				if ( dlg.ShowDialog(  ) == DialogResult.OK )
				{
					System.IO.StreamWriter file = new System.IO.StreamWriter( dlg.FileName ) ;
					try
					{
						for (int i = 0, ic = txtCode.Lines.Length - 1; i <= ic; i++)
						{
							file.Write( txtCode.Lines[ i ] );
							file.Write( "\r\n" );
						}
						;
					}
					finally
					{
						object obj = file ;
						LorlaRel.RTL.__Global.FreeObject( ref obj );
					}
				}
			}
			finally
			{
				object obj = dlg ;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
			}
		}

		/// <summary>
		/// Replaces the editor text with the code built from the three wizard combo boxes.
		/// </summary>
		internal void doApplyClick ( System.Object sender, EventArgs e ) 
		{
			// Clearing first raises TextChanged, and assigning the expanded text below raises it
			// again; only one parse follows, because of the debounce timer.
			txtCode.Clear(  );
			int s1 = cmbWizardLeft.SelectedIndex ;
			int s2 = cmbWizardMiddle.SelectedIndex ;
			int s3 = cmbWizardRight.SelectedIndex ;

			// W944 is called on the middle combo box with the selected indexes of all three boxes.
			// Its string result is expanded into lines in the same way as setSymbol.
			System.String exp = ( cmbWizardMiddle as Internal.emi ).W944( s1, s2, s3 ) ;

			DRAROVEL_LineSymbolParser parser = new DRAROVEL_LineSymbolParser(  ) ;
			try
			{
				txtCode.Text = parser.Expand( exp );
			}
			finally
			{
				object obj = parser ;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
			}
		}

		/// <summary>
		/// Upper-cases ASCII letters as they are typed: codes 97 to 122 are 'a' to 'z', and
		/// subtracting 32 gives the capital. For example, 'g' (103) becomes 'G' (71). Other
		/// characters, including accented letters, pass through unchanged.
		/// </summary>
		internal void doCodeKeyPress ( System.Object sender, KeyPressEventArgs e ) 
		{
			System.Int32 charKey = e.KeyChar;
			if ( ( charKey >= 97 ) && ( charKey <= 122 ) )
				e.KeyChar = (char)( charKey - 32 );
		}

		/// <summary>
		/// Disabling and then enabling the timer restarts its 500 ms interval, so a burst of
		/// keystrokes produces a single parse 500 ms after the last one.
		/// </summary>
		internal void doCodeChange ( System.Object sender, EventArgs e ) 
		{
			tmrParse.Enabled = false;
			tmrParse.Enabled = true;
		}

		internal void doParseTimer ( System.Object sender, EventArgs e ) 
		{
			parseCode(  );
			// The timer is disabled after parsing, so it fires only once per burst of edits. It
			// also cancels any restart caused by text that parseCode itself changed.
			tmrParse.Enabled = false;
		}

		/// <summary>
		/// Selects the text span of the last parse error. It uses the absolute offset that
		/// parseCode computed, so it works for any line.
		/// </summary>
		internal void doErrorClick ( System.Object sender, EventArgs e ) 
		{
			if ( ! hasError )
				return;

			txtCode.SelectionStart = errorStart;
			txtCode.SelectionLength = errorLength;
		}

		internal void doErrorMouseEnter ( System.Object sender, EventArgs e ) 
		{
			if ( ! hasError )
				return;

			lblError.Cursor = Cursors.Hand;
			// A new Font is created from the current name and size, so only the underline style
			// changes between hover and leave.
			lblError.Font = new Font( lblError.Font.Name, lblError.Font.Size, FontStyle.Underline );
		}

		internal void doErrorMouseLeave ( System.Object sender, EventArgs e ) 
		{
			if ( ! hasError )
				return;

			lblError.Cursor = Cursors.Default;
			lblError.Font = new Font( lblError.Font.Name, lblError.Font.Size, FontStyle.Regular );
		}

		/// <summary>
		/// Resize events arrive continuously while dragging, so the real work is deferred to
		/// doResizeTimer 500 ms after the last one.
		/// </summary>
		internal void doFormResize ( System.Object sender, EventArgs e ) 
		{
			tmrResize.Enabled = false;
			tmrResize.Enabled = true;
		}

		/// <summary>
		/// I940 is called on the middle combo box before the preview is refitted to its full extent
		/// for the new size.
		/// </summary>
		internal void doResizeTimer ( System.Object sender, EventArgs e ) 
		{
			( cmbWizardMiddle as Internal.emi ).I940(  );
			gisPreview.FullExtent(  );
			tmrResize.Enabled = false;
		}

		/// <summary>
		/// Shared by both splitters: moving either one changes the size of the viewer, so its
		/// extent is refitted.
		/// </summary>
		internal void doSplitterMoved ( System.Object sender, SplitterEventArgs e ) 
		{
			gisPreview.FullExtent(  );
		}

		/// <summary>
		/// Builds the preview: three identical zig-zag polylines are placed in two layers, and each
		/// line gets its own params section selected by its shape uid. Must run before parseCode,
		/// which reads ParamsList entries 0 to 2 of layerSymbol.
		/// </summary>
		internal void prepareLayers (  ) 
		{
			layerSkeleton = new DRAROVEL_LayerVector(  );
			layerSkeleton.Name = "SKELETON";
			layerSkeleton.Open(  );
			layerSymbol = new DRAROVEL_LayerVector(  );
			layerSymbol.Name = "LAYER";
			layerSymbol.Open(  );

			// The loop runs from 0 to layer_no inclusive, so it creates three sample lines, for i
			// = 0, 1 and 2.
			int layer_no = 2 ;
			for (int i = 0, ic = layer_no; i <= ic; i++)
			{
				// Eight points zig-zag from x = -6 to x = 6 between y offsets of +0.5 and -0.5.
				// Each line is shifted down by 1.6 times i, so the third line runs around y =
				// -3.2.
				DRAROVEL_Shape shp = new DRAROVEL_ShapeArc( DRAROVEL_DimensionType.XY ) ;
				try
				{
					shp.AddPart(  ) ;
					shp.AddPoint( LorlaRel.NDK.__Global.GisPoint( -6.0, 0.0 - 1.6 * i ) ) ;
					shp.AddPoint( LorlaRel.NDK.__Global.GisPoint( -4.0, 0.0 - 1.6 * i ) ) ;
					shp.AddPoint( LorlaRel.NDK.__Global.GisPoint( -3.0, 0.5 - 1.6 * i ) ) ;
					shp.AddPoint( LorlaRel.NDK.__Global.GisPoint( -1.0, -0.5 - 1.6 * i ) ) ;
					shp.AddPoint( LorlaRel.NDK.__Global.GisPoint( 1.0, 0.5 - 1.6 * i ) ) ;
					shp.AddPoint( LorlaRel.NDK.__Global.GisPoint( 3.0, -0.5 - 1.6 * i ) ) ;
					shp.AddPoint( LorlaRel.NDK.__Global.GisPoint( 4.0, 0.0 - 1.6 * i ) ) ;
					shp.AddPoint( LorlaRel.NDK.__Global.GisPoint( 6.0, 0.0 - 1.6 * i ) );

					// The same shape is added to both layers, and the uid of the returned shape is
					// used for the section query. The local shp is freed in finally after both
					// AddShape calls.
					DRAROVEL_Shape newshp = layerSkeleton.AddShape( shp ) ; 

					// A section is added only for i above 0. The loop therefore ends with the
					// initial section plus two added ones, which parseCode indexes as 0 to 2.
					if ( i > 0 )
						layerSkeleton.ParamsList.Add(  );
					// The query matches only the shape just added, so each line is drawn with its
					// own section. For example, a shape with uid 3 gets the query "( GIS_UID = 3
					// )".
					layerSkeleton.Params.Query = @"( GIS_UID = " + LorlaRel.RTL.__Global.IntToStr( newshp.Uid ) + " )";
					layerSkeleton.Params.Line.Color = DRAROVEL_Color.LightGray;
					// Widths run -1, -2 and -3 for the three lines, so each sample line uses a
					// different width.
					layerSkeleton.Params.Line.Width = -1 - i;

					newshp = layerSymbol.AddShape( shp );

					if ( i > 0 )
						layerSymbol.ParamsList.Add(  );
					layerSymbol.Params.Query = @"( GIS_UID = " + LorlaRel.RTL.__Global.IntToStr( newshp.Uid ) + " )";
					// The symbol layer starts with the symbol prepared from "&". parseCode later
					// replaces it with the edited code.
					layerSymbol.Params.Line.Symbol = LorlaRel.NDK.__Global.SymbolList(  ).Prepare ( @"&" );
					layerSymbol.Params.Line.Width = -1 - i;
				}
				finally
				{
					object obj = shp ;
					LorlaRel.RTL.__Global.FreeObject( ref obj );
				}
			}
			// The skeleton layer is added before the symbol layer, then the extent is recalculated
			// and the view zoomed to fit both.
			gisPreview.Add( layerSkeleton );
			gisPreview.Add( layerSymbol );
			gisPreview.RecalcExtent(  );
			gisPreview.FullExtent(  );
		}

		/// <summary>
		/// Validates the editor text line by line and updates the error label and OK button. When
		/// the code parses and is closed, it applies the code to the preview. There are three
		/// outcomes: stop at the first error, append a missing ")" and stop, or rebuild the preview
		/// symbol.
		/// </summary>
		internal void parseCode (  ) 
		{
			DRAROVEL_LineSymbolParser ls = new DRAROVEL_LineSymbolParser(  ) ;
			System.String num = "" ;
			// num stays empty unless an error is found, so on success the finally block clears the
			// error label.
			hasError = false;

			try
			{
				for (int i = 0, ic = txtCode.Lines.Length - 1; i <= ic; i++)
				{
					System.String line = txtCode.Lines[i];
					// Parse reports the error column within the line through errorStart and
					// errorLength. The same parser instance is fed every line in order, so its
					// state carries from line to line.
					if ( ! ls.Parse( line, ref errorStart, ref errorLength ) )
					{
						// Converts the column to an offset in the whole text by adding each
						// earlier line's length plus 2 for its CRLF. For example, after a
						// 7-character first line, an error at column 3 of the second line becomes
						// offset 12.
						int curr_col = 0 ;
						for (int j = 0, jc = i - 1; j <= jc; j++)
						{
							curr_col += ( txtCode.Lines[j] == null ? 0 : txtCode.Lines[j].Length ) + 2;
						}

						// The failing fragment is cut from the line using the column before it is
						// shifted, then inserted into the generic error message shown in lblError.
						num = LorlaRel.RTL.__Global.Copy( line, errorStart, errorLength );
						num = LorlaRel.RTL.__Global.Format( LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LS_ERR_GENERIC ), new object[] { num } );
						errorStart += curr_col;
						hasError = true;

						// Returning here skips the preview update, so the preview keeps the last
						// valid symbol. The finally block still colours the label and disables OK.
						return;
					}
				}

				// If every line parsed but the code is left open, one ")" is appended to the last
				// line instead of applying the code.
				if ( ! ls.IsClosed(  ) )
				{
					tmrParse.Enabled = false;
					int start = txtCode.SelectionStart;
					int length = txtCode.SelectionLength;
					System.String[] lines = txtCode.Lines;
					// Assigning Lines rewrites the whole text and would move the caret, so the
					// selection saved above is restored afterwards.
					lines[lines.Length - 1] += ")";
					txtCode.Lines = lines;
					txtCode.SelectionStart = start;
					txtCode.SelectionLength = length;
					return;
				}
			}
			finally
			{
				// Runs on every outcome, including the error return and the auto-close return: the
				// label is shown in red only for errors and in the normal text colour otherwise.
				if ( hasError )
					lblError.ForeColor = System.Drawing.Color.Red;
				else
					lblError.ForeColor = SystemColors.WindowText;
				lblError.Text = num;
				// OK is enabled only when there is no error and the text is not blank after
				// trimming, so an empty symbol cannot be confirmed.
				btnOK.Enabled = ! ( hasError || ( LorlaRel.RTL.__Global.Trim( txtCode.Text ) == null ? 0 : LorlaRel.RTL.__Global.Trim( txtCode.Text ).Length ) == 0 );
				object obj = ls ;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
			}
			// The code is valid at this point. The trimmed lines are joined with no separator into
			// the expression passed to DRAROVEL_SymbolLineEx.
			System.Text.StringBuilder sb = new System.Text.StringBuilder() ;
			System.String exp = "" ;
			try
			{
				for (int i = 0, ic = txtCode.Lines.Length - 1; i <= ic; i++)
				{
					sb.Append( LorlaRel.RTL.__Global.Trim( txtCode.Lines[i] ) );
				}

				exp = sb.ToString(  );
			}
			finally
			{
				object obj = sb ;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
			}
			// Records the current symbol's name before replacing it, so the catch block can
			// restore it.
			oldSymbolName = ( ( layerSymbol.Params.Line.Symbol as DRAROVEL_SymbolLineEx ).Name );
			try
			{
				// Indexes 0 to 2 are the three sections created by prepareLayers; the bound must
				// match that loop.
				for (int i = 0, ic = 2; i <= ic; i++)
					( layerSymbol.ParamsList[i] as DRAROVEL_ParamsSectionVector ).Line.Symbol = new DRAROVEL_SymbolLineEx( exp );
			}
			catch ( System.Exception ) 
			{
				// If constructing a symbol from the expression throws, every section is reset to a
				// symbol rebuilt from the previous name, so the preview keeps drawing.
				for (int i = 0, ic = 2; i <= ic; i++)
					( layerSymbol.ParamsList[i] as DRAROVEL_ParamsSectionVector ).Line.Symbol = new DRAROVEL_SymbolLineEx( oldSymbolName );
			}

			// Refits the view so the redrawn lines are fully visible.
			gisPreview.FullExtent(  );
		}

		/// <summary>
		/// Replaces the current selection, or inserts at the caret, with txt. The caret is then
		/// placed offset characters after where the insertion started, with nothing selected.
		/// </summary>
		internal void appendText ( System.String txt, System.Int32 offset ) 
		{
			System.Int32 s = txtCode.SelectionStart;
			txtCode.SelectedText = txt;
			System.Int32 cpos = offset ;
			txtCode.Focus(  );
			// s is read before SelectedText is assigned, so the caret position counts from the
			// start of the inserted template and not from its end.
			txtCode.SelectionStart = s + cpos;
			txtCode.SelectionLength = 0;
		}

		/// <summary>
		/// Sets the icon, the localised caption and a client size of 640 by 480, scaled by ppiFix
		/// for the screen DPI.
		/// </summary>
		protected internal override  void initForm(  )

		{
			Icon = RTL.__Global.GetApplicationIcon(  );
			Name = "DRAROVEL_LineSymbolEditor";
			Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LS_FRM_CAPTION );
			ClientSize = new Size(ppiFix(640),ppiFix(480));
		}

		/// <summary>
		/// Creates and lays out every control and wires its handlers. The command panel sits on one
		/// side and the right panel holds preview, wizard, code and error label; the button row is
		/// at the bottom.
		/// </summary>
		protected internal override  void initControls(  )

		{
			// aa anchors on all four sides and ab on left, right and top. cn and lt are mirrored
			// for right-to-left layouts, so the bottom buttons and the Apply button stick to the
			// correct side.
			System.Windows.Forms.AnchorStyles aa, ab, cn, lt ;
			aa = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			ab = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;

			if ( RightToLeft == System.Windows.Forms.RightToLeft.Yes )
			{
				cn = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
				lt = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			}
			else
			{
				cn = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
				lt = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			}

			// The parse timer is created disabled; only doCodeChange starts it.
			tmrParse = new System.Windows.Forms.Timer();
			tmrParse.Interval = 500;
			tmrParse.Enabled = false;
			tmrParse.Tick += doParseTimer;

			tmrResize = new System.Windows.Forms.Timer();
			tmrResize.Interval = 500;
			tmrResize.Enabled = false;
			tmrResize.Tick += doResizeTimer;

			toolTip = new System.Windows.Forms.ToolTip();
			btnOpen = new System.Windows.Forms.Button();
			Controls.Add(btnOpen);
			btnOpen.Height = ppiFix(25);
			// Bottom-row buttons sit 4 scaled pixels above the client bottom. Each is chained to
			// the previous one through PlaceControl: Open, Save As and Help with positive offsets,
			// Cancel and OK with negative ones.
			btnOpen.Top = ClientRectangle.Height - btnOpen.Height - ppiFix(4);
			__Global.PlaceControl( RightToLeft, null, btnOpen, ppiFix(   4), ppiFix( 75) );
			btnOpen.Anchor = cn;
			btnOpen.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LS_BTN_OPEN );
			btnOpen.TabIndex = 0;
			btnOpen.Click += doOpenClick;
			btnSaveAs = new System.Windows.Forms.Button();
			Controls.Add(btnSaveAs);
			btnSaveAs.Height = ppiFix(25);
			btnSaveAs.Top = ClientRectangle.Height - btnSaveAs.Height - ppiFix(4);
			__Global.PlaceControl( RightToLeft, btnOpen, btnSaveAs, ppiFix(   4), ppiFix( 75) );
			btnSaveAs.Anchor = cn;
			btnSaveAs.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LS_BTN_SAVE_AS );
			btnSaveAs.TabIndex = 1;
			btnSaveAs.Click += doSaveAsClick;
			btnCancel.Height = ppiFix(25);
			btnCancel.Top = ClientRectangle.Height - btnCancel.Height - ppiFix(4);
			__Global.PlaceControl( RightToLeft, null, btnCancel, -ppiFix( 4), ppiFix( 75) );
			btnCancel.TabIndex = 4;
			btnOK.Height = ppiFix(25);
			btnOK.Top = ClientRectangle.Height - btnOK.Height - ppiFix(4);
			__Global.PlaceControl( RightToLeft, btnCancel, btnOK, -ppiFix(4), ppiFix( 75) );
			btnOK.TabIndex = 3;
			// OK stays disabled until parseCode finds valid, non-blank code.
			btnOK.Enabled = false;
			// Help is shown only when a help handler is set; Execute applies the same rule again
			// after setting its handler.
			btnHelp.Visible = helpEvent != null;
			btnHelp.Height = ppiFix(25);
			btnHelp.Top = ClientRectangle.Height - btnHelp.Height - ppiFix(4);
			__Global.PlaceControl( RightToLeft, btnSaveAs, btnHelp, ppiFix(4), ppiFix( 75) );
			btnHelp.TabIndex = 2;
			pnlMain = new System.Windows.Forms.Panel();
			Controls.Add(pnlMain);
			pnlMain.Left = 0;
			pnlMain.Top = 0;
			pnlMain.Width = ClientRectangle.Width;
			// The main panel takes the full width and all the height except the bottom button row
			// plus a 10 scaled pixel gap.
			pnlMain.Height = ClientRectangle.Height - btnCancel.Height - ppiFix(10);
			pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
			pnlMain.Anchor = aa;
			pnlMain.TabIndex = 5;
			pnlCommands = new System.Windows.Forms.Panel();
			splitterCommands = new System.Windows.Forms.Splitter();
			pnlRight = new System.Windows.Forms.Panel();
			// WinForms docks the last-added control first, so pnlCommands is added last to take
			// the side edge before the splitter, and pnlRight fills what remains.
			pnlMain.Controls.Add(pnlRight);
			pnlMain.Controls.Add(splitterCommands);
			pnlMain.Controls.Add(pnlCommands);
			pnlCommands.Top = 0;
			// The command panel is docked left, or right in right-to-left layouts, so the command
			// list follows the reading direction.
			__Global.PlaceControl( RightToLeft, null, pnlCommands, 0, ppiFix(112) );
			if ( RightToLeft == System.Windows.Forms.RightToLeft.Yes )
			{
				pnlCommands.Dock = System.Windows.Forms.DockStyle.Right;
			}
			else
			{
				pnlCommands.Dock = System.Windows.Forms.DockStyle.Left;
			}
			pnlCommands.BorderStyle = System.Windows.Forms.BorderStyle.None;
			pnlCommands.TabIndex = 0;
			__Global.PlaceControl( RightToLeft, pnlCommands, splitterCommands, 8, splitterCommands.Width );
			splitterCommands.SplitterMoved += doSplitterMoved;
			pnlRight.Top = 0;
			__Global.PlaceControl( RightToLeft, pnlCommands, pnlRight, ppiFix( 122), ppiFix( 132) );
			
			pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlRight.BorderStyle = System.Windows.Forms.BorderStyle.None;
			pnlRight.TabIndex = 1;

			// Running y position used to stack the command label, buttons and unit labels down the
			// command panel, each starting at the previous one's bottom.
			System.Int32 _dlgUnitsY = 0 ;
			lblCommands = new System.Windows.Forms.Label();
			pnlCommands.Controls.Add(lblCommands);
			lblCommands.AutoSize = false;
			lblCommands.Top = _dlgUnitsY;		
			lblCommands.Height = ppiFix(20);
			__Global.PlaceControl( RightToLeft, null, lblCommands, ppiFix(   4), pnlCommands.Width );
			lblCommands.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			lblCommands.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LS_LBL_COMMANDS );
			_dlgUnitsY = lblCommands.Top + lblCommands.Height;

			btnGoto= new System.Windows.Forms.Button();
			pnlCommands.Controls.Add(btnGoto);
			btnGoto.Top = _dlgUnitsY;
			btnGoto.Height = ppiFix(25);
			__Global.PlaceControl( RightToLeft, null, btnGoto, ppiFix(   4), pnlCommands.Width - ppiFix(8) );
			btnGoto.Anchor = ab;
			btnGoto.Font = new System.Drawing.Font( "Courier New", 9 );
			// Command labels are padded with trailing spaces to ten characters and drawn in the
			// fixed-pitch Courier New font.
			btnGoto.Text = "GOTO      ";
			btnGoto.Click += doGotoClick;
			toolTip.SetToolTip( btnGoto, __Global.ExtractLF( LorlaRel.NDK.__Global.GIS_RS_LS_CMD_GOTO_HINT ));

			_dlgUnitsY = btnGoto.Top + btnGoto.Height;
			btnMove= new System.Windows.Forms.Button();
			pnlCommands.Controls.Add(btnMove);
			btnMove.Top = _dlgUnitsY;
			btnMove.Height = ppiFix(25);
			__Global.PlaceControl( RightToLeft, null, btnMove, ppiFix(   4), pnlCommands.Width - ppiFix(8) );
			btnMove.Anchor = ab;
			btnMove.Font = new System.Drawing.Font( "Courier New", 9 );
			btnMove.Text = "MOVE      ";
			btnMove.Click += doMoveClick;
			toolTip.SetToolTip( btnMove, __Global.ExtractLF( LorlaRel.NDK.__Global.GIS_RS_LS_CMD_MOVE_HINT ));

			_dlgUnitsY = btnMove.Top + btnMove.Height;
			btnForEnd= new System.Windows.Forms.Button();
			pnlCommands.Controls.Add(btnForEnd);
			btnForEnd.Top = _dlgUnitsY;
			btnForEnd.Height = ppiFix(25);
			__Global.PlaceControl( RightToLeft, null, btnForEnd, ppiFix(   4), pnlCommands.Width - ppiFix(8) );
			btnForEnd.Anchor = ab;
			btnForEnd.Font = new System.Drawing.Font( "Courier New", 9 );
			btnForEnd.Text = "FOR-END   ";
			btnForEnd.Click += doForEndClick;
			// The FOR-END hint joins the FOR and END hint constants with "\n\r" before passing the
			// result to ExtractLF.
			toolTip.SetToolTip( btnForEnd, __Global.ExtractLF( LorlaRel.NDK.__Global.GIS_RS_LS_CMD_FOR_HINT + "\n\r" + LorlaRel.NDK.__Global.GIS_RS_LS_CMD_END_HINT ));

			_dlgUnitsY = btnForEnd.Top + btnForEnd.Height;
			btnDraw= new System.Windows.Forms.Button();
			pnlCommands.Controls.Add(btnDraw);
			btnDraw.Top = _dlgUnitsY;
			btnDraw.Height = ppiFix(25);
			__Global.PlaceControl( RightToLeft, null, btnDraw, ppiFix(   4), pnlCommands.Width - ppiFix(8) );
			btnDraw.Anchor = ab;
			btnDraw.Font = new System.Drawing.Font( "Courier New", 9 );
			btnDraw.Text = "DRAW      ";
			btnDraw.Click += doDrawClick;
			toolTip.SetToolTip( btnDraw, __Global.ExtractLF( LorlaRel.NDK.__Global.GIS_RS_LS_CMD_DRAW_HINT));

			_dlgUnitsY = btnDraw.Top + btnDraw.Height;
			btnLine= new System.Windows.Forms.Button();
			pnlCommands.Controls.Add(btnLine);
			btnLine.Top = _dlgUnitsY;
			btnLine.Height = ppiFix(25);
			__Global.PlaceControl( RightToLeft, null, btnLine, ppiFix(   4), pnlCommands.Width - ppiFix(8) );
			btnLine.Anchor = ab;
			btnLine.Font = new System.Drawing.Font( "Courier New", 9 );
			btnLine.Text = "LINE      ";
			btnLine.Click += doLineClick;
			toolTip.SetToolTip( btnLine, __Global.ExtractLF( LorlaRel.NDK.__Global.GIS_RS_LS_CMD_LINE_HINT));

			_dlgUnitsY = btnLine.Top + btnLine.Height;
			btnOutline= new System.Windows.Forms.Button();
			pnlCommands.Controls.Add(btnOutline);
			btnOutline.Top = _dlgUnitsY;
			btnOutline.Height = ppiFix(25);
			__Global.PlaceControl( RightToLeft, null, btnOutline, ppiFix(   4), pnlCommands.Width - ppiFix(8) );
			btnOutline.Anchor = ab;
			btnOutline.Font = new System.Drawing.Font( "Courier New", 9 );
			btnOutline.Text = "OUTLINE   ";
			btnOutline.Click += doOutlineClick;
			toolTip.SetToolTip( btnOutline, __Global.ExtractLF( LorlaRel.NDK.__Global.GIS_RS_LS_CMD_OUTLINE_HINT));

			_dlgUnitsY = btnOutline.Top + btnOutline.Height;
			btnFill= new System.Windows.Forms.Button();
			pnlCommands.Controls.Add(btnFill);
			btnFill.Top = _dlgUnitsY;
			btnFill.Height = ppiFix(25);
			__Global.PlaceControl( RightToLeft, null, btnFill, ppiFix(   4), pnlCommands.Width - ppiFix(8) );
			btnFill.Anchor = ab;
			btnFill.Font = new System.Drawing.Font( "Courier New", 9 );
			btnFill.Text = "FILL      ";
			btnFill.Click += doFillClick;
			toolTip.SetToolTip( btnFill, __Global.ExtractLF( LorlaRel.NDK.__Global.GIS_RS_LS_CMD_FILL_HINT));

			_dlgUnitsY = btnFill.Top + btnFill.Height;
			btnWidth= new System.Windows.Forms.Button();
			pnlCommands.Controls.Add(btnWidth);
			btnWidth.Top = _dlgUnitsY;
			btnWidth.Height = ppiFix(25);
			__Global.PlaceControl( RightToLeft, null, btnWidth, ppiFix(   4), pnlCommands.Width - ppiFix(8) );
			btnWidth.Anchor = ab;
			btnWidth.Font = new System.Drawing.Font( "Courier New", 9 );
			btnWidth.Text = "WIDTH     ";
			btnWidth.Click += doWidthClick;
			toolTip.SetToolTip( btnWidth, __Global.ExtractLF( LorlaRel.NDK.__Global.GIS_RS_LS_CMD_WIDTH_HINT));

			_dlgUnitsY = btnWidth.Top + btnWidth.Height;
			btnColor= new System.Windows.Forms.Button();
			pnlCommands.Controls.Add(btnColor);
			btnColor.Top = _dlgUnitsY;
			btnColor.Height = ppiFix(25);
			__Global.PlaceControl( RightToLeft, null, btnColor, ppiFix(   4), pnlCommands.Width - ppiFix(8) );
			btnColor.Anchor = ab;
			btnColor.Font = new System.Drawing.Font( "Courier New", 9 );
			btnColor.Text = "COLOR     ";
			btnColor.Click += doColorClick;
			toolTip.SetToolTip( btnColor, __Global.ExtractLF( LorlaRel.NDK.__Global.GIS_RS_LS_CMD_COLOR_HINT ));

			_dlgUnitsY = btnColor.Top + btnColor.Height;
			// The unit label and unit letters follow directly below the last command button.
			lblUnitSymbols = new System.Windows.Forms.Label();
			pnlCommands.Controls.Add(lblUnitSymbols);
			lblUnitSymbols.AutoSize = false;
			lblUnitSymbols.Top = _dlgUnitsY;		
			lblUnitSymbols.Height = ppiFix(20);
			__Global.PlaceControl( RightToLeft, null, lblUnitSymbols, ppiFix(   4), pnlCommands.Width );
			lblUnitSymbols.Anchor = ab;
			lblUnitSymbols.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			lblUnitSymbols.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LS_LBL_UNITSYMBOLS );
			_dlgUnitsY = lblUnitSymbols.Top + lblUnitSymbols.Height;

			lblUnits= new System.Windows.Forms.Label();
			pnlCommands.Controls.Add(lblUnits);
			lblUnits.AutoSize = false;
			lblUnits.Top = _dlgUnitsY;
			lblUnits.Height = ppiFix(17);
			__Global.PlaceControl( RightToLeft, null, lblUnits, ppiFix(   0), pnlCommands.Width );
			lblUnits.Anchor = ab;
			lblUnits.Font = new System.Drawing.Font( "Courier New", 9 );
			lblUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			lblUnits.Text = "X P T W S %";
			toolTip.SetToolTip( lblUnits, __Global.ExtractLF( LorlaRel.NDK.__Global.GIS_RS_LS_UNITS_HINT ));

			// The right-panel controls are created here but added at the end. Because the
			// last-added control docks first, the top-docked ones are added in reverse of their
			// on-screen order.
			lblPreview = new System.Windows.Forms.Label();
			lblPreview.AutoSize = false;
			lblPreview.Dock = System.Windows.Forms.DockStyle.Top;
			lblPreview.Height = ppiFix(20);
			lblPreview.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			lblPreview.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LS_LBL_PREVIEW );

			// The viewer is top-docked with a height of 192 scaled pixels and uses a WinForms
			// renderer in user-defined mode. prepareLayers fills it later.
			gisPreview = new DRAROVEL_ViewerWnd(  ) ;
			gisPreview.Top = lblPreview.Top + lblPreview.Height + 8;
			gisPreview.Height = ppiFix(192);
			gisPreview.Dock = System.Windows.Forms.DockStyle.Top;
			gisPreview.Mode = DRAROVEL_ViewerMode.UserDefined ;
			gisPreview.Renderer = new DRAROVEL_RendererWinForms(  );
			splitterPreview = new System.Windows.Forms.Splitter();
			splitterPreview.Top = gisPreview.Top + gisPreview.Height + ppiFix(8);
			splitterPreview.Dock = System.Windows.Forms.DockStyle.Top;
			// Dragging this splitter resizes the viewer, so it shares the refit handler with the
			// command splitter.
			splitterPreview.SplitterMoved += doSplitterMoved;
			lblWizard = new System.Windows.Forms.Label();
			lblWizard.AutoSize = false;
			lblWizard.Top = gisPreview.Top + gisPreview.Height + ppiFix(16);
			lblWizard.Dock = System.Windows.Forms.DockStyle.Top;
			lblWizard.Height = ppiFix(20);
			lblWizard.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			lblWizard.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LS_LBL_WIZARD );
			pnlWizard = new System.Windows.Forms.Panel();
			pnlWizard.Top = lblWizard.Top + lblWizard.Height + ppiFix(16);
			pnlWizard.Dock = System.Windows.Forms.DockStyle.Top;
			pnlWizard.TabIndex = 0;
			lblCode = new System.Windows.Forms.Label();
			lblCode.Top = gisPreview.Top + gisPreview.Height + ppiFix(16);
			lblCode.AutoSize = false;
			lblCode.Dock = System.Windows.Forms.DockStyle.Top;
			lblCode.Height = ppiFix(20);
			lblCode.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			lblCode.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LS_LBL_CODE );
			txtCode = new System.Windows.Forms.TextBox();
			txtCode.Top = lblCode.Top + lblCode.Height + ppiFix(8);
			txtCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtCode.Font = new System.Drawing.Font( "Courier New", 9 );
			txtCode.Dock = System.Windows.Forms.DockStyle.Fill;
			txtCode.TabIndex = 1;
			txtCode.Multiline = true;
			txtCode.WordWrap = false;
			txtCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			txtCode.Text = "";
			txtCode.TextChanged += doCodeChange;
			txtCode.KeyPress += doCodeKeyPress;
			lblError = new System.Windows.Forms.Label();
			lblError.AutoSize = false;
			lblError.Dock = System.Windows.Forms.DockStyle.Bottom;
			lblError.Height = ppiFix(20);
			lblError.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			lblError.Text = "";
			lblError.Click += doErrorClick;
			lblError.MouseEnter += doErrorMouseEnter;
			lblError.MouseLeave += doErrorMouseLeave;
			// Bottom first, then fill, then the lower top-docked controls; the later additions
			// stack above them, from the preview label down to the code label.
			pnlRight.Controls.Add(lblError);
			pnlRight.Controls.Add(txtCode);
			pnlRight.Controls.Add(lblCode);
			pnlRight.Controls.Add(pnlWizard);
			btnApply= new System.Windows.Forms.Button();
			pnlWizard.Controls.Add(btnApply);
			btnApply.Top = 0;
			btnApply.Height = ppiFix(25);
			// Apply is placed with a negative offset and anchored with lt, so it stays at the
			// trailing edge of the wizard panel.
			__Global.PlaceControl( RightToLeft, null, btnApply, -ppiFix(   8), ppiFix( 75) );
			btnApply.Anchor = lt;
			btnApply.Text = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LS_LBL_WIZARD_APPLY );
			btnApply.Click += doApplyClick;
			btnApply.TabIndex = 3;
			cmbWizardLeft = new Internal.emi(  );
			pnlWizard.Controls.Add(cmbWizardLeft);
			cmbWizardLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbWizardLeft.Top = ppiFix(2);
			cmbWizardLeft.Height = ppiFix(25);
			// In right-to-left layouts the left and right combo boxes swap roles: the left one is
			// chained to Apply, and the right one starts at the panel edge.
			if ( RightToLeft == System.Windows.Forms.RightToLeft.Yes )
			{
				__Global.PlaceControl( RightToLeft, btnApply, cmbWizardLeft, -ppiFix(   4), ppiFix( 64) );
			}
			else
			{
				__Global.PlaceControl( RightToLeft, null, cmbWizardLeft, 0, ppiFix( 64) );
			}
			( cmbWizardLeft as Internal.emi ).D94g ((Internal.TmV)( 0 ));
			( cmbWizardLeft as Internal.emi ).I940(  );
			cmbWizardLeft.TabIndex = 0;
			cmbWizardRight= new Internal.emi(  );
			pnlWizard.Controls.Add(cmbWizardRight);
			cmbWizardRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbWizardRight.Top = ppiFix(2);
			cmbWizardRight.Height = ppiFix(25);
			if ( RightToLeft == System.Windows.Forms.RightToLeft.Yes )
			{
				__Global.PlaceControl( RightToLeft, null, cmbWizardRight, 0, ppiFix( 64) );
			}
			else
			{
				__Global.PlaceControl( RightToLeft, btnApply, cmbWizardRight, -ppiFix(   4), ppiFix( 64) );
			}
			cmbWizardRight.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			( cmbWizardRight as Internal.emi ).D94g ((Internal.TmV)( 2 ));
			( cmbWizardRight as Internal.emi ).I940(  );
			cmbWizardRight.TabIndex = 2;
			cmbWizardMiddle = new Internal.emi(  );
			pnlWizard.Controls.Add(cmbWizardMiddle);
			cmbWizardMiddle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbWizardMiddle.Top = ppiFix(2);
			cmbWizardMiddle.Height = ppiFix(25);
			// The middle box fills the gap between the left and right boxes with 4 scaled pixels
			// on each side. Both outer boxes must already be placed, so it is created last.
			cmbWizardMiddle.Left = cmbWizardLeft.Left + cmbWizardLeft.Width + ppiFix(4);
			cmbWizardMiddle.Width = cmbWizardRight.Left - cmbWizardMiddle.Left - ppiFix(4);
			cmbWizardMiddle.Anchor = ab;
			( cmbWizardMiddle as Internal.emi ).D94g( (Internal.TmV)( 1 ) );
			( cmbWizardMiddle as Internal.emi ).I940(  );
			// The middle wizard box starts on index 22.
			cmbWizardMiddle.SelectedIndex = 22;
			cmbWizardMiddle.TabIndex = 1;
			// The wizard panel is exactly as tall as the Apply button.
			pnlWizard.Height = btnApply.Top + btnApply.Height;
			Resize += doFormResize;
			// These four are added last so they dock first, from the top: preview label, viewer,
			// splitter, then wizard label.
			pnlRight.Controls.Add(lblWizard);
			pnlRight.Controls.Add(splitterPreview);
			pnlRight.Controls.Add(gisPreview);
			pnlRight.Controls.Add(lblPreview);
		}

		/// <summary>
		/// Runs after the controls exist: builds the preview layers first, because parseCode writes
		/// into their sections, then schedules the first parse.
		/// </summary>
		protected internal override  void doAfterInitForm(  )
		{
			prepareLayers(  );
			// Calling the change handler directly starts the debounce timer, so the initial text
			// is parsed once after 500 ms.
			doCodeChange( this, EventArgs.Empty );
			hasError = false;
		}
		
		/// <summary>
		/// Clears MdiParent before the base disposal releases the form.
		/// </summary>
		protected override void Dispose ( System.Boolean _disposing )
		{
			MdiParent = (System.Windows.Forms.Form)null ;
			base.Dispose ( _disposing ) ;
		}

		/// <summary>
		/// Sets the help handler and the Help button's visibility, loads the symbol into the editor
		/// and shows the form modally. Callers read Symbol afterwards to get the edited code.
		/// </summary>
		public System.Windows.Forms.DialogResult Execute ( System.String _path, DRAROVEL_HelpEvent _onhelp ) 
		{
			helpEvent = _onhelp ;
			btnHelp.Visible = helpEvent != null;
			// Goes through setSymbol, so the compact string appears as expanded lines and a parse
			// is scheduled when the text changes.
			Symbol = _path ;
			System.Windows.Forms.DialogResult dlgres = ShowDialog(  ) ;
			return dlgres ;
		}

		/// <summary>
		/// Same as the two-argument overload with no help handler, which hides the Help button.
		/// </summary>
		public System.Windows.Forms.DialogResult Execute ( System.String _path ) 
		{
			System.Windows.Forms.DialogResult ret = Execute( _path, null ) ;
			return ret ;
		}



		/// <summary>
		/// Returns the shared factory, so callers can create further editors without naming the
		/// type.
		/// </summary>
		public override DRAROVEL_ModalForm.MetaClass GetMetaClass()
		{
			return DRAROVEL_LineSymbolEditor.MetaClass.Instance ;
		}

		public DRAROVEL_LineSymbolEditor() : base()
		{
		}

		public DRAROVEL_LineSymbolEditor(bool _sizeable) : base(_sizeable)
		{
		}

	}


}
