using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.RTL;
using LorlaRel.NDK;
using static LorlaRel.RTL.__Global;
using static LorlaRel.NDK.__Global;

namespace LorlaRel.NDK.PVL {
	/// <summary>
	/// Dialog that picks a symbol from a library, a file or a font and shows a preview. Picture
	/// symbols can be marked transparent.
	/// </summary>
	public class DRAROVEL_ControlSymbology : DRAROVEL_PvlModalForm {
		///<summary>
		///Create a symbol file selection button.
		///</summary>
		internal DRAROVEL_PvlButton btnFile ;
		///<summary>
		///Create a font symbol selection button.
		///</summary>
		internal DRAROVEL_PvlButton btnFont ;
		///<summary>
		///Create a preview panel.
		///</summary>
		internal DRAROVEL_PvlPreviewPanel pnlPreview ;
		/// <summary>
		/// Preview size taken from the panel at layout time. redraw scales it to the real bitmap
		/// size.
		/// </summary>
		internal int previewWidth ;
		internal int previewHeight ;
		///<summary>
		///Create a chk transparent box.
		///</summary>
		internal DRAROVEL_PvlCheckBox chkTransparent ;
		///<summary>
		///Create a OpenDialog.
		///</summary>
		internal DRAROVEL_PvlOpenDialog dlg ;
		///<summary>
		///Calls Symbology Library selection button.
		///</summary>
		internal DRAROVEL_PvlButton btnSymLib ;
		internal DRAROVEL_SymbolAbstract symbol ;
		internal DRAROVEL_Bitmap bmp;
		/// <summary>
		/// When true, the file filter allows only SVG files and the font button is hidden. Both
		/// take effect in Execute.
		/// </summary>
		internal bool onlySVG = false ;
		internal string onlyCategory = "";

		internal void btnFontClick(
			object _sender
		)
		{
		   var frm = new DRAROVEL_ControlFont(this);
		   DRAROVEL_SymbolFont _symbol;
		   if ( symbol is DRAROVEL_SymbolFont )
			_symbol = symbol as DRAROVEL_SymbolFont ;
		   else
			_symbol = null;
		   frm.Execute(_symbol, evnOnHelp, _modal_result => OnFontCloseForm( frm, _modal_result ) );
		}

		internal void btnFileClick(
			object _sender
		) {
			// Font symbols have no file path, so the open dialog starts empty for them.
			if ( (symbol == null) || (symbol is DRAROVEL_SymbolFont) ) {
				dlg.FileName = "";
			}
			else {
				dlg.FileName = proc_GetFileName( symbol.Name );
			}
			if(dlg.Execute( ) == DRAROVEL_PvlModalResult.OK) {
				ChangeSymbol ( dlg.FileName );
			}
		}

		internal void SymbolCheck(
			object _sender
		) {
			ChangeSymbol( symbol.Name );
		}

		/// <summary>
		/// The transparency flag is carried in the symbol name as a "?TRUE" suffix. Any earlier
		/// suffix is removed first, so toggling never stacks suffixes.
		/// </summary>
		internal void ChangeSymbol( string _name ) {
			var res = proc_GetFileName ( _name );
			if ( chkTransparent.Checked ) {
				Symbol = SymbolList().Prepare( res + "?TRUE" );
			}
			else {
				Symbol = SymbolList().Prepare( res );
			}
			redraw();
		}

		/// <summary>
		/// Returns the name up to the first "?". For example, "a.bmp?TRUE" gives "a.bmp". A name
		/// without "?" is returned unchanged.
		/// </summary>
		internal string proc_GetFileName(
			string _name
		) {
			String result;
			var p = Pos( "?", _name );
			if ( p > 0 )
				result = Copy( _name, 0, p - 0 );
			else
				result = _name;
			return result;
		}

		internal void redraw(
		) {
			if ( symbol != null ) {
				// Scales the logical preview size to device pixels. For example, 150 at
				// CanvasScale 1, GUIScale 1.5 and PPIFix 1 gives 225.
				var w = (int)RoundS(previewWidth * CanvasScale * GUIScale * PPIFix);
				var h = (int)RoundS(previewHeight * CanvasScale * GUIScale * PPIFix);

				// A new bitmap is made on every redraw, and the previous one is not freed here.
				bmp = new DRAROVEL_Bitmap( w, h );

				if (pnlPreview.IsStyled)
					bmp.DrawSymbol(symbol.Name, PPI, pnlPreview.StyledAreaColor, DRAROVEL_Color.Silver);
				else
					bmp.DrawSymbol( symbol.Name, PPI );
				pnlPreview.Bitmap = bmp;
				pnlPreview.Invalidate( );
			}
		}

		internal void btnSymLibClick(
			object _sender
		)
		{
		   var frm = new DRAROVEL_ControlSymbologyLibrary(this);
		   frm.OnlyCategory = onlyCategory;
		   frm.Execute( _modal_result => OnLibrarySymbolCloseForm( frm, _modal_result ) );
		}

