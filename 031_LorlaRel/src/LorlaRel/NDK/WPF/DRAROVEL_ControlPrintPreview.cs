/*
 * Runs a modal print-preview window in WPF and wraps a Windows Forms preview control so that it
 * can be hosted in WPF. The window builds its toolbar, status bar and preview area in code. It
 * keeps the page number, the PrintDocument, an optional custom print manager, a custom page string
 * and a scale. Each toolbar action changes that state, asks the hosted control to render the page
 * again, and shows the returned text in the status bar. After every action, buttons_state brings
 * the toolbar back in line with the page position, the installed printers and whether a help
 * handler is attached. Toolbar icons are drawn from resource bitmaps whose fuchsia pixels are
 * cleared to transparent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Baml2006;
using System.Windows.Markup;

using LorlaRel.NDK;
using LorlaRel.NDK.Properties;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WPF
{
    #pragma warning disable 1591

    using media = System.Windows.Media;

    //! <summary>
    //!   Form for managing print preview.
    //! </summary>
    public class DRAROVEL_ControlPrintPreviewForm : Window
    {
        internal Panel pnlBase;
        internal Panel pnlButtons;
        internal Internal.ToolButton   btnPrint ;
        internal Internal.ToolButton   btnPrinterSetup;
        internal Internal.ToolButton   btnPrevPage;
        internal Label          lblPageNumber;
        internal Internal.ToolButton   btnNextPage;
        internal Internal.ToolButton   btnHelp;
        internal Panel          pnlStatusBar;
        internal Label          lblStatusBar;
        internal System.Windows.Forms.PrintDialog PrintDialog1;
        internal System.Windows.Forms.PageSetupDialog PageSetupDialog1;
        /// <summary>
        /// One-based page shown in the preview; prev_click keeps it at 1 or more and next_click
        /// keeps it at 9999 or less.
        /// </summary>
        internal int  fPageNumber;
        /// <summary>
        /// Hosts the WinForms preview, and every Preview call and page query goes through it.
        /// </summary>
        internal DRAROVEL_ControlPrintPreview fControlPrintPreview;
        /// <summary>
        /// Document that is previewed and printed; the print and setup dialogs edit this same
        /// instance, so their changes reach the next Preview call.
        /// </summary>
        internal System.Drawing.Printing.PrintDocument fPrinter;
        internal DRAROVEL_PrintManagerAbstract fCustomPrintManager;
        /// <summary>
        /// When this is empty, each refresh calls the Preview overload without a custom page;
        /// otherwise the string is passed through.
        /// </summary>
        internal String fCustomPage;
        /// <summary>
        /// Passed by ref to every Preview call, so a value that the control writes back is kept
        /// between refreshes.
        /// </summary>
        internal Double fPreviewScale;
        /// <summary>
        /// True only when the constructor had to create its own PrintDocument because the caller
        /// passed null.
        /// </summary>
        internal bool farePrinter;
        /// <summary>
        /// Holds the help handlers; whether it is null decides if the help button is visible and if
        /// F1 or the button raises anything.
        /// </summary>
        internal DRAROVEL_HelpEvent onHelp;
        /// <summary>
        /// Builds the layout in code; reading direction is right-to-left when the global bidi check
        /// says so.
        /// </summary>
        internal void InitializeComponent()
        {
            pnlBase = new Grid();
            pnlButtons = new Canvas();
            btnPrint  = new Internal.ToolButton();
            btnPrinterSetup = new Internal.ToolButton();
            btnPrevPage = new Internal.ToolButton();
            lblPageNumber = new Label();
            btnNextPage = new Internal.ToolButton();
            btnHelp = new Internal.ToolButton();
            pnlStatusBar = new Canvas();
            lblStatusBar = new Label();
            PrintDialog1 = new System.Windows.Forms.PrintDialog();
            PageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();

            if( LorlaRel.NDK.__Global._rsbidi() ) this.FlowDirection = System.Windows.FlowDirection.RightToLeft ;
            else               this.FlowDirection = System.Windows.FlowDirection.LeftToRight ;

            // pnlButtons
            pnlButtons.Children.Add(btnPrint );
            pnlButtons.Children.Add(btnPrinterSetup);
            pnlButtons.Children.Add(btnPrevPage);
            pnlButtons.Children.Add(lblPageNumber);
            pnlButtons.Children.Add(btnNextPage);
            pnlButtons.Children.Add(btnHelp);
            pnlButtons.Background = new media.SolidColorBrush(System.Windows.SystemColors.ControlColor);
            pnlButtons.VerticalAlignment = VerticalAlignment.Top;
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Height = 25;

            // btnPrint
            btnPrint .Margin = new Thickness(2, 2, 0, 0);
            btnPrint .Name = "btnPrint";
            btnPrint .Width = 21;
            btnPrint .Height = 21;
            btnPrint .BorderThickness = new Thickness(0);

            // btnPrinterSetup
            btnPrinterSetup.Margin = new Thickness(btnPrint .Margin.Left + btnPrint .Width + 2, 2, 0, 0);
            btnPrinterSetup.Name = "btnPrinterSetup";
            btnPrinterSetup.Width = 21;
            btnPrinterSetup.Height = 21;
            btnPrinterSetup.BorderThickness = new Thickness(0);

            // btnPrevPage;
            btnPrevPage.Margin = new Thickness(btnPrinterSetup.Margin.Left + btnPrinterSetup.Width + 2, 2, 0, 0);
            btnPrevPage.Name = "btnPrevPage";
            btnPrevPage.Width = 21;
            btnPrevPage.Height = 21;
            btnPrevPage.BorderThickness = new Thickness(0);

            // lblPageNumber
            lblPageNumber.Margin = new Thickness(btnPrevPage.Margin.Left + btnPrevPage.Width + 2, 0, 0, 0);
            lblPageNumber.Name = "lblPageNumber";
            lblPageNumber.Content = "1";
            lblPageNumber.Width = 21;
            lblPageNumber.Height = 23;

            // btnNextPage
            btnNextPage.Margin = new Thickness(lblPageNumber.Margin.Left + lblPageNumber.Width + 2, 2, 0, 0);
            btnNextPage.Name = "btnNextPage";
            btnNextPage.Width = 21;
            btnNextPage.Height = 21;
            btnNextPage.BorderThickness = new Thickness(0);

            // btnHelp
            btnHelp.Margin = new Thickness(btnNextPage.Margin.Left + btnNextPage.Width + 2, 2, 0, 0);
            btnHelp.Name = "btnHelp";
            btnHelp.Width = 21;
            btnHelp.Height = 21;
            btnHelp.BorderThickness = new Thickness(0);

            // pnlStatusBar
            pnlStatusBar.Children.Add(lblStatusBar);
            pnlStatusBar.Background = new media.SolidColorBrush(System.Windows.SystemColors.ControlColor);
            pnlStatusBar.VerticalAlignment = VerticalAlignment.Bottom;
            pnlStatusBar.Name = "pnlStatusBar";
            pnlStatusBar.Height = 25;

            // lblStatusBar
            lblStatusBar.Margin = new Thickness(2, 0, 0, 0);
            lblStatusBar.Name = "lblStatusBar";
            lblStatusBar.Content = "text";


            // fControlPrintPreview
            fControlPrintPreview = new DRAROVEL_ControlPrintPreview();
            fControlPrintPreview.Margin = new Thickness(0, pnlButtons.Height, 0 , pnlStatusBar.Height);
            fControlPrintPreview.Width = double.NaN;
            fControlPrintPreview.Height = double.NaN;
            
            // pnlBase
            pnlBase.Children.Add(fControlPrintPreview);
            pnlBase.Children.Add(pnlStatusBar);
            pnlBase.Children.Add(pnlButtons);

            // Shape_DRAROVEL_ControlPreviewForm_PreviewDlg
            this.Width = 613;
            this.Height = 446;
            this.AddChild(pnlBase);
            this.Left = 230;
            this.Top = 200;
            this.Name = "DRAROVEL_ControlPrintPreviewForm";
            this.ShowInTaskbar = false;
            this.Title = "GIS_ControlPrintPreviewForm";
        }

        /// <summary>
        /// All toolbar Click handlers forward to private actions, each of which ends by calling
        /// buttons_state.
        /// </summary>
        private void btnPrint__Click(object _sender, EventArgs _e)
        {
            print_click();
        }

        private void btnPrinterSetup__Click(object _sender, EventArgs _e)
        {
            printer_setup_click();
        }

        private void btnPrevPage__Click(object _sender, EventArgs _e)
        {
            prev_click();
        }

        private void btnNextPage__Click(object _sender, EventArgs _e)
        {
            next_click();
        }

        private void btnHelp__Click(object _sender, EventArgs _e)
        {
            help_click(_sender);
        }

        /// <summary>
        /// Escape sets DialogResult to false, which closes the window opened by ShowDialog in
        /// Preview; F1 behaves like the help button.
        /// </summary>
        private void DRAROVEL_ControlPrintPreviewForm__KeyDown(object _sender, KeyEventArgs _e)
        {
            if (_e.Key == Key.Escape)
            {
                this.DialogResult = false;
            }
            else if (_e.Key == Key.F1)
            {
                help_click(_sender);
            }

            buttons_state();
        }

        /// <summary>
        /// The first page is rendered here, once the window has loaded, rather than in the
        /// constructor, because Preview sets the page and custom state just before ShowDialog.
        /// </summary>
        private void DRAROVEL_ControlPrintPreviewForm__Loaded(object _sender, RoutedEventArgs _e)
        {
            if (LorlaRel.RTL.__Global.IsStringEmpty(this.fCustomPage))
            {
                this.lblStatusBar.Content = this.fControlPrintPreview.Preview(this.fPageNumber,
                                                                              this.fPrinter,
                                                                              this.fCustomPrintManager,
                                                                              ref this.fPreviewScale);
            }
            else
            {
                this.lblStatusBar.Content = this.fControlPrintPreview.Preview(this.fPageNumber,
                                                                              this.fPrinter,
                                                                              this.fCustomPrintManager,
                                                                              this.fCustomPage,
                                                                              ref this.fPreviewScale);
            }
 
            buttons_state();

        }
        
        private void print_click()
        {
            // Points the dialog at the shared document so that the user's printer choice is
            // written into fPrinter itself.
            this.PrintDialog1.Document = this.fPrinter;
            this.PrintDialog1.AllowPrintToFile = false;

            // Printing happens only if the user confirms the dialog. The PrintDocument assigned
            // above carries the user's choices into DRAROVEL_Printer.
            if (this.PrintDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DRAROVEL_Printer _printer = new DRAROVEL_Printer(
                            this.PrintDialog1.Document);

                try
                {
                    if (this.fCustomPrintManager != null)
                    {
                        // A caller-supplied manager is used as is and is not freed here, since
                        // this window does not own it.
                        this.fCustomPrintManager.Print(this.fControlPrintPreview.GIS_Viewer,
                                                       _printer);
                    }
                    else
                    {
                        // Without a custom manager, a temporary WinForms manager prints the page
                        // and is freed in the inner finally even if printing throws.
                        DRAROVEL_PrintManagerAbstract _manager = new LorlaRel.NDK.WinForms.DRAROVEL_PrintManager();
                        try
                        {
                            _manager.Print(this.fControlPrintPreview.GIS_Viewer,
                                           _printer);
                        }
                        finally
                        {
                            object _obj = _manager;
                            LorlaRel.RTL.__Global.FreeObject(ref _obj);
                        }
                    }
                }
                finally
                {
                    // The printer wrapper is freed whether or not printing succeeded.
                    object _obj = _printer;
                    LorlaRel.RTL.__Global.FreeObject(ref _obj) ;
                }

                // The preview is rendered again after printing so that it reflects the document's
                // current settings.
                if (LorlaRel.RTL.__Global.IsStringEmpty(this.fCustomPage))
                {
                    this.lblStatusBar.Content = this.fControlPrintPreview.Preview(this.fPageNumber,
                                                                                  this.fPrinter,
                                                                                  this.fCustomPrintManager,
                                                                                  ref this.fPreviewScale);
                }
                else
                {
                    this.lblStatusBar.Content = this.fControlPrintPreview.Preview(this.fPageNumber,
                                                                                  this.fPrinter,
                                                                                  this.fCustomPrintManager,
                                                                                  this.fCustomPage,
                                                                                  ref this.fPreviewScale);
                }
            }

            buttons_state();
        }

        private void printer_setup_click()
        {
            this.PrintDialog1.Document = this.fPrinter;
            // Cancelling the printer dialog leaves without opening page setup and without updating
            // the buttons.
            if (this.PrintDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            this.PageSetupDialog1.Document = this.fPrinter;
            // Margin editing in page setup is offered only when the document draws from the
            // margins.
            this.PageSetupDialog1.AllowMargins = this.fPrinter.OriginAtMargins;

            // The preview is refreshed only when page setup is confirmed; a cancelled page setup
            // keeps the current rendering.
            if (this.PageSetupDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (LorlaRel.RTL.__Global.IsStringEmpty(this.fCustomPage))
                {
                    lblStatusBar.Content = this.fControlPrintPreview.Preview(this.fPageNumber,
                                                                                this.fPrinter,
                                                                                this.fCustomPrintManager,
                                                                                ref this.fPreviewScale);
                }
                else
                {
                    lblStatusBar.Content = this.fControlPrintPreview.Preview(this.fPageNumber,
                                                                                this.fPrinter,
                                                                                this.fCustomPrintManager,
                                                                                this.fCustomPage,
                                                                                ref this.fPreviewScale);
                }
            }

            buttons_state();
        }

        private void prev_click()
        {
            // Clamped so that the page never goes below 1, for example 1 stays 1.
            fPageNumber = Math.Max(1, fPageNumber - 1);

            if (LorlaRel.RTL.__Global.IsStringEmpty(this.fCustomPage))
            {
                lblStatusBar.Content = this.fControlPrintPreview.Preview(this.fPageNumber,
                                                                            this.fPrinter,
                                                                            this.fCustomPrintManager,
                                                                            ref this.fPreviewScale);
            }
            else
            {
                lblStatusBar.Content = this.fControlPrintPreview.Preview(this.fPageNumber,
                                                                            this.fPrinter,
                                                                            this.fCustomPrintManager,
                                                                            this.fCustomPage,
                                                                            ref this.fPreviewScale);
            }

            buttons_state();
        }

        private void next_click()
        {
            // Capped at 9999; running past the real last page is prevented by buttons_state, which
            // disables Next when IsLastPage is true.
            this.fPageNumber = Math.Min(9999, this.fPageNumber + 1);

            if (LorlaRel.RTL.__Global.IsStringEmpty(this.fCustomPage))
            {
                this.lblStatusBar.Content = this.fControlPrintPreview.Preview(this.fPageNumber,
                                                                                this.fPrinter,
                                                                                this.fCustomPrintManager,
                                                                                ref this.fPreviewScale);
            }
            else
            {
                this.lblStatusBar.Content = this.fControlPrintPreview.Preview(this.fPageNumber,
                                                                                this.fPrinter,
                                                                                this.fCustomPrintManager,
                                                                                this.fCustomPage,
                                                                                ref this.fPreviewScale);
            }

            buttons_state();
        }

        private void help_click( object _sender )
        {
            if (onHelp != null)
            {
                // The event args carry the form's Name, which is
                // "DRAROVEL_ControlPrintPreviewForm" as set in InitializeComponent.
                onHelp(_sender, new DRAROVEL_HelpEventArgs(this.Name));
            }

            buttons_state();
        }

        private void buttons_state()
        {
            bool _isValid = true ;
            this.lblPageNumber.Content = this.fPageNumber.ToString();
            // Print needs at least one installed printer and valid settings on fPrinter; _isValid
            // is fixed at true, so this compares IsValid with true.
            this.btnPrint.IsEnabled = (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0) && (fPrinter.PrinterSettings.IsValid == _isValid);
            this.btnPrinterSetup.IsEnabled = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0;
            this.btnPrevPage.IsEnabled = this.fPageNumber > 1;
            // Next depends only on the hosted control's last-page flag, so the control must
            // already have rendered fPageNumber for this to be correct.
            this.btnNextPage.IsEnabled = !this.fControlPrintPreview.IsLastPage;
            // For a one-page document, page 1 gives Prev false and IsLastPage gives Next false, so
            // the page controls are hidden.
            this.lblPageNumber.IsEnabled = this.btnPrevPage.IsEnabled || this.btnNextPage.IsEnabled;

            if (this.lblPageNumber.IsEnabled)
            {
                this.btnPrevPage.Visibility = Visibility.Visible;
                this.btnNextPage.Visibility = Visibility.Visible;
                this.lblPageNumber.Visibility = Visibility.Visible;
            }
            else
            {
                // Hidden rather than Collapsed; on a Canvas the other buttons stay where their
                // margins put them either way.
                this.btnPrevPage.Visibility = Visibility.Hidden;
                this.btnNextPage.Visibility = Visibility.Hidden;
                this.lblPageNumber.Visibility = Visibility.Hidden;
            }

            // help button
            if (onHelp != null)
            {
                this.btnHelp.Visibility = Visibility.Visible;
            }
            else
            {
                this.btnHelp.Visibility = Visibility.Hidden;
            }
        }

        internal IGIS_Viewer gis_viewer()
        {
            return this.fControlPrintPreview.GIS_Viewer;
        }

        internal void gis_viewer(IGIS_Viewer _viewer)
        {
            // Skips assigning the same viewer again, so the control's setter only runs on a real
            // change.
            if (this.fControlPrintPreview.GIS_Viewer == _viewer)
                return;

            this.fControlPrintPreview.GIS_Viewer = _viewer;
        }

        internal void help(DRAROVEL_HelpEvent _event)
        {
            // Replaces the whole handler list and updates the help button at once, unlike the Help
            // event accessors, which wait for the next buttons_state call.
            this.onHelp = _event;

            if (onHelp != null)
            {
                this.btnHelp.Visibility = Visibility.Visible;
            }
            else
            {
                this.btnHelp.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Turns a resource bitmap into a WPF Image whose fuchsia (or other key colour) pixels are
        /// transparent; the source bitmap is copied first and the copy is disposed after
        /// conversion.
        /// </summary>
        private System.Windows.Controls.Image rasterNonTransparentChangeTo(Bitmap _source, System.Windows.Media.Color _color)
        {
            System.Windows.Media.Imaging.BitmapSource bsrc;
            using (var _bitmap = new System.Drawing.Bitmap(_source))
            {
                bsrc = rasterCreateBitmapUsingEmbededImg_Bitmap(_bitmap);
            }

            System.Windows.Controls.Image imgPtr = new System.Windows.Controls.Image();
            try
            {
                imgPtr.Margin = new Thickness(1);
                // The 1-pixel margin keeps the icon just inside the 21x21 button.
                imgPtr.Source = rasterToDelColorImageFromSet_BitmapSource1(bsrc, _color);
            }
            finally
            {
                // The intermediate BitmapSource is released after the cleared WriteableBitmap has
                // been made from it.
                object _obj = bsrc;
                LorlaRel.RTL.__Global.FreeObject(ref _obj);
            }
            return imgPtr;
        }

        /// <summary>
        /// Moves a GDI+ bitmap into WPF by encoding it as BMP into memory and decoding it again,
        /// then forces Bgra32 so that callers can rely on four bytes per pixel.
        /// </summary>
        static System.Windows.Media.Imaging.BitmapSource rasterCreateBitmapUsingEmbededImg_Bitmap(System.Drawing.Bitmap b)
        {
            MemoryStream _m = new MemoryStream();

            b.Save((System.IO.Stream)_m, System.Drawing.Imaging.ImageFormat.Bmp);
            // Rewinds the stream after Save; otherwise the decoder would start reading at the end
            // of the data.
            _m.Position = 0;
            System.Windows.Media.Imaging.BitmapSource bitmapImage = new System.Windows.Media.Imaging.BitmapImage();

            (bitmapImage as System.Windows.Media.Imaging.BitmapImage).BeginInit();
            (bitmapImage as System.Windows.Media.Imaging.BitmapImage).CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            (bitmapImage as System.Windows.Media.Imaging.BitmapImage).StreamSource = _m;
            (bitmapImage as System.Windows.Media.Imaging.BitmapImage).EndInit();

            // OnLoad decoding during EndInit means the stream is no longer read afterwards; a
            // non-Bgra32 result is wrapped in a converter to Bgra32.
            if ((bitmapImage as System.Windows.Media.Imaging.BitmapImage).Format != System.Windows.Media.PixelFormats.Bgra32)
            {
                bitmapImage = new System.Windows.Media.Imaging.FormatConvertedBitmap(bitmapImage, System.Windows.Media.PixelFormats.Bgra32, null, 0);
            }

            return bitmapImage;
        }

        /// <summary>
        /// Clears every pixel that exactly matches the given colour to all-zero bytes, which is
        /// fully transparent black, and returns a new WriteableBitmap.
        /// </summary>
        static System.Windows.Media.Imaging.WriteableBitmap rasterToDelColorImageFromSet_BitmapSource1(System.Windows.Media.Imaging.BitmapSource bitmapImage, System.Windows.Media.Color color)
        {
            unchecked
            {
                byte blue;
                byte green;
                byte red;
                byte alpha;
                Byte[] _rasterEdited_Buffer = null;
                int     stride;

                byte color_alpha = color.A;
                byte color_red = color.R;
                byte color_green = color.G;
                byte color_blue = color.B;
                var _rasterEdited_bitmapimage = new System.Windows.Media.Imaging.WriteableBitmap(bitmapImage);
                // Row length in bytes, rounded up to whole bytes; for a 16-pixel-wide Bgra32
                // image, (16*32+7)/8 gives 64.
                stride = (_rasterEdited_bitmapimage.PixelWidth * _rasterEdited_bitmapimage.Format.BitsPerPixel + 7) / 8;
                // storage allocation for the pixels.
                var bufferSize = _rasterEdited_bitmapimage.PixelHeight * stride;

                // Buffer size is height times stride, for example 16 rows × 64 = 1024 bytes.
                System.Array.Resize<byte>(ref _rasterEdited_Buffer, bufferSize);
                try
                {
                    _rasterEdited_bitmapimage.CopyPixels(_rasterEdited_Buffer, stride, 0);
                    //Loop around every pixel. This is the main work.
                    for (int i = 0; i < _rasterEdited_bitmapimage.PixelHeight; i++)
                    {
                        // Pixel offsets use j*4, so the loop assumes the 4-byte Bgra32 layout made
                        // by rasterCreateBitmapUsingEmbededImg_Bitmap.
                        for (int j = 0; j < _rasterEdited_bitmapimage.PixelWidth; j++)
                        {
                            //Grab individual pixel components
                            alpha = _rasterEdited_Buffer[i * stride + j * 4];
                            red = _rasterEdited_Buffer[i * stride + j * 4 + 1];
                            green = _rasterEdited_Buffer[i * stride + j * 4 + 2];
                            blue = _rasterEdited_Buffer[i * stride + j * 4 + 3];

                            // Despite the variable names, byte 0 is checked against the colour's
                            // B, byte 1 against G, byte 2 against R and byte 3 against A, which is
                            // Bgra32 order; Fuchsia (A255 R255 G0 B255) matches bytes
                            // 255,0,255,255.
                            if (color_alpha == blue &&
                                color_red == green &&
                                color_green == red &&
                                color_blue == alpha)
                            {
                                //Make changes if it matches the color
                                _rasterEdited_Buffer[i * stride + j * 4] = 0;
                                _rasterEdited_Buffer[i * stride + j * 4 + 1] = 0;
                                _rasterEdited_Buffer[i * stride + j * 4 + 2] = 0;
                                _rasterEdited_Buffer[i * stride + j * 4 + 3] = 0;
                            }
                        }
                    }

                    // Writes the whole edited buffer back over the full image rectangle in a
                    // single call.
                    _rasterEdited_bitmapimage.WritePixels(new System.Windows.Int32Rect(0, 0, _rasterEdited_bitmapimage.PixelWidth, _rasterEdited_bitmapimage.PixelHeight), _rasterEdited_Buffer, stride, 0, 0); // Output to the bitmap.
                }
                finally
                {
                    // Resizing to zero drops the buffer's contents even when copying or writing
                    // throws.
                    System.Array.Resize<byte>(ref _rasterEdited_Buffer, 0);
                }

                return _rasterEdited_bitmapimage;
            }
        }
        /// <summary>
        /// Icons, tooltips and handlers are set up after InitializeComponent because they need the
        /// controls it creates; fuchsia is the transparent key colour for every icon.
        /// </summary>
        public DRAROVEL_ControlPrintPreviewForm(System.Drawing.Printing.PrintDocument _printer)
        {
            InitializeComponent();

            this.btnPrint .Content = rasterNonTransparentChangeTo(LorlaRel.NDK.Properties.Resources.DRAROVEL_PRINTPREVIEW_PRINT,
                                                           System.Windows.Media.Colors.Fuchsia);

            // hint
            ToolTip _tip = new ToolTip();
            _tip.Content = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_PRINT);
            this.btnPrint.ToolTip = _tip;

            this.btnPrint.Click += new RoutedEventHandler(btnPrint__Click);

            this.btnPrinterSetup.Content = rasterNonTransparentChangeTo(LorlaRel.NDK.Properties.Resources.DRAROVEL_PRINTPREVIEW_PRINTSETUP,
                                                             System.Windows.Media.Colors.Fuchsia);
            // hint
            _tip = new ToolTip();
            _tip.Content = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_PRINTERSETUP);
            this.btnPrinterSetup.ToolTip = _tip;
            
            this.btnPrinterSetup.Click += new System.Windows.RoutedEventHandler(btnPrinterSetup__Click);

            this.btnPrevPage.Content = rasterNonTransparentChangeTo(LorlaRel.NDK.Properties.Resources.DRAROVEL_PRINTPREVIEW_PREVPAGE,
                                                         System.Windows.Media.Colors.Fuchsia);
            // hint
            _tip = new ToolTip();
            _tip.Content = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_PREVPAGE);
            this.btnPrevPage.ToolTip = _tip;

            this.btnPrevPage.Click += new RoutedEventHandler(btnPrevPage__Click);

            this.btnNextPage.Content = rasterNonTransparentChangeTo(LorlaRel.NDK.Properties.Resources.DRAROVEL_PRINTPREVIEW_NEXTPAGE,
                                                         System.Windows.Media.Colors.Fuchsia);
            // hint
            _tip = new ToolTip();
            _tip.Content = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_NEXTPAGE);
            this.btnNextPage.ToolTip = _tip;

            btnNextPage.Click += new RoutedEventHandler(btnNextPage__Click);

            this.btnHelp.Content = rasterNonTransparentChangeTo(LorlaRel.NDK.Properties.Resources.DRAROVEL_PRINTPREVIEW_HELP,
                                                     System.Windows.Media.Colors.Fuchsia);
            // hint
            _tip = new ToolTip();
            _tip.Content = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_HELP);
            this.btnHelp.ToolTip = _tip;

            this.btnHelp.Click += new RoutedEventHandler(btnHelp__Click);

            this.KeyDown += new System.Windows.Input.KeyEventHandler(DRAROVEL_ControlPrintPreviewForm__KeyDown);
            this.Loaded += new System.Windows.RoutedEventHandler(DRAROVEL_ControlPrintPreviewForm__Loaded);

            this.Title = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_DLG);

            // The caller's document is used when one is given; otherwise the form makes its own
            // and records that in farePrinter.
            if (_printer != null)
            {
                fPrinter = _printer;
                farePrinter = false;
            }
            else
            {
                fPrinter = new System.Drawing.Printing.PrintDocument();
                farePrinter = true;
            }

            PrintDialog1.UseEXDialog = true;

            // Page setup shows metric units when the global setting reports the metric system.
            if (LorlaRel.NDK.__Global.GisIsMetricSystem())
                PageSetupDialog1.EnableMetric = true;

            fCustomPrintManager = null;
            fPreviewScale = 0;
        }

        /// <summary>
        /// Does nothing without a viewer; otherwise it starts at page 1 and blocks in ShowDialog
        /// until the window closes. The scale is only read, and updates stay in fPreviewScale
        /// rather than being written back through _scale.
        /// </summary>
        public void Preview(DRAROVEL_PrintManagerAbstract _printManager,
                            string                    _customPage,
                            ref Double                _scale
                            )
        {
            if (this.GIS_Viewer == null)
                return;

            this.fCustomPrintManager = _printManager;
            this.fCustomPage = _customPage;
            this.fPreviewScale = _scale;
            this.fPageNumber = 1;

            this.ShowDialog();
        }

        public IGIS_Viewer GIS_Viewer
        {
            get
            {
                return this.gis_viewer();
            }
            set
            {
                this.gis_viewer(value);
            }
        }

        /// <summary>
        ///   Help event.
        /// </summary>
        public event DRAROVEL_HelpEvent Help
        {
            add
            {
                // Handlers are chained with Delegate.Combine; the help button's visibility is not
                // touched here and follows at the next buttons_state call, such as the one in
                // Loaded.
                onHelp = Delegate.Combine(onHelp, value) as DRAROVEL_HelpEvent;
            }
            remove
            {
                onHelp = Delegate.Remove(onHelp, value) as DRAROVEL_HelpEvent;
            }
        }
    }

    [DescriptionAttribute( "Control for managing print preview." )]
    public partial class DRAROVEL_ControlPrintPreview : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The WinForms preview control that does the actual rendering and printing; every member
        /// of this WPF wrapper forwards to it.
        /// </summary>
        internal NDK.WinForms.DRAROVEL_ControlPrintPreview fControlPrintPreview ;

        internal bool isLastPage()
        {
            return fControlPrintPreview.IsLastPage;
        }

        internal bool isPrinter()
        {
            return fControlPrintPreview.IsPrinter;
        }

        internal IGIS_Viewer gis_viewer()
        {
            return fControlPrintPreview.GIS_Viewer;
        }

        internal void gis_viewer(IGIS_Viewer _viewer)
        {
            fControlPrintPreview.GIS_Viewer = _viewer;
        }

        public DRAROVEL_ControlPrintPreview()
        {
            // Records design mode in a global on each construction, so the most recently created
            // instance decides the value.
            LorlaRel.NDK.__Global.IsDesignMode = System.ComponentModel.DesignerProperties.GetIsInDesignMode(this);
            this.Background = new media.SolidColorBrush(System.Windows.Media.Colors.Gray);
            this.Width = 100;
            this.Height = 100;
            this.InitializeComponent();
            fControlPrintPreview = new LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreview();


            fControlPrintPreview.BorderStyle = System.Windows.Forms.BorderStyle.None;
            fControlPrintPreview.HostedBy = this;

            // In the designer the WinForms control is created but not placed in Host, so only the
            // grey placeholder shows.
            if (!LorlaRel.NDK.__Global.IsDesignMode)
                Host.Child = fControlPrintPreview;

        }

        ///<summary>
        ///   Preview a page.
        ///</summary>
        virtual public String Preview(int                       _pageNumber,
                                        System.Drawing.Printing.PrintDocument _printer,
                                        DRAROVEL_PrintManagerAbstract _printManager
                                        )
        {

            // Uses a throwaway scale of 0, so any value the control writes back is discarded.
            var _scale = 0.0;
            return fControlPrintPreview.Preview(_pageNumber, _printer, _printManager, ref _scale);
        }

        ///<summary>
        ///   Preview a page.
        ///</summary>
        virtual public String Preview(int                       _pageNumber,
                                        System.Drawing.Printing.PrintDocument _printer,
                                        DRAROVEL_PrintManagerAbstract _printManager,
                                        ref Double                _scale
                                        )
        {
            return fControlPrintPreview.Preview(_pageNumber, _printer, _printManager, ref _scale) ;
        }

        ///<summary>
        ///   Preview a page.
        ///</summary>
        virtual public string Preview(int                       _pageNumber,
                                        System.Drawing.Printing.PrintDocument _printer,
                                        DRAROVEL_PrintManagerAbstract _printManager,
                                        String                   _customPage,
                                        ref Double               _scale
                                       )
        {
            return fControlPrintPreview.Preview(_pageNumber, _printer, _printManager,_customPage, ref _scale);
        }

        ///<summary>
        ///   Print document.
        ///</summary>
        public void Print( System.Drawing.Printing.PrintDocument _printer )
        {
            fControlPrintPreview.Print(_printer);
        }

        ///<summary>
        ///   Print document.
        ///</summary>
        public void Print(  )
        {
            // Passes null, leaving the choice of document to the WinForms control.
            fControlPrintPreview.Print(null);
        }

        ///<summary>
        ///   Gets a value indicating whether this instance is last page.
        ///</summary>
        [BrowsableAttribute(false)]
        public bool IsLastPage
        {
            get
            {
                return isLastPage();
            }
        }

        ///<summary>
        ///   Indicate wherehter Graphics object underneath the Document is printer.
        ///</summary>
        [BrowsableAttribute(false)]
        public bool IsPrinter
        {
            get
            {
                return isPrinter();
            }
        }

        ///<summary>
        ///   API object for advance programmers.
        ///</summary>
        [BrowsableAttribute(false)]
        public LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreview API
        {
            // Exposes the hosted WinForms control directly, for members that this wrapper does not
            // forward.
            get
            {
                return fControlPrintPreview;
            }
        }

        public IGIS_Viewer GIS_Viewer
        {

            get
            {
                return this.gis_viewer();
            }

            set
            {
                this.gis_viewer(value);
            }
        }
    }

    #pragma warning restore 1591
}

namespace LorlaRel.NDK.WPF.Internal {
    using media = System.Windows.Media;

    /// <summary>
    /// A plain Button subclass that is hidden from the designer toolbox; it gives the toolbar
    /// buttons their own type.
    /// </summary>
    [ToolboxItem(false)]
    internal class ToolButton : System.Windows.Controls.Button
    {
        public ToolButton()
            : base()
        {
        }
    }
}
