// Stand-in for Infragistics WinForms toolbars: the manager that holds the tools and shows the ribbon on its form.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool)
		{
			Tool = tool;
		}

		public ToolBase Tool { get; }
	}

	/// <summary>
	/// Holds the tools and the ribbon. Once DockWithinContainer names a control and the ribbon is
	/// visible, the ribbon is shown at the top of that control as a tab strip: one page a ribbon
	/// tab, one box a group, one button a tool. A click on a button raises ToolClick.
	/// </summary>
	public class UltraToolbarsManager : Component
	{
		private Control _dockWithinContainer;
		private RibbonControl _ribbonControl;
		private bool _layoutSuspended;

		public UltraToolbarsManager()
		{
			Tools = new RootToolsCollection(this);
			Ribbon = new Ribbon(this);
			NavigationMenu = new NavigationMenu(this);
		}

		public UltraToolbarsManager(IContainer container) : this()
		{
			container?.Add(this);
		}

		public event ToolClickEventHandler ToolClick;

		public RootToolsCollection Tools { get; }

		public Ribbon Ribbon { get; }

		public NavigationMenu NavigationMenu { get; }

		/// <summary>
		/// The shown ribbon; null until the manager is docked in a control with a visible ribbon.
		/// </summary>
		public Control RibbonControl => _ribbonControl;

		public Control DockWithinContainer
		{
			get => _dockWithinContainer;
			set
			{
				if (_ribbonControl != null)
				{
					_ribbonControl.Parent?.Controls.Remove(_ribbonControl);
					_ribbonControl.Dispose();
					_ribbonControl = null;
				}
				_dockWithinContainer = value;
				LayoutChanged();
			}
		}

		/// <summary>
		/// Holds the ribbon's rebuilding while many tabs, groups and tools are added.
		/// </summary>
		public void BeginUpdate() => _layoutSuspended = true;

		public void EndUpdate()
		{
			_layoutSuspended = false;
			LayoutChanged();
		}

		internal void OnToolClick(ToolBase tool) => ToolClick?.Invoke(this, new ToolClickEventArgs(tool));

		internal void LayoutChanged()
		{
			if (_layoutSuspended || Ribbon == null || _dockWithinContainer == null)
				return;
			if (!Ribbon.Visible)
			{
				if (_ribbonControl != null)
					_ribbonControl.Visible = false;
				return;
			}
			if (_ribbonControl == null)
			{
				_ribbonControl = new RibbonControl(this) { Dock = DockStyle.Top };
				_dockWithinContainer.Controls.Add(_ribbonControl);
				// The ribbon goes to the top edge before any other docked control.
				_ribbonControl.SendToBack();
			}
			_ribbonControl.Visible = true;
			_ribbonControl.Rebuild();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_ribbonControl?.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The drawn ribbon: a tab control whose pages hold the groups' buttons.
	/// </summary>
	internal class RibbonControl : TabControl
	{
		private const int ButtonHeightLarge = 58;
		private const int ButtonHeightNormal = 24;
		private readonly UltraToolbarsManager _manager;
		private readonly ToolTip _toolTip = new ToolTip();

		public RibbonControl(UltraToolbarsManager manager)
		{
			_manager = manager;
			Height = 128;
			Name = "Ribbon";
		}

		public void Rebuild()
		{
			var selectedKey = SelectedTab?.Name;
			SuspendLayout();
			foreach (TabPage page in TabPages)
				page.Dispose();
			TabPages.Clear();
			foreach (var tab in _manager.Ribbon.Tabs.Where(t => t.Visible))
			{
				var page = new TabPage(tab.Caption) { Name = tab.Key, AccessibleName = tab.AccessibilityObject.Name };
				var row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
				foreach (var group in tab.Groups)
					row.Controls.Add(CreateGroupBox(group));
				page.Controls.Add(row);
				TabPages.Add(page);
			}
			if (selectedKey != null && TabPages.ContainsKey(selectedKey))
				SelectedTab = TabPages[selectedKey];
			ResumeLayout();
		}

		private Control CreateGroupBox(RibbonGroup group)
		{
			const int rows = 2;
			var box = new GroupBox { Text = group.Caption, Name = group.Key };
			// The buttons fill columns of two, left to right; the box takes the width of all columns.
			int x = 6, column = 0, columnWidth = 0;
			foreach (var tool in group.Tools)
			{
				var button = CreateButton(tool);
				var size = button.GetPreferredSize(Size.Empty);
				size = new Size(Math.Max(size.Width, button.MinimumSize.Width), Math.Max(size.Height, button.MinimumSize.Height));
				button.AutoSize = false;
				button.Size = size;
				button.Location = new Point(x, 18 + column * (ButtonHeightNormal + 6));
				box.Controls.Add(button);
				columnWidth = Math.Max(columnWidth, size.Width);
				if (++column == rows)
				{
					x += columnWidth + 4;
					column = 0;
					columnWidth = 0;
				}
			}
			x += columnWidth;
			box.Size = new Size(Math.Max(x + 6, TextRenderer.MeasureText(group.Caption, box.Font).Width + 16), 84);
			return box;
		}

		private Control CreateButton(ToolBase tool)
		{
			if (tool is ComboBoxTool comboTool)
				return CreateComboBox(comboTool);
			ButtonBase button;
			if (tool is StateButtonTool stateTool)
			{
				var check = new CheckBox { Appearance = System.Windows.Forms.Appearance.Button, Checked = stateTool.Checked };
				check.Click += (s, e) => stateTool.Checked = check.Checked;
				button = check;
			}
			else
			{
				var plain = new Button();
				if (tool is PopupMenuTool popup)
					plain.Click += (s, e) => ShowMenu(popup, plain);
				else
					plain.Click += (s, e) => _manager.OnToolClick(tool);
				button = plain;
			}

			var large = tool.InstanceProps.PreferredSizeOnRibbon == RibbonToolSize.Large;
			button.Name = tool.Key;
			button.AutoSize = true;
			button.MinimumSize = new Size(large ? 64 : 40, large ? ButtonHeightLarge : ButtonHeightNormal);
			button.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
			button.AccessibleName = tool.AccessibilityObject.Name;
			void Apply()
			{
				button.Text = tool.SharedProps.Caption;
				button.Enabled = tool.SharedProps.Enabled;
				button.Visible = tool.SharedProps.Visible;
				button.Image = tool.CustomizedImage;
				if (button is CheckBox check && tool is StateButtonTool state)
					check.Checked = state.Checked;
				_toolTip.SetToolTip(button, tool.SharedProps.ToolTipText);
			}
			Apply();
			EventHandler changed = (s, e) =>
			{
				if (button.IsDisposed)
					return;
				if (button.InvokeRequired)
					button.BeginInvoke((Action)Apply);
				else
					Apply();
			};
			tool.SharedProps.Changed += changed;
			button.Disposed += (s, e) => tool.SharedProps.Changed -= changed;
			return button;
		}

		/// <summary>A choice tool: a drop-down list of its values that shows the tool's choice and sets it.</summary>
		private Control CreateComboBox(ComboBoxTool tool)
		{
			var combo = new ComboBox { Name = tool.Key, DropDownStyle = ComboBoxStyle.DropDownList, MinimumSize = new Size(120, 0) };
			bool filling = false;
			void Fill()
			{
				filling = true;
				combo.Items.Clear();
				foreach (var item in tool.ValueList.ValueListItems)
					combo.Items.Add(item.DisplayText ?? Convert.ToString(item.DataValue));
				combo.SelectedIndex = tool.SelectedIndex;
				combo.Enabled = tool.SharedProps.Enabled;
				combo.Visible = tool.SharedProps.Visible;
				filling = false;
			}
			Fill();
			combo.SelectedIndexChanged += (s, e) =>
			{
				if (!filling)
					tool.SelectedIndex = combo.SelectedIndex;
			};
			EventHandler changed = (s, e) =>
			{
				if (combo.IsDisposed)
					return;
				if (combo.InvokeRequired)
					combo.BeginInvoke((Action)Fill);
				else
					Fill();
			};
			tool.SharedProps.Changed += changed;
			combo.Disposed += (s, e) => tool.SharedProps.Changed -= changed;
			return combo;
		}

		private void ShowMenu(PopupMenuTool popup, Control owner)
		{
			var menu = new ContextMenuStrip();
			foreach (var tool in popup.Tools)
			{
				var item = new ToolStripMenuItem(tool.SharedProps.Caption, tool.CustomizedImage)
				{
					Name = tool.Key,
					Enabled = tool.SharedProps.Enabled,
					Visible = tool.SharedProps.Visible,
				};
				item.Click += (s, e) => _manager.OnToolClick(tool);
				menu.Items.Add(item);
			}
			menu.Closed += (s, e) => menu.BeginInvoke((Action)menu.Dispose);
			menu.Show(owner, new Point(0, owner.Height));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
