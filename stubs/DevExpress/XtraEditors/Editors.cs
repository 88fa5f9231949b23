// Stand-in for DevExpress.XtraEditors editors (DevExpress WinForms suite): value editors with EditValue and
// "Properties" on the nearest System.Windows.Forms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class TextEdit : TextBox, ISupportInitialize
	{
		public TextEdit() : this(new RepositoryItemTextEdit()) { }

		protected TextEdit(RepositoryItemTextEdit properties)
		{
			Properties = properties;
			properties.PropertiesChanged += (s, e) => ApplyProperties();
			TextChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		public RepositoryItemTextEdit Properties { get; }
		/// <summary>
		/// The controller is only stored, and nothing in this stub reads it; DevExpress applies a
		/// style controller's appearance and border settings to the editor.
		/// </summary>
		public IStyleController StyleController { get; set; }
		public event EventHandler EditValueChanged;

		public object EditValue
		{
			// The getter returns Text, so an assigned value comes back as its formatted string
			// (setting 5 reads back as the text "5"); DevExpress keeps the assigned object in
			// EditValue apart from the display text.
			get => Text;
			set => Text = Properties.DisplayFormat.Format(value);
		}

		protected virtual void ApplyProperties()
		{
			ReadOnly = Properties.ReadOnly;
			Properties.Appearance.ApplyTo(this);
			BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			if (Properties.MaxLength > 0) MaxLength = Properties.MaxLength;
			Invalidate();
		}

		/// <summary>
		/// BeginInit does nothing here, so property changes made before EndInit apply at once
		/// through PropertiesChanged; DevExpress holds them until EndInit.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() => ApplyProperties();
	}

	/// <summary>A text box for search text; the prompt is shown while it is empty.</summary>
	public class SearchControl : TextEdit
	{
		private bool _showingPrompt;

		public SearchControl() : base(new RepositoryItemSearchControl())
		{
			GotFocus += (s, e) => HidePrompt();
			LostFocus += (s, e) => ShowPrompt();
		}

		public new RepositoryItemSearchControl Properties => (RepositoryItemSearchControl)base.Properties;

		public new object EditValue
		{
			get => _showingPrompt ? string.Empty : Text;
			set { HidePrompt(); Text = value?.ToString() ?? string.Empty; ShowPrompt(); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (!_showingPrompt) base.OnTextChanged(e);
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			ShowPrompt();
		}

		private void ShowPrompt()
		{
			if (_showingPrompt || Focused || !string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(Properties.NullValuePrompt)) return;
			_showingPrompt = true;
			base.Text = Properties.NullValuePrompt;
			ForeColor = Properties.NullValuePromptForeColor.IsEmpty ? SystemColors.GrayText : Properties.NullValuePromptForeColor;
		}

		private void HidePrompt()
		{
			if (!_showingPrompt) return;
			_showingPrompt = false;
			base.Text = string.Empty;
			ForeColor = Properties.Appearance.Options.UseForeColor ? Properties.Appearance.ForeColor : SystemColors.WindowText;
		}

		public override string Text
		{
			get => _showingPrompt ? string.Empty : base.Text;
			set { if (_showingPrompt) HidePrompt(); base.Text = value; }
		}
	}

	public class ButtonEdit : TextEdit
	{
		public ButtonEdit() : base(new RepositoryItemButtonEdit()) { }
	}

	/// <summary>Numeric editor; MinValue and MaxValue both 0 mean no limits.</summary>
	public class SpinEdit : NumericUpDown, ISupportInitialize
	{
		/// <summary>
		/// DevExpress treats MinValue and MaxValue both 0 as no limit at all; this stub instead
		/// clamps to plus or minus 10^12, so a larger value is cut to that bound.
		/// </summary>
		private const decimal Unlimited = 1_000_000_000_000m;

		public SpinEdit()
		{
			Properties.PropertiesChanged += (s, e) => ApplyProperties();
			Minimum = -Unlimited;
			Maximum = Unlimited;
			ValueChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();
		public IStyleController StyleController { get; set; }
		public event EventHandler EditValueChanged;

		public object EditValue
		{
			get => Value;
			set => Value = value == null ? 0m : Convert.ToDecimal(value, System.Globalization.CultureInfo.CurrentCulture);
		}

		public new decimal Value
		{
			get => base.Value;
			set => base.Value = Math.Min(Maximum, Math.Max(Minimum, value));
		}

		private void ApplyProperties()
		{
			bool unlimited = Properties.MinValue == 0 && Properties.MaxValue == 0;
			var min = unlimited ? -Unlimited : Properties.MinValue;
			var max = unlimited ? Unlimited : Properties.MaxValue;
			if (max < min) max = min;
			Minimum = min;
			Maximum = max;
			Increment = Properties.Increment;
			ReadOnly = Properties.ReadOnly;
			InterceptArrowKeys = !Properties.ReadOnly;
			var format = Properties.DisplayFormat.FormatString;
			if (!string.IsNullOrEmpty(format) && (format[0] == 'F' || format[0] == 'N') && int.TryParse(format.Substring(1), out var decimals))
				DecimalPlaces = decimals;
			else if (Properties.Increment != decimal.Truncate(Properties.Increment))
				DecimalPlaces = Math.Max(DecimalPlaces, BitConverter.GetBytes(decimal.GetBits(Properties.Increment)[3])[2]);
			Properties.Appearance.ApplyTo(this);
		}

		public void BeginInit() { }
		public void EndInit() => ApplyProperties();
	}

	public class ComboBoxEdit : ComboBox, ISupportInitialize
	{
		public ComboBoxEdit()
		{
			Properties.Items.CollectionChanged += (s, e) => SyncItems();
			Properties.PropertiesChanged += (s, e) => ApplyProperties();
			SelectedIndexChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
		public IStyleController StyleController { get; set; }
		public event EventHandler EditValueChanged;

		/// <summary>The selected item; a value not in the list is shown as text.</summary>
		public object EditValue
		{
			get => SelectedIndex >= 0 ? SelectedItem : (string.IsNullOrEmpty(Text) ? null : Text);
			set
			{
				int index = value == null ? -1 : Items.IndexOf(value);
				// DevExpress ComboBoxEdit accepts an EditValue that is not among the items
				// whatever its text style. Here, with DropDownList (any TextEditStyle but
				// Standard), such a value is dropped and the old selection stays. Otherwise the
				// value is kept only as its ToString text, which the getter then returns.
				if (index >= 0 || value == null) SelectedIndex = index;
				else if (DropDownStyle != ComboBoxStyle.DropDownList) Text = value.ToString();
			}
		}

		private void SyncItems()
		{
			var selected = SelectedItem;
			BeginUpdate();
			Items.Clear();
			Items.AddRange(Properties.Items.ToArray());
			EndUpdate();
			if (selected != null && Items.Contains(selected)) SelectedItem = selected;
		}

		private void ApplyProperties()
		{
			// HideTextEditor gives the same DropDownList as DisableTextEditor, so the text area
			// stays visible; DevExpress hides it for HideTextEditor.
			DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			Properties.Appearance.ApplyTo(this);
		}

		public void BeginInit() { }
		public void EndInit() => ApplyProperties();
	}

	public class CheckEdit : CheckBox, ISupportInitialize
	{
		public CheckEdit()
		{
			Properties.PropertiesChanged += (s, e) => { if (Properties.Caption != null) Text = Properties.Caption; Properties.Appearance.ApplyTo(this); };
			CheckedChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
		public IStyleController StyleController { get; set; }
		public event EventHandler EditValueChanged;

		public object EditValue { get => Checked; set => Checked = value is bool b && b; }

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>An on/off switch shown as a toggle button with the on or off text.</summary>
	public class ToggleSwitch : CheckBox, ISupportInitialize
	{
		public ToggleSwitch()
		{
			Appearance = System.Windows.Forms.Appearance.Button;
			TextAlign = ContentAlignment.MiddleCenter;
			Properties.PropertiesChanged += (s, e) => UpdateText();
			CheckedChanged += (s, e) =>
			{
				UpdateText();
				Toggled?.Invoke(this, EventArgs.Empty);
				IsOnChanged?.Invoke(this, EventArgs.Empty);
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			};
			UpdateText();
		}

		public RepositoryItemToggleSwitch Properties { get; } = new RepositoryItemToggleSwitch();
		public IStyleController StyleController { get; set; }
		public event EventHandler Toggled;
		public event EventHandler IsOnChanged;
		public event EventHandler EditValueChanged;

		public bool IsOn { get => Checked; set => Checked = value; }
		public object EditValue { get => Checked; set => Checked = value is bool b && b; }

		private void UpdateText() => Text = Checked ? Properties.OnText : Properties.OffText;

		/// <summary>The size that fits the longer of the on and off texts.</summary>
		public Size CalcBestSize()
		{
			var on = TextRenderer.MeasureText(Properties.OnText ?? string.Empty, Font);
			var off = TextRenderer.MeasureText(Properties.OffText ?? string.Empty, Font);
			return new Size(Math.Max(on.Width, off.Width) + 24, Math.Max(on.Height, off.Height) + 10);
		}

		public void BeginInit() { }
		public void EndInit() => UpdateText();
	}

	/// <summary>Radio buttons made from Properties.Items; EditValue is the Value of the checked item.</summary>
	public class RadioGroup : Panel, ISupportInitialize
	{
		private readonly List<RadioButton> _buttons = new List<RadioButton>();
		private object _editValue;
		private bool _syncing;

		public RadioGroup()
		{
			Properties.PropertiesChanged += (s, e) => Rebuild();
			Resize += (s, e) => LayoutButtons();
		}

		public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();
		public IStyleController StyleController { get; set; }
		public event EventHandler EditValueChanged;
		public event EventHandler SelectedIndexChanged;

		public object EditValue
		{
			get => _editValue;
			set
			{
				if (Equals(_editValue, value)) return;
				_editValue = value;
				SyncChecked();
				EditValueChanged?.Invoke(this, EventArgs.Empty);
				SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public int SelectedIndex
		{
			get => Properties.Items.GetItemIndexByValue(_editValue);
			set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
		}

		private void Rebuild()
		{
			SuspendLayout();
			foreach (var b in _buttons) { Controls.Remove(b); b.Dispose(); }
			_buttons.Clear();
			for (int i = 0; i < Properties.Items.Count; i++)
			{
				var item = Properties.Items[i];
				var button = new RadioButton { Text = item.Description, Enabled = item.Enabled, Tag = item, AutoSize = false };
				button.CheckedChanged += (s, e) =>
				{
					if (_syncing || !((RadioButton)s).Checked) return;
					EditValue = ((RadioGroupItem)((RadioButton)s).Tag).Value;
				};
				_buttons.Add(button);
				Controls.Add(button);
			}
			Properties.Appearance.ApplyTo(this);
			BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			SyncChecked();
			LayoutButtons();
			ResumeLayout();
		}

		private void LayoutButtons()
		{
			int n = _buttons.Count;
			if (n == 0) return;
			bool vertical = Properties.ItemsLayout == RadioGroupItemsLayout.Column || Properties.Columns == 1;
			int columns = vertical ? 1 : (Properties.Columns > 0 ? Properties.Columns : n);
			int rows = (n + columns - 1) / columns;
			var area = ClientRectangle;
			int w = Math.Max(1, area.Width / columns), h = Math.Max(1, area.Height / rows);
			for (int i = 0; i < n; i++)
			{
				int col = vertical ? 0 : i % columns, row = vertical ? i : i / columns;
				_buttons[i].Bounds = new Rectangle(area.X + col * w, area.Y + row * h, w, h);
			}
		}

		private void SyncChecked()
		{
			_syncing = true;
			foreach (var b in _buttons)
			{
				var item = (RadioGroupItem)b.Tag;
				b.Text = item.Description;
				b.Checked = Equals(item.Value, _editValue);
			}
			_syncing = false;
		}

		public void BeginInit() { }
		public void EndInit() => Rebuild();
	}

	public class TrackBarControl : TrackBar, ISupportInitialize
	{
		public TrackBarControl()
		{
			Properties.PropertiesChanged += (s, e) => ApplyProperties();
			ValueChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
			ApplyProperties();
		}

		public RepositoryItemTrackBar Properties { get; } = new RepositoryItemTrackBar();
		public event EventHandler EditValueChanged;

		public object EditValue
		{
			get => Value;
			set => Value = value == null ? 0 : Convert.ToInt32(value, System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>Values outside the range are clamped instead of refused.</summary>
		public new int Value
		{
			get => base.Value;
			set => base.Value = Math.Min(Maximum, Math.Max(Minimum, value));
		}

		private void ApplyProperties()
		{
			Minimum = Math.Min(Properties.Minimum, Properties.Maximum);
			Maximum = Properties.Maximum;
			LargeChange = Properties.LargeChange;
			SmallChange = Properties.SmallChange;
			TickFrequency = Math.Max(1, Properties.TickFrequency);
			TickStyle = Properties.TickStyle;
		}

		public void BeginInit() { }
		public void EndInit() => ApplyProperties();
	}

	public class ProgressBarControl : ProgressBar, ISupportInitialize
	{
		public ProgressBarControl() { Properties.PropertiesChanged += (s, e) => { Minimum = Properties.Minimum; Maximum = Properties.Maximum; }; }
		public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();
		public event EventHandler EditValueChanged;

		public object EditValue
		{
			get => Value;
			set
			{
				var v = value == null ? Minimum : Convert.ToInt32(value, System.Globalization.CultureInfo.CurrentCulture);
				Value = Math.Min(Maximum, Math.Max(Minimum, v));
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public int Position { get => Value; set => EditValue = value; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class MarqueeProgressBarControl : ProgressBar, ISupportInitialize
	{
		public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; MarqueeAnimationSpeed = 100; }
		/// <summary>
		/// Nothing in this class reads Properties, ShowTitle included, and a WinForms ProgressBar
		/// does not draw its Text. The title set through EditValue is therefore kept but not shown,
		/// unlike DevExpress, which draws it while ShowTitle is set.
		/// </summary>
		public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();
		/// <summary>The title text shown while ShowTitle is set.</summary>
		public object EditValue { get => Text; set => Text = value?.ToString(); }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class PictureEdit : PictureBox, ISupportInitialize
	{
		public PictureEdit()
		{
			Properties.PropertiesChanged += (s, e) => ApplyProperties();
		}

		public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();
		public event EventHandler EditValueChanged;

		public object EditValue
		{
			get => Image;
			// Only an Image is kept. A byte array, which DevExpress decodes into a picture,
			// becomes null here.
			set { Image = value as Image; EditValueChanged?.Invoke(this, EventArgs.Empty); }
		}

		private void ApplyProperties()
		{
			switch (Properties.SizeMode)
			{
				case PictureSizeMode.Stretch: SizeMode = PictureBoxSizeMode.StretchImage; break;
				// Squeeze maps to Zoom, which also enlarges a small picture; DevExpress Squeeze
				// shows a picture that fits at its own size and shrinks only a larger one. Clip,
				// StretchHorizontal and StretchVertical all fall to Normal, so the picture is
				// drawn unscaled from the top left corner.
				case PictureSizeMode.Zoom: case PictureSizeMode.Squeeze: SizeMode = PictureBoxSizeMode.Zoom; break;
				default: SizeMode = PictureBoxSizeMode.Normal; break;
			}
			BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			Properties.Appearance.ApplyTo(this);
		}

		public void BeginInit() { }
		public void EndInit() => ApplyProperties();
	}

	public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

	public class ListBoxDrawItemEventArgs : EventArgs
	{
		internal ListBoxDrawItemEventArgs(GraphicsCache cache, AppearanceObject appearance, Rectangle bounds, object item, int index, DrawItemState state)
		{
			Cache = cache; Appearance = appearance; Bounds = bounds; Item = item; Index = index; State = state;
		}
		public GraphicsCache Cache { get; }
		public Graphics Graphics => Cache.Graphics;
		public AppearanceObject Appearance { get; }
		public Rectangle Bounds { get; }
		public object Item { get; }
		public int Index { get; }
		public DrawItemState State { get; }
		public bool Handled { get; set; }
	}

	/// <summary>A list box whose DrawItem handlers may draw items themselves (Handled) or leave the default drawing.</summary>
	public class ListBoxControl : ListBox, ISupportInitialize
	{
		private BorderStyles _borderStyle;

		public new BorderStyles BorderStyle
		{
			get => _borderStyle;
			set { _borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		public void BeginInit() { }
		public void EndInit() { }

		public ListBoxControl()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			base.DrawItem += OnBaseDrawItem;
		}

		public new event ListBoxDrawItemEventHandler DrawItem;

		private object _source;

		/// <summary>The items; a source that reports changes (INotifyCollectionChanged) is shown anew after each change.</summary>
		public new object DataSource
		{
			get => _source;
			set
			{
				if (_source is System.Collections.Specialized.INotifyCollectionChanged oldSource) oldSource.CollectionChanged -= OnSourceCollectionChanged;
				_source = value;
				base.DataSource = value;
				if (value is System.Collections.Specialized.INotifyCollectionChanged newSource) newSource.CollectionChanged += OnSourceCollectionChanged;
			}
		}

		private void OnSourceCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (IsDisposed) return;
			if (InvokeRequired) BeginInvoke((Action)Rebind); else Rebind();
		}

		private void Rebind()
		{
			var selected = SelectedItem;
			var displayMember = DisplayMember;
			BeginUpdate();
			try
			{
				base.DataSource = null;
				if (_source is System.Collections.IList list && list.Count > 0)
				{
					base.DataSource = _source;
					DisplayMember = displayMember;
					if (selected != null && list.Contains(selected)) SelectedItem = selected;
				}
				else
				{
					DisplayMember = displayMember;
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public IStyleController StyleController { get; set; }

		private void OnBaseDrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0) return;
			var item = e.Index < Items.Count ? Items[e.Index] : null;
			var appearance = new AppearanceObject { ForeColor = Appearance.Options.UseForeColor ? Appearance.ForeColor : ForeColor, BackColor = BackColor };
			var args = new ListBoxDrawItemEventArgs(new GraphicsCache(e.Graphics), appearance, e.Bounds, item, e.Index, e.State);
			DrawItem?.Invoke(this, args);
			if (args.Handled) return;
			e.DrawBackground();
			TextRenderer.DrawText(e.Graphics, GetItemText(item), Font, e.Bounds, (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			e.DrawFocusRectangle();
		}
	}
}
