// Stand-in for DevExpress.XtraLayout (DevExpress WinForms suite): a panel whose items label the controls placed in it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout.Utils
{
	public struct Padding
	{
		public Padding(int all) : this(all, all, all, all) { }
		public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
		public int Left { get; set; }
		public int Right { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
	}
}

namespace DevExpress.XtraLayout
{
	public class BaseLayoutItem : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public string Text { get; set; }
		public bool TextVisible { get; set; } = true;
		public Point Location { get; set; }
		public Size Size { get; set; }
		public Utils.Padding Padding { get; set; }
		public Locations TextLocation { get; set; }
		public Size TextSize { get; set; }
		public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class LayoutControlItem : BaseLayoutItem
	{
		public Control Control { get; set; }
	}

	public class SimpleSeparator : BaseLayoutItem
	{
		public SimpleSeparator() { TextVisible = false; }
	}

	public class EmptySpaceItem : BaseLayoutItem
	{
		public EmptySpaceItem() { TextVisible = false; }
	}

	public class LayoutControlGroup : BaseLayoutItem
	{
		public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
		public bool GroupBordersVisible { get; set; } = true;
		public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
	}

	public class OptionsCustomizationForm
	{
		public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
	}

	/// <summary>
	/// Holds controls at the places the designer gave them and draws each item's caption to the left of
	/// (or above) its control, and the group captions.
	/// </summary>
	public class LayoutControl : Panel, IStyleController, ISupportInitialize
	{
		public LayoutControl() { SetStyle(ControlStyles.ResizeRedraw, true); }

		/// <summary>
		/// This stub uses the Root tree only to paint captions, group titles and separators, and
		/// controls keep their own bounds. DevExpress places and sizes each control from its layout
		/// item.
		/// </summary>
		public LayoutControlGroup Root { get; set; }
		public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

		private IEnumerable<BaseLayoutItem> AllItems(LayoutControlGroup group)
		{
			if (group == null) yield break;
			foreach (var item in group.Items)
			{
				yield return item;
				if (item is LayoutControlGroup g)
					foreach (var inner in AllItems(g)) yield return inner;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			foreach (var item in AllItems(Root))
			{
				if (item is LayoutControlItem li && li.Control != null && li.TextVisible && !string.IsNullOrEmpty(li.Text) && li.Control.Visible)
				{
					var c = li.Control;
					Rectangle r = li.TextLocation == Locations.Top
						? new Rectangle(c.Left, c.Top - li.TextSize.Height - 4, c.Width, li.TextSize.Height + 2)
						: new Rectangle(c.Left - li.TextSize.Width - 12, c.Top, li.TextSize.Width + 8, c.Height);
					TextRenderer.DrawText(e.Graphics, li.Text, Font, r, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
				}
				else if (item is LayoutControlGroup g && g.TextVisible && g.GroupBordersVisible && !string.IsNullOrEmpty(g.Text))
				{
					using var bold = new Font(Font, FontStyle.Bold);
					TextRenderer.DrawText(e.Graphics, g.Text, bold, new Point(g.Location.X + 6, g.Location.Y + 4), ForeColor);
				}
				else if (item is SimpleSeparator s)
				{
					e.Graphics.DrawLine(SystemPens.ControlDark, s.Location.X, s.Location.Y, s.Location.X + s.Size.Width, s.Location.Y);
				}
			}
		}

		public void BeginInit() { }
		public void EndInit() => Invalidate();
	}
}