		internal void OnFontCloseForm(
			DRAROVEL_ControlFont _frm,
			DRAROVEL_PvlModalResult _modal_result
		)
		{
			if (_modal_result == DRAROVEL_PvlModalResult.OK )
			{
				Symbol = _frm.Symbol;
				redraw( );
			}
		}

		internal void OnLibrarySymbolCloseForm(
			DRAROVEL_ControlSymbologyLibrary _frm,
			DRAROVEL_PvlModalResult _modal_result
		)
		{
			if (_modal_result == DRAROVEL_PvlModalResult.OK )
			{
				Symbol = _frm.Symbol ;
				redraw( );
			}
		}

		/// <summary>
		/// Every symbol assignment passes through here. Transparency applies only to picture
		/// symbols, so for any other symbol the box is cleared and disabled.
		/// </summary>
		internal void proc_Symbol( DRAROVEL_SymbolAbstract _symbol )
		{
			symbol = _symbol;
			chkTransparent.Enabled = (symbol != null) && ( symbol is DRAROVEL_SymbolPicture ) ;
			if (!chkTransparent.Enabled) {
				chkTransparent.Checked = false ;
			}
		}

		///<inheritdoc/>
		public override void DoInitForm(
			
		) {
			Caption = _rsrc(GIS_RS_LEGEND_DLGSYMBOL );
			ClientHeight = 231;
			ClientWidth = 260;
			Name = "DRAROVEL_ControlSymbology";
		}

		///<inheritdoc/>
		public override void  DoInitControls( 
		) {
			int top;
			top = Context.VMargin ;
			btnSymLib = new DRAROVEL_PvlButton ( Context );
			(btnSymLib as DRAROVEL_PvlButton).Place
				(75, 25, null, Context.HMargin, null, top);
			btnSymLib.Caption = _rsrc(GIS_RS_LEGEND_DLGSYMBOL_LIB );
			btnSymLib.OnClick = btnSymLibClick;
			btnSymLib.TabOrder = 0 ;
			top = top + btnSymLib.Height + Context.VSpace;
			btnFile = new DRAROVEL_PvlButton ( Context );
			(btnFile as DRAROVEL_PvlButton).Place
				(75, 25, null, Context.HMargin, null, top);
			btnFile.Caption = _rsrc(GIS_RS_LEGEND_DLGSYMBOL_FILE );
			btnFile.OnClick = btnFileClick;
			btnFile.TabOrder = 1 ;
			top = top + btnFile.Height + Context.VSpace;
			btnFont = new DRAROVEL_PvlButton ( Context );
			(btnFont as DRAROVEL_PvlButton).Place
				(75, 25, null, Context.HMargin, null, top);
			btnFont.Caption = _rsrc(GIS_RS_LEGEND_DLGSYMBOL_FONT );
			btnFont.OnClick = btnFontClick;
			btnFont.TabOrder = 2 ;
			top = Context.VMargin;
			pnlPreview = new DRAROVEL_PvlPreviewPanel ( Context );
			(pnlPreview as DRAROVEL_PvlPreviewPanel).Place
				(150, 150, null, -Context.HMargin, null, top);
			pnlPreview.Border =  true ;
			pnlPreview.Caption = _rsrc(GIS_RS_LEGEND_NONE) ;
			pnlPreview.TabOrder = 3 ;
			top = top + pnlPreview.Height + Context.VSpace;
			chkTransparent = new DRAROVEL_PvlCheckBox ( Context );
			(chkTransparent as DRAROVEL_PvlCheckBox).Place
				(150, 17, null, -Context.HMargin, null, top);
			chkTransparent.Caption = _rsrc(GIS_RS_LEGEND_DLGSYMBOL_TRANSPARENT );
			chkTransparent.OnClick = SymbolCheck;
			chkTransparent.TabOrder = 4 ;
			btnHelp.Visible =  evnOnHelp != null ;
			btnHelp.TabOrder = 5 ;
			btnCancel.TabOrder = 7 ;
			btnOK.TabOrder = 6 ;
			dlg = new DRAROVEL_PvlOpenDialog ( Context );
			// Captured after Place, so the sizes match the panel as laid out.
			previewWidth = pnlPreview.Width;
			previewHeight = pnlPreview.Height;
		}

		///<summary>
		///Preform procedure called on every form redraw, changing the color
		///scheeme, parent or anchors that would trigger the repainting of the
		///whole form.
		///</summary>
		public override void DoRedraw(
			
		)
		{
			// The panel is restyled before the bitmap is redrawn, so that StyledAreaColor is
			// current.
			pnlPreview.DoRedraw();
			redraw();
			base.DoRedraw();
		}

		///<summary>
		///Procedure called one on form create that contains all the AddPage and
		///controls placement code.
		///</summary>
		public override void DoCreate(
			
		) {
		  onlySVG = false ;
		  onlyCategory = "";
		  base.DoCreate();
		}

