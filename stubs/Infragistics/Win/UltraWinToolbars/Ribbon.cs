// Stand-in for Infragistics WinForms toolbars: the ribbon with its tabs and groups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	public class Ribbon
	{
		private bool _visible;

		internal Ribbon(UltraToolbarsManager manager)
		{
			Manager = manager;
			Tabs = new RibbonTabCollection(this);
		}

		internal UltraToolbarsManager Manager { get; }

		public RibbonTabCollection Tabs { get; }

		public bool Visible
		{
			get => _visible;
			set { _visible = value; Manager.LayoutChanged(); }
		}
	}

	public class RibbonTabCollection : IEnumerable<RibbonTab>
	{
		private readonly Ribbon _ribbon;
		private readonly List<RibbonTab> _tabs = new List<RibbonTab>();

		internal RibbonTabCollection(Ribbon ribbon)
		{
			_ribbon = ribbon;
		}

		public int Count => _tabs.Count;

		public RibbonTab this[int index] => _tabs[index];

		public RibbonTab this[string key] => _tabs.Find(t => t.Key == key) ?? throw new KeyNotFoundException("No ribbon tab with the key '" + key + "'.");

		/// <summary>
		/// Returns the tab with the key, made and appended when there is none yet.
		/// </summary>
		public RibbonTab Add(string key)
		{
			var tab = _tabs.Find(t => t.Key == key);
			if (tab == null)
			{
				tab = new RibbonTab(key, _ribbon);
				_tabs.Add(tab);
				_ribbon.Manager.LayoutChanged();
			}
			return tab;
		}

		public IEnumerator<RibbonTab> GetEnumerator() => _tabs.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class RibbonTab : ITabItem
	{
		private string _caption;
		private bool _visible = true;
		private readonly NamedAccessibleObject _accessibility;

		internal RibbonTab(string key, Ribbon ribbon)
		{
			Key = key;
			Ribbon = ribbon;
			_caption = key;
			_accessibility = new NamedAccessibleObject(key);
			Groups = new RibbonGroupCollection(this);
		}

		public string Key { get; }

		internal Ribbon Ribbon { get; }

		public RibbonGroupCollection Groups { get; }

		public string Caption
		{
			get => _caption;
			set { _caption = value; Ribbon.Manager.LayoutChanged(); }
		}

		public bool Visible
		{
			get => _visible;
			set { _visible = value; Ribbon.Manager.LayoutChanged(); }
		}

		public AccessibleObject AccessibilityObject => _accessibility;
	}

	public class RibbonGroupCollection : IEnumerable<RibbonGroup>
	{
		private readonly RibbonTab _tab;
		private readonly List<RibbonGroup> _groups = new List<RibbonGroup>();

		internal RibbonGroupCollection(RibbonTab tab)
		{
			_tab = tab;
		}

		public int Count => _groups.Count;

		public RibbonGroup this[int index] => _groups[index];

		public RibbonGroup this[string key] => _groups.Find(g => g.Key == key) ?? throw new KeyNotFoundException("No ribbon group with the key '" + key + "'.");

		public RibbonGroup Add(RibbonGroup group)
		{
			group.Tab = _tab;
			_groups.Add(group);
			_tab.Ribbon.Manager.LayoutChanged();
			return group;
		}

		public RibbonGroup Add(string key) => Add(new RibbonGroup(key, key));

		public void Clear()
		{
			_groups.Clear();
			_tab.Ribbon.Manager.LayoutChanged();
		}

		public IEnumerator<RibbonGroup> GetEnumerator() => _groups.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class RibbonGroup
	{
		public RibbonGroup(string key, string caption)
		{
			Key = key;
			Caption = caption;
			UIElement = new UIElement(key);
			Tools = new ToolsCollection(() => Tab?.Ribbon.Manager);
			Tools.CollectionChanged += (s, e) => Tab?.Ribbon.Manager.LayoutChanged();
		}

		public string Key { get; }

		public string Caption { get; set; }

		public ToolsCollection Tools { get; }

		public UIElement UIElement { get; }

		internal RibbonTab Tab { get; set; }
	}

	/// <summary>
	/// The application menu of the ribbon.
	/// </summary>
	public class NavigationMenu
	{
		internal NavigationMenu(UltraToolbarsManager manager)
		{
			Tools = new ToolsCollection(() => manager);
		}

		public ToolsCollection Tools { get; }
	}
}
