using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Layer members the raster (pixel) layers build on: the extent in the layer's system and
    ///   projected to the viewer, the params sections, the open/close steps formats override and
    ///   the layer's use (alive/dormant) state.
    /// </summary>
    public abstract partial class DRAROVEL_Layer
    {
        /// <summary>Extent in the layer's coordinate system.</summary>
        protected internal DRAROVEL_Extent FExtent = __Global.GisNoWorld();

        /// <summary>Extent projected to the viewer's system, and what it was projected for.</summary>
        protected internal DRAROVEL_Extent FProjectedExtent = __Global.GisNoWorld();
        protected internal DRAROVEL_Extent FProjectedExtentBase = __Global.GisNoWorld();
        protected internal int FProjectedExtentEPSG = -1;
        protected internal int FProjectedExtentViewerEPSG = -1;
        protected internal double FProjectedExtentRotationAngle;
        protected internal DRAROVEL_Point FProjectedExtentRotationPoint;

        /// <summary>The layer is prepared for drawing (its params were applied).</summary>
        protected internal bool FIsPrepared;

        internal DateTime FLastUse;

        /// <summary>Transformation of the layer's coordinates before projection (none when null).</summary>
        protected internal DRAROVEL_Transform FTransform;

        /// <summary>The projected extent must be computed again.</summary>
        internal bool FMustReproject = true;

        /// <summary>Marks the projected extent as computed.</summary>
        protected internal void resetMustReproject()
        {
            FMustReproject = false;
        }

        /// <summary>Params sections used by the present drawing (see prepareParamsCache).</summary>
        protected internal System.Collections.Generic.List<DRAROVEL_ParamsSection> paramsCache =
            new System.Collections.Generic.List<DRAROVEL_ParamsSection>();

        /// <summary>
        ///   Fills paramsCache with the layer's params sections for the style _style (sections
        ///   carry no style, so all of them are taken).
        /// </summary>
        protected internal void prepareParamsCache( string _style )
        {
            paramsCache.Clear();
            for ( int i = 0; i < ParamsList.Count; i++ )
                paramsCache.Add( ParamsList[ i ] );
        }

        /// <summary>
        ///   Takes entry _index of paramsCache anew from the params list, so changes made since
        ///   prepareParamsCache count; with _shape the section is tied to the shape being drawn.
        /// </summary>
        protected internal void optimizeParamsCache( int _index, bool _shape )
        {
            if ( _index < 0 || _index >= paramsCache.Count || _index >= ParamsList.Count ) return;
            paramsCache[ _index ] = ParamsList[ _index ];
            if ( !_shape ) paramsCache[ _index ].FShape = null;
        }

        /// <summary>Extent projected to the viewer's coordinate system.</summary>
        public DRAROVEL_Extent ProjectedExtent
        {
            get { return FProjectedExtent; }
            set { FProjectedExtent = value; }
        }

        /// <summary>The layer is drawn on top of the others (keeps a render cache).</summary>
        public bool IsTopmost { get; set; }

        /// <summary>The layer's extent; formats override it to compute the extent.</summary>
        protected internal virtual DRAROVEL_Extent fget_Extent()
        {
            return FExtent;
        }

        /// <summary>Extent drawn at the present paint; the base draws the whole extent.</summary>
        protected internal virtual DRAROVEL_Extent drawExtentEx()
        {
            return fget_Extent();
        }

        /// <summary>
        ///   Last step of opening, after the format has read its data: formats set up their 3D
        ///   view here; a plain layer keeps the 3D settings it has.
        /// </summary>
        protected internal virtual void setUp3()
        {
        }

        /// <summary>Closes and opens the layer again.</summary>
        public virtual void ReOpen()
        {
            FIsOpened = false;
            Open();
        }

        /// <summary>Drops all changes not saved.</summary>
        public virtual void RevertAll()
        {
            FIsModified = false;
        }

        /// <summary>Projects the extent to the viewer's coordinate system.</summary>
        public virtual void RecalcProjectedExtent()
        {
            if ( FViewer != null && FViewer.Ref != null && FViewer.Ref.CS != null && FCS != null && FViewer.Ref.CS.EPSG != FCS.EPSG )
                FProjectedExtent = FCS.ExtentToCS( FViewer.Ref.CS, Extent );
            else
                FProjectedExtent = Extent;
        }

        public virtual bool IsPixel()
        {
            return false;
        }

        public virtual bool IsGrid()
        {
            return false;
        }

        /// <summary>Cuts what is drawn by a polygon given as WKT; the base layer draws uncut.</summary>
        public virtual void ApplyCuttingPolygon( string _wkt )
        {
        }

        /// <summary>Reads the layer's options from its configuration: the params sections.</summary>
        protected internal virtual void applyConfigOptions( DRAROVEL_ConfigAbstract _cfg )
        {
            Params.LoadFromConfig( _cfg );
        }

        /// <summary>Writes the layer's options into its configuration: the params sections.</summary>
        protected internal virtual void storeConfigOptions( DRAROVEL_ConfigAbstract _cfg )
        {
            Params.SaveToConfig( _cfg );
        }

        /// <summary>Whether the layer may free what it can read again while not in use.</summary>
        public DRAROVEL_LayerDormantMode DormantMode { get; set; } = DRAROVEL_LayerDormantMode.Standard;

        /// <summary>Marks the layer as in use now; formats reopen here what Dormant freed.</summary>
        public virtual void Alive()
        {
            FLastUse = DateTime.Now;
        }

        /// <summary>
        ///   Lets the layer free what it can read again; formats holding data override it.
        /// </summary>
        public virtual void Dormant()
        {
            FLastUse = DateTime.MinValue;
        }

        /// <summary>
        ///   How much Dormant would free (a relative weight; 0 when nothing, as for the base
        ///   layer or with DormantMode Off).
        /// </summary>
        public virtual int DormantGain()
        {
            return 0;
        }

        /// <summary>
        ///   Converts a point of the viewer's coordinate system to the layer's one.
        /// </summary>
        public DRAROVEL_Point Unproject( DRAROVEL_Point _ptg )
        {
            if ( FViewer != null && FViewer.Ref != null && FViewer.Ref.CS != null && FCS != null && FViewer.Ref.CS.EPSG != FCS.EPSG )
                return FCS.FromCS( FViewer.Ref.CS, _ptg );
            return _ptg;
        }
    }
}
