// Stand-in for Infragistics WinForms toolbars: tools (buttons, state buttons, popup menus) and their properties.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Properties shared by every place a tool is shown; a change updates each shown button.
	/// </summary>
	public class SharedProps
	{
		private string _caption = string.Empty;
		private bool _enabled = true;
		private bool _visible = true;
		private string _toolTipText = string.Empty;

		public event EventHandler Changed;

		public string Caption
		{
			get => _caption;
			set { _caption = value ?? string.Empty; OnChanged(); }
		}

		public bool Enabled
		{
			get => _enabled;
			set { _enabled = value; OnChanged(); }
		}

		public bool Visible
		{
			get => _visible;
			set { _visible = value; OnChanged(); }
		}

		public string ToolTipText
		{
			get => _toolTipText;
			set { _toolTipText = value ?? string.Empty; OnChanged(); }
		}

		internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Properties of one place a tool is shown.
	/// </summary>
	public class InstanceProps
	{
		public RibbonToolSize PreferredSizeOnRibbon { get; set; } = RibbonToolSize.Default;
	}

	public enum RibbonToolSize
	{
		Default,
		ImageOnly,
		Normal,
		Large,
	}

	public abstract partial class ToolBase : Infragistics.Shared.SubObjectBase
	{
		private Image _customizedImage;
		private AccessibleObject _accessibilityObject;

		protected ToolBase(string key)
		{
			Key = key ?? throw new ArgumentNullException(nameof(key));
			SharedProps.Caption = key;
		}

		public string Key { get; }

		public SharedProps SharedProps { get; } = new SharedProps();

		/// <summary>The caption the tool shows.</summary>
		public string CaptionResolved => SharedProps.Caption;

		public InstanceProps InstanceProps { get; } = new InstanceProps();

		public Image CustomizedImage
		{
			get => _customizedImage;
			set { _customizedImage = value; SharedProps.OnChanged(); }
		}

		public AccessibleObject AccessibilityObject => _accessibilityObject ?? (_accessibilityObject = new NamedAccessibleObject(Key));

		/// <summary>
		/// The manager whose Tools collection holds the tool; null before it is added.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager { get; internal set; }

		public override string ToString() => Key;
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}
	}

	/// <summary>
	/// A button that stays pressed. A click toggles Checked and then raises the manager's ToolClick;
	/// InitializeChecked sets the state without a click.
	/// </summary>
	public class StateButtonTool : ToolBase
	{
		private bool _checked;

		public StateButtonTool(string key) : base(key)
		{
		}

		public bool Checked
		{
			get => _checked;
			set
			{
				if (_checked == value)
					return;
				_checked = value;
				SharedProps.OnChanged();
				ToolbarsManager?.OnToolClick(this);
			}
		}

		public void InitializeChecked(bool value)
		{
			_checked = value;
			SharedProps.OnChanged();
		}
	}

	/// <summary>
	/// A button that opens a menu of other tools.
	/// </summary>
	public class PopupMenuTool : ToolBase
	{
		public PopupMenuTool(string key) : base(key)
		{
			Tools = new ToolsCollection(() => ToolbarsManager);
		}

		public ToolsCollection Tools { get; }
	}
}
