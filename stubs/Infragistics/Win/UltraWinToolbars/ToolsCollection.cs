// Stand-in for Infragistics WinForms toolbars: tool collections of the manager, groups and menus.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Tools shown in a group or menu. AddTool takes the key of a tool the manager already holds.
	/// </summary>
	public class ToolsCollection : IEnumerable<ToolBase>
	{
		private readonly Func<UltraToolbarsManager> _manager;
		protected readonly List<ToolBase> Items = new List<ToolBase>();

		internal ToolsCollection(Func<UltraToolbarsManager> manager)
		{
			_manager = manager;
		}

		public event EventHandler CollectionChanged;

		public int Count => Items.Count;

		public ToolBase this[int index] => Items[index];

		public ToolBase this[string key]
		{
			get
			{
				var index = IndexOf(key);
				if (index < 0)
					throw new KeyNotFoundException("No tool with the key '" + key + "'.");
				return Items[index];
			}
		}

		public int IndexOf(string key) => Items.FindIndex(t => t.Key == key);

		public bool Exists(string key) => IndexOf(key) >= 0;

		public ToolBase AddTool(string key)
		{
			var manager = _manager?.Invoke() ?? throw new InvalidOperationException("The collection belongs to no toolbars manager yet.");
			var tool = manager.Tools[key];
			if (!Exists(key))
			{
				Items.Add(tool);
				OnCollectionChanged();
			}
			return tool;
		}

		public void Clear()
		{
			Items.Clear();
			OnCollectionChanged();
		}

		protected void OnCollectionChanged() => CollectionChanged?.Invoke(this, EventArgs.Empty);

		public IEnumerator<ToolBase> GetEnumerator() => Items.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>
	/// The manager's own tools: each key once.
	/// </summary>
	public class RootToolsCollection : ToolsCollection
	{
		private readonly UltraToolbarsManager _owner;

		internal RootToolsCollection(UltraToolbarsManager owner) : base(() => owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// Every tool, as objects (the way the manager's All lists them).
		/// </summary>
		public object[] All => Items.Cast<object>().ToArray();

		public void Add(ToolBase tool)
		{
			if (tool == null)
				throw new ArgumentNullException(nameof(tool));
			if (Exists(tool.Key))
				throw new ArgumentException("A tool with the key '" + tool.Key + "' already exists.", nameof(tool));
			tool.ToolbarsManager = _owner;
			Items.Add(tool);
			OnCollectionChanged();
		}

		public void AddRange(ToolBase[] tools)
		{
			foreach (var tool in tools)
				Add(tool);
		}
	}
}
