/*
 * Bit flags for arrow ends in the photo editor, with None = 0 meaning no arrow.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics
{
    [Flags]
    public enum ArrowStyles
    {
        None = 0,
        OpenArrow = 1,
        FilledArrow = 2,
        BaseLine = 3
    };
}
