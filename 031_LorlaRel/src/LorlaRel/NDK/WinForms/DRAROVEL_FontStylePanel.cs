/*
 * Panel that paints its own Text, offset from the top-left by a DPI-scaled margin. With a
 * right-to-left layout the text is right-aligned across nearly the full width; otherwise it is
 * left-aligned in a box sized to the measured text.
 */
namespace LorlaRel.NDK.WinForms
{
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;

	using LorlaRel.NDK;
    using LorlaRel.RTL;

    /// <summary>
    /// Keeps the panel out of the designer toolbox.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class DRAROVEL_FontStylePanel : Panel
    {
		#region OnPaint
		protected override void OnPaint(PaintEventArgs _e)
        {
			StringFormat strFormat;
			SizeF sizeDraw;
            Rectangle rect;
            base.OnPaint(_e);
            strFormat = new StringFormat();
            if (RightToLeft == RightToLeft.Yes)
                strFormat.Alignment = StringAlignment.Far;
            else
				strFormat.Alignment = StringAlignment.Near;

            sizeDraw = _e.Graphics.MeasureString(Text, Font);
            if (RightToLeft == RightToLeft.Yes)
            {
                // For right-to-left, the rectangle spans the panel width minus a scaled margin of
                // 4, and Far alignment pushes the text to its right edge.
                rect = LorlaRel.RTL.__Global.Rect(PanScaleByDpi(_e.Graphics, 2), PanScaleByDpi(_e.Graphics, 2), Width - PanScaleByDpi(_e.Graphics, 4), Height - PanScaleByDpi(_e.Graphics, 2));
                _e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), rect, strFormat);
            }
            else
            {
                // For left-to-right, the box is the rounded measured text size, plus one pixel of
                // width, at the scaled inset.
                rect = new Rectangle(PanScaleByDpi(_e.Graphics, 2), PanScaleByDpi(_e.Graphics, 2), (int)LorlaRel.RTL.__Global.RoundS(sizeDraw.Width) + 1, (int)LorlaRel.RTL.__Global.RoundS(sizeDraw.Height));
                _e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), rect, strFormat);
            }
        }
		#endregion
		#region PanScaleByDpi
		/// <summary>
		/// Scales a 96-DPI pixel value by the horizontal DPI and rounds it, so at 144 DPI an input
		/// of 2 gives 3 and an input of 4 gives 6.
		/// </summary>
		internal static int PanScaleByDpi(Graphics _graphics, int _value)
        {
			var result = (int)LorlaRel.RTL.__Global.RoundS(_value * _graphics.DpiX / 96);
			return result;
        }
		#endregion
    }
}
