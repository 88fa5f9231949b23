/*
 * Wraps a System.Drawing PrintDocument and turns its page settings, given in hundredths of an
 * inch, into device pixels for map output. The constructor computes resolution, page and printable
 * sizes and the print area from the printer alone; SetPrinter then supplies the page's Graphics
 * and recomputes them from that device. The Renderer is built lazily once a Graphics is set and is
 * freed by EndDoc. BeginDoc and NewPage keep the page counter, and TwipsToX/TwipsToY convert twip
 * sizes with the current resolution.
 */
using System;

#pragma warning disable 1591, SYSLIB0011
namespace LorlaRel.NDK
{
	/// <summary>
	///  Object used to print/export maps.
	/// </summary>
	public class DRAROVEL_Printer : DRAROVEL_ObjectDisposable, IGIS_Printer
	{
		#region Private

		/// <summary>
		/// Resolution in dots per inch, used to scale every hundredths-of-an-inch page setting into
		/// pixels.
		/// </summary>
		internal int FPpiX;
		internal int FPpiY;
		/// <summary>
		/// Printable width and height in pixels, swapped in landscape; FPageSize holds the whole
		/// paper in the same units.
		/// </summary>
		internal int FPageHeight;
		internal int FPageWidth;
		internal System.Drawing.Size FPageSize;
		/// <summary>
		/// Filled by prepareMargins and returned as PrintArea.
		/// </summary>
		internal System.Drawing.Rectangle FPrintArea;
		/// <summary>
		/// Null until SetPrinter; while null, metrics come from the printer's measurement graphics
		/// and Renderer returns null.
		/// </summary>
		internal System.Drawing.Graphics FGraphics;

		/// <summary>
		/// Runs only when FPrinter is set, because the fallback branch and every page setting read
		/// it. Example: 600 dpi and a printable width of 827 hundredths give 827 * 600 / 100 = 4962
		/// pixels.
		/// </summary>
		internal void prepareMetrics()
		{
			DRAROVEL_Printer self = this;

			if ( FGraphics != null )
			{
				FPpiX = (int)LorlaRel.RTL.__Global.RoundS(FGraphics.DpiX);
				FPpiY = (int)LorlaRel.RTL.__Global.RoundS(FGraphics.DpiY);
			}
			else
			{
				try
				{
					using ( System.Drawing.Graphics gfx = FPrinter.PrinterSettings.CreateMeasurementGraphics() )
					{
						FPpiX = (int)LorlaRel.RTL.__Global.RoundS(gfx.DpiX);
						FPpiY = (int)LorlaRel.RTL.__Global.RoundS(gfx.DpiY);
					}
				}
				catch ( System.NotImplementedException )
				{
					// Mono (printing through CUPS) has no measurement graphics: the page is laid
					// out in the printer graphics' units, hundredths of an inch, until SetPrinter
					// passes the page's Graphics.
					FPpiX = 100;
					FPpiY = 100;
				}
			}
			
			// PrintableArea and PaperSize are in hundredths of an inch, hence the division by 100
			// below.
			System.Drawing.RectangleF printable = FPrinter.DefaultPageSettings.PrintableArea;
			// Mono (CUPS) reports no printable area: the whole paper is printable there.
			if ( printable.Width <= 0 || printable.Height <= 0 )
				printable = new System.Drawing.RectangleF( 0, 0, FPrinter.DefaultPageSettings.PaperSize.Width, FPrinter.DefaultPageSettings.PaperSize.Height );

			// In landscape the printable and paper dimensions are swapped, so width and height
			// follow the page as printed.
			if ( !FPrinter.DefaultPageSettings.Landscape )
			{
				FPageHeight = (int)LorlaRel.RTL.__Global.RoundS(printable.Height * FPpiY / 100f);
				FPageWidth = (int)LorlaRel.RTL.__Global.RoundS(printable.Width * FPpiX / 100f);
				FPageSize = new System.Drawing.Size(
					(int)LorlaRel.RTL.__Global.RoundS((FPrinter.DefaultPageSettings.PaperSize.Width * FPpiX) / 100.0),
					(int)LorlaRel.RTL.__Global.RoundS((FPrinter.DefaultPageSettings.PaperSize.Height * FPpiY) / 100.0)
				);
			}
			else
			{
				FPageHeight = (int)LorlaRel.RTL.__Global.RoundS(printable.Width * FPpiY / 100f);
				FPageWidth = (int)LorlaRel.RTL.__Global.RoundS(printable.Height * FPpiX / 100f);
				FPageSize = new System.Drawing.Size(
					(int)LorlaRel.RTL.__Global.RoundS((FPrinter.DefaultPageSettings.PaperSize.Height * FPpiX) / 100.0) ,
					(int)LorlaRel.RTL.__Global.RoundS((FPrinter.DefaultPageSettings.PaperSize.Width * FPpiY) / 100.0)
				);
			}

			// Must come last, since the margins are computed from FPageSize, FPageWidth and
			// FPageHeight set above.
			self.prepareMargins();
		}
	
