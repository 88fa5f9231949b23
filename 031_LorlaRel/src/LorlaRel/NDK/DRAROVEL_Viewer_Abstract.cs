/*
 * Keeps the state of a map view and converts between map and screen coordinates from it. The state
 * is the ordered layer list, the coordinate system, the full extent, and the view itself: the map
 * point at the top-left pixel (FViewport), pixels per map unit (FZoom) and a rotation. Changes of
 * view bump FChangeHash, raise the change events and mostly ask the parent control to repaint
 * through InvalidateWholeMap. While Lock is held, between BeginPaintInternal and EndPaintInternal,
 * or with no parent, such requests are only marked in FInvalidated, and the last Unlock(true)
 * sends a marked one. FZoom stays 0 until the first layer is added; until then most view members
 * return an empty or zero result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   The viewer engine behind the bitmap and window viewers: the layer list and its drawing
    ///   order, the coordinate system, the full and the visible extent, zoom (pixels per map unit),
    ///   scale, centre and rotation, the map/screen conversions, locking and invalidation (passed to
    ///   the parent control), busy and hourglass state and the change events.
    ///   The viewport is the map point at the top-left pixel: x = (X - Viewport.X) * Zoom,
    ///   y = (Viewport.Y - Y) * Zoom.
    /// </summary>
    public abstract partial class DRAROVEL_Viewer_Abstract : DRAROVEL_ObjectDisposable, IGIS_Viewer
    {
        /// <summary>Earth radius (WGS 84 semi-major axis) giving metres per radian of a geographic system.</summary>
        internal const double EARTH_RADIUS = 6378137.0;

        /// <summary>Screen pixel size assumed per inch (metres).</summary>
        internal const double INCH = 0.0254;

        /// <summary>
        /// The control that hosts the engine; it supplies the canvas size and PPI and receives the
        /// repaint and hourglass calls. It may be null, and every use checks for that.
        /// </summary>
        protected internal IGIS_ViewerParent FParent;
        /// <summary>
        /// Layers in drawing order: index 0 is drawn first (bottom), and LocateEx walks from the
        /// last index so the top layer wins.
        /// </summary>
        protected internal readonly TObjectList<DRAROVEL_LayerAbstract> FItems = new TObjectList<DRAROVEL_LayerAbstract>( true );
        /// <summary>
        /// Never null: the CS setter and Close replace null with an unknown system. Add takes a
        /// layer's system while this one has neither an EPSG code nor WKT.
        /// </summary>
        protected internal DRAROVEL_CSCoordinateSystem FCS = new DRAROVEL_CSUnknownCoordinateSystem();
        /// <summary>
        /// GisNoWorld marks "no extent". RecalcExtent rebuilds this union of the layer extents, and
        /// zoomForExtent and FullExtent give up while it is still NoWorld.
        /// </summary>
        protected internal DRAROVEL_Extent FExtent = LorlaRel.NDK.__Global.GisNoWorld();
        /// <summary>
        /// When set, Zoom (not ZoomEx) refuses to zoom out beyond this extent, and RestrictedDrag
        /// panning stops at its edges instead of at the full extent.
        /// </summary>
        protected internal DRAROVEL_Extent FRestrictedExtent = LorlaRel.NDK.__Global.GisNoWorld();
        /// <summary>
        /// When set, Draw paints this extent instead of the one computed from the viewport;
        /// StorePaintState and RestorePaintState save and restore it with the view.
        /// </summary>
        protected internal DRAROVEL_Extent FTemporaryVisibleExtent = LorlaRel.NDK.__Global.GisNoWorld();
        /// <summary>
        /// Map coordinates of the top-left pixel. Y grows upward on the map and downward on screen,
        /// hence y = (Viewport.Y - Y) * Zoom.
        /// </summary>
        protected internal DRAROVEL_Point FViewport;
        /// <summary>
        /// The centre last asked for. Reposition re-centres on it after a canvas resize, so the
        /// view keeps its middle and not its corner.
        /// </summary>
        protected internal DRAROVEL_Point FCenterPtg;
        protected internal DRAROVEL_Point FRotationPoint;
        /// <summary>
        /// Pixels per map unit; 0 means no view has been set up yet, and most view members check
        /// for that before dividing by it.
        /// </summary>
        protected internal double FZoom;
        protected internal double FRotationAngle;
        protected internal double FLevel;
        protected internal double FTemporaryScaleInternal;
        /// <summary>
        /// Percent of the visible width and height added on each side to give BigExtent.
        /// </summary>
        protected internal int FBigExtentMargin = 10;
        protected internal int FOverlappedExtentMargin;
        protected internal int FCustomPPI;
        /// <summary>
        /// Percent applied by TwipsToPoints; the FontScale setter turns 0 or negative values back
        /// into 100.
        /// </summary>
        protected internal int FFontScale = 100;
        /// <summary>
        /// Nesting depth of Lock; each Unlock decreases it, and it never goes below 0.
        /// </summary>
        protected internal int FLockCount;
        protected internal int FBusyLevel;
        protected internal int FHourglassLevel;
        /// <summary>
        /// Nesting depth of BeginPaintInternal; while above 0 invalidation is only marked, and at 0
        /// EndPaintInternal drops the mark.
        /// </summary>
        protected internal int FPaintLevel;
        protected internal int FDelayedUpdate;
        protected internal int FProgressiveUpdate;
        protected internal int FSelectionTransparency = 100;
        protected internal int FSelectionWidth = 100;
        protected internal string FBusyText = "";
        protected internal string FProjectName = "";
        protected internal bool FKeepScale;
        protected internal bool FIncrementalPaint;
        protected internal bool FRestrictedDrag;
        protected internal bool FSelectionOutlineOnly;
        protected internal bool FUseAnimations;
        protected internal bool FUseRTree;
        protected internal bool FUponDestroy;
        protected internal bool FInterrupted;
        /// <summary>
        /// Set when a repaint was asked for while it could not be sent; the final Unlock(true)
        /// repaints only when this is set.
        /// </summary>
        protected internal bool FInvalidated;
        protected internal bool FModified;
        /// <summary>
        /// Increased by each change of viewport, zoom, centre or rotation, so that a caller can
        /// compare two ChangeHash values to see whether the view moved in between.
        /// </summary>
        protected internal long FChangeHash;
        protected internal DRAROVEL_Color FColor = DRAROVEL_Color.White;
        protected internal DRAROVEL_Color FSelectionGisColor = DRAROVEL_Color.Red;
        protected internal DRAROVEL_MultiUser FMultiUserMode = DRAROVEL_MultiUser.Default;
        protected internal DRAROVEL_ConfigAbstract FProjectFile;
        protected internal IGIS_Editor FEditor = new DRAROVEL_Editor();
        protected internal readonly hierarchyManager FHierarchy = new hierarchyManager();
        protected internal readonly DRAROVEL_LabelsAreaAbstract FLabelsReg = new DRAROVEL_LabelsAreaAbstract();
        protected internal readonly TStringList FCustomData = new TStringList();
        protected internal readonly List<IGIS_Subscribe> FSubscribers = new List<IGIS_Subscribe>();
        protected internal object FRenderContext;

        /// <summary>Raised when the full extent of the layers changes.</summary>
        public event EventHandler ExtentChangeEvent;

        /// <summary>Raised when the visible extent changes (pan, zoom, resize).</summary>
        public event EventHandler VisibleExtentChangeEvent;

        /// <summary>Raised when the zoom changes.</summary>
        public event EventHandler ZoomChangeEvent;

        /// <summary>Progress of long operations (busy state).</summary>
        public event DRAROVEL_BusyEvent BusyEvent;

        /// <summary>Help requests.</summary>
        public event DRAROVEL_HelpEvent HelpEvent;

        /// <summary>
        /// Only keeps the parent. Zoom stays 0, and no view exists until a layer is added and
        /// FullExtent fits it.
        /// </summary>
        protected DRAROVEL_Viewer_Abstract( IGIS_ViewerParent _parent )
        {
            FParent = _parent;
        }

        protected internal override void doDestroy()
        {
            // Set first, so that repaint requests caused while the layers are being cleared are
            // only marked and do not reach the parent.
            FUponDestroy = true;
            FItems.Clear();
            FSubscribers.Clear();
            FParent = null;
            base.doDestroy();
        }

        #region helpers

        /// <summary>Drawing area width in pixels (the parent's canvas).</summary>
        protected internal int canvasWidth()
        {
            // Without a parent the canvas is 0 pixels wide, which makes zoomForExtent return 0 and
            // keeps the view unset.
            return FParent != null ? FParent.ControlCanvasWidth() : 0;
        }

        protected internal int canvasHeight()
        {
            return FParent != null ? FParent.ControlCanvasHeight() : 0;
        }

        /// <summary>Metres in one map unit of the viewer's coordinate system (1 when unknown).</summary>
        protected internal double metersPerUnit()
        {
            // For a projected system Units.Factor is used directly as metres per map unit, for
            // example 0.3048 for feet.
            var prj = FCS as DRAROVEL_CSProjectedCoordinateSystem;
            if ( prj != null && prj.Units != null && prj.Units.Factor > 0 )
                return prj.Units.Factor;
            // For a geographic system the unit factor is multiplied by the Earth radius. A factor
            // of π/180 gives about 111319 metres per degree.
            var geo = FCS as DRAROVEL_CSGeographicCoordinateSystem;
            if ( geo != null && geo.Units != null && geo.Units.Factor > 0 )
                return geo.Units.Factor * EARTH_RADIUS;
            return 1.0;
        }

        /// <summary>Repaints after a change of how layers show; with no layer nothing shows yet.</summary>
        protected internal void invalidateShown()
        {
            // With no layers there is nothing to draw, so style changes such as Color or FontScale
            // cause no repaint then.
            if ( !IsEmpty ) InvalidateWholeMap();
        }

        protected internal void raiseExtentChange()
        {
            ExtentChangeEvent?.Invoke( this, EventArgs.Empty );
        }

        protected internal void raiseVisibleExtentChange()
        {
            VisibleExtentChangeEvent?.Invoke( this, EventArgs.Empty );
        }

        protected internal void raiseZoomChange()
        {
            ZoomChangeEvent?.Invoke( this, EventArgs.Empty );
        }

        /// <summary>
        ///   Moves the viewport so that _ptg is at the screen centre, keeping the zoom.
        /// </summary>
        protected internal void centerOn( DRAROVEL_Point _ptg )
        {
            // Without a zoom, a pixel distance cannot be turned into map units, so the viewport is
            // left as it is.
            if ( FZoom <= 0 ) return;
            // Half the canvas in map units is subtracted in X and added in Y, because the viewport
            // is the top-left corner. For example, point (1000, 500), canvas 800x600 and zoom 2
            // give viewport (800, 650).
            FViewport = new DRAROVEL_Point( _ptg.X - canvasWidth() / 2.0 / FZoom,
                                            _ptg.Y + canvasHeight() / 2.0 / FZoom );
        }

        /// <summary>Zoom that shows _extent whole in the canvas (0 when either is empty).</summary>
        protected internal double zoomForExtent( DRAROVEL_Extent _extent )
        {
            int w = canvasWidth();
            int h = canvasHeight();
            double ew = _extent.XMax - _extent.XMin;
            double eh = _extent.YMax - _extent.YMin;
            // No canvas or no extent gives 0, which callers treat as "cannot fit" and leave the
            // view alone.
            if ( w <= 0 || h <= 0 || LorlaRel.NDK.__Global.GisIsNoWorld( _extent ) )
                return 0;
            // A single point has no size in either direction, so no zoom can fit it; FullExtent
            // grows it to a unit square before calling here.
            if ( ew <= 0 && eh <= 0 )
                return 0;
            double zx = ew > 0 ? w / ew : double.MaxValue;
            double zy = eh > 0 ? h / eh : double.MaxValue;
            // The smaller of the two zooms fits both axes. For example, extent 400x100 on an
            // 800x600 canvas gives zx 2 and zy 6, so the zoom is 2.
            return Math.Min( zx, zy );
        }

        /// <summary>Applies a new zoom about the screen centre and tells the listeners.</summary>
        protected internal void applyZoom( double _zoom, bool _restricted )
        {
            // Zero, negative, NaN and infinite zooms are ignored, so a division by the current
            // zoom elsewhere never sees them.
            if ( _zoom <= 0 || double.IsNaN( _zoom ) || double.IsInfinity( _zoom ) ) return;
            if ( IsEmpty ) return;
            // The centre is read before FZoom changes, because Center depends on the zoom. Before
            // the first zoom the centre of the full extent is used.
            DRAROVEL_Point center = FZoom > 0 ? Center : centerOfExtent( FExtent );
            // The zoom is raised to the one that fits the restricted extent, so the view cannot
            // show more than it. For a 400-unit-wide restricted extent on an 800-pixel canvas,
            // asking for 1 gives 2.
            if ( _restricted && !LorlaRel.NDK.__Global.GisIsNoWorld( FRestrictedExtent ) )
                _zoom = Math.Max( _zoom, zoomForExtent( FRestrictedExtent ) );
            FZoom = _zoom;
            // Re-centring after the new zoom is what makes the zoom happen about the screen centre
            // rather than about the top-left corner.
            centerOn( center );
            FCenterPtg = center;
            FChangeHash++;
            raiseZoomChange();
            raiseVisibleExtentChange();
            InvalidateWholeMap();
        }

        protected internal static DRAROVEL_Point centerOfExtent( DRAROVEL_Extent _ext )
        {
            return new DRAROVEL_Point( ( _ext.XMin + _ext.XMax ) / 2.0, ( _ext.YMin + _ext.YMax ) / 2.0 );
        }

        #endregion

        #region properties

        public DRAROVEL_Extent BigExtent
        {
            get
            {
                DRAROVEL_Extent ext = VisibleExtent;
                if ( LorlaRel.NDK.__Global.GisIsNoWorld( ext ) ) return ext;
                // The margin is a percentage of the visible size. A visible extent 400 units wide
                // with a margin of 10 grows by 40 units on each side.
                double dx = ( ext.XMax - ext.XMin ) * FBigExtentMargin / 100.0;
                double dy = ( ext.YMax - ext.YMin ) * FBigExtentMargin / 100.0;
                return new DRAROVEL_Extent( ext.XMin - dx, ext.YMin - dy, ext.XMax + dx, ext.YMax + dy );
            }
        }

        public int BigExtentMargin { get { return FBigExtentMargin; } set { FBigExtentMargin = value; } }

        public bool KeepScale { get { return FKeepScale; } set { FKeepScale = value; } }

        public int BusyLevel { get { return FBusyLevel; } }

        public string BusyText { get { return FBusyText; } }

        /// <summary>Map point at the centre of the canvas.</summary>
        public DRAROVEL_Point Center
        {
            get
            {
                // Before the first zoom the centre of the full extent is returned, which is also
                // what applyZoom starts from.
                if ( FZoom <= 0 ) return centerOfExtent( FExtent );
                // The inverse of centerOn: half the canvas in map units to the right of and below
                // the top-left point.
                return new DRAROVEL_Point( FViewport.X + canvasWidth() / 2.0 / FZoom,
                                           FViewport.Y - canvasHeight() / 2.0 / FZoom );
            }
            set
            {
                // With no layer the centre is not stored at all, so a centre set before Add is
                // lost once the first layer calls FullExtent.
                if ( IsEmpty ) return;
                centerOn( value );
                FCenterPtg = value;
                FChangeHash++;
                raiseVisibleExtentChange();
                InvalidateWholeMap();
            }
        }

        /// <summary>The centre point asked for last (kept while scrolling).</summary>
        public DRAROVEL_Point CenterPtg
        {
            get { return FCenterPtg; }
            set { FCenterPtg = value; }
        }

        public DRAROVEL_Color Color { get { return FColor; } set { FColor = value; invalidateShown(); } }

        /// <summary>Copyright notes of the layers, one a line.</summary>
        public string Copyright
        {
            get
            {
                var sb = new System.Text.StringBuilder();
                foreach ( DRAROVEL_LayerAbstract la in FItems )
                {
                    // Only layers of type DRAROVEL_Layer contribute; layers without FileInfo are
                    // skipped, so there is no empty line.
                    var l = la as DRAROVEL_Layer;
                    if ( l == null || string.IsNullOrEmpty( l.FileInfo ) ) continue;
                    if ( sb.Length > 0 ) sb.Append( "\r\n" );
                    sb.Append( l.FileInfo );
                }
                return sb.ToString();
            }
        }

        public string FileCopyrights { get { return Copyright; } }

        public DRAROVEL_CSCoordinateSystem CS
        {
            get { return FCS; }
            set
            {
                // A null coordinate system becomes an unknown one, so FCS can always be read
                // without a null check.
                FCS = value ?? new DRAROVEL_CSUnknownCoordinateSystem();
                // The full extent is recomputed after a change of coordinate system; RecalcExtent
                // raises ExtentChangeEvent if the union changed.
                RecalcExtent();
                invalidateShown();
            }
        }

        public int CustomPPI { get { return FCustomPPI; } set { FCustomPPI = value; invalidateShown(); } }

        public TStringList CustomData { get { return FCustomData; } }

        public IGIS_Editor Editor { get { return FEditor; } set { FEditor = value; } }

        /// <summary>Full extent of the layers.</summary>
        public DRAROVEL_Extent Extent { get { return FExtent; } }

        public int FontScale { get { return FFontScale; } set { FFontScale = value > 0 ? value : 100; invalidateShown(); } }

        /// <summary>Extent of the drawing area at full extent zoom.</summary>
        public DRAROVEL_Extent FullDrawExtent
        {
            get
            {
                // The zoom that fits the full extent; where it is 0 (no canvas or no extent) the
                // full extent itself is returned.
                double z = FullExtentZoom();
                if ( z <= 0 ) return FExtent;
                DRAROVEL_Point c = centerOfExtent( FExtent );
                // Half the canvas in map units at that zoom, centred on the full extent. The
                // result has the canvas's proportions and holds the whole extent.
                double hw = canvasWidth() / 2.0 / z, hh = canvasHeight() / 2.0 / z;
                return new DRAROVEL_Extent( c.X - hw, c.Y - hh, c.X + hw, c.Y + hh );
            }
        }

        public IGIS_HierarchyManager Hierarchy { get { return FHierarchy; } }

        public bool IncrementalPaint { get { return FIncrementalPaint; } set { FIncrementalPaint = value; } }

        public bool InPaint { get { return FPaintLevel > 0; } }

        public bool IsBusy { get { return FBusyLevel > 0; } }

        /// <summary>True while there is no layer to show.</summary>
        public bool IsEmpty { get { return FItems.Count == 0; } }

        public bool IsLocked { get { return FLockCount > 0; } }

        /// <summary>True when the visible extent shows the top-left corner of the full extent.</summary>
        public bool IsTopmost
        {
            get
            {
                if ( IsEmpty ) return true;
                // The viewport at or above the top edge and at or left of the left edge of the
                // full extent counts as topmost.
                return FViewport.Y >= FExtent.YMax && FViewport.X <= FExtent.XMin;
            }
        }

        /// <summary>The layers, bottom first (drawing order).</summary>
        public TObjectList<DRAROVEL_LayerAbstract> Items { get { return FItems; } }

        public DRAROVEL_LabelsAreaAbstract LabelsReg { get { return FLabelsReg; } }

        public double Level { get { return FLevel; } set { FLevel = value; } }

        public DRAROVEL_MultiUser MultiUserMode { get { return FMultiUserMode; } set { FMultiUserMode = value; } }

        public int OverlappedExtentMargin { get { return FOverlappedExtentMargin; } set { FOverlappedExtentMargin = value; } }

        /// <summary>Resolution used to draw: the custom one when set, else the system's (the parent's screen).</summary>
        public int PPI
        {
            get
            {
                // A positive CustomPPI wins; 0 or negative falls back to SystemPPI.
                if ( FCustomPPI > 0 ) return FCustomPPI;
                return SystemPPI;
            }
        }

        public DRAROVEL_ConfigAbstract ProjectFile { get { return FProjectFile; } set { FProjectFile = value; } }

        public string ProjectName { get { return FProjectName; } }

        public int DelayedUpdate { get { return FDelayedUpdate; } set { FDelayedUpdate = value; } }

        public int ProgressiveUpdate { get { return FProgressiveUpdate; } set { FProgressiveUpdate = value; } }

        public bool RestrictedDrag { get { return FRestrictedDrag; } set { FRestrictedDrag = value; } }

        public DRAROVEL_Extent RestrictedExtent { get { return FRestrictedExtent; } set { FRestrictedExtent = value; } }

        /// <summary>Map rotation about RotationPoint, radians.</summary>
        public double RotationAngle
        {
            get { return FRotationAngle; }
            set { FRotationAngle = value; FChangeHash++; invalidateShown(); }
        }

        public DRAROVEL_Point RotationPoint
        {
            get { return FRotationPoint; }
            set { FRotationPoint = value; FChangeHash++; invalidateShown(); }
        }

        /// <summary>
        ///   Map scale as a fraction (1:5000 is 0.0002): one screen pixel (1/PPI inch) over the
        ///   ground length it shows.
        /// </summary>
        public double ScaleAsFloat
        {
            get
            {
                // Without a zoom there is no scale, and ScaleAsText then returns "".
                if ( FZoom <= 0 ) return 0;
                // Zoom in pixels per unit times inch per pixel over metres per unit gives a
                // fraction. At zoom 0.7559, 96 PPI and 1 metre per unit: 0.7559 × 0.0254 / 96 =
                // 0.0002, that is 1:5000.
                return FZoom * INCH / ( PPI * metersPerUnit() );
            }
            set
            {
                if ( value <= 0 ) return;
                // Solves the getter for the zoom. For 1:5000 at 96 PPI in metres: 0.0002 × 96 /
                // 0.0254 ≈ 0.7559. The restricted extent is not applied here (false).
                applyZoom( value * PPI * metersPerUnit() / INCH, false );
            }
        }

        /// <summary>Scale as "1:N", N rounded to a whole number; set from "1:N" or "N".</summary>
        public string ScaleAsText
        {
            get
            {
                double s = ScaleAsFloat;
                if ( s <= 0 ) return "";
                // 0.0002 gives 1/0.0002 = 5000 and the text "1:5000"; the rounding keeps awkward
                // fractions to a whole denominator.
                return "1:" + Math.Round( 1.0 / s, MidpointRounding.AwayFromZero ).ToString( "0", CultureInfo.InvariantCulture );
            }
            set
            {
                // Spaces are removed first, so "1 : 5 000" reads as "1:5000". Numbers are parsed
                // with the invariant culture, so the decimal separator is '.'.
                string txt = ( value ?? "" ).Replace( " ", "" );
                int i = txt.IndexOf( ':' );
                // Without a colon the numerator stays 1, so "5000" means 1:5000.
                double num = 1, den;
                if ( i >= 0 )
                {
                    if ( !double.TryParse( txt.Substring( 0, i ), NumberStyles.Float, CultureInfo.InvariantCulture, out num ) )
                        throw new EGIS_Exception( "Wrong scale: " + value );
                    txt = txt.Substring( i + 1 );
                }
                // A missing, zero or negative numerator or denominator throws, so ScaleAsFloat
                // only ever receives a positive value.
                if ( !double.TryParse( txt, NumberStyles.Float, CultureInfo.InvariantCulture, out den ) || den <= 0 || num <= 0 )
                    throw new EGIS_Exception( "Wrong scale: " + value );
                // "1:5000" gives 0.0002 and "2:1" gives 2; the zoom then follows from
                // ScaleAsFloat.
                ScaleAsFloat = num / den;
            }
        }

        public DRAROVEL_Color SelectionGisColor { get { return FSelectionGisColor; } set { FSelectionGisColor = value; } }

        public bool SelectionOutlineOnly { get { return FSelectionOutlineOnly; } set { FSelectionOutlineOnly = value; } }

        public int SelectionTransparency { get { return FSelectionTransparency; } set { FSelectionTransparency = value; } }

        public int SelectionWidth { get { return FSelectionWidth; } set { FSelectionWidth = value; } }

        public int SystemPPI
        {
            get
            {
                int ppi = FParent != null ? FParent.ControlSystemPPI() : 0;
                // 96 is used when there is no parent or the parent reports no positive value.
                return ppi > 0 ? ppi : 96;
            }
        }

        public IGIS_ViewerParent ViewerParent { get { return FParent; } }

        /// <summary>Map point at the top-left pixel.</summary>
        public DRAROVEL_Point Viewport
        {
            get { return FViewport; }
            set
            {
                // The value is taken as it is, without RestrictedDrag clamping, unlike SetViewport
                // and MoveViewportEx.
                FViewport = value;
                FChangeHash++;
                raiseVisibleExtentChange();
                InvalidateWholeMap();
            }
        }

        /// <summary>
        ///   The part of the map the canvas shows. Setting it zooms so that the whole extent fits
        ///   and centres on it.
        /// </summary>
        public DRAROVEL_Extent VisibleExtent
        {
            get
            {
                // With no zoom, NoWorld is returned, so GisIsCommonExtent with it makes
                // InvalidateExtent do nothing and LocateEx's visible filter drop every shape.
                if ( FZoom <= 0 ) return LorlaRel.NDK.__Global.GisNoWorld();
                // The canvas converted to map units below and to the right of the viewport. With
                // viewport (800, 650), zoom 2 and canvas 800x600 this is 800..1200 by 350..650.
                return new DRAROVEL_Extent( FViewport.X, FViewport.Y - canvasHeight() / FZoom,
                                            FViewport.X + canvasWidth() / FZoom, FViewport.Y );
            }
            set
            {
                // The extent is fitted whole, so on a canvas of other proportions more is shown
                // along one axis than was asked for. An extent that cannot be fitted leaves the
                // view unchanged.
                double z = zoomForExtent( value );
                if ( z <= 0 ) return;
                DRAROVEL_Point c = centerOfExtent( value );
                // FZoom is set directly here, so RestrictedExtent does not limit a zoom set
                // through VisibleExtent.
                FZoom = z;
                centerOn( c );
                FCenterPtg = c;
                FChangeHash++;
                raiseZoomChange();
                raiseVisibleExtentChange();
                InvalidateWholeMap();
            }
        }

        public bool UseAnimations { get { return FUseAnimations; } set { FUseAnimations = value; } }

        public bool UseRTree { get { return FUseRTree; } set { FUseRTree = value; } }

        /// <summary>Pixels per map unit; a new zoom keeps the centre and respects RestrictedExtent.</summary>
        public double Zoom { get { return FZoom; } set { applyZoom( value, true ); } }

        /// <summary>Zoom set without the restricted extent.</summary>
        public double ZoomEx { get { return FZoom; } set { applyZoom( value, false ); } }

        public bool UponDestroy { get { return FUponDestroy; } }

        public double TemporaryScaleInternal { get { return FTemporaryScaleInternal; } set { FTemporaryScaleInternal = value; } }

        public DRAROVEL_Extent TemporaryVisibleExtent { get { return FTemporaryVisibleExtent; } set { FTemporaryVisibleExtent = value; } }

        #endregion

        #region subscribers and events

        public long ChangeHash()
        {
            return FChangeHash;
        }

        public void Subscribe( IGIS_Subscribe _control )
        {
            // Null and repeated subscriptions are ignored, so each control gets each notification
            // once.
            if ( _control != null && !FSubscribers.Contains( _control ) ) FSubscribers.Add( _control );
        }

        public void UnSubscribe( IGIS_Subscribe _control )
        {
            FSubscribers.Remove( _control );
        }

        public void NotifySubscribers( int _event, object _context )
        {
            // A copy is walked, so a subscriber may unsubscribe or subscribe inside its own
            // callback without breaking the loop.
            foreach ( IGIS_Subscribe s in FSubscribers.ToArray() )
                s.SubscribedEvent( this, _event, _context );
        }

        /// <summary>True when the exception was handled (reported) and painting may go on.</summary>
        public bool NotifyPaintException( string _message, Exception _exception )
        {
            // With a PaintExceptionEvent handler its Handled flag decides the result; without
            // Handled set, false is returned.
            if ( PaintExceptionEvent != null )
            {
                var pe = new DRAROVEL_PaintExceptionEventArgs( _message, _exception );
                PaintExceptionEvent( this, pe );
                return pe.Handled;
            }
            if ( BusyEvent == null && HelpEvent == null ) return false;
            var e = new DRAROVEL_BusyEventArgs( -1, -1 );
            RaiseBusyEvent( this, e );
            return true;
        }

        public void RaiseBusyEvent( object _sender, DRAROVEL_BusyEventArgs _e )
        {
            BusyEvent?.Invoke( _sender, _e );
        }

        public void RaiseHelpEvent( object _sender, DRAROVEL_HelpEventArgs _e )
        {
            HelpEvent?.Invoke( _sender, _e );
        }

        public DRAROVEL_BusyEvent AssignedBusyEvent()
        {
            return BusyEvent;
        }

        public DRAROVEL_HelpEvent AssignedHelpEvent()
        {
            return HelpEvent;
        }

        #endregion

        #region locking, busy, hourglass

        /// <summary>Holds invalidation until the matching Unlock.</summary>
        public void Lock()
        {
            // Locks nest; each Lock needs its own Unlock before repaints reach the parent again.
            FLockCount++;
        }

        public void Unlock()
        {
            Unlock( true );
        }

        /// <summary>Ends a Lock; at the last one, _redraw repaints what was invalidated meanwhile.</summary>
        public void Unlock( bool _redraw )
        {
            // Extra Unlock calls are ignored, so the count never goes negative.
            if ( FLockCount > 0 ) FLockCount--;
            // Only the last Unlock repaints, and only when something was invalidated while locked.
            // Unlock(false) leaves FInvalidated set, and a later InvalidateWholeMap sends it.
            if ( FLockCount == 0 && _redraw && FInvalidated )
                InvalidateWholeMap();
        }

        public void Interrupt()
        {
            // The flag is sticky: it stays set until HourglassRestart or the start of the next
            // Draw clears it.
            FInterrupted = true;
        }

        public bool HourglassActive()
        {
            return FHourglassLevel > 0;
        }

        public void HourglassPrepare()
        {
            // Only the first nested HourglassPrepare shows the hourglass; deeper levels just
            // count.
            if ( FHourglassLevel == 0 && FParent != null ) FParent.ControlHourglassShow();
            FHourglassLevel++;
        }

        public void HourglassRelease()
        {
            // An extra release is ignored, so the hourglass is hidden exactly when the level
            // returns to 0.
            if ( FHourglassLevel <= 0 ) return;
            FHourglassLevel--;
            if ( FHourglassLevel == 0 && FParent != null ) FParent.ControlHourglassHide();
        }

        /// <summary>True when the user asked to stop (Interrupt or the parent).</summary>
        public bool HourglassShake()
        {
            bool abort = FInterrupted;
            // The parent is asked only while an hourglass is active; an Interrupt already made is
            // kept either way.
            if ( FParent != null && FHourglassLevel > 0 ) abort = FParent.ControlHourglassShake() || abort;
            return abort;
        }

        public void HourglassRestart()
        {
            FInterrupted = false;
        }

        public void BusyPrepare( object _sender, string _text )
        {
            // Busy states nest; BusyText is replaced by the newest text and cleared only when the
            // last level is released.
            FBusyLevel++;
            FBusyText = _text ?? "";
            RaiseBusyEvent( _sender, new DRAROVEL_BusyEventArgs( -1, 0 ) );
        }

        public void BusyRelease( object _sender )
        {
            if ( FBusyLevel > 0 ) FBusyLevel--;
            if ( FBusyLevel == 0 ) FBusyText = "";
            RaiseBusyEvent( _sender, new DRAROVEL_BusyEventArgs( -1, -1 ) );
        }

        /// <summary>Reports progress _pos of _end; _abort is set when a listener or Interrupt asks to stop.</summary>
        public void BusyShake( object _sender, long _pos, long _end, ref bool _abort )
        {
            var e = new DRAROVEL_BusyEventArgs( _pos, _end );
            RaiseBusyEvent( _sender, e );
            // Once _abort is true it stays true. A listener's Abort or an earlier Interrupt can
            // set it, but nothing here resets it.
            _abort = _abort || e.Abort || FInterrupted;
        }

        public void WaitForBackgroundProcesses()
        {
        }

        /// <summary>Runs _proc once the viewer is not busy (at once: work here is synchronous).</summary>
        public void WaitForNotBusy( object _sender, DRAROVEL_WaitForNotBusyProc _proc )
        {
            _proc?.Invoke( _sender );
        }

        #endregion

        #region painting

        public object StorePaintState()
        {
            // The four values are boxed in this order, and RestorePaintState reads them back by
            // position, so both methods must keep the same order.
            return new object[] { FViewport, FZoom, FRotationAngle, FTemporaryVisibleExtent };
        }

        public void RestorePaintState( ref object _state )
        {
            // Anything other than an object array is ignored. Null is written back after a
            // restore, so a second restore with the same variable does nothing.
            var st = _state as object[];
            if ( st == null ) return;
            // Fields are written directly: no change events, ChangeHash bump or repaint follow a
            // restore.
            FViewport = (DRAROVEL_Point)st[ 0 ];
            FZoom = (double)st[ 1 ];
            FRotationAngle = (double)st[ 2 ];
            FTemporaryVisibleExtent = (DRAROVEL_Extent)st[ 3 ];
            _state = null;
        }

        public void BeginPaintInternal()
        {
            FPaintLevel++;
        }

        public void EndPaintInternal()
        {
            if ( FPaintLevel > 0 ) FPaintLevel--;
            // Leaving the outermost paint drops any invalidation marked during it, because that
            // paint already covers it.
            if ( FPaintLevel == 0 ) FInvalidated = false;
        }

        public bool SynchronizePaint( bool _interrupt )
        {
            // An interrupt request is recorded before the parent is asked to synchronize; without
            // a parent the result is true.
            if ( _interrupt ) Interrupt();
            return FParent == null || FParent.ControlUpdateSynchronize( _interrupt );
        }

        public object GetRenderContext()
        {
            return FRenderContext;
        }

        /// <summary>
        ///   Draws the layers bottom first through _renderer: each visible layer is given the
        ///   renderer and draws what lies in the visible extent.
        /// </summary>
        public void Draw( object _renderer, DRAROVEL_DrawMode _mode )
        {
            // Nothing is drawn before the first zoom or with no layers, and subscribers get no
            // EVENT_PAINTED then.
            if ( IsEmpty || FZoom <= 0 ) return;
            // A set TemporaryVisibleExtent overrides the extent derived from the viewport, so a
            // paint state prepared for printing or exporting can be drawn.
            DRAROVEL_Extent ext = LorlaRel.NDK.__Global.GisIsNoWorld( FTemporaryVisibleExtent ) ? VisibleExtent : FTemporaryVisibleExtent;
            // An Interrupt made before this Draw is forgotten; only one made while the layers draw
            // stops the loop.
            FInterrupted = false;
            // A copy is walked, so layers added or deleted from inside a layer's drawing do not
            // break the loop.
            foreach ( DRAROVEL_LayerAbstract la in FItems.ToArray() )
            {
                if ( FInterrupted ) break;
                if ( la == null || !la.Active ) continue;
                // The renderer is lent to the layer only for its own DrawEx and taken back in
                // finally, even when drawing throws.
                la.Renderer = _renderer;
                try
                {
                    la.DrawEx( ext );
                }
                finally
                {
                    la.Renderer = null;
                }
            }
            // Subscribers get EVENT_PAINTED with the renderer as context after the loop, also when
            // it stopped early on an interrupt.
            NotifySubscribers( DRAROVEL_Viewer_Abstract.EVENT_PAINTED, _renderer );
        }

        /// <summary>Subscriber event sent after each Draw.</summary>
        public const int EVENT_PAINTED = 1;

        public bool GetGrid( DRAROVEL_Extent _extent, float[][] _grid )
        {
            return false;
        }

        #endregion

        #region parent and layers

        public IGIS_ViewerParent ReParent( IGIS_ViewerParent _parent )
        {
            // The old parent is returned so that a caller can put it back after drawing into
            // another parent.
            IGIS_ViewerParent old = FParent;
            FParent = _parent;
            return old;
        }

        /// <summary>Hands _layer this viewer (for drawing and busy reports) without listing it.</summary>
        public IGIS_Viewer AttachLayer( DRAROVEL_LayerAbstract _layer )
        {
            var l = _layer as DRAROVEL_Layer;
            // The previous viewer is returned; for a layer that is not a DRAROVEL_Layer nothing is
            // attached and null comes back.
            IGIS_Viewer old = l?.Viewer?.Ref;
            if ( l != null ) l.Viewer = new DRAROVEL_ViewerRef( this );
            return old;
        }

        /// <summary>
        ///   Adds _layer on top of the others: opens it, gives it this viewer, takes its
        ///   coordinate system when the viewer has none yet, and the first layer shows the full
        ///   extent. A name already listed is refused.
        /// </summary>
        public void Add( DRAROVEL_LayerAbstract _layer )
        {
            // A null layer is ignored without an exception.
            if ( _layer == null ) return;
            var l = _layer as DRAROVEL_Layer;
            if ( l != null )
            {
                // The check is case-insensitive through Get, so "Roads" and "roads" cannot both be
                // listed. Layers without a name are never checked.
                if ( !string.IsNullOrEmpty( l.Name ) && Get( l.Name ) != null )
                    throw new EGIS_Exception( "Layer exists: " + l.Name );
                // The viewer is set before Open so that the layer can use it (busy reports,
                // coordinate system) while it opens.
                l.Viewer = new DRAROVEL_ViewerRef( this );
                l.Open();
                // The first layer with a coordinate system sets the viewer's one while the viewer
                // has neither an EPSG code nor WKT; later layers keep theirs.
                if ( FCS.EPSG <= 0 && string.IsNullOrEmpty( FCS.WKT ) && l.CS != null )
                    FCS = l.CS;
            }
            // Read before the layer is listed, because IsEmpty is false afterwards.
            bool wasEmpty = IsEmpty;
            FItems.Add( _layer );
            FModified = true;
            // Layers that are not DRAROVEL_Layer are listed without a LayerAddEvent.
            if ( l != null ) LayerAddEvent?.Invoke( this, new DRAROVEL_LayerEventArgs( l ) );
            RecalcExtent();
            // The first layer sets up the view with FullExtent; later layers leave the view where
            // it is and only repaint.
            if ( wasEmpty )
                FullExtent();
            else
                InvalidateWholeMap();
        }

        /// <summary>The layer named _name (case does not matter), or null.</summary>
        public DRAROVEL_LayerAbstract Get( string _name )
        {
            foreach ( DRAROVEL_LayerAbstract la in FItems )
            {
                var l = la as DRAROVEL_Layer;
                // The first match in drawing order is returned; layers that are not DRAROVEL_Layer
                // have no name and never match.
                if ( l != null && string.Equals( l.Name, _name, StringComparison.OrdinalIgnoreCase ) )
                    return la;
            }
            return null;
        }

        /// <summary>Removes and frees the layer named _name.</summary>
        public void Delete( string _name )
        {
            DRAROVEL_LayerAbstract la = Get( _name );
            // An unknown name is ignored without an exception.
            if ( la == null ) return;
            // The event comes before removal, so handlers still find the layer listed and can read
            // it.
            if ( la is DRAROVEL_Layer dl ) LayerDeleteEvent?.Invoke( this, new DRAROVEL_LayerEventArgs( dl ) );
            // The layer leaves the list before it is disposed, so no Draw or Locate that runs
            // later sees a freed layer.
            FItems.Remove( la );
            ( la as IDisposable )?.Dispose();
            FModified = true;
            RecalcExtent();
            InvalidateWholeMap();
        }

        /// <summary>Lists every layer not yet in the hierarchy in its root group.</summary>
        public void AddHierarchy()
        {
            foreach ( DRAROVEL_LayerAbstract la in FItems )
            {
                var l = la as DRAROVEL_Layer;
                // AddLayer skips layers already in the hierarchy, so calling this again only adds
                // new ones.
                if ( l != null ) FHierarchy.AddLayer( l );
            }
        }

        #endregion

        #region project

        /// <summary>Opens a project or a single layer file.</summary>
        public void Open( string _path )
        {
            Open( _path, false );
        }

        public void Open( string _path, bool _strict )
        {
            OpenEx( null, _path, _strict );
        }

        public void OpenEx( DRAROVEL_ConfigAbstract _configFile, string _path )
        {
            OpenEx( _configFile, _path, false );
        }

        /// <summary>
        ///   Closes what is open, then opens _path as a layer: GeoJSON (.json, .geojson), the
        ///   format this library reads. No project reader is part of it, so other files are refused.
        /// </summary>
        public void OpenEx( DRAROVEL_ConfigAbstract _configFile, string _path, bool _strict )
        {
            // Closing comes first, so even a refused file leaves the viewer empty, with its
            // project forgotten.
            Close();
            FProjectFile = _configFile;
            // The extension is compared in lower case, so ".GeoJSON" is accepted as well; a null
            // path gives an empty extension and is refused.
            string ext = System.IO.Path.GetExtension( _path ?? "" ).ToLowerInvariant();
            if ( ext != ".json" && ext != ".geojson" )
                throw new EGIS_Exception( "Unknown layer format: " + _path );
            DRAROVEL_Layer l = new DRAROVEL_LayerJSON();
            // The layer is named after the file without its extension, so "roads.geojson" becomes
            // "roads", and Add refuses a second layer with that name.
            l.Name = System.IO.Path.GetFileNameWithoutExtension( _path );
            l.Path = _path;
            FProjectName = _path;
            // Add opens the layer and, as the first one, fits the view to it; ProjectOpenEvent
            // follows only after that succeeds.
            Add( l );
            ProjectOpenEvent?.Invoke( this, EventArgs.Empty );
        }

        /// <summary>Removes and frees all layers and forgets the project.</summary>
        public void Close()
        {
            // The lock keeps the clearing steps from each asking the parent to repaint; one
            // repaint follows after Unlock.
            Lock();
            try
            {
                FItems.Clear();
                FHierarchy.Clear();
                FExtent = LorlaRel.NDK.__Global.GisNoWorld();
                // Zoom 0 and the origin viewport put the view back into its unset state, as after
                // construction.
                FZoom = 0;
                FViewport = new DRAROVEL_Point( 0, 0 );
                FCS = new DRAROVEL_CSUnknownCoordinateSystem();
                FProjectName = "";
                FProjectFile = null;
                FModified = false;
            }
            finally
            {
                // Unlock(false) sends no repaint from inside; the explicit event and
                // InvalidateWholeMap below do that once.
                Unlock( false );
            }
            raiseExtentChange();
            InvalidateWholeMap();
            ProjectCloseEvent?.Invoke( this, EventArgs.Empty );
        }

        public void ReadConfig()
        {
        }

        public void RereadConfig()
        {
            ReadConfig();
        }

        public void WriteConfig()
        {
        }

        public void RevertAll()
        {
            FModified = false;
        }

        public void SaveProject()
        {
            SaveProject( true );
        }

        public void SaveProject( bool _relativepath )
        {
            // Saves under the current project name and file; no project writer runs, so this only
            // saves layer data and clears the modified flag.
            SaveProjectAsEx( FProjectFile, FProjectName, _relativepath );
        }

        public void SaveProjectAs( string _path )
        {
            SaveProjectAs( _path, true );
        }

        public void SaveProjectAs( string _path, bool _relativepath )
        {
            SaveProjectAsEx( FProjectFile, _path, _relativepath );
        }

        public void SaveProjectAsEx( DRAROVEL_ConfigAbstract _configFile, string _path )
        {
            SaveProjectAsEx( _configFile, _path, true );
        }

        /// <summary>Saves the layers' data; no project writer is part of this library.</summary>
        public void SaveProjectAsEx( DRAROVEL_ConfigAbstract _configFile, string _path, bool _relativepath )
        {
            FProjectFile = _configFile;
            // The given path becomes the project name even though no project file is written.
            FProjectName = _path ?? "";
            SaveData();
            FModified = false;
        }

        public void SaveData()
        {
            foreach ( DRAROVEL_LayerAbstract la in FItems )
            {
                var l = la as DRAROVEL_Layer;
                // Only layers that report unsaved changes are saved.
                if ( l != null && l.MustSave() ) l.SaveData();
            }
        }

        public void SaveAll()
        {
            SaveProject();
        }

        public bool MustSave()
        {
            // A change to the layer list counts on its own; otherwise any layer with unsaved
            // changes makes the viewer need saving.
            if ( FModified ) return true;
            foreach ( DRAROVEL_LayerAbstract la in FItems )
            {
                var l = la as DRAROVEL_Layer;
                if ( l != null && l.MustSave() ) return true;
            }
            return false;
        }

        public void MarkModified()
        {
            FModified = true;
        }

        #endregion

        #region extent and invalidation

        /// <summary>The full extent becomes the union of the layers' extents.</summary>
        public void RecalcExtent()
        {
            DRAROVEL_Extent ext = LorlaRel.NDK.__Global.GisNoWorld();
            foreach ( DRAROVEL_LayerAbstract la in FItems )
            {
                var l = la as DRAROVEL_Layer;
                if ( l == null ) continue;
                DRAROVEL_Extent le = l.Extent;
                // Layers without an extent are skipped so that they do not add NoWorld to the
                // union.
                if ( LorlaRel.NDK.__Global.GisIsNoWorld( le ) ) continue;
                ext = LorlaRel.NDK.__Global.GisMaxExtent( ext, le );
            }
            // ExtentChangeEvent is raised only when the union actually changed, so calling
            // RecalcExtent repeatedly is quiet.
            bool changed = !LorlaRel.NDK.__Global.GisIsSameExtent( ext, FExtent );
            FExtent = ext;
            if ( changed ) raiseExtentChange();
        }

        /// <summary>Re-reads the canvas size: keeps the centre when the canvas is resized.</summary>
        public void Reposition()
        {
            // No layers or no zoom means there is no view to keep.
            if ( IsEmpty || FZoom <= 0 ) return;
            // The zoom stays the same, so after a resize more or less of the map is shown around
            // the same centre.
            centerOn( FCenterPtg );
            raiseVisibleExtentChange();
            InvalidateWholeMap();
        }

        public void InvalidateExtent( DRAROVEL_Extent _extent )
        {
            InvalidateExtent( _extent, false );
        }

        /// <summary>Repaints when _extent overlaps the visible part.</summary>
        public void InvalidateExtent( DRAROVEL_Extent _extent, bool _deep )
        {
            // Only an extent overlapping the visible one causes a repaint; the repaint is always
            // of the whole map.
            if ( LorlaRel.NDK.__Global.GisIsCommonExtent( _extent, VisibleExtent ) )
                InvalidateWholeMap();
        }

        /// <summary>Asks the parent to repaint the map; while locked (or painting) it is only marked.</summary>
        public void InvalidateWholeMap()
        {
            // While locked, during a paint, without a parent or while being destroyed, the request
            // is only remembered in FInvalidated.
            if ( FLockCount > 0 || FPaintLevel > 0 || FParent == null || FUponDestroy )
            {
                FInvalidated = true;
                return;
            }
            // The mark is cleared before the parent is called, because this request covers any
            // earlier one.
            FInvalidated = false;
            FParent.ControlUpdateWholeMap();
        }

        public void InvalidateTopmost()
        {
            // The same gate as InvalidateWholeMap, but a remembered request is later sent as a
            // whole-map repaint.
            if ( FLockCount > 0 || FPaintLevel > 0 || FParent == null ) { FInvalidated = true; return; }
            FParent.ControlUpdateTopmost();
        }

        public void InvalidateBasemap()
        {
            if ( FLockCount > 0 || FPaintLevel > 0 || FParent == null ) { FInvalidated = true; return; }
            FParent.ControlUpdateBasemap();
        }

        public void InvalidateSelection()
        {
            if ( FLockCount > 0 || FPaintLevel > 0 || FParent == null ) { FInvalidated = true; return; }
            FParent.ControlUpdateSelection();
        }

        public void InvalidateEditor( bool _final )
        {
            if ( FLockCount > 0 || FPaintLevel > 0 || FParent == null ) { FInvalidated = true; return; }
            FParent.ControlUpdateEditor( _final );
        }

        /// <summary>The zoom that shows the whole full extent.</summary>
        public double FullExtentZoom()
        {
            return zoomForExtent( FExtent );
        }

        /// <summary>Shows the full extent of the layers.</summary>
        public void FullExtent()
        {
            if ( IsEmpty ) return;
            RecalcExtent();
            if ( LorlaRel.NDK.__Global.GisIsNoWorld( FExtent ) ) return;
            DRAROVEL_Extent ext = FExtent;
            // An extent of one point has no size, so zoomForExtent could not fit it. A point at
            // (10, 20) becomes 9.5..10.5 by 19.5..20.5.
            if ( ext.XMax - ext.XMin <= 0 && ext.YMax - ext.YMin <= 0 )
            {
                // A single point: a unit square about it.
                ext = new DRAROVEL_Extent( ext.XMin - 0.5, ext.YMin - 0.5, ext.XMax + 0.5, ext.YMax + 0.5 );
            }
            // Through the VisibleExtent setter, so the view fits and centres and the zoom and
            // extent events are raised.
            VisibleExtent = ext;
        }

        #endregion

        #region locating

        public DRAROVEL_ShapeAbstract Locate( DRAROVEL_Point _ptg, double _prec )
        {
            return Locate( _ptg, _prec, true );
        }

        /// <summary>The top-most shape within _prec map units of _ptg.</summary>
        public DRAROVEL_ShapeAbstract Locate( DRAROVEL_Point _ptg, double _prec, bool _visible )
        {
            TObjectList<DRAROVEL_ShapeAbstract> lst = LocateEx( _ptg, _prec, _visible );
            // LocateEx lists the top layer first, so the first entry is the top-most hit.
            return lst.Count > 0 ? lst[ 0 ] : null;
        }

        /// <summary>As above with the point and the precision in pixels.</summary>
        public DRAROVEL_ShapeAbstract Locate( Point _pt, int _prec )
        {
            if ( FZoom <= 0 ) return null;
            // The pixel precision is turned into map units by dividing by the zoom; 5 pixels at
            // zoom 2 are 2.5 units.
            return Locate( ScreenToMap( _pt ), _prec / FZoom, true );
        }

        /// <summary>
        ///   The shapes whose extent, grown by _prec, holds _ptg: top layer first, then by shape
        ///   order. _visible skips shapes outside the visible extent.
        /// </summary>
        public TObjectList<DRAROVEL_ShapeAbstract> LocateEx( DRAROVEL_Point _ptg, double _prec, bool _visible )
        {
            // The list is created with false, for a result that only refers to shapes the layers
            // keep.
            var res = new TObjectList<DRAROVEL_ShapeAbstract>( false );
            // A square of half-side _prec around the point; a shape counts when its bounding
            // extent touches it, not its exact geometry.
            var probe = new DRAROVEL_Extent( _ptg.X - _prec, _ptg.Y - _prec, _ptg.X + _prec, _ptg.Y + _prec );
            DRAROVEL_Extent vis = VisibleExtent;
            // Walking from the last index puts shapes of the top layer first; only active vector
            // layers are searched.
            for ( int i = FItems.Count - 1; i >= 0; i-- )
            {
                var lv = FItems[ i ] as DRAROVEL_LayerVector;
                if ( lv == null || !lv.Active ) continue;
                foreach ( DRAROVEL_Shape shp in lv.Items )
                {
                    // Shapes marked deleted are skipped, so they cannot be picked.
                    if ( shp == null || shp.IsDeleted ) continue;
                    DRAROVEL_Extent se = shp.Extent;
                    if ( !LorlaRel.NDK.__Global.GisIsCommonExtent( se, probe ) ) continue;
                    if ( _visible && !LorlaRel.NDK.__Global.GisIsCommonExtent( se, vis ) ) continue;
                    res.Add( shp );
                }
            }
            return res;
        }

        #endregion

        #region conversions

        /// <summary>_ptg rotated by RotationAngle about RotationPoint (map to view orientation).</summary>
        public DRAROVEL_Point RotatedPoint( DRAROVEL_Point _ptg )
        {
            // With no rotation the point comes back unchanged and no sine or cosine is computed.
            if ( FRotationAngle == 0 ) return _ptg;
            double s = Math.Sin( FRotationAngle ), c = Math.Cos( FRotationAngle );
            double dx = _ptg.X - FRotationPoint.X, dy = _ptg.Y - FRotationPoint.Y;
            // A standard rotation by the angle about RotationPoint. With angle π/2 and
            // RotationPoint (0, 0), (1, 0) becomes (0, 1).
            return new DRAROVEL_Point( FRotationPoint.X + dx * c - dy * s, FRotationPoint.Y + dx * s + dy * c );
        }

        /// <summary>Inverse of RotatedPoint.</summary>
        public DRAROVEL_Point UnrotatedPoint( DRAROVEL_Point _ptg )
        {
            if ( FRotationAngle == 0 ) return _ptg;
            // Rotating by the negative angle undoes RotatedPoint, so
            // UnrotatedPoint(RotatedPoint(p)) gives p back up to rounding.
            double s = Math.Sin( -FRotationAngle ), c = Math.Cos( -FRotationAngle );
            double dx = _ptg.X - FRotationPoint.X, dy = _ptg.Y - FRotationPoint.Y;
            return new DRAROVEL_Point( FRotationPoint.X + dx * c - dy * s, FRotationPoint.Y + dx * s + dy * c );
        }

        public DRAROVEL_Point3D RotatedPoint3D( DRAROVEL_Point3D _ptg )
        {
            DRAROVEL_Point p = RotatedPoint( new DRAROVEL_Point( _ptg.X, _ptg.Y ) );
            // Only X and Y rotate; Z and M are passed through.
            return new DRAROVEL_Point3D( p.X, p.Y, _ptg.Z, _ptg.M );
        }

        public void RotatedPoint3D_ref( ref DRAROVEL_Point3D _ptg )
        {
            _ptg = RotatedPoint3D( _ptg );
        }

        public DRAROVEL_Point3D UnrotatedPoint3D( DRAROVEL_Point3D _ptg )
        {
            DRAROVEL_Point p = UnrotatedPoint( new DRAROVEL_Point( _ptg.X, _ptg.Y ) );
            return new DRAROVEL_Point3D( p.X, p.Y, _ptg.Z, _ptg.M );
        }

        public void UnrotatedPoint3D_ref( ref DRAROVEL_Point3D _ptg )
        {
            _ptg = UnrotatedPoint3D( _ptg );
        }

        /// <summary>Extent holding the four rotated corners of _extent.</summary>
        public DRAROVEL_Extent RotatedExtent( DRAROVEL_Extent _extent )
        {
            return cornersExtent( _extent, RotatedPoint );
        }

        public DRAROVEL_Extent UnrotatedExtent( DRAROVEL_Extent _extent )
        {
            return cornersExtent( _extent, UnrotatedPoint );
        }

        private DRAROVEL_Extent cornersExtent( DRAROVEL_Extent _e, Func<DRAROVEL_Point, DRAROVEL_Point> _f )
        {
            // Without rotation, or for NoWorld, the extent comes back unchanged.
            if ( FRotationAngle == 0 || LorlaRel.NDK.__Global.GisIsNoWorld( _e ) ) return _e;
            // All four corners are needed because a rotation can make any of them the new minimum
            // or maximum.
            DRAROVEL_Point[] pts =
            {
                _f( new DRAROVEL_Point( _e.XMin, _e.YMin ) ), _f( new DRAROVEL_Point( _e.XMax, _e.YMin ) ),
                _f( new DRAROVEL_Point( _e.XMin, _e.YMax ) ), _f( new DRAROVEL_Point( _e.XMax, _e.YMax ) )
            };
            // The start values make the first corner set every bound.
            var r = new DRAROVEL_Extent( double.MaxValue, double.MaxValue, double.MinValue, double.MinValue );
            foreach ( DRAROVEL_Point p in pts )
            {
                r.XMin = Math.Min( r.XMin, p.X ); r.YMin = Math.Min( r.YMin, p.Y );
                r.XMax = Math.Max( r.XMax, p.X ); r.YMax = Math.Max( r.YMax, p.Y );
            }
            return r;
        }

        /// <summary>Map point to screen, in fractional pixels.</summary>
        public DRAROVEL_Point MapToScreenEx( DRAROVEL_Point _pt )
        {
            // The map point is rotated into view orientation first, then shifted by the viewport
            // and scaled. With viewport (800, 650) and zoom 2, (1000, 500) lands at pixel (400,
            // 300).
            DRAROVEL_Point p = RotatedPoint( _pt );
            return new DRAROVEL_Point( ( p.X - FViewport.X ) * FZoom, ( FViewport.Y - p.Y ) * FZoom );
        }

        /// <summary>Screen point (fractional pixels) to map.</summary>
        public DRAROVEL_Point ScreenToMapEx( DRAROVEL_Point _pt )
        {
            // With no zoom the division is not possible, so the origin is returned.
            if ( FZoom <= 0 ) return new DRAROVEL_Point( 0, 0 );
            // The inverse of MapToScreenEx in reverse order: unscale and shift first, then undo
            // the rotation.
            return UnrotatedPoint( new DRAROVEL_Point( FViewport.X + _pt.X / FZoom, FViewport.Y - _pt.Y / FZoom ) );
        }

        /// <summary>Map point to the pixel holding it (rounded).</summary>
        public Point MapToScreen( DRAROVEL_Point _ptg )
        {
            DRAROVEL_Point p = MapToScreenEx( _ptg );
            // Fractional pixels are rounded to the nearest whole pixel.
            return new Point( LorlaRel.RTL.__Global.RoundS( p.X ), LorlaRel.RTL.__Global.RoundS( p.Y ) );
        }

        public Point MapToScreen3D( DRAROVEL_Point3D _ptg )
        {
            return MapToScreen( new DRAROVEL_Point( _ptg.X, _ptg.Y ) );
        }

        public DRAROVEL_Point ScreenToMap( Point _pt )
        {
            return ScreenToMapEx( new DRAROVEL_Point( _pt.X, _pt.Y ) );
        }

        public DRAROVEL_Point3D ScreenToMap3D( Point _pt )
        {
            DRAROVEL_Point p = ScreenToMap( _pt );
            // The screen carries no height, so Z and M are 0.
            return new DRAROVEL_Point3D( p.X, p.Y, 0, 0 );
        }

        /// <summary>Pixels covered by the map extent _rct.</summary>
        public Rectangle MapToScreenRect( DRAROVEL_Extent _rct )
        {
            Point a = MapToScreen( new DRAROVEL_Point( _rct.XMin, _rct.YMax ) );
            Point b = MapToScreen( new DRAROVEL_Point( _rct.XMax, _rct.YMin ) );
            // Min and max keep the rectangle's width and height non-negative whatever the rotation
            // does to the corners.
            return Rectangle.FromLTRB( Math.Min( a.X, b.X ), Math.Min( a.Y, b.Y ), Math.Max( a.X, b.X ), Math.Max( a.Y, b.Y ) );
        }

        /// <summary>Map extent shown by the pixels of _rct.</summary>
        public DRAROVEL_Extent ScreenToMapRect( Rectangle _rct )
        {
            // The bottom-left pixel corner maps to the lower-left map corner and the top-right
            // corner maps to the upper-right one; min and max sort the corners when rotation swaps
            // them.
            DRAROVEL_Point a = ScreenToMap( new Point( _rct.Left, _rct.Bottom ) );
            DRAROVEL_Point b = ScreenToMap( new Point( _rct.Right, _rct.Top ) );
            return new DRAROVEL_Extent( Math.Min( a.X, b.X ), Math.Min( a.Y, b.Y ), Math.Max( a.X, b.X ), Math.Max( a.Y, b.Y ) );
        }

        /// <summary>Pixels as twips (1/1440 inch) at the viewer's PPI.</summary>
        public int PixelsToTwips( int _size )
        {
            // 1440 twips make an inch, so 96 pixels at 96 PPI are 1440 twips.
            return LorlaRel.RTL.__Global.RoundS( _size * 1440.0 / PPI );
        }

        /// <summary>Twips (negative: already pixels) as pixels at the viewer's PPI.</summary>
        public int TwipsToPixels( int _size )
        {
            // A negative size already gives pixels, so -12 returns 12 without any conversion.
            if ( _size < 0 ) return -_size;
            // 1440 twips at 96 PPI give 96 pixels.
            return LorlaRel.RTL.__Global.RoundS( _size * (double)PPI / 1440.0 );
        }

        /// <summary>Twips (negative: pixels) as points, scaled by FontScale (percent).</summary>
        public int TwipsToPoints( int _size )
        {
            // Twips over 20 give points (240 twips are 12 pt); negative pixels use 72 points per
            // inch (-16 at 96 PPI is 12 pt).
            double pt = _size < 0 ? -_size * 72.0 / PPI : _size / 20.0;
            // The result is scaled by FontScale percent; 12 pt at 150 percent gives 18.
            return LorlaRel.RTL.__Global.RoundS( pt * FFontScale / 100.0 );
        }

        /// <summary>Pans by _dx, _dy pixels (right, down).</summary>
        public void MoveViewport( ref int _dx, ref int _dy )
        {
            // Without a zoom no move is possible, and the caller is told so through 0, 0.
            if ( FZoom <= 0 ) { _dx = 0; _dy = 0; return; }
            // Pixels become map units, and the screen y goes down while map Y goes up. At zoom 2,
            // 10 pixels right and 6 down are 5 units right and 3 units down.
            double dx = _dx / FZoom, dy = -_dy / FZoom;
            MoveViewportEx( ref dx, ref dy );
            // The move actually made is converted back to pixels, so a caller can see that
            // RestrictedDrag clamped the move.
            _dx = LorlaRel.RTL.__Global.RoundS( dx * FZoom );
            _dy = LorlaRel.RTL.__Global.RoundS( -dy * FZoom );
        }

        /// <summary>
        ///   Pans by _dx, _dy map units; with RestrictedDrag the move stops at the restricted
        ///   extent (or the full extent), and _dx, _dy return the move made.
        /// </summary>
        public void MoveViewportEx( ref double _dx, ref double _dy )
        {
            if ( FRestrictedDrag )
            {
                // The restricted extent limits the move when set; otherwise the full extent does.
                DRAROVEL_Extent lim = LorlaRel.NDK.__Global.GisIsNoWorld( FRestrictedExtent ) ? FExtent : FRestrictedExtent;
                DRAROVEL_Extent vis = VisibleExtent;
                if ( !LorlaRel.NDK.__Global.GisIsNoWorld( lim ) && !LorlaRel.NDK.__Global.GisIsNoWorld( vis ) )
                {
                    // The move is clamped so that the visible edges stay inside the limit. With
                    // lim 0..1000 and visible 550..950, dx = 100 becomes 50.
                    _dx = Math.Max( Math.Min( _dx, lim.XMax - vis.XMax ), lim.XMin - vis.XMin );
                    _dy = Math.Max( Math.Min( _dy, lim.YMax - vis.YMax ), lim.YMin - vis.YMin );
                }
            }
            // A move of zero changes nothing and raises no event, so the change hash stays the
            // same.
            if ( _dx == 0 && _dy == 0 ) return;
            // Only the viewport, the change hash and the event change here; no repaint is
            // requested.
            FViewport = new DRAROVEL_Point( FViewport.X + _dx, FViewport.Y + _dy );
            FChangeHash++;
            raiseVisibleExtentChange();
        }

        /// <summary>Sets the viewport (top-left map point) to _x, _y.</summary>
        public void SetViewport( ref double _x, ref double _y )
        {
            // Setting the viewport is done as a relative move, so RestrictedDrag clamps it too; _x
            // and _y return where the viewport actually ended up.
            double dx = _x - FViewport.X, dy = _y - FViewport.Y;
            MoveViewportEx( ref dx, ref dy );
            _x = FViewport.X;
            _y = FViewport.Y;
        }

        /// <summary>Centres the view on _ptg.</summary>
        public void CenterViewport( DRAROVEL_Point _ptg )
        {
            // Through the Center setter, which does nothing while there are no layers.
            Center = _ptg;
        }

        public void SetCSByWKT( string _wkt )
        {
            CS = DRAROVEL_CSFactory.ByWKT( _wkt );
        }

        public void SetCSByEPSG( int _epsg )
        {
            DRAROVEL_CSCoordinateSystem cs = DRAROVEL_CSFactory.ByEPSG( _epsg );
            // An unknown code throws before the current coordinate system is touched.
            if ( cs == null ) throw new EGIS_Exception( "Unknown EPSG code: " + _epsg );
            CS = cs;
        }

        public void SetCSByWKTFile( string _path )
        {
            SetCSByWKT( System.IO.File.ReadAllText( _path ) );
        }

        #endregion

        #region IGIS_Viewer accessors

        /// <summary>
        /// The fget_/fset_ pairs give IGIS_Viewer access to each property; the setters go through
        /// the properties, so their events, clamping and repaints still happen.
        /// </summary>
        public DRAROVEL_Extent fget_BigExtent() { return BigExtent; }
        public int fget_BigExtentMargin() { return BigExtentMargin; }
        public void fset_BigExtentMargin( int _value ) { BigExtentMargin = _value; }
        public bool fget_KeepScale() { return KeepScale; }
        public void fset_KeepScale( bool _value ) { KeepScale = _value; }
        public int fget_BusyLevel() { return BusyLevel; }
        public string fget_BusyText() { return BusyText; }
        public DRAROVEL_Point fget_Center() { return Center; }
        public void fset_Center( DRAROVEL_Point _value ) { Center = _value; }
        public DRAROVEL_Point fget_CenterPtg() { return CenterPtg; }
        public void fset_CenterPtg( DRAROVEL_Point _value ) { CenterPtg = _value; }
        public DRAROVEL_Color fget_Color() { return Color; }
        public void fset_Color( DRAROVEL_Color _value ) { Color = _value; }
        public string fget_Copyright() { return Copyright; }
        public DRAROVEL_CSCoordinateSystem fget_CS() { return CS; }
        public void fset_CS( DRAROVEL_CSCoordinateSystem _value ) { CS = _value; }
        public int fget_CustomPPI() { return CustomPPI; }
        public void fset_CustomPPI( int _value ) { CustomPPI = _value; }
        public IGIS_Editor fget_Editor() { return Editor; }
        public void fset_Editor( IGIS_Editor _value ) { Editor = _value; }
        public DRAROVEL_Extent fget_Extent() { return Extent; }
        public string fget_FileCopyrights() { return FileCopyrights; }
        public int fget_FontScale() { return FontScale; }
        public void fset_FontScale( int _value ) { FontScale = _value; }
        public DRAROVEL_Extent fget_FullDrawExtent() { return FullDrawExtent; }
        public IGIS_HierarchyManager fget_Hierarchy() { return Hierarchy; }
        public bool fget_IncrementalPaint() { return IncrementalPaint; }
        public void fset_IncrementalPaint( bool _value ) { IncrementalPaint = _value; }
        public bool fget_InPaint() { return InPaint; }
        public bool fget_IsBusy() { return IsBusy; }
        public bool fget_IsEmpty() { return IsEmpty; }
        public bool fget_IsLocked() { return IsLocked; }
        public bool fget_IsTopmost() { return IsTopmost; }
        public TObjectList<DRAROVEL_LayerAbstract> fget_Items() { return Items; }
        public DRAROVEL_LabelsAreaAbstract fget_LabelsReg() { return LabelsReg; }
        public double fget_Level() { return Level; }
        public void fset_Level( double _value ) { Level = _value; }
        public DRAROVEL_MultiUser fget_MultiUserMode() { return MultiUserMode; }
        public void fset_MultiUserMode( DRAROVEL_MultiUser _value ) { MultiUserMode = _value; }
        public TStringList fget_CustomData() { return CustomData; }
        public int fget_OverlappedExtentMargin() { return OverlappedExtentMargin; }
        public void fset_OverlappedExtentMargin( int _value ) { OverlappedExtentMargin = _value; }
        public int fget_PPI() { return PPI; }
        public DRAROVEL_ConfigAbstract fget_ProjectFile() { return ProjectFile; }
        public void fset_ProjectFile( DRAROVEL_ConfigAbstract _value ) { ProjectFile = _value; }
        public string fget_ProjectName() { return ProjectName; }
        public int fget_DelayedUpdate() { return DelayedUpdate; }
        public void fset_DelayedUpdate( int _value ) { DelayedUpdate = _value; }
        public int fget_ProgressiveUpdate() { return ProgressiveUpdate; }
        public void fset_ProgressiveUpdate( int _value ) { ProgressiveUpdate = _value; }
        public bool fget_RestrictedDrag() { return RestrictedDrag; }
        public void fset_RestrictedDrag( bool _value ) { RestrictedDrag = _value; }
        public DRAROVEL_Extent fget_RestrictedExtent() { return RestrictedExtent; }
        public void fset_RestrictedExtent( DRAROVEL_Extent _value ) { RestrictedExtent = _value; }
        public double fget_RotationAngle() { return RotationAngle; }
        public void fset_RotationAngle( double _value ) { RotationAngle = _value; }
        public DRAROVEL_Point fget_RotationPoint() { return RotationPoint; }
        public void fset_RotationPoint( DRAROVEL_Point _value ) { RotationPoint = _value; }
        public double fget_ScaleAsFloat() { return ScaleAsFloat; }
        public void fset_ScaleAsFloat( double _value ) { ScaleAsFloat = _value; }
        public string fget_ScaleAsText() { return ScaleAsText; }
        public void fset_ScaleAsText( string _value ) { ScaleAsText = _value; }
        public DRAROVEL_Color fget_SelectionGisColor() { return SelectionGisColor; }
        public void fset_SelectionGisColor( DRAROVEL_Color _value ) { SelectionGisColor = _value; }
        public bool fget_SelectionOutlineOnly() { return SelectionOutlineOnly; }
        public void fset_SelectionOutlineOnly( bool _value ) { SelectionOutlineOnly = _value; }
        public int fget_SelectionTransparency() { return SelectionTransparency; }
        public void fset_SelectionTransparency( int _value ) { SelectionTransparency = _value; }
        public int fget_SelectionWidth() { return SelectionWidth; }
        public void fset_SelectionWidth( int _value ) { SelectionWidth = _value; }
        public int fget_SystemPPI() { return SystemPPI; }
        public IGIS_ViewerParent fget_ViewerParent() { return ViewerParent; }
        public DRAROVEL_Point fget_Viewport() { return Viewport; }
        public void fset_Viewport( DRAROVEL_Point _value ) { Viewport = _value; }
        public DRAROVEL_Extent fget_VisibleExtent() { return VisibleExtent; }
        public void fset_VisibleExtent( DRAROVEL_Extent _value ) { VisibleExtent = _value; }
        public bool fget_UseAnimations() { return UseAnimations; }
        public void fset_UseAnimations( bool _value ) { UseAnimations = _value; }
        public bool fget_UseRTree() { return UseRTree; }
        public void fset_UseRTree( bool _value ) { UseRTree = _value; }
        public double fget_Zoom() { return Zoom; }
        public void fset_Zoom( double _value ) { Zoom = _value; }
        public double fget_ZoomEx() { return ZoomEx; }
        public void fset_ZoomEx( double _value ) { ZoomEx = _value; }
        public bool fget_UponDestroy() { return UponDestroy; }
        public double fget_TemporaryScaleInternal() { return TemporaryScaleInternal; }
        public void fset_TemporaryScaleInternal( double _value ) { TemporaryScaleInternal = _value; }
        public DRAROVEL_Extent fget_TemporaryVisibleExtent() { return TemporaryVisibleExtent; }
        public void fset_TemporaryVisibleExtent( DRAROVEL_Extent _value ) { TemporaryVisibleExtent = _value; }

        #endregion

        /// <summary>The viewer's layer hierarchy: one root group listing layers.</summary>
        protected internal sealed class hierarchyManager : IGIS_HierarchyManager, IGIS_HierarchyGroup
        {
            /// <summary>
            /// Layers of the single root group, in the order they were added; the list holds each
            /// layer at most once.
            /// </summary>
            private readonly List<DRAROVEL_Layer> FLayers = new List<DRAROVEL_Layer>();

            /// <summary>
            /// There is one group once any layer is listed, and none before.
            /// </summary>
            public int GroupsCount { get { return FLayers.Count > 0 ? 1 : 0; } }

            public IGIS_HierarchyGroup this[ int _index ]
            {
                get
                {
                    // Only index 0 exists, and only while the group has layers; any other request
                    // throws.
                    if ( _index != 0 || FLayers.Count == 0 ) throw new ArgumentOutOfRangeException( nameof( _index ) );
                    return this;
                }
            }

            public string Caption { get { return "Layers"; } }

            public int LayersCount { get { return FLayers.Count; } }

            public DRAROVEL_Layer get_Layers( int _index ) { return FLayers[ _index ]; }

            internal void AddLayer( DRAROVEL_Layer _layer )
            {
                // A layer already listed is not added again, so AddHierarchy can be called
                // repeatedly.
                if ( !FLayers.Contains( _layer ) ) FLayers.Add( _layer );
            }

            internal void Clear() { FLayers.Clear(); }
        }
    }
}
