/*
 * Defines three event argument types that each carry a shape: a plain one, one that adds a label
 * position, a point and a rectangle, and one that adds an integer id. All members are set in the
 * constructor and are read-only, except Point, which a handler can replace.
 */
using System;

namespace LorlaRel.NDK
{
    public class DRAROVEL_ShapeEventArgs : 
        System.EventArgs 
    {
        internal DRAROVEL_Shape FShape;

        public DRAROVEL_ShapeEventArgs(
            DRAROVEL_Shape _shape
        ) : base()
        {
            FShape = _shape;
        }

        public DRAROVEL_Shape Shape
        {
            get
            {
                return FShape ;
            }
        }
    }

    public class DRAROVEL_ShapePosEventArgs : 
        System.EventArgs 
    {
        internal DRAROVEL_Shape FShape;
        internal DRAROVEL_LabelPosition FPos;
        /// <summary>
        /// System.Drawing Point and Rectangle are value types, so the args hold their own copies of
        /// what the constructor received.
        /// </summary>
        internal System.Drawing.Point FPt;
        internal System.Drawing.Rectangle FRct;

        public DRAROVEL_ShapePosEventArgs(
            DRAROVEL_Shape _shape, 
            DRAROVEL_LabelPosition _pos, 
            System.Drawing.Point _pt,
            System.Drawing.Rectangle _rct
        ) : base()
        {
            FShape = _shape;
            FPos   = _pos;
            FPt    = _pt;
            FRct   = _rct;
        }

        public DRAROVEL_Shape Shape
        {
            get { return FShape; }
        }

        public DRAROVEL_LabelPosition Pos
        {
            get { return FPos; }
        }

        public System.Drawing.Point Point
        {
            get { return FPt; }
            // The only setter among these types, so Point is the one value a handler can change
            // for whoever raised the event.
            set { FPt = value; }
        }

        public System.Drawing.Rectangle Rect
        {
            get { return FRct; }
        }
    }

    public class DRAROVEL_ShapeFieldChangeEventArgs : 
        System.EventArgs 
    {
        internal DRAROVEL_Shape FShape;
        /// <summary>
        /// Integer supplied by whoever raises the event and returned unchanged through Id.
        /// </summary>
        internal int FId ;

        public DRAROVEL_ShapeFieldChangeEventArgs(
            DRAROVEL_Shape _shape,
            int _id
        ) : base()
        {
            FShape = _shape;
            FId    = _id;
        }

        public DRAROVEL_Shape Shape
        {
            get
            {
                return FShape ;
            }
        }

        public int Id
        {
            get
            {
                return FId ;
            }
        }
    }
}