		/// <summary>
		/// Converts the hard margins to pixels and sets FPrintArea from them and the page sizes.
		/// </summary>
		internal void prepareMargins()
		{
			int xMargin;
			int yMargin;

			if ( !FPrinter.DefaultPageSettings.Landscape)
			{
				xMargin = (int)LorlaRel.RTL.__Global.RoundS(FPrinter.DefaultPageSettings.HardMarginX * FPpiX / 100f);
				yMargin = (int)LorlaRel.RTL.__Global.RoundS(FPrinter.DefaultPageSettings.HardMarginY * FPpiY / 100f);
			}
			else
			{
				xMargin = (int)LorlaRel.RTL.__Global.RoundS(FPrinter.DefaultPageSettings.HardMarginX * FPpiX / 100f);
				yMargin = (int)LorlaRel.RTL.__Global.RoundS(FPrinter.DefaultPageSettings.HardMarginY * FPpiY / 100f);
			}

			// With OriginAtMargins the area starts at the larger of the hard margin and the user
			// margin, and the far sides keep the larger of the leftover gap and the user margin.
			// Example: a width of 5100 with 600 on each side leaves 3900; the size never drops
			// below 1.
			if ( ( FPrinter != null ) && FPrinter.OriginAtMargins )
			{
				int xMargin2 =
					FPageSize.Width - xMargin - FPageWidth;
				int yMargin2 =
					FPageSize.Height - yMargin - FPageHeight;

				int min_right_margin =
					LorlaRel.RTL.__Global.Max( xMargin, FPrinter.DefaultPageSettings.Margins.Left* FPpiX / 100 );
				int min_top_margin =
					LorlaRel.RTL.__Global.Max( yMargin, FPrinter.DefaultPageSettings.Margins.Top* FPpiY / 100 );
				int min_bottom_margin =
					LorlaRel.RTL.__Global.Max( xMargin2, FPrinter.DefaultPageSettings.Margins.Right* FPpiY / 100 );
				int min_left_margin =
					LorlaRel.RTL.__Global.Max( yMargin2, FPrinter.DefaultPageSettings.Margins.Bottom* FPpiY / 100 );

				FPrintArea = new System.Drawing.Rectangle(
					min_right_margin,
					min_top_margin,
					LorlaRel.RTL.__Global.Max( FPageSize.Width - min_right_margin - min_bottom_margin, 1 ),
					LorlaRel.RTL.__Global.Max( FPageSize.Height - min_top_margin - min_left_margin, 1 )
				);
			}
			else
				FPrintArea = new System.Drawing.Rectangle( xMargin, yMargin, FPageWidth, FPageHeight );
		}
		#endregion

		#region IGIS_Printer members
		
		/// <inheritdoc/>
		protected internal int FPageNumber;

		/// <inheritdoc/>
		protected internal System.Drawing.Printing.PrintDocument FPrinter;
		
		/// <inheritdoc/>
		protected internal bool FVirtualPrinter;

		/// <inheritdoc/>
		protected internal LorlaRel.NDK.DRAROVEL_RendererAbstract FRenderer;

