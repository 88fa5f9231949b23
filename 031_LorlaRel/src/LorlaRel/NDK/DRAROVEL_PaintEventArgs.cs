using System;
using System.Drawing;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   A paint event: the Graphics to draw on.
    /// </summary>
    public class DRAROVEL_PaintEventArgs : EventArgs
    {
        public DRAROVEL_PaintEventArgs( Graphics _graphics )
        {
            Graphics = _graphics;
        }

        public Graphics Graphics { get; }
    }

    public delegate void DRAROVEL_PaintEvent( object _sender, DRAROVEL_PaintEventArgs _e );
}
