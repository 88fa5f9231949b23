// Stand-in for DevExpress.XtraBars (DevExpress WinForms suite): bar items and the fluent design form with its title bar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item) { Item = item; }
		public BarItem Item { get; }
	}

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class BarItem : Component
	{
		private string _caption;
		private bool _visible = true;
		internal event EventHandler Changed;

		public event ItemClickEventHandler ItemClick;

		public string Caption { get => _caption; set { _caption = value; OnChanged(); } }
		public int Id { get; set; }
		public string Name { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Visible { get => _visible; set { _visible = value; OnChanged(); } }
		/// <summary>
		/// The getter gives only Always or Never, and any value but Never makes the item visible.
		/// In DevExpress, OnlyInCustomizing hides the item outside customization mode.
		/// </summary>
		public BarItemVisibility Visibility { get => Visible ? BarItemVisibility.Always : BarItemVisibility.Never; set => Visible = value != BarItemVisibility.Never; }
		public object Tag { get; set; }

		protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

		public void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

		/// <summary>The text the title bar shows for the item.</summary>
		internal virtual string DisplayText => Caption;
	}

	public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

	public class BarButtonItem : BarItem { }

	public class BarStaticItem : BarItem { }

	public class BarEditItem : BarItem
	{
		private object _editValue;

		public event EventHandler EditValueChanged;

		public RepositoryItem Edit { get; set; }
		public int EditWidth { get; set; }

		public object EditValue
		{
			get => _editValue;
			set
			{
				if (Equals(_editValue, value)) return;
				_editValue = value;
				OnChanged();
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		internal override string DisplayText
		{
			get
			{
				if (Edit is RepositoryItemRadioGroup radio)
					foreach (var item in radio.Items)
						if (Equals(item.Value, _editValue)) return (Caption + " " + item.Description).Trim();
				return (Caption + " " + _editValue).Trim();
			}
		}
	}

	public class BarItems : List<BarItem> { }

	public class RepositoryItemCollection : List<RepositoryItem> { }
}

namespace DevExpress.XtraBars.FluentDesignSystem
{
	/// <summary>A form whose top strip (FluentDesignFormControl) holds the bar items.</summary>
	public class FluentDesignForm : XtraForm
	{
		private FluentDesignFormControl _control;

		public FluentDesignFormControl FluentDesignFormControl
		{
			get => _control;
			set
			{
				_control = value;
				if (value != null)
				{
					value.Dock = DockStyle.Top;
					if (!Controls.Contains(value)) Controls.Add(value);
				}
			}
		}
	}

	/// <summary>The title-bar strip of a fluent form: draws the captions of its items from the right.</summary>
	public class FluentDesignFormControl : Control, ISupportInitialize
	{
		private readonly ObservedItems _items;

		public FluentDesignFormControl()
		{
			_items = new ObservedItems(this);
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			Height = 31;
		}

		public FluentDesignForm FluentDesignForm { get; set; }
		public FluentFormDefaultManager Manager { get; set; }
		public ObservedItems Items => _items;
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

		public class ObservedItems
		{
			private readonly FluentDesignFormControl _owner;
			private readonly List<BarItem> _list = new List<BarItem>();
			internal ObservedItems(FluentDesignFormControl owner) { _owner = owner; }
			internal IReadOnlyList<BarItem> List => _list;
			public void Add(BarItem item) { _list.Add(item); item.Changed += (s, e) => _owner.Invalidate(); _owner.Invalidate(); }
			public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
		}

		/// <summary>
		/// Items are drawn as plain text only, starting at x = 8 with 16 pixels between them, and
		/// clicks are not handled. The DevExpress control renders bar item links with glyphs and
		/// editors and responds to clicks.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int x = 8;
			foreach (var item in _items.List)
			{
				if (!item.Visible) continue;
				var text = item.DisplayText ?? string.Empty;
				var size = TextRenderer.MeasureText(text, Font);
				TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(x, 0, size.Width + 4, Height), ForeColor, TextFormatFlags.VerticalCenter);
				x += size.Width + 16;
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class FluentFormDefaultManager : Component, ISupportInitialize
	{
		public FluentFormDefaultManager() { }
		public FluentFormDefaultManager(IContainer container) { container?.Add(this); }
		public Form Form { get; set; }
		public BarItems Items { get; } = new BarItems();
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		public int MaxItemId { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}
}
