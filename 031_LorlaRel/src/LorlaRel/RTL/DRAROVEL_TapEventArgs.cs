using System;
using System.Windows.Forms;
namespace LorlaRel.RTL {
    /// <summary>
    /// Tap event arguments.
    /// </summary>
    public class DRAROVEL_TapEventArgs : System.EventArgs
    {
        /// <summary>
        /// Holds which mouse buttons and modifier keys were down at the tap. The coordinates are
        /// doubles, so they can carry sub-pixel positions.
        /// </summary>
        internal MouseButtons FButtons;
        internal Keys FShiftState;
        internal double FX;
        internal double FY;

        /// <summary>
        /// Constructor. <br/>
        /// Use to create a new instance.
        /// </summary>
        public DRAROVEL_TapEventArgs( MouseButtons _buttons, Keys _shifts, double _x, double _y )
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
            FButtons = _buttons;
            FShiftState = _shifts;
            FX = _x;
            FY = _y;
        }

        /// <summary>
        /// Mouse buttons.
        /// </summary>
        public MouseButtons Buttons { get { return FButtons; } }

        /// <summary>
        /// Shift state.
        /// </summary>
        public Keys ShiftState { get { return FShiftState; } }

        /// <summary>
        /// X coordinate.
        /// </summary>
        public double X { get { return FX; } }

        /// <summary>
        /// Y coordinate.
        /// </summary>
        public double Y { get { return FY; } }

    } // DRAROVEL_TapEventArgs
}
