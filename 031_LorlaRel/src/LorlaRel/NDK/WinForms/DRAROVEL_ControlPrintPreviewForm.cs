using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using LorlaRel.NDK;
#if NETCOREAPP || LIB_COMPATIBLE
using LorlaRel.RTL;
#endif

namespace LorlaRel.NDK.WinForms
{
    public class DRAROVEL_ControlPrintPreviewForm : System.Windows.Forms.Form {

        internal void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imlIcons = new System.Windows.Forms.ImageList( this.components );
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnPrint = new Internal.MXF();
            this.btnPrinterSetup = new Internal.MXF();
            this.btnPrevPage = new Internal.MXF();
            this.lblPageNumber = new System.Windows.Forms.Label();
            this.btnNextPage = new Internal.MXF();
            this.btnHelp = new Internal.MXF();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.pnlStatusBar = new System.Windows.Forms.Panel();
            this.lblStatusBar = new System.Windows.Forms.Label();
            this.dlgPrinter = new System.Windows.Forms.PrintDialog();
            this.dlgPageSetup = new System.Windows.Forms.PageSetupDialog();
            this.ToolTip1 = new System.Windows.Forms.ToolTip();
            this.pnlButtons.SuspendLayout();
            this.pnlStatusBar.SuspendLayout();
            this.SuspendLayout();

            if (LorlaRel.NDK.__Global._rsbidi())
                RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            else
                RightToLeft = System.Windows.Forms.RightToLeft.No;

            // imlIcons
            //
            this.imlIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imlIcons.ImageSize = new System.Drawing.Size( 16, 16 );
            this.imlIcons.TransparentColor = System.Drawing.Color.Fuchsia;

            //
            // pnlButtons
            //
            this.pnlButtons.Controls.Add( this.btnPrint );
            this.pnlButtons.Controls.Add( this.btnPrinterSetup );
            this.pnlButtons.Controls.Add( this.btnPrevPage );
            this.pnlButtons.Controls.Add( this.lblPageNumber );
            this.pnlButtons.Controls.Add( this.btnNextPage );
            this.pnlButtons.Controls.Add( this.btnHelp );

            this.pnlButtons.BackColor = System.Drawing.SystemColors.Control;
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.Location = new System.Drawing.Point( 0, 0 );
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size( 613, 25 );

            //
            // btnPrint
            //
            this.btnPrint.Location = new System.Drawing.Point( 2, 2 );
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size( 23, 23 );

            //
            // btnPrinterSetup
            //
            this.btnPrinterSetup.Location = new System.Drawing.Point( btnPrint.Left + btnPrint.Width + 2 , 2 );
            this.btnPrinterSetup.Name = "btnPrinterSetup";
            this.btnPrinterSetup.Size = new System.Drawing.Size( 23, 23 );

            //
            // btnPrevPage
            //
            this.btnPrevPage.Location = new System.Drawing.Point( btnPrinterSetup.Left + btnPrinterSetup.Width + 2, 2 );
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.Size = new System.Drawing.Size( 23, 23 );


            //
            // lblPageNumber
            //
            this.lblPageNumber.Location = new System.Drawing.Point( btnPrevPage.Left + btnPrevPage.Width + 2, 8 );
            this.lblPageNumber.Text = "1";
            this.lblPageNumber.Size = new System.Drawing.Size( 13, 23 );
            this.lblPageNumber.Name = "lblPageNumber";

            //
            // btnNextPage
            //
            this.btnNextPage.Location = new System.Drawing.Point( lblPageNumber.Left + lblPageNumber.Width + 2, 2 );
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size( 23, 23 );

            //
            // btnHelp
            //
            this.btnHelp.Location = new System.Drawing.Point( btnNextPage.Left + btnNextPage.Width + 2 , 2 );
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size( 23, 23 );

            //
            // pnlClient
            //
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point( 0, 25 );
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size( 613, 402 );
            this.pnlClient.TabIndex = 2;

            //
            // pnlStatusBar
            //
            this.pnlStatusBar.Controls.Add( this.lblStatusBar );

            this.pnlStatusBar.BackColor = System.Drawing.SystemColors.Control;
            this.pnlStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatusBar.Location = new System.Drawing.Point( 0, 427 );
            this.pnlStatusBar.Name = "pnlStatusBar";
            this.pnlStatusBar.Size = new System.Drawing.Size( 613, 19 );

            //
            // lblStatusBar
            //
            this.lblStatusBar.Location = new System.Drawing.Point( 2, 2 );
            this.lblStatusBar.Text = "Zoom";
            this.lblStatusBar.AutoSize = true;
            this.lblStatusBar.Name = "lblStatusBar";

