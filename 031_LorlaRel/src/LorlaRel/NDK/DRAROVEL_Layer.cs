using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Base of all layers: name, path (or inline source), coordinate system, the viewer it is
    ///   attached to, open state and the busy (progress) notifications passed to that viewer.
    ///   Opening runs setUp once; formats override setUp to read their data.
    /// </summary>
    public abstract partial class DRAROVEL_Layer : DRAROVEL_LayerAbstract, IDisposable
    {
        protected internal string FName = "";
        protected internal string FPath = "";
        protected internal string FFileInfo = "";
        protected internal bool FIsModified;
        protected internal bool FIsOpened;
        protected internal DateTime FAge;
        protected internal DRAROVEL_LayerSubType FSubType;
        protected internal DRAROVEL_CSCoordinateSystem FCS = new DRAROVEL_CSUnknownCoordinateSystem();
        protected internal DRAROVEL_ViewerRef FViewer;
        internal int FLockCount;

        /// <summary>
        ///   3D extent declared by the data itself (CityJSON metadata); no world when none.
        /// </summary>
        protected internal DRAROVEL_Extent3D FExtent3D = __Global.GisNoWorld3D();

        /// <summary>
        ///   Meta object: the layer's type and a factory of a new layer of it.
        /// </summary>
        public abstract class MetaClass
        {
            public abstract Type ActualType();

            public abstract object @new();
        }

        public abstract DRAROVEL_Layer.MetaClass GetMetaClass();

        public string Name { get { return FName; } set { FName = value ?? ""; } }

        public string Path { get { return FPath; } set { FPath = value ?? ""; } }

        /// <summary>
        ///   Source stream for layers read from a stream instead of a path.
        /// </summary>
        public System.IO.Stream Stream { get; set; }

        /// <summary>
        ///   Code page of the layer's text; 0 means UTF-8.
        /// </summary>
        public int CodePage { get; set; }

        public string FileInfo { get { return FFileInfo; } }

        public DateTime Age { get { return FAge; } }

        public DRAROVEL_LayerSubType SubType { get { return FSubType; } }

        public bool IsOpened { get { return FIsOpened; } }

        public bool IsModified { get { return FIsModified; } }

        public DRAROVEL_CSCoordinateSystem CS
        {
            get { return FCS; }
            set { FCS = value ?? new DRAROVEL_CSUnknownCoordinateSystem(); }
        }

        public DRAROVEL_ViewerRef Viewer { get { return FViewer; } set { fset_Viewer( value ); } }

        protected internal virtual void fset_Viewer( DRAROVEL_ViewerRef _value )
        {
            FViewer = _value;
        }

        /// <summary>Extent given to the layer by hand (no world when none).</summary>
        protected internal DRAROVEL_Extent FUserExtent = __Global.GisNoWorld();

        /// <summary>
        ///   The layer's extent; setting it gives the layer an extent by hand, which formats widen
        ///   by their data.
        /// </summary>
        public virtual DRAROVEL_Extent Extent { get { return FUserExtent; } set { FUserExtent = value; } }

        public DRAROVEL_Extent3D Extent3D { get { return FExtent3D; } set { FExtent3D = value; } }

        protected internal readonly DRAROVEL_ParamsList FParamsList = new DRAROVEL_ParamsList();

        /// <summary>The parameter sections of the layer (the first is the default look).</summary>
        public DRAROVEL_ParamsList ParamsList { get { return FParamsList; } }

        /// <summary>The layer's default parameters section; setting copies the given section's values.</summary>
        public DRAROVEL_ParamsSection Params
        {
            get { return FParamsList.Count > 0 ? FParamsList[ 0 ] : null; }
            set { if ( value != null && FParamsList.Count > 0 ) FParamsList[ 0 ].Assign( value ); }
        }

        /// <summary>Drawn on the basemap (not redrawn with the topmost layers).</summary>
        public bool Basemap { get; set; }

        /// <summary>Drawn once into a cache and painted from it.</summary>
        public bool CachedPaint { get; set; }

        /// <summary>The compound layer this layer is a part of, or null.</summary>
        public DRAROVEL_Layer ParentLayer { get; set; }

        /// <summary>How the layer shows in the 3D view.</summary>
        public DRAROVEL_View3DParams View3D { get; } = new DRAROVEL_View3DParams();

        /// <summary>How label rotations combine with the map rotation.</summary>
        public DRAROVEL_LabelingMode LabelingMode { get; set; } = DRAROVEL_LabelingMode.QGIS;

        /// <summary>How symbol rotations combine with the map rotation.</summary>
        public DRAROVEL_SymbolingMode SymbolingMode { get; set; } = DRAROVEL_SymbolingMode.QGIS;

        /// <summary>
        ///   True when the layer is shown, open and its extent meets _extent (something may be
        ///   drawn).
        /// </summary>
        public override bool DrawEx( DRAROVEL_Extent _extent )
        {
            if ( !base.DrawEx( _extent ) || !FIsOpened ) return false;
            return __Global.GisIsCommonExtent( Extent, _extent );
        }

        /// <summary>
        ///   Sets the coordinate system by EPSG code; a code not in the catalogue gives an unknown
        ///   system carrying that code.
        /// </summary>
        public void SetCSByEPSG( int _epsg )
        {
            CS = DRAROVEL_CSFactory.ByEPSG( _epsg ) ?? new DRAROVEL_CSUnknownCoordinateSystem( _epsg, "" );
        }

        /// <summary>
        ///   Sets the coordinate system from well known text, or from a name in the forms
        ///   "EPSG:code", "urn:ogc:def:crs:EPSG::code" and the CRS84 URN (longitude/latitude WGS 84).
        ///   Text that is neither gives an unknown system keeping the text.
        /// </summary>
        public void SetCSByWKT( string _wkt )
        {
            string s = ( _wkt ?? "" ).Trim();
            if ( s.EndsWith( ":CRS84", StringComparison.OrdinalIgnoreCase ) )
            {
                SetCSByEPSG( 4326 );
                return;
            }
            int i = s.LastIndexOf( ':' );
            int code;
            if ( s.IndexOf( "EPSG", StringComparison.OrdinalIgnoreCase ) >= 0 && s.IndexOf( '[' ) < 0 && i >= 0 &&
                 int.TryParse( s.Substring( i + 1 ), out code ) )
            {
                SetCSByEPSG( code );
                return;
            }
            try
            {
                CS = DRAROVEL_CSFactory.ByWKT( s );
            }
            catch ( FormatException )
            {
                CS = new DRAROVEL_CSUnknownCoordinateSystem( 0, s );
            }
        }

        /// <summary>
        ///   Opens the layer: reads it by setUp once, then lets it set up its 3D view (setUp3)
        ///   and projects its extent to the viewer.
        /// </summary>
        public void Open()
        {
            if ( FIsOpened ) return;
            setUp();
            FIsOpened = true;
            setUp3();
            RecalcProjectedExtent();
        }

        /// <summary>
        ///   Reads the layer; the base clears the state left from an earlier read.
        /// </summary>
        protected internal virtual void setUp()
        {
            FFileInfo = "";
            FIsModified = false;
        }

        protected internal virtual void doDestroy()
        {
            FViewer = null;
            FIsOpened = false;
        }

        public void Dispose()
        {
            doDestroy();
        }

        /// <summary>
        ///   Begins a batch change; nested calls are counted.
        /// </summary>
        public void Lock()
        {
            FLockCount++;
        }

        /// <summary>
        ///   Ends a batch change begun by Lock.
        /// </summary>
        public void Unlock()
        {
            if ( FLockCount > 0 ) FLockCount--;
        }

        public bool IsLocked { get { return FLockCount > 0; } }

        /// <summary>
        ///   True when the layer takes _path; _new_path receives the path to open. The base takes
        ///   a path of an existing file.
        /// </summary>
        public virtual bool PreRecognize( string _path, ref string _new_path )
        {
            _new_path = _path;
            return System.IO.File.Exists( _path );
        }

        public virtual bool MustSave()
        {
            return FIsModified;
        }

        /// <summary>
        ///   Saves pending changes; the base only marks the layer saved.
        /// </summary>
        public virtual void SaveData()
        {
            FIsModified = false;
        }

        public void RaiseBusyPrepare( object _sender, string _text )
        {
            if ( FViewer != null && FViewer.Ref != null ) FViewer.Ref.BusyPrepare( _sender, _text );
        }

        public void RaiseBusyRelease( object _sender )
        {
            if ( FViewer != null && FViewer.Ref != null ) FViewer.Ref.BusyRelease( _sender );
        }

        /// <summary>
        ///   Reports progress _pos of _end to the viewer; true when the user asked to abort.
        /// </summary>
        public bool RaiseBusyShake( object _sender, long _pos, long _end )
        {
            bool abort = false;
            if ( FViewer != null && FViewer.Ref != null ) FViewer.Ref.BusyShake( _sender, _pos, _end, ref abort );
            return abort;
        }
    }
}
