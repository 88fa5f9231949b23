/*
 * Hosts the WinForms 3D control inside a WPF UserControl. The constructor records design mode into
 * the shared __Global.DesignTime flag, styles and sizes the WPF element, builds the WinForms
 * control in panel2 and places it in the Host element only at run time. Each public property goes
 * through an internal get/set pair that reads or writes the same setting on panel2. GIS_Viewer is
 * the exception: its getter returns the viewer cached in this class, while its setter also passes
 * the viewer on to panel2. API exposes panel2 directly for anything not wrapped here.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Media;

using LorlaRel.NDK.WinForms;

namespace LorlaRel.NDK.WPF {
    /// <summary>
    ///   Interface Element to LorlaRel 3D Viewer for WPF.
    /// </summary>
    public partial class DRAROVEL_Control3D : System.Windows.Controls.UserControl
    {
        #region XamlElements

        /// <summary>
        /// The WinForms control that does the 3D work; it is created in the constructor, so it is
        /// non-null for every property handler below.
        /// </summary>
        internal LorlaRel.NDK.WinForms.DRAROVEL_Control3D panel2 ;
        /// <summary>
        /// The last viewer passed to setGIS_Viewer; getGIS_Viewer returns this field, not panel2's
        /// own value.
        /// </summary>
        internal DRAROVEL_ViewerWnd viewer ;

        #endregion XamlElements

        #region Properties

        /// <summary>
        ///   Internal control API.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public LorlaRel.NDK.WinForms.DRAROVEL_Control3D API
        {
            get{
                return panel2 ;
            }
        }

        #region AutoSize

        /// <summary>
        /// Browsable(false) keeps this property, like the others here, out of the designer's
        /// property grid.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public Boolean AutoSize
        {
            get
            {
                return getAutoSize() ;
            }
            set
            {
                setAutoSize( value ) ;
            }
        }

        #endregion AutoSize

        #region Mode

        [System.ComponentModel.Browsable( false )]
        public DRAROVEL_Viewer3DMode Mode
        {
            get
            {
                return getMode() ;
            }
            set
            {
                setMode( value ) ;
            }
        }

        #endregion Mode

        #region Options

        [System.ComponentModel.Browsable( false )]
        public DRAROVEL_Control3DOption Options
        {
            get
            {
                return getOptions() ;
            }
            set
            {
                setOptions( value ) ;
            }
        }

        #endregion Options

        #region GIS_Viewer

        [System.ComponentModel.Browsable( false )]
        public DRAROVEL_ViewerWnd GIS_Viewer
        {
            get
            {
                return getGIS_Viewer() ;
            }
            set
            {
                setGIS_Viewer( value ) ;
            }
        }

        #endregion GIS_Viewer

        #region RightToLeftFromTranslation

        [System.ComponentModel.Browsable( false )]
        public Boolean RightToLeftFromTranslation
        {
            get{
                return getRightToLeftFromTranslation() ;
            }
            set{
                setRightToLeftFromTranslation( value ) ;
            }
        }

        #endregion RightToLeftFromTranslation

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_Control3D( ) 
        {
          
            // DesignTime is a global flag, so each new instance overwrites it with its own
            // design-mode state.
            LorlaRel.NDK.__Global.DesignTime = System.ComponentModel.DesignerProperties.GetIsInDesignMode(this) ;
            
            this.BorderThickness = new System.Windows.Thickness(1);
            this.BorderBrush = new SolidColorBrush( System.Windows.Media.Colors.Black ) ;

            // Default size of 100 by 400 device-independent units.
            this.Width = 100 ;
            this.Height = 400 ;
          
            // The InitializeComponent() call is required for Visual Studio design support.
            this.InitializeComponent();

            // Created after InitializeComponent, so the Host element from markup already exists
            // when panel2 is attached to it.
            panel2 = new LorlaRel.NDK.WinForms.DRAROVEL_Control3D();
            panel2.BorderStyle = System.Windows.Forms.BorderStyle.None ;

            // In the designer the WinForms control is not hosted and Host stays empty, but panel2
            // still exists, so the property handlers keep working.
            if( !LorlaRel.NDK.__Global.DesignTime ) this.Host.Child = panel2 ;
          
        }

        #endregion Constructor

        #region Property handlers

        #region AutoSize

        internal Boolean getAutoSize(){
            return ( panel2.AutoSize ) ;
        }

        internal void setAutoSize( Boolean value ){
            panel2.AutoSize = value ;
        }

        #endregion AutoSize

        #region GIS_Viewer

        internal DRAROVEL_ViewerWnd getGIS_Viewer( ){
            return viewer ;
        }

        /// <summary>
        /// The parameter shadows the field, so this.viewer is required to store it.
        /// </summary>
        internal void setGIS_Viewer( DRAROVEL_ViewerWnd viewer ){
            this.viewer = viewer ;

            // The as cast gives null if the viewer does not implement IGIS_Viewer; panel2 then
            // receives null while the cached field still holds the viewer.
            if( viewer != null )
                 panel2.GIS_Viewer = viewer as IGIS_Viewer ;
            else panel2.GIS_Viewer = null;
        }

        #endregion GIS_Viewer

        #region Mode

        internal DRAROVEL_Viewer3DMode getMode( ){
            return panel2.Mode ;
        }

        internal void setMode( DRAROVEL_Viewer3DMode value ){
            panel2.Mode = value ;
        }

        #endregion Mode

        /// <summary>
        /// Options pass straight through to panel2, and no copy is kept here.
        /// </summary>
        internal LorlaRel.NDK.WinForms.DRAROVEL_Control3DOption getOptions( ){
            return panel2.Options ;
        }

        internal void setOptions( LorlaRel.NDK.WinForms.DRAROVEL_Control3DOption value ){
            panel2.Options = value ;
        }

        #region RightToLeftFromTranslation

        internal Boolean getRightToLeftFromTranslation( ){
            return panel2.RightToLeftFromTranslation ;
        }

        /// <summary>
        /// Forwarded to panel2 unchanged; the WPF element itself holds no right-to-left state.
        /// </summary>
        internal void setRightToLeftFromTranslation( Boolean value ){
            panel2.RightToLeftFromTranslation = value ;
        }

        #endregion RightToLeftFromTranslation

        #endregion Property handlers
    }

}
