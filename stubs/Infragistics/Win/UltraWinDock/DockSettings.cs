// Stand-in for Infragistics WinForms docking: group panes and the dock manager's default pane and group settings (kept, not drawn).
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>A designer-written group of panes; the stand-in shows its panes in its area in its place.</summary>
	public class DockableGroupPane : DockablePaneBase
	{
		public DockableGroupPane(Guid key, Guid floatingParentKey, int floatingIndex, Guid dockedParentKey, int dockedIndex)
		{
			Key = key.ToString();
		}

		public string Key { get; }

		public ChildPaneStyle ChildPaneStyle { get; set; }

		public List<DockableControlPane> Panes { get; } = new List<DockableControlPane>();

		public Size Size { get; set; }
	}

	public partial class PaneSettings
	{
		public Appearance ActiveCaptionAppearance { get; set; }

		public Appearance Appearance { get; set; }

		public Appearance CaptionAppearance { get; set; }

		public Appearance PaneAppearance { get; set; }

		public DefaultableBoolean AllowDockAsTab { get; set; }

		public DefaultableBoolean AllowDockLeft { get; set; }

		public DefaultableBoolean AllowDockRight { get; set; }

		public DefaultableBoolean AllowDockTop { get; set; }

		public DefaultableBoolean AllowDragging { get; set; }

		public DefaultableBoolean AllowFloating { get; set; }

		public DefaultableBoolean AllowMaximize { get; set; }

		public DefaultableBoolean AllowMinimize { get; set; }

		public DefaultableBoolean AllowResize { get; set; }

		public DefaultableBoolean ShowCaption { get; set; }
	}

	/// <summary>What the tab groups of the dock manager look like.</summary>
	public class GroupSettings
	{
		public Appearance TabAreaAppearance { get; set; }
	}

	public partial class UltraDockManager
	{
		public GroupSettings DefaultGroupSettings { get; } = new GroupSettings();

		public PaneSettings DefaultPaneSettings { get; } = new PaneSettings();
	}
}
