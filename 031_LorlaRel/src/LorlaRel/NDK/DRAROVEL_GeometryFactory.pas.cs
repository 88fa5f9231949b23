 /*
  * Collects the state-carrying structs used by the geometry factory's static helpers, two ring
  * helpers, a mouse gesture recogniser and graticule display settings. countRingGroups and
  * isPartClockwise receive a RingFrame by ref and read the shape and ring count from it.
  * DRAROVEL_GestureHelper turns mouse down, up and move calls into tap callbacks. It shares one
  * GestureState between those calls and uses a timer plus tick counts to detect a long press.
  * DRAROVEL_Graticule owns two DRAROVEL_GraticuleStyle objects, each style owns a pen and three
  * DRAROVEL_GraticuleLabel objects, and each label owns a font; doDestroy frees them in that
  * chain.
  */
 #pragma warning disable 1591

using System;
using System.Text;
using System.Drawing;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_GeometryFactory {
        /// <summary>
        /// Field bundle for polygon-building helpers; unlike RingFrame its ring count is unsigned.
        /// </summary>
        internal struct PolygonFrame {
            public DRAROVEL_Shape _shp ;
            public DRAROVEL_ShapePolygon shp ;
            public uint rings ;
        }
        /// <summary>
        /// Rings are split into runs of consecutive rings. Each run opens at some ring, and the
        /// next ring joins that run only when ringBelongsToPolygon returns true for the run's opening ring and that
        /// ring. With zero rings the count stays 0. For example, with 3 rings, ringBelongsToPolygon(0,1) true and
        /// ringBelongsToPolygon(0,2) false gives the groups {0,1} and {2}, so the count is 2.
        /// </summary>
        internal static void countRingGroups(ref RingFrame _frame , ref int _count ) {
            int i ;
            int start ;
            bool newGroup ;

            _count = 0;
            start = 0;
            newGroup = true;
            // last is the inclusive index of the final ring; with zero rings it is -1, so the
            // guard below skips the loop and the count stays 0.
            int last = _frame.rings - 1;
            i = 0;
            if (i <= last) {
                // The loop test is i != last, so the bound is moved one past the final ring to
                // make the do-while visit every index from 0 through rings - 1.
                last++;
                do {
                    if( newGroup) {
                        start = i;
                        _count = _count + 1;
                        newGroup = false;
                    }
                    // Only look ahead while a next ring exists; the final ring never decides a
                    // following group, so newGroup keeps its last value when the loop ends.
                    if( ( i )  < _frame.rings       - 1) {
                        // Each candidate ring is tested against the run's first ring (start), not
                        // against the ring just before it.
                        newGroup = !ringBelongsToPolygon(ref _frame, start, i  + 1) ;
                    }
                    i++;
                } while (i != last);
            };
        }

        internal struct Triangle3DFrame {
            public DRAROVEL_Point3D p1 ;
            public DRAROVEL_Point3D p2 ;
            public DRAROVEL_Point3D p3 ;
        }
        internal struct TriangleFrame {
            public DRAROVEL_Point p1 ;
            public DRAROVEL_Point p2 ;
            public DRAROVEL_Point p3 ;
        }
        /// <summary>
        /// Passed by ref into the ring helpers so they share the shape and its ring count; rings is
        /// signed here, so an empty shape gives -1 as the last index.
        /// </summary>
        internal struct RingFrame {
            public DRAROVEL_Shape _shp ;
            public int rings ;
        }
        /// <summary>
        /// Returns true for a clockwise part by the shoelace sum: negative means clockwise with Y
        /// pointing up. A part with fewer than two points or zero area returns false. Example:
        /// (0,0),(1,0),(1,1),(0,1) gives terms 0, 1, 1, so the sum is 2 and the result is false.
        /// </summary>
        internal static bool isPartClockwise(ref RingFrame _frame , int _part ) {
            int i ;
            int next ;
            double area ;
            DRAROVEL_Point p1 ;
            DRAROVEL_Point p2 ;
            DRAROVEL_Point origin ;
            bool result ;

            result = false;
            area = 0;
            // Every vertex is shifted by the first point so the cross products stay small. The
            // shifted first point is (0,0), so the closing edge back to it adds a zero term and no
            // wrap-around pair is needed.
            origin = _frame._shp .GetPoint(_part, 0) ;
            // Pairs run from (0,1) up to (n-2,n-1), so last stops at the second-to-last point of
            // the part.
            int last = _frame._shp .GetPartSize(_part)       - 2;
            i = 0;
            if (i <= last) {
                last++;
                do {
                    next = ( i     ) + 1;
                    p1 = _frame._shp .GetPoint(_part, i) ;
                    p1 .X = p1 .X - origin .X ;
                    p1 .Y = p1 .Y - origin .Y ;
                    p2 = _frame._shp .GetPoint(_part, next) ;
                    p2 .X = p2 .X - origin .X ;
                    p2 .Y = p2 .Y - origin .Y ;
                    // Adds the cross product x1*y2 - y1*x2 of consecutive shifted vertices; the
                    // sum is twice the signed area, and only its sign is used.
                    area +=( p2 .Y * p1 .X  ) - ( p1 .Y * p2 .X ) ;
                    i++;
                } while (i != last);
            };
            if ( area < 0 ) {
                result = true;
            }
            return result ;
        }

        /// <summary>
        /// Field bundles like this one and those below gather a helper's locals so that static
        /// helpers can take them by ref and update the caller's copy instead of a struct copy.
        /// </summary>
        internal struct WktReadFrame {
            public int ipos ;
            public int ilen ;
            public string _ewkt ;
            public bool bempty ;
            public string sname ;
            public bool ewkt ;
            public DRAROVEL_Shape _source ;
            public DRAROVEL_Bytes _ptr ;
            public bool _mapped ;
            public long _uid ;
            public DRAROVEL_LayerVector _layer ;
            public DRAROVEL_Shape part ;
        }
        internal struct WkbReadFrame {
            public byte[] _wkb ;
            public int vr_off ;
            public bool le ;
            public int wkbdim ;
            public uint wkbtype ;
            public int srid ;
            public bool hasz ;
            public bool hasm ;
            public DRAROVEL_Point[] arpart ;
            public DRAROVEL_Point3D[] arpart3D ;
            public DRAROVEL_Shape _source ;
            public DRAROVEL_Bytes _ptr ;
            public bool _mapped ;
            public long _uid ;
            public DRAROVEL_LayerVector _layer ;
            public bool ewkb ;
        }
        internal struct WkbWriteFrame {
            public DRAROVEL_Shape _shp ;
            public uint rings ;
            public uint points ;
            public int srid ;
            public uint wkbtype ;
            public byte[] vr ;
            public int vr_off ;
            public uint size ;
            public object _ewkb ;
            public byte[] byteOrder ;
        }
        internal struct TextWriterFrame {
            public DRAROVEL_Shape _shp ;
            public uint rings ;
            public System.Text.StringBuilder sb ;
        }
        internal struct VersionedTextFrame {
            public DRAROVEL_Shape _shp ;
            public uint rings ;
            public int _ver ;
            public string space ;
            public System.Text.StringBuilder sb ;
        }
        internal struct TextBuilderFrame {
            public DRAROVEL_Shape _shp ;
            public uint rings ;
            public System.Text.StringBuilder sb ;
        }
        internal struct DimensionFrame {
            public int gdim ;
            public DRAROVEL_Shape _source ;
            public DRAROVEL_Bytes _ptr ;
            public bool _mapped ;
            public long _uid ;
            public DRAROVEL_LayerVector _layer ;
            public int ldim ;
        }
        internal struct SourceFrame {
            public DRAROVEL_Shape _source ;
            public DRAROVEL_Bytes _ptr ;
            public bool _mapped ;
            public long _uid ;
            public DRAROVEL_LayerVector _layer ;
        }
        internal struct ShapeTypeFrame {
            public uint shapetype ;
            public bool hasZ ;
            public bool hasM ;
        }
        internal struct GdoReadFrame {
            public byte[] vr ;
            public int vr_off ;
            public bool le ;
            public int gdoType ;
            public DRAROVEL_Shape res ;
            public bool multiParts ;
            public DRAROVEL_LayerVector _layer ;
            public bool collection ;
            public DRAROVEL_Shape _source ;
            public DRAROVEL_Bytes _ptr ;
            public bool _mapped ;
            public long _uid ;
        }
        internal struct ResultFrame {
            public DRAROVEL_Shape res ;
        };
    }
}
namespace LorlaRel.NDK
{
    /// <summary>
    /// Holds one gesture in GestureState: the starting buttons and modifiers, the down position and
    /// time, DownCount and the largest movement seen. DownCount is 0 when idle, 1 after a first
    /// press, 2 during a second press or double click, and 3 after a long tap fired.
    /// </summary>
    public class DRAROVEL_GestureHelper : DRAROVEL_ObjectDisposable {
        internal System.ComponentModel.Component FComponent ;
        internal LorlaRel.RTL.DRAROVEL_Timer FTimer ;
        internal DRAROVEL_GestureHelperSimpleEvent FRaiseTap ;
        public DRAROVEL_GestureState GestureState ;
        public DRAROVEL_GestureHelper(
            System.ComponentModel.Component _component ,
            DRAROVEL_GestureHelperSimpleEvent _raiseTap
        ) {
            FComponent = _component ;
            FRaiseTap = _raiseTap ;
            // The timer fires doLongTap after a held press; the same 0x2bc value is used against
            // tick differences below, so one threshold governs both the long press and the gap
            // allowed between taps.
            FTimer = new LorlaRel.RTL.DRAROVEL_Timer();
            FTimer .Interval = 0x2bc ;
            FTimer .OnTimer += new LorlaRel.RTL.TNotifyEvent(doLongTap) ;
            // Stays off until startGesture enables it on a fresh press.
            FTimer .Enabled = false;
        }
        protected internal override void doDestroy() {
            object obj1 = FTimer ;
            LorlaRel.RTL.__Global.FreeObject(ref obj1) ;
            FTimer =(LorlaRel.RTL.DRAROVEL_Timer)obj1 ;
            base.doDestroy() ;
        }
        /// <summary>
        /// Marks the gesture as a long tap with DownCount 3. The next mouse up then falls into the
        /// default branch and only resets, so the press is not reported a second time.
        /// </summary>
        internal void doLongTap(
            object _sender
        ) {
            FTimer .Enabled = false;
            GestureState .DownCount = 3;
            if ( FRaiseTap != null  ) {
                FRaiseTap(_sender) ;
            }
        }
        /// <summary>
        /// MouseDownFrame is a struct: frame is a copy filled from the arguments and passed by ref,
        /// so startGesture writes into this call's frame.
        /// </summary>
        public void GestureMouseDown(
            bool _shift ,
            bool _alt ,
            bool _ctrl ,
            bool _left ,
            bool _right ,
            bool _middle ,
            double _x ,
            double _y
        ) {
            DRAROVEL_GestureHelper self = this;
            MouseDownFrame emptyFrame;
            emptyFrame =new MouseDownFrame();
            MouseDownFrame frame = emptyFrame ;
            frame .helper=self;
            frame ._shift = _shift ;
            frame ._alt = _alt ;
            frame ._ctrl = _ctrl ;
            frame ._left = _left ;
            frame ._right = _right ;
            frame ._middle = _middle ;
            frame ._x = _x ;
            frame ._y = _y ;
            // A press later than the threshold after the previous gesture's start drops any
            // pending double tap. Example: first down at tick 1000, second at 1800, and 800 > 700
            // resets the count to 0.
            if ( ( LorlaRel.RTL.__Global.GetTickCount()  - GestureState .DownTime ) > 0x2bc ) {
                GestureState .DownCount = 0;
            }
            if ( GestureState .DownCount == 0 ) {
                startGesture(ref frame) ;
            }
            else {
                // Movement is measured against the stored first-press point, so a second press far
                // from the first counts as movement.
                self.GestureRecordMovement(
                    frame ._x ,
                    frame ._y
                ) ;
                // A second press counts toward a double tap only if it stays near the first and
                // repeats the same buttons and modifiers. DownTime is not refreshed and the timer
                // is not restarted, so later checks still time from the first press.
                if ( self.GestureNoMovement()  && ( GestureState .Shift == frame ._shift ) && ( GestureState .Alt == frame ._alt ) && ( GestureState .Ctrl == frame ._ctrl ) && ( GestureState .Left == frame ._left ) && ( GestureState .Right == frame ._right ) && ( GestureState .Middle == frame ._middle ) ) {
                    GestureState .DownCount = 2;
                }
                else {
                    startGesture(ref frame) ;
                }
            }
        }
        /// <summary>
        /// Every release stops the long-press timer first, so a release before it fires prevents
        /// doLongTap.
        /// </summary>
        public void GestureMouseUp(
            bool _shift ,
            bool _alt ,
            bool _ctrl ,
            bool _left ,
            bool _right ,
            bool _middle ,
            double _x ,
            double _y
        ) {
            DRAROVEL_GestureHelper self = this;;
            self.GestureCancelLongTap() ;
            self.GestureRecordMovement(
                _x ,
                _y
            ) ;
            // DownCount 1 is left unchanged after a single tap so a quick second press can advance
            // it to 2.
            switch ( GestureState .DownCount )
            {
                case 1 :
                {
                    if ( self.GestureNoMovement()  ) {
                        if ( FRaiseTap != null  ) {
                            FRaiseTap(this) ;
                        }
                    }
                    break;
                }
                // Example: down at tick 1000, up at 1100 raises a tap, down at 1300 moves the
                // count to 2, up at 1500 gives 500 < 700 and raises a second tap. The count then
                // returns to 0.
                case 2 :
                {
                    if ( self.GestureNoMovement()  ) {
                        if ( ( LorlaRel.RTL.__Global.GetTickCount()  - GestureState .DownTime ) < 0x2bc ) {
                            if ( FRaiseTap != null  ) {
                                FRaiseTap(this) ;
                            }
                        }
                    }
                    GestureState .DownCount = 0;
                    break;
                }
                // Covers 0 and the long-tap value 3: no callback, just reset to idle.
                default : {
                    GestureState .DownCount = 0;
                    break;
                }
            }
        }
        /// <summary>
        /// Moving beyond the tolerance turns the press into a drag, so the pending long tap is
        /// dropped.
        /// </summary>
        public void GestureMouseMove(
            bool _shift ,
            bool _alt ,
            bool _ctrl ,
            bool _left ,
            bool _right ,
            bool _middle ,
            double _x ,
            double _y
        ) {
            DRAROVEL_GestureHelper self = this;;
            self.GestureRecordMovement(
                _x ,
                _y
            ) ;
            if( !self.GestureNoMovement() ) {
                self.GestureCancelLongTap() ;
            }
        }
        /// <summary>
        /// Same as GestureMouseMove, and also polls the clock. If the timer is still armed and the
        /// threshold has passed, the long tap is raised here with a null sender without waiting for
        /// the timer event.
        /// </summary>
        public void GestureMouseMoveEx(
            bool _shift ,
            bool _alt ,
            bool _ctrl ,
            bool _left ,
            bool _right ,
            bool _middle ,
            double _x ,
            double _y
        ) {
            DRAROVEL_GestureHelper self = this;;
            self.GestureRecordMovement(
                _x ,
                _y
            ) ;
            if( !self.GestureNoMovement() ) {
                self.GestureCancelLongTap() ;
            }
            if ( FTimer .Enabled  && ( ( LorlaRel.RTL.__Global.GetTickCount()  - GestureState .DownTime ) > 0x2bc ) ) {
                self.doLongTap(null ) ;
            }
        }
        public void GestureCancelLongTap(
        ) {
            FTimer .Enabled = false;
        }
        /// <summary>
        /// Sets the state a second press would reach, so the following GestureMouseUp goes through
        /// the double-tap branch.
        /// </summary>
        public void GestureDoubleClick(
        ) {
            GestureState .DownCount = 2;
        }
        /// <summary>
        /// True while the farthest point reached stays under 20 units from the press point.
        /// </summary>
        public bool GestureNoMovement(
        ) {
            bool result = GestureState .MoveDelta < 20 ;
            return result ;
        }
        public void GestureRecordMovement(
            double _x ,
            double _y
        ) {
            // Keeps the running maximum of the Euclidean distance from the down point, so once
            // movement reaches 20 it counts as moved even if the pointer comes back. Example: down
            // at (0,0), move to (12,16) gives 20, which is not under 20.
            GestureState .MoveDelta = LorlaRel.RTL.__Global.Max( GestureState .MoveDelta , LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( GestureState .DownX  - _x ) + LorlaRel.RTL.__Global.Sqr( GestureState .DownY  - _y ) ) );
        }

