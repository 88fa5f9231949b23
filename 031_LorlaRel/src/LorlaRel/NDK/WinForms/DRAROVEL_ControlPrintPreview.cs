using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;

using LorlaRel.RTL;
namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// Control for managing print preview.
    /// <para>
    /// This component is visible during run-time and has a graphical presentation on a Form.
    /// </para>
    /// </summary>
	[ToolboxItem(true)]
	[Description("Control for managing print preview.")]
	[ToolboxBitmap(typeof(DRAROVEL_ControlPrintPreview))]
    public class DRAROVEL_ControlPrintPreview : Panel
    {
        #region private

        internal object    p_hostedBy = null                                   ;
        internal IGIS_Viewer p_parentVwr                                       ;

        internal Boolean p_lastPage                                            ;

        internal Panel PaintingArea;
        internal PictureBox pbPrinting; Panel RightShadow; Panel BottomShadow;

        internal int PageWidth, PageHeight;
        internal Size PageSize;
        internal Rectangle PageArea;

        /// <summary>
        /// Returns false when no printer is installed or the default printer settings are invalid,
        /// and true otherwise. The temporary PrintDocument is freed on every path, including the
        /// early returns.
        /// </summary>
        Boolean checkPrinter()
        {
            PrintDocument pdTmp = new PrintDocument();
            Boolean result = true;
            try
            {
                if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
                    return false;

                if (!pdTmp.PrinterSettings.IsValid)
                    return false;
            }
            finally
            {
                object obj = pdTmp;
                __Global.FreeObject(ref obj);
            }
            return result;
        }

        /// <summary>
        /// Set by the constructor and cleared on the first paint, so layout runs once after the
        /// control has a real size.
        /// </summary>
        Boolean refresh;
        #endregion

		#region Protected
		
		/// <summary>
		/// </summary>
		/// <param name="_printer">
		/// </param>
		protected internal void recreateInternal(DRAROVEL_PrinterPreview _printer)
		{
			// Takes the page geometry from the printer and lays the control out again without
			// drawing a page.
			PageWidth = _printer.PageWidth;
			PageHeight = _printer.PageHeight;
			PageSize = _printer.PageSize;
			PageArea = _printer.PrintArea;
			OnResize(new EventArgs());
		}
		
		/// <summary>
		/// </summary>
		/// <param name="_pageNumber">
		/// </param>
		/// <param name="_printManager">
		/// </param>
		/// <param name="_printer">
		/// </param>
		/// <param name="_scale">
		/// </param>
		/// <returns>
		/// </returns>
		protected internal string previewInternal(
				int _pageNumber, DRAROVEL_PrintManagerAbstract _printManager, DRAROVEL_PrinterPreview _printer, ref double _scale
			)
		{
		    // Page geometry is copied before printing so that OnResize scales the new bitmap
		    // against the same page it was drawn on.
		    PageWidth   = _printer.PageWidth ;
		    PageHeight  = _printer.PageHeight;
		    PageSize    = _printer.PageSize;
		    PageArea    = _printer.PrintArea;

            // Tells the printer which page to render before the print manager runs.
            _printer.PageNumber = _pageNumber;
            if (_printManager != null)
            {
                // A caller's print manager gets its tile size back afterwards, even when Print
                // throws. The temporary tile size is the larger page side, so a 850 x 1100 page
                // uses 1100.
                var tileSize = _printManager.TileSize;
                try
                {
                    _printManager.TileSize = __Global.Max(PageWidth, PageHeight);
                    _printManager.Print(p_parentVwr, _printer, ref _scale);
                }
                finally
                {
                    _printManager.TileSize = tileSize;
                }
            }
            else
            {
                // Without a caller's print manager, a temporary one is created and freed here.
                var __printer = new DRAROVEL_PrintManager();
                try
                {
                    __printer.TileSize = __Global.Max(PageWidth, PageHeight);
                    __printer.Print(p_parentVwr, _printer, ref _scale);
                }
                finally
                {
                    object obj = __printer;
                    __Global.FreeObject(ref obj);
                }
            }
            var result = _printer.Title;

		    // The value 9999 in PageNumber after printing marks the last page. An empty viewer
		    // also counts as the last page.
		    p_lastPage = (_printer.PageNumber == 9999) || p_parentVwr.IsEmpty;
            // The bitmap is cloned because the printer object is freed by the caller once this
            // method returns.
            pbPrinting.Image = _printer.Bitmap.Clone() as Bitmap;
            OnResize(new EventArgs());
			return result;
		}
		
		#endregion

        #region .ctor
        /// <summary>
        /// Control constructor.
        /// </summary>
        public DRAROVEL_ControlPrintPreview()
        {
            this.Text = "";

            this.BackColor = Color.Gray;
            this.Size = new Size(100, 100);
            this.BorderStyle = BorderStyle.None;
            p_hostedBy = null;

            RightShadow = new Panel();
            RightShadow.Text = "";
            RightShadow.BackColor = Color.Black;
            RightShadow.BorderStyle = BorderStyle.None;
            RightShadow.Width = 1;
            RightShadow.Height = 1;
            RightShadow.Left = -10;

            BottomShadow = new Panel();
            BottomShadow.Text = "";
            BottomShadow.BackColor = Color.Black;
            BottomShadow.BorderStyle = BorderStyle.None;
            BottomShadow.Width = 1;
            BottomShadow.Height = 1;
            BottomShadow.Left = -10;

            PaintingArea            = new Panel();
            PaintingArea.Text       = "";
            PaintingArea.BackColor  = Color.White;
            PaintingArea.BorderStyle= BorderStyle.None;
            PaintingArea.Width      = 1;
            PaintingArea.Height     = 1;
            PaintingArea.Left       = -10;

            pbPrinting             = new PictureBox();
            pbPrinting.Text        = "";
            pbPrinting.BorderStyle = BorderStyle.None;
            pbPrinting.SizeMode    = PictureBoxSizeMode.StretchImage;
            pbPrinting.BackColor   = Color.White;
            pbPrinting.Width       = 1;
            pbPrinting.Height      = 1;
            pbPrinting.Left        = -10;
            pbPrinting.TabStop     = false;

            this.Controls.Add(pbPrinting);
            this.Controls.Add(BottomShadow);
            this.Controls.Add(RightShadow);
            this.Controls.Add(PaintingArea);

            // A nonzero default page size lets OnResize scale the page before any preview has set
            // real sizes.
            PageSize = new Size(850, 1100);//To_skip the div by 0 if preview is null

            refresh = true;
        }
        #endregion

        protected override void OnResize(EventArgs _e)
        {
            // Guards the divisions below. OnResize returns early until the page has a size.
            if (PageSize.Width == 0 || PageSize.Height == 0)
                return;

            // One factor fits the whole page into the client area minus a 26 pixel margin and
            // keeps the aspect ratio. For a 400 x 500 control and an 850 x 1100 page: min(374/850,
            // 474/1100) = min(0.44, 0.431) = 0.431.
            var kx = __Global.Min((1.0 * (Width - 26)) / PageSize.Width, (1.0 * (Height - 26)) / PageSize.Height);

            // The white page is centred in the control, and the two 5 pixel black shadows sit off
            // its right and bottom edges, shifted by 5.
            PaintingArea.Width = (Int32)__Global.RoundS(PageSize.Width * kx);
            PaintingArea.Height = (Int32)__Global.RoundS(PageSize.Height * kx);
            PaintingArea.Left = (Width - PaintingArea.Width) / 2;
            PaintingArea.Top = (Height - PaintingArea.Height) / 2;

            RightShadow.Width = 5;
            RightShadow.Height = PaintingArea.Height - 5;
            RightShadow.Top = PaintingArea.Top + 5;
            RightShadow.Left = PaintingArea.Left + PaintingArea.Width;

            BottomShadow.Width = PaintingArea.Width;
            BottomShadow.Height = 5;
            BottomShadow.Top = PaintingArea.Top + PaintingArea.Height;
            BottomShadow.Left = PaintingArea.Left + 5;

            // The printed image covers only the printable area, offset by the page margins scaled
            // by the same factor.
            pbPrinting.Width = (Int32)__Global.RoundS(PageWidth * kx);
            pbPrinting.Height = (Int32)__Global.RoundS(PageHeight * kx);
            pbPrinting.Left = PaintingArea.Left + (Int32)__Global.RoundS(PageArea.Left * kx);
            pbPrinting.Top = PaintingArea.Top + (Int32)__Global.RoundS(PageArea.Top * kx);
        }


        protected override void OnPaint(PaintEventArgs _e)
        {
            if (refresh)
            {
                // Layout is done on the first paint, when the control has its final size.
                OnResize(_e);
                refresh = false;
            }
            base.OnPaint(_e);
        }



        /// <summary>
        /// Draw a preview page.
        ///  Fires exceptions at the end of preview if layers were not refreshed
        ///  but procedure continues (see GisException documentation for details)
        /// </summary>
        /// <param name="_pageNumber">
        /// preview page number
        /// </param>
        /// <param name="_printer">
        /// printer settings; may not be Nothing but may be a "blind" printer
        /// to provide only page dimensions and image size (not anymore connected
        /// to PrintDocument.Print() event)
        /// </param>
        /// <param name="_printManager">
        /// print manager</param>
        /// <returns>
        /// value of PrinterPreview.Title if succeed; Nil otherwise (i.e. print canceled)
        ///</returns>
        public virtual string Preview(
                int _pageNumber,
                PrintDocument _printer,
                DRAROVEL_PrintManagerAbstract _printManager
            )
	    {
            double _scale = 0;
            var result = Preview(_pageNumber, _printer, _printManager, ref _scale);
            return result;
		}

        /// <summary>
        /// Draw a preview page.
        /// Fires exceptions at the end of preview if layers were not refreshed
        /// but procedure continues (see GisException documentation for details)
        /// </summary>
        /// <param name="_pageNumber">
        /// preview page number
        /// </param>
        /// <param name="_printer">
        /// printer settings; may not be Nothing but may be a "blind" printer
        /// to provide only page dimensions and image size
        /// (not anymore connected to PrintDocument.Print() event)
        /// </param>
        /// <param name="_printManager">
        /// print manager</param>
        /// <param name="_scale">
        /// actual map scale; may be zero if projection was used
        /// </param>
        /// <returns>
        /// value of PrinterPreview.Title if succeed; Nil otherwise (i.e. print canceled)
        /// </returns>
        public virtual string Preview(
                int _pageNumber,
                PrintDocument _printer,
                DRAROVEL_PrintManagerAbstract _printManager,
                ref double _scale
            )
		{   
            // Returns null without printing when no viewer is attached or the page number is below
            // 1.
            string result = default(string);
			if (p_parentVwr == null)
			    return result;
			if (_pageNumber < 1)
			    return result;

            DRAROVEL_PrinterPreview __printer = default(DRAROVEL_PrinterPreview);
            // Swaps in a PreviewPrintController so the page is rendered to an image rather than
            // sent to the printer. The caller's controller is put back in the finally block, even
            // on failure.
            var __controller = new PreviewPrintController();
            PrintController __printController = _printer.PrintController;
            _printer.PrintController = __controller;
			__printer = new DRAROVEL_PrinterPreview(_printer);
			try
			{
			    result = this.previewInternal(_pageNumber, _printManager, __printer, ref _scale);
			}
			finally
			{
                object obj = __printer;
                __Global.FreeObject(ref obj);
                _printer.PrintController = __printController;
                obj = __controller;
                __Global.FreeObject(ref obj);
            }
			return result;
		}

        /// <summary>
        /// Draw a preview page.
        /// Fires exceptions at the end of preview if layers were not refreshed
        /// but procedure continues (see GisException documentation for details)
        /// </summary>
        /// <param name="_pageNumber">
        /// preview page number
        /// </param>
        /// <param name="_printer">
        /// printer settings; may not be Nothing but may be a "blind" printer
        /// to provide only page dimensions and image size
        /// (not anymore connected to PrintDocument.Print() event)
        /// </param>
        /// <param name="_printManager">
        /// print manager</param>
        /// <param name="_customPage">
        /// XML describing the custom page when PageType is Custom.</param>
        /// <param name="_scale">
        /// actual map scale; may be zero if projection was used
        /// </param>
        /// <returns>
        /// value of PrinterPreview.Title if succeed; Nil otherwise (i.e. print canceled)
        /// </returns>
        public virtual string Preview(
                int _pageNumber,
                PrintDocument _printer,
                DRAROVEL_PrintManagerAbstract _printManager,
                string _customPage,
                ref double _scale
            )
        {
            // Returns null without printing when no viewer is attached or the page number is below
            // 1.
            string result = default(string);
            if (p_parentVwr == null)
                return result;
            if (_pageNumber < 1)
                return result;

            // Same controller swap as the overload above, but it builds a custom-page printer from
            // _customPage.
            var __controller = new PreviewPrintController();
            DRAROVEL_PrinterPreview __printer = default(DRAROVEL_PrinterPreview);
            PrintController __printController = _printer.PrintController;
            _printer.PrintController = __controller;
            __printer = new DRAROVEL_CustomPrinterPreview(_printer, _customPage);
            try
            {
                result = this.previewInternal(_pageNumber, _printManager, __printer, ref _scale);
            }
            finally
            {
                object obj = __printer;
                __Global.FreeObject(ref obj);
                _printer.PrintController = __printController;
                obj = __controller;
                __Global.FreeObject(ref obj);
            }
            return result;
        }
        
        /// <summary>
        /// Output whole original document
        /// </summary>
        /// <param name="_printer">
        /// printer settings
        /// </param>
        public void Print(PrintDocument _printer)
        {
		    // Does nothing when no viewer is attached. A PrintDocument is created when none is
		    // given, and only that one is freed afterwards. A caller's document is left alone.
		    if (p_parentVwr == null)
		        return;
            PrintDocument __printer  = _printer != null ? _printer : new PrintDocument();
            object obj;
            try
            {
                var __temp = new DRAROVEL_PrintManager();
                try
                {
                    // The tile size is the larger side of the page that was last previewed or
                    // recreated.
                    __temp.TileSize = __Global.Max(PageWidth, PageHeight);
                    __temp.Print(p_parentVwr, __printer);
                }
                finally
                {
                    obj = __temp;
                    __Global.FreeObject(ref obj);
                }
            }
            finally
            {
                if (_printer == null)
                {
                    obj = __printer;
                    __Global.FreeObject(ref obj);
                }
            }
		}
        
        /// <summary>
        /// Output whole original document
        /// </summary>
        public void Print()
        {
		    Print(null);
		}

        /// <summary>
        /// Is current preview the last page of document?
        /// </summary>
        [Browsable(false)]
        public bool IsLastPage
        {
            get { return p_lastPage; }
        }
           
        /// <summary>
        /// Is default printer available?
        /// </summary>
        [Browsable(false)]
        public bool IsPrinter
        {
            get
            {
                return checkPrinter();
            }
        }

        #region properties internal

        /// <summary>
        /// Any user defined object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)] 
        public Object HostedBy
        { 
            get { return p_hostedBy; }
            set { p_hostedBy = value; }
        }

        /// <summary>
        /// Pointer to the attached GIS_Viewer.
        /// </summary>
        public IGIS_Viewer GIS_Viewer
        {
            get { return p_parentVwr; }
            set { p_parentVwr = value; }
        }
        #endregion
    }
}
