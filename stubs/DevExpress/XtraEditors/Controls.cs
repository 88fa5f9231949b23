// Stand-in for DevExpress.XtraEditors.Controls (DevExpress WinForms suite): border styles, radio items, editor buttons.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
	public enum ButtonPredefines { Glyph, Combo, SpinUp, SpinDown, Ellipsis, Close, Clear, Search, Delete, OK }
	public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	public class RadioGroupItem
	{
		public RadioGroupItem() { }
		public RadioGroupItem(object value, string description) { Value = value; Description = description; }
		public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
		public object Value { get; set; }
		public string Description { get; set; }
		public bool Enabled { get; set; } = true;
		internal Action Changed;
	}

	public class RadioGroupItemCollection : IEnumerable<RadioGroupItem>
	{
		private readonly List<RadioGroupItem> _items = new List<RadioGroupItem>();
		internal event EventHandler CollectionChanged;

		public int Count => _items.Count;
		public RadioGroupItem this[int index] => _items[index];

		public void Add(RadioGroupItem item) { _items.Add(item); CollectionChanged?.Invoke(this, EventArgs.Empty); }
		public void AddRange(RadioGroupItem[] items) { _items.AddRange(items); CollectionChanged?.Invoke(this, EventArgs.Empty); }
		public void Clear() { _items.Clear(); CollectionChanged?.Invoke(this, EventArgs.Empty); }
		public int GetItemIndexByValue(object value) => _items.FindIndex(i => Equals(i.Value, value));
		public IEnumerator<RadioGroupItem> GetEnumerator() => _items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
	}

	public class EditorButton
	{
		public EditorButton() { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public ButtonPredefines Kind { get; set; }
		public bool Visible { get; set; } = true;
	}

	public class EditorButtonCollection : List<EditorButton> { }

	public class BaseContainerValidateEditorEventArgs : System.ComponentModel.CancelEventArgs
	{
		public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
		public object Value { get; set; }
		public bool Valid { get => !Cancel; set => Cancel = !value; }
		public string ErrorText { get; set; }
	}
}
