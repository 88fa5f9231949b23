/*
 * Declares the contract that a map viewer implements for its layers, renderers and hosts. It holds
 * no code, so all behaviour comes from the implementing classes, and callers can rely only on the
 * signatures here. Viewer state is exposed twice, as fget_/fset_ accessor methods and as
 * properties of the same name and type. The exceptions are KeepScale, DelayedUpdate,
 * ProgressiveUpdate and UseAnimations, which have accessor methods but no property. The operations
 * take paths and configuration objects, layer objects and names, extents, and points in two forms:
 * System.Drawing types for the screen and DRAROVEL types for the map.
 */
using System.Drawing;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   The map viewer as layers, renderers and hosts see it: the engine
    ///   (DRAROVEL_Viewer_Abstract) and the viewers built on it (the bitmap viewer, the window
    ///   viewers). Its state is read and set through the properties or the fget_/fset_ pairs
    ///   behind them.
    /// </summary>
    public interface IGIS_Viewer
    {
        /// <summary>
        /// BigExtent has a getter and no setter, both here and in the property below, so the
        /// interface gives no way to assign it directly.
        /// </summary>
        DRAROVEL_Extent fget_BigExtent(  );
        int fget_BigExtentMargin(  );
        void fset_BigExtentMargin( int _value );
        /// <summary>
        /// KeepScale has accessor methods but no property below, so code that works through this
        /// interface can reach it only through this pair.
        /// </summary>
        bool fget_KeepScale(  );
        void fset_KeepScale( bool _value );
        int fget_BusyLevel(  );
        string fget_BusyText(  );
        DRAROVEL_Point fget_Center(  );
        void fset_Center( DRAROVEL_Point _value );
        DRAROVEL_Point fget_CenterPtg(  );
        void fset_CenterPtg( DRAROVEL_Point _value );
        DRAROVEL_Color fget_Color(  );
        void fset_Color( DRAROVEL_Color _value );
        string fget_Copyright(  );
        DRAROVEL_CSCoordinateSystem fget_CS(  );
        void fset_CS( DRAROVEL_CSCoordinateSystem _value );
        int fget_CustomPPI(  );
        void fset_CustomPPI( int _value );
        IGIS_Editor fget_Editor(  );
        void fset_Editor( IGIS_Editor _value );
        DRAROVEL_Extent fget_Extent(  );
        string fget_FileCopyrights(  );
        int fget_FontScale(  );
        void fset_FontScale( int _value );
        DRAROVEL_Extent fget_FullDrawExtent(  );
        IGIS_HierarchyManager fget_Hierarchy(  );
        bool fget_IncrementalPaint(  );
        void fset_IncrementalPaint( bool _value );
        bool fget_InPaint(  );
        bool fget_IsBusy(  );
        bool fget_IsEmpty(  );
        bool fget_IsLocked(  );
        bool fget_IsTopmost(  );
        /// <summary>
        /// The layer list is typed TObjectList&lt;DRAROVEL_LayerAbstract&gt;. Every layer that Add,
        /// Get and Delete deal with is of that base type.
        /// </summary>
        TObjectList<DRAROVEL_LayerAbstract> fget_Items(  );
        DRAROVEL_LabelsAreaAbstract fget_LabelsReg(  );
        double fget_Level(  );
        void fset_Level( double _value );
        DRAROVEL_MultiUser fget_MultiUserMode(  );
        void fset_MultiUserMode( DRAROVEL_MultiUser _value );
        /// <summary>
        /// CustomData comes back as a TStringList and has no setter, so callers can change only the
        /// contents of the list they are given.
        /// </summary>
        TStringList fget_CustomData(  );
        int fget_OverlappedExtentMargin(  );
        void fset_OverlappedExtentMargin( int _value );
        int fget_PPI(  );
        DRAROVEL_ConfigAbstract fget_ProjectFile(  );
        void fset_ProjectFile( DRAROVEL_ConfigAbstract _value );
        string fget_ProjectName(  );
        /// <summary>
        /// DelayedUpdate and ProgressiveUpdate, like KeepScale, have int accessor pairs and no
        /// property below.
        /// </summary>
        int fget_DelayedUpdate(  );
        void fset_DelayedUpdate( int _value );
        int fget_ProgressiveUpdate(  );
        void fset_ProgressiveUpdate( int _value );
        bool fget_RestrictedDrag(  );
        void fset_RestrictedDrag( bool _value );
        DRAROVEL_Extent fget_RestrictedExtent(  );
        void fset_RestrictedExtent( DRAROVEL_Extent _value );
        double fget_RotationAngle(  );
        void fset_RotationAngle( double _value );
        DRAROVEL_Point fget_RotationPoint(  );
        void fset_RotationPoint( DRAROVEL_Point _value );
        double fget_ScaleAsFloat(  );
        void fset_ScaleAsFloat( double _value );
        string fget_ScaleAsText(  );
        void fset_ScaleAsText( string _value );
        DRAROVEL_Color fget_SelectionGisColor(  );
        void fset_SelectionGisColor( DRAROVEL_Color _value );
        bool fget_SelectionOutlineOnly(  );
        void fset_SelectionOutlineOnly( bool _value );
        int fget_SelectionTransparency(  );
        void fset_SelectionTransparency( int _value );
        int fget_SelectionWidth(  );
        void fset_SelectionWidth( int _value );
        int fget_SystemPPI(  );
        IGIS_ViewerParent fget_ViewerParent(  );
        DRAROVEL_Point fget_Viewport(  );
        void fset_Viewport( DRAROVEL_Point _value );
        DRAROVEL_Extent fget_VisibleExtent(  );
        void fset_VisibleExtent( DRAROVEL_Extent _value );
        /// <summary>
        /// UseAnimations is the fourth value with accessor methods but no property.
        /// </summary>
        bool fget_UseAnimations(  );
        void fset_UseAnimations( bool _value );
        bool fget_UseRTree(  );
        void fset_UseRTree( bool _value );
        double fget_Zoom(  );
        void fset_Zoom( double _value );
        double fget_ZoomEx(  );
        void fset_ZoomEx( double _value );
        bool fget_UponDestroy(  );
        double fget_TemporaryScaleInternal(  );
        void fset_TemporaryScaleInternal( double _value );
        DRAROVEL_Extent fget_TemporaryVisibleExtent(  );
        void fset_TemporaryVisibleExtent( DRAROVEL_Extent _value );

        string Copyright { get; }
        TStringList CustomData { get; }
        DRAROVEL_Extent BigExtent { get; }
        int BigExtentMargin { get; set; }
        int BusyLevel { get; }
        string BusyText { get; }
        DRAROVEL_Point Center { get; set; }
        DRAROVEL_Point CenterPtg { get; set; }
        DRAROVEL_Color Color { get; set; }
        DRAROVEL_CSCoordinateSystem CS { get; set; }
        int CustomPPI { get; set; }
        IGIS_Editor Editor { get; set; }
        DRAROVEL_Extent Extent { get; }
        string FileCopyrights { get; }
        int FontScale { get; set; }
        DRAROVEL_Extent FullDrawExtent { get; }
        IGIS_HierarchyManager Hierarchy { get; }
        bool IncrementalPaint { get; set; }
        bool InPaint { get; }
        bool IsBusy { get; }
        bool IsEmpty { get; }
        bool IsLocked { get; }
        bool IsTopmost { get; }
        TObjectList<DRAROVEL_LayerAbstract> Items { get; }
        DRAROVEL_LabelsAreaAbstract LabelsReg { get; }
        double Level { get; set; }
        DRAROVEL_MultiUser MultiUserMode { get; set; }
        int OverlappedExtentMargin { get; set; }
        int PPI { get; }
        DRAROVEL_ConfigAbstract ProjectFile { get; set; }
        string ProjectName { get; }
        bool RestrictedDrag { get; set; }
        DRAROVEL_Extent RestrictedExtent { get; set; }
        double RotationAngle { get; set; }
        DRAROVEL_Point RotationPoint { get; set; }
        double ScaleAsFloat { get; set; }
        string ScaleAsText { get; set; }
        DRAROVEL_Color SelectionGisColor { get; set; }
        bool SelectionOutlineOnly { get; set; }
        int SelectionTransparency { get; set; }
        int SelectionWidth { get; set; }
        int SystemPPI { get; }
        IGIS_ViewerParent ViewerParent { get; }
        DRAROVEL_Point Viewport { get; set; }
        DRAROVEL_Extent VisibleExtent { get; set; }
        bool UseRTree { get; set; }
        double Zoom { get; set; }
        double ZoomEx { get; set; }
        bool UponDestroy { get; }
        double TemporaryScaleInternal { get; set; }
        DRAROVEL_Extent TemporaryVisibleExtent { get; set; }

        /// <summary>
        /// Returns a long and takes no arguments, so what goes into the hash is decided entirely by
        /// the implementation.
        /// </summary>
        long ChangeHash(  );
        /// <summary>
        /// Subscribe and UnSubscribe take the same IGIS_Subscribe type, so the object passed to
        /// UnSubscribe is the one passed to Subscribe.
        /// </summary>
        void Subscribe( IGIS_Subscribe _control );
        void UnSubscribe( IGIS_Subscribe _control );
        /// <summary>
        /// The event is a plain int code and the context is an untyped object, so receivers have to
        /// cast the context themselves for each event code.
        /// </summary>
        void NotifySubscribers( int _event , object _context );
        /// <summary>
        /// Takes the message and the exception together and returns a bool to the painting code
        /// that reports them.
        /// </summary>
        bool NotifyPaintException( string _message , System.Exception _exception );
        void Lock(  );
        void Unlock(  );
        /// <summary>
        /// Unlock comes without arguments and with a bool, while Lock takes none.
        /// </summary>
        void Unlock( bool _redraw );
        void Interrupt(  );
        bool HourglassActive(  );
        void HourglassPrepare(  );
        void HourglassRelease(  );
        bool HourglassShake(  );
        void HourglassRestart(  );
        void BusyPrepare( object _sender, string _text );
        void BusyRelease( object _sender );
        /// <summary>
        /// _abort is passed by ref, so the caller supplies a variable and reads it after the call,
        /// because the implementation may overwrite it. _pos and _end are longs, so large progress
        /// counts fit.
        /// </summary>
        void BusyShake( object _sender, long _pos , long _end , ref bool _abort );
        void RaiseBusyEvent( object _sender, DRAROVEL_BusyEventArgs _e );
        void RaiseHelpEvent( object _sender, DRAROVEL_HelpEventArgs _e );
        DRAROVEL_BusyEvent AssignedBusyEvent(  );
        DRAROVEL_HelpEvent AssignedHelpEvent(  );
        /// <summary>
        /// The paint state is an untyped object, so it is opaque to callers. RestorePaintState
        /// takes it by ref, which lets the implementation replace or clear the caller's reference.
        /// </summary>
        object StorePaintState(  );
        void RestorePaintState( ref object _state );
        void BeginPaintInternal(  );
        void EndPaintInternal(  );
        bool SynchronizePaint( bool _interrupt );
        /// <summary>
        /// Takes the new parent and returns an IGIS_ViewerParent, so the caller receives a parent
        /// object back from the swap.
        /// </summary>
        IGIS_ViewerParent ReParent( IGIS_ViewerParent _parent );
        IGIS_Viewer AttachLayer( DRAROVEL_LayerAbstract _layer );
        void Open( string _path );
        /// <summary>
        /// Open and OpenEx each have two overloads that differ only by the bool _strict. OpenEx
        /// also takes the configuration object to read from.
        /// </summary>
        void Open( string _path , bool _strict );
        void OpenEx( DRAROVEL_ConfigAbstract _configFile , string _path );
        void OpenEx( DRAROVEL_ConfigAbstract _configFile , string _path , bool _strict );
        void Close(  );
        void ReadConfig(  );
        void RereadConfig(  );
        void WriteConfig(  );
        /// <summary>
        /// Add takes the layer object, whereas Get and Delete identify a layer by its string name.
        /// </summary>
        void Add( DRAROVEL_LayerAbstract _layer );
        DRAROVEL_LayerAbstract Get( string _name );
        void Delete( string _name );
        void AddHierarchy(  );
        /// <summary>
        /// The renderer is typed object, so any object compiles at this call; its actual type
        /// matters only inside the implementation.
        /// </summary>
        void Draw( object _renderer , DRAROVEL_DrawMode _mode );
        /// <summary>
        /// The caller allocates the jagged float array and passes it in; the bool result is the
        /// only status returned.
        /// </summary>
        bool GetGrid( DRAROVEL_Extent _extent, float[][] _grid );
        void RevertAll(  );
        void SaveProject(  );
        void SaveProject( bool _relativepath );
        void SaveProjectAs( string _path );
        /// <summary>
        /// SaveProject and SaveProjectAs come with and without _relativepath, and SaveProjectAsEx
        /// also takes a target configuration object.
        /// </summary>
        void SaveProjectAs( string _path , bool _relativepath );
        void SaveProjectAsEx( DRAROVEL_ConfigAbstract _configFile , string _path );
        void SaveProjectAsEx( DRAROVEL_ConfigAbstract _configFile , string _path , bool _relativepath );
        void SaveData(  );
        void SaveAll(  );
        bool MustSave(  );
        void MarkModified(  );
        void RecalcExtent(  );
        void Reposition(  );
        void InvalidateExtent( DRAROVEL_Extent _extent );
        /// <summary>
        /// InvalidateExtent has an overload with the extra bool _deep and one without it.
        /// </summary>
        void InvalidateExtent( DRAROVEL_Extent _extent, bool _deep );
        void InvalidateWholeMap(  );
        void InvalidateTopmost(  );
        void InvalidateBasemap(  );
        void InvalidateSelection(  );
        void InvalidateEditor( bool _final );
        double FullExtentZoom(  );
        void FullExtent(  );
        /// <summary>
        /// Locate has three forms. Two take a map point with a double precision, one of them with a
        /// _visible flag, and the third takes a screen point with an int precision. LocateEx
        /// returns a list of shapes rather than a single shape.
        /// </summary>
        DRAROVEL_ShapeAbstract Locate( DRAROVEL_Point _ptg, double _prec );
        DRAROVEL_ShapeAbstract Locate( DRAROVEL_Point _ptg , double _prec , bool _visible );
        DRAROVEL_ShapeAbstract Locate( System.Drawing.Point _pt , int _prec );
        TObjectList<DRAROVEL_ShapeAbstract> LocateEx( DRAROVEL_Point _ptg , double _prec , bool _visible );
        /// <summary>
        /// The plain conversions pair System.Drawing.Point, an integer screen point, with
        /// DRAROVEL_Point. The Ex variants use DRAROVEL_Point on both sides, and the 3D variants
        /// use DRAROVEL_Point3D for the map side.
        /// </summary>
        System.Drawing.Point MapToScreen( DRAROVEL_Point _ptg );
        System.Drawing.Point MapToScreen3D( DRAROVEL_Point3D _ptg );
        DRAROVEL_Point ScreenToMap( System.Drawing.Point _pt );
        DRAROVEL_Point3D ScreenToMap3D( System.Drawing.Point _pt );
        DRAROVEL_Point MapToScreenEx( DRAROVEL_Point _pt );
        DRAROVEL_Point ScreenToMapEx( DRAROVEL_Point _pt );
        System.Drawing.Rectangle MapToScreenRect( DRAROVEL_Extent _rct );
        DRAROVEL_Extent ScreenToMapRect( System.Drawing.Rectangle _rct );
        /// <summary>
        /// All three conversions take and return int, so any fractional result is reduced to an
        /// integer inside the implementation.
        /// </summary>
        int PixelsToTwips( int _size );
        int TwipsToPixels( int _size );
        int TwipsToPoints( int _size );
        /// <summary>
        /// The offsets are passed by ref, so callers pass variables and should read them after the
        /// call, because the implementation may change them. MoveViewport uses int offsets, and
        /// MoveViewportEx and SetViewport use doubles.
        /// </summary>
        void MoveViewport( ref int _dx, ref int _dy );
        void MoveViewportEx( ref double _dx, ref double _dy );
        void SetViewport( ref double _x, ref double _y );
        void CenterViewport( DRAROVEL_Point _ptg );
        /// <summary>
        /// The coordinate system can be given in three forms: as WKT text, as a numeric EPSG code
        /// such as 4326, or as the path of a file holding WKT.
        /// </summary>
        void SetCSByWKT( string _wkt );
        void SetCSByEPSG( int _epsg );
        void SetCSByWKTFile( string _path );
        DRAROVEL_Point RotatedPoint( DRAROVEL_Point _ptg );
        DRAROVEL_Point UnrotatedPoint( DRAROVEL_Point _ptg );
        DRAROVEL_Point3D RotatedPoint3D( DRAROVEL_Point3D _ptg );
        /// <summary>
        /// The _ref variants take the point by ref, so the caller's variable can be changed in
        /// place rather than a new point being returned.
        /// </summary>
        void RotatedPoint3D_ref( ref DRAROVEL_Point3D _ptg );
        DRAROVEL_Point3D UnrotatedPoint3D( DRAROVEL_Point3D _ptg );
        void UnrotatedPoint3D_ref( ref DRAROVEL_Point3D _ptg );
        DRAROVEL_Extent RotatedExtent( DRAROVEL_Extent _extent );
        DRAROVEL_Extent UnrotatedExtent( DRAROVEL_Extent _extent );
        object GetRenderContext(  );
        void WaitForBackgroundProcesses(  );
        /// <summary>
        /// The caller passes a DRAROVEL_WaitForNotBusyProc delegate along with the sender, so work
        /// can be handed to the viewer to run.
        /// </summary>
        void WaitForNotBusy( object _sender, DRAROVEL_WaitForNotBusyProc _proc );
    }
}
