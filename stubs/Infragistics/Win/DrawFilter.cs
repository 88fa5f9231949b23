// Stand-in for Infragistics WinForms draw filters: a control asks its filter before it paints an element.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>Horizontal placement of an element's content.</summary>
	public enum HAlign
	{
		Default,
		Left,
		Center,
		Right
	}

	/// <summary>The steps of painting an element a draw filter can take over.</summary>
	[Flags]
	public enum DrawPhase
	{
		None = 0,
		BeforeDrawElement = 1,
		AfterDrawElement = 2,
		BeforeDrawBackColor = 4,
		AfterDrawBackColor = 8,
		BeforeDrawForeground = 128,
		AfterDrawForeground = 256,
		BeforeDrawFocus = 32768
	}

	/// <summary>What is being painted: the element and where.</summary>
	public struct UIElementDrawParams
	{
		public UIElementDrawParams(UIElement element, Graphics graphics, Rectangle bounds)
		{
			Element = element;
			Graphics = graphics;
			Bounds = bounds;
		}

		public UIElement Element { get; }

		public Graphics Graphics { get; }

		public Rectangle Bounds { get; }
	}

	/// <summary>
	/// Takes over painting: GetPhasesToFilter says which phases of an element it wants, DrawElement
	/// answers true when it painted the phase itself (the control's own painting is skipped).
	/// </summary>
	public interface IUIElementDrawFilter
	{
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);

		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
	}
}