        /// <summary>
        /// Carries the helper and one mouse-down's arguments into the static startGesture.
        /// </summary>
        internal struct MouseDownFrame {
            public DRAROVEL_GestureHelper helper;
            public bool _shift ;
            public bool _alt ;
            public bool _ctrl ;
            public bool _left ;
            public bool _right ;
            public bool _middle ;
            public double _x ;
            public double _y ;
        }
        /// <summary>
        /// Starts a fresh gesture: it records the buttons, modifiers, position and time, sets the
        /// count to 1 and clears the movement.
        /// </summary>
        internal static void startGesture(ref MouseDownFrame _frame ) {
            _frame.helper.GestureState .Shift  = _frame._shift ;
            _frame.helper.GestureState .Alt  = _frame._alt ;
            _frame.helper.GestureState .Ctrl  = _frame._ctrl ;
            _frame.helper.GestureState .Left  = _frame._left ;
            _frame.helper.GestureState .Right  = _frame._right ;
            _frame.helper.GestureState .Middle  = _frame._middle ;
            _frame.helper.GestureState .DownX  = _frame._x ;
            _frame.helper.GestureState .DownY  = _frame._y ;
            _frame.helper.GestureState .DownTime  = LorlaRel.RTL.__Global.GetTickCount() ;
            _frame.helper.GestureState .DownCount  = 1;
            _frame.helper.GestureState .MoveDelta  = 0;
            // Arms the long-press timer; a release, GestureCancelLongTap or sufficient movement
            // disarms it.
            _frame.helper.FTimer .Enabled  = true;
        }
    }
}
namespace LorlaRel.NDK
{
    /// <summary>
    /// Settings for one graticule label: the font and shadow colour it owns, plus where it sits and
    /// how it is oriented.
    /// </summary>
    public class DRAROVEL_GraticuleLabel : DRAROVEL_ObjectDisposable {

