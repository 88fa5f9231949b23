/*
 * Exposes the viewer's state as getter and setter pairs. Most pairs only forward to the wrapped
 * oVwr object, and each explicit IGIS_Viewer or IGIS_ViewerWnd member calls the matching internal
 * method. A few setters do more. Zoom setters rescale the map around the screen point of
 * CenterPtg. The mode setters reset interaction flags and refresh gestures and the cursor. The
 * renderer setter frees the old renderer, picks a paint path and rebuilds render targets. The
 * View3D setter creates or frees a 3D viewer and hands the extent back and forth. Event add and
 * remove methods attach handlers to oVwr, and the key overrides let the FOnKey handlers run before
 * base handling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;
using LorlaRel.NDK.SkiaSharp;

namespace LorlaRel.NDK.WinForms
{
    public partial class DRAROVEL_ViewerWnd : Panel,
    IGIS_Viewer, IGIS_ViewerParent, IGIS_ViewerWnd
    {

        #region Properties

        /// <summary>
        /// Reads the coordinate system from oVwr. This control keeps no copy of it, so the value
        /// always reflects what oVwr holds.
        /// </summary>
        internal DRAROVEL_CSCoordinateSystem fget_CS()
        {
            return oVwr.CS ;
        }

        /// <summary>
        /// Each explicit interface member in this region calls the internal method of the same
        /// name, so a change to the internal method covers both the interface path and internal
        /// callers.
        /// </summary>
        DRAROVEL_CSCoordinateSystem IGIS_Viewer.fget_CS()
        {
            return this.fget_CS() ;
        }

        /// <summary>
        /// No check is made here: any value, null included, is handed to oVwr unchanged.
        /// </summary>
        internal void fset_CS(DRAROVEL_CSCoordinateSystem _value)
        {
            oVwr.CS = _value ;
        }

        void IGIS_Viewer.fset_CS(DRAROVEL_CSCoordinateSystem _value)
        {
            this.fset_CS(_value) ;
        }

        internal LorlaRel.RTL.TStringList fget_CustomData()
        {
            return oVwr.CustomData ;
        }

        LorlaRel.RTL.TStringList IGIS_Viewer.fget_CustomData()
        {
            return this.fget_CustomData() ;
        }

        internal IGIS_Editor fget_Editor()
        {
            return oVwr.Editor ;
        }

        IGIS_Editor IGIS_Viewer.fget_Editor()
        {
            return this.fget_Editor() ;
        }

        /// <summary>
        /// Only DRAROVEL_Editor instances are accepted. Any other implementation, or null, is ignored
        /// and the current editor stays in place.
        /// </summary>
        internal void fset_Editor(IGIS_Editor _value)
        {
            // The cast through DRAROVEL_Editor and back to IGIS_Editor leaves the same reference.
            // Only the type test decides whether the assignment happens.
            if ( _value is DRAROVEL_Editor)
              oVwr.Editor = (_value as DRAROVEL_Editor) as IGIS_Editor ;
        }

        void IGIS_Viewer.fset_Editor(IGIS_Editor _value)
        {
            this.fset_Editor(_value) ;
        }

        internal DRAROVEL_Extent fget_Extent()
        {
            return oVwr.Extent ;
        }

        DRAROVEL_Extent IGIS_Viewer.fget_Extent()
        {
            return this.fget_Extent() ;
        }

        internal string fget_FileCopyrights()
        {
            return oVwr.FileCopyrights ;
        }

        string IGIS_Viewer.fget_FileCopyrights()
        {
            return this.fget_FileCopyrights() ;
        }

        /// <summary>
        /// Font scale is an int stored and returned by oVwr as is. The setter below adds no range
        /// check.
        /// </summary>
        internal int fget_FontScale()
        {
            return oVwr.FontScale ;
        }

        int IGIS_Viewer.fget_FontScale()
        {
            return this.fget_FontScale() ;
        }

        internal void fset_FontScale(int _value)
        {
            oVwr.FontScale = _value ;
        }

        void IGIS_Viewer.fset_FontScale(int _value)
        {
            this.fset_FontScale(_value) ;
        }

        internal DRAROVEL_Extent fget_FullDrawExtent()
        {
            return oVwr.FullDrawExtent ;
        }

        DRAROVEL_Extent IGIS_Viewer.fget_FullDrawExtent()
        {
            return this.fget_FullDrawExtent() ;
        }

        internal IGIS_HierarchyManager fget_Hierarchy()
        {
            return oVwr.Hierarchy ;
        }

        IGIS_HierarchyManager IGIS_Viewer.fget_Hierarchy()
        {
            return this.fget_Hierarchy() ;
        }

        /// <summary>
        /// IncrementalPaint is only a flag held by oVwr. Reading or writing it here starts no
        /// repaint.
        /// </summary>
        internal bool fget_IncrementalPaint()
        {
            return oVwr.IncrementalPaint ;
        }

        bool IGIS_Viewer.fget_IncrementalPaint()
        {
            return this.fget_IncrementalPaint() ;
        }

        internal void fset_IncrementalPaint(bool _value)
        {
            oVwr.IncrementalPaint = _value ;
        }

        void IGIS_Viewer.fset_IncrementalPaint(bool _value)
        {
            this.fset_IncrementalPaint(_value) ;
        }

        /// <summary>
        /// InPaint, IsBusy, IsEmpty, IsLocked and IsTopmost have only getters here. Their values
        /// are produced by oVwr.
        /// </summary>
        internal bool fget_InPaint()
        {
            return oVwr.InPaint ;
        }

        bool IGIS_Viewer.fget_InPaint()
        {
            return this.fget_InPaint() ;
        }

        internal bool fget_IsBusy()
        {
            return oVwr.IsBusy ;
        }

        bool IGIS_Viewer.fget_IsBusy()
        {
            return this.fget_IsBusy() ;
        }

        /// <summary>
        /// IsEmpty is also the guard used by the zoom setters and by fset_View3D. Each of those
        /// returns early on an empty viewer.
        /// </summary>
        internal bool fget_IsEmpty()
        {
            return oVwr.IsEmpty ;
        }

        bool IGIS_Viewer.fget_IsEmpty()
        {
            return this.fget_IsEmpty() ;
        }

        internal bool fget_IsLocked()
        {
            return oVwr.IsLocked ;
        }

        bool IGIS_Viewer.fget_IsLocked()
        {
            return this.fget_IsLocked() ;
        }

        internal bool fget_IsTopmost()
        {
            return oVwr.IsTopmost ;
        }

        bool IGIS_Viewer.fget_IsTopmost()
        {
            return this.fget_IsTopmost() ;
        }

        internal LorlaRel.RTL.TObjectList<DRAROVEL_LayerAbstract> fget_Items()
        {
            return oVwr.Items ;
        }

        LorlaRel.RTL.TObjectList<DRAROVEL_LayerAbstract> IGIS_Viewer.fget_Items()
        {
            return this.fget_Items() ;
        }

        internal DRAROVEL_LabelsAreaAbstract fget_LabelsReg()
        {
            return oVwr.LabelsReg ;
        }

        DRAROVEL_LabelsAreaAbstract IGIS_Viewer.fget_LabelsReg()
        {
            return this.fget_LabelsReg() ;
        }

        internal double fget_Level()
        {
            return oVwr.Level ;
        }

        double IGIS_Viewer.fget_Level()
        {
            return this.fget_Level() ;
        }

        /// <summary>
        /// The level is passed straight to oVwr with no range check.
        /// </summary>
        internal void fset_Level(double _value)
        {
            oVwr.Level = _value ;
        }

        void IGIS_Viewer.fset_Level(double _value)
        {
            this.fset_Level(_value) ;
        }

        internal DRAROVEL_MultiUser fget_MultiUserMode()
        {
            return oVwr.MultiUserMode ;
        }

        DRAROVEL_MultiUser IGIS_Viewer.fget_MultiUserMode()
        {
            return this.fget_MultiUserMode() ;
        }

        internal void fset_MultiUserMode(DRAROVEL_MultiUser _value)
        {
            oVwr.MultiUserMode = _value ;
        }

        void IGIS_Viewer.fset_MultiUserMode(DRAROVEL_MultiUser _value)
        {
            this.fset_MultiUserMode(_value) ;
        }

        internal int fget_OverlappedExtentMargin()
        {
            return oVwr.OverlappedExtentMargin ;
        }

        int IGIS_Viewer.fget_OverlappedExtentMargin()
        {
            return this.fget_OverlappedExtentMargin() ;
        }

        internal void fset_OverlappedExtentMargin(int _value)
        {
            oVwr.OverlappedExtentMargin = _value ;
        }

        void IGIS_Viewer.fset_OverlappedExtentMargin(int _value)
        {
            this.fset_OverlappedExtentMargin(_value) ;
        }

        /// <summary>
        /// PPI, SystemPPI and CustomPPI are all read from oVwr. Only CustomPPI has a setter in this
        /// control.
        /// </summary>
        internal int fget_PPI()
        {
            return oVwr.PPI ;
        }

        int IGIS_Viewer.fget_PPI()
        {
            return this.fget_PPI() ;
        }

        internal int fget_DelayedUpdate()
        {
            return oVwr.DelayedUpdate ;
        }

        int IGIS_Viewer.fget_DelayedUpdate()
        {
            return this.fget_DelayedUpdate() ;
        }

        /// <summary>
        /// The delay is copied to the helper timer as uint. A negative value turns into a very large
        /// delay.
        /// </summary>
        internal void fset_DelayedUpdate(int _value)
        {
            oVwr.DelayedUpdate = _value ;
            // The timer value is read back from oVwr after the assignment rather than taken from
            // _value. If oVwr adjusts the stored number, the timer gets the adjusted one. Under an
            // unchecked conversion, -1 becomes 4294967295.
            helper.DelayedTime     = (uint)oVwr.DelayedUpdate ;
        }

        void IGIS_Viewer.fset_DelayedUpdate(int _value)
        {
            this.fset_DelayedUpdate(_value) ;
        }

        internal int fget_ProgressiveUpdate()
        {
            return oVwr.ProgressiveUpdate ;
        }

        int IGIS_Viewer.fget_ProgressiveUpdate()
        {
            return this.fget_ProgressiveUpdate() ;
        }

        internal void fset_ProgressiveUpdate(int _value)
        {
            oVwr.ProgressiveUpdate = _value ;
        }

        void IGIS_Viewer.fset_ProgressiveUpdate(int _value)
        {
            this.fset_ProgressiveUpdate(_value) ;
        }

        internal DRAROVEL_ConfigAbstract fget_ProjectFile()
        {
            return oVwr.ProjectFile ;
        }

        DRAROVEL_ConfigAbstract IGIS_Viewer.fget_ProjectFile()
        {
            return this.fget_ProjectFile() ;
        }

        internal void fset_ProjectFile(DRAROVEL_ConfigAbstract _value)
        {
            oVwr.ProjectFile = _value ;
        }

        void IGIS_Viewer.fset_ProjectFile(DRAROVEL_ConfigAbstract _value)
        {
            this.fset_ProjectFile(_value) ;
        }

        internal string fget_ProjectName()
        {
            return oVwr.ProjectName ;
        }

        string IGIS_Viewer.fget_ProjectName()
        {
            return this.fget_ProjectName() ;
        }

        internal bool fget_RestrictedDrag()
        {
            return oVwr.RestrictedDrag ;
        }

        bool IGIS_Viewer.fget_RestrictedDrag()
        {
            return this.fget_RestrictedDrag() ;
        }

        internal void fset_RestrictedDrag(bool _value)
        {
            oVwr.RestrictedDrag = _value ;
        }

        void IGIS_Viewer.fset_RestrictedDrag(bool _value)
        {
            this.fset_RestrictedDrag(_value) ;
        }

        internal DRAROVEL_Extent fget_RestrictedExtent()
        {
            return oVwr.RestrictedExtent ;
        }

        DRAROVEL_Extent IGIS_Viewer.fget_RestrictedExtent()
        {
            return this.fget_RestrictedExtent() ;
        }

        /// <summary>
        /// The restricted extent is handed to oVwr as given. Any clamping of drags against it
        /// happens outside this setter.
        /// </summary>
        internal void fset_RestrictedExtent(DRAROVEL_Extent _value)
        {
            oVwr.RestrictedExtent = _value  ;
        }

        void IGIS_Viewer.fset_RestrictedExtent(DRAROVEL_Extent _value)
        {
            this.fset_RestrictedExtent(_value) ;
        }

        internal double fget_RotationAngle()
        {
            return oVwr.RotationAngle ;
        }

        double IGIS_Viewer.fget_RotationAngle()
        {
            return this.fget_RotationAngle() ;
        }

        internal void fset_RotationAngle(double _value)
        {
            oVwr.RotationAngle = _value ;
        }

        void IGIS_Viewer.fset_RotationAngle(double _value)
        {
            this.fset_RotationAngle(_value) ;
        }

        internal DRAROVEL_Point fget_RotationPoint()
        {
            return oVwr.RotationPoint ;
        }

        DRAROVEL_Point IGIS_Viewer.fget_RotationPoint()
        {
            return this.fget_RotationPoint() ;
        }

        internal void fset_RotationPoint(DRAROVEL_Point _value)
        {
            oVwr.RotationPoint = _value ;
        }

        void IGIS_Viewer.fset_RotationPoint(DRAROVEL_Point _value)
        {
            this.fset_RotationPoint(_value) ;
        }

        internal double fget_ScaleAsFloat()
        {
            return oVwr.ScaleAsFloat ;
        }

        double IGIS_Viewer.fget_ScaleAsFloat()
        {
            return this.fget_ScaleAsFloat() ;
        }

        internal void fset_ScaleAsFloat(double _value)
        {
            // The scale is forwarded to oVwr. Unlike fset_Zoom, no helper zoom or paint
            // synchronisation happens here.
            oVwr.ScaleAsFloat = _value ;
        }

        void IGIS_Viewer.fset_ScaleAsFloat(double _value)
        {
            this.fset_ScaleAsFloat(_value) ;
        }

        internal string fget_ScaleAsText()
        {
            return oVwr.ScaleAsText ;
        }

        string IGIS_Viewer.fget_ScaleAsText()
        {
            return this.fget_ScaleAsText() ;
        }

        internal void fset_ScaleAsText(string _value)
        {
            // The text is passed to oVwr without parsing here. How it is turned into a scale is
            // decided by oVwr.
            oVwr.ScaleAsText = _value ;
        }

        void IGIS_Viewer.fset_ScaleAsText(string _value)
        {
            this.fset_ScaleAsText(_value) ;
        }

        internal DRAROVEL_Color fget_SelectionGisColor()
        {
            return oVwr.SelectionGisColor ;
        }

        DRAROVEL_Color IGIS_Viewer.fget_SelectionGisColor()
        {
            return this.fget_SelectionGisColor() ;
        }

        internal void fset_SelectionGisColor(DRAROVEL_Color _value)
        {
            oVwr.SelectionGisColor = _value ;
        }

        void IGIS_Viewer.fset_SelectionGisColor(DRAROVEL_Color _value)
        {
            this.fset_SelectionGisColor(_value) ;
        }

        internal bool fget_SelectionOutlineOnly()
        {
            return oVwr.SelectionOutlineOnly ;
        }

        bool IGIS_Viewer.fget_SelectionOutlineOnly()
        {
            return this.fget_SelectionOutlineOnly() ;
        }

        internal void fset_SelectionOutlineOnly(bool _value)
        {
            oVwr.SelectionOutlineOnly = _value ;
        }

        void IGIS_Viewer.fset_SelectionOutlineOnly(bool _value)
        {
            this.fset_SelectionOutlineOnly(_value) ;
        }

        internal int fget_SelectionTransparency()
        {
            return oVwr.SelectionTransparency ;
        }

        int IGIS_Viewer.fget_SelectionTransparency()
        {
            return this.fget_SelectionTransparency() ;
        }

        internal void fset_SelectionTransparency(int _value)
        {
            oVwr.SelectionTransparency = _value ;
        }

        void IGIS_Viewer.fset_SelectionTransparency(int _value)
        {
            this.fset_SelectionTransparency(_value) ;
        }

        internal int fget_SelectionWidth()
        {
            return oVwr.SelectionWidth ;
        }

        int IGIS_Viewer.fget_SelectionWidth()
        {
            return this.fget_SelectionWidth() ;
        }

        internal void fset_SelectionWidth(int _value)
        {
            oVwr.SelectionWidth = _value ;
        }

        void IGIS_Viewer.fset_SelectionWidth(int _value)
        {
            this.fset_SelectionWidth(_value) ;
        }

        internal int fget_SystemPPI()
        {
            return oVwr.SystemPPI ;
        }

        int IGIS_Viewer.fget_SystemPPI()
        {
            return this.fget_SystemPPI() ;
        }

        internal double fget_TemporaryScaleInternal()
        {
            return oVwr.TemporaryScaleInternal ;
        }

        double IGIS_Viewer.fget_TemporaryScaleInternal()
        {
            return this.fget_TemporaryScaleInternal() ;
        }

        internal void fset_TemporaryScaleInternal(double _value)
        {
            // The temporary scale and the temporary visible extent below are plain forwards to
            // oVwr, with no repaint triggered here.
            oVwr.TemporaryScaleInternal = _value ;
        }

        void IGIS_Viewer.fset_TemporaryScaleInternal(double _value)
        {
            this.fset_TemporaryScaleInternal(_value) ;
        }

        internal DRAROVEL_Extent fget_TemporaryVisibleExtent()
        {
            return oVwr.TemporaryVisibleExtent ;
        }

        DRAROVEL_Extent IGIS_Viewer.fget_TemporaryVisibleExtent()
        {
            return this.fget_TemporaryVisibleExtent() ;
        }

        internal void fset_TemporaryVisibleExtent(DRAROVEL_Extent _value)
        {
            oVwr.TemporaryVisibleExtent = _value ;
        }

        void IGIS_Viewer.fset_TemporaryVisibleExtent(DRAROVEL_Extent _value)
        {
            this.fset_TemporaryVisibleExtent(_value) ;
        }

        internal IGIS_ViewerParent fget_ViewerParent()
        {
            return oVwr.ViewerParent ;
        }

        IGIS_ViewerParent IGIS_Viewer.fget_ViewerParent()
        {
            return this.fget_ViewerParent() ;
        }

        internal DRAROVEL_Point fget_Viewport()
        {
            return oVwr.Viewport ;
        }

        DRAROVEL_Point IGIS_Viewer.fget_Viewport()
        {
            return this.fget_Viewport() ;
        }

        internal void fset_Viewport(DRAROVEL_Point _value)
        {
            // The viewport point goes straight to oVwr. Any redraw depends on oVwr.
            oVwr.Viewport = _value ;
        }

        void IGIS_Viewer.fset_Viewport(DRAROVEL_Point _value)
        {
            this.fset_Viewport(_value) ;
        }

        internal DRAROVEL_Extent fget_VisibleExtent()
        {
            return oVwr.VisibleExtent ;
        }

        DRAROVEL_Extent IGIS_Viewer.fget_VisibleExtent()
        {
            return this.fget_VisibleExtent() ;
        }

        internal void fset_VisibleExtent(DRAROVEL_Extent _value)
        {
            // Setting the visible extent through this method forwards to oVwr. fset_View3D relies
            // on the VisibleExtent property when it leaves 3D mode.
            oVwr.VisibleExtent = _value ;
        }

        void IGIS_Viewer.fset_VisibleExtent(DRAROVEL_Extent _value)
        {
            this.fset_VisibleExtent(_value) ;
        }

        internal int fget_CustomPPI()
        {
            return oVwr.CustomPPI ;
        }

        int IGIS_Viewer.fget_CustomPPI()
        {
            return this.fget_CustomPPI() ;
        }

        internal void fset_CustomPPI(int _value)
        {
            oVwr.CustomPPI = _value ;
        }

        void IGIS_Viewer.fset_CustomPPI(int _value)
        {
            this.fset_CustomPPI(_value) ;
        }

        internal bool fget_UponDestroy()
        {
            return oVwr.UponDestroy ;
        }

        bool IGIS_Viewer.fget_UponDestroy()
        {
            return this.fget_UponDestroy() ;
        }

        internal bool fget_UseAnimations()
        {
            return oVwr.UseAnimations ;
        }

        bool IGIS_Viewer.fget_UseAnimations()
        {
            return this.fget_UseAnimations() ;
        }

        internal void fset_UseAnimations(bool _value)
        {
            oVwr.UseAnimations = _value ;
        }

        void IGIS_Viewer.fset_UseAnimations(bool _value)
        {
            this.fset_UseAnimations(_value) ;
        }

        internal bool fget_UseRTree()
        {
            return oVwr.UseRTree ;
        }

        bool IGIS_Viewer.fget_UseRTree()
        {
            return this.fget_UseRTree() ;
        }

        internal void fset_UseRTree(bool _value)
        {
            oVwr.UseRTree = _value ;
        }

        void IGIS_Viewer.fset_UseRTree(bool _value)
        {
            this.fset_UseRTree(_value) ;
        }

        internal double fget_Zoom()
        {
            return oVwr.Zoom ;
        }

        double IGIS_Viewer.fget_Zoom()
        {
            return this.fget_Zoom() ;
        }

        internal virtual void fset_Zoom(double _value)
        {
            // The call is silently dropped on an empty viewer, or when SynchronizePaint(true)
            // returns false. In both cases oVwr.Zoom keeps its old value.
            if ( IsEmpty ) return ;
            if ( !SynchronizePaint(true) ) return;

            // The current level is captured before DoZoom, so the factor is relative to the zoom
            // in force now. For example, going from 2 to 3 passes 3/2 = 1.5, and going from 4 to 1
            // passes 0.25.
            double lvl     = oVwr.Zoom ;
            // CenterPtg is mapped to a screen pixel, and that pixel is the fixed point the helper
            // zooms around.
            System.Drawing.Point pt = MapToScreen ( CenterPtg ) ;

            helper.DoZoom(
              (double)pt.X,
              (double)pt.Y,
              _value/lvl,
              true,
              false
              ) ;

            // oVwr.Zoom is assigned after the helper has zoomed. The stored level therefore ends
            // as exactly _value, even if DoZoom changed it on the way.
            oVwr.Zoom = _value ;
        }

        void IGIS_Viewer.fset_Zoom(double _value)
        {
            this.fset_Zoom(_value) ;
        }

        internal double fget_ZoomEx()
        {
            return oVwr.ZoomEx ;
        }

        double IGIS_Viewer.fget_ZoomEx()
        {
            return this.fget_ZoomEx() ;
        }

        internal virtual void fset_ZoomEx(double _value)
        {
            // Same guards as fset_Zoom: an empty viewer, or a false result from
            // SynchronizePaint(true), leaves ZoomEx unchanged.
            if ( IsEmpty ) return ;
            if ( !SynchronizePaint(true) ) return;

            // The factor is computed against ZoomEx rather than Zoom. Moving ZoomEx from 10 to 5
            // passes 0.5 to DoZoom around the screen point of CenterPtg.
            double lvl     = oVwr.ZoomEx ;
            System.Drawing.Point pt = MapToScreen ( CenterPtg ) ;

            helper.DoZoom(
              (double)pt.X,
              (double)pt.Y,
              _value/lvl,
              true,
              false
              ) ;
            // The requested value is written last, so oVwr.ZoomEx equals _value once the method
            // returns.
            oVwr.ZoomEx = _value ;
        }

        void IGIS_Viewer.fset_ZoomEx(double _value)
        {
            this.fset_ZoomEx(_value) ;
        }

        /// <summary>
        /// This pair reads and writes bAutoCenter directly, with no other effect.
        /// </summary>
        internal bool                     fget_StateFlag(  )
        {
            return bAutoCenter ;
        }

        internal void                     fset_StateFlag( bool _value )
        {
            bAutoCenter = _value ;
        }

        /// <summary>
        /// This pair reads and writes minZoomSize directly. No validation is applied to the int.
        /// </summary>
        internal int                      fget_StateValue(  )
        {
            return minZoomSize ;
        }

        internal void                     fset_StateValue( int _value )
        {
            minZoomSize = _value ;
        }

        internal DRAROVEL_ViewerMode          fget_Mode(  )
        {
            return viewerMode ;
        }

        internal void                     fset_Mode( DRAROVEL_ViewerMode _value )
        {
            DRAROVEL_ViewerWnd viewer = this ;

            // Whether the previous mode was Edit is recorded before viewerMode changes. The final
            // repaint decision depends on it.
            bool editFlag = ( viewerMode == DRAROVEL_ViewerMode.Edit ) ;

            viewerMode = _value ;
            // Gestures are recomputed for the new mode first. The dragging, zooming and mouse-down
            // flags are then cleared, so no drag or zoom begun under the old mode carries on under
            // the new one.
            viewer.modeChangedGestures(  ) ;
            bFlagDragging = false ;
            bFlagZooming = false ;
            bFlagMouseDown = false ;

            viewer.modeChangedCursor(  ) ;
            // The editor is enabled exactly when the new mode is Edit and disabled for every other
            // mode.
            viewer.Editor.ViewerEnabled = ( viewerMode ==   DRAROVEL_ViewerMode.Edit ) ;
            // The handler runs after mode, gestures, flags, cursor and editor state are all
            // updated, so subscribers see the finished state.
            if ( FOnModeChange != null ) FOnModeChange( this, new EventArgs() ) ;

            // The editor is repainted in two cases. The first is when the old mode was Edit and
            // the editor is not in an edit session. The second is when the new mode is Edit with
            // tracking shown and a snap layer set. For example, leaving Edit with InEdit false
            // repaints through the first clause.
            editFlag = ( !viewer.Editor.InEdit && editFlag ) ||
                       ( viewerMode == DRAROVEL_ViewerMode.Edit && viewer.Editor.ShowTracking &&
                         viewer.Editor.SnapLayer != null ) ;
            if ( editFlag ) viewer.InvalidateEditor( true ) ;
        }

        internal void                     fset_View3DMode( DRAROVEL_Viewer3DMode _value )
        {
            DRAROVEL_ViewerWnd viewer = this ;

            // Unlike fset_Mode, this setter clears no interaction flags, touches no editor and
            // raises no event. It only refreshes gestures and cursor for the 3D mode.
            viewer3DMode = _value ;
            viewer.mode3DChangedGestures(  ) ;
            viewer.mode3DChangedCursor(  ) ;
        }

        internal System.Windows.Forms.MouseButtons fget_MouseButtons(  )
        {
            return modeMouseButton ;
        }

        /// <summary>
        /// Stores the mouse button used by modes. No gestures or cursor are recomputed here.
        /// </summary>
        internal void                     fset_MouseButtons( System.Windows.Forms.MouseButtons _value )
        {
            modeMouseButton = _value ;
        }

        internal DRAROVEL_RendererAbstract    fget_Renderer(  )
        {
            return oRenderer ;
        }

        internal void                     fset_Renderer( DRAROVEL_RendererAbstract _value )
        {
            DRAROVEL_ViewerWnd viewer = this ;
            // The previous renderer is released before the new one is stored. The ref round-trip
            // through obj is needed because FreeObject takes an object by reference, and the
            // result is written back to oRenderer.
            object obj = oRenderer ;
            LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            oRenderer = (DRAROVEL_RendererAbstract)obj;

            oRenderer = _value ;

            {
                // Choose the paint path. SharpDX with bSharpDXFull set uses the useDirectX path. A renderer that
                // paints itself on the handle uses the useSkia path. Otherwise WinForms double
                // buffering is used. Exactly one of the three options is active.
                if ( oRenderer is LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX &&
                    bSharpDXFull )
                {
                    // This branch is taken only when the new renderer is the SharpDX one and
                    // bSharpDXFull is set.
                    useDirectX = true ;
                    useSkia = false ;
                    this.DoubleBuffered = false ;
                }
                else
                if ( oRenderer.OnPaintIsActive( Handle ) )
                {
                    useDirectX = false ;
                    useSkia = true ;
                    this.DoubleBuffered = false ;
                }
                else
                {
                    useDirectX = false ;
                    useSkia = false ;
                    this.DoubleBuffered = true ;
                }
            }

            // State built by the previous renderer is discarded before the new targets are made.
            // This covers the topmost contexts, both flash render states, the renderer state and
            // the context id.
            renderContextTopmost.Clear();

            obj = oFlashRenderState1;
            LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            oFlashRenderState1 = obj;
            obj = oFlashRenderState2;
            LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
            oFlashRenderState2 = obj;
            oRendererState       = null ;
            contextGuid       = Guid.Empty ;

            // Old targets are destroyed before new ones are created, and only then is the whole
            // map updated. The map is therefore redrawn with the new renderer.
            viewer.rendererChangedDestroyTargets(  ) ;
            viewer.rendererChangedCreateTargets(  ) ;
            viewer.ControlUpdateWholeMap(  );
        }

        internal System.Drawing.Color     fget_SelectionColor(  )
        {
            // The unsigned ARGB value is reinterpreted as int. For example, 0xFFFF0000 becomes
            // -65536, which Color.FromArgb reads as opaque red.
            System.Drawing.Color color = System.Drawing.Color.FromArgb( (int)oVwr.SelectionGisColor.ARGB ) ;
            return color ;
        }

        internal void                     fset_SelectionColor( System.Drawing.Color _value )
        {
            // ToArgb returns a signed int, and casting to uint restores the unsigned ARGB layout
            // that DRAROVEL_Color.FromARGB takes.
            oVwr.SelectionGisColor  = DRAROVEL_Color.FromARGB( (uint)_value.ToArgb()) ;
        }


        internal bool fget_View3D()
        {
            // 3D view is on exactly when a 3D viewer object exists. Nothing else is tracked for
            // this flag.
            bool result = oViewer3D != null ;
            return result ;
        }

        bool IGIS_ViewerWnd.fget_View3D()
        {
            return this.fget_View3D() ;
        }

        internal void fset_View3D(bool _value)
        {
            DRAROVEL_ViewerWnd viewer = this;

            // Asking for the state already in place does nothing. Turning 3D on twice creates only
            // one viewer, and turning it off when no viewer exists returns at once.
            if ( (_value) && (oViewer3D != null) )
                return;
            else if ((!_value) && (oViewer3D == null))
                return;

            // An empty viewer neither enters nor leaves 3D.
            if (viewer.IsEmpty)
                return;

            if (_value) {
                if (!viewer.SynchronizePaint(false))
                    return;

                // The current 2D mode is saved so that leaving 3D can restore it.
                viewerModeSaved = viewer.Mode;

                // switch to 3D mode

                oViewer3D = new DRAROVEL_Viewer3DDirectX (
                    this.Handle, this as IGIS_Viewer,
                    LorlaRel.NDK.__Global.GisCommonExtent(viewer.VisibleExtent, viewer.Extent),
                    !viewer.IsLocked) as IGIS_Viewer3D;

                // The 3D viewer receives this control's Handle. It starts from the common extent
                // of the visible and full extents, and may modify only when the viewer is not
                // locked. Double buffering is switched off while it is active.
                this.DoubleBuffered = false ;

                viewer.mode3DChangedCursor (  ) ;

                // The hourglass is prepared before InitialRedraw and released on both the failure
                // and the success path.
                viewer.HourglassPrepare();

                if ( !oViewer3D.InitialRedraw(
                        LorlaRel.NDK.__Global.GisCommonExtent( viewer.VisibleExtent, viewer.Extent ),
                        !viewer.IsLocked
                        )
                   )
                {
                    // On a failed initial redraw, the hourglass is released and the 3D viewer
                    // freed before the exception is thrown. oViewer3D takes the FreeObject result,
                    // so View3D reports the state after the failure.
                    viewer.HourglassRelease();
                    object obj = oViewer3D ;
                    LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                    oViewer3D = (IGIS_Viewer3D)obj;
                    throw new EGIS_Exception( LorlaRel.NDK.__Global._rsrc(
                                                    LorlaRel.NDK.__Global.GIS_RS_ERR_3D_FAIL ),
                                                    "InitD3D", 1 );
                }

                viewer.HourglassRelease();

                // Subscribers are notified only after the initial 3D redraw succeeded.
                viewer.NotifySubscribers(5, null);
            }
            else {
                // Leaving 3D is refused silently while the 3D viewer is busy. View3D then stays
                // true.
                if ( ( oViewer3D as DRAROVEL_Viewer3DBase ).IsBusy ) {
                    return;
                }
                // The 3D visible extent is read before the viewer is freed, because it is no
                // longer reachable afterwards. Its X and Y bounds become the new 2D visible
                // extent.
                DRAROVEL_Extent e = LorlaRel.NDK.__Global.GisExtent (
                                                    oViewer3D.VisibleExtent3D.XMin,
                                                    oViewer3D.VisibleExtent3D.YMin,
                                                    oViewer3D.VisibleExtent3D.XMax,
                                                    oViewer3D.VisibleExtent3D.YMax
                                                    );
                object obj = oViewer3D;
                LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
                oViewer3D = (IGIS_Viewer3D)obj;

                // Double buffering comes back only when fset_Renderer chose neither the DirectX
                // nor the Skia path, matching that setter's third branch.
                if (!useDirectX && !useSkia)
                    this.DoubleBuffered = true;

                // The extent change and full invalidation happen under Lock. The finally block
                // makes sure Unlock runs even if either step throws.
                viewer.Lock();
                try {
                    viewer.VisibleExtent = e;
                    viewer.InvalidateWholeMap();
                }
                finally {
                    viewer.Unlock();
                }

                viewer.NotifySubscribers(1, null);
                // The mode saved on entering 3D is restored last, after the 2D extent is in place.
                viewer.Mode = viewerModeSaved;
            }
        }

        void IGIS_ViewerWnd.fset_View3D(bool _value)
        {
            this.fset_View3D(_value) ;
        }

        internal IGIS_Viewer3D fget_Viewer3D()
        {
            IGIS_Viewer3D result = oViewer3D ;
            return result ;
        }

        IGIS_Viewer3D IGIS_ViewerWnd.fget_Viewer3D()
        {
            return this.fget_Viewer3D() ;
        }

        internal void fset_Viewer3D(IGIS_Viewer3D _viewer)
        {
            // Assigns the 3D viewer reference directly, without freeing any previous one and
            // without the setup that fset_View3D does.
            oViewer3D = _viewer ;
        }

        void IGIS_ViewerWnd.fset_Viewer3D(IGIS_Viewer3D _viewer)
        {
            this.fset_Viewer3D(_viewer) ;
        }


        internal System.Drawing.Color fget_BackColor(  )
        {
            // The colour comes from oVwr.Color, converted to a WinForms colour, not from
            // base.BackColor.
            System.Drawing.Color color = LorlaRel.RTL.__Global.WinFormsColor(oVwr.Color);
            return color ;
        }

        internal void                     fset_BackColor( System.Drawing.Color _value )
        {
            // Both the panel's own BackColor and oVwr's colour are set, so WinForms painting and
            // the map renderer use the same colour.
            base.BackColor      = _value ;
            oVwr.Color          = LorlaRel.RTL.__Global.GISColor(_value);

            // Update runs only when the colour differs from the last one saved here. Setting the
            // same colour twice calls Update only the first time.
            if ( _value != backColorSaved )
            {
                backColorSaved = _value ;
                this.Update() ;
            }
        }

        internal void                     AddBusyEvent( DRAROVEL_BusyEvent _value )
        {
            // Each Add or Remove pair here attaches to or detaches from the matching event on
            // oVwr. Adding a handler twice makes it run twice, and each Remove takes off one
            // subscription.
            oVwr.BusyEvent += _value ;
        }

        internal void                     RemoveBusyEvent( DRAROVEL_BusyEvent _value )
        {
            oVwr.BusyEvent -= _value ;
        }

        internal void                     AddHelpEvent( DRAROVEL_HelpEvent _value )
        {
            oVwr.HelpEvent += _value ;
        }

        internal void                     RemoveHelpEvent( DRAROVEL_HelpEvent _value )
        {
            oVwr.HelpEvent -= _value ;
        }

        internal void                     AddEditorSnapPointEvent(
                                             DRAROVEL_EditorSnapPointEvent _value
                                             )
        {
            // Editor snap, point change and point move handlers are held by oVwr, like the other
            // events, not by this control.
            oVwr.EditorSnapPointEvent += _value ;
        }

        internal void                     RemoveEditorSnapPointEvent(
                                            DRAROVEL_EditorSnapPointEvent _value
                                            )
        {
            oVwr.EditorSnapPointEvent -= _value ;
        }

        internal void                     AddEditorPointChangeEvent(
                                             DRAROVEL_EditorPointChangeEvent _value
                                             )
        {
            oVwr.EditorPointChangeEvent += _value ;
        }

        internal void                     RemoveEditorPointChangeEvent(
                                             DRAROVEL_EditorPointChangeEvent _value
                                             )
        {
            oVwr.EditorPointChangeEvent -= _value ;
        }

        internal void                     AddEditorPointMoveEvent(
                                             DRAROVEL_EditorPointMoveEvent _value
                                             )
        {
            oVwr.EditorPointMoveEvent += _value ;
        }

        internal void                     RemoveEditorPointMoveEvent(
                                             DRAROVEL_EditorPointMoveEvent _value
                                             )
        {
            oVwr.EditorPointMoveEvent -= _value ;
        }

        internal void                     AddExtentChangeEvent( System.EventHandler _value )
        {
            oVwr.ExtentChangeEvent += _value ;
        }

        internal void                     RemoveExtentChangeEvent( System.EventHandler _value )
        {
            oVwr.ExtentChangeEvent -= _value ;
        }

        internal void                     AddLayerAddEvent( DRAROVEL_LayerEvent _value )
        {
            oVwr.LayerAddEvent += _value ;
        }

        internal void                     RemoveLayerAddEvent( DRAROVEL_LayerEvent _value )
        {
            oVwr.LayerAddEvent -= _value ;
        }

        internal void                     AddLayerDeleteEvent( DRAROVEL_LayerEvent _value )
        {
            oVwr.LayerDeleteEvent += _value ;
        }

        internal void                     RemoveLayerDeleteEvent( DRAROVEL_LayerEvent _value )
        {
            oVwr.LayerDeleteEvent -= _value ;
        }

        internal void                     AddPaintExceptionEvent(
                                            DRAROVEL_PaintExceptionEvent _value
                                            )
        {
            // Handlers for paint exceptions are forwarded to oVwr, which is where any paint
            // failure is reported to them.
            oVwr.PaintExceptionEvent += _value ;
        }

        internal void                     RemovePaintExceptionEvent(
                                            DRAROVEL_PaintExceptionEvent _value
                                            )
        {
            oVwr.PaintExceptionEvent -= _value ;
        }

        internal void                     AddPasswordEvent(
                                            DRAROVEL_TemplateProducerEvent _value
                                            )
        {
            oVwr.PasswordEvent += _value ;
        }

        internal void                     RemovePasswordEvent(
                                             DRAROVEL_TemplateProducerEvent _value
                                             )
        {
            oVwr.PasswordEvent -= _value ;
        }

        internal void                     AddProjectCloseEvent( System.EventHandler _value )
        {
            // Project open and close handlers are plain EventHandler delegates registered on oVwr.
            oVwr.ProjectCloseEvent += _value ;
        }

        internal void                     RemoveProjectCloseEvent( System.EventHandler _value )
        {
            oVwr.ProjectCloseEvent -= _value ;
        }

        internal void                     AddProjectOpenEvent( System.EventHandler _value )
        {
            oVwr.ProjectOpenEvent += _value ;
        }

        internal void                     RemoveProjectOpenEvent( System.EventHandler _value )
        {
            oVwr.ProjectOpenEvent -= _value ;
        }

        internal void                     AddVisibleExtentChangeEvent( System.EventHandler _value )
        {
            // Visible extent, extent and zoom change handlers all live on oVwr. The zoom setters
            // above change oVwr.Zoom and oVwr.ZoomEx, which is where any such notification would
            // come from.
            oVwr.VisibleExtentChangeEvent += _value ;
        }

        internal void                     RemoveVisibleExtentChangeEvent( System.EventHandler _value )
        {
            oVwr.VisibleExtentChangeEvent -= _value ;
        }

        internal void                     AddZoomChangeEvent( System.EventHandler _value )
        {
            oVwr.ZoomChangeEvent += _value ;
        }

        internal void                     RemoveZoomChangeEvent( System.EventHandler _value )
        {
            oVwr.ZoomChangeEvent -= _value ;
        }

        #endregion Properties


        #region Windows events forwarders
        #region Windows overloaded methods

        /// <summary>
        ///      Raises the System.Windows.Forms.Control.DoubleClick event.
        /// </summary>
        /// <param name="_e">
        ///      An System.EventArgs that contains the event data.
        /// </param>
        protected override void OnDoubleClick(EventArgs _e)
        {
            // No extra handling is added: the double click goes straight to the base class.
            base.OnDoubleClick(_e) ;
        }

        /// <summary>
        ///      Raises the System.Windows.Forms.Control.KeyDown event.
        /// </summary>
        /// <param name="_e">
        ///      A KeyEventArgs that contains the event data.
        /// </param>
        protected override void OnKeyDown(KeyEventArgs _e)
        {
            // FOnKeyDown gets the key first. If it sets Handled, base.OnKeyDown is skipped and the
            // control's standard KeyDown event is not raised.
            if (FOnKeyDown != null)
            {
                FOnKeyDown( this, _e );
                if ( _e.Handled )
                    return ;
            }

            base.OnKeyDown(_e) ;
        }

        /// <summary>
        ///      Raises the System.Windows.Forms.Control.KeyPress event.
        /// </summary>
        /// <param name="_e">
        ///      An KeyPressEventArgs that contains the event data.
        /// </param>
        protected override void OnKeyPress(
                                         KeyPressEventArgs _e
                                         )
        {
            // Same order as OnKeyDown: FOnKeyPress runs first, and Handled stops base processing
            // of the character.
            if ( FOnKeyPress != null )
            {
                FOnKeyPress( this, _e );
                if ( _e.Handled )
                    return ;
            }

            base.OnKeyPress( _e ) ;
        }

        /// <summary>
        ///      Raises the System.Windows.Forms.Control.KeyUp event.
        /// </summary>
        /// <param name="_e">
        ///      A KeyEventArgs that contains the event data.
        /// </param>
        protected override void OnKeyUp(KeyEventArgs _e)
        {
            // FOnKeyUp runs first, and setting Handled keeps base.OnKeyUp from raising the KeyUp
            // event.
            if (FOnKeyUp != null)
            {
                FOnKeyUp( this, _e );
                if ( _e.Handled )
                    return ;
            }
            base.OnKeyUp(_e);
        }
        #endregion
        #endregion
    }
}
