/*
 * Acts as a designer component that stores preview-window settings, a viewer and Help handlers,
 * and shows a print preview dialog on demand. Every Preview overload passes its arguments to the
 * four-argument version, supplying null for the printer or print manager, "" for the custom page
 * and a local 0 scale when those are omitted. That version builds a new
 * DRAROVEL_ControlPrintPreviewForm for each call and copies the caption, viewer, bounds, start
 * position and state onto it. It then runs the form's preview and, in a finally block, detaches
 * the Help handlers and frees the form. IsPrinter checks the installed printers again on each
 * read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.RTL;


namespace LorlaRel.NDK.WinForms {
    [ToolboxBitmap(typeof(DRAROVEL_ControlPrintPreviewSimple))]
    [ToolboxItem(true)]
    [System.ComponentModel.Description("Control for managing print preview. Simplest version.")]
    public class DRAROVEL_ControlPrintPreviewSimple : System.ComponentModel.Component {
        /// <summary>
        /// Viewer handed to each preview form as its GIS_Viewer.
        /// </summary>
        internal DRAROVEL_ViewerWnd viewer;
        internal string caption;
        internal FormWindowState windowState;
        internal FormStartPosition windowPosition;
        internal int windowLeft;
        internal int windowTop;
        internal int windowWidth;
        internal int windowHeight;
        /// <summary>
        /// Combined Help handlers, attached to each preview form for the duration of one Preview
        /// call.
        /// </summary>
        internal DRAROVEL_HelpEvent onHelp;
        /// <summary>
        /// Set by doDestroy; Dispose calls doDestroy only while this is still false.
        /// </summary>
        internal bool destroyed;
        internal void setViewer(DRAROVEL_ViewerWnd _viewer) {
            this.viewer = _viewer;
        }

        /// <summary>
        /// Returns true only when at least one printer is installed and a newly created
        /// PrintDocument reports valid settings. That PrintDocument is freed in the finally block
        /// even if the query throws.
        /// </summary>
        internal bool checkPrinter() {
            Boolean valid = true;
            PrintDocument document = new PrintDocument();
            try {
                int count = PrinterSettings.InstalledPrinters.Count;
                Boolean flag = count > 0 && document.PrinterSettings.IsValid == valid;
                return flag;
            } finally {
                Object obj = (Object)document;
                LorlaRel.RTL.__Global.FreeObject(ref obj);
                document = (PrintDocument)obj;
            }
        }

        protected internal void doDestroy() {
            this.destroyed = true;
        }

        /// <summary>
        /// Window defaults are maximized, manual start position, origin 0,0 and size 640 by 480;
        /// the caption comes from a resource constant.
        /// </summary>
        public DRAROVEL_ControlPrintPreviewSimple() {
            this.viewer = null;
            this.caption = LorlaRel.NDK.__Global.GIS_RS_PREVIEW_DLG;
            this.windowState = FormWindowState.Maximized;
            this.windowPosition = FormStartPosition.Manual;
            this.windowLeft = 0;
            this.windowTop = 0;
            this.windowWidth = 640;
            this.windowHeight = 480;
            this.destroyed = false;
        }

        /// <summary>
        /// Marks the component destroyed once before handing off to the base disposal.
        /// </summary>
        protected override void Dispose(Boolean _disposing) {
            if (!this.destroyed)
                this.doDestroy();
            base.Dispose(_disposing);
        }

        public void Preview() {
            Double scale = 0d;
            this.Preview( null,  null, "", ref scale);
        }

        /// <summary>
        /// The caller's _scale is passed by reference down to the form, so any value the form
        /// writes back reaches the caller.
        /// </summary>
        public void Preview(ref Double _scale) {
            this.Preview( null,  null, "", ref _scale);
        }

        public void Preview(DRAROVEL_PrintManagerAbstract _printManager) {
            Double scale = 0d;
            this.Preview( null, _printManager, "", ref scale);
        }

        public void Preview(DRAROVEL_PrintManagerAbstract _printManager, ref Double _scale) {
            this.Preview( null, _printManager, "", ref _scale);
        }

        public void Preview(DRAROVEL_PrintManagerAbstract _printManager, string _customPage, ref Double _scale) {
            this.Preview( null, _printManager, _customPage, ref _scale);
        }

        public void Preview(PrintDocument _printer, DRAROVEL_PrintManagerAbstract _printManager) {
            Double scale = 0d;
            this.Preview( _printer, _printManager, "", ref scale);
        }

        public void Preview(PrintDocument _printer, DRAROVEL_PrintManagerAbstract _printManager, ref Double _scale) {
            this.Preview( _printer, _printManager, "", ref _scale);
        }

        /// <summary>
        /// Applies settings in a fixed order: bounds first, then StartPosition and WindowState,
        /// then the optional centring, and only then the preview run.
        /// </summary>
        public void Preview(PrintDocument _printer, DRAROVEL_PrintManagerAbstract _printManager, string _customPage, ref Double _scale) {
            DRAROVEL_ControlPrintPreviewForm formControlPrintPreview = 
              new DRAROVEL_ControlPrintPreviewForm(_printer);
            try {
                formControlPrintPreview.Text = this.caption;
                formControlPrintPreview.GIS_Viewer = this.viewer;
                formControlPrintPreview.Help += this.onHelp;
                formControlPrintPreview.Left = this.windowLeft;
                formControlPrintPreview.Top = this.windowTop;
                formControlPrintPreview.Width = this.windowWidth;
                formControlPrintPreview.Height = this.windowHeight;
                formControlPrintPreview.StartPosition = this.windowPosition;
                formControlPrintPreview.WindowState = this.windowState;
                // With a manual start position, the copied Left and Top are replaced by a location
                // that centres the window in the primary screen's working area. Example: a 1920 by
                // 1040 working area with a 640 by 480 window gives a location of (640, 280).
                if (formControlPrintPreview.StartPosition == 
                  FormStartPosition.Manual) {
                    Screen primaryScreen = Screen.PrimaryScreen;
                    int freeWidth = 
                      primaryScreen.WorkingArea.Width - formControlPrintPreview.Width;
                    Screen primaryScreen2 = Screen.PrimaryScreen;
                    int freeHeight = 
                      primaryScreen2.WorkingArea.Height - formControlPrintPreview.Height;
                    formControlPrintPreview.Location = 
                      new Point(freeWidth / 2, freeHeight / 2);
                }
                formControlPrintPreview.Preview(_printManager, _customPage, 
                  ref _scale);
            } finally {
                // Detaches Help before freeing the form, so the form no longer references this
                // component's handlers; this also happens when the preview throws.
                formControlPrintPreview.Help -= this.onHelp;
                Object obj = (Object)formControlPrintPreview;
                LorlaRel.RTL.__Global.FreeObject(ref obj);
                formControlPrintPreview = (DRAROVEL_ControlPrintPreviewForm)obj;
            }
        }

        /// <summary>
        /// Not cached: each read creates and frees a PrintDocument to query the printer state.
        /// </summary>
        [Browsable(false)]
        public bool IsPrinter {
            get {
                return this.checkPrinter();
            }
        }

        [System.ComponentModel.DefaultValue("Print Preview")]
        public string Text {
            get {
                return this.caption;
            }
            set {
                this.caption = value;
            }
        }

        [System.ComponentModel.DefaultValue(FormWindowState.Maximized)]
        public FormWindowState WindowState {
            get {
                return this.windowState;
            }
            set {
                this.windowState = value;
            }
        }

        [System.ComponentModel.DefaultValue(FormStartPosition.Manual)]
        public FormStartPosition WindowPosition {
            get {
                return this.windowPosition;
            }
            set {
                this.windowPosition = value;
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int WindowLeft {
            get {
                return this.windowLeft;
            }
            set {
                this.windowLeft = value;
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int WindowTop {
            get {
                return this.windowTop;
            }
            set {
                this.windowTop = value;
            }
        }

        [System.ComponentModel.DefaultValue(640)]
        public int WindowWidth {
            get {
                return this.windowWidth;
            }
            set {
                this.windowWidth = value;
            }
        }

        [System.ComponentModel.DefaultValue(480)]
        public int WindowHeight {
            get {
                return this.windowHeight;
            }
            set {
                this.windowHeight = value;
            }
        }

        /// <summary>
        /// Stored through setViewer and used only when the next Preview call builds its form.
        /// </summary>
        public DRAROVEL_ViewerWnd GIS_Viewer {
            get {
                return this.viewer;
            }
            set {
                this.setViewer(value);
            }
        }
        /// <summary>
        /// Combines or removes handlers on onHelp; Delegate.Combine and Remove accept a null on
        /// either side, so the first add and the last remove need no special case.
        /// </summary>
        public event DRAROVEL_HelpEvent Help {
            add {
                this.onHelp = System.Delegate.Combine(this.onHelp, value) as DRAROVEL_HelpEvent;
            }
            remove {
                this.onHelp = System.Delegate.Remove(this.onHelp, value) as DRAROVEL_HelpEvent;
            }
        }
    }
}