            //
            // Form
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size( 613, 446 );
            this.Controls.Add( this.pnlClient );
            this.Controls.Add( this.pnlStatusBar );
            this.Controls.Add( this.pnlButtons );
            this.Icon = LorlaRel.RTL.__Global.GetApplicationIcon();
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point( 230, 200 );
            this.Name = "DRAROVEL_ControlPrintPreviewFrm";
            this.ShowInTaskbar = false;
            this.Text = "GIS_ControlPrintPreviewFrm";
            this.pnlStatusBar.ResumeLayout( false );
            this.pnlStatusBar.PerformLayout();
            this.pnlButtons.ResumeLayout( false );
            this.pnlButtons.PerformLayout();
            this.ResumeLayout( false );
            PerformLayout();

        }
        internal System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ImageList imlIcons;
        internal System.Windows.Forms.Panel pnlButtons;
        internal Internal.MXF btnPrint;
        internal Internal.MXF btnPrinterSetup;
        internal Internal.MXF btnPrevPage;
        internal System.Windows.Forms.Label lblPageNumber;
        internal Internal.MXF btnNextPage;
        internal Internal.MXF btnHelp;
        internal System.Windows.Forms.Panel pnlClient;
        internal System.Windows.Forms.Panel pnlStatusBar;
        internal System.Windows.Forms.Label lblStatusBar;
        internal System.Windows.Forms.PrintDialog dlgPrinter;
        internal System.Windows.Forms.PageSetupDialog dlgPageSetup;
        internal System.Windows.Forms.ToolTip ToolTip1;
        //END Properties Components Variables

        //START Private fields
        internal int pageNumber;
        internal DRAROVEL_ControlPrintPreview GIS_Viewer_Preview;
        internal System.Drawing.Printing.PrintDocument printer;
        internal DRAROVEL_PrintManagerAbstract printManager;
        internal string customPage;
        internal double scalePage;
        internal bool our_printer;
        internal DRAROVEL_HelpEvent help;
        //END Private fields

        //START Events procedures
        internal void btnPrint_Click( object _sender, System.EventArgs _e )
        {
            doPrint();
        }

        internal void btnPrinterSetup_Click( object _sender, System.EventArgs _e )
        {
            doPrinterSetup();
        }

        internal void btnPrevPage_Click( object _sender, System.EventArgs _e )
        {
            doPrevPage();
        }

        internal void btnNextPage_Click( object _sender, System.EventArgs _e )
        {
            doNextPage();
        }

        internal void btnHelp_Click( object _sender, System.EventArgs _e )
        {
            doHelp( _sender );
        }

        internal void DRAROVEL_ControlPrintPreview_KeyDown( object _sender, System.Windows.Forms.KeyEventArgs _event )
        {
          if ( _event.KeyCode == Keys.Escape ) {
              DialogResult = DialogResult.Cancel;
          }
          if ( _event.KeyCode == Keys.F1 ) {
              doHelp( _sender );
          }
          updateButtons();
        }

