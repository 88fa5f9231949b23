// Stand-in for DevExpress.XtraEditors.Repository (DevExpress WinForms suite): editor settings objects ("Properties")
// that hand each change on to the editor that owns them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public enum SmallChangeUseMode { Default, ArrowKeys, ArrowKeysAndMouse }

	public class RepositoryItem : Component, ISupportInitialize
	{
		private bool _readOnly;
		private BorderStyles _borderStyle;

		/// <summary>Raised after any setting changed, so the owning editor applies it.</summary>
		internal event EventHandler PropertiesChanged;

		public string Name { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public bool ReadOnly { get => _readOnly; set { _readOnly = value; OnChanged(); } }
		public BorderStyles BorderStyle { get => _borderStyle; set { _borderStyle = value; OnChanged(); } }
		public bool AutoHeight { get; set; } = true;

		public RepositoryItem() { Appearance.Changed += (s, e) => OnChanged(); }

		protected void OnChanged() => PropertiesChanged?.Invoke(this, EventArgs.Empty);

		/// <summary>
		/// BeginInit does nothing in this stub, so each setting still raises PropertiesChanged at
		/// once, and EndInit raises it once more. In DevExpress, BeginInit holds back change
		/// notifications until the matching EndInit.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() => OnChanged();
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		private string _nullValuePrompt;
		public string NullValuePrompt { get => _nullValuePrompt; set { _nullValuePrompt = value; OnChanged(); } }
		/// <summary>
		/// In this stub, plain auto-properties such as this one and AutoHeight raise no
		/// PropertiesChanged; only the setters backed by a field do. In DevExpress, every setting
		/// change notifies the owning editor.
		/// </summary>
		public bool NullValuePromptShowForEmptyValue { get; set; }
		public Color NullValuePromptForeColor { get; set; } = Color.Gray;
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo EditFormat { get; } = new FormatInfo();
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		private TextEditStyles _textEditStyle;
		public TextEditStyles TextEditStyle { get => _textEditStyle; set { _textEditStyle = value; OnChanged(); } }
		public int MaxLength { get; set; }
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit { }

	public class RepositoryItemSearchControl : RepositoryItemButtonEdit
	{
		public bool ShowClearButton { get; set; } = true;
		public bool ShowSearchButton { get; set; } = true;
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private decimal _increment = 1, _min, _max;
		public decimal Increment { get => _increment; set { _increment = value; OnChanged(); } }
		/// <summary>MinValue and MaxValue both 0 mean: no limits.</summary>
		public decimal MinValue { get => _min; set { _min = value; OnChanged(); } }
		public decimal MaxValue { get => _max; set { _max = value; OnChanged(); } }
		public bool IsFloatValue { get; set; } = true;
	}

	/// <summary>Items of a combo box; the owning editor shows exactly these.</summary>
	public class ComboBoxItemCollection : IEnumerable
	{
		private readonly List<object> _items = new List<object>();
		internal event EventHandler CollectionChanged;

		public int Count => _items.Count;
		public object this[int index] => _items[index];
		public int Add(object item) { _items.Add(item); CollectionChanged?.Invoke(this, EventArgs.Empty); return _items.Count - 1; }
		public void AddRange(object[] items) { _items.AddRange(items); CollectionChanged?.Invoke(this, EventArgs.Empty); }
		public void AddRange(ICollection items) { foreach (var i in items) _items.Add(i); CollectionChanged?.Invoke(this, EventArgs.Empty); }
		public void Clear() { _items.Clear(); CollectionChanged?.Invoke(this, EventArgs.Empty); }
		public bool Remove(object item) { var r = _items.Remove(item); CollectionChanged?.Invoke(this, EventArgs.Empty); return r; }
		public int IndexOf(object item) => _items.IndexOf(item);
		public bool Contains(object item) => _items.Contains(item);
		/// <summary>
		/// BeginUpdate and EndUpdate do nothing in this stub, so every Add, AddRange, Remove or
		/// Clear raises CollectionChanged at once. DevExpress defers that notification to
		/// EndUpdate.
		/// </summary>
		public void BeginUpdate() { }
		public void EndUpdate() { }
		public IEnumerator GetEnumerator() => _items.GetEnumerator();
		internal object[] ToArray() => _items.ToArray();
	}

	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private string _caption;
		public string Caption { get => _caption; set { _caption = value; OnChanged(); } }
	}

	public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
	{
		private string _onText = "On", _offText = "Off";
		public string OnText { get => _onText; set { _onText = value; OnChanged(); } }
		public string OffText { get => _offText; set { _offText = value; OnChanged(); } }
		public bool ShowText { get; set; } = true;
	}

	public class RepositoryItemRadioGroup : RepositoryItem
	{
		private int _columns;
		private RadioGroupItemsLayout _layout;
		public RepositoryItemRadioGroup() { Items.CollectionChanged += (s, e) => OnChanged(); }
		public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
		public int Columns { get => _columns; set { _columns = value; OnChanged(); } }
		public RadioGroupItemsLayout ItemsLayout { get => _layout; set { _layout = value; OnChanged(); } }
	}

	public class RepositoryItemTrackBar : RepositoryItem
	{
		private int _min, _max = 10, _large = 5, _small = 1, _tick = 1;
		private TickStyle _tickStyle = TickStyle.BottomRight;
		public int Minimum { get => _min; set { _min = value; OnChanged(); } }
		public int Maximum { get => _max; set { _max = value; OnChanged(); } }
		public int LargeChange { get => _large; set { _large = value; OnChanged(); } }
		public int SmallChange { get => _small; set { _small = value; OnChanged(); } }
		public int TickFrequency { get => _tick; set { _tick = value; OnChanged(); } }
		public TickStyle TickStyle { get => _tickStyle; set { _tickStyle = value; OnChanged(); } }
		public bool ShowValueToolTip { get; set; }
		public VertAlignment Alignment { get; set; }
		public SmallChangeUseMode SmallChangeUseMode { get; set; }
	}

	public class RepositoryItemProgressBar : RepositoryItem
	{
		private int _min, _max = 100;
		public bool ShowTitle { get; set; }
		public int Minimum { get => _min; set { _min = value; OnChanged(); } }
		public int Maximum { get => _max; set { _max = value; OnChanged(); } }
		public bool PercentView { get; set; } = true;
	}

	public class RepositoryItemMarqueeProgressBar : RepositoryItem
	{
		public bool ShowTitle { get; set; }
		public int MarqueeAnimationSpeed { get; set; } = 100;
	}

	public class RepositoryItemPictureEdit : RepositoryItem
	{
		private PictureSizeMode _sizeMode;
		public PictureSizeMode SizeMode { get => _sizeMode; set { _sizeMode = value; OnChanged(); } }
		public bool ShowMenu { get; set; } = true;
	}
}
