/*
 * Runs a modal designer where the layout elements of a print template are placed on a page, edited
 * in an inspector and saved to a .ttktemplate file. The element types are maps, legends, scales,
 * north arrows, boxes, texts and graphics. Execute first resolves the page or printer into
 * currentPrinter. prepare then copies the caller's template so all edits go to a working copy,
 * builds the element list through the builder, and arms a one-tick timer that renders map bitmaps
 * once the dialog's message loop runs. The element list is kept in parallel in cmbElements, the
 * tvStructure nodes, the builder and templateView, and the add, move and delete paths each update
 * all of them by one shared index. Drawing callbacks from templateView pull pixels from per-viewer
 * bitmaps, live legend, scale and north-arrow controls, and graphic files, while page size,
 * printable area and PPI drive every coordinate conversion.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;

using LorlaRel.NDK;
using LorlaRel.RTL;
using PVL = LorlaRel.NDK.PVL ;
using static LorlaRel.RTL.__Global;
using static LorlaRel.NDK.__Global;
using static LorlaRel.NDK.WinForms.__Global;

namespace LorlaRel.NDK.WinForms {
	/// <summary>
	/// GIS Template Print Designer form
	/// </summary>
	public class DRAROVEL_ControlPrintTemplateDesignerForm : DRAROVEL_ModalForm
	{
		/// <summary>
		/// imgListSource receives twelve icons in initControls in a fixed order: 0 down, 1 up, 2
		/// front, 3 back, 4 delete, then 5 to 11 for map, legend, scale, north arrow, box, text and
		/// graphic. These positions are the ImageIndex values used by the buttons, the palette
		/// nodes and setNodeImage, so the order must not change.
		/// </summary>
		internal ImageList                               imgListSource      ;
		/// <summary>
		/// imgList is empty after initControls; Execute fills it by scaling imgListSource with
		/// GisScaleImageList, and it is the list the buttons and both tree views actually show.
		/// </summary>
		internal ImageList                               imgList            ;
		internal Panel                                   pnlTop             ;
		internal ComboBox                                cmbPrinters        ;
		internal CheckBox                                chkLandscape       ;
		internal CheckBox                                chkWireframe       ;
		internal Button                                  btnPreview         ;
		internal Panel                                   pnlBottom          ;
		internal Button                                  btnNew             ;
		internal Button                                  btnOpen            ;
		internal Button                                  btnSaveAs          ;
		internal OpenFileDialog                          dlgOpen            ;
		internal SaveFileDialog                          dlgSave            ;
		internal Panel                                   pnlMain            ;
		/// <summary>
		/// The tab strip is collapsed to a fixed 1-pixel height in initControls, so switching
		/// between tabModel and tabPreview happens only from code, mainly while the preview button
		/// is held down.
		/// </summary>
		internal TabControl                              pageControl        ;
		internal TabPage                                 tabModel           ;
		/// <summary>
		/// templateView holds one resize element per layout element, in the same order as the
		/// cmbElements items, tvStructure nodes and builder entries; many handlers use one index
		/// across all four.
		/// </summary>
		internal T_ControlPrintTemplate                  templateView       ;
		internal TabPage                                 tabPreview         ;
		internal DRAROVEL_ControlPrintPreviewTemplateDesigner previewView       ;
		internal Splitter                                splitter           ;
		internal Panel                                   pnlRight           ;
		internal Panel                                   pnlMargin          ;
		internal Panel                                   pnlTools           ;
		internal Panel                                   pnlStructure       ;
		internal Panel                                   pnlStructureHeader ;
		internal Label                                   lblStructure       ;
		internal Button                                  btnMoveUp          ;
		internal Button                                  btnMoveDown        ;
		internal Button                                  btnMoveBack        ;
		internal Button                                  btnMoveFront       ;
		internal Button                                  btnDelete          ;
		internal ToolTip                                 toolTip            ;
		/// <summary>
		/// One node per layout element, in the same order as cmbElements; handlers that reorder or
		/// remove nodes detach AfterSelect first so that doStructureSelect is not re-entered.
		/// </summary>
		internal TreeView                                tvStructure        ;
		internal Panel                                   pnlInspector       ;
		internal Panel                                   pnlInspectorHeader ;
		internal Label                                   lblInspector       ;
		internal Label                                   lblSnap            ;
		internal DRAROVEL_SizeComboBox                       cmbSnap            ;
		/// <summary>
		/// Items are the DRAROVEL_PrintLayoutElement objects themselves, not strings; SelectedIndex
		/// is the shared index of the current element, and -1 means nothing is selected.
		/// </summary>
		internal ComboBox                                cmbElements        ;
		internal T_TemplateObjectInspector               inspector          ;
		internal Panel                                   pnlPalette         ;
		internal Panel                                   pnlPaletteHeader   ;
		internal Label                                   lblPalette         ;
		internal TreeView                                tvPalette          ;
		internal Panel                                   pnlPaletteBottom   ;
		/// <summary>
		/// Both timers are one-shot: each is created with a 1 ms interval and disables itself at
		/// the start of its Tick handler, so its work runs once, after the current message has been
		/// processed.
		/// </summary>
		internal Timer                                   tmrPrepare         ;
		internal Timer                                   tmrResize          ;

		/// <summary>
		/// setCurrentPath always leaves this with a trailing backslash. It is the base folder for
		/// relative element paths while the template has no TemplatePath.
		/// </summary>
		internal string                                  currentPath        ;  // current path
		internal string                                  currentFile        ;  // current file name
		/// <summary>
		/// template is the working copy made by MakeCopy in prepare, and all editing, building and
		/// saving go through it. refTemplate is the caller's object; restoreExtents and
		/// restoreControls read it to put extents, scales and control properties back on the copy.
		/// </summary>
		internal DRAROVEL_TemplatePrint                      template           ;  // template print for working
		internal DRAROVEL_TemplatePrint                      refTemplate        ;  // reference template print
		/// <summary>
		/// viewerBmps is indexed by viewer number, which starts at 1, so slot 0 is never filled.
		/// prepareViewers grows it with Array.Resize, and a null or empty viewer leaves its slot
		/// null or outside the array, so every reader checks the length and null before use.
		/// </summary>
		internal DRAROVEL_ViewerBmp[]                        viewerBmps         ;  // viewer bitmaps
		internal DRAROVEL_TemplatePrintBuilder               builder            ;  // template print builder
		internal DRAROVEL_PrintManager                       printManager       ;  // print manager

		/// <summary>
		/// Holds the page size, printable rectangle and PPI of the chosen page or printer.
		/// setPrinter and doLandscapeClick write it, and every conversion between the design
		/// surface and page coordinates reads it.
		/// </summary>
		internal T_CurrentPrinter                        currentPrinter     ;  // current printer
		/// <summary>
		/// resolveCustomPage fills this and setPrinter reads it when the page name is "Custom";
		/// Dispose frees it.
		/// </summary>
		internal DRAROVEL_CustomPrinterSettings              customSettings     ;
		/// <summary>
		/// newElement.Created is set when a palette entry is clicked and cleared in doAddShape or
		/// doCancelShape; doCreateShape and doAddShape do nothing while it is false.
		/// </summary>
		internal T_NewElement                            newElement         ;

		/// <summary>
		/// readDefaults fills these once in prepare, and doCreateShape copies them onto each
		/// legend, scale or north arrow it creates.
		/// </summary>
		internal T_DefaultLegend                         defaultLegend      ;  // default values for legend
		internal T_DefaultScale                          defaultScale       ;  // default values for scale
		internal T_DefaultNorthArrow                     defaultNorthArrow  ;  // default values for northArrow

		/// <summary>
		/// Becomes OK after any successful save, including Save As. Execute substitutes it for a
		/// Cancel result, so a template that was saved and then closed with Cancel still reports
		/// OK.
		/// </summary>
		internal DialogResult                            modalResult        ;  // result
		/// <summary>
		/// Stays false until prepareViewers has built the bitmaps; until then doDrawMap hands back
		/// no bitmap for map elements.
		/// </summary>
		internal bool                                    viewersReady       ;

		/// <summary>
		/// Wraps the RTL FreeObject, which takes a ref object, so that typed fields and locals can
		/// be passed by ref. Whatever FreeObject leaves in the object variable is cast back with
		/// as, so a value that is not a T becomes null.
		/// </summary>
		private static void freeObject<T>(
			ref T _obj
		) where T : class {
			object obj = _obj ;
			LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
			_obj = obj as T ;
		}

		/// <summary>
		/// Returns the text form of Settings.k9zD, the same value that doSnapChange and fset_Snap
		/// write.
		/// </summary>
		protected internal string fget_Snap(
		) {
			string result = Settings.k9zD.AsText() ;
			return result;
		}

		protected internal void fset_Snap(
			string _value
		) {
			Settings.k9zD.SetValues( _value )      ;
			// doSnapChange is detached while the combo value is set from code, so the programmatic
			// change does not parse the combo text and write Settings.k9zD a second time. The
			// finally re-attaches it even if setting the value throws. Removing a new delegate
			// instance works because delegates compare by target and method.
			cmbSnap.SelectedIndexChanged -= new EventHandler( doSnapChange );
			try {
				cmbSnap.Value = DRAROVEL_PrintUtils.SnapToText( Settings.k9zD );
			}
			finally {
				cmbSnap.SelectedIndexChanged += new EventHandler( doSnapChange );
			}
		}

		/// <summary>
		/// Normalizes a working folder. A backslash is appended when missing, and the result is
		/// kept only when ExtractFilePath of it plus a backslash gives it back unchanged. In every
		/// other case, including an empty path, GetCurrentDir with a trailing backslash is stored.
		/// </summary>
		internal void setCurrentPath(
		string _path
		) {
			string path = _path;
			if ( !IsStringEmpty(path) ) {
				if ( path[path.Length - 1] != '\\' )
					path += @"\"                   ;

				if ( ExtractFilePath( path ) + @"\" == path )
					currentPath   = path                  ;
				else
					currentPath   = GetCurrentDir() + @"\";
			}
			else {
				currentPath       = GetCurrentDir() + @"\"    ;
			}
		}

		internal void setCurrentFile(
		string _file
		) {
			currentFile       = _file             ;
			 // The caption is the designer resource text, then " - ", then the file name, so it
			 // follows every load, new template and Save As.
			 Text       = _rsrc(   GIS_RS_TPL_DESIGNER  ) + " - " + currentFile        ;
		}

		/// <summary>
		/// Chooses the name of the starting page and fills the printer combo with it. The result
		/// starts as "A4". It becomes the custom settings' Name when that name is one of the first
		/// twenty page-size table entries or an installed printer. A positive custom page size
		/// overrides both and yields "Custom". The orientation checkbox is set from the settings
		/// along the way.
		/// </summary>
		internal string resolveCustomPage(
		string _page
		) {
			string result = "A4"      ;
			try {
				if ( IsStringEmpty(_page) )
					return result       ;

				// Stored in the field rather than a local because setPrinter reads its PageSize,
				// PrintArea and PPI when the chosen name is "Custom".
				customSettings = DRAROVEL_PrintUtils.ResolveCustomPrinterSettings( _page );
				if ( customSettings == null )
					return result;

				if ( !IsStringEmpty(customSettings.Name) ) {
					bool nonStandardName = false;
					// Only table entries 0 to 19 are compared, the same range fillPrinters lists
					// in the combo.
					for (int i = 0; i <= 19; i++)
					{
						if ( DRAROVEL_PageSizeTable.Table[i].Name == customSettings.Name ) {
							result       = customSettings.Name ;
							nonStandardName = true;
							break;
						}
					}

					// A name that is not a page-size entry is accepted only if an installed
					// printer has exactly that name; otherwise the result stays "A4".
					if ( !nonStandardName ) {
						PrintDocument document = new PrintDocument();
						try {
							for (int i = 0; i <= PrinterSettings.InstalledPrinters.Count-1;i++ )
							{
								if ( PrinterSettings.InstalledPrinters[i] == customSettings.Name ) {
									result = customSettings.Name             ;
									break;
								}
							}
						}
						finally {
							document.Dispose();
						}
					}
				}

				// Landscape is applied before Portrait, so when both flags are set the page ends
				// up portrait.
				if ( customSettings.Landscape )
					chkLandscape.Checked = true;
				if ( customSettings.Portrait )
					chkLandscape.Checked = false;

				// An explicit page size decides the orientation from its shape and overrides both
				// flags. For example, a PageSize of 2000 by 1000 checks Landscape and the result
				// becomes "Custom".
				if ( customSettings.PageSize.X > 0 && customSettings.PageSize.Y > 0 ) {
					if ( customSettings.PageSize.X > customSettings.PageSize.Y )
						chkLandscape.Checked = true                        ;
					else
						chkLandscape.Checked = false                       ;

					result             = "Custom"                  ;
				}
			}
			finally {
				// Runs on every exit, including the early returns and exceptions, so the printer
				// combo is always filled and the returned name is selected in it or inserted into
				// it.
				fillPrinters( result ) ;
			}
			return result;

		}

		/// <summary>
		/// Resolves a page or printer name into currentPrinter, trying three sources in order.
		/// "Custom" takes the values in customSettings. A page-size table name takes that entry in
		/// the orientation of chkLandscape. Anything else is treated as a system printer. The
		/// result is pushed to templateView at the end.
		/// </summary>
		internal void setPrinter(
			string _name   ,
			bool   _create
		) {
			bool printerFound = false;

			if ( _name == "Custom" ) {
				currentPrinter.Name      = _name                               ;
				currentPrinter.PageSize  = customSettings.PageSize             ;
				currentPrinter.PrintArea = customSettings.PrintArea            ;
				currentPrinter.PPI       = customSettings.PPI                  ;
				printerFound   = true                                ;
			}

			if ( !printerFound ) {
				int index = DRAROVEL_PageSizeTable.IndexOf( _name );
				if ( index >=0 ) {
					DRAROVEL_PageSizeTable.GetPage( index, chkLandscape.Checked, ref currentPrinter.Name, ref currentPrinter.PageSize, ref currentPrinter.PrintArea, ref currentPrinter.PPI );
					printerFound = true;
				}
			}

			if ( !printerFound ) {
				PrintDocument document = new PrintDocument();
				try {
					// When the name is not the default printer, the PrintDocument is pointed at
					// the installed printer whose name equals the text of the printer combo's
					// selected item, so the combo must already show the wanted entry.
					if ( _name != document.PrinterSettings.PrinterName ) {
						for (int i = 0; i <= PrinterSettings.InstalledPrinters.Count-1;i++ )
						{
							if ( PrinterSettings.InstalledPrinters[i] == this.cmbPrinters.Items[cmbPrinters.SelectedIndex].ToString() ) {
								document.PrinterSettings.PrinterName = PrinterSettings.InstalledPrinters[i];
								break;
							}
						}
					}

					DRAROVEL_Printer printer = new DRAROVEL_Printer( document );
					try {
						currentPrinter.Name               = document.PrinterSettings.PrinterName                   ;

						// With _create, the printer's own orientation wins and the checkbox
						// follows it. Without it, the checkbox wins: when the printer's shape
						// disagrees, width and height are swapped and the printable rectangle is
						// transposed. For example, a 2480 by 3508 page with Landscape checked
						// becomes 3508 by 2480.
						if ( _create ) {
							currentPrinter.PageSize           = LorlaRel.RTL.__Global.Point( printer.PageSize.Width, printer.PageSize.Height );
							currentPrinter.PrintArea          = printer.PrintArea                                      ;
							if ( printer.PageSize.Width > printer.PageSize.Height ) {
								chkLandscape.Checked = true;
							}
							else {
								chkLandscape.Checked = false;
							}
						}
						else {
							if ( (chkLandscape.Checked && printer.PageSize.Width < printer.PageSize.Height ) ||
								 (!chkLandscape.Checked && printer.PageSize.Width > printer.PageSize.Height ) ) {
								 currentPrinter.PageSize  = LorlaRel.RTL.__Global.Point( printer.PageSize.Height, printer.PageSize.Width );
								 currentPrinter.PrintArea = Rect( printer.PrintArea.Top, printer.PrintArea.Left, printer.PrintArea.Bottom, printer.PrintArea.Right );
							}
							else {
								 currentPrinter.PageSize  = LorlaRel.RTL.__Global.Point( printer.PageSize.Width, printer.PageSize.Height );
								 currentPrinter.PrintArea = printer.PrintArea;
							}
						}

						// Only the horizontal resolution is used as PPI.
						currentPrinter.PPI                = printer.PpiX                                           ;
					}
					finally {
						freeObject( ref printer );
					}
				}
				finally {
					document.Dispose();
				}
				printerFound = true;
			}

			// Keeps the design surface in step with the new page. Element bounds are recomputed
			// only by pageChanged, which doPrinterChange calls when the printer name changed.
			templateView.SetPrinter( currentPrinter.PageSize, currentPrinter.PrintArea, currentPrinter.PPI );
		}

		/// <summary>
		/// Sets up the editing session. Execute calls it after setPrinter, because loadTemplate
		/// lays elements out with currentPrinter. The caller's template is kept as refTemplate and
		/// copied, defaults are read from the copy, and the builder and print manager are created
		/// on the copy before loadTemplate fills the lists. Viewer bitmaps are not built here:
		/// tmrPrepare is armed so that doPrepareTimer builds them once the dialog's message loop
		/// runs.
		/// </summary>
		internal void prepare(
			DRAROVEL_TemplatePrint _print,
			string             _path
		) {
			Settings.DesignerForm    = this         ;
			refTemplate      = _print       ;
			// The copy must exist before readDefaults and the builder, which both work on
			// template.
			template         = refTemplate.MakeCopy() ;

			readDefaults();

			builder          = new DRAROVEL_TemplatePrintBuilder( template ) ;
			setCurrentPath( _path )          ;
			printManager     = new DRAROVEL_PrintManager()       ;
			printManager.Template = template                 ;
			 newElement.Created = false                      ;
			 Settings.Wireframe    = false                         ;
			 Settings.PaintingSuspended    = false                         ;
			loadTemplate();

			// After loading, the checkbox is set from the page shape: a page wider than tall
			// counts as landscape, and a square page as portrait.
			if ( currentPrinter.PageSize.X > currentPrinter.PageSize.Y ) {
				chkLandscape.Checked = true;
			}
			else {
				 chkLandscape.Checked = false;
			}
			tmrPrepare.Enabled    = true ;
		}

		/// <summary>
		/// Releases what this session holds: the legend, scale and north-arrow controls of the
		/// working copy at indices 1 to their counts, every viewer bitmap, the print manager and
		/// the builder. Execute calls it in its finally block, after the dialog has closed.
		/// </summary>
		internal void freeObjects(
		) {
			int i;

			int cnt          = template.GIS_LegendCount  ;
			for ( i = 1 ; i <= cnt ; i++ ) {
				if ( template.get_GIS_Legend(i) != null && template.get_GIS_Legend(i) is DRAROVEL_ControlLegend ) {
					DRAROVEL_ControlLegend l = template.get_GIS_Legend(i) as DRAROVEL_ControlLegend;
					freeObject( ref l );
				}
			}

			cnt              = template.GIS_ScaleCount   ;
			for ( i = 1 ; i <= cnt ; i++ ) {
				if ( template.get_GIS_Scale(i) != null ) {
					DRAROVEL_ControlScale l = template.get_GIS_Scale(i) as DRAROVEL_ControlScale;
					freeObject( ref l );
				}
			}

			cnt              = template.GIS_NorthArrowCount   ;
			for ( i = 1 ; i <= cnt ; i++ ) {
				if ( template.get_GIS_NorthArrow(i) != null ) {
					DRAROVEL_ControlNorthArrow l = template.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow;
					freeObject( ref l );
				}
			}

			// With no bitmap array the count becomes -1 and the loop is skipped.
			cnt              = ( viewerBmps != null ? viewerBmps.Length : 0 ) - 1;
			for ( i =0 ; i <= cnt ; i++ ) {
				freeObject( ref viewerBmps[i] );
			}

			freeObject( ref printManager );
			freeObject( ref builder );
		}

		/// <summary>
		/// Fills defaultLegend, defaultScale and defaultNorthArrow. For each kind, the working
		/// copy's entry at index 1 supplies the values when it holds a control of the expected
		/// type. Otherwise a default layout element is created through its MetaClass, read and
		/// freed. Font sizes taken from controls go through RoundS and a cast to int.
		/// </summary>
		internal void readDefaults(
		) {
			if ( template.get_GIS_Legend(1) != null && template.get_GIS_Legend(1) is DRAROVEL_ControlLegend ) {
				defaultLegend.CompactView           = ( template.get_GIS_Legend(1) as DRAROVEL_ControlLegend ).CompactView                          ;
				defaultLegend.ReverseOrder          = ( template.get_GIS_Legend(1) as DRAROVEL_ControlLegend ).ReverseOrder                         ;
				defaultLegend.Font                  = ( template.get_GIS_Legend(1) as DRAROVEL_ControlLegend ).Font.Name                            ;
				defaultLegend.FontSize              = (int)RoundS( ( template.get_GIS_Legend(1) as DRAROVEL_ControlLegend ).Font.Size )             ;
				defaultLegend.FontColor             = GISColor( ( template.get_GIS_Legend(1) as DRAROVEL_ControlLegend ).ForeColor )                ;
			}
			else {
				DRAROVEL_PrintLayoutLegend l = DRAROVEL_PrintLayoutLegend.MetaClass.Instance.CreateDefault() as DRAROVEL_PrintLayoutLegend ;
				try {
					defaultLegend.CompactView           = l.CompactView                            ;
					defaultLegend.ReverseOrder          = l.ReverseOrder                           ;
					defaultLegend.Font                  = l.Font                                   ;
					defaultLegend.FontSize              = l.FontSize                               ;
					defaultLegend.FontColor             = l.FontColor                              ;
				}
				finally {
					freeObject( ref l );
				}
			}

			if ( template.get_GIS_Scale(1) != null && template.get_GIS_Scale(1) is DRAROVEL_ControlScale ) {
				defaultScale.Dividers              = ( template.get_GIS_Scale(1) as DRAROVEL_ControlScale ).Dividers                              ;
				defaultScale.DividerColor1         = GISColor( ( template.get_GIS_Scale(1) as DRAROVEL_ControlScale ).DividerColor1 )             ;
				defaultScale.DividerColor2         = GISColor( ( template.get_GIS_Scale(1) as DRAROVEL_ControlScale ).DividerColor2 )             ;
				defaultScale.Font                  = ( template.get_GIS_Scale(1) as DRAROVEL_ControlScale ).Font.Name                             ;
				defaultScale.FontSize              = (int)RoundS( ( template.get_GIS_Scale(1) as DRAROVEL_ControlScale ).Font.Size )              ;
				defaultScale.FontColor             = GISColor( ( template.get_GIS_Scale(1) as DRAROVEL_ControlScale ).ForeColor )                 ;
			}
			else {
				DRAROVEL_PrintLayoutScale l = DRAROVEL_PrintLayoutScale.MetaClass.Instance.CreateDefault() as DRAROVEL_PrintLayoutScale ;
				try {
					defaultScale.Dividers              = l.Dividers                                ;
					defaultScale.DividerColor1         = l.DividerColor1                           ;
					defaultScale.DividerColor2         = l.DividerColor2                           ;
					defaultScale.Font                  = l.Font                                    ;
					defaultScale.FontSize              = l.FontSize                                ;
					defaultScale.FontColor             = l.FontColor                               ;
				}
				finally {
					freeObject( ref l );
				}
			}

			if ( template.get_GIS_NorthArrow(1) != null && template.get_GIS_NorthArrow(1) is DRAROVEL_ControlNorthArrow ) {
				defaultNorthArrow.Style                 = ( template.get_GIS_NorthArrow(1) as DRAROVEL_ControlNorthArrow ).Style                            ;
				defaultNorthArrow.Color1                = GISColor( ( template.get_GIS_NorthArrow(1) as DRAROVEL_ControlNorthArrow ).Color1 )               ;
				defaultNorthArrow.Color2                = GISColor( ( template.get_GIS_NorthArrow(1) as DRAROVEL_ControlNorthArrow ).Color2 )               ;
				defaultNorthArrow.Path                  = ( template.get_GIS_NorthArrow(1) as DRAROVEL_ControlNorthArrow ).Path                             ;
			}
			else {
				DRAROVEL_PrintLayoutNorthArrow l = DRAROVEL_PrintLayoutNorthArrow.MetaClass.Instance.CreateDefault() as DRAROVEL_PrintLayoutNorthArrow ;
				try {
					defaultNorthArrow.Style                 = l.Style                              ;
					defaultNorthArrow.Color1                = l.Color1                             ;
					defaultNorthArrow.Color2                = l.Color2                             ;
					defaultNorthArrow.Path                  = l.Path                               ;
				}
				finally {
					freeObject( ref l );
				}
			}
		}

		/// <summary>
		/// Rebuilds all element lists from the working template. The caption is set, then builder,
		/// templateView, tree, combo and inspector are cleared, and doElementChange runs with the
		/// empty combo to clear the selection. ProcessTemplate lays the elements out for the
		/// current page. Each element is appended to the combo and tree, gets a resize element at
		/// the same index with all drawing and bounds handlers, and receives its legend, scale or
		/// north-arrow values from applyParams.
		/// </summary>
		internal void loadTemplate(
		) {
			T_ResizeElement      r            = null                           ;

			if ( !IsStringEmpty(template.TemplatePath) )
				setCurrentFile( GetFileName( template.TemplatePath ) );
			else
				setCurrentFile( "untitled.ttktemplate" );

			builder.ClearElements()                ;
			templateView.ClearElements()           ;
			tvStructure. Nodes.Clear()             ;
			cmbElements. Items.Clear()             ;
			doElementChange( this, new EventArgs() )       ;
			inspector. Clear()                     ;
			builder.ProcessTemplate( currentPrinter.PPI, currentPrinter.PrintArea, currentPrinter.PageSize.X, currentPrinter.PageSize.Y );
			for ( int i = 0 ; i <= builder.ElementsCount-1 ; i++ ) {
				DRAROVEL_PrintLayoutElement tpe = builder[i]   ;
				addElement( tpe )                          ;

				r               = templateView.AddElement()     ;
				templateView.ApplyBounds( r, tpe.Location.Rectangle );
				r.RealBoundsChangeEvent   += new T_BoundsChangeEvent( doBoundsChange )    ;
				r.RealBoundsChangeExEvent += new T_BoundsChangeExEvent( doBoundsChangeEx ) ;
				r.ClickEvent              += new EventHandler( doElementClick )          ;
				r.DrawMapEvent            += new T_DrawMapEvent( doDrawMap )        ;
				r.DrawControlEvent        += new T_DrawControlEvent( doDrawControl )    ;
				r.DrawGraphicEvent        += new T_DrawGraphicEvent( doDrawGraphic )    ;
				r.UserData                = tpe                                ;
				r.Template                = template                           ;
				// The resize element shows the same text as the combo item at the same index,
				// which is the element addElement has just appended.
				r.Text                    = cmbElements.Items[i].ToString()   ;

				applyParams( tpe );
			}

			// r is the last resize element created, so after loading the last element is selected.
			if ( builder.ElementsCount > 0 )
				selectElement( templateView.IndexOf( r ) );

			// Loading always returns to the model tab.
			if ( pageControl.SelectedTab == tabPreview )
				pageControl.SelectedTab = tabModel ;
		}

		/// <summary>
		/// Only legend, scale and north-arrow elements have parameters to apply; other types pass
		/// through unchanged. The element and this form are bundled in T_ElementParams because the
		/// helpers are static.
		/// </summary>
		internal void applyParams(
		DRAROVEL_PrintLayoutElement _element
		) {
			T_ElementParams tt = new T_ElementParams() ;
			tt._element = _element ;
			tt.form     = this     ;
			switch ( tt._element.ElementType ) {
				case DRAROVEL_PrintLayoutElementType.Legend:
					applyLegendParams( ref tt );
				break;

				case DRAROVEL_PrintLayoutElementType.Scale:
					applyScaleParams( ref tt );
				break;

				case DRAROVEL_PrintLayoutElementType.NorthArrow:
					applyNorthArrowParams( ref tt );
				break;

			}
		}

		/// <summary>
		/// One-shot handler armed by prepare. It builds the viewer bitmaps with the busy cursor
		/// shown and Settings.PreparingViewers set. It then invalidates each map element whose
		/// Index points at a built bitmap, so that element repaints from it. The finally clears the
		/// flag and the cursor even if building fails.
		/// </summary>
		internal void doPrepareTimer(
			object _sender ,
			EventArgs _e
		) {
			tmrPrepare.Enabled = false ;
			try {
				Settings.PreparingViewers  = true ;
				Cursor = Cursors.AppStarting ;
				prepareViewers        ()            ;
				for ( int i = 0 ; i <= builder.ElementsCount-1 ; i++ ) {
					DRAROVEL_PrintLayoutElement tpe = builder[i]   ;
					if ( tpe.ElementType == DRAROVEL_PrintLayoutElementType.Map ) {
						// Index 0 is skipped because slot 0 of viewerBmps is never filled.
						if ( viewerBmps != null && tpe.Index > 0 && tpe.Index < viewerBmps.Length && viewerBmps[tpe.Index] != null ) {
							templateView[i].Invalidate() ;
						}
					}
				}
			}
			finally {
				Settings.PreparingViewers  = false ;
				Cursor = Cursors.Default ;
			}
		}

		/// <summary>
		/// One-shot handler armed by pageChanged outside wireframe mode. Painting stays suspended
		/// until the bounds are recomputed here, then every element is repainted once.
		/// </summary>
		internal void doResizeTimer(
			object _sender ,
			EventArgs _e
		) {
			tmrResize.Enabled = false ;
			Settings.PaintingSuspended  = false ;
			updateBounds    () ;
			templateView.InvalidateElements() ;
		}

		/// <summary>
		/// Arms creation mode. templateView then raises CreateShapeEvent, AddShapeEvent or
		/// CancelShapeEvent, handled by doCreateShape, doAddShape and doCancelShape, which read
		/// newElement.EType.
		/// </summary>
		internal void startCreating(
		DRAROVEL_PrintLayoutElementType _type
		) {
			newElement.Created   = true ;
			newElement.EType     = _type ;
			templateView.CreatingElement = true ;
		}

		/// <summary>
		/// templateView.OnResize is called only while the view is visible, but the element bounds
		/// are recomputed in either case.
		/// </summary>
		internal void resizeElements(
		) {
			if ( templateView.Visible )
				templateView.OnResize( new EventArgs() );
			updateBounds();
		}

		/// <summary>
		/// Recomputes each element's rectangle from its stored location against the current page,
		/// print area and PPI. It applies the result to the resize element at the same index, so
		/// cmbElements and templateView must hold the same elements in the same order.
		/// </summary>
		internal void updateBounds(
		) {
			for ( int i = 0 ; i <= cmbElements.Items.Count-1 ; i++ ) {
				DRAROVEL_PrintLayoutElement el = cmbElements.Items[i] as DRAROVEL_PrintLayoutElement;

				el.Location.UpdateRectangle( currentPrinter.PrintArea, currentPrinter.PageSize.X, currentPrinter.PageSize.Y, currentPrinter.PPI ) ;

				templateView.ApplyBounds( templateView[i], el.Location.Rectangle );
			}
		}

		/// <summary>
		/// Called after the page or orientation changes. On the preview tab, bounds are updated and
		/// the preview is rebuilt at once. On the model tab, wireframe mode updates at once.
		/// Otherwise painting is suspended, the view is resized and the bounds update is left to
		/// tmrResize.
		/// </summary>
		internal void pageChanged(
		) {
			if ( pageControl.SelectedTab == tabPreview ) {
				resizeElements    () ;
				showPreview    () ;
			}
			else {
				if (Settings.Wireframe) {
					resizeElements    () ;
				}
				else {
					Settings.PaintingSuspended  = true           ;
					if ( templateView.Visible )
						templateView.OnResize( new EventArgs() );
					tmrResize.Enabled  = true ;
				}
			}
		}

		/// <summary>
		/// Converts a resize element's screen rectangle to page pixels relative to the printable
		/// area. Each edge is multiplied by the printer PPI, divided by the view's SizeRatio and by
		/// 96, floored, and reduced by the print-area margin. For example, Left 48 at 300 PPI with
		/// SizeRatio 1 gives 48 * 300 / 96 = 150, and a PrintArea.Left of 50 turns that into 100.
		/// </summary>
		internal Rectangle elementRect(
		T_ResizeElement _element
		) {
			Rectangle r = Rect( FloorS( _element.Left                 * currentPrinter.PPI / templateView.SizeRatio / 96 ) - currentPrinter.PrintArea.Left,
								FloorS( _element.Top                  * currentPrinter.PPI / templateView.SizeRatio / 96 ) - currentPrinter.PrintArea.Top,
								FloorS( (_element.Left + _element.Width) * currentPrinter.PPI / templateView.SizeRatio / 96 ) - currentPrinter.PrintArea.Left,
								FloorS( (_element.Top + _element.Height) * currentPrinter.PPI / templateView.SizeRatio / 96 ) - currentPrinter.PrintArea.Top
							  )     ;
			return r                ;
		}

		/// <summary>
		/// Appends the smallest positive number for which no combo item already shows the result; a
		/// number is appended even when the bare name is free. For example, "Map" with "Map1" and
		/// "Map2" present gives "Map3". The new element is not in the combo yet, so it never
		/// collides with itself.
		/// </summary>
		internal string uniqueName(
		string _name
		) {
			int i;

			int dx          = 1    ;

			while ( true ) {
				bool found      = false ;
				for ( i = 0 ; i <= cmbElements.Items.Count-1 ; i++ ) {
					if ( cmbElements.Items[i].ToString() == _name + dx.ToString() ) {
						found   = true ;
						break;
					}
				}
				if ( found )
					dx++ ;
				else
					break;
			}

			string result = _name + dx.ToString();
			return result;
		}

		/// <summary>
		/// Runs when the user starts drawing a shape while creation is armed. The builder creates
		/// the element and it gets a unique name. The drawn resize element gets the same handlers
		/// loadTemplate attaches, and legend, scale and north-arrow elements take the stored
		/// defaults. The element reaches the combo and tree only in doAddShape.
		/// </summary>
		internal void doCreateShape(
			object _sender ,
			EventArgs _e
		) {
			DRAROVEL_PrintLayoutLegend tpil ;
			DRAROVEL_PrintLayoutScale tpis ;

			if ( newElement.Created ) {
				T_ResizeElement tmp   = null                ;
				DRAROVEL_PrintLayoutElement tpe = builder.NewElement( newElement.EType ) ;
				tpe.Name                = uniqueName( tpe.Name )  ;
				tmp                     = _sender as T_ResizeElement    ;
				tmp.RealBoundsChangeEvent += new T_BoundsChangeEvent( doBoundsChange );
				tmp.RealBoundsChangeExEvent += new T_BoundsChangeExEvent( doBoundsChangeEx );
				tmp.ClickEvent          += new EventHandler( doElementClick )         ;
				tmp.DrawMapEvent        += new T_DrawMapEvent( doDrawMap )       ;
				tmp.DrawControlEvent    += new T_DrawControlEvent( doDrawControl )   ;
				tmp.DrawGraphicEvent    += new T_DrawGraphicEvent( doDrawGraphic )   ;
				tmp.UserData            = tpe                               ;
				tmp.Template            = template                          ;

				switch ( tmp.UserData.ElementType ) {
					case DRAROVEL_PrintLayoutElementType.Legend:
						tpil             = tmp.UserData as DRAROVEL_PrintLayoutLegend ;
						tpil.CompactView = defaultLegend.CompactView                        ;
						tpil.ReverseOrder= defaultLegend.ReverseOrder                       ;
						tpil.Font        = defaultLegend.Font                               ;
						tpil.FontSize    = defaultLegend.FontSize                           ;
						tpil.FontColor   = defaultLegend.FontColor                          ;
					break;
					case DRAROVEL_PrintLayoutElementType.Scale:
						tpis             = tmp.UserData as DRAROVEL_PrintLayoutScale   ;
						tpis.Dividers    = defaultScale.Dividers                           ;
						tpis.DividerColor1 = defaultScale.DividerColor1                    ;
						tpis.DividerColor2 = defaultScale.DividerColor2                    ;
						tpis.Font        = defaultScale.Font                               ;
						tpis.FontSize    = defaultScale.FontSize                           ;
						tpis.FontColor   = defaultScale.FontColor                          ;
					break;
					case DRAROVEL_PrintLayoutElementType.NorthArrow:
						DRAROVEL_PrintLayoutNorthArrow tpina = tmp.UserData as DRAROVEL_PrintLayoutNorthArrow  ;
						tpina.Style      = defaultNorthArrow.Style                              ;
						tpina.Color1     = defaultNorthArrow.Color1                             ;
						tpina.Color2     = defaultNorthArrow.Color2                             ;
						tpina.Path       = defaultNorthArrow.Path                               ;
					break;
				}
			}
		}

		/// <summary>
		/// Completes a drawn shape. Creation mode ends, and the drawn rectangle is converted with
		/// elementRect and stored with all four edges marked. The element is then added to the
		/// combo and tree and selected. When the snap value is non-zero, the snapped rectangle is
		/// applied back, so the shape moves to the snapped position.
		/// </summary>
		internal void doAddShape(
			object _sender ,
			EventArgs _e
		) {
			if ( newElement.Created ) {
				newElement.Created   = false                             ;
				T_ResizeElement r = _sender as T_ResizeElement     ;
				DRAROVEL_PrintLayoutElement el = r.UserData            ;
				el.Location.UpdateRectangle( elementRect(r), true, true, true, true, Settings.k9zD, currentPrinter.PrintArea, currentPrinter.PageSize.X, currentPrinter.PageSize.Y, currentPrinter.PPI ) ;
				templateView.CreatingElement = false                       ;
				addElement( r.UserData )                                 ;
				selectElement( templateView.IndexOf( r ) )                          ;
				// selectElement has just made the new element the combo selection, so its display
				// text is used for the shape.
				r.Text                                             = cmbElements.Items[cmbElements.SelectedIndex].ToString() ;
				if ( Settings.k9zD.Value != 0 ) {
					templateView.ApplyBounds( r, el.Location.Rectangle )   ;
				}
			}
		}

		/// <summary>
		/// Leaves creation mode without adding anything and returns focus to the page control,
		/// which OnKeyDown needs for arrow-key moves.
		/// </summary>
		internal void doCancelShape(
			object _sender,
			EventArgs _e
		) {
			newElement.Created   = false ;
			templateView.CreatingElement = false ;
			pageControl.Focus                   () ;
		}

		/// <summary>
		/// Clicking a shape selects the matching element by its view index and puts focus back on
		/// the page control so arrow keys move it.
		/// </summary>
		internal void doElementClick(
			object _sender,
			EventArgs _e
		) {
			T_ResizeElement r            = _sender as T_ResizeElement ;
			selectElement( templateView.IndexOf( r ) )                 ;
			pageControl.Focus                                () ;
		}

		/// <summary>
		/// Supplies the bitmap for a map element. No bitmap is returned before prepareViewers has
		/// finished, or when the element's Index has no bitmap. Otherwise extents and scales are
		/// first reset from the caller's template. The bitmap is then resized to the requested
		/// size, and extent, scale and printer PPI are applied in the same order prepareViewers
		/// uses.
		/// </summary>
		internal void doDrawMap(
			object _sender ,
			T_DrawMapEventArgs _e
		) {
			int index = _e.Element.Index                   ;
			if ( template[index] == null || !viewersReady || viewerBmps == null || index < 0 || index >= viewerBmps.Length || viewerBmps[index] == null ) {
				_e.Bitmap = null                           ;
				return                                     ;
			}

			restoreExtents()                               ;

			if ( _e.Width != viewerBmps[index].Width ||
				 _e.Height != viewerBmps[index].Height )
				viewerBmps[index].SetSize( _e.Width, _e.Height ) ;

			viewerBmps[index].Lock()                             ;
			viewerBmps[index].CustomPPI      = 0                 ;
			viewerBmps[index].VisibleExtent  = template.get_GIS_ViewerExtent(index)              ;
			// A template scale of 0 leaves the bitmap's current scale unchanged.
			if ( template.get_GIS_ViewerScale(index) != 0 )
				viewerBmps[index].ScaleAsFloat = template.get_GIS_ViewerScale(index)       ;
			viewerBmps[index].CustomPPI      = currentPrinter.PPI          ;
			viewerBmps[index].RestrictedDrag = false             ;
			viewerBmps[index].Unlock()                           ;

			_e.Bitmap = viewerBmps[index].Bitmap as Bitmap         ;
		}

		/// <summary>
		/// Renders a legend, scale or north-arrow element into the supplied bitmap through the
		/// working copy's live control at the same index. Legend and scale borrow the scale of the
		/// map bitmap at that index, times the printer PPI, divided by ppiFix(96). For example,
		/// 0.0001 at 300 PPI with ppiFix(96) equal to 96 gives 0.0003125. The temporary scale is
		/// reset to 0 in finally. Element properties are written into the control before printing,
		/// and restoreControls puts the caller's values back before a preview.
		/// </summary>
		internal void doDrawControl(
			object _sender ,
			T_DrawControlEventArgs _e
		) {
			int index = _e.Element.Index;
			switch ( _e.Element.ElementType ) {
				case DRAROVEL_PrintLayoutElementType.Legend:
					if ( template.get_GIS_Legend(index) is DRAROVEL_ControlLegend ) {
						DRAROVEL_ControlLegend l = template.get_GIS_Legend(index) as DRAROVEL_ControlLegend ;
						if ( viewerBmps != null && index < viewerBmps.Length && viewerBmps[index] != null )
							l.GIS_Viewer.TemporaryScaleInternal = viewerBmps[index].ScaleAsFloat * currentPrinter.PPI / ppiFix(96) ;
						try {
							l.CompactView  = ( _e.Element as DRAROVEL_PrintLayoutLegend ).CompactView                 ;
							l.ReverseOrder = ( _e.Element as DRAROVEL_PrintLayoutLegend ).ReverseOrder                ;
							l.Font         = new Font( ( _e.Element as DRAROVEL_PrintLayoutLegend ).Font, ( _e.Element as DRAROVEL_PrintLayoutLegend ).FontSize );
							l.ForeColor    = WinFormsColor( ( _e.Element as DRAROVEL_PrintLayoutLegend ).FontColor );
							l.PrintBmp( _e.Bitmap );
						}
						finally {
							l.GIS_Viewer.TemporaryScaleInternal = 0;
						}
					}
					break;
				case DRAROVEL_PrintLayoutElementType.Scale:
					DRAROVEL_ControlScale s = template.get_GIS_Scale(index) as DRAROVEL_ControlScale ;
					if ( viewerBmps != null && index < viewerBmps.Length && viewerBmps[index] != null )
						s.GIS_Viewer.TemporaryScaleInternal = viewerBmps[index].ScaleAsFloat * currentPrinter.PPI / ppiFix(96) ;
					try {
						s.Dividers      = ( _e.Element as DRAROVEL_PrintLayoutScale ).Dividers                 ;
						s.DividerColor1 = WinFormsColor( ( _e.Element as DRAROVEL_PrintLayoutScale ).DividerColor1 );
						s.DividerColor2 = WinFormsColor( ( _e.Element as DRAROVEL_PrintLayoutScale ).DividerColor2 );
						s.Font          = new Font( ( _e.Element as DRAROVEL_PrintLayoutScale ).Font, ( _e.Element as DRAROVEL_PrintLayoutScale ).FontSize );
						s.ForeColor     = WinFormsColor( ( _e.Element as DRAROVEL_PrintLayoutScale ).FontColor );
						s.PrintBmp( _e.Bitmap );
					}
					finally {
						s.GIS_Viewer.TemporaryScaleInternal = 0;
					}
					break;
				case DRAROVEL_PrintLayoutElementType.NorthArrow:
					DRAROVEL_ControlNorthArrow na = template.get_GIS_NorthArrow(index) as DRAROVEL_ControlNorthArrow ;
					na.Style  = ( _e.Element as DRAROVEL_PrintLayoutNorthArrow ).Style                    ;
					na.Color1 = WinFormsColor( ( _e.Element as DRAROVEL_PrintLayoutNorthArrow ).Color1 )  ;
					na.Color2 = WinFormsColor( ( _e.Element as DRAROVEL_PrintLayoutNorthArrow ).Color2 )  ;
					string path ;
					// A relative north-arrow path is resolved against the template's folder, or
					// against currentPath for an unsaved template. A file that does not exist
					// gives an empty path.
					if ( IsStringEmpty(template.TemplatePath) )
						path = GetPathAbsolute( currentPath, ( _e.Element as DRAROVEL_PrintLayoutNorthArrow ).Path );
					else
						path = GetPathAbsolute( GetFilePath( template.TemplatePath ), ( _e.Element as DRAROVEL_PrintLayoutNorthArrow ).Path );
					if ( FileExists( path ) )
						na.Path                         = path                                          ;
					else
						na.Path                         = ""                                            ;

					na.PrintBmp( _e.Bitmap )                                                            ;
					break;
			}
		}

		/// <summary>
		/// Draws a graphic element according to its Index: -1 draws nothing, a positive Index draws
		/// that graphic of the template, and 0 draws the file named by the element's Path. Drawn
		/// starts false and only drawGraphic sets it. Exceptions from drawing are caught and
		/// ignored, so a bad file or graphic leaves nothing drawn.
		/// </summary>
		internal void doDrawGraphic(
		object            _sender,
		T_DrawGraphicEventArgs _e
		) {
			string ext;

			T_GraphicDraw gd = new T_GraphicDraw() ;
			gd._e   = _e   ;
			gd.form = this ;

			gd._e.Drawn = false   ;

			gd.graphic  = null ;
			gd.sym      = null ;

			if ( gd._e.Element.Index == -1 )
				return;

			if ( gd._e.Element.Index > 0 ) { // template
				gd.graphic              = template.get_Graphic(gd._e.Element.Index) as DRAROVEL_TemplateGraphic;
				if ( gd.graphic != null ) {
					try {
						drawGraphic            ( ref gd ) ;
					}
					catch ( Exception ) {
					}
				}
				else {
					// A missing template graphic turns the element into a file graphic by setting
					// its Index to 0. The next block then tries the Path, and the new Index stays
					// on the element.
					gd._e.Element.Index  = 0 ;
				}

			}

			if ( gd._e.Element.Index == 0 ) { // external file
				if ( IsStringEmpty(template.TemplatePath) )
					gd.path = GetPathAbsolute( currentPath, ( gd._e.Element as DRAROVEL_PrintLayoutGraphic ).Path );
				else
					gd.path = GetPathAbsolute( GetFilePath( template.TemplatePath ), ( gd._e.Element as DRAROVEL_PrintLayoutGraphic ).Path );

				try {
					// The extension is compared in upper case. Icons go to drawIcon, WMF and EMF
					// go to drawMetafile, and any other file is prepared as a symbol from
					// SymbolList and drawn only when one is returned.
					ext = UpperCase( GetFileExt(gd.path) );

					if ( ext == ".ICO" ) {
						drawIcon( gd.path, gd._e );
					}
					else if ( ext == ".WMF" || ext == ".EMF" ) {
						drawMetafile( gd.path, gd._e );
					}
					else {
						gd.sym = SymbolList().Prepare( gd.path ) ;
						if ( gd.sym != null ) {
							drawGraphic( ref gd ) ;
						}
					}
				}
				catch ( Exception ) {
				}
			}
		}

		/// <summary>
		/// Handles a move or resize done with the mouse. The new screen rectangle is converted with
		/// elementRect and stored with the event's edge flags and the snap value, and the inspector
		/// shows the new values. With a non-zero snap, the snapped rectangle is applied back to the
		/// shape.
		/// </summary>
		internal void doBoundsChange(
			object _sender,
			T_BoundsChangeEventArgs _e
		) {
			T_ResizeElement r = _sender as T_ResizeElement;
			DRAROVEL_PrintLayoutElement el = r.UserData;
			el.Location.UpdateRectangle( elementRect(r), _e.Left, _e.Top, _e.Right, _e.Bottom, Settings.k9zD, currentPrinter.PrintArea, currentPrinter.PageSize.X, currentPrinter.PageSize.Y, currentPrinter.PPI );
			inspector.ShowElement( el );
			if ( Settings.k9zD.Value != 0 ) {
				templateView.ApplyBounds( r, el.Location.Rectangle );
			}
		}

		/// <summary>
		/// Like doBoundsChange, but the edge values come straight from the event arguments, and the
		/// stored rectangle is always applied back to the shape.
		/// </summary>
		internal void doBoundsChangeEx(
		object _sender,
		T_BoundsChangeExEventArgs _e
		) {
			T_ResizeElement r = _sender as T_ResizeElement;
			DRAROVEL_PrintLayoutElement el = r.UserData;
			el.Location.UpdateRectangle( _e.Left, _e.Top, _e.Right, _e.Bottom, Settings.k9zD, currentPrinter.PrintArea, currentPrinter.PageSize.X, currentPrinter.PageSize.Y, currentPrinter.PPI );
			inspector.ShowElement( el );
			templateView.ApplyBounds( r, el.Location.Rectangle );
		}

		/// <summary>
		/// Appends a tree node with the element's name and type icon, and adds the element object
		/// itself to the combo; null is ignored. It does not select the element or touch the
		/// builder or templateView.
		/// </summary>
		internal void addElement(
		DRAROVEL_PrintLayoutElement _element
		) {
			if ( _element == null )
				return                         ;

			tvStructure.BeginUpdate()                 ;
			TreeNode n              = tvStructure.Nodes.Add( _element.Name );
			setNodeImage(   n, _element )              ;
			tvStructure.EndUpdate()                   ;
			cmbElements.Items.Add( _element )         ;
		}

		/// <summary>
		/// Inspector editing is ended before the selection moves. Setting SelectedIndex raises
		/// doElementChange only when the index changes, so -1 calls it directly to make sure the
		/// tree, inspector and view are cleared.
		/// </summary>
		internal void selectElement(
		int _index
		) {
			inspector    .EndEdit( cmbElements )           ;
			cmbElements.SelectedIndex           = _index ;
			if ( _index == -1 ) {
				doElementChange( null, new EventArgs() ) ;
			}
		}

		/// <summary>
		/// Removes only from the tree and combo, and only when the tree's selected node is the one
		/// at _index; callers remove from the builder and templateView first. Afterwards the
		/// element now at the same index is selected, or the previous one when the last was
		/// removed. Deleting index 2 of 3 selects 1, and deleting the only element selects -1.
		/// </summary>
		internal void removeElement(
		int _index
		) {
			if ( _index < 0 || _index >= this.cmbElements.Items.Count )
				return ;

			if ( tvStructure.SelectedNode == null || tvStructure.SelectedNode.Index != _index )
				return ;

			try {
				// AfterSelect is detached while the node is removed, so the selection change
				// caused by the removal does not run doStructureSelect.
				tvStructure.AfterSelect      -= new TreeViewEventHandler( doStructureSelect )  ;
				tvStructure.Nodes.RemoveAt( _index )      ;
				tvStructure.AfterSelect      += new TreeViewEventHandler( doStructureSelect )  ;
			}
			finally {
			}
			this.cmbElements.Items.RemoveAt( _index) ;

			if ( this.cmbElements.Items.Count > _index ) {
				selectElement( _index );
			}
			else {
				selectElement( _index - 1 );
			}
		}

		/// <summary>
		/// Rewrites the relative paths of graphic and north-arrow elements for a new base folder.
		/// Each path is first made absolute against the template's folder, or against currentPath
		/// when unsaved. It is then made relative to _path, or to currentPath when _path is empty.
		/// With _refreshPath, the inspector is redrawn for the selected element only.
		/// </summary>
		internal void updatePaths(
		string _path ,
		bool   _refreshPath
		) {
			for ( int i = 0 ; i <= this.cmbElements.Items.Count-1; i++ ) {
				DRAROVEL_PrintLayoutElement el = cmbElements.Items[i] as DRAROVEL_PrintLayoutElement;
				if ( el is DRAROVEL_PrintLayoutGraphic ) {
					string p1 ;
					if ( IsStringEmpty(template.TemplatePath) )
						p1 = GetPathAbsolute( currentPath, (el as DRAROVEL_PrintLayoutGraphic).Path );
					else
						p1 = GetPathAbsolute( GetFilePath( template.TemplatePath ), (el as DRAROVEL_PrintLayoutGraphic).Path );
					string p2 ;
					if ( IsStringEmpty(_path ) )
						p2 = GetPathRelative( currentPath, p1 ) ;
					else
						p2 = GetPathRelative( _path, p1 ) ;
					(el as DRAROVEL_PrintLayoutGraphic).Path = p2 ;
					if ( _refreshPath == true && i == cmbElements.SelectedIndex ) {
							inspector.ShowElement( el );
					}
				}
				else if ( el is DRAROVEL_PrintLayoutNorthArrow ) {
					string p1 ;
					if ( IsStringEmpty(template.TemplatePath) )
						p1 = GetPathAbsolute( currentPath, (el as DRAROVEL_PrintLayoutNorthArrow).Path );
					else
						p1 = GetPathAbsolute( GetFilePath( template.TemplatePath ), (el as DRAROVEL_PrintLayoutNorthArrow).Path );
					string p2 ;
					if ( IsStringEmpty(_path ) )
						p2 = GetPathRelative( currentPath, p1 ) ;
					else
						p2 = GetPathRelative( _path, p1 ) ;
					(el as DRAROVEL_PrintLayoutNorthArrow).Path = p2 ;
					if ( _refreshPath == true && i == cmbElements.SelectedIndex ) {
							inspector.ShowElement( el );
					}
				}
			}
		}

		/// <summary>
		/// Builds one off-screen viewer bitmap per non-empty viewer of the working copy. The
		/// viewer's map is exported to a bitmap layer with its colour cleared and the template
		/// scale applied, and both are restored in finally. Export errors are swallowed, which
		/// leaves a bitmap without that layer. The new bitmap gets a SharpDX renderer when one can
		/// be created, the viewer's colour or none, and the template extent, scale and printer PPI.
		/// viewersReady is set at the end.
		/// </summary>
		internal void prepareViewers(
		) {
			restoreExtents()              ;
			int cnt = template.GIS_ViewerCount;
			for ( int i = 1 ; i <= cnt ; i++ ) {
				if ( template[i] != null && !template[i].IsEmpty ) {
					// Array.Resize keeps earlier entries, so growing to i + 1 for each viewer
					// leaves slot 0, and the slots of skipped viewers, null.
					int size   = i + 1 ;
					Array.Resize( ref viewerBmps, size ) ;
					viewerBmps[i]    = null  ;
					DRAROVEL_LayerBMP  lp  = null ;

					int w, h;
					// Only a DRAROVEL_ViewerWnd has a size to export with; any other viewer is
					// exported with width and height 0.
					if ( template[i] is DRAROVEL_ViewerWnd) {
						w      = ( template[i] as DRAROVEL_ViewerWnd ).Width  ;
						h      = ( template[i] as DRAROVEL_ViewerWnd ).Height ;
					}
					else {
						w      = 0 ;
						h      = 0 ;
					}

					// The live scale and colour are saved first because they are changed for the
					// export and restored in finally; currentScale also feeds the export
					// resolution.
					double currentScale     = template[i].ScaleAsFloat  ;
					DRAROVEL_Color currentColor = template[i].Color ;
					try {
						template[i].Lock()         ;
						template[i].Color          = DRAROVEL_Color.None ;
						if ( template.get_GIS_ViewerScale(i) > 0 )
							template[i].ScaleAsFloat    = template.get_GIS_ViewerScale(i)  ;
						try {
							// The last argument is the export resolution, scaled by the ratio of
							// the live scale to the template scale. For example, a live scale
							// twice the template scale exports at twice ppiFix(96).
							exportViewer( ref lp, template[i], template.get_GIS_ViewerExtent(i), w, h, (int)RoundS( ppiFix(96) * currentScale / template[i].ScaleAsFloat ) );
						}
						catch ( Exception ) {
						}
					}
					finally {
						template[i].Color        = currentColor    ;
						if ( template.get_GIS_ViewerScale(i) > 0 )
							template[i].ScaleAsFloat = currentScale     ;
						template[i].Unlock()         ;
					}

					// The 100 by 100 size is only a starting size; doDrawMap resizes the bitmap to
					// each requested size.
					viewerBmps[i]    = new DRAROVEL_ViewerBmp(100,100) ;
					viewerBmps[i].Lock()              ;
					if ( lp != null )
						viewerBmps[i].Add( lp            ) ;
					try {
						viewerBmps[i].Renderer = new LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX();
					}
					catch ( Exception ) {
					}
					// get_GIS_UseViewerColor decides whether the map keeps the viewer's colour or
					// gets none.
					if ( template.get_GIS_UseViewerColor(i) )
						viewerBmps[i].Color = currentColor;
					else
						viewerBmps[i].Color = DRAROVEL_Color.None;
					viewerBmps[i].Unlock()            ;
					// Extent, scale and PPI are applied in a second Lock and Unlock pair, with
					// CustomPPI cleared first and set last, the same order doDrawMap uses.
					viewerBmps[i].Lock()         ;
					viewerBmps[i].CustomPPI      = 0     ;
					viewerBmps[i].VisibleExtent  = template.get_GIS_ViewerExtent(i)  ;
					if ( template.get_GIS_ViewerScale(i) != 0 )
						viewerBmps[i].ScaleAsFloat   = template.get_GIS_ViewerScale(i);
					viewerBmps[i].CustomPPI      = currentPrinter.PPI  ;
					viewerBmps[i].RestrictedDrag = false ;
					viewerBmps[i].Unlock()         ;
				}
			}
			viewersReady     = true         ;
		}

		/// <summary>
		/// Copies legend, scale and north-arrow properties from the caller's template back onto the
		/// working copy's controls at the same indices, undoing what doDrawControl wrote into them.
		/// Fonts are rebuilt from name and size. This relies on refTemplate holding a control of
		/// the same type at every index where the copy has one.
		/// </summary>
		internal void restoreControls(
		)
		{
			int i;

			int cnt          = template.GIS_LegendCount  ;
			for ( i = 1 ; i <= cnt ; i++ ) {
				if ( template.get_GIS_Legend(i) != null && template.get_GIS_Legend(i) is DRAROVEL_ControlLegend ) {
					DRAROVEL_ControlLegend l = template.get_GIS_Legend(i) as DRAROVEL_ControlLegend;
					DRAROVEL_ControlLegend rl = refTemplate.get_GIS_Legend(i) as DRAROVEL_ControlLegend;
					l.CompactView = rl.CompactView ;
					l.ReverseOrder = rl.ReverseOrder ;
					l.Font = new Font( rl.Font.Name, rl.Font.Size );
					l.ForeColor = rl.ForeColor ;
				}
			}

			cnt              = template.GIS_ScaleCount   ;
			for ( i = 1 ; i <= cnt ; i++ ) {
				if ( template.get_GIS_Scale(i) != null ) {
					(template.get_GIS_Scale(i) as DRAROVEL_ControlScale ).Dividers = (refTemplate.get_GIS_Scale(i) as DRAROVEL_ControlScale ).Dividers ;
					(template.get_GIS_Scale(i) as DRAROVEL_ControlScale ).DividerColor1 = (refTemplate.get_GIS_Scale(i) as DRAROVEL_ControlScale ).DividerColor1 ;
					(template.get_GIS_Scale(i) as DRAROVEL_ControlScale ).DividerColor2 = (refTemplate.get_GIS_Scale(i) as DRAROVEL_ControlScale ).DividerColor2 ;
					(template.get_GIS_Scale(i) as DRAROVEL_ControlScale ).Font = new Font( (refTemplate.get_GIS_Scale(i) as DRAROVEL_ControlScale ).Font.Name, (refTemplate.get_GIS_Scale(i) as DRAROVEL_ControlScale ).Font.Size );
					(template.get_GIS_Scale(i) as DRAROVEL_ControlScale ).ForeColor = (refTemplate.get_GIS_Scale(i) as DRAROVEL_ControlScale ).ForeColor ;
				}
			}

			cnt              = template.GIS_NorthArrowCount   ;
			for ( i = 1 ; i <= cnt ; i++ ) {
				if ( template.get_GIS_NorthArrow(i) != null ) {
					(template.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Style = (refTemplate.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Style ;
					(template.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Color1 = (refTemplate.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Color1 ;
					(template.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Color2 = (refTemplate.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Color2 ;
					(template.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Path = (refTemplate.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Path ;
				}
			}

		}

		/// <summary>
		/// Builds a printer template from the current page and restores the controls. It then shows
		/// page 1 through printManager in previewView. An exception is shown as a message, and the
		/// printer template is always freed.
		/// </summary>
		internal void showPreview(
		) {
			DRAROVEL_PrinterTemplate t = new DRAROVEL_PrinterTemplate( currentPrinter.PageSize, currentPrinter.PrintArea, currentPrinter.PPI ) ;
			try {
				try {

					restoreControls      () ;

					previewView.Preview( 1, printManager, t  );
				}
				catch ( Exception e ) {
					ShowMessage( e.Message );
				}
			}
			finally {
				freeObject( ref t );
			}
		}

		/// <summary>
		/// Saves to the current file, or runs Save As when the template has no path. In the Save As
		/// branch, the result is true once doSaveAsClick returns, whatever the dialog outcome.
		/// Otherwise the extension is forced to .ttktemplate in the same folder and element paths
		/// are rewritten relative to that folder. On success the path is stored and modalResult
		/// becomes OK; a failure shows the message and returns false.
		/// </summary>
		internal bool save(
		)
		{
			bool result    = false ;
			if ( IsStringEmpty(template.TemplatePath) ) {
				doSaveAsClick( null, new EventArgs() );
				result = true;
			}
			else {
				string path    = GetFilePath(template.TemplatePath) + GetFileNameNoExt( template.TemplatePath ) + ".ttktemplate" ;
				updatePaths( GetFilePath( path ), true ) ;
				try {
					builder.SaveToFile( path ) ;
					template.TemplatePath = path ;
					result = true;
					modalResult = DialogResult.OK ;
				}
				catch ( Exception e ) {
					ShowMessage( e.Message );
				}
			}

			return result;
		}

		/// <summary>
		/// Copies every viewer's extent and scale from the caller's template onto the working copy,
		/// so map drawing and the temporary preview file use the caller's extents and scales.
		/// </summary>
		internal void restoreExtents(
		) {
			for ( int i = 1 ; i <= template.GIS_ViewerCount ; i++ ) {
				if ( template[i] != null ) {
					template.set_GIS_ViewerExtent( i, refTemplate.get_GIS_ViewerExtent( i ) ) ;
					template.set_GIS_ViewerScale( i, refTemplate.get_GIS_ViewerScale( i ) ) ;
				}
			}
		}

		internal void doNewClick(
			object _sender ,
			EventArgs _e
		) {
			// With the path cleared, loadTemplate rebuilds the lists from the working copy and the
			// caption becomes untitled.ttktemplate.
			template.TemplatePath = "" ;
			loadTemplate  () ;
		}

		/// <summary>
		/// Loads the chosen file through loadTemplate. When loading throws, the message is shown
		/// and the previous path is restored and loaded again.
		/// </summary>
		internal void doOpenClick(
			object _sender ,
			EventArgs _e
		) {
			dlgOpen.FileName                    = ""               ;
			dlgOpen.InitialDirectory            = currentPath      ;

			if ( dlgOpen.ShowDialog() == DialogResult.OK ) {
				string p = template.TemplatePath                    ;
				try {
					template.TemplatePath        = dlgOpen.FileName    ;
					loadTemplate      ()                                ;
				}
				catch ( Exception e ) {
					ShowMessage( e.Message )     ;
					template.TemplatePath    = p     ;
					loadTemplate      ()         ;
				}
			}
		}

		/// <summary>
		/// For a saved template, suggests the current name with a .ttktemplate extension; for an
		/// unsaved one, suggests currentFile in currentPath. p keeps the folder the element paths
		/// are relative to now, so a failed save can rewrite them back. On success paths are
		/// rewritten for the new folder, the file is saved, and path, caption and modalResult are
		/// updated.
		/// </summary>
		internal void doSaveAsClick(
			object _sender ,
			EventArgs _e
		)
		{
			string t, p     ;
			if ( !IsStringEmpty(template.TemplatePath) ) {
				p               = GetFilePath( template.TemplatePath )    ;
				t               = GetFilePath( template.TemplatePath ) + GetFileNameNoExt( template.TemplatePath ) + ".ttktemplate" ;
				dlgSave.FileName   = GetFileName( t )            ;
				dlgSave.InitialDirectory = GetFilePath( t )       ;
			}
			else {
				p               = currentPath              ;
				dlgSave.FileName   = currentFile              ;
				dlgSave.InitialDirectory = currentPath           ;
			}

			if ( dlgSave.ShowDialog() == DialogResult.OK ) {
				try {
					updatePaths( GetFilePath( dlgSave.FileName ), true )     ;
					builder.SaveToFile( dlgSave.FileName ) ;
					template.TemplatePath = dlgSave.FileName ;
					setCurrentFile( GetFileName( template.TemplatePath ) ) ;
					modalResult = DialogResult.OK         ;
				}
				catch ( Exception e ) {
					ShowMessage( e.Message );
					updatePaths( p, true ) ;
				}
			}
		}

		/// <summary>
		/// Fills the printer combo with the dialog entry at index 0 and the first twenty page-size
		/// table names. It then selects _customPage, or inserts it at index 1 and selects it;
		/// "Custom", for example, goes in at 1 and the page names move to 2 to 21. doPrinterChange
		/// is detached meanwhile, so filling does not change the printer. The combo is not cleared
		/// first.
		/// </summary>
		internal void fillPrinters(
		string _customPage
		) {
			cmbPrinters.SelectedIndexChanged -= new EventHandler( doPrinterChange );
			try {
				int p ;

				cmbPrinters.BeginUpdate()          ;
				cmbPrinters.Items.Add( _rsrc( GIS_RS_TPL_DESIGNER_PRINTERS ) );
				for ( int i = 0 ; i <= 19 ; i++ ) {
					cmbPrinters.Items.Add( DRAROVEL_PageSizeTable.Table[i].Name );
				}

				p = cmbPrinters.Items.IndexOf( _customPage )          ;
				if ( p >=0 ) {
					cmbPrinters.SelectedIndex   = p                   ;
				}
				else {
					cmbPrinters.Items.Insert( 1, _customPage )        ;
					cmbPrinters.SelectedIndex   = 1                   ;
				}
				cmbPrinters.EndUpdate()            ;

			}
			finally {
				cmbPrinters.SelectedIndexChanged += new EventHandler( doPrinterChange );
			}
		}

		/// <summary>
		/// Selects a name in the printer combo, inserting it at index 1 when missing, without
		/// raising doPrinterChange.
		/// </summary>
		internal void selectPrinter(
			string _name
		) {
			cmbPrinters.SelectedIndexChanged -= new EventHandler( doPrinterChange );
			try {
				int p = cmbPrinters.Items.IndexOf( _name )          ;
				if ( p >=0 )
					cmbPrinters.SelectedIndex   = p                   ;
				else {
					cmbPrinters.Items.Insert( 1, _name )        ;
					cmbPrinters.SelectedIndex   = 1                   ;
				}
			}
			finally {
				cmbPrinters.SelectedIndexChanged += new EventHandler( doPrinterChange );
			}
		}

		/// <summary>
		/// Index 0 of the combo opens the system print dialog. On OK the chosen printer is selected
		/// and adopted with its own orientation; on cancel the previous entry is reselected. Any
		/// other entry is applied in the checkbox's orientation. Bounds and preview are refreshed
		/// through pageChanged only when the printer name changed.
		/// </summary>
		internal void doPrinterChange(
			object _sender ,
			EventArgs _e
		) {
			string nameBeofore   = currentPrinter.Name ;
			if ( cmbPrinters.SelectedIndex == 0 ) {
				PrintDocument document = new PrintDocument();
				PrintDialog dlg = new PrintDialog();
				try {
					dlg.Document = document;
					dlg.UseEXDialog = true;
					if ( dlg.ShowDialog() == DialogResult.OK ) {
						selectPrinter( document.PrinterSettings.PrinterName );
						setPrinter( document.PrinterSettings.PrinterName, true );
					}
					else {
						selectPrinter( currentPrinter.Name );
					}
				}
				finally {
					freeObject( ref dlg );
					freeObject( ref document );
				}
			}
			else {
				setPrinter( cmbPrinters.Items[cmbPrinters.SelectedIndex].ToString(), false ) ;
			}

			if ( currentPrinter.Name != nameBeofore ) {
				pageChanged () ;
			}
		}

		/// <summary>
		/// Swaps width and height and transposes the printable rectangle only when the checkbox
		/// disagrees with the page shape; a square page is never swapped.
		/// </summary>
		internal void doLandscapeClick(
			object _sender,
			EventArgs _e
		) {
			if ( (chkLandscape.Checked && currentPrinter.PageSize.Y > currentPrinter.PageSize.X) ||
				(!chkLandscape.Checked && currentPrinter.PageSize.X > currentPrinter.PageSize.Y)  ) {
				currentPrinter.PageSize = LorlaRel.RTL.__Global.Point( currentPrinter.PageSize.Y, currentPrinter.PageSize.X  );
				currentPrinter.PrintArea= Rect          ( currentPrinter.PrintArea.Top, currentPrinter.PrintArea.Left, currentPrinter.PrintArea.Bottom, currentPrinter.PrintArea.Right ) ;
				templateView.SetPrinter( currentPrinter.PageSize, currentPrinter.PrintArea, currentPrinter.PPI  );
				pageChanged          () ;
			}
		}

		/// <summary>
		/// The flag lives in Settings, where pageChanged also reads it to decide whether to update
		/// bounds immediately.
		/// </summary>
		internal void doWireframeClick(
			object _sender ,
			EventArgs _e
		) {
			Settings.Wireframe = chkWireframe.Checked ;
			templateView.InvalidateElements()   ;
		}

		/// <summary>
		/// The preview is shown only while the preview button is held. Mouse down rebuilds
		/// previewView for the current page, switches to the preview tab and refreshes it. Mouse up
		/// returns to the model tab.
		/// </summary>
		internal void doPreviewMouseDown(
			object _sender ,
			MouseEventArgs _e
		) {
			DRAROVEL_PrinterTemplate t = new DRAROVEL_PrinterTemplate( currentPrinter.PageSize, currentPrinter.PrintArea, currentPrinter.PPI ) ;
			try {
				previewView.Recreate    ( t )                     ;
			}
			finally {
				freeObject( ref t );
			}
			pageControl.SelectedTab = tabPreview ;
			refreshPreview( _sender, _e ) ;
		}

		internal void doPreviewMouseUp(
			object _sender ,
			MouseEventArgs _e
		) {
			pageControl.SelectedTab = tabModel ;
		}

		/// <summary>
		/// Handles closes that do not come from OK or Cancel, since those detach this handler. The
		/// Internal.mmK dialog's result decides: anything but OK cancels the close. OK allows it,
		/// and when that dialog's Save is set, the template is saved and the close is cancelled
		/// again if saving fails.
		/// </summary>
		internal void doFormClosing(
			object _sender ,
			FormClosingEventArgs _e
		) {
			Internal.mmK t = new Internal.mmK () ;
			try {
				DialogResult result = t.ShowDialog() ;
				_e.Cancel      = true               ;
				if ( result == DialogResult.OK ) {
					_e.Cancel      = false          ;
					if ( t.Save ) {
						if ( !save() ) {
							_e.Cancel = true        ;
						}
					}
				}
			}
			finally {
				freeObject( ref t );
			}
		}

		/// <summary>
		/// Re-lays the header row after the splitter moves, using the tools panel width c. The five
		/// buttons get offsets -(c - k * width) for k from 1 to 5, the same pattern initControls
		/// uses. For example, c = 190 with 22-pixel buttons gives -168, -146, -124, -102 and -80.
		/// The labels and the element combo are stretched to the full width.
		/// </summary>
		internal void doSplitterMoved(
		object _sender,
		SplitterEventArgs _e
		) {
			int c = pnlTools.Width;
			PlaceControl(
						 this.RightToLeft,
						 null,
						 btnMoveUp   ,
						 -(c-btnMoveUp.Width), btnMoveUp.Width );
			PlaceControl(
						 this.RightToLeft,
						 null,
						 btnMoveDown   ,
						 -(c-2*btnMoveDown.Width), btnMoveDown.Width );
			PlaceControl(
						 this.RightToLeft,
						 null,
						 btnMoveFront   ,
						 -(c-3*btnMoveFront.Width), btnMoveFront.Width );
			PlaceControl(
						 this.RightToLeft,
						 null,
						 btnMoveBack   ,
						 -(c-4*btnMoveBack.Width), btnMoveBack.Width );
			PlaceControl(
						 this.RightToLeft,
						 null,
						 btnDelete   ,
						 -(c-5*btnDelete.Width), btnDelete.Width );

			PlaceControl(
						 this.RightToLeft,
						 null,
						 lblStructure   ,
						 0, c );
			PlaceControl(
						 this.RightToLeft,
						 null,
						 lblInspector   ,
						 0, c );
			PlaceControl(
						 this.RightToLeft,
						 null,
						 cmbElements   ,
						 0, c );
			PlaceControl(
						 this.RightToLeft,
						 null,
						 lblPalette   ,
						 0, c );
		}


		/// <summary>
		/// Works only on the preview tab. The working template is saved as temp.ttktemplate in the
		/// temp folder, with extents reset and element paths made relative to that folder, and
		/// TemplatePath points there while showPreview runs. The finally rewrites the paths for the
		/// original folder and restores TemplatePath, even if saving or the preview fails.
		/// </summary>
		internal void refreshPreview(
			object _sender ,
			EventArgs _e
		) {
			if ( pageControl.SelectedTab == tabPreview ) {

				string path = template.TemplatePath ;
				try {
					restoreExtents();
					string tmp = GetTempFolder()   ;
					updatePaths( tmp, false )             ;
					builder.SaveToFile( tmp + @"\temp" + ".ttktemplate" ) ;
					template.TemplatePath = tmp + @"\temp" + ".ttktemplate" ;
					showPreview() ;
				}
				finally {
					updatePaths( GetFilePath( path ), false ) ;
					template.TemplatePath = path ;
				}
			}
		}

		/// <summary>
		/// The minimum width is the main panel's minimum, plus the splitter and right panel, plus
		/// the frame measured as Width minus ClientRectangle.Width; the minimum height is kept.
		/// </summary>
		internal void doRightPanelResize(
			object _sender ,
			EventArgs _e
		) {
  			this.MinimumSize           = new Size( pnlMain.MinimumSize.Width + splitter.Width + pnlRight.Width + this.Width  - this.ClientRectangle.Width, this.MinimumSize.Height    ) ;
		}

		/// <summary>
		/// Swaps the selected element with the next one in all four lists: tree, combo, builder and
		/// templateView. The tree and combo handlers are detached while the items move and the
		/// selection is reset, so no intermediate selection is processed. The last element cannot
		/// move down. Focus goes to the tree in every case.
		/// </summary>
		internal void doMoveDownClick(
			object _sender ,
			EventArgs _e
		) {
			int index           = cmbElements.SelectedIndex ;
			if ( index > -1 && index < cmbElements.Items.Count-1 ) {
				tvStructure.BeginUpdate()                       ;
				tvStructure.AfterSelect      -= new TreeViewEventHandler( doStructureSelect )  ;
				TreeNode tmpn  = tvStructure.Nodes[index]       ;
				tvStructure.Nodes.RemoveAt( index )             ;
				tvStructure.Nodes.Insert( index+1, tmpn )       ;
				tvStructure.SelectedNode = tmpn                 ;
				tvStructure.AfterSelect      += new TreeViewEventHandler( doStructureSelect )  ;
				tvStructure.EndUpdate()                         ;

				cmbElements.BeginUpdate()                       ;
				cmbElements.SelectedIndexChanged -= new EventHandler( doElementChange )       ;
				object tmpi    = cmbElements.Items[index]       ;
				cmbElements.Items.RemoveAt( index )             ;
				cmbElements.Items.Insert( index+1, tmpi )       ;
				cmbElements.SelectedIndex  = index + 1          ;
				cmbElements.SelectedIndexChanged += new EventHandler( doElementChange )       ;
				cmbElements.EndUpdate()                         ;
				builder.MoveElement( index, 1 )             ;
				templateView.MoveElementDown( index )     ;
			}
			this.ActiveControl = this.tvStructure    ;
		}

		/// <summary>
		/// Mirror of doMoveDownClick: the selected element swaps with the previous one, and the
		/// first element cannot move up.
		/// </summary>
		internal void doMoveUpClick(
		object _sender ,
		EventArgs _e
		) {

			int index   = cmbElements.SelectedIndex ;
			if ( index > 0 && index < cmbElements.Items.Count ) {
				tvStructure.BeginUpdate()                       ;
				tvStructure.AfterSelect      -= new TreeViewEventHandler( doStructureSelect )  ;
				TreeNode   tmpn       = tvStructure.Nodes[index];
				tvStructure.Nodes.RemoveAt( index )             ;
				tvStructure.Nodes.Insert( index-1, tmpn )       ;
				tvStructure.SelectedNode     = tmpn             ;
				tvStructure.AfterSelect      += new TreeViewEventHandler( doStructureSelect )  ;
				tvStructure.EndUpdate()                         ;

				cmbElements.BeginUpdate()                       ;
				cmbElements.SelectedIndexChanged -= new EventHandler( doElementChange )       ;
				object tmpi           = cmbElements.Items[index];
				cmbElements.Items.RemoveAt( index )             ;
				cmbElements.Items.Insert( index-1, tmpi )       ;
				cmbElements.SelectedIndex    = index-1          ;
				cmbElements.SelectedIndexChanged += new EventHandler( doElementChange )       ;
				cmbElements.EndUpdate()                         ;
				builder.MoveElement( index, -1 ) ;
				templateView.MoveElementUp( index );
			}
			this.ActiveControl = this.tvStructure    ;
		}

		/// <summary>
		/// Moves the selected element to index 0 in all four lists; the builder takes a relative
		/// step of -index, for example -3 from index 3. An element already at 0 is left in place.
		/// </summary>
		internal void doMoveBackClick(
		object _sender ,
		EventArgs _e
		) {

			int index   = cmbElements.SelectedIndex ;
			if ( index > 0 && index < cmbElements.Items.Count ) {
				tvStructure.BeginUpdate()                       ;
				tvStructure.AfterSelect      -= new TreeViewEventHandler( doStructureSelect )  ;
				TreeNode   tmpn       = tvStructure.Nodes[index];
				tvStructure.Nodes.RemoveAt( index )             ;
				tvStructure.Nodes.Insert( 0, tmpn )             ;
				tvStructure.SelectedNode     = tmpn             ;
				tvStructure.AfterSelect      += new TreeViewEventHandler( doStructureSelect )  ;
				tvStructure.EndUpdate()                         ;

				cmbElements.BeginUpdate()                       ;
				cmbElements.SelectedIndexChanged -= new EventHandler( doElementChange )       ;
				object tmpi           = cmbElements.Items[index];
				cmbElements.Items.RemoveAt( index )             ;
				cmbElements.Items.Insert( 0, tmpi )             ;
				cmbElements.SelectedIndex    = 0                ;
				cmbElements.SelectedIndexChanged += new EventHandler( doElementChange )       ;
				cmbElements.EndUpdate()                         ;
				builder.MoveElement( index, -index ) ;
				templateView.MoveElementBack( index );
			}
			this.ActiveControl = this.tvStructure    ;
		}

		/// <summary>
		/// Moves the selected element to the last index, size = count - 1, in all four lists. The
		/// builder step is size - index, for example 3 for index 1 of 5 elements. The last element
		/// is left in place.
		/// </summary>
		internal void doMoveFrontClick(
		object _sender ,
		EventArgs _e
		) {
			int index   = cmbElements.SelectedIndex ;
			if ( index > -1 && index < cmbElements.Items.Count-1 ) {
				int size= cmbElements.Items.Count - 1;
				tvStructure.BeginUpdate()                       ;
				tvStructure.AfterSelect      -= new TreeViewEventHandler( doStructureSelect )  ;
				TreeNode   tmpn       = tvStructure.Nodes[index];
				tvStructure.Nodes.RemoveAt( index )             ;
				tvStructure.Nodes.Insert( size, tmpn )          ;
				tvStructure.SelectedNode     = tmpn             ;
				tvStructure.AfterSelect      += new TreeViewEventHandler( doStructureSelect )  ;
				tvStructure.EndUpdate()                         ;

				cmbElements.BeginUpdate()                       ;
				cmbElements.SelectedIndexChanged -= new EventHandler( doElementChange )       ;
				object tmpi           = cmbElements.Items[index];
				cmbElements.Items.RemoveAt( index )             ;
				cmbElements.Items.Insert( size, tmpi )          ;
				cmbElements.SelectedIndex    = size             ;
				cmbElements.SelectedIndexChanged += new EventHandler( doElementChange )       ;
				cmbElements.EndUpdate()                         ;
				builder.MoveElement( index, size - index ) ;
				templateView.MoveElementFront( index );
			}
			this.ActiveControl = this.tvStructure    ;
		}

		/// <summary>
		/// Deletes only when the selected element is also the focused shape in templateView; this
		/// check also covers the Delete key routed from OnKeyDown. The builder and view go first,
		/// then removeElement takes the element out of the tree and combo and moves the selection.
		/// Focus returns to the tree even when nothing is deleted.
		/// </summary>
		internal void doDeleteClick(
			object _sender ,
			EventArgs _e
		) {

			int index    = cmbElements.SelectedIndex ;
			try {
				if ( index < 0 || index >= cmbElements.Items.Count )
					return;

				if ( !templateView.IsFocused( index ) )
					return;

				builder.RemoveElement   ( index )           ;
				templateView.DeleteElement( index )    ;
				removeElement    ( index )                        ;
			}
			finally {
				this.ActiveControl = this.tvStructure    ;
			}
		}

		/// <summary>
		/// Ignores an empty tree, and selects only when the node differs from the combo selection,
		/// which ends the loop in which doElementChange sets the tree selection.
		/// </summary>
		internal void doStructureSelect(
			object _sender ,
			TreeViewEventArgs _e
		) {
			if ( tvStructure.Nodes.Count == 0 )
				return;

			if ( cmbElements.SelectedIndex != _e.Node.Index )
				selectElement( _e.Node.Index );
		}

		/// <summary>
		/// Parses the combo text with SplitNumberAsText and stores the third and fourth parts,
		/// joined, as the snap. In the BoxWidth branch these same parts are used as the number and
		/// the unit.
		/// </summary>
		internal void doSnapChange(
			object _sender ,
			EventArgs _e
		)
		{
			string val1 = null;
			string val2 = null;
			string val3 = null;
			string val4 = null;

			SplitNumberAsText( ( _sender as DRAROVEL_SizeComboBox ).Value, ref val1, ref val2, ref val3, ref val4 );
			Settings.k9zD.SetValues( val3 + val4 );
		}

		/// <summary>
		/// Opens the size dialog with snap units and returns "SIZE:" followed by the factor and
		/// unit when its callback reports OK. val is read as soon as Execute returns, so the result
		/// is empty unless the callback has run by then.
		/// </summary>
		internal string doSnapCustom(
			object _sender ,
			DRAROVEL_ComboBoxHelperCustomEventArgs _e
		)
		{
			string val = "";
			PVL.DRAROVEL_ControlSizeForm dlg_size = new PVL.DRAROVEL_ControlSizeForm( this ) ;
			try {
				dlg_size.FillSnapUnits()  ;
				Action<PVL.DRAROVEL_PvlModalResult> dc5 = ( _modal_result ) =>
				{
					if ( _modal_result != PVL.DRAROVEL_PvlModalResult.OK )
						return;
					val = "SIZE:" + dlg_size.spnFactor.Text + " " + dlg_size.cmbUnits.Text  ;
				}						;
				dlg_size.Execute( null, dc5 );
				return val;
			}
			finally {
				freeObject( ref dlg_size );
			}
		}

		/// <summary>
		/// Keeps the tree, inspector and view in step with the combo selection, and -1 clears all
		/// three. Otherwise the tree node is moved only when it differs, which keeps
		/// doStructureSelect from calling back, and the inspector shows the element.
		/// </summary>
		internal void doElementChange(
			object _sender ,
			EventArgs _e
		)
		{
			int index       = cmbElements.SelectedIndex                 ;
			if ( index == -1 ) {
				tvStructure.SelectedNode = null ;
				inspector.ShowElement( null ) ;
			}
			else {
				if ( tvStructure.SelectedNode == null || tvStructure.SelectedNode.Index != index )
					tvStructure.SelectedNode = tvStructure.Nodes[index] ;

				DRAROVEL_PrintLayoutElement el     = cmbElements.Items[index] as DRAROVEL_PrintLayoutElement   ;
				if ( el != null ) {
					inspector.ShowElement( el )          ;
				}
			}
			templateView.SetFocused( index ) ;
		}

		/// <summary>
		/// Fills an index combo of the inspector, chosen by the control's Name, on the inspector's
		/// init event. Map, legend, scale and north-arrow combos get "none" at 0 and entries 1 to
		/// count, so combo index equals the element's Index. Text and graphics combos get "none" at
		/// 0, "user" at 1 and template entry i at i + 1. Index -1 selects 0, Index 0 selects 1, and
		/// Index 2 with a defined entry selects 3. An invalid text or graphics Index is reset to 0
		/// on the element.
		/// </summary>
		internal void doInspectorInit(
			object _sender ,
			T_ElementEventArgs _e
		)
		{
			int i, cnt ;
			ComboBox cmb ;

			int index       = cmbElements.SelectedIndex ;
			if ( index == -1 )
				return ;

			string name     = ( _sender as Control ).Name ;

			if ( name == "IndexMap" ) {
				cmb = _sender as ComboBox ;
				cmb.BeginUpdate() ;
				cmb.Items.Add( _rsrc( GIS_RS_TPL_DESIGNER_FIELD_NONE ) ) ;
				cnt = template.GIS_ViewerCount ;
				for ( i = 1 ; i <= cnt ; i++ ) {
					if ( template[i] != null && template[i] is Control )
						cmb.Items.Add( ( template[i] as Control ).Name ) ;
					else
						cmb.Items.Add( "" ) ;
				}
				cmb.EndUpdate() ;
				if ( _e.Element.Index >= 0 && _e.Element.Index <= template.GIS_ViewerCount )
					cmb.SelectedIndex = _e.Element.Index ;
				else
					cmb.SelectedIndex = 0 ;
			}

			if ( name == "IndexLegend" ) {
				cmb = _sender as ComboBox ;
				cmb.BeginUpdate() ;
				cmb.Items.Add( _rsrc( GIS_RS_TPL_DESIGNER_FIELD_NONE ) ) ;
				cnt = template.GIS_LegendCount ;
				for ( i = 1 ; i <= cnt ; i++ ) {
					if ( template.get_GIS_Legend(i) != null && template.get_GIS_Legend(i) is Control )
						cmb.Items.Add( template.get_GIS_Legend(i).InternalName ) ;
					else
						cmb.Items.Add( "" ) ;
				}
				cmb.EndUpdate() ;
				if ( _e.Element.Index >= 0 && _e.Element.Index <= template.GIS_LegendCount )
					cmb.SelectedIndex = _e.Element.Index ;
				else
					cmb.SelectedIndex = 0 ;
			}

			if ( name == "IndexScale" ) {
				cmb = _sender as ComboBox ;
				cmb.BeginUpdate() ;
				cmb.Items.Add( _rsrc( GIS_RS_TPL_DESIGNER_FIELD_NONE ) ) ;
				cnt = template.GIS_ScaleCount ;
				for ( i = 1 ; i <= cnt ; i++ ) {
					if ( template.get_GIS_Scale(i) != null && template.get_GIS_Scale(i) is Control )
						cmb.Items.Add( template.get_GIS_Scale(i).InternalName ) ;
					else
						cmb.Items.Add( "" ) ;
				}
				cmb.EndUpdate() ;
				if ( _e.Element.Index >= 0 && _e.Element.Index <= template.GIS_ScaleCount )
					cmb.SelectedIndex = _e.Element.Index ;
				else
					cmb.SelectedIndex = 0 ;
			}

			if ( name == "IndexNorthArrow" ) {
				cmb = _sender as ComboBox ;
				cmb.BeginUpdate() ;
				cmb.Items.Add( _rsrc( GIS_RS_TPL_DESIGNER_FIELD_NONE ) ) ;
				cnt = template.GIS_NorthArrowCount ;
				for ( i = 1 ; i <= cnt ; i++ ) {
					if ( template.get_GIS_NorthArrow(i) != null && template.get_GIS_NorthArrow(i) is Control )
						cmb.Items.Add( template.get_GIS_NorthArrow(i).InternalName ) ;
					else
						cmb.Items.Add( "" ) ;
				}
				cmb.EndUpdate() ;
				if ( _e.Element.Index >= 0 && _e.Element.Index <= template.GIS_NorthArrowCount )
					cmb.SelectedIndex = _e.Element.Index ;
				else
					cmb.SelectedIndex = 0 ;
			}

			if ( name == "IndexText" ) {
				cmb = _sender as ComboBox ;
				cmb.BeginUpdate() ;
				cmb.Items.Add( _rsrc( GIS_RS_TPL_DESIGNER_FIELD_NONE ) ) ;
				cmb.Items.Add( _rsrc( GIS_RS_TPL_DESIGNER_FIELD_USER ) ) ;
				cnt = template.TextCount ;
				for ( i = 1 ; i <= cnt ; i++ ) {
					if ( !IsStringEmpty( template.get_Text(i) ) )
						cmb.Items.Add( template.get_Text(i) ) ;
					else
						cmb.Items.Add( "[empty]" ) ;
				}
				cmb.EndUpdate() ;
				if ( _e.Element.Index == -1 )
					cmb.SelectedIndex = 0 ;
				else if ( _e.Element.Index == 0 )
					cmb.SelectedIndex = 1 ;
				else if ( _e.Element.Index > 0 && _e.Element.Index <= template.TextCount &&
						  !IsStringEmpty( template.get_Text( _e.Element.Index ) ) )
					cmb.SelectedIndex = _e.Element.Index + 1 ;
				else {
					_e.Element.Index  = 0 ;
					cmb.SelectedIndex = 1 ;
				}
			}

			if ( name == "IndexGraphics" ) {
				cmb = _sender as ComboBox ;
				cmb.BeginUpdate() ;
				cmb.Items.Add( _rsrc( GIS_RS_TPL_DESIGNER_FIELD_NONE ) ) ;
				cmb.Items.Add( _rsrc( GIS_RS_TPL_DESIGNER_FIELD_USER ) ) ;
				cnt = template.GraphicCount ;
				for ( i = 1 ; i <= cnt ; i++ ) {
					if ( template.get_Graphic(i) != null )
						cmb.Items.Add( "Graphic[ " + i.ToString() + " ]" ) ;
					else
						cmb.Items.Add( "[not defined]" ) ;
				}
				cmb.EndUpdate() ;
				if ( _e.Element.Index == -1 )
					cmb.SelectedIndex = 0 ;
				else if ( _e.Element.Index == 0 )
					cmb.SelectedIndex = 1 ;
				else if ( _e.Element.Index > 0 && _e.Element.Index <= template.GraphicCount &&
						  template.get_Graphic( _e.Element.Index ) != null )
					cmb.SelectedIndex = _e.Element.Index + 1 ;
				else {
					_e.Element.Index  = 0 ;
					cmb.SelectedIndex = 1 ;
				}
			}

			if ( name == "Text" && _e.Element.Index != 0 )
				inspector.EnableAttribute( "Text", false ) ;

			if ( name == "GraphicsPath" && _e.Element.Index != 0 )
				inspector.EnableAttribute( "GraphicsPath", false ) ;

			if ( name == "GraphicsPathBtn" && _e.Element.Index != 0 )
				inspector.EnableAttribute( "GraphicsPathBtn", false ) ;
		}

		/// <summary>
		/// Writes an inspector control's new value to the selected element, chosen by the control's
		/// Name, and repaints the shape. Legend, scale and north-arrow changes call
		/// InvalidateCache, while map, box, text and graphic changes call Invalidate. The text and
		/// graphics branches invert the mapping of doInspectorInit: 0 becomes Index -1, 1 becomes
		/// 0, and a defined entry n becomes n - 1. An undefined entry falls back to position 1 and
		/// Index 0.
		/// </summary>
		internal void doInspectorChange(
			object _sender ,
			EventArgs _e
		)
		{
			int sel ;
			string val1 = null;
			string val2 = null;
			string val3 = null;
			string val4 = null;

			int index       = cmbElements.SelectedIndex ;
			if ( index == -1 )
				return ;

			DRAROVEL_PrintLayoutElement el = cmbElements.Items[index] as DRAROVEL_PrintLayoutElement ;
			string name     = ( _sender as Control ).Name ;

			if ( name == "IndexMap" ) {
				el.Index = ( _sender as ComboBox ).SelectedIndex ;
				templateView[index].Invalidate() ;
			}
			else if ( name == "IndexLegend" || name == "IndexScale" || name == "IndexNorthArrow" ) {
				el.Index = ( _sender as ComboBox ).SelectedIndex ;
				templateView[index].InvalidateCache() ;
			}
			else if ( name == "IndexText" ) {
				sel = ( _sender as ComboBox ).SelectedIndex ;
				if ( sel == 0 ) {
					el.Index = -1 ;
					inspector.EnableAttribute( "Text", false ) ;
				}
				else if ( sel == 1 ) {
					el.Index = 0 ;
					inspector.EnableAttribute( "Text", true ) ;
				}
				else if ( !IsStringEmpty( template.get_Text( sel - 1 ) ) ) {
					el.Index = sel - 1 ;
					inspector.EnableAttribute( "Text", false ) ;
				}
				else {
					( _sender as ComboBox ).SelectedIndex = 1 ;
					el.Index = 0 ;
					inspector.EnableAttribute( "Text", true ) ;
				}
				templateView[index].Text = el.Name ;
				templateView[index].Invalidate() ;
			}
			else if ( name == "IndexGraphics" ) {
				sel = ( _sender as ComboBox ).SelectedIndex ;
				if ( sel == 0 ) {
					el.Index = -1 ;
					inspector.EnableAttribute( "GraphicsPath"   , false ) ;
					inspector.EnableAttribute( "GraphicsPathBtn", false ) ;
				}
				else if ( sel == 1 ) {
					el.Index = 0 ;
					inspector.EnableAttribute( "GraphicsPath"   , true ) ;
					inspector.EnableAttribute( "GraphicsPathBtn", true ) ;
				}
				else if ( template.get_Graphic( sel - 1 ) != null ) {
					el.Index = ( _sender as ComboBox ).SelectedIndex - 1 ;
					inspector.EnableAttribute( "GraphicsPath"   , false ) ;
					inspector.EnableAttribute( "GraphicsPathBtn", false ) ;
				}
				else {
					( _sender as ComboBox ).SelectedIndex = 1 ;
					el.Index = 0 ;
					inspector.EnableAttribute( "GraphicsPath"   , true ) ;
					inspector.EnableAttribute( "GraphicsPathBtn", true ) ;
				}
				templateView[index].Text = el.Name ;
				templateView[index].Invalidate() ;
			}
			else if ( name == "BoxColor" ) {
				( el as DRAROVEL_PrintLayoutBox ).Color = DRAROVEL_PrintUtils.TextToColor( ( _sender as DRAROVEL_ColorComboBox ).Value ) ;
				templateView[index].Invalidate() ;
			}
			else if ( name == "BoxFrame" ) {
				( el as DRAROVEL_PrintLayoutBox ).FrameColor = DRAROVEL_PrintUtils.TextToColor( ( _sender as DRAROVEL_ColorComboBox ).Value ) ;
				templateView[index].Invalidate() ;
			}
			else if ( name == "BoxWidth" ) {
				// The third part is parsed as the frame width's number and the fourth is passed as
				// its unit.
				SplitNumberAsText( ( _sender as DRAROVEL_SizeComboBox ).Value, ref val1, ref val2, ref val3, ref val4 ) ;
				( el as DRAROVEL_PrintLayoutBox ).FrameWidth.SetValues( StrToFloat( val3 ), val4 ) ;
				templateView[index].Invalidate() ;
			}
			else if ( name == "TextColor" ) {
				switch ( el.ElementType ) {
					case DRAROVEL_PrintLayoutElementType.Legend:
						( el as DRAROVEL_PrintLayoutLegend ).FontColor = DRAROVEL_PrintUtils.TextToColor( ( _sender as DRAROVEL_ColorComboBox ).Value ) ;
						templateView[index].InvalidateCache() ;
						break;
					case DRAROVEL_PrintLayoutElementType.Scale:
						( el as DRAROVEL_PrintLayoutScale ).FontColor = DRAROVEL_PrintUtils.TextToColor( ( _sender as DRAROVEL_ColorComboBox ).Value ) ;
						templateView[index].InvalidateCache() ;
						break;
					case DRAROVEL_PrintLayoutElementType.Text:
						( el as DRAROVEL_PrintLayoutText ).Color = DRAROVEL_PrintUtils.TextToColor( ( _sender as DRAROVEL_ColorComboBox ).Value ) ;
						templateView[index].Invalidate() ;
						break;
				}
			}
			else if ( name == "TextBgColor" ) {
				( el as DRAROVEL_PrintLayoutText ).BackgroundColor = DRAROVEL_PrintUtils.TextToColor( ( _sender as DRAROVEL_ColorComboBox ).Value ) ;
				templateView[index].Invalidate() ;
			}
			else if ( name == "FontName" ) {
				switch ( el.ElementType ) {
					case DRAROVEL_PrintLayoutElementType.Legend:
						( el as DRAROVEL_PrintLayoutLegend ).Font = ( _sender as DRAROVEL_FontNameComboBox ).Value ;
						templateView[index].InvalidateCache() ;
						break;
					case DRAROVEL_PrintLayoutElementType.Scale:
						( el as DRAROVEL_PrintLayoutScale ).Font = ( _sender as DRAROVEL_FontNameComboBox ).Value ;
						templateView[index].InvalidateCache() ;
						break;
					case DRAROVEL_PrintLayoutElementType.Text:
						( el as DRAROVEL_PrintLayoutText ).Font = ( _sender as DRAROVEL_FontNameComboBox ).Value ;
						templateView[index].Invalidate() ;
						break;
				}
			}
			else if ( name == "FontSize" ) {
				switch ( el.ElementType ) {
					case DRAROVEL_PrintLayoutElementType.Legend:
						SplitNumberAsText( ( _sender as DRAROVEL_SizeComboBox ).Value, ref val1, ref val2, ref val3, ref val4 ) ;
						( el as DRAROVEL_PrintLayoutLegend ).FontSize = StrToInt( val3 ) ;
						templateView[index].InvalidateCache() ;
						break;
					case DRAROVEL_PrintLayoutElementType.Scale:
						SplitNumberAsText( ( _sender as DRAROVEL_SizeComboBox ).Value, ref val1, ref val2, ref val3, ref val4 ) ;
						( el as DRAROVEL_PrintLayoutScale ).FontSize = StrToInt( val3 ) ;
						templateView[index].InvalidateCache() ;
						break;
					case DRAROVEL_PrintLayoutElementType.Text:
						SplitNumberAsText( ( _sender as DRAROVEL_SizeComboBox ).Value, ref val1, ref val2, ref val3, ref val4 ) ;
						( el as DRAROVEL_PrintLayoutText ).Size = StrToInt( val3 ) ;
						templateView[index].Invalidate() ;
						break;
				}
			}
			else if ( name == "TextAlign" ) {
				// Combo positions 0, 1 and 2 map to left, center and right; any other position
				// leaves Align unchanged.
				switch ( ( _sender as ComboBox ).SelectedIndex ) {
					case 0:
						( el as DRAROVEL_PrintLayoutText ).Align = DRAROVEL_LabelAlignment.LeftJustify ;
						break;
					case 1:
						( el as DRAROVEL_PrintLayoutText ).Align = DRAROVEL_LabelAlignment.Center ;
						break;
					case 2:
						( el as DRAROVEL_PrintLayoutText ).Align = DRAROVEL_LabelAlignment.RightJustify ;
						break;
				}
				templateView[index].Invalidate() ;
			}
			else if ( name == "GraphicsPath" ) {
				// Only repaints here; the graphics path itself is written in doInspectorExit or by
				// the path button in doInspectorClick.
				templateView[index].Invalidate() ;
			}
			else if ( name == "CompactView" ) {
				switch ( ( _sender as ComboBox ).SelectedIndex ) {
					case 0:
						( el as DRAROVEL_PrintLayoutLegend ).CompactView = false ;
						break;
					case 1:
						( el as DRAROVEL_PrintLayoutLegend ).CompactView = true ;
						break;
				}
				templateView[index].InvalidateCache() ;
			}
			else if ( name == "ReverseOrder" ) {
				switch ( ( _sender as ComboBox ).SelectedIndex ) {
					case 0:
						( el as DRAROVEL_PrintLayoutLegend ).ReverseOrder = false ;
						break;
					case 1:
						( el as DRAROVEL_PrintLayoutLegend ).ReverseOrder = true ;
						break;
				}
				templateView[index].InvalidateCache() ;
			}
			else if ( name == "Dividers" ) {
				( el as DRAROVEL_PrintLayoutScale ).Dividers = ( _sender as ComboBox ).SelectedIndex + 1 ;
				templateView[index].InvalidateCache() ;
			}
			else if ( name == "DividerColor1" ) {
				( el as DRAROVEL_PrintLayoutScale ).DividerColor1 = DRAROVEL_PrintUtils.TextToColor( ( _sender as DRAROVEL_ColorComboBox ).Value ) ;
				templateView[index].InvalidateCache() ;
			}
			else if ( name == "DividerColor2" ) {
				( el as DRAROVEL_PrintLayoutScale ).DividerColor2 = DRAROVEL_PrintUtils.TextToColor( ( _sender as DRAROVEL_ColorComboBox ).Value ) ;
				templateView[index].InvalidateCache() ;
			}
			else if ( name == "Color1" ) {
				( el as DRAROVEL_PrintLayoutNorthArrow ).Color1 = DRAROVEL_PrintUtils.TextToColor( ( _sender as DRAROVEL_ColorComboBox ).Value ) ;
				templateView[index].InvalidateCache() ;
			}
			else if ( name == "Color2" ) {
				( el as DRAROVEL_PrintLayoutNorthArrow ).Color2 = DRAROVEL_PrintUtils.TextToColor( ( _sender as DRAROVEL_ColorComboBox ).Value ) ;
				templateView[index].InvalidateCache() ;
			}
			else if ( name == "NarrowStyle" ) {
				( el as DRAROVEL_PrintLayoutNorthArrow ).Style = ParamNorthArrowStyle( ( _sender as ComboBox ).Items[( _sender as ComboBox ).SelectedIndex].ToString(), DRAROVEL_ControlNorthArrowStyle.Arrow1 ) ;
				templateView[index].InvalidateCache() ;
			}
			else if ( name == "NarrowPath" ) {
				templateView[index].InvalidateCache() ;
			}
		}

		/// <summary>
		/// Handles inspector buttons by Name. A position field opens the position form filled with
		/// the page metrics, the side's value, unit and anchor, and the page width or height as
		/// maximum. On OK the side is stored, the panel shows it, and the element's rectangle is
		/// recomputed and applied to its shape. The path buttons store the chosen file relative to
		/// the template's folder, or to currentPath when unsaved. The font-style button changes
		/// Style only for text elements.
		/// </summary>
		internal void doInspectorClick(
			object _sender ,
			EventArgs _e
		)
		{
			string name     = ( _sender as Control ).Name ;
			int index       = cmbElements.SelectedIndex ;
			if ( index == -1 )
				return ;

			DRAROVEL_PrintLayoutElement el = cmbElements.Items[index] as DRAROVEL_PrintLayoutElement ;

			if ( name == "Left" || name == "Top" || name == "Right" || name == "Bottom" ) {
				DRAROVEL_PositionPanel pnl = _sender as DRAROVEL_PositionPanel ;
				DRAROVEL_ControlPrintPositionForm frm = new DRAROVEL_ControlPrintPositionForm() ;
				try {
					if ( name == "Left" )
						frm.Text = _rsrc( GIS_RS_TPL_DESIGNER_POSITION ) + ": " + _rsrc( GIS_RS_TPL_DESIGNER_FIELD_LEFT ) ;
					else if ( name == "Top" )
						frm.Text = _rsrc( GIS_RS_TPL_DESIGNER_POSITION ) + ": " + _rsrc( GIS_RS_TPL_DESIGNER_FIELD_TOP ) ;
					else if ( name == "Right" )
						frm.Text = _rsrc( GIS_RS_TPL_DESIGNER_POSITION ) + ": " + _rsrc( GIS_RS_TPL_DESIGNER_FIELD_RIGHT ) ;
					else if ( name == "Bottom" )
						frm.Text = _rsrc( GIS_RS_TPL_DESIGNER_POSITION ) + ": " + _rsrc( GIS_RS_TPL_DESIGNER_FIELD_BOTTOM ) ;

					frm.PPI         = currentPrinter.PPI        ;
					frm.PrintArea   = currentPrinter.PrintArea  ;
					frm.PageWidth   = currentPrinter.PageSize.X ;
					frm.PageHeight  = currentPrinter.PageSize.Y ;
					frm.AnchorCache = pnl.AnchorCache           ;

					if ( name == "Left" ) {
						frm.MaxValue = currentPrinter.PageSize.X ;
						frm.SetValues( el.Location.Left.Value, DRAROVEL_PrintUtils.UnitToText( el.Location.Left.Units ), el.Location.Left.Anchor ) ;
					}
					else if ( name == "Top" ) {
						frm.MaxValue = currentPrinter.PageSize.Y ;
						frm.SetValues( el.Location.Top.Value, DRAROVEL_PrintUtils.UnitToText( el.Location.Top.Units ), el.Location.Top.Anchor ) ;
					}
					else if ( name == "Right" ) {
						frm.MaxValue = currentPrinter.PageSize.X ;
						frm.SetValues( el.Location.Right.Value, DRAROVEL_PrintUtils.UnitToText( el.Location.Right.Units ), el.Location.Right.Anchor ) ;
					}
					else if ( name == "Bottom" ) {
						frm.MaxValue = currentPrinter.PageSize.Y ;
						frm.SetValues( el.Location.Bottom.Value, DRAROVEL_PrintUtils.UnitToText( el.Location.Bottom.Units ), el.Location.Bottom.Anchor ) ;
					}

					if ( frm.Execute( helpEvent ) == DialogResult.OK ) {
						if ( name == "Left" ) {
							el.Location.Left.SetValues( frm.GetValue(), frm.GetUnit(), frm.GetAnchor() ) ;
							pnl.Value = el.Location.Left.AsText() ;
						}
						else if ( name == "Right" ) {
							el.Location.Right.SetValues( frm.GetValue(), frm.GetUnit(), frm.GetAnchor() ) ;
							pnl.Value = el.Location.Right.AsText() ;
						}
						else if ( name == "Top" ) {
							el.Location.Top.SetValues( frm.GetValue(), frm.GetUnit(), frm.GetAnchor() ) ;
							pnl.Value = el.Location.Top.AsText() ;
						}
						else if ( name == "Bottom" ) {
							el.Location.Bottom.SetValues( frm.GetValue(), frm.GetUnit(), frm.GetAnchor() ) ;
							pnl.Value = el.Location.Bottom.AsText() ;
						}
						pnl.Invalidate() ;
						el.Location.UpdateRectangle( currentPrinter.PrintArea, currentPrinter.PageSize.X, currentPrinter.PageSize.Y, currentPrinter.PPI ) ;
						templateView.ApplyBounds( templateView[index], el.Location.Rectangle ) ;
					}
				}
				finally {
					freeObject( ref frm ) ;
				}
			}
			else if ( name == "GraphicsPathBtn" ) {
				OpenFileDialog dlg = new OpenFileDialog() ;
				try {
					dlg.Filter           = _rsrcna( GIS_RS_TPL_DESIGNER_FILTER_IMG ) ;
					dlg.InitialDirectory = GetFilePath( template.TemplatePath ) ;
					if ( dlg.ShowDialog() == DialogResult.OK ) {
						if ( !IsStringEmpty( template.TemplatePath ) )
							( el as DRAROVEL_PrintLayoutGraphic ).Path = GetPathRelative( GetFilePath( template.TemplatePath ), dlg.FileName ) ;
						else
							( el as DRAROVEL_PrintLayoutGraphic ).Path = GetPathRelative( currentPath, dlg.FileName ) ;
						( _sender as T_PathButton ).TextBox.Text = ( el as DRAROVEL_PrintLayoutGraphic ).Path ;
						inspector.InvalidateToolTip( ( _sender as T_PathButton ).TextBox ) ;
						// The text box is passed as sender so the doInspectorChange branch for its
						// Name performs the repaint.
						doInspectorChange( ( _sender as T_PathButton ).TextBox, new EventArgs() ) ;
					}
				}
				finally {
					freeObject( ref dlg ) ;
				}
			}
			else if ( name == "NarrowPathBtn" ) {
				OpenFileDialog dlg = new OpenFileDialog() ;
				try {
					dlg.Filter           = _rsrcna( GIS_RS_TPL_DESIGNER_FILTER_IMG ) ;
					dlg.InitialDirectory = GetFilePath( template.TemplatePath ) ;
					if ( dlg.ShowDialog() == DialogResult.OK ) {
						if ( !IsStringEmpty( template.TemplatePath ) )
							( el as DRAROVEL_PrintLayoutNorthArrow ).Path = GetPathRelative( GetFilePath( template.TemplatePath ), dlg.FileName ) ;
						else
							( el as DRAROVEL_PrintLayoutNorthArrow ).Path = GetPathRelative( currentPath, dlg.FileName ) ;
						( _sender as T_PathButton ).TextBox.Text = ( el as DRAROVEL_PrintLayoutNorthArrow ).Path ;
						inspector.InvalidateToolTip( ( _sender as T_PathButton ).TextBox ) ;
						doInspectorChange( ( _sender as T_PathButton ).TextBox, new EventArgs() ) ;
					}
				}
				finally {
					freeObject( ref dlg ) ;
				}
			}
			else if ( name == "FontStyle" ) {
				DRAROVEL_ControlFontStyleForm frm = new DRAROVEL_ControlFontStyleForm() ;
				try {
					if ( el.ElementType == DRAROVEL_PrintLayoutElementType.Text )
						frm.FontStyle = ( el as DRAROVEL_PrintLayoutText ).Style ;

					if ( frm.Execute() == DialogResult.OK ) {
						if ( el.ElementType == DRAROVEL_PrintLayoutElementType.Text ) {
							( el as DRAROVEL_PrintLayoutText ).Style = frm.FontStyle ;
							( _sender as DRAROVEL_FontStylePanel ).Text = DRAROVEL_PrintUtils.FontStyleToText( ( el as DRAROVEL_PrintLayoutText ).Style ) ;
							( _sender as DRAROVEL_FontStylePanel ).Invalidate() ;
							inspector.InvalidateToolTip( _sender as DRAROVEL_FontStylePanel ) ;
						}
						templateView[index].Invalidate() ;
					}
				}
				finally {
					freeObject( ref frm ) ;
				}
			}
		}

		/// <summary>
		/// Enter in a name, text or path box selects the box's text, commits the value through
		/// doInspectorExit and marks the key handled, so the box does not process it further.
		/// </summary>
		internal void doInspectorKeyPress(
			object _sender ,
			KeyPressEventArgs _e
		)
		{
			string name = ( _sender as Control ).Name ;
			if ( ( name == "Name" || name == "Text" || name == "NarrowPath" || name == "GraphicsPath" ) &&
				 _e.KeyChar == '\r' ) {
				if ( _sender is TextBox )
					( _sender as TextBox ).SelectAll() ;
				doInspectorExit( _sender, new EventArgs() ) ;
				_e.Handled = true ;
			}
		}

		/// <summary>
		/// SelectAll is queued with BeginInvoke so it runs after the current focus message has been
		/// handled, not inside the Enter event. The sender must be a TextBox.
		/// </summary>
		internal void doInspectorEnter(
			object _sender ,
			EventArgs _e
		)
		{
			TextBox tb = _sender as TextBox ;
			tb.BeginInvoke( new Action( tb.SelectAll ) ) ;
		}

		/// <summary>
		/// Writes a text box value back to the selected element when the box is left, or on Enter
		/// through doInspectorKeyPress. A name change updates the tree node and the shape text, and
		/// reassigns the same element to its combo slot so the combo shows the new name. Text,
		/// north-arrow path and graphics path are stored as typed.
		/// </summary>
		internal void doInspectorExit(
			object _sender ,
			EventArgs _e
		)
		{
			int index       = cmbElements.SelectedIndex ;
			if ( index == -1 )
				return ;

			DRAROVEL_PrintLayoutElement el = cmbElements.Items[index] as DRAROVEL_PrintLayoutElement ;
			string name     = ( _sender as Control ).Name ;

			if ( name == "Name" ) {
				if ( el.Name != ( _sender as TextBox ).Text ) {
					el.Name = ( _sender as TextBox ).Text ;
					string newName = el.Name ;
					tvStructure.Nodes[index].Text = newName ;
					cmbElements.Items[index]      = el      ;
					templateView[index].Text      = newName ;
					templateView[index].Invalidate() ;
				}
			}
			else if ( name == "Text" ) {
				( el as DRAROVEL_PrintLayoutText ).Text = ( _sender as TextBox ).Text ;
				inspector.InvalidateToolTip( _sender as TextBox ) ;
				templateView[index].Invalidate() ;
			}
			else if ( name == "NarrowPath" ) {
				( el as DRAROVEL_PrintLayoutNorthArrow ).Path = ( _sender as TextBox ).Text ;
				inspector.InvalidateToolTip( _sender as TextBox ) ;
				templateView[index].InvalidateCache() ;
			}
			else if ( name == "GraphicsPath" ) {
				( el as DRAROVEL_PrintLayoutGraphic ).Path = ( _sender as TextBox ).Text ;
				inspector.InvalidateToolTip( _sender as TextBox ) ;
				templateView[index].Invalidate() ;
			}
		}

		/// <summary>
		/// Answers the "CUSTOM" entry of inspector combos, and returns null for any other value or
		/// when a dialog is cancelled. Colour fields open the colour dialog starting at white and
		/// return an "ARGB" parameter built from the hex of the chosen colour. Width and font-size
		/// fields open the size dialog and return "SIZE:" or "ANGLE:" with factor and unit,
		/// depending on isRotation; font sizes use precision 0.
		/// </summary>
		internal string doInspectorCustom(
			object _sender ,
			DRAROVEL_ComboBoxHelperCustomEventArgs _e
		)
		{
			string result = null ;
			if ( _e.Value == "CUSTOM" ) {
				string name = ( _sender as Control ).Name ;
				if ( name == "DividerColor1" || name == "DividerColor2" ||
					 name == "Color1"        || name == "Color2"        ||
					 name == "BoxColor"      || name == "BoxFrame"      ||
					 name == "TextColor"     || name == "TextBgColor"   ) {
					DRAROVEL_ColorDialog dlg = new DRAROVEL_ColorDialog() ;
					try {
						if ( dlg.Execute( DRAROVEL_Color.White ) == DialogResult.OK ) {
							DRAROVEL_Color color = dlg.AlphaColor ;
							result = ConstructParamAsText( "ARGB", IntToHex( (int)color.ARGB, 2 ), "" ) ;
						}
					}
					finally {
						freeObject( ref dlg ) ;
					}
				}
				else if ( name == "BoxWidth" ) {
					string val = null ;
					PVL.DRAROVEL_ControlSizeForm dlg_size = new PVL.DRAROVEL_ControlSizeForm( this ) ;
					try {
						dlg_size.FillPrintWidthUnits() ;
						Action<PVL.DRAROVEL_PvlModalResult> proc = ( _modal_result ) =>
						{
							if ( _modal_result != PVL.DRAROVEL_PvlModalResult.OK )
								return;
							if ( dlg_size.isRotation )
								val = "ANGLE:" + dlg_size.spnFactor.Text + " " + dlg_size.cmbUnits.Text ;
							else
								val = "SIZE:" + dlg_size.spnFactor.Text + " " + dlg_size.cmbUnits.Text ;
						} ;
						dlg_size.Execute( null, proc ) ;
						// val is read as soon as Execute returns, as in doSnapCustom, so a
						// callback that has not run by then leaves the result null.
						result = val ;
					}
					finally {
						freeObject( ref dlg_size ) ;
					}
				}
				else if ( name == "FontSize" ) {
					string val = null ;
					PVL.DRAROVEL_ControlSizeForm dlg_size = new PVL.DRAROVEL_ControlSizeForm( this ) ;
					try {
						dlg_size.FillPrintFontSizeUnits() ;
						dlg_size.Precision = 0 ;
						Action<PVL.DRAROVEL_PvlModalResult> proc = ( _modal_result ) =>
						{
							if ( _modal_result != PVL.DRAROVEL_PvlModalResult.OK )
								return;
							if ( dlg_size.isRotation )
								val = "ANGLE:" + dlg_size.spnFactor.Text + " " + dlg_size.cmbUnits.Text ;
							else
								val = "SIZE:" + dlg_size.spnFactor.Text + " " + dlg_size.cmbUnits.Text ;
						} ;
						dlg_size.Execute( null, proc ) ;
						result = val ;
					}
					finally {
						freeObject( ref dlg_size ) ;
					}
				}
			}
			return result ;
		}

		/// <summary>
		/// A left press on a palette node arms creation for the matching element type by comparing
		/// the node's text; nothing is created until the user draws on templateView.
		/// </summary>
		internal void doPaletteMouseDown(
			object _sender ,
			MouseEventArgs _e
		)
		{
			if ( _e.Button == MouseButtons.Left ) {
				TreeNode node = tvPalette.GetNodeAt( _e.X, _e.Y ) ;
				if ( node != null ) {
					if ( node.Text == GIS_RS_TPL_DESIGNER_TOOLPALETTE_MAP )
						startCreating( DRAROVEL_PrintLayoutElementType.Map ) ;
					if ( node.Text == GIS_RS_TPL_DESIGNER_TOOLPALETTE_LEGEND )
						startCreating( DRAROVEL_PrintLayoutElementType.Legend ) ;
					if ( node.Text == GIS_RS_TPL_DESIGNER_TOOLPALETTE_SCALE )
						startCreating( DRAROVEL_PrintLayoutElementType.Scale ) ;
					if ( node.Text == GIS_RS_TPL_DESIGNER_TOOLPALETTE_NORTHARROW )
						startCreating( DRAROVEL_PrintLayoutElementType.NorthArrow ) ;
					if ( node.Text == GIS_RS_TPL_DESIGNER_TOOLPALETTE_BOX )
						startCreating( DRAROVEL_PrintLayoutElementType.Box ) ;
					if ( node.Text == GIS_RS_TPL_DESIGNER_TOOLPALETTE_TEXT )
						startCreating( DRAROVEL_PrintLayoutElementType.Text ) ;
					if ( node.Text == GIS_RS_TPL_DESIGNER_TOOLPALETTE_GRAPHIC )
						startCreating( DRAROVEL_PrintLayoutElementType.Graphic ) ;
				}
			}
		}

		/// <summary>
		/// Saving must succeed before the form closes; the closing handler is detached first so the
		/// close does not reach doFormClosing.
		/// </summary>
		protected internal override void btnOKClick(
			object _sender ,
			EventArgs _e
		)
		{
			if ( save() ) {
				FormClosing -= new FormClosingEventHandler( doFormClosing ) ;
				base.btnOKClick( _sender, _e ) ;
			}
		}

		/// <summary>
		/// Detaching doFormClosing lets Cancel close the form without showing the Internal.mmK
		/// dialog.
		/// </summary>
		protected internal override void btnCancelClick(
			object _sender ,
			EventArgs _e
		)
		{
			FormClosing -= new FormClosingEventHandler( doFormClosing ) ;
			base.btnCancelClick( _sender, _e ) ;
		}

		/// <summary>
		/// KeyPreview lets OnKeyDown see arrow and Delete keys before the focused control does; the
		/// form size and minimum height are scaled with ppiFix.
		/// </summary>
		protected internal override void initForm(
		)
		{
			Text          = _rsrc( GIS_RS_TPL_DESIGNER ) ;
			this.Name     = "DRAROVEL_ControlPrintTemplateDesignerForm" ;
			this.Size     = new Size( ppiFix( 896 ), ppiFix( 803 ) ) ;
			MaximizeBox   = true ;
			StartPosition = FormStartPosition.CenterScreen ;
			KeyPreview    = true ;
			MinimumSize   = new Size( 0, ppiFix( 460 ) ) ;
			FormClosing  += new FormClosingEventHandler( doFormClosing ) ;
		}

		/// <summary>
		/// Builds the whole layout. The top row holds the printer combo, the orientation and
		/// wireframe boxes, and the preview and ordering buttons. The bottom row holds help, new,
		/// open, save as, OK and cancel. The right panel holds the structure tree, inspector and
		/// palette, and the main panel's hidden tabs hold the design view and the preview. Sizes
		/// are scaled with ppiFix, and controls are placed with PlaceControl so right-to-left
		/// layouts mirror.
		/// </summary>
		protected internal override void initControls(
		)
		{
			imgList       = new ImageList() ;
			imgListSource = new ImageList() ;
			// ImageList.Images.Add with a colour treats that colour, here Fuchsia, as transparent.
			// The order of these calls sets the image indices listed at imgListSource.
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_DOWN       ), Color.Fuchsia ) ;
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_UP         ), Color.Fuchsia ) ;
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_FRONT      ), Color.Fuchsia ) ;
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_BACK       ), Color.Fuchsia ) ;
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_DEL        ), Color.Fuchsia ) ;
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_VIEWERWND  ), Color.Fuchsia ) ;
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_LEGEND     ), Color.Fuchsia ) ;
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_SCALE      ), Color.Fuchsia ) ;
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_NORTHARROW ), Color.Fuchsia ) ;
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_BOX        ), Color.Fuchsia ) ;
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_TEXT       ), Color.Fuchsia ) ;
			imgListSource.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_TEMPLATEDESIGNER_GRAPHICS   ), Color.Fuchsia ) ;

			// Near and far anchors swap sides under right-to-left, so controls stay on the
			// reading-start or reading-end side.
			AnchorStyles anchorTopNear, anchorTopFar, anchorBottomNear, anchorBottomFar ;
			if ( this.RightToLeft == RightToLeft.Yes ) {
				anchorTopNear    = AnchorStyles.Top    | AnchorStyles.Right ;
				anchorTopFar     = AnchorStyles.Top    | AnchorStyles.Left  ;
				anchorBottomNear = AnchorStyles.Bottom | AnchorStyles.Right ;
				anchorBottomFar  = AnchorStyles.Bottom | AnchorStyles.Left  ;
			}
			else {
				anchorTopNear    = AnchorStyles.Top    | AnchorStyles.Left  ;
				anchorTopFar     = AnchorStyles.Top    | AnchorStyles.Right ;
				anchorBottomNear = AnchorStyles.Bottom | AnchorStyles.Left  ;
				anchorBottomFar  = AnchorStyles.Bottom | AnchorStyles.Right ;
			}

			// Design widths at 96 PPI, scaled with ppiFix where they are used.
			int panelWidth = 190 ;
			int innerWidth = 185 ;
			int labelWidth ;
			int btnSize    = 22  ;

			pnlTop             = new Panel() ;
			cmbPrinters        = new ComboBox() ;
			chkLandscape       = new CheckBox() ;
			chkWireframe       = new CheckBox() ;
			btnPreview         = new Button() ;
			btnMoveUp          = new Internal.MXF() ;
			btnMoveDown        = new Internal.MXF() ;
			btnMoveFront       = new Internal.MXF() ;
			btnMoveBack        = new Internal.MXF() ;
			btnDelete          = new Internal.MXF() ;
			toolTip            = new ToolTip() ;
			pnlBottom          = new Panel() ;
			btnSaveAs          = new Button() ;
			btnOpen            = new Button() ;
			btnNew             = new Button() ;
			pnlRight           = new Panel() ;
			splitter           = new Splitter() ;
			pnlMain            = new Panel() ;
			pnlMargin          = new Panel() ;
			pnlTools           = new Internal.hmb() ;
			pnlStructure       = new Panel() ;
			pnlInspector       = new Panel() ;
			pnlPalette         = new Panel() ;
			pnlStructureHeader = new Panel() ;
			lblStructure       = new Label() ;
			tvStructure        = new TreeView() ;
			pnlInspectorHeader = new Panel() ;
			lblInspector       = new Label() ;
			lblSnap            = new Label() ;
			cmbSnap            = new DRAROVEL_SizeComboBox() ;
			cmbElements        = new ComboBox() ;
			inspector          = new T_TemplateObjectInspector() ;
			pnlPaletteHeader   = new Panel() ;
			lblPalette         = new Label() ;
			pnlPaletteBottom   = new Panel() ;
			tvPalette          = new TreeView() ;
			pageControl        = new Internal.zmF() ;
			tabModel           = new TabPage() ;
			tabPreview         = new TabPage() ;
			templateView       = new T_ControlPrintTemplate() ;
			previewView        = new DRAROVEL_ControlPrintPreviewTemplateDesigner() ;

			// Layout is suspended on every container while it is filled, and resumed with
			// ResumeLayout(false) at the end, which does not force an immediate layout pass.
			this.SuspendLayout() ;
			pnlTop.SuspendLayout() ;
			pnlBottom.SuspendLayout() ;
			pnlRight.SuspendLayout() ;
			pnlTools.SuspendLayout() ;
			pnlStructure.SuspendLayout() ;
			pnlStructureHeader.SuspendLayout() ;
			pnlInspector.SuspendLayout() ;
			pnlInspectorHeader.SuspendLayout() ;
			inspector.SuspendLayout() ;
			pnlPalette.SuspendLayout() ;
			pnlPaletteHeader.SuspendLayout() ;
			pnlMain.SuspendLayout() ;
			pageControl.SuspendLayout() ;
			tabModel.SuspendLayout() ;
			tabPreview.SuspendLayout() ;

			// Docked controls are laid out from the end of the Controls collection, so pnlTop and
			// pnlBottom take the full width, pnlRight and the splitter come next, and pnlMain
			// fills the rest.
			this.Controls.Add( pnlMain   ) ;
			this.Controls.Add( splitter  ) ;
			this.Controls.Add( pnlRight  ) ;
			this.Controls.Add( pnlBottom ) ;
			this.Controls.Add( pnlTop    ) ;

			pnlTop.BorderStyle = BorderStyle.None ;
			pnlTop.Dock        = DockStyle.Top ;
			pnlTop.Height      = ppiFix( 25 ) ;
			pnlTop.TabIndex    = 1 ;
			pnlTop.Controls.Add( cmbPrinters  ) ;
			pnlTop.Controls.Add( chkLandscape ) ;
			pnlTop.Controls.Add( chkWireframe ) ;
			pnlTop.Controls.Add( btnPreview   ) ;
			pnlTop.Controls.Add( btnMoveUp    ) ;
			pnlTop.Controls.Add( btnMoveDown  ) ;
			pnlTop.Controls.Add( btnMoveFront ) ;
			pnlTop.Controls.Add( btnMoveBack  ) ;
			pnlTop.Controls.Add( btnDelete    ) ;

			cmbPrinters.Top = ppiFix( 3 ) ;
			PlaceControl( this.RightToLeft, null, cmbPrinters, ppiFix( 8 ), ppiFix( 180 ) ) ;
			cmbPrinters.Anchor           = anchorTopNear ;
			cmbPrinters.DropDownStyle    = ComboBoxStyle.DropDownList ;
			cmbPrinters.MaxDropDownItems = 10 ;
			cmbPrinters.DropDownHeight   = 108 ;
			cmbPrinters.SelectedIndexChanged += new EventHandler( doPrinterChange ) ;

			chkLandscape.Top = ppiFix( 3 ) ;
			PlaceControl( this.RightToLeft, cmbPrinters, chkLandscape, ppiFix( 15 ), ppiFix( 80 ) ) ;
			chkLandscape.Anchor  = anchorTopNear ;
			chkLandscape.Text    = _rsrc( GIS_RS_TPL_DESIGNER_LANDSCAPE ) ;
			chkLandscape.Checked = false ;
			chkLandscape.Click  += new EventHandler( doLandscapeClick ) ;

			chkWireframe.Top = ppiFix( 3 ) ;
			PlaceControl( this.RightToLeft, chkLandscape, chkWireframe, ppiFix( 5 ), ppiFix( 95 ) ) ;
			chkWireframe.Anchor  = anchorTopNear ;
			chkWireframe.Text    = _rsrc( GIS_RS_TPL_DESIGNER_WIREFRAME ) ;
			chkWireframe.Checked = false ;
			chkWireframe.Click  += new EventHandler( doWireframeClick ) ;

			btnPreview.Top    = cmbPrinters.Top - ppiFix( 1 ) ;
			btnPreview.Height = cmbPrinters.Height + ppiFix( 1 ) ;
			PlaceControl( this.RightToLeft, chkWireframe, btnPreview, ppiFix( 10 ), ppiFix( 100 ) ) ;
			btnPreview.Anchor     = anchorTopNear ;
			btnPreview.Text       = _rsrc( GIS_RS_TPL_DESIGNER_PREVIEW ) ;
			btnPreview.MouseDown += new MouseEventHandler( doPreviewMouseDown ) ;
			btnPreview.MouseUp   += new MouseEventHandler( doPreviewMouseUp ) ;

			btnMoveUp.Top    = ppiFix( 3 ) ;
			btnMoveUp.Height = ppiFix( btnSize ) ;
			// Negative offsets place the ordering buttons from the far edge, k button widths in
			// from the panel width, the same pattern doSplitterMoved repeats.
			PlaceControl( this.RightToLeft, null, btnMoveUp, ppiFix( -( panelWidth - btnSize ) ), ppiFix( btnSize ) ) ;
			btnMoveUp.Anchor     = anchorTopFar ;
			btnMoveUp.ImageList  = imgList ;
			btnMoveUp.ImageIndex = 1 ;
			btnMoveUp.Click     += new EventHandler( doMoveUpClick ) ;

			btnMoveDown.Top    = ppiFix( 3 ) ;
			btnMoveDown.Height = ppiFix( btnSize ) ;
			PlaceControl( this.RightToLeft, null, btnMoveDown, ppiFix( -( panelWidth - 2 * btnSize ) ), ppiFix( btnSize ) ) ;
			btnMoveDown.Anchor     = anchorTopFar ;
			btnMoveDown.ImageList  = imgList ;
			btnMoveDown.ImageIndex = 0 ;
			btnMoveDown.Click     += new EventHandler( doMoveDownClick ) ;

			btnMoveFront.Top    = ppiFix( 3 ) ;
			btnMoveFront.Height = ppiFix( btnSize ) ;
			PlaceControl( this.RightToLeft, null, btnMoveFront, ppiFix( -( panelWidth - 3 * btnSize ) ), ppiFix( btnSize ) ) ;
			btnMoveFront.Anchor     = anchorTopFar ;
			btnMoveFront.ImageList  = imgList ;
			btnMoveFront.ImageIndex = 2 ;
			btnMoveFront.Click     += new EventHandler( doMoveFrontClick ) ;

			btnMoveBack.Top    = ppiFix( 3 ) ;
			btnMoveBack.Height = ppiFix( btnSize ) ;
			PlaceControl( this.RightToLeft, null, btnMoveBack, ppiFix( -( panelWidth - 4 * btnSize ) ), ppiFix( btnSize ) ) ;
			btnMoveBack.Anchor     = anchorTopFar ;
			btnMoveBack.ImageList  = imgList ;
			btnMoveBack.ImageIndex = 3 ;
			btnMoveBack.Click     += new EventHandler( doMoveBackClick ) ;

			btnDelete.Top    = ppiFix( 3 ) ;
			btnDelete.Height = ppiFix( btnSize ) ;
			PlaceControl( this.RightToLeft, null, btnDelete, ppiFix( -( panelWidth - 5 * btnSize ) ), ppiFix( btnSize ) ) ;
			btnDelete.Anchor     = anchorTopFar ;
			btnDelete.ImageList  = imgList ;
			btnDelete.ImageIndex = 4 ;
			btnDelete.Click     += new EventHandler( doDeleteClick ) ;

			toolTip.SetToolTip( btnMoveUp   , _rsrc( GIS_RS_TPL_DESIGNER_MOVEUP    ) ) ;
			toolTip.SetToolTip( btnMoveDown , _rsrc( GIS_RS_TPL_DESIGNER_MOVEDOWN  ) ) ;
			toolTip.SetToolTip( btnMoveFront, _rsrc( GIS_RS_TPL_DESIGNER_MOVEFRONT ) ) ;
			toolTip.SetToolTip( btnMoveBack , _rsrc( GIS_RS_TPL_DESIGNER_MOVEBACK  ) ) ;
			toolTip.SetToolTip( btnDelete   , _rsrc( GIS_RS_TPL_DESIGNER_DELETE    ) ) ;

			pnlBottom.BorderStyle = BorderStyle.None ;
			pnlBottom.Dock        = DockStyle.Bottom ;
			pnlBottom.Height      = ppiFix( 40 ) ;
			pnlBottom.TabIndex    = 0 ;
			pnlBottom.Controls.Add( btnHelp   ) ;
			pnlBottom.Controls.Add( btnNew    ) ;
			pnlBottom.Controls.Add( btnOpen   ) ;
			pnlBottom.Controls.Add( btnSaveAs ) ;
			pnlBottom.Controls.Add( btnOK     ) ;
			pnlBottom.Controls.Add( btnCancel ) ;

			btnHelp.Top = pnlBottom.Height - btnHelp.Height - ppiFix( 8 ) ;
			PlaceControl( this.RightToLeft, null, btnHelp, ppiFix( 8 ), ppiFix( 80 ) ) ;
			btnHelp.Anchor = anchorBottomNear ;

			btnCancel.Top = pnlBottom.Height - btnCancel.Height - ppiFix( 8 ) ;
			PlaceControl( this.RightToLeft, null, btnCancel, ppiFix( -8 ), ppiFix( 80 ) ) ;
			btnCancel.Anchor = anchorBottomFar ;

			btnOK.Top = pnlBottom.Height - btnOK.Height - ppiFix( 8 ) ;
			PlaceControl( this.RightToLeft, btnCancel, btnOK, ppiFix( -8 ), ppiFix( 80 ) ) ;
			btnOK.Anchor = anchorBottomFar ;

			btnSaveAs.Height = btnOK.Height ;
			btnSaveAs.Top    = pnlBottom.Height - btnSaveAs.Height - ppiFix( 8 ) ;
			btnSaveAs.Text   = _rsrc( GIS_RS_TPL_DESIGNER_SAVEAS ) ;
			PlaceControl( this.RightToLeft, btnOK, btnSaveAs, ppiFix( -16 ), ppiFix( 80 ) ) ;
			btnSaveAs.Anchor = anchorBottomFar ;
			btnSaveAs.Click += new EventHandler( doSaveAsClick ) ;

			dlgSave = new SaveFileDialog() ;
			dlgSave.Filter          = _rsrcna( GIS_RS_TPL_DESIGNER_FILTER_SAVE ) ;
			dlgSave.DefaultExt      = "*.ttktemplate" ;
			dlgSave.OverwritePrompt = true ;

			btnOpen.Height = btnOK.Height ;
			btnOpen.Top    = pnlBottom.Height - btnOpen.Height - ppiFix( 8 ) ;
			btnOpen.Text   = _rsrc( GIS_RS_TPL_DESIGNER_OPEN ) ;
			PlaceControl( this.RightToLeft, btnSaveAs, btnOpen, ppiFix( -8 ), ppiFix( 80 ) ) ;
			btnOpen.Anchor = anchorBottomFar ;
			btnOpen.Click += new EventHandler( doOpenClick ) ;

			dlgOpen = new OpenFileDialog() ;
			dlgOpen.Filter = _rsrcna( GIS_RS_TPL_DESIGNER_FILTER_OPEN ) ;

			btnNew.Height = btnOK.Height ;
			btnNew.Top    = pnlBottom.Height - btnNew.Height - ppiFix( 8 ) ;
			btnNew.Text   = _rsrc( GIS_RS_TPL_DESIGNER_NEW ) ;
			PlaceControl( this.RightToLeft, btnOpen, btnNew, ppiFix( -8 ), ppiFix( 80 ) ) ;
			btnNew.Anchor = anchorBottomFar ;
			btnNew.Click += new EventHandler( doNewClick ) ;

			btnHelp.TabIndex   = 0 ;
			btnNew.TabIndex    = 1 ;
			btnOpen.TabIndex   = 2 ;
			btnSaveAs.TabIndex = 3 ;
			btnOK.TabIndex     = 4 ;
			btnCancel.TabIndex = 5 ;

			pnlRight.RightToLeft = this.RightToLeft ;
			pnlRight.Top         = pnlTop.Height ;
			pnlRight.Width       = ppiFix( panelWidth ) ;
			// Under right-to-left the right panel and splitter dock on the left, which mirrors the
			// layout.
			if ( this.RightToLeft == RightToLeft.Yes ) {
				pnlRight.Dock = DockStyle.Left ;
				pnlRight.Left = 0 ;
			}
			else {
				pnlRight.Dock = DockStyle.Right ;
				pnlRight.Left = this.Width - pnlRight.Width ;
			}
			pnlRight.Height      = this.ClientRectangle.Height - pnlTop.Height - pnlBottom.Height ;
			pnlRight.BorderStyle = BorderStyle.None ;
			pnlRight.Controls.Add( pnlTools  ) ;
			pnlRight.Controls.Add( pnlMargin ) ;
			pnlRight.Resize += new EventHandler( doRightPanelResize ) ;

			pnlMargin.Width = ppiFix( panelWidth - innerWidth ) ;
			if ( this.RightToLeft == RightToLeft.Yes )
				pnlMargin.Dock = DockStyle.Left ;
			else
				pnlMargin.Dock = DockStyle.Right ;
			pnlMargin.BorderStyle = BorderStyle.None ;

			pnlTools.Dock        = DockStyle.Fill ;
			pnlTools.BorderStyle = BorderStyle.None ;
			( pnlTools as Internal.hmb ).Y9EG( null ) ;
			( pnlTools as Internal.hmb ).b9zJ( null ) ;
			pnlTools.Controls.Add( pnlInspector ) ;
			pnlTools.Controls.Add( pnlPalette   ) ;
			pnlTools.Controls.Add( pnlStructure ) ;

			if ( this.RightToLeft == RightToLeft.Yes ) {
				splitter.Dock = DockStyle.Left ;
				splitter.Left = pnlRight.Width ;
			}
			else {
				splitter.Dock = DockStyle.Right ;
				splitter.Left = 0 ;
			}
			// The splitter's minimum size keeps the right panel at least ppiFix(195) wide.
			splitter.MinSize        = ppiFix( 195 ) ;
			splitter.SplitterMoved += new SplitterEventHandler( doSplitterMoved ) ;

			pnlStructure.Height      = ppiFix( 148 ) ;
			pnlStructure.Dock        = DockStyle.Top ;
			pnlStructure.MinimumSize = new Size( 0, ppiFix( 100 ) ) ;
			pnlStructure.BorderStyle = BorderStyle.None ;
			pnlStructure.Controls.Add( tvStructure        ) ;
			pnlStructure.Controls.Add( pnlStructureHeader ) ;

			pnlStructureHeader.Size        = new Size( ppiFix( innerWidth ), ppiFix( 18 ) ) ;
			pnlStructureHeader.Dock        = DockStyle.Top ;
			pnlStructureHeader.BorderStyle = BorderStyle.None ;
			pnlStructureHeader.Controls.Add( lblStructure ) ;

			lblStructure.RightToLeft = this.RightToLeft ;
			lblStructure.Top         = ppiFix( 3 ) ;
			lblStructure.Size        = lblStructure.PreferredSize ;
			PlaceControl( this.RightToLeft, null, lblStructure, 0, ppiFix( innerWidth ) ) ;
			lblStructure.Text        = _rsrc( GIS_RS_TPL_DESIGNER_STRUCTURE ) ;

			tvStructure.Dock = DockStyle.Fill ;
			if ( this.RightToLeft == RightToLeft.Yes )
				tvStructure.RightToLeftLayout = true ;
			else
				tvStructure.RightToLeftLayout = false ;
			tvStructure.ImageList     = imgList ;
			tvStructure.ShowPlusMinus = false ;
			tvStructure.HideSelection = false ;
			// doStructureSelect is attached here and detached temporarily wherever nodes are moved
			// or removed.
			tvStructure.AfterSelect  += new TreeViewEventHandler( doStructureSelect ) ;

			pnlInspector.Top         = ppiFix( 148 ) ;
			pnlInspector.Height      = ppiFix( 335 ) ;
			pnlInspector.Dock        = DockStyle.Fill ;
			pnlInspector.BorderStyle = BorderStyle.None ;
			pnlInspector.Controls.Add( inspector          ) ;
			pnlInspector.Controls.Add( pnlInspectorHeader ) ;

			pnlInspectorHeader.Top         = 0 ;
			pnlInspectorHeader.Size        = new Size( ppiFix( innerWidth ), ppiFix( 73 ) ) ;
			pnlInspectorHeader.Dock        = DockStyle.Top ;
			pnlInspectorHeader.BorderStyle = BorderStyle.None ;
			pnlInspectorHeader.Controls.Add( cmbSnap      ) ;
			pnlInspectorHeader.Controls.Add( lblSnap      ) ;
			pnlInspectorHeader.Controls.Add( cmbElements  ) ;
			pnlInspectorHeader.Controls.Add( lblInspector ) ;

			lblInspector.Top  = ppiFix( 6 ) ;
			lblInspector.Text = _rsrc( GIS_RS_TPL_DESIGNER_OBJECTINSPECTOR ) ;
			lblInspector.Size = lblInspector.PreferredSize ;
			PlaceControl( this.RightToLeft, null, lblInspector, 0, ppiFix( innerWidth ) ) ;

			labelWidth   = ppiFix( 90 ) ;
			lblSnap.Text = _rsrc( GIS_RS_TPL_DESIGNER_OBJECTINSPECTOR_SNAP ) ;
			lblSnap.Size = lblSnap.PreferredSize ;
			PlaceControl( this.RightToLeft, null, lblSnap, 0, labelWidth ) ;

			cmbSnap.Top = ppiFix( 22 ) ;
			PlaceControl( this.RightToLeft, null, cmbSnap, labelWidth, innerWidth - labelWidth - 1 ) ;
			lblSnap.Top = cmbSnap.Top + ( cmbSnap.Height - lblSnap.Height ) / 2 ;
			cmbSnap.FillSnap() ;
			cmbSnap.SelectedIndexChanged += new EventHandler( doSnapChange ) ;
			cmbSnap.CustomEvent          += new DRAROVEL_ComboBoxHelperCustomEvent( doSnapCustom ) ;

			cmbElements.Top = ppiFix( 49 ) ;
			PlaceControl( this.RightToLeft, null, cmbElements, 0, ppiFix( innerWidth ) ) ;
			cmbElements.DropDownStyle = ComboBoxStyle.DropDownList ;
			cmbElements.TabStop       = false ;
			cmbElements.SelectedIndexChanged += new EventHandler( doElementChange ) ;

			inspector.Top           = ppiFix( 73 ) ;
			inspector.Dock          = DockStyle.Fill ;
			inspector.BorderStyle   = BorderStyle.None ;
			// The inspector raises these events for its fields, and the handlers switch on each
			// field's control Name.
			inspector.InitEvent     += new T_ElementEvent( doInspectorInit ) ;
			inspector.ChangeEvent   += new EventHandler( doInspectorChange ) ;
			inspector.ClickEvent    += new EventHandler( doInspectorClick ) ;
			inspector.KeyPressEvent += new KeyPressEventHandler( doInspectorKeyPress ) ;
			inspector.EnterEvent    += new EventHandler( doInspectorEnter ) ;
			inspector.ExitEvent     += new EventHandler( doInspectorExit ) ;
			inspector.CustomEvent   += new DRAROVEL_ComboBoxHelperCustomEvent( doInspectorCustom ) ;
			inspector.TabStop       = false ;

			pnlPalette.Top         = ppiFix( 505 ) ;
			pnlPalette.Height      = ppiFix( 217 ) ;
			pnlPalette.Dock        = DockStyle.Bottom ;
			pnlPalette.BorderStyle = BorderStyle.None ;
			pnlPalette.Controls.Add( tvPalette        ) ;
			pnlPalette.Controls.Add( pnlPaletteHeader ) ;
			pnlPalette.Controls.Add( pnlPaletteBottom ) ;

			pnlPaletteHeader.Size        = new Size( ppiFix( innerWidth ), ppiFix( 22 ) ) ;
			pnlPaletteHeader.Dock        = DockStyle.Top ;
			pnlPaletteHeader.BorderStyle = BorderStyle.None ;
			pnlPaletteHeader.Controls.Add( lblPalette ) ;

			lblPalette.Top = ppiFix( 6 ) ;
			PlaceControl( this.RightToLeft, null, lblPalette, 0, ppiFix( innerWidth ) ) ;
			lblPalette.Text = _rsrc( GIS_RS_TPL_DESIGNER_TOOLPALETTE ) ;

			pnlPaletteBottom.Height      = ppiFix( 4 ) ;
			pnlPaletteBottom.Dock        = DockStyle.Bottom ;
			pnlPaletteBottom.BorderStyle = BorderStyle.None ;

			tvPalette.Top  = ppiFix( 22 ) ;
			tvPalette.Dock = DockStyle.Fill ;
			if ( this.RightToLeft == RightToLeft.Yes )
				tvPalette.RightToLeftLayout = true ;
			else
				tvPalette.RightToLeftLayout = false ;
			tvPalette.ImageList     = imgList ;
			tvPalette.ShowPlusMinus = false ;
			tvPalette.ShowRootLines = false ;
			tvPalette.ShowLines     = false ;
			tvPalette.HideSelection = false ;
			tvPalette.FullRowSelect = true ;
			tvPalette.Scrollable    = false ;
			tvPalette.Scrollable    = true ;
			tvPalette.BeginUpdate() ;
			// Palette nodes take image indices 5 to 11, matching setNodeImage.
			TreeNode node = tvPalette.Nodes.Add( _rsrc( GIS_RS_TPL_DESIGNER_TOOLPALETTE_MAP ) ) ;
			node.ImageIndex         = 5 ;
			node.SelectedImageIndex = 5 ;
			node = tvPalette.Nodes.Add( _rsrc( GIS_RS_TPL_DESIGNER_TOOLPALETTE_LEGEND ) ) ;
			node.ImageIndex         = 6 ;
			node.SelectedImageIndex = 6 ;
			node = tvPalette.Nodes.Add( _rsrc( GIS_RS_TPL_DESIGNER_TOOLPALETTE_SCALE ) ) ;
			node.ImageIndex         = 7 ;
			node.SelectedImageIndex = 7 ;
			node = tvPalette.Nodes.Add( _rsrc( GIS_RS_TPL_DESIGNER_TOOLPALETTE_NORTHARROW ) ) ;
			node.ImageIndex         = 8 ;
			node.SelectedImageIndex = 8 ;
			node = tvPalette.Nodes.Add( _rsrc( GIS_RS_TPL_DESIGNER_TOOLPALETTE_BOX ) ) ;
			node.ImageIndex         = 9 ;
			node.SelectedImageIndex = 9 ;
			node = tvPalette.Nodes.Add( _rsrc( GIS_RS_TPL_DESIGNER_TOOLPALETTE_TEXT ) ) ;
			node.ImageIndex         = 10 ;
			node.SelectedImageIndex = 10 ;
			node = tvPalette.Nodes.Add( _rsrc( GIS_RS_TPL_DESIGNER_TOOLPALETTE_GRAPHIC ) ) ;
			node.ImageIndex         = 11 ;
			node.SelectedImageIndex = 11 ;
			tvPalette.EndUpdate() ;
			tvPalette.MouseDown += new MouseEventHandler( doPaletteMouseDown ) ;

			pnlMain.Dock        = DockStyle.Fill ;
			pnlMain.BorderStyle = BorderStyle.None ;
			pnlMain.Controls.Add( pageControl ) ;

			pageControl.Dock      = DockStyle.Fill ;
			pageControl.Name      = "pageControl" ;
			pageControl.Alignment = TabAlignment.Bottom ;
			pageControl.Controls.Add( tabModel   ) ;
			pageControl.Controls.Add( tabPreview ) ;
			pageControl.SelectedIndex = 0 ;
			// A fixed 1-pixel tab size hides the tab strip, so the tabs switch only from code.
			pageControl.ItemSize      = new Size( 0, 1 ) ;
			pageControl.SizeMode      = TabSizeMode.Fixed ;
			Settings.FocusControl = pageControl ;

			tabModel.Text = _rsrc( GIS_RS_TPL_DESIGNER_MODEL ) ;
			tabModel.Controls.Add( templateView ) ;
			templateView.Dock = DockStyle.Fill ;
			// These three events carry the drawn shape from templateView to doCreateShape,
			// doAddShape and doCancelShape.
			templateView.CreateShapeEvent += new EventHandler( doCreateShape ) ;
			templateView.AddShapeEvent    += new EventHandler( doAddShape ) ;
			templateView.CancelShapeEvent += new EventHandler( doCancelShape ) ;

			tabPreview.Text = _rsrc( GIS_RS_TPL_DESIGNER_PREVIEW ) ;
			tabPreview.Controls.Add( previewView ) ;
			previewView.Dock = DockStyle.Fill ;

			tabPreview.ResumeLayout( false ) ;
			tabModel.ResumeLayout( false ) ;
			pageControl.ResumeLayout( false ) ;
			pnlMain.ResumeLayout( false ) ;
			pnlPaletteHeader.ResumeLayout( false ) ;
			pnlPalette.ResumeLayout( false ) ;
			inspector.ResumeLayout( false ) ;
			pnlInspectorHeader.ResumeLayout( false ) ;
			pnlInspector.ResumeLayout( false ) ;
			pnlStructureHeader.ResumeLayout( false ) ;
			pnlStructure.ResumeLayout( false ) ;
			pnlTools.ResumeLayout( false ) ;
			pnlRight.ResumeLayout( false ) ;
			pnlBottom.ResumeLayout( false ) ;
			pnlTop.ResumeLayout( false ) ;
			this.ResumeLayout( false ) ;

			// Both timers start disabled and are armed only by prepare and pageChanged.
			tmrPrepare = new Timer() ;
			tmrPrepare.Interval = 1 ;
			tmrPrepare.Tick    += new EventHandler( doPrepareTimer ) ;
			tmrPrepare.Enabled  = false ;

			tmrResize = new Timer() ;
			tmrResize.Interval = 1 ;
			tmrResize.Tick    += new EventHandler( doResizeTimer ) ;
			tmrResize.Enabled  = false ;

			( pnlTools as Internal.hmb ).Y9EG( pnlStructure ) ;
			( pnlTools as Internal.hmb ).b9zJ( pnlPalette ) ;

			// The main panel's minimum width is the sum of the top-row controls and their gaps, so
			// the top row fits; doRightPanelResize adds it into the form's minimum width.
			pnlMain.MinimumSize = new Size( ppiFix( 8 ) + cmbPrinters.Width + ppiFix( 15 ) + chkLandscape.Width + ppiFix( 10 ) +
											chkWireframe.Width + ppiFix( 10 ) + btnPreview.Width + ppiFix( 10 ), 0 ) ;
			doRightPanelResize( this, new EventArgs() ) ;
			this.ActiveControl = btnOK ;
		}

		/// <summary>
		/// Arrow keys move the focused shape only while the page control is active. Delete removes
		/// the selected element unless focus is inside the inspector, so Delete in an inspector
		/// field is left to that field.
		/// </summary>
		protected internal override void OnKeyDown(
			KeyEventArgs _e
		)
		{
			switch ( _e.KeyCode ) {
				case Keys.Left:
					if ( this.ActiveControl == pageControl )
						templateView.MoveFocusElementLeft() ;
					break;
				case Keys.Right:
					if ( this.ActiveControl == pageControl )
						templateView.MoveFocusElementRight() ;
					break;
				case Keys.Up:
					if ( this.ActiveControl == pageControl )
						templateView.MoveFocusElementUp() ;
					break;
				case Keys.Down:
					if ( this.ActiveControl == pageControl )
						templateView.MoveFocusElementDown() ;
					break;
				case Keys.Delete:
					if ( !inspector.HasActiveControl( this.ActiveControl ) )
						doDeleteClick( null, new EventArgs() ) ;
					break;
			}
		}

		public DRAROVEL_ControlPrintTemplateDesignerForm(
		) : this( true )
		{
		}

		/// <summary>
		/// Settings.k9zD is replaced with a fresh default before Snap is set to "2mm", which also
		/// updates cmbSnap.
		/// </summary>
		public DRAROVEL_ControlPrintTemplateDesignerForm(
			bool _sizeable
		) : base( _sizeable )
		{
			viewersReady  = false ;
			Icon          = GetApplicationIcon() ;
			viewerBmps    = null ;
			Settings.k9zD = DRAROVEL_PrintLayoutSnap.CreateDefault() ;
			Snap          = "2mm" ;
		}

		/// <summary>
		/// Frees both image lists and customSettings before the base disposal; the viewer bitmaps,
		/// builder and print manager are released by freeObjects in Execute instead.
		/// </summary>
		public override void Dispose(
			bool _disposing
		)
		{
			freeObject( ref imgListSource ) ;
			freeObject( ref imgList ) ;
			freeObject( ref customSettings ) ;
			base.Dispose( _disposing ) ;
		}

		/// <summary>
		/// Lock suspends layout and Unlock resumes it and forces a layout pass, so calls must be
		/// paired.
		/// </summary>
		public void Lock(
		)
		{
			this.SuspendLayout() ;
			O9Ku() ;
		}

		public void Unlock(
		)
		{
			l9KD() ;
			this.ResumeLayout( false ) ;
			this.PerformLayout() ;
		}

		public DialogResult Execute(
			DRAROVEL_TemplatePrint _template ,
			string             _workingFolder
		)
		{
			return Execute( _template, _workingFolder, "" ) ;
		}

		/// <summary>
		/// Runs one editing session. The page is resolved and applied before prepare because
		/// loadTemplate lays elements out for currentPrinter. modalResult starts as Cancel and
		/// replaces a Cancel result, so a save during the session reports OK. Only TemplatePath is
		/// copied back to the caller's template here, and only on OK. freeObjects runs after the
		/// dialog closes, even if it throws.
		/// </summary>
		public DialogResult Execute(
			DRAROVEL_TemplatePrint _template ,
			string             _workingFolder ,
			string             _customPage
		)
		{
			DialogResult result ;

			string page = resolveCustomPage( _customPage ) ;
			setPrinter( page, false ) ;
			prepare( _template, _workingFolder ) ;
			try {
				// The help button is visible only when a help handler is set.
				btnHelp.Visible = helpEvent != null ;
				GisScaleImageList( imgListSource, imgList, ppiFix( 96 ), 96 ) ;
				modalResult = DialogResult.Cancel ;
				result = ShowDialog() ;
				if ( result == DialogResult.Cancel )
					result = modalResult ;
				if ( result == DialogResult.OK && !IsStringEmpty( template.TemplatePath ) )
					_template.TemplatePath = template.TemplatePath ;
			}
			finally {
				freeObjects() ;
			}
			return result ;
		}

		/// <summary>
		/// The static helpers go through MetaClass.Instance and its virtual
		/// ShowPrintTemplateDesigner overloads; the shorter overloads pass "" for the missing
		/// custom page and snap.
		/// </summary>
		public static DialogResult ShowPrintTemplateDesigner(
			DRAROVEL_TemplatePrint _template ,
			string             _workingFolder
		)
		{
			return DoShowPrintTemplateDesigner( MetaClass.Instance, _template, _workingFolder ) ;
		}

		public static DialogResult ShowPrintTemplateDesigner(
			DRAROVEL_TemplatePrint _template ,
			string             _workingFolder ,
			string             _customPage
		)
		{
			return DoShowPrintTemplateDesigner( MetaClass.Instance, _template, _workingFolder, _customPage ) ;
		}

		public static DialogResult ShowPrintTemplateDesigner(
			DRAROVEL_TemplatePrint _template ,
			string             _workingFolder ,
			string             _customPage ,
			string             _snap
		)
		{
			return DoShowPrintTemplateDesigner( MetaClass.Instance, _template, _workingFolder, _customPage, _snap ) ;
		}

		public string Snap {
			get {
				return fget_Snap() ;
			}
			set {
				fset_Snap( value ) ;
			}
		}

		public override DRAROVEL_ModalForm.MetaClass GetMetaClass(
		)
		{
			return MetaClass.Instance ;
		}

		/// <summary>
		/// Missing arguments become "" and route back through the virtual four-argument overload of
		/// _class.
		/// </summary>
		public static DialogResult DoShowPrintTemplateDesigner(
			MetaClass          _class ,
			DRAROVEL_TemplatePrint _template ,
			string             _workingFolder
		)
		{
			return _class.ShowPrintTemplateDesigner( _template, _workingFolder, "", "" ) ;
		}

		public static DialogResult DoShowPrintTemplateDesigner(
			MetaClass          _class ,
			DRAROVEL_TemplatePrint _template ,
			string             _workingFolder ,
			string             _customPage
		)
		{
			return _class.ShowPrintTemplateDesigner( _template, _workingFolder, _customPage, "" ) ;
		}

		/// <summary>
		/// Creates the form directly rather than through _class.@new, applies the snap, runs
		/// Execute and frees the form afterwards.
		/// </summary>
		public static DialogResult DoShowPrintTemplateDesigner(
			MetaClass          _class ,
			DRAROVEL_TemplatePrint _template ,
			string             _workingFolder ,
			string             _customPage ,
			string             _snap
		)
		{
			DRAROVEL_ControlPrintTemplateDesignerForm frm = new DRAROVEL_ControlPrintTemplateDesignerForm( true ) ;
			try {
				frm.Snap = _snap ;
				return frm.Execute( _template, _workingFolder, _customPage ) ;
			}
			finally {
				freeObject( ref frm ) ;
			}
		}

		/// <summary>
		/// Copies the legend control at the element's Index into the layout element when that
		/// control is a DRAROVEL_ControlLegend. It then re-derives every property with
		/// ParamBoolean, ParamString, ParamInteger or ParamColor from the matching ...Str text,
		/// passing the current value as the second argument. Without a matching control only the
		/// second step runs.
		/// </summary>
		static internal void applyLegendParams(
			ref T_ElementParams _tt
		)
		{
			int i                     = _tt._element.Index;
			DRAROVEL_PrintLayoutLegend tpil = _tt._element as DRAROVEL_PrintLayoutLegend      ;

			if ( _tt.form.template.get_GIS_Legend(i) != null && _tt.form.template.get_GIS_Legend(i) is DRAROVEL_ControlLegend ) {
				tpil.CompactView           = ( _tt.form.template.get_GIS_Legend(i) as DRAROVEL_ControlLegend ).CompactView                   ;
				tpil.ReverseOrder          = ( _tt.form.template.get_GIS_Legend(i) as DRAROVEL_ControlLegend ).ReverseOrder                  ;
				tpil.Font                  = ( _tt.form.template.get_GIS_Legend(i) as DRAROVEL_ControlLegend ).Font.Name                     ;
				tpil.FontSize              = (int)RoundS( ( _tt.form.template.get_GIS_Legend(i) as DRAROVEL_ControlLegend ).Font.Size )      ;
				tpil.FontColor             = GISColor( ( _tt.form.template.get_GIS_Legend(i) as DRAROVEL_ControlLegend ).ForeColor  )        ;
			}

			tpil.CompactView           = ParamBoolean( tpil.CompactViewStr  , tpil.CompactView   )       ;
			tpil.ReverseOrder          = ParamBoolean( tpil.ReverseOrderStr , tpil.ReverseOrder  )       ;
			tpil.Font                  = ParamString ( tpil.FontStr         , tpil.Font          )       ;
			tpil.FontSize              = ParamInteger( tpil.FontSizeStr     , tpil.FontSize      )       ;
			tpil.FontColor             = ParamColor  ( tpil.FontColorStr    , tpil.FontColor     )       ;
		}

		/// <summary>
		/// The same two steps for a scale element; here the control at the index is used whenever
		/// it is non-null.
		/// </summary>
		static internal void applyScaleParams(
			ref T_ElementParams _tt
		)
		{
			int i                     = _tt._element.Index;
			DRAROVEL_PrintLayoutScale tpis = _tt._element as DRAROVEL_PrintLayoutScale       ;

			if ( _tt.form.template.get_GIS_Scale(i) != null ) {
				tpis.Dividers              = (_tt.form.template.get_GIS_Scale(i) as DRAROVEL_ControlScale ).Dividers                         ;
				tpis.DividerColor1         = GISColor( ( _tt.form.template.get_GIS_Scale(i) as DRAROVEL_ControlScale ).DividerColor1 )       ;
				tpis.DividerColor2         = GISColor( ( _tt.form.template.get_GIS_Scale(i) as DRAROVEL_ControlScale ).DividerColor2 )       ;
				tpis.Font                  = ( _tt.form.template.get_GIS_Scale(i) as DRAROVEL_ControlScale ).Font.Name                      ;
				tpis.FontSize              = (int)RoundS( ( _tt.form.template.get_GIS_Scale(i) as DRAROVEL_ControlScale ).Font.Size )       ;
				tpis.FontColor             = GISColor( ( _tt.form.template.get_GIS_Scale(i) as DRAROVEL_ControlScale ).ForeColor )           ;
			}

			tpis.Dividers              = ParamInteger( tpis.DividersStr     , tpis.Dividers      )               ;
			tpis.DividerColor1         = ParamColor  ( tpis.DividerColor1Str, tpis.DividerColor1 )               ;
			tpis.DividerColor2         = ParamColor  ( tpis.DividerColor2Str, tpis.DividerColor2 )               ;
			tpis.Font                  = ParamString ( tpis.FontStr         , tpis.Font          )               ;
			tpis.FontSize              = ParamInteger( tpis.FontSizeStr     , tpis.FontSize      )               ;
			tpis.FontColor             = ParamColor  ( tpis.FontColorStr    , tpis.FontColor     )               ;
		}

		/// <summary>
		/// The same two steps for a north-arrow element, covering colours, style and image path.
		/// </summary>
		static internal void applyNorthArrowParams(
			ref T_ElementParams _tt
		)
		{
			int i                     = _tt._element.Index;
			DRAROVEL_PrintLayoutNorthArrow tpina = _tt._element as DRAROVEL_PrintLayoutNorthArrow ;
			if ( _tt.form.template.get_GIS_NorthArrow(i) != null ) {
				tpina.Color1               = GISColor( ( _tt.form.template.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Color1        );
				tpina.Color2               = GISColor( ( _tt.form.template.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Color2        );
				tpina.Style                = ( _tt.form.template.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Style                     ;
				tpina.Path                 = ( _tt.form.template.get_GIS_NorthArrow(i) as DRAROVEL_ControlNorthArrow ).Path                      ;
			}

			tpina.Color1               = ParamColor        ( tpina.Color1Str  , tpina.Color1                        );
			tpina.Color2               = ParamColor        ( tpina.Color2Str  , tpina.Color2                        );
			tpina.Style                = ParamNorthArrowStyle( tpina.StyleStr , tpina.Style                         );
			tpina.Path                 = ParamString       ( tpina.PathStr    , tpina.Path                          );
		}

		/// <summary>
		/// Renders a template graphic or a symbol into an off-screen bitmap of the element's size
		/// at the printer PPI, then copies it to the event canvas if something was drawn. A SharpDX
		/// renderer is used when its constructor succeeds, otherwise GDI+. A symbol is scaled to
		/// fit with f = min(w / width, h / height): a 50 by 40 symbol in 200 by 100 gives f = 2.5,
		/// a size of -125, and is drawn at the centre (100, 50). A symbol with zero width or height
		/// returns without drawing.
		/// </summary>
		static internal void drawGraphic(
			ref T_GraphicDraw _tt
		)
		{
			DRAROVEL_RendererContext rc = new DRAROVEL_RendererContext() ;
			try {

				DRAROVEL_ViewerBmp _viewer = new DRAROVEL_ViewerBmp();

				DRAROVEL_RendererAbstract ptr2 = null;
				try {
					ptr2 = new LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX();
				} catch ( Exception ) {
				}
				if ( ptr2 == null )
					ptr2 = new LorlaRel.NDK.GdiPlus.DRAROVEL_RendererGdiPlus();


				int w  = _tt._e.Rectangle.Width ;
				int h  = _tt._e.Rectangle.Height;
				Bitmap bitmap = new Bitmap( w, h );
				bitmap.SetResolution( _tt.form.currentPrinter.PPI, _tt.form.currentPrinter.PPI );
				// The bitmap is cleared to transparent so unpainted areas do not cover the canvas
				// when it is copied.
				Graphics canvas = Graphics.FromImage( bitmap ) ;
				canvas.Clear( Color.Transparent ) ;
				canvas.Dispose();
				rc.AssignBaseMap( bitmap, true );

				ptr2.CreateContext( _viewer, _viewer, rc, LorlaRel.RTL.__Global.Point( 0, 0 ), w, h, _tt.form.currentPrinter.PPI, 100 );
				try {
					ptr2.BeforeDraw();

					if ( _tt.graphic != null ) {
						_tt._e.Drawn = _tt.graphic.Draw( ptr2, Rect(0, 0, w, h) );
					}
					else if ( _tt.sym != null ) {
						if ( _tt.sym.Width == 0 || _tt.sym.Height == 0 )
							return;

						double f = Min( (double)w / _tt.sym.Width, (double)h / _tt.sym.Height ); // factor
						_tt.sym.Prepare( _viewer, (-(int)Max( RoundS( _tt.sym.Width * f ), RoundS( _tt.sym.Height * f ) ) ), DRAROVEL_Color.Black, DRAROVEL_Color.Black, 0, 0,
										   DRAROVEL_LabelPosition.MiddleCenter, true, ptr2 );
						_tt.sym.Draw( (w / 2), (h / 2) );
						_tt.sym.Unprepare();
						_tt._e.Drawn = true;
					}
				}
				finally {
					// The renderer is finished, released and freed even when drawing throws or the
					// zero-size check returns early.
					ptr2.AfterDraw();
					ptr2.ReleaseContext();
					freeObject( ref ptr2 );
					freeObject( ref _viewer );
				}

				if ( _tt._e.Drawn ) {
					// Nearest-neighbour interpolation with a half-pixel offset copies the bitmap
					// without blending; both canvas settings are restored afterwards.
					System.Drawing.Drawing2D.InterpolationMode im = _tt._e.Canvas.InterpolationMode;
					_tt._e.Canvas.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
					System.Drawing.Drawing2D.PixelOffsetMode pom = _tt._e.Canvas.PixelOffsetMode;
					_tt._e.Canvas.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

					try {
						_tt._e.Canvas.DrawImage( bitmap, _tt._e.Rectangle );
					}
					finally {
						_tt._e.Canvas.PixelOffsetMode = pom;
						_tt._e.Canvas.InterpolationMode = im;
					}
				}
			}
			finally {
				freeObject( ref rc );
			}
		}

		/// <summary>
		/// Draws the icon stretched to the element rectangle; the using block disposes it.
		/// </summary>
		static internal void drawIcon(
		string             _path ,
		T_DrawGraphicEventArgs _e
		)
		{
			using ( Icon icon = new Icon( _path ) ) {
				_e.Canvas.DrawIcon( icon, _e.Rectangle );
			}
		}

		/// <summary>
		/// Draws the metafile with the same nearest-neighbour settings as drawGraphic and restores
		/// them afterwards.
		/// </summary>
		static internal void drawMetafile(
		string             _path ,
		T_DrawGraphicEventArgs _e
		)
		{
			using ( Image img = new System.Drawing.Imaging.Metafile( _path ) ) {
				System.Drawing.Drawing2D.InterpolationMode im = _e.Canvas.InterpolationMode;
				_e.Canvas.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
				System.Drawing.Drawing2D.PixelOffsetMode pom = _e.Canvas.PixelOffsetMode;
				_e.Canvas.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

				try {
					_e.Canvas.DrawImage( img, _e.Rectangle );
				}
				finally {
					_e.Canvas.PixelOffsetMode = pom;
					_e.Canvas.InterpolationMode = im;
				}
			}
		}

		/// <summary>
		/// Icon indices follow imgListSource: 5 map, 6 legend, 7 scale, 8 north arrow, 9 box, 10
		/// text, 11 graphic. Other types keep the node's current ImageIndex, which
		/// SelectedImageIndex then copies.
		/// </summary>
		static internal void setNodeImage(
			TreeNode _node,
			DRAROVEL_PrintLayoutElement _element
		)
		{
			switch ( _element.ElementType ) {
				case DRAROVEL_PrintLayoutElementType.Map:
					_node.ImageIndex = 5 ;
					break ;
				case DRAROVEL_PrintLayoutElementType.Legend:
					_node.ImageIndex = 6 ;
					break ;
				case DRAROVEL_PrintLayoutElementType.Scale:
					_node.ImageIndex = 7 ;
					break ;
				case DRAROVEL_PrintLayoutElementType.NorthArrow:
					_node.ImageIndex = 8 ;
					break ;
				case DRAROVEL_PrintLayoutElementType.Box:
					_node.ImageIndex = 9 ;
					break ;
				case DRAROVEL_PrintLayoutElementType.Text:
					_node.ImageIndex = 10 ;
					break ;
				case DRAROVEL_PrintLayoutElementType.Graphic:
					_node.ImageIndex = 11 ;
					break ;
			}
			_node.SelectedImageIndex   = _node.ImageIndex;
		}


		/// <summary>
		/// Exports a viewer's basemap into a new bitmap layer. The layer covers the requested
		/// extent doubled in width and height around its centre, so its pixel size doubles too: 800
		/// by 600 becomes 1600 by 1200. Then the smaller of the two, or the height when they are
		/// equal, is set to 0 before Build. The export draws only the requested extent, through a
		/// temporary basemap-only viewer, at _ppi.
		/// </summary>
		static internal void exportViewer(
			ref DRAROVEL_LayerBMP  _layer  ,
			IGIS_Viewer        _viewer ,
			DRAROVEL_Extent        _extent ,
			int                _width  ,
			int                _height ,
			int                _ppi
		) {
			_layer = new DRAROVEL_LayerBMP();

			DRAROVEL_LayerPixelSubFormat subFormat = new DRAROVEL_LayerPixelSubFormat( DRAROVEL_PixelFormat.RGB,
															   false, DRAROVEL_PixelSubFormat.None, DRAROVEL_CompressionType.None, 100 )  ;
			DRAROVEL_Extent virtualExtent;
			double extentWidth  = _extent.XMax - _extent.XMin;
			double extentHeight = _extent.YMax - _extent.YMin;
			virtualExtent.XMin  = _extent.XMin - extentWidth  / 2 ; // we double the width
			virtualExtent.XMax  = _extent.XMax + extentWidth  / 2 ;
			virtualExtent.YMin  = _extent.YMin - extentHeight / 2 ; // we double the height
			virtualExtent.YMax  = _extent.YMax + extentHeight / 2 ;

			int w = (int)RoundS( _width  * Abs( virtualExtent.XMax - virtualExtent.XMin ) / Abs( extentWidth  ) );
			int h = (int)RoundS( _height * Abs( virtualExtent.YMax - virtualExtent.YMin ) / Abs( extentHeight ) );
			if ( w < h )
				w = 0;
			else
				h = 0;

			_layer.Build( _layer.Path, false, _viewer.CS, virtualExtent, w, h, subFormat );

			DRAROVEL_PixelExportManager export = null ;
			try {
				export = new DRAROVEL_PixelExportManager( _layer ) ;
				DRAROVEL_ViewerBmp tmpViewer = new DRAROVEL_ViewerBmp() ;
				tmpViewer.DrawBasemapOnly = true;
				try {
					export.ExportFrom(  _viewer,
										tmpViewer,
										_extent,
										_ppi );
				}
				catch ( Exception e) {
					throw e;
				}
				freeObject( ref tmpViewer );
			}
			finally {
				freeObject( ref export );
			}
		}

		/// <summary>
		/// Factory and entry point for the designer; Instance is the shared object the static
		/// helpers use.
		/// </summary>
		public class MetaClass : DRAROVEL_ModalForm.MetaClass
		{
			public static readonly MetaClass Instance = new MetaClass() ;

			protected internal MetaClass(
			)
			{
			}

			public override Type ActualType(
			)
			{
				return typeof( DRAROVEL_ControlPrintTemplateDesignerForm ) ;
			}

			public override object @new(
			)
			{
				return new DRAROVEL_ControlPrintTemplateDesignerForm() ;
			}

			public override object @new(
				bool _sizeable
			)
			{
				return new DRAROVEL_ControlPrintTemplateDesignerForm( _sizeable ) ;
			}

			/// <summary>
			/// Each overload passes this MetaClass on to DoShowPrintTemplateDesigner, whose shorter
			/// forms call back into the virtual overloads here.
			/// </summary>
			public virtual DialogResult ShowPrintTemplateDesigner(
				DRAROVEL_TemplatePrint _template ,
				string             _workingFolder
			)
			{
				return DRAROVEL_ControlPrintTemplateDesignerForm.DoShowPrintTemplateDesigner( this, _template, _workingFolder ) ;
			}

			public virtual DialogResult ShowPrintTemplateDesigner(
				DRAROVEL_TemplatePrint _template ,
				string             _workingFolder ,
				string             _customPage
			)
			{
				return DRAROVEL_ControlPrintTemplateDesignerForm.DoShowPrintTemplateDesigner( this, _template, _workingFolder, _customPage ) ;
			}

			public virtual DialogResult ShowPrintTemplateDesigner(
				DRAROVEL_TemplatePrint _template ,
				string             _workingFolder ,
				string             _customPage ,
				string             _snap
			)
			{
				return DRAROVEL_ControlPrintTemplateDesignerForm.DoShowPrintTemplateDesigner( this, _template, _workingFolder, _customPage, _snap ) ;
			}
		}

		/// <summary>
		/// Bundles what drawGraphic needs, passed by ref: the event, this form, and either a
		/// template graphic or a prepared symbol, with path holding the resolved file path.
		/// </summary>
		internal struct T_GraphicDraw
		{
			public T_DrawGraphicEventArgs                _e      ;
			public DRAROVEL_ControlPrintTemplateDesignerForm form    ;
			public DRAROVEL_TemplateGraphic                  graphic ;
			public DRAROVEL_SymbolAbstract                   sym     ;
			public string                                path    ;
		}

		/// <summary>
		/// Carries the element and the form into the static applyLegendParams, applyScaleParams and
		/// applyNorthArrowParams.
		/// </summary>
		internal struct T_ElementParams
		{
			public DRAROVEL_PrintLayoutElement               _element ;
			public DRAROVEL_ControlPrintTemplateDesignerForm form     ;
		}

	}
}
