// Stand-in for Infragistics WinForms docking: what a designer-written window uses (Guid-keyed panes and areas, the
// dock manager's style settings and its designer containers), over the docking stand-in in UltraDockManager.cs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public enum DragIndicatorStyle { Default, VisualStudio2005, VisualStudio2008, VisualStudio2010 }

	public enum DragWindowStyle { Default, LayeredWindow, LayeredWindowWithIndicators }

	public enum DockAreaLayoutStyle { Default, FillContainer }

	public enum WindowStyle { Default, VisualStudio2005, VisualStudio2008, VisualStudio2010 }

	/// <summary>What a pane allows the user (the stand-in shows no pin or close buttons).</summary>
	public partial class PaneSettings
	{
		public DefaultableBoolean AllowClose { get; set; }

		public DefaultableBoolean AllowPin { get; set; }
	}

	/// <summary>The base of the dock manager's panes.</summary>
	public abstract class DockablePaneBase
	{
	}

	public partial class DockableControlPane : DockablePaneBase
	{
		/// <summary>A designer-written pane, keyed by its Guid; its control is set afterwards.</summary>
		public DockableControlPane(Guid key, Guid floatingParentKey, int floatingIndex, Guid dockedParentKey, int dockedIndex)
			: this(key.ToString(), null, null)
		{
		}

		public Rectangle OriginalControlBounds { get; set; }

		public Size Size { get; set; }

		public PaneSettings Settings { get; } = new PaneSettings();

		/// <summary>The pane is shown: it is not closed and its area is docked.</summary>
		public bool IsVisible => !Closed && Area != null && Area.DockedLocation != DockedLocation.Floating;
	}

	public partial class DockAreaPane
	{
		/// <summary>A designer-written area, keyed by its Guid; its panes are stacked one above the other.</summary>
		public DockAreaPane(DockedLocation location, Guid key) : this(location, key.ToString())
		{
			ChildPaneStyle = ChildPaneStyle.HorizontalSplit;
		}

		public Guid DockedBefore { get; set; }

		public int SelectedTabIndex { get; set; }

		public Size UnfilledSize { get; set; }

		public Point FloatingLocation { get; set; }
	}

	public partial class DockAreasCollection
	{
		/// <summary>Adds designer-written areas, whose panes were added to their lists directly.</summary>
		public void AddRange(DockAreaPane[] areas)
		{
			foreach (var area in areas)
			{
				foreach (var pane in area.Panes)
					pane.Area = area;
				Add(area);
			}
		}
	}

	public static class DockPaneListExtensions
	{
		/// <summary>The designer's Panes.AddRange(DockablePaneBase[]): adds the control panes, those of a group pane in its place.</summary>
		public static void AddRange(this List<DockableControlPane> panes, DockablePaneBase[] items)
		{
			foreach (var item in items)
			{
				if (item is DockableControlPane pane)
					panes.Add(pane);
				else if (item is DockableGroupPane group)
					panes.AddRange(group.Panes);
			}
		}
	}

	public partial class UltraDockManager : ISupportInitialize
	{
		public bool CompressUnpinnedTabs { get; set; }

		public DragIndicatorStyle DragIndicatorStyle { get; set; }

		public DragWindowStyle DragWindowStyle { get; set; }

		public DockAreaLayoutStyle LayoutStyle { get; set; }

		public WindowStyle WindowStyle { get; set; }

		/// <summary>The pane showing control (or a control inside it); null when none does.</summary>
		public DockableControlPane PaneFromControl(Control control)
		{
			for (var c = control; c != null; c = c.Parent)
			{
				var pane = ControlPanes.FirstOrDefault(p => p.Control == c);
				if (pane != null)
					return pane;
			}
			return null;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>The designer has put the panes' controls into its containers: lay them out in the areas again.</summary>
		void ISupportInitialize.EndInit()
		{
			Layout();
		}
	}

	/// <summary>A designer container of the dock manager; the stand-in lays its panes out itself, so it stays empty.</summary>
	public class DockManagerDesignerControl : Control
	{
		public DockManagerDesignerControl()
		{
			Visible = false;
		}

		public UltraDockManager Owner { get; set; }
	}

	public class AutoHideControl : DockManagerDesignerControl
	{
	}

	public class UnpinnedTabArea : DockManagerDesignerControl
	{
	}

	public class WindowDockingArea : DockManagerDesignerControl
	{
	}

	public class DockableWindow : DockManagerDesignerControl
	{
	}
}
