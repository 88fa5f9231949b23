using System.Drawing;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   The control that hosts a viewer engine (the bitmap viewer, a window): its canvas size and
    ///   resolution, its renderer, and the repaint requests the engine sends it.
    /// </summary>
    public interface IGIS_ViewerParent
    {
        void ControlClose();

        void ControlDrawTexture( object _bmp, DRAROVEL_Extent _extent, int _ppi );

        void ControlDrawTexture( object _bmp, DRAROVEL_LayerAbstract _layer, DRAROVEL_Extent _extent, int _ppi );

        /// <summary>The renderer the control draws with.</summary>
        object ControlRenderer();

        void ControlFlash( int _times, int _delay );

        int ControlSystemPPI();

        int ControlPPI();

        float ControlCanvasScale();

        int ControlCanvasHeight();

        int ControlCanvasWidth();

        void ControlRepaint();

        void ControlProcessMessages();

        bool ControlUpdateSynchronize( bool _interrupt );

        void ControlUpdateWholeMap();

        void ControlUpdateProgressive();

        void ControlUpdateTopmost();

        void ControlUpdateBasemap();

        void ControlUpdateSelection();

        void ControlUpdateEditor( bool _final );

        void ControlHourglassShow();

        void ControlHourglassHide();

        bool ControlHourglassShake();

        void ControlSet3DMode( DRAROVEL_Viewer3DMode _mode );

        void ControlRaiseEditorChangeEvent( object _sender );

        void ControlAutoCenterViewport( double _dx, double _dy );

        /// <summary>Puts _viewer (an engine) in the control; gives the one it had.</summary>
        object SetViewer( object _viewer );

        object GetViewer();
    }
}