		///<summary>
		///Show the DRAROVEL_ControlSymbology form as dialog.
		///</summary>
		///<param name="_name">
		///proposed symbol name
		///</param>
		///<returns>
		///As DRAROVEL_PvlModalResult.IDOK dialog result.
		///</returns>
		public DRAROVEL_PvlModalResult Execute(
			string _name
		) {
			
				return Execute( _name, (System.Action<DRAROVEL_PvlModalResult>)null); 
		}

		///<summary>
		///Show the DRAROVEL_ControlSymbology form as dialog.
		///</summary>
		///<param name="_name">
		///proposed symbol name
		///</param>
		///<param name="_proc">
		///procedure to be called on closing dialog
		///</param>
		///<returns>
		///As DRAROVEL_PvlModalResult.IDOK dialog result.
		///</returns>
		public DRAROVEL_PvlModalResult Execute(
			string _name,
			System.Action<DRAROVEL_PvlModalResult> _proc
		) {
			DRAROVEL_HelpEvent _onhelp = null;
			
				return Execute( _name, _onhelp , _proc); 
		}

		///<summary>
		///Show the DRAROVEL_ControlSymbology form as dialog.
		///</summary>
		///<param name="_name">
		///proposed symbol name
		///</param>
		///<param name="_onhelp">
		///  own help event
		///</param>
		///<param name="_proc">
		///procedure to be called on closing dialog
		///</param>
		///<returns>
		///As DRAROVEL_PvlModalResult.IDOK dialog result.
		///</returns>
		public DRAROVEL_PvlModalResult Execute(
			string _name ,
			DRAROVEL_HelpEvent _onhelp ,
			System.Action<DRAROVEL_PvlModalResult> _proc
		) {
			evnOnHelp = _onhelp ;
			btnHelp.Visible = evnOnHelp != null ;
			// Assigning Symbol first sets whether chkTransparent is enabled. The check state below
			// is then set from the incoming name.
			Symbol = SymbolList().Prepare( _name );
			redraw();
			// Transparency is ticked only for a picture symbol whose name carries a "?" suffix.
			chkTransparent.Checked = ( ( symbol is DRAROVEL_SymbolPicture )
				&& ( Pos( "?", _name ) > 0 ) );
			if ( onlySVG ) {
				dlg.Filter = _rsrc(GIS_RS_LEGEND_DLGSYMBOL_FILTER_SVG);
			}
			else {
				dlg.Filter = _rsrc(GIS_RS_LEGEND_DLGSYMBOL_FILTER);
			}
			btnFont.Visible = !onlySVG;
			return ShowModal( _proc, (_proc != null) );
		}

		///<inheritdoc/>
		protected internal override void doDestroy(
			
		) {
		  object obj = bmp;
		  FreeObject( ref obj );
		  bmp = obj as DRAROVEL_Bitmap;
		  base.doDestroy();
		}

		///<summary>
		///Read the selected symbol object.
		///</summary>
		public DRAROVEL_SymbolAbstract Symbol {
			get {
				return symbol;
			}
			set {
				proc_Symbol( value );
			}
		}

		public bool OnlySVG {
			get {
				return onlySVG;
			}
			set {
				onlySVG = value;
			}
		}

		public string OnlyCategory {
			get {
				return onlyCategory;
			}
			set {
				onlyCategory = value;
			}
		}

		///<inheritdoc/>
		public override DRAROVEL_PvlGenericFormAbstract.MetaClass GetMetaClass() {
			return MetaClass.Instance;
		}

    #region Dephi internal mechanism

     ///<summary>
		///DRAROVEL_ControlSymbologyMeta class internal type.
		///</summary>
		public new class MetaClass : DRAROVEL_PvlModalForm.MetaClass {
			
			///<summary>
			///Anchor to an instance of DRAROVEL_ControlSymbology class.
			///</summary>
			public static readonly DRAROVEL_ControlSymbology.MetaClass Instance
                                                = new DRAROVEL_ControlSymbology.MetaClass();
			
			///<inheritdoc/>
			protected internal MetaClass(
				
			) :base()
			{}

			///<inheritdoc/>
			public override Type ActualType() {
				return typeof(DRAROVEL_ControlSymbology);
			}

			///<inheritdoc/>
			public override object @new(object _owner) {
				return new DRAROVEL_ControlSymbology(_owner);
			}

			///<inheritdoc/>
			public override object @new(object _owner, DRAROVEL_PvlGenericFormAbstract _self) {
				return new DRAROVEL_ControlSymbology(_owner, _self);
			}
		}

		///<summary>
		///Create form as sub component.
		///</summary>
		///<param name="_owner">
		/// owner object
		///</param>
		public  DRAROVEL_ControlSymbology(
			object _owner
		) :base (_owner)
		{
		}

		///<summary>
		///Create form as sub component.
		///</summary>
		///<param name="_owner">
		/// owner object
		/// </param>
		/// <param name="_self">
		/// PVL form
		/// </param>
		public  DRAROVEL_ControlSymbology(
			object _owner,
			DRAROVEL_PvlGenericFormAbstract _self
		) :base (_owner, _self)
		{
		}
    #endregion Dephi internal mechanism

    }
}