		/// <inheritdoc/>
		protected internal bool FPreferBitmapOutput;

		///<inheritdoc/>
		protected internal virtual LorlaRel.NDK.DRAROVEL_RendererAbstract fget_Renderer() {
				DRAROVEL_Printer self = this;
				// A renderer needs a Graphics, so nothing is built before SetPrinter.
				if ( FGraphics == null )
					return null;

				// Built once and cached; a later SetPrinter does not rebuild it until EndDoc frees
				// it.
				if (FRenderer == null)
				{
					FRenderer = new LorlaRel.NDK.WinForms.DRAROVEL_RendererWinForms();
					(FRenderer as LorlaRel.NDK.WinForms.DRAROVEL_RendererWinForms).CreatePrinterContext(
						FGraphics, self.PageWidth, self.PageHeight, (int)LorlaRel.RTL.__Global.RoundS(FGraphics.DpiX), 100 );
				}
				return FRenderer;
		}

		///<inheritdoc/>
		protected internal virtual int fget_PpiX() {
				return FPpiX;
		}

		///<inheritdoc/>
		protected internal virtual int fget_PpiY() {
				return FPpiY;
		}

		///<inheritdoc/>
		protected internal virtual int fget_PageHeight() {
				return FPageHeight;
		}

		///<inheritdoc/>
		protected internal virtual void fset_PageHeight( int _value ) {
		}

		///<inheritdoc/>
		protected internal virtual int fget_PageWidth() {
				return FPageWidth;
		}

		///<inheritdoc/>
		protected internal virtual void fset_PageWidth( int _value ) {
		}

		///<inheritdoc/>
		protected internal virtual System.Drawing.Size fget_PageSize() {
				return FPageSize;
		}

		///<inheritdoc/>
		protected internal virtual void fset_PageSize( System.Drawing.Size _value ) {
		}

		///<inheritdoc/>
		protected internal virtual System.Drawing.Rectangle fget_PrintArea() {
			return FPrintArea;
		}

		///<inheritdoc/>
		protected internal virtual bool fget_Aborted() {
				// Printing is never reported as aborted.
				bool result = false;
				return result;
		}

		///<inheritdoc/>
		protected internal virtual int fget_PageNumber() {
				return FPageNumber;
		}

		///<inheritdoc/>
		protected internal virtual void fset_PageNumber( int _value ) {
				// Clamps to 1..9999, so 0 becomes 1 and 12000 becomes 9999; NewPage increments the
				// field directly and skips this clamp.
				FPageNumber = LorlaRel.RTL.__Global.Min( LorlaRel.RTL.__Global.Max( 1, _value ), 9999 );

		}

		///<inheritdoc/>
		protected internal virtual string fget_Title() {
				return FPrinter.DocumentName;
		}

		///<inheritdoc/>
		protected internal virtual void fset_Title( string _value ) {
				FPrinter.DocumentName = _value;
		}

		#endregion

		#region Protected methods

		/// <inheritdoc/>
		protected override internal void doDestroy()
		{
			base.doDestroy();
		}

		#endregion
		
		#region public methods

		///<summary>
		/// Constructor.
		///</summary>
		///<param name="_printer">
		/// PrintDocument
		///</param>
		public DRAROVEL_Printer( System.Drawing.Printing.PrintDocument _printer  ) : base()
		{
			DRAROVEL_Printer self = this;
			
			if ( _printer != null )
				FPrinter = _printer;
			else
				FPrinter = null;

			FRenderer = null;
			FVirtualPrinter = false;
			FPreferBitmapOutput = false;

			FGraphics = null;

			FPageHeight = 0;
			FPageWidth = 0;
			FPageSize.Width = 0;
			FPageSize.Height = 0;

			// Without a printer the sizes stay zero, and SetPrinter sets only the resolution.
			if ( FPrinter != null )
				self.prepareMetrics();
		}

