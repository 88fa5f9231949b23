/*
 * Combines two pixel layers cell by cell with an arithmetic operation and writes each result into
 * a third layer. Execute checks the three layers, narrows the work area to where the configured
 * extent, the destination and both sources (converted into the destination CS) overlap, then locks
 * pixels and walks every cell. The static helpers read and write cells through one OverlayState
 * passed by ref, so Execute and the helpers share the same lock offsets, row and column indices,
 * current colour and result. In grid mode the values are grid cells and the destination's height
 * range is widened. Otherwise the values come from one band (RGB) or from the fourth ToAHSL
 * component (HSL). The Busy event reports progress and can abort the run.
 */
using System;

namespace Internal
{
    /// <summary>
    /// Object overlay two grids in any manner. Result stored into third layer.
    /// </summary>
    class Ins : LorlaRel.NDK.DRAROVEL_Object
    {
        /// <summary>
        /// The two inputs and the output. Execute throws if any of them is null.
        /// </summary>
        LorlaRel.NDK.DRAROVEL_LayerPixel fsr1;
        LorlaRel.NDK.DRAROVEL_LayerPixel fsr2;
        LorlaRel.NDK.DRAROVEL_LayerPixel fdst;
        /// <summary>
        /// Band selector. In Execute, 0 means every band of the first source, and any other value
        /// means that single band. Values above the destination's band count are rejected there.
        /// </summary>
        int fband;
        /// <summary>
        /// Chooses how non-grid pixels are read. RGB reads raw band values. HSL unpacks the ARGB
        /// bitmap colour and uses its fourth HSL component.
        /// </summary>
        LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace fcs;
        /// <summary>
        /// Clip extent in destination coordinates. It is intersected with the layer extents and is
        /// never used alone.
        /// </summary>
        LorlaRel.NDK.DRAROVEL_Extent fext;
        OLMOp fop;

        /// <summary>
        /// Combined handler list for the Busy event, built by the event's add and remove accessors.
        /// </summary>
        internal LorlaRel.NDK.DRAROVEL_BusyEvent fbusyevent;

        internal int getBand()
        {
            int get;

            get = fband;

            return get;
        }

        /// <summary>
        /// Negative bands are silently ignored, so the previous band stays in effect.
        /// </summary>
        internal void setBand(int rr)
        {
            if (rr < 0)
                return;
            fband = rr;
        }

        /// <summary>
        /// Returns true only when a handler is attached and sets Abort on the event args. With no
        /// handler the operation always continues.
        /// </summary>
        protected internal bool raiseBusy(object _sender, long _pos, long _end)
        {
            System.Boolean abort;
            LorlaRel.NDK.DRAROVEL_BusyEventArgs e;
            abort = false;
            if (fbusyevent != null)
            {
                e = new LorlaRel.NDK.DRAROVEL_BusyEventArgs(_pos, _end, false);
                fbusyevent(_sender, e);
                abort = e.Abort;
            }
            return abort;
        }

        /// <summary>
        /// Create an object.
        /// </summary>
        public Ins()
            : base()
        {
            fsr1 = null;
            fsr2 = null;
            fdst = null;
            // Band 1 with a grid source selects grid mode in Execute.
            fband = 1;
            fcs = LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace.HSL;
            // The default whole-world extent means that, unless changed, only the layers' own
            // extents limit the work area.
            fext = LorlaRel.NDK.__Global.GisWholeWorld();
            fop = OLMOp.olmAdd;
        }

        /// <summary>
        ///  Destroy internal objects and do autoresource cleanup.
        /// </summary>
        protected internal override void doDestroy()
        {
            base.doDestroy();
        }

