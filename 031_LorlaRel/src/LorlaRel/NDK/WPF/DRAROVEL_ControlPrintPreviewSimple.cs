using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ComponentModel;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WPF
{
    /// <summary>
    ///   Control for managing print preview. Simplest version.
    /// </summary>
    [ToolboxItem(false)]
    [Description( "Control for managing print preview. Simplest version." )]
    public class DRAROVEL_ControlPrintPreviewSimple : Component
    {
        private   DRAROVEL_ViewerWnd
                                       fGIS_Viewer               ;
        private   string
                                       fText                     ;
        private System.Windows.WindowState
                                       fWindowState              ;
        private System.Windows.WindowStartupLocation
                                       fWindowPosition           ;
        private   int                  fWindowLeft               ;
        private   int                  fWindowTop                ;
        private   int                  fWindowWidth              ;
        private   int                  fWindowHeight        ;
        private   bool                 isDestroyed               ;

        /// <summary>
        /// Set preview.
        /// </summary>
        /// <param name="_viewer">
        /// GIS viewer object
        /// </param>
        internal void setPreview(
            DRAROVEL_ViewerWnd  _viewer
        )
        {
            fGIS_Viewer = _viewer;
        }

        /// <summary>
        /// True only when at least one printer is installed and the default printer settings are
        /// valid; the temporary document is always disposed.
        /// </summary>
        private bool getIsPrinter(
        )
        {
            var result = true;
            var pdoc = new PrintDocument();

            try
            {
                if (PrinterSettings.InstalledPrinters.Count == 0)
                    return false;

                return pdoc.PrinterSettings.IsValid == result;
            }
            finally
            {
                pdoc.Dispose();
            }
        }

        /// <summary>
        /// Marks the component as destroyed.
        /// </summary>
        protected internal void doDestroy(
        )
        {
            isDestroyed = true ;
        }

        /// <summary>
        ///  Initializes the <see cref="DRAROVEL_ControlPrintPreviewSimple"/> class.
        /// </summary>
        public DRAROVEL_ControlPrintPreviewSimple(
        ) : base()
        {
             LorlaRel.NDK.WPF.Internal.DRAROVEL_Register.RegisterAssembly();

            fGIS_Viewer   = null;
            fText          = LorlaRel.NDK.__Global.GIS_RS_PREVIEW_DLG ;
            // By default the preview opens maximized; the size and position below apply once the
            // window is restored.
            fWindowState   = System.Windows.WindowState.Maximized;
            fWindowPosition = System.Windows.WindowStartupLocation.Manual;
            fWindowLeft    = 0   ;
            fWindowTop     = 0   ;
            fWindowWidth   = 640 ;
            fWindowHeight  = 480 ;

            isDestroyed = false ;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(
           bool _disposing
        )
        {
            // The guard keeps doDestroy from running again when Dispose is called more than once.
            if (!isDestroyed)
                doDestroy();

            base.Dispose(_disposing);
        }

#region Methods

        /// <summary>
        /// Create print preview dialog.
        /// </summary>
        public void Preview(
        )
        {
            // A scale of 0 is passed through by reference, so callers using this overload do not
            // see the value the form reports back.
            double z =0;
            Preview(( PrintDocument )null, null, "", ref z);
        }

        /// <summary>
        /// Create print preview dialog.
        /// </summary>
        /// <param name="_scale">
        /// scale of the print image (as real number, e.g.: 10.0)
        /// </param>
        public void Preview(
            ref double _scale
        )
        {
            Preview(( PrintDocument )null, null, "", ref _scale);
        }

        /// <summary>
        /// Create print preview dialog.
        /// </summary>
        /// <param name="_printManager">
        /// print manager
        /// </param>
        public void Preview(
            DRAROVEL_PrintManagerAbstract _printManager
        )
        {
            double z =0 ;
            Preview(( PrintDocument )null, _printManager, "", ref z);
        }

        /// <summary>
        /// Create print preview dialog.
        /// </summary>
        /// <param name="_printManager">
        /// print manager
        /// </param>
        /// <param name="_scale">
        /// scale of the print image (as real number, e.g.: 10.0)
        /// </param>
        public void Preview(
            DRAROVEL_PrintManagerAbstract _printManager ,
            ref double                _scale
        )
        {
            Preview(( PrintDocument )null, _printManager, "", ref _scale);
        }

        /// <summary>
        /// Create print preview dialog.
        /// </summary>
        /// <param name="_printManager">
        /// print manager
        /// </param>
        /// <param name="_scale">
        /// scale of the print image (as real number, e.g.: 10.0)
        /// </param>
        /// <param name="_customPage">
        /// printout final format (0..print target size, 1..print page size)
        /// </param>
        public void Preview(
            DRAROVEL_PrintManagerAbstract _printManager ,
            string                    _customPage ,
            ref double                _scale
        )
        {
            Preview(( PrintDocument )null, _printManager, _customPage, ref _scale);
        }

        /// <summary>
        /// Create print preview dialog.
        /// </summary>
        /// <param name="_printer">
        /// printer to be previewed, if null default printer will be used;
        /// </param>
        /// <param name="_printManager">
        /// print manager
        /// </param>
        public void Preview(
            PrintDocument                _printer ,
            DRAROVEL_PrintManagerAbstract    _printManager
        )
        {
            double z =0 ;
            Preview(_printer, _printManager, "", ref z);
        }

        /// <summary>
        /// Create print preview dialog.
        /// </summary>
        /// <param name="_printer">
        /// printer to be previewed, if null default printer will be used;
        /// </param>
        /// <param name="_printManager">
        /// print manager
        /// </param>
        /// <param name="_scale">
        /// scale of the print image (as real number, e.g.: 10.0)
        /// </param>
        public void Preview(
            PrintDocument                _printer     ,
            DRAROVEL_PrintManagerAbstract    _printManager,
            ref double                   _scale
        )
        {
            Preview(_printer, _printManager, "", ref _scale);
        }

        /// <summary>
        /// Create print preview dialog.
        /// </summary>
        /// <param name="_printer">
        /// printer to be previewed, if null default printer will be used;
        /// </param>
        /// <param name="_printManager">
        /// print manager
        /// </param>
        /// <param name="_scale">
        /// scale of the print image (as real number, e.g.: 10.0)
        /// </param>
        /// <param name="_customPage">
        /// printout final format (0..print target size, 1..print page size)
        /// </param>
        public void Preview(
            PrintDocument               _printer      ,
            DRAROVEL_PrintManagerAbstract   _printManager ,
            string                      _customPage   ,
            ref double                  _scale
        )
        {
            // A null printer makes the form use the default printer.
            var frm = new DRAROVEL_ControlPrintPreviewForm(_printer) ;
                try
             {
                 frm.Title        = fText;
                 frm.GIS_Viewer   = fGIS_Viewer;

                 frm.Help += fOnHelp ;

                 frm.Left = fWindowLeft ;
                 frm.Top  = fWindowTop ;
                 frm.Width = fWindowWidth ;
                 frm.Height = fWindowHeight ;
                 frm.WindowStartupLocation = fWindowPosition ;
                 frm.WindowState  = fWindowState;

                 // With manual placement the stored left and top are replaced by values that
                 // centre the window on the primary screen's working area, e.g. (1920-640)/2 =
                 // 640.
                 if (frm.WindowStartupLocation == System.Windows.WindowStartupLocation.Manual)
                 {
                     frm.Left = LorlaRel.RTL.__Global.RoundS(Screen.PrimaryScreen.WorkingArea.Width - frm.Width) / 2;
                     frm.Top = LorlaRel.RTL.__Global.RoundS(Screen.PrimaryScreen.WorkingArea.Height - frm.Height) / 2;
                 }

                 // Runs the preview modally; the scale it settles on is written back through
                 // _scale.
                 frm.Preview( _printManager, _customPage, ref _scale);
             }
         finally
             {
               // The help handler is detached and the form freed even when the preview throws.
               frm.Help -= fOnHelp ;
               object obj = frm ;
               LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
             }
        }
#endregion

#region Public properties

        /// <summary>
        ///   Is printer.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public bool IsPrinter
        {
            get
            {
                return getIsPrinter();
            }
        }

        /// <summary>
        ///   Title.
        /// </summary>
        [DefaultValue("Print Preview")]
        public string Text
        {
            get
            {
                return fText ;
            }
            set 
            {
                fText = value ;
            }
        }

        /// <summary>
        ///   Window state.
        /// </summary>
        public System.Windows.WindowState WindowState
        {
            get
            {
                return fWindowState ;
            }
            set
            {
                fWindowState = value ;
            }
        }

        /// <summary>
        ///   Window startup position.
        /// </summary>
        public System.Windows.WindowStartupLocation WindowPosition
        {
            get
            {
                return fWindowPosition ;
            }
            set
            {
                fWindowPosition = value ;
            }
        }

        /// <summary>
        ///   Dialog left position in screen pixels.
        /// </summary>
        [DefaultValue( 0 )]
        public int WindowLeft
        {
            get
            {
                return fWindowLeft ;
            }
            set
            {
                fWindowLeft = value ;
            }
        }

        /// <summary>
        ///   Dialog top position in screen pixels.
        /// </summary>
        [DefaultValue( 0 )]
        public int WindowTop
        {
            get
            {
                return fWindowTop ;
            }
            set
            {
                fWindowTop = value ;
            }
        }

        /// <summary>
        ///   Dialog width in screen pixels.
        /// </summary>
        [DefaultValue( 640 )]
        public int WindowWidth
        {
            get
            {
                return fWindowWidth ;
            }
            set
            {
                fWindowWidth = value ;
            }
        }

        /// <summary>
        ///   Dialog heigth in screen pixels.
        /// </summary>
        [DefaultValue( 480 )]
        public int WindowHeight
        {
            get
            {
                return fWindowHeight ;
            }
            set
            {
                fWindowHeight = value ;
            }
        }

        /// <summary>
        ///   Type <see cref="LorlaRel.NDK.WPF.DRAROVEL_ViewerWnd"/>.<br />
        /// </summary>
        public DRAROVEL_ViewerWnd GIS_Viewer
        {
            get
            {
                return fGIS_Viewer;
            }
            set
            {
                setPreview(value);
            }
        }
#endregion

        private DRAROVEL_HelpEvent
                                       fOnHelp                   ;
        /// <summary>
        ///   On help event.<br/>
        ///   Event to provide a reference to the help.<br/>
        ///   Note that it's only a key (reference), not the help itself.
        /// </summary>
        public event DRAROVEL_HelpEvent Help
        {
            // Handlers are stored and attached to each preview form only while Preview is running.
            add     { fOnHelp += value ; }
            remove  { fOnHelp -= value ; }
        }
    }
}