		///<inheritdoc/>
		public void SetPrinter( System.Drawing.Graphics _graphics )
		{
			DRAROVEL_Printer self = this;

			// Must be called before Renderer is read, since the renderer context is created from
			// this Graphics.
			FGraphics = _graphics;
			if ( FPrinter != null )
				self.prepareMetrics();
			else
			{
				FPpiX = (int)LorlaRel.RTL.__Global.RoundS(FGraphics.DpiX);
				FPpiY = (int)LorlaRel.RTL.__Global.RoundS(FGraphics.DpiY);
			}
		}

		///<inheritdoc/>
		public virtual void BeginDoc()
		{
			// Resetting to 0 before NewPage makes the first page number 1.
			FPageNumber = 0;
			NewPage();
		}

		///<inheritdoc/>
		public virtual void EndDoc()
		{
			// Freeing the renderer clears the field, so the next Renderer read builds a fresh one.
			object obj = FRenderer ;
			LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
			FRenderer = (LorlaRel.NDK.DRAROVEL_RendererAbstract)obj ;
		}

		///<inheritdoc/>
		public virtual void NewPage()
		{
			FPageNumber++;
		}

		
		///<inheritdoc/>
		public virtual int TwipsToX( int _size ) {
			// Negative sizes are taken as pixels already and returned as their magnitude; positive
			// sizes are twips (1/1440 inch) scaled by PpiX. Example: 720 twips at 600 dpi give
			// 432000 / 1440 = 300, while any product of 1440 or less returns 1 so that a non-zero
			// size stays visible.
			int v;
			DRAROVEL_Printer self = this;
			if ( _size < 0 )
				return -_size;
			else if ( _size > 0 )
			{
				v = _size * self.PpiX;

				if ( v > 1440 )
					return (int)LorlaRel.RTL.__Global.RoundS( v / 1440.0 );
				else
					return 1 ;
			}
			else
				return 0;
		}

		///<inheritdoc/>
		public virtual int TwipsToY( int _size ) {
			// Same rules as TwipsToX, using PpiY.
			int v;
			DRAROVEL_Printer self = this;
			if ( _size < 0 )
				return -_size;
			else if ( _size > 0 )
			{
				v = _size * self.PpiY;
				if ( v > 1440 )
					return (int)LorlaRel.RTL.__Global.RoundS( v / 1440.0 );
				else
					return 1 ;
			}
			else
				return 0;
		}

		#endregion

		#region IGIS_Printer Members

		///<inheritdoc/>
		public System.Drawing.Printing.PrintDocument Printer{
				get{
					return FPrinter;
				}
		}

		///<inheritdoc/>
		public bool VirtualPrinter { 
				get {
					return FVirtualPrinter;
				}
		}

		///<inheritdoc/>
		public LorlaRel.NDK.DRAROVEL_RendererAbstract Renderer { 
				get {
					// Can return null before SetPrinter has supplied a Graphics.
					return fget_Renderer();
				} 
		}

		///<inheritdoc/>
		public int PpiX { 
				get {
					return fget_PpiX();
				} 
		}

		///<inheritdoc/>
		public int PpiY { 
				get {
					return fget_PpiY();
				} 
		}

		///<inheritdoc/>
		public int PageWidth { 
				get {
					return fget_PageWidth();
				} 
				set {
					fset_PageWidth( value );
				} 
		}

		///<inheritdoc/>
		public int PageHeight { 
				get {
					return fget_PageHeight();
				} 
				set {
					fset_PageHeight( value );
				} 
		}

		///<inheritdoc/>
		public System.Drawing.Size PageSize { 
				get {
					return fget_PageSize();
				} 
				set {
					fset_PageSize( value );
				} 
		}

		///<inheritdoc/>
		public System.Drawing.Rectangle PrintArea {
				get {
					return fget_PrintArea();
				}
		}

		///<inheritdoc/>
		public bool Aborted { 
				get {
					return fget_Aborted();
				} 
		}

		///<inheritdoc/>
		public int PageNumber { 
				get {
					return fget_PageNumber();
				} 
				set {
					fset_PageNumber( value );
				} 
		}

		///<inheritdoc/>
		public string Title { 
				get {
					return fget_Title();
				} 
				set {
					fset_Title( value );
				} 
		}

		#endregion
	}
}