        /// <summary>
        /// DRAROVEL type method. Please refer to the description
        /// for details
        /// </summary>
        public void Execute()
        {
            Ins self;
            OverlayState state;
            LorlaRel.NDK.DRAROVEL_LayerPixel s1;
            LorlaRel.NDK.DRAROVEL_LayerPixel s2;
            LorlaRel.NDK.DRAROVEL_Extent extent;
            LorlaRel.NDK.DRAROVEL_Extent e1;
            LorlaRel.NDK.DRAROVEL_Extent e2;
            LorlaRel.NDK.DRAROVEL_Extent ed;
            int width, width1, width2, height, height1, height2;
            System.Single v1, v2;
            int band1, band2, band0;
            self = this;
            // All per-cell state lives in this struct. It is handed to the helpers by ref so that
            // their writes to val, clr, abrt and the HSL buffers are visible here.
            state = new OverlayState();
            state.gd = this;
            s1 = fsr1;
            s2 = fsr2;
            state.dst = fdst;
            if (s1 == null)
                throw new LorlaRel.NDK.EGIS_Exception(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM), "SourceLayer1", 1);
            if (s2 == null)
                throw new LorlaRel.NDK.EGIS_Exception(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM), "SourceLayer2", 1);
            if (state.dst == null)
                throw new LorlaRel.NDK.EGIS_Exception(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM), "DestinationLayer", 1);
            // Both sources must match the destination in being grid or not. A mismatch is reported
            // as argument position 2 for the offending source.
            if (s1.IsGrid() != state.dst.IsGrid())
                throw new LorlaRel.NDK.EGIS_Exception(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM), "SourceLayer1", 2);
            if (s2.IsGrid() != state.dst.IsGrid())
                throw new LorlaRel.NDK.EGIS_Exception(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM), "SourceLayer2", 2);
            if (fband > state.dst.BandsCount)
                throw new LorlaRel.NDK.EGIS_Exception(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM), "Band", 1);
            ed = state.dst.Extent;
            // Source extents are converted into the destination's coordinate system so they can be
            // intersected with the destination extent.
            e1 = state.dst.CS.ExtentFromCS(s1.CS, s1.Extent);
            e2 = state.dst.CS.ExtentFromCS(s2.CS, s2.Extent);
            extent = fext;
            // The extent is narrowed step by step. An empty result after each step names the layer
            // that caused it: the destination (Extent), then source 1, then source 2 (position 3).
            extent = LorlaRel.NDK.__Global.GisCommonExtent(extent, ed);
            if (LorlaRel.NDK.__Global.GisIsEmptyExtent(extent))
                throw new LorlaRel.NDK.EGIS_Exception(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM), "Extent", 1);
            extent = LorlaRel.NDK.__Global.GisCommonExtent(extent, e1);
            if (LorlaRel.NDK.__Global.GisIsEmptyExtent(extent))
                throw new LorlaRel.NDK.EGIS_Exception(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM), "SourceLayer1", 3);
            extent = LorlaRel.NDK.__Global.GisCommonExtent(extent, e2);
            if (LorlaRel.NDK.__Global.GisIsEmptyExtent(extent))
                throw new LorlaRel.NDK.EGIS_Exception(LorlaRel.NDK.__Global._rsrc(LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM), "SourceLayer2", 3);
            // Grid mode needs a grid first source and band 1. A grid with band 0 or above 1 is
            // handled through the band and colour paths instead.
            state.grid = s1.IsGrid() && fband == 1;

            // All three layers are opened before any pixels are locked.
            s1.Open();
            s2.Open();
            state.dst.Open();

            // The HSL buffers are only created when colour conversion can happen. Array.Resize on
            // a null array allocates a new one of length 4.
            if ((!state.grid) && (self.ColorSpace == LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace.HSL))
            {
                Array.Resize<double>(ref state.hsl1, 4);
                Array.Resize<double>(ref state.hsl2, 4);
            }
            // The sentinels sit near the float limits, so the first valid cell replaces both of
            // them.
            state.vmin = 3.4e+38f;
            state.vmax = -3.4e+38f;
            if (state.grid)
            {
                band1 = 0;
                band2 = 0;
            }
            else
            {
                // Example: a 3-band first source with Band 0 runs band0 = 1, 2, 3. Band 2 runs
                // band0 = 2 only. Grid mode runs a single pass with band0 = 0.
                if (fband == 0)
                {
                    band1 = 1;
                    band2 = s1.BandsCount;
                }
                else
                {
                    band1 = fband;
                    band2 = fband;
                }
            }
            for (band0 = band1; band0 <= band2; band0++)
            {
                // Grid and HSL locks carry no band number. The RGB path locks the single band
                // band0. Sources are requested at the destination's pixel size and CS. The
                // destination lock is writable and the source locks are read-only.
                if (state.grid || (fcs == LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace.HSL))
                {
                    state.dst_lck = state.dst.LockPixels(extent, state.dst.CS, true);
                    state.src1_lck = s1.LockPixels(extent, state.dst.CS, state.dst_lck.PixelSize.X, false);
                    state.src2_lck = s2.LockPixels(extent, state.dst.CS, state.dst_lck.PixelSize.X, false);
                }
                else
                {
                    state.dst_lck = state.dst.LockPixels(extent, state.dst.CS, band0, true);
                    state.src1_lck = s1.LockPixels(extent, state.dst.CS, state.dst_lck.PixelSize.X, band0, false);
                    state.src2_lck = s2.LockPixels(extent, state.dst.CS, state.dst_lck.PixelSize.X, band0, false);
                }
                // The finally block releases all three locks after every pass, including the early
                // return on abort and any exception.
                try
                {
                    state.left1 = state.src1_lck.Bounds.Left;
                    state.top1 = state.src1_lck.Bounds.Top;

                    state.left2 = state.src2_lck.Bounds.Left;
                    state.top2 = state.src2_lck.Bounds.Top;

                    // Each lock has its own top-left origin, so cell (h, w) is read at a different
                    // offset in each layer.
                    state.leftd = state.dst_lck.Bounds.Left;
                    state.topd = state.dst_lck.Bounds.Top;

                    // The cell range is the smallest width and height among the three locks, so no
                    // index goes past any lock.
                    width1 = state.src1_lck.Bounds.Width;
                    width2 = System.Math.Min(width1, state.src2_lck.Bounds.Width);
                    width = System.Math.Min(width2, state.dst_lck.Bounds.Width);

                    height1 = state.src1_lck.Bounds.Height;
                    height2 = System.Math.Min(height1, state.src2_lck.Bounds.Height);
                    height = System.Math.Min(height2, state.dst_lck.Bounds.Height);
                    // Example: width 9, height 4 and bands 1..3 give total = 3 * 5 * 10 = 150. The
                    // loops run to height and width inclusive, hence the + 1.
                    state.total = (band2 - band1 + 1) * (height + 1) * (width + 1);

                    // A handler can abort at the start. That result is only acted on at the first
                    // row check below.
                    busyStart(ref state);
                    state.prgs = 0;
                    // Busy is raised once per row, not once per cell. On abort, heights gathered
                    // so far are merged into the destination before returning.
                    for (state.h = 0; state.h <= height; state.h++)
                    {
                        busyProgress(ref state);
                        if (state.abrt)
                        {
                            updateMinMax(ref state);
                            return;
                        }
                        for (state.w = 0; state.w <= width; state.w++)
                        {
                            // Example for the total above: band0 = 2, h = 1, w = 3 gives prgs = 1
                            // * 50 + 1 * 10 + 3 + 1 = 64.
                            state.prgs = (band0 - band1) * (height + 1) * (width + 1) +
                                   state.h * (width + 1) + state.w + 1;
                            v1 = getSource1Value(ref state);
                            v2 = getSource2Value(ref state);
                            // If either source cell is NoData, the destination's current value is
                            // read back and rewritten instead of computing a result.
                            if ((v1 == s1.NoDataValue) || (v2 == s2.NoDataValue))
                                state.val = getDestinationValue(ref state);
                            else
                                switch (fop)
                                {
                                    case OLMOp.olmAdd: state.val = v1 + v2; break;
                                    case OLMOp.olmSubst: state.val = v1 - v2; break;
                                    case OLMOp.olmMultiply: state.val = v1 * v2; break;
                                    // Float division by zero gives infinity or NaN rather than an
                                    // exception.
                                    case OLMOp.olmDivide: state.val = v1 / v2; break;
                                    case OLMOp.olmPow: state.val = (float)System.Math.Pow(v1, v2); break;
                                    default: break;
                                }
                            setDestinationValue(ref state);
                            // Only grid results that differ from the destination NoData value feed
                            // the height range.
                            if (state.grid && (state.val != state.dst.NoDataValue))
                            {
                                state.vmin = System.Math.Min(state.val, state.vmin);
                                state.vmax = System.Math.Max(state.val, state.vmax);
                            }
                        }
                    }
                    busyEnd(ref state);
                    updateMinMax(ref state);
                }
                finally
                {
                    s1.UnlockPixels(ref state.src1_lck);
                    s2.UnlockPixels(ref state.src2_lck);
                    state.dst.UnlockPixels(ref state.dst_lck);
                }
            }
        }

        /// <summary>
        /// DRAROVEL type property. Please refer to the description
        /// for details
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_LayerPixel SourceLayer1
        {
            get { return fsr1; }
            set { fsr1 = value; }
        }

        /// <summary>
        /// DRAROVEL type property. Please refer to the description
        /// for details
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_LayerPixel SourceLayer2
        {
            get { return fsr2; }
            set { fsr2 = value; }
        }

        /// <summary>
        /// DRAROVEL type property. Please refer to the description
        /// for details
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_LayerPixel DestinationLayer
        {
            get { return fdst; }
            set { fdst = value; }
        }

        /// <summary>
        /// DRAROVEL type property. Please refer to the description
        /// for details
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_Extent Extent
        {
            get { return fext; }
            set { fext = value; }
        }

        /// <summary>
        /// DRAROVEL type property. Please refer to the description
        /// for details
        /// </summary>
        public int Band
        {
            get { Ins self = this; return self.getBand(); }
            set { Ins self = this; self.setBand(value); }
        }

        /// <summary>
        /// DRAROVEL type property. Please refer to the description
        /// for details
        /// </summary>
        public LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace ColorSpace
        {
            get { return fcs; }
            set { fcs = value; }
        }

        /// <summary>
        /// DRAROVEL type property. Please refer to the description
        /// for details
        /// </summary>
        public OLMOp Operation
        {
            get { return fop; }
            set { fop = value; }
        }

        /// <summary>
        /// DRAROVEL type event. Please refer to the description
        /// for details
        /// </summary>
        public event LorlaRel.NDK.DRAROVEL_BusyEvent Busy
        {
            add { fbusyevent = System.Delegate.Combine(fbusyevent, value) as LorlaRel.NDK.DRAROVEL_BusyEvent; }
            remove { fbusyevent = System.Delegate.Remove(fbusyevent, value) as LorlaRel.NDK.DRAROVEL_BusyEvent; }
        }

        /// <summary>
        /// The start call reports 0 of total, and the end call reports -1 of -1. Each stores the
        /// handler's abort answer in the shared state.
        /// </summary>
        internal static void busyStart(ref OverlayState _state) { _state.abrt = _state.gd.raiseBusy(_state.gd, 0, _state.total); }
        internal static void busyProgress(ref OverlayState _state) { _state.abrt = _state.gd.raiseBusy(_state.gd, _state.prgs, _state.total); }
        internal static void busyEnd(ref OverlayState _state) { _state.abrt = _state.gd.raiseBusy(_state.gd, -1, -1); }
        /// <summary>
        /// Reads source 1 at (top1 + h, left1 + w). In HSL mode it also leaves all four components
        /// in hsl1, which setDestinationValue reuses.
        /// </summary>
        internal static float getSource1Value(ref OverlayState _state)
        {
            float Result;
            if (_state.grid)
                Result = _state.src1_lck.Grid[_state.top1 + _state.h][_state.left1 + _state.w];
            else
            {
                if (_state.gd.fcs == LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace.RGB)
                    Result = _state.src1_lck.Band[_state.top1 + _state.h][_state.left1 + _state.w];
                else
                {
                    _state.clr = LorlaRel.NDK.DRAROVEL_Color.FromARGB((uint)_state.src1_lck.Bitmap[_state.src1_lck.BitmapPos(_state.left1 + _state.w, _state.top1 + _state.h)]);
                    _state.clr.ToAHSL(ref _state.hsl1[0], ref _state.hsl1[1], ref _state.hsl1[2], ref _state.hsl1[3]);
                    Result = (float)_state.hsl1[3];
                }
            }
            return Result;
        }
        /// <summary>
        /// Same as getSource1Value but for source 2, its own offsets and the hsl2 buffer.
        /// </summary>
        internal static float getSource2Value(ref OverlayState _state)
        {
            float Result;
            if (_state.grid)
                Result = _state.src2_lck.Grid[_state.top2 + _state.h][_state.left2 + _state.w];
            else
            {
                if (_state.gd.fcs == LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace.RGB)
                    Result = _state.src2_lck.Band[_state.top2 + _state.h][_state.left2 + _state.w];
                else
                {
                    _state.clr = LorlaRel.NDK.DRAROVEL_Color.FromARGB((uint)_state.src2_lck.Bitmap[_state.src2_lck.BitmapPos(_state.left2 + _state.w, _state.top2 + _state.h)]);
                    _state.clr.ToAHSL(ref _state.hsl2[0], ref _state.hsl2[1], ref _state.hsl2[2], ref _state.hsl2[3]);
                    Result = (float)_state.hsl2[3];
                }
            }
            return Result;
        }
        /// <summary>
        /// Reads the destination cell through the same three paths. In HSL mode it decodes into
        /// hsl2.
        /// </summary>
        internal static float getDestinationValue(ref OverlayState _state)
        {
            float Result;
            if (_state.grid)
                Result = _state.dst_lck.Grid[_state.topd + _state.h][_state.leftd + _state.w];
            else
            {
                if (_state.gd.fcs == LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace.RGB)
                    Result = _state.dst_lck.Band[_state.topd + _state.h][_state.leftd + _state.w];
                else
                {
                    _state.clr = LorlaRel.NDK.DRAROVEL_Color.FromARGB((uint)_state.dst_lck.Bitmap[_state.dst_lck.BitmapPos(_state.leftd + _state.w, _state.topd + _state.h)]);
                    _state.clr.ToAHSL(ref _state.hsl2[0], ref _state.hsl2[1], ref _state.hsl2[2], ref _state.hsl2[3]);
                    Result = (float)_state.hsl2[3];
                }
            }
            return Result;
        }
        /// <summary>
        /// Writes state.val back into the destination cell.
        /// </summary>
        internal static void setDestinationValue(ref OverlayState _state)
        {
            if (_state.grid)
                _state.dst_lck.Grid[_state.topd + _state.h][_state.leftd + _state.w] = _state.val;
            else
            {
                if (_state.gd.fcs == LorlaRel.NDK.DRAROVEL_PixelFilterColorSpace.RGB)
                    _state.dst_lck.Band[_state.topd + _state.h][_state.leftd + _state.w] = _state.val;
                else
                {
                    // HSL results are clamped to 0..1. For example, 1.3 becomes 1 and -0.2 becomes
                    // 0.
                    if (_state.val < 0)
                        _state.val = 0;
                    else
                        if (_state.val > 1)
                    _state.val = 1;
                    // The output colour takes its first three HSL components from source 1's
                    // current pixel. Only the fourth is replaced by the result.
                    _state.clr = LorlaRel.NDK.DRAROVEL_Color.FromAHSL((float)_state.hsl1[0], (float)_state.hsl1[1], (float)_state.hsl1[2], _state.val);
                    _state.dst_lck.Bitmap[_state.dst_lck.BitmapPos(_state.leftd + _state.w, _state.topd + _state.h)] = (int)_state.clr.ToARGB();
                }
            }
        }
        /// <summary>
        /// Widens the destination range and never narrows it. For example, an existing range of
        /// 0..50 and a pass range of -5..40 give -5..50. In non-grid mode this does nothing.
        /// </summary>
        internal static void updateMinMax(ref OverlayState _state)
        {
            if (!_state.grid)
                return;
            _state.dst.MinHeight = System.Math.Min(_state.vmin, _state.dst.MinHeight);
            _state.dst.MaxHeight = System.Math.Max(_state.vmax, _state.dst.MaxHeight);
        }

        /// <summary>
        /// Working state for one Execute call, shared by Execute and the static helpers.
        /// </summary>
        internal struct OverlayState
        {
            public bool abrt;
            /// <summary>
            /// The owning object, used to reach the Busy handlers and the colour space setting.
            /// </summary>
            public Ins gd;
            public int total;
            public int prgs;
            public bool grid;
            public LorlaRel.NDK.DRAROVEL_LayerPixelLock src1_lck;
            public int top1;
            public int h;
            public int left1;
            public int w;
            public LorlaRel.NDK.DRAROVEL_Color clr;
            /// <summary>
            /// Holds four components of the current source-1 pixel. It is allocated only in
            /// non-grid HSL runs.
            /// </summary>
            public double[] hsl1;
            public LorlaRel.NDK.DRAROVEL_LayerPixelLock src2_lck;
            public int top2;
            public int left2;
            public double[] hsl2;
            public LorlaRel.NDK.DRAROVEL_LayerPixelLock dst_lck;
            public int topd;
            public int leftd;
            /// <summary>
            /// Result of the current cell, written by Execute or by the NoData read-back, and
            /// consumed by setDestinationValue.
            /// </summary>
            public float val;
            public LorlaRel.NDK.DRAROVEL_LayerPixel dst;
            public float vmin;
            public float vmax;
        }
    }
}
