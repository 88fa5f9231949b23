/*
 * Wraps a WinForms viewer window in a WPF UserControl by assigning it to the Host element's Child,
 * so WPF code can place the viewer and reach it through the API property.
 */
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.ComponentModel;

namespace LorlaRel.NDK.WPF
{
    [DesignTimeVisible(false)]
    public partial class DRAROVEL_ViewerWnd3D : UserControl
    {
        internal LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd viewerWnd;

        public DRAROVEL_ViewerWnd3D()
        {
            // Design mode is recorded globally before anything else is built; at design time the
            // viewer is still created but is never attached to Host.
            LorlaRel.NDK.__Global.IsDesignMode = DesignerProperties.GetIsInDesignMode(this);
            BorderThickness    = new Thickness(1);
            BorderBrush        = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            
            InitializeComponent();
            
            viewerWnd                     = new LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd();
            viewerWnd.BorderStyle         = System.Windows.Forms.BorderStyle.None;
            if (!LorlaRel.NDK.__Global.IsDesignMode) {
                Host.Child               = viewerWnd;
            }
        }
        

        /// <summary>
        /// Returns the viewer instance created in the constructor, whether or not it was attached.
        /// </summary>
        [Browsable(false)]
        public LorlaRel.NDK.WinForms.DRAROVEL_ViewerWnd API
        {
            get {
                return viewerWnd;
            }
        } /* API */
    }
}
