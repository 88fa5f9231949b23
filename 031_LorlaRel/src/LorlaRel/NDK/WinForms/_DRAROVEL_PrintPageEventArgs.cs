using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LorlaRel.NDK.WinForms
{

    /// <summary>
    /// The Event arguments for Printer Page event.
    /// </summary>
    public class DRAROVEL_PrintPageEventArgs : EventArgs
    {
        /// <summary>
        /// Fields are internal so code in this assembly can read or reset them directly, bypassing
        /// the read-only properties.
        /// </summary>
        internal DRAROVEL_PrintManager FPrintManager ;
        /// <summary>
        /// The canvas is shared with the caller, not owned. This class never disposes it, so it
        /// must not be used after the caller releases it.
        /// </summary>
        internal Graphics FCanvas ;
        internal bool FLastPage ;

        /// <summary>
        /// Create the instance.
        /// </summary>
        /// <param name="_printmanager">print manager instance</param>
        /// <param name="_canvas">graphics device</param>
        /// <param name="_lastpage">if true then no additional events are on the way</param>
        public DRAROVEL_PrintPageEventArgs( DRAROVEL_PrintManager _printmanager,
                                        Graphics          _canvas,
                                        bool              _lastpage
                                      )
        {
      // No argument is checked; a null print manager or canvas is stored as given and returned as
      // is by the properties.
      FPrintManager = _printmanager ; FCanvas = _canvas;  	FLastPage = _lastpage ;
        }

        /// <summary>
        /// Print manager instance.
        /// </summary>
        public DRAROVEL_PrintManager  PrintManager {
          get {
return FPrintManager ;}
        }


        /// <summary>
        /// Graphics object on which EventArgs is drawn.
        /// </summary>
        public Graphics Canvas {
          get {
return FCanvas ;}
        }

        /// <summary>
        /// True if this is the last page.
        /// </summary>

        public bool LastPage {
          get {
 return FLastPage ;}
          // LastPage is the only writable member of this class. A handler may overwrite the flag
          // passed to the constructor, and anyone reading it after the event sees the handler's
          // value, not the original one.
          set {FLastPage = value;}
        }
    }


    /// <summary>
    /// The Event arguments for the map rendering event.
    /// </summary>
    public class DRAROVEL_PrintMapEventArgs : EventArgs
    {
        internal IGIS_Viewer FViewer ;
        /// <summary>
        /// Rectangle is a struct, so the constructor stores a copy. Later changes to the caller's
        /// rectangle are not seen here, and handlers cannot change it, since there is no setter.
        /// </summary>
        internal Rectangle FRectangle ;
        internal DRAROVEL_Printer FPrinter ;
        internal Graphics FCanvas ;

        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="_viewer">viewer instance</param>
        /// <param name="_rect">map area, where map should be drawn</param>
        /// <param name="_printer">Print manager</param>
        /// <param name="_canvas">Graphics object of print</param>
        public DRAROVEL_PrintMapEventArgs( IGIS_Viewer _viewer,
                                      Rectangle   _rect,
                                      DRAROVEL_Printer _printer,
                                      Graphics    _canvas
                                     )
        {
            // No argument is checked, so null viewer, printer or canvas values pass straight
            // through to the properties.
            FViewer = _viewer ; FRectangle = _rect ; FPrinter = _printer ;
            FCanvas = _canvas ;
        }

        /// <summary>
        /// Viewer instance associated with the control.
        /// </summary>
        public IGIS_Viewer Viewer {
             get {
return FViewer ;}
        }

        /// <summary>
        /// Rectangle of map, which should be drawn.
        /// </summary>
        public Rectangle Rectangle {
             get {
return FRectangle ;}
        }

        /// <summary>
        /// Printer instance.
        /// </summary>
        public DRAROVEL_Printer Printer {
             get {
return FPrinter ;}
        }

        /// <summary>
        /// Graphics object for method Print.
        /// </summary>
        public Graphics Canvas {
             get {
return FCanvas ;}
        }
    }

    /// <summary>
    /// The Event arguments for the Map bounds change event
    /// </summary>

    public class T_BoundsChangeEventArgs : EventArgs
    {
        internal bool FLeft ;
        internal bool FTop ;
        internal bool FRight ;
        internal bool FBottom ;


        /// <summary>
        /// Create the instance.
        /// </summary>
        /// <param name="_left">true if extent changed in X</param>
        /// <param name="_top">true if extent changed in Y</param>
        /// <param name="_right">true if extent changed in X</param>
        /// <param name="_bottom">true if extent changed in Y</param>
        public T_BoundsChangeEventArgs( bool _left,  bool _top,
                                bool _right, bool _bottom
                              )
{
            // The four flags are stored as given, with no rule between them. Any combination is
            // accepted, including all false.
            FLeft = _left ; FTop = _top ;
            FRight= _right ; FBottom = _bottom ;
        }


        /// <summary>
        /// True if maximum extent (left, right) edges were modified
        /// </summary>
        public bool Left {
            get {
return FLeft ;}
        }

        /// <summary>
        /// True if maximum extent (top, bottom) edges were modified
        /// </summary>
        public bool Top {
            get {
return FTop ;}
        }

        /// <summary>
        /// True if maximum extent (left, right) edges were modified
        /// </summary>
        public bool Right {
            get {
return FRight ;}
        }

        /// <summary>
        /// True if maximum extent (top, bottom) edges were modified
        /// </summary>
        public bool Bottom {
            get {
return FBottom ;}
        }
    }

    /// <summary>
    /// The Event arguments for the Map bounds change event
    /// </summary>

    public class T_BoundsChangeExEventArgs : EventArgs
    {
        /// <summary>
        /// The edges are stored without validation. Left may be greater than Right, and any double
        /// value, including NaN or infinity, is passed on unchanged.
        /// </summary>
        internal double FLeft ;
        internal double FTop ;
        internal double FRight ;
        internal double FBottom ;

        /// <summary>
        /// Create the instance.
        /// </summary>
        /// <param name="_left">new left</param>
        /// <param name="_top">new top</param>
        /// <param name="_right">new right</param>
        /// <param name="_bottom">new bottom</param>
        public T_BoundsChangeExEventArgs( double  _left,  double   _top,
                                          double  _right, double   _bottom
                                        )
        {
            // The values are stored exactly as given. For example, left 10.5, top 50, right 20.5,
            // bottom 40 gives a 10 by 10 extent with Top above Bottom, but that order is not
            // enforced.
            FLeft  = _left ;  FTop   = _top ;
            FRight = _right ; FBottom = _bottom ;
        }

        /// <summary>
        /// New map extent left
        /// </summary>
        public double Left {
            get {
return FLeft;}
        }

        /// <summary>
        /// New map extent top
        /// </summary>
       public double Top {
            get {
return FTop;}
        }

        /// <summary>
        /// New map extent right
        /// </summary>
        public double Right {
            get {
return FRight;}
        }

        /// <summary>
        /// New map extent bottom
        /// </summary>
        public double Bottom {
            get {
return FBottom;}
        }
    }

    /// <summary>
    /// The Event arguments for the T_DRAROVEL_PrintLayout map draw event
    /// </summary>

    public class T_DrawMapEventArgs : EventArgs
    {
        internal DRAROVEL_PrintLayoutElement FElement ;
        internal int FWidth ;
        internal int FHeight ;
        /// <summary>
        /// This class holds the bitmap reference but never disposes it, because it has no Dispose.
        /// Releasing the bitmap is left to whoever reads it after the event.
        /// </summary>
        internal System.Drawing.Bitmap FBitmap ;
        internal int FExtraValue ;


        /// <summary>
        /// Create the instance.
        /// </summary>
        /// <param name="_element">element placeholder where map should be drawn</param>
        /// <param name="_width">width of element</param>
        /// <param name="_height">height of element</param>
        public T_DrawMapEventArgs( DRAROVEL_PrintLayoutElement _element, int _width, int _height )
        {
            FElement = _element ; FWidth = _width ; FHeight = _height;
            // Bitmap starts as null and changes only through its setter, so after the event it is
            // still null unless a handler assigned one. Width and Height are only the size of the
            // element; nothing here checks that an assigned bitmap matches them.
            FBitmap = null ;
        }


        /// <summary>
        /// Element placeholder.
        /// </summary>
        public DRAROVEL_PrintLayoutElement Element {
            get {
return FElement ;}
        }

        /// <summary>
        /// Width of element.
        /// </summary>
        public int Width {
            get {
return FWidth ;}
        }

        /// <summary>
        /// Height of element.
        /// </summary>
        public int Height {
            get {
return FHeight ;}
        }

        /// <summary>
        /// Bitmap. Downto user to fill bitmap.
        /// </summary>
        public System.Drawing.Bitmap Bitmap {
            get {
return FBitmap ;}
            // The setter replaces the reference only; the previous bitmap is not disposed here.
            set {FBitmap = value ;}
        }
    }

    /// <summary>
    /// The Event arguments for the T_DRAROVEL_PrintLayout control draw event
    /// </summary>

    public class T_DrawControlEventArgs : EventArgs
    {
        internal DRAROVEL_PrintLayoutElement FElement ;
        internal DRAROVEL_Bitmap FBitmap ;


        /// <summary>
        /// Create the instance.
        /// </summary>
        /// <param name="_element">element placeholder where map should be drawn</param>
        /// <param name="_bitmap">DRAROVEL bitmap object where drawing should be performed</param>
        public T_DrawControlEventArgs( DRAROVEL_PrintLayoutElement _element, DRAROVEL_Bitmap _bitmap )
        {
            // Both references are stored as given; a null bitmap is accepted and returned by
            // Bitmap until a handler sets another.
            FElement = _element ; FBitmap = _bitmap ;
        }


        /// <summary>
        /// Element placeholder.
        /// </summary>
        public DRAROVEL_PrintLayoutElement Element {
            get {
return FElement ;}
        }

        /// <summary>
        /// Drarovel bitmap where drawing should be performed.
        /// </summary>
        public DRAROVEL_Bitmap Bitmap {
            get {
return FBitmap ;}
            // A handler may swap in a different DRAROVEL_Bitmap. Whoever reads Bitmap after the event
            // gets the replacement, not the object passed to the constructor.
            set {FBitmap = value ;}
        }
    }

    /// <summary>
    /// The Event arguments for the T_DRAROVEL_PrintLayout background draw event
    /// </summary>

    public class T_DrawGraphicEventArgs : EventArgs
    {
        internal DRAROVEL_PrintLayoutElement FElement ;
        internal Graphics FCanvas ;
        /// <summary>
        /// The rectangle is a copy of the value passed in and has no setter, so handlers can read
        /// it but not change it.
        /// </summary>
        internal Rectangle FRectangle ;
        internal bool FDrawn ;

        /// <summary>
        /// Create the instance.
        /// </summary>
        /// <param name="_element">element placeholder where map should be drawn</param>
        /// <param name="_canvas">Graphics object, where drawing should be performed</param>
        /// <param name="_rect">rectangle where drawing should be performed</param>
        public T_DrawGraphicEventArgs( DRAROVEL_PrintLayoutElement _element, Graphics _canvas, Rectangle _rect )
        {
            FElement = _element ; FCanvas = _canvas ; FRectangle = _rect ;
            // Drawn starts as false and changes only through its setter, so it reads true
            // afterwards only if a handler set it.
            FDrawn = false;
        }


        /// <summary>
        /// Element placeholder.
        /// </summary>
        public DRAROVEL_PrintLayoutElement Element {
            get {
return FElement ;}
        }

        /// <summary>
        /// Graphics device.
        /// </summary>
        public Graphics Canvas {
            get {
return FCanvas;}
        }

        /// <summary>
        /// Rectangle where drawing should be performed.
        /// </summary>
        public Rectangle Rectangle {
            get {
return FRectangle;}
        }


        /// <summary>
        /// True if background should be drawn.
        /// </summary>
        public bool Drawn {
            get {
return FDrawn;}
            set {FDrawn = value;}
        }
    }
}