        internal DRAROVEL_GraticuleLabelPosition FPosition ;
        internal DRAROVEL_GraticuleLabelOrientation FOrientation ;
        internal bool FEnabled ;
        internal DRAROVEL_Font FFont ;
        internal DRAROVEL_Color FShadowColor ;
        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_GraticuleLabel(
        ) {
            // Defaults: visible, 8-size font, placed Left and oriented Follow.
            FEnabled = true;
            FFont = new DRAROVEL_Font();
            FFont .Size = 8;
            FShadowColor = DRAROVEL_Color.FromARGB(
                254 ,
                255 ,
                255 ,
                255
            ) ;
            FPosition = DRAROVEL_GraticuleLabelPosition.Left;
            FOrientation = DRAROVEL_GraticuleLabelOrientation.Follow;
        }
        /// <inheritdoc/>
        protected internal override void doDestroy() {
            // FreeObject takes a ref object, so the field is copied to obj1, freed, and whatever
            // FreeObject leaves in obj1 is cast back into the field.
            object obj1 = FFont ;
            LorlaRel.RTL.__Global.FreeObject(ref obj1) ;
            FFont =(DRAROVEL_Font)obj1 ;
            base.doDestroy() ;
        }
        /// <summary>
        ///   If true label will be visible
        /// </summary>
        public bool Enabled {
            // There is no setter; FEnabled is internal and in this file it is only set by the
            // constructor.
            get {
                return FEnabled;
            }
        }
        /// <summary>
        ///   Get access to DRAROVEL_Font.
        /// </summary>
        public DRAROVEL_Font Font {
            get {
                return FFont;
            }
        }
        /// <summary>
        ///   Get access to DRAROVEL_Color.
        /// </summary>
        public DRAROVEL_Color ShadowColor {
            get {
                return FShadowColor;
            }
        }
        /// <summary>
        ///   Position of the graticule label.
        /// </summary>
        public DRAROVEL_GraticuleLabelPosition Position {
            get {
                return FPosition;
            }
            set {
                FPosition = value;
            }
        }
        /// <summary>
        ///   Orientation of the graticule label.
        /// </summary>
        public DRAROVEL_GraticuleLabelOrientation Orientation {
            get {
                return FOrientation;
            }
            set {
                FOrientation = value;
            }
        }
    }
}
namespace LorlaRel.NDK
{
    /// <summary>
    /// Line settings for one graticule direction: it owns the pen and all three labels, and
    /// doDestroy frees all four.
    /// </summary>
    public class DRAROVEL_GraticuleStyle : DRAROVEL_ObjectDisposable {

