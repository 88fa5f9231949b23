// Stand-in for Infragistics WinForms docking: panes docked at the edges of a host control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public enum DockedLocation
	{
		Floating,
		DockedLeft,
		DockedRight,
		DockedTop,
		DockedBottom,
	}

	public enum ChildPaneStyle
	{
		TabGroup,
		VerticalSplit,
		HorizontalSplit,
	}

	/// <summary>
	/// One window of the dock manager: a control with a caption.
	/// </summary>
	public partial class DockableControlPane
	{
		private bool _closed;
		private string _text;

		public DockableControlPane(string key, string text, Control control)
		{
			Key = key;
			Text = text;
			Control = control;
		}

		public string Key { get; set; }

		/// <summary>The pane's caption; a shown pane's tab or box takes a new one at once.</summary>
		public string Text
		{
			get => _text;
			set
			{
				_text = value;
				if (Control?.Parent is TabPage || Control?.Parent is GroupBox)
					Control.Parent.Text = value;
			}
		}

		public Control Control { get; set; }

		internal DockAreaPane Area { get; set; }

		/// <summary>
		/// A closed pane is hidden until Show is called.
		/// </summary>
		public bool Closed
		{
			get => _closed;
			set { _closed = value; Area?.Manager?.Layout(); }
		}

		public void Show() => Closed = false;

		public void Close() => Closed = true;

		public void Activate()
		{
			Closed = false;
			if (Control.Parent is TabPage page && page.Parent is TabControl tabs)
				tabs.SelectedTab = page;
			Control.Focus();
		}
	}

	/// <summary>
	/// The panes docked together at one edge; they are shown as tabs or split side by side.
	/// </summary>
	public partial class DockAreaPane
	{
		public DockAreaPane(DockedLocation location, string key = null)
		{
			DockedLocation = location;
			Key = key ?? location.ToString();
		}

		public string Key { get; }

		public DockedLocation DockedLocation { get; }

		public ChildPaneStyle ChildPaneStyle { get; set; } = ChildPaneStyle.TabGroup;

		/// <summary>
		/// Width of a left or right area, height of a top or bottom one.
		/// </summary>
		public Size Size { get; set; } = new Size(250, 200);

		public List<DockableControlPane> Panes { get; } = new List<DockableControlPane>();

		internal UltraDockManager Manager { get; set; }

		public DockableControlPane Add(DockableControlPane pane)
		{
			pane.Area = this;
			Panes.Add(pane);
			Manager?.Layout();
			return pane;
		}
	}

	public partial class DockAreasCollection : IEnumerable<DockAreaPane>
	{
		private readonly UltraDockManager _manager;
		private readonly List<DockAreaPane> _areas = new List<DockAreaPane>();

		internal DockAreasCollection(UltraDockManager manager)
		{
			_manager = manager;
		}

		public int Count => _areas.Count;

		public DockAreaPane this[int index] => _areas[index];

		public DockAreaPane Add(DockAreaPane area)
		{
			area.Manager = _manager;
			_areas.Add(area);
			_manager.Layout();
			return area;
		}

		public IEnumerator<DockAreaPane> GetEnumerator() => _areas.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>
	/// Docks panes at the edges of HostControl, each area with a splitter to resize it; the host's
	/// remaining space stays for its own filled control.
	/// </summary>
	public partial class UltraDockManager : Component
	{
		private Control _hostControl;
		private readonly List<Control> _shown = new List<Control>();

		public UltraDockManager()
		{
			DockAreas = new DockAreasCollection(this);
		}

		public UltraDockManager(IContainer container) : this()
		{
			container?.Add(this);
		}

		public DockAreasCollection DockAreas { get; }

		public Control HostControl
		{
			get => _hostControl;
			set { _hostControl = value; Layout(); }
		}

		/// <summary>
		/// Every pane of every area.
		/// </summary>
		public IEnumerable<DockableControlPane> ControlPanes => DockAreas.SelectMany(a => a.Panes);

		public DockableControlPane this[string key] => ControlPanes.FirstOrDefault(p => p.Key == key);

		public DockAreaPane DockControls(Control[] controls, DockedLocation location, ChildPaneStyle style)
		{
			var area = new DockAreaPane(location) { ChildPaneStyle = style };
			foreach (var control in controls)
				area.Add(new DockableControlPane(control.Name, control.Text, control));
			return DockAreas.Add(area);
		}

		public void ShowAll()
		{
			foreach (var pane in ControlPanes)
				pane.Closed = false;
		}

		internal void Layout()
		{
			if (_hostControl == null)
				return;
			_hostControl.SuspendLayout();
			foreach (var control in _shown)
			{
				foreach (var pane in ControlPanes.Where(p => p.Control.Parent != null && IsInside(p.Control, control)))
					pane.Control.Parent.Controls.Remove(pane.Control);
				_hostControl.Controls.Remove(control);
				control.Dispose();
			}
			_shown.Clear();

			foreach (var area in DockAreas)
			{
				var panes = area.Panes.Where(p => !p.Closed).ToList();
				if (panes.Count == 0 || area.DockedLocation == DockedLocation.Floating)
					continue;
				var dock = ToDockStyle(area.DockedLocation);
				var holder = new Panel { Dock = dock, Size = area.Size, Name = area.Key };
				if (area.ChildPaneStyle == ChildPaneStyle.TabGroup || panes.Count == 1)
				{
					var tabs = new TabControl { Dock = DockStyle.Fill };
					foreach (var pane in panes)
					{
						var page = new TabPage(pane.Text) { Name = pane.Key };
						pane.Control.Dock = DockStyle.Fill;
						page.Controls.Add(pane.Control);
						tabs.TabPages.Add(page);
					}
					holder.Controls.Add(tabs);
				}
				else
				{
					var split = new TableLayoutPanel { Dock = DockStyle.Fill };
					var vertical = area.ChildPaneStyle == ChildPaneStyle.VerticalSplit;
					split.ColumnCount = vertical ? panes.Count : 1;
					split.RowCount = vertical ? 1 : panes.Count;
					for (var i = 0; i < panes.Count; i++)
					{
						if (vertical)
							split.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / panes.Count));
						else
							split.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / panes.Count));
						var box = new GroupBox { Text = panes[i].Text, Dock = DockStyle.Fill, Name = panes[i].Key };
						panes[i].Control.Dock = DockStyle.Fill;
						box.Controls.Add(panes[i].Control);
						split.Controls.Add(box, vertical ? i : 0, vertical ? 0 : i);
					}
					holder.Controls.Add(split);
				}
				var splitter = new Splitter { Dock = dock };
				_hostControl.Controls.Add(splitter);
				_hostControl.Controls.Add(holder);
				// Docked controls are laid out from the back of the collection: the area goes
				// outside, its splitter inside it, and both stay inside a ribbon docked earlier.
				holder.BringToFront();
				splitter.BringToFront();
				_shown.Add(holder);
				_shown.Add(splitter);
			}
			foreach (var control in _hostControl.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.Fill).ToList())
				control.BringToFront();
			_hostControl.ResumeLayout();
		}

		private static bool IsInside(Control control, Control container)
		{
			for (var parent = control.Parent; parent != null; parent = parent.Parent)
				if (parent == container)
					return true;
			return false;
		}

		private static DockStyle ToDockStyle(DockedLocation location)
		{
			switch (location)
			{
				case DockedLocation.DockedLeft: return DockStyle.Left;
				case DockedLocation.DockedRight: return DockStyle.Right;
				case DockedLocation.DockedTop: return DockStyle.Top;
				default: return DockStyle.Bottom;
			}
		}
	}
}