        internal void DRAROVEL_ControlPrintPreview_FormShown( object _sender, System.EventArgs _e )
        {
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( customPage ) ) {
              lblStatusBar.Text = GIS_Viewer_Preview.Preview(
                                                pageNumber,
                                                printer,
                                                printManager,
                                                customPage,
                                                ref scalePage
                                              );
            }
            else {
              lblStatusBar.Text = GIS_Viewer_Preview.Preview(
                                                pageNumber,
                                                printer,
                                                printManager,
                                                ref scalePage
                                              );
            }
            updateButtons();
        }

        internal void doPrint()
        {
            dlgPrinter.Document = printer ;
            dlgPrinter.AllowPrintToFile = false;
            if ( dlgPrinter.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                {
                  DRAROVEL_Printer prn = new DRAROVEL_Printer(dlgPrinter.Document) ;
                  object obj ;
                  try {
                     if ( printManager != null )
                       printManager.Print( GIS_Viewer_Preview.GIS_Viewer, prn ) ;
                     else
                     {
                       DRAROVEL_PrintManagerAbstract mgr = new DRAROVEL_PrintManager() ;
                       try {
                          mgr.Print( GIS_Viewer_Preview.GIS_Viewer, prn ) ;
                       }
                       finally {
                         obj = mgr ;
                         LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                         mgr = obj as DRAROVEL_PrintManagerAbstract ;
                       }
                     }
                  }
                  finally {
                    obj = prn ;
                    LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                    prn = obj as DRAROVEL_Printer ;
                  }
                }
                if ( !LorlaRel.RTL.__Global.IsStringEmpty( customPage ) ) {
                  lblStatusBar.Text = GIS_Viewer_Preview.Preview(
                                                pageNumber,
                                                printer,
                                                printManager,
                                                customPage,
                                                ref scalePage
                                              );
                }
                else {
                  lblStatusBar.Text = GIS_Viewer_Preview.Preview(
                                                pageNumber,
                                                printer,
                                                printManager,
                                                ref scalePage
                                              );
                }
            }
            updateButtons();
        }

        internal void doPrinterSetup()
        {
            dlgPrinter.Document = printer;
            if ( dlgPrinter.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            dlgPageSetup.Document               = printer;
            dlgPageSetup.AllowMargins           = printer.OriginAtMargins;

            if ( dlgPageSetup.ShowDialog() == System.Windows.Forms.DialogResult.OK ) {
                 if ( !LorlaRel.RTL.__Global.IsStringEmpty( customPage ) ) {
                  lblStatusBar.Text = GIS_Viewer_Preview.Preview(
                                                pageNumber,
                                                printer,
                                                printManager,
                                                customPage,
                                                ref scalePage
                                              );
                }
                else {
                  lblStatusBar.Text = GIS_Viewer_Preview.Preview(
                                                pageNumber,
                                                printer,
                                                printManager,
                                                ref scalePage
                                              );
                }
            }
            updateButtons();
        }

        internal void doPrevPage()
        {
            pageNumber = Math.Max( 1
                                  , pageNumber - 1
                                 );
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( customPage ) ) {
              lblStatusBar.Text = GIS_Viewer_Preview.Preview(
                                                pageNumber,
                                                printer,
                                                printManager,
                                                customPage,
                                                ref scalePage
                                              );
            }
            else {
              lblStatusBar.Text = GIS_Viewer_Preview.Preview(
                                                pageNumber,
                                                printer,
                                                printManager,
                                                ref scalePage
                                              );
            }
            updateButtons();
        }

        internal void doNextPage()
        {
            pageNumber = Math.Min( 9999
                                  , pageNumber + 1
                                 );
            if ( !LorlaRel.RTL.__Global.IsStringEmpty( customPage ) ) {
              lblStatusBar.Text = GIS_Viewer_Preview.Preview(
                                                pageNumber,
                                                printer,
                                                printManager,
                                                customPage,
                                                ref scalePage
                                              );
            }
            else {
              lblStatusBar.Text = GIS_Viewer_Preview.Preview(
                                                pageNumber,
                                                printer,
                                                printManager,
                                                ref scalePage
                                              );
            }
            updateButtons();
        }

        internal void doHelp( object _sender )
        {
            if ( help != null )
                help( _sender, new DRAROVEL_HelpEventArgs( Name )) ;
            updateButtons();
        }

        internal void updateButtons()
        {

            const bool onoff = true ;
            lblPageNumber.Text = pageNumber.ToString();

            btnPrint.Enabled = ( PrinterSettings.InstalledPrinters.Count > 0) && (printer.PrinterSettings.IsValid == onoff);
            btnPrinterSetup.Enabled = PrinterSettings.InstalledPrinters.Count > 0;
            btnPrevPage.Enabled = pageNumber > 1;
            btnNextPage.Enabled = !GIS_Viewer_Preview.IsLastPage ;
            lblPageNumber.Enabled = btnPrevPage.Enabled || btnNextPage.Enabled;

            btnPrevPage.Visible = lblPageNumber.Enabled ;
            btnNextPage.Visible = lblPageNumber.Enabled ;
            lblPageNumber.Visible = lblPageNumber.Enabled ;

            btnHelp.Visible = help != null;
        }

        private DRAROVEL_ViewerWnd GIS_Viewer_ {
          get {
            return GIS_Viewer_Preview.GIS_Viewer as DRAROVEL_ViewerWnd ;
          }

          set {
            if ( object.ReferenceEquals( GIS_Viewer_Preview.GIS_Viewer, value as IGIS_Viewer ) ) return;

            GIS_Viewer_Preview.GIS_Viewer = value as IGIS_Viewer ;
            Update() ;
          }
        }

        internal void _help( DRAROVEL_HelpEvent _value ) {
          this.help = _value ;
          btnHelp.Visible = help != null;
        }
        //END Events to components

        //START Protected methods section

        protected override void  Dispose( bool _disposing )
        {
            if ( _disposing )
            {
                if ( components != null ) components.Dispose() ;
            }
            if ( our_printer ) {
              object obj = printer ;
              LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
              printer = obj as System.Drawing.Printing.PrintDocument;
            }
            base.Dispose( _disposing ) ;
        }

        //END Protected methods section

        //START Constructors destructors section
        public DRAROVEL_ControlPrintPreviewForm( System.Drawing.Printing.PrintDocument _printer
                                            )
                                            : base()
        {

            DK11.Initialize();
            Internal.gSk.t6mT();

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            imlIcons.Images.Add     ( new Bitmap( Properties.Resources.DRAROVEL_PRINTPREVIEW_PRINT      ), Color.Fuchsia ) ;
            imlIcons.Images.Add     ( new Bitmap( Properties.Resources.DRAROVEL_PRINTPREVIEW_PRINTSETUP ), Color.Fuchsia ) ;
            imlIcons.Images.Add     ( new Bitmap( Properties.Resources.DRAROVEL_PRINTPREVIEW_PREVPAGE   ), Color.Fuchsia ) ;
            imlIcons.Images.Add     ( new Bitmap( Properties.Resources.DRAROVEL_PRINTPREVIEW_NEXTPAGE   ), Color.Fuchsia ) ;
            imlIcons.Images.Add     ( new Bitmap( Properties.Resources.DRAROVEL_PRINTPREVIEW_HELP       ), Color.Fuchsia ) ;
            btnPrint.Image        = imlIcons.Images[0];
            btnPrint.Click       += new System.EventHandler( btnPrint_Click );
            btnPrinterSetup.Image = imlIcons.Images[1];
            btnPrinterSetup.Click+= new System.EventHandler( btnPrinterSetup_Click );
            btnPrevPage.Image     = imlIcons.Images[2];
            btnPrevPage.Click    += new System.EventHandler( btnPrevPage_Click );
            btnNextPage.Image     = imlIcons.Images[3];
            btnNextPage.Click    += new System.EventHandler( btnNextPage_Click );
            btnHelp.Image         = imlIcons.Images[4];
            btnHelp.Click        += new System.EventHandler( btnHelp_Click );

            this.KeyDown += new System.Windows.Forms.KeyEventHandler( DRAROVEL_ControlPrintPreview_KeyDown );
            this.Shown += new System.EventHandler( DRAROVEL_ControlPrintPreview_FormShown );

            Text                            = LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_DLG);
            ToolTip1.SetToolTip( btnPrint,       LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_PRINT) );
            ToolTip1.SetToolTip( btnPrinterSetup,LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_PRINTERSETUP) );
            ToolTip1.SetToolTip( btnPrevPage,    LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_PREVPAGE) );
            ToolTip1.SetToolTip( btnNextPage,    LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_NEXTPAGE ) );
            ToolTip1.SetToolTip( btnHelp,        LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_PREVIEW_HELP) );

            GIS_Viewer_Preview = new DRAROVEL_ControlPrintPreview();
            GIS_Viewer_Preview.Parent = this;
            GIS_Viewer_Preview.Dock = DockStyle.Fill;
            this.pnlClient.Controls.Add( GIS_Viewer_Preview );
            if ( _printer != null ) {
              printer = _printer ;
              our_printer = false;
            }
            else {
              printer = new System.Drawing.Printing.PrintDocument() ;
              our_printer = true;
            }

            dlgPrinter.UseEXDialog = true;

            SetStyle( ControlStyles.DoubleBuffer, true );
            UpdateStyles();

            if (LorlaRel.NDK.__Global.GisIsMetricSystem())
                dlgPageSetup.EnableMetric = true;

            printManager        = null;
            scalePage           = 0 ;
        }

        //END Constructors destructors section

        //START Public methods section


        public void Preview( DRAROVEL_PrintManagerAbstract _printManager  ,
                             string _customPage                       ,
                             ref double _scale
                           )
        {
            if ( GIS_Viewer == null ) { return; }

            printManager        = _printManager ;
            customPage          = _customPage ;
            pageNumber          = 1 ;
            scalePage           = _scale ;
            ShowDialog();
        }

        //END Public methods section

        #region IntfCommon

        //START Properties
        public DRAROVEL_ViewerWnd GIS_Viewer {
                                get {
                                    return GIS_Viewer_;
                                    }
                                set {
                                    GIS_Viewer_ = value;
                                    }
                                }

        public event DRAROVEL_HelpEvent Help {
                                add {
                                       help += value;
                                    }
                                remove {
                                       help -= value;
                                    }
                                  }
        //END Properties

        #endregion IntfCommon
    }
}