        internal DRAROVEL_GraticuleLabel FLabelA ;
        internal DRAROVEL_GraticuleLabel FLabelM ;
        internal DRAROVEL_GraticuleLabel FLabelB ;
        internal bool FEnabled ;
        internal DRAROVEL_Pen FPen ;
        internal double FStep ;
        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_GraticuleStyle(
        ) {
            FEnabled = true;
            FPen = new DRAROVEL_Pen();
            FLabelA = new DRAROVEL_GraticuleLabel();
            FLabelB = new DRAROVEL_GraticuleLabel();
            FLabelM = new DRAROVEL_GraticuleLabel();
            // Step starts at -4, and the setter stores any value without range checks.
            FStep = -4;
        }
        /// <inheritdoc/>
        protected internal override void doDestroy() {
            // Each owned object goes through obj1 because FreeObject takes a ref object; the
            // result is cast back into its own field.
            object obj1 = FPen ;
            LorlaRel.RTL.__Global.FreeObject(ref obj1) ;
            FPen =(DRAROVEL_Pen)obj1 ;
            obj1 = FLabelA ;
            LorlaRel.RTL.__Global.FreeObject(ref obj1) ;
            FLabelA =(DRAROVEL_GraticuleLabel)obj1 ;
            obj1 = FLabelB ;
            LorlaRel.RTL.__Global.FreeObject(ref obj1) ;
            FLabelB =(DRAROVEL_GraticuleLabel)obj1 ;
            obj1 = FLabelM ;
            LorlaRel.RTL.__Global.FreeObject(ref obj1) ;
            FLabelM =(DRAROVEL_GraticuleLabel)obj1 ;
            base.doDestroy() ;
        }
        /// <summary>
        ///   If True graticule line will be visible.
        /// </summary>
        public bool Enabled {
            get {
                return FEnabled;
            }
        }
        /// <summary>
        ///   Get access to DRAROVEL_Pen.
        /// </summary>
        public DRAROVEL_Pen Pen {
            get {
                return FPen;
            }
        }
        /// <summary>
        ///   Label A (for geodetic systems it's a latitude; from 0° to N90° and
        ///   from 0° to S90°) visibility and style.
        /// </summary>
        public DRAROVEL_GraticuleLabel LabelA {
            get {
                return FLabelA;
            }
        }
        /// <summary>
        ///   Label M (for geodetic systems it's a longitude; from 0° to W180°
        ///   and from 0° to E180°) visibility and style.
        /// </summary>
        public DRAROVEL_GraticuleLabel LabelM {
            get {
                return FLabelM;
            }
        }
        /// <summary>
        ///   Label B visibility and style.
        /// </summary>
        public DRAROVEL_GraticuleLabel LabelB {
            get {
                return FLabelB;
            }
        }
        /// <summary>
        ///   Step between graticule lines.
        /// </summary>
        public double Step {
            get {
                return FStep;
            }
            set {
                FStep = value;
            }
        }
    }
}
namespace LorlaRel.NDK
{
	/// <summary>
	///   Graticule layer.
	/// </summary>
	public class DRAROVEL_Graticule : DRAROVEL_ObjectDisposable {
        internal DRAROVEL_GraticuleMode FMode;
        internal DRAROVEL_Viewer FViewer;
        internal bool FEnabled;
        internal DRAROVEL_GraticuleStyle FHorizontalStyle;
        internal DRAROVEL_GraticuleStyle FVerticalStyle;
        /// <summary>
        /// The early return means setting the current value triggers no repaint. Any real change
        /// asks the viewer to redraw, so FViewer must be non-null by then.
        /// </summary>
        internal void setEnabled(
            bool _value
            ) {
            if (FEnabled == _value) return;
            FEnabled = _value;
            FViewer.InvalidateTopmost();
        }
        /// <summary>
        /// The graticule starts disabled in LatLon mode. Only the horizontal pen colour and the
        /// vertical pen style are set here. Other pen settings keep whatever DRAROVEL_Pen defaults to.
        /// </summary>
        public DRAROVEL_Graticule(
            DRAROVEL_Viewer _viewer
            ) {
            // The viewer is only referenced, not owned: doDestroy does not free it.
            FViewer = _viewer;
            FMode = DRAROVEL_GraticuleMode.LatLon;
            FHorizontalStyle = new DRAROVEL_GraticuleStyle();
            FVerticalStyle = new DRAROVEL_GraticuleStyle();
            FHorizontalStyle.FPen.Color =DRAROVEL_Color.Black;
            FVerticalStyle.FPen.Style =DRAROVEL_PenStyle.Solid;
            FEnabled = false;
        }
        /// <summary>
        /// Freeing the two styles also frees their pens and labels through
        /// DRAROVEL_GraticuleStyle.doDestroy.
        /// </summary>
        protected internal override void doDestroy() {
            object obj1 = FHorizontalStyle ;
            LorlaRel.RTL.__Global.FreeObject(ref obj1 ) ;
            FHorizontalStyle = (DRAROVEL_GraticuleStyle)obj1 ;
            obj1 = FVerticalStyle ;
            LorlaRel.RTL.__Global.FreeObject(ref obj1 ) ;
            FVerticalStyle = (DRAROVEL_GraticuleStyle)obj1 ;
            base.doDestroy();
        }
        /// <summary>
        ///   If true graticule layer will be painted over the map
        /// </summary>
        public bool Enabled {
            get {
                return FEnabled;
            }
            // Goes through setEnabled so that a change triggers the viewer repaint.
            set {
                setEnabled(value);
            }
        }
        /// <summary>
        ///    Mode of latitude and longitude representation.
        /// </summary>
        public DRAROVEL_GraticuleMode Mode {
            get {
                return FMode;
            }
            // Unlike Enabled, this setter only stores the value and makes no viewer call.
            set {
                FMode = value;
            }
        }
        /// <summary>
        ///   Access to DRAROVEL_GraticuleStyle for horizontal graticule.
        /// </summary>
        public DRAROVEL_GraticuleStyle HorizontalStyle {
            get {
                return FHorizontalStyle;
            }
        }
        /// <summary>
        ///   Access to DRAROVEL_GraticuleStyle for vertical graticule.
        /// </summary>
        public DRAROVEL_GraticuleStyle VerticalStyle {
            get {
                return FVerticalStyle;
            }
        }
        /// <summary>
        ///   MetaFactory for current class.
        /// </summary>
        public virtual DRAROVEL_Graticule.MetaClass GetMetaClass() {
        // Virtual so a derived graticule can return its own meta class; here it returns the shared
        // Instance.
        return DRAROVEL_Graticule.MetaClass.Instance;
        }

