// Stand-in for DevExpress.XtraEditors basic controls (DevExpress WinForms suite): forms, panels, labels and
// buttons on the nearest System.Windows.Forms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	public class FormIconOptions
	{
		private readonly Form _form;
		private Image _image;
		internal FormIconOptions(Form form) { _form = form; }

		/// <summary>The window icon, made from the image.</summary>
		public Image Image
		{
			get => _image;
			set
			{
				_image = value;
				if (value is Bitmap bmp)
				{
					try { _form.Icon = Icon.FromHandle(bmp.GetHicon()); } catch (Exception) { }
				}
			}
		}
		public Utils.Svg.SvgImage SvgImage { get; set; }
	}

	/// <summary>A form that takes its colours from the active skin and follows its changes.</summary>
	public class XtraForm : Form
	{
		public XtraForm()
		{
			IconOptions = new FormIconOptions(this);
			UserLookAndFeel.Default.StyleChanged += OnStyleChanged;
			ApplySkin();
		}

		public FormIconOptions IconOptions { get; }
		/// <summary>
		/// The form never reads its own LookAndFeel, so its colours always follow
		/// UserLookAndFeel.Default. In DevExpress, a form's LookAndFeel can be set to a skin of its
		/// own.
		/// </summary>
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

		private void OnStyleChanged(object sender, EventArgs e)
		{
			if (IsDisposed) return;
			if (InvokeRequired) BeginInvoke((Action)ApplySkin); else ApplySkin();
		}

		private void ApplySkin()
		{
			BackColor = UserLookAndFeel.Default.BackColor;
			ForeColor = UserLookAndFeel.Default.TextColor;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) UserLookAndFeel.Default.StyleChanged -= OnStyleChanged;
			base.Dispose(disposing);
		}
	}

	public class XtraUserControl : UserControl
	{
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
	}

	public class XtraScrollableControl : Panel
	{
		public XtraScrollableControl() { AutoScroll = true; }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
	}

	public class PanelControl : Panel, ISupportInitialize
	{
		private BorderStyles _borderStyle;

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			ControlHelper.RecreateWhenParentCreated(this, RecreateHandle);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			ControlHelper.RecreateWhenParentCreated(this, RecreateHandle);
		}

		public PanelControl()
		{
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			BorderStyle = BorderStyles.Default;
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

		public new BorderStyles BorderStyle
		{
			get => _borderStyle;
			set
			{
				_borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class GroupControl : GroupBox, ISupportInitialize
	{
		public GroupControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
		public BorderStyles BorderStyle { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>
		/// AppearanceCaption and BorderStyle are stored but never applied in this stub, while
		/// DevExpress draws the caption and border from them.
		/// </summary>
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class LabelControl : Label
	{
		private LabelAutoSizeMode _autoSizeMode;

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			ControlHelper.RecreateWhenParentCreated(this, RecreateHandle);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			ControlHelper.RecreateWhenParentCreated(this, RecreateHandle);
		}
		private bool _allowHtmlString;

		public LabelControl()
		{
			AutoSize = true;
			Appearance.Changed += (s, e) => ApplyAppearance();
			ImageOptions.Changed += (s, e) => { Image = ImageOptions.Image; Invalidate(); };
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public ImageOptions ImageOptions { get; } = new ImageOptions();
		public IStyleController StyleController { get; set; }

		public bool AllowHtmlString { get => _allowHtmlString; set { _allowHtmlString = value; Invalidate(); } }

		/// <summary>None keeps the size set; the other modes size the label to its text.</summary>
		public LabelAutoSizeMode AutoSizeMode
		{
			get => _autoSizeMode;
			// Vertical turns AutoSize off here, so the label keeps its set size. In DevExpress,
			// Vertical keeps the width and grows the height to fit wrapped text.
			set { _autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical; }
		}

		private void ApplyAppearance()
		{
			Appearance.ApplyTo(this);
			if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ToContentAlignment();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// With AllowHtmlString set, tags are stripped and the plain text is drawn. DevExpress
			// renders formatting tags such as bold, italic and colour instead of removing them.
			if (!_allowHtmlString || Text == null || Text.IndexOf('<') < 0)
			{
				base.OnPaint(e);
				return;
			}
			var flags = TextFormatFlags.WordBreak;
			if (TextAlign == ContentAlignment.MiddleCenter || TextAlign == ContentAlignment.TopCenter) flags |= TextFormatFlags.HorizontalCenter;
			TextRenderer.DrawText(e.Graphics, ControlHelper.StripHtml(Text), Font, ClientRectangle, ForeColor, flags);
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			if (!_allowHtmlString) return base.GetPreferredSize(proposedSize);
			var s = TextRenderer.MeasureText(ControlHelper.StripHtml(Text) ?? string.Empty, Font);
			return new Size(s.Width + Padding.Horizontal, s.Height + Padding.Vertical);
		}
	}

	public class SimpleButton : Button
	{
		private bool _allowFocus = true;

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			ControlHelper.RecreateWhenParentCreated(this, RecreateHandle);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			ControlHelper.RecreateWhenParentCreated(this, RecreateHandle);
		}
		private string _toolTip;

		public SimpleButton()
		{
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			ImageOptions.Changed += (s, e) => ApplyImageOptions();
			UseVisualStyleBackColor = true;
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>
		/// The hovered, pressed and disabled appearances are never applied in this stub, unlike
		/// DevExpress, where the button uses them in those states.
		/// </summary>
		public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
		public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public ImageOptions ImageOptions { get; } = new ImageOptions();
		public IStyleController StyleController { get; set; }

		public bool AllowFocus
		{
			get => _allowFocus;
			set { _allowFocus = value; SetStyle(ControlStyles.Selectable, value); }
		}

		public string ToolTip
		{
			get => _toolTip;
			set { _toolTip = value; ControlHelper.SetToolTip(this, value); }
		}

		private void ApplyImageOptions()
		{
			Image = ImageOptions.Image;
			ImageAlign = ControlHelper.ToContentAlignment(ImageOptions.ImageToTextAlignment);
			TextImageRelation = ControlHelper.ToRelation(ImageOptions.ImageToTextAlignment);
		}

		/// <summary>The size that fits text and image.</summary>
		public Size CalcBestSize()
		{
			var text = TextRenderer.MeasureText(Text ?? string.Empty, Font);
			int imageWidth = Image?.Width ?? (ImageOptions.SvgImage != null ? ImageOptions.SvgImageSize.Width : 0);
			return new Size(text.Width + imageWidth + Padding.Horizontal + 16, Math.Max(text.Height, Image?.Height ?? 0) + Padding.Vertical + 10);
		}
	}

	/// <summary>A button that stays pressed; buttons of one GroupIndex (0 or more) in one parent act like radio buttons.</summary>
	public class CheckButton : SimpleButton
	{
		private bool _checked;

		public event EventHandler CheckedChanged;

		public int GroupIndex { get; set; } = -1;
		public bool AllowAllUnchecked { get; set; }

		public bool Checked
		{
			get => _checked;
			set
			{
				if (_checked == value) return;
				_checked = value;
				if (value && GroupIndex >= 0 && Parent != null)
				{
					foreach (Control c in Parent.Controls)
						if (c is CheckButton other && other != this && other.GroupIndex == GroupIndex) other.Checked = false;
				}
				Invalidate();
				CheckedChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			if (GroupIndex < 0 || AllowAllUnchecked) Checked = !Checked;
			else if (!Checked) Checked = true;
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (_checked)
			{
				using var pen = new Pen(SystemColors.Highlight, 3);
				pevent.Graphics.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
			}
		}
	}

	public class SeparatorControl : Control, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }

		public SeparatorControl() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true); }
		public Color LineColor { get; set; } = Color.Empty;
		public Orientation LineOrientation { get; set; } = Orientation.Horizontal;

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using var pen = new Pen(LineColor.IsEmpty ? SystemColors.ControlDark : LineColor);
			if (LineOrientation == Orientation.Horizontal) e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
			else e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
		}
	}

	/// <summary>One side of a SplitContainerControl.</summary>
	public class SplitGroupPanel : Panel, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>
	/// Two panels with a draggable splitter between them; Horizontal (the default) puts them side by side,
	/// SplitterPosition is the size of the first panel.
	/// </summary>
	public class SplitContainerControl : Panel, ISupportInitialize
	{
		private readonly Splitter _splitter = new Splitter();
		private bool _horizontal = true;

		public SplitContainerControl()
		{
			Panel2.Dock = DockStyle.Fill;
			Controls.Add(Panel2);
			Controls.Add(_splitter);
			Controls.Add(Panel1);
			ApplyOrientation();
			Panel1.Width = 200;
			Panel1.Height = 200;
		}

		public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel();
		public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel();

		public bool Horizontal
		{
			get => _horizontal;
			set { _horizontal = value; ApplyOrientation(); }
		}

		public int SplitterPosition
		{
			get => _horizontal ? Panel1.Width : Panel1.Height;
			set { if (_horizontal) Panel1.Width = value; else Panel1.Height = value; }
		}

		private void ApplyOrientation()
		{
			Panel1.Dock = _horizontal ? DockStyle.Left : DockStyle.Top;
			_splitter.Dock = _horizontal ? DockStyle.Left : DockStyle.Top;
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