        /// <summary>
        /// MetaClass lets callers create a graticule and query its type without naming
        /// DRAROVEL_Graticule directly. Instance is the one shared prototype.
        /// </summary>
        public class MetaClass {
        /// <summary>
        /// Created once when the class is first used and shared by every call to GetMetaClass.
        /// </summary>
        public new static readonly MetaClass Instance = new DRAROVEL_Graticule.MetaClass();

        /// <summary>
        /// The constructor is protected internal, so outside the assembly only derived meta classes
        /// can create another prototype.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Advanced - meta class protoype")]
        protected internal MetaClass() {
        }
        /// <summary>
        ///   Get a type of the actual instance.
        ///   Same as native GetType() (which shouldn't be used).
        /// </summary>
        public virtual System.Type ActualType(
            ) {
            // Derived meta classes can override this to report their own graticule type.
            return typeof(DRAROVEL_Graticule);
        }
        /// <summary>
        ///   Meta operator implicit.
        ///   Allows automatically converts an instance of MetaClass to type.
        /// </summary>
        public static implicit operator System.Type
            (MetaClass _inst
            ) {
            // Goes through the virtual ActualType, so converting a derived meta class gives the
            // derived type.
            return _inst.ActualType();
        }
        /// <summary>
        ///   Create an instance.
        /// </summary>
        public virtual object @new( DRAROVEL_Viewer _viewer
            ) {
            // Builds a graticule for the given viewer, so the new instance starts disabled in
            // LatLon mode as the constructor sets it.
            return new DRAROVEL_Graticule(
                _viewer
                );
        } }
    }
}
 #pragma warning restore 1591
