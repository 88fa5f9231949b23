// Stand-in for DevExpress.XtraEditors (DevExpress WinForms suite): shared enums, settings, image options and the message box.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraEditors
{
	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
	public enum ImageAlignToText { None, LeftCenter, LeftTop, LeftBottom, RightCenter, RightTop, RightBottom, TopCenter, TopLeft, TopRight, BottomCenter, BottomLeft, BottomRight }
	public enum RadioGroupItemsLayout { Default, Column, Flow }
	public enum ScrollUIMode { Default, Desktop, Touch, Fluent }

	public static class WindowsFormsSettings
	{
		public static ScrollUIMode ScrollUIMode { get; set; }
		public static DefaultBoolean UseUIAutomation { get; set; }
	}

	/// <summary>A component that gives editors their look (layout controls do).</summary>
	public interface IStyleController { }

	/// <summary>Image shown by a button or label. The stand-in draws bitmaps; SVG pictures are kept, not drawn.</summary>
	public class ImageOptions
	{
		private Image _image;
		private SvgImage _svgImage;
		private Size _svgImageSize;
		private ImageAlignToText _alignment;

		public event EventHandler Changed;

		public Image Image { get => _image; set { _image = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public SvgImage SvgImage { get => _svgImage; set { _svgImage = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public Size SvgImageSize { get => _svgImageSize; set { _svgImageSize = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public ImageAlignToText ImageToTextAlignment { get => _alignment; set { _alignment = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public ImageList ImageList { get; set; }
		public int ImageIndex { get; set; } = -1;
	}

	public static class XtraMessageBox
	{
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
			=> MessageBox.Show(owner, text, caption, buttons, icon);

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
			=> MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
			=> MessageBox.Show(owner, text, caption, buttons);

		public static DialogResult Show(IWin32Window owner, string text, string caption)
			=> MessageBox.Show(owner, text, caption);

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
			=> MessageBox.Show(text, caption, buttons, icon);

		public static DialogResult Show(string text, string caption)
			=> MessageBox.Show(text, caption);

		public static DialogResult Show(string text) => MessageBox.Show(text);
	}

	internal static class ControlHelper
	{
		private static ToolTip _toolTip;

		/// <summary>
		/// Mono leaves a tab page whose window is made before the tab control's (its accessibility
		/// object makes one early) in a hidden holder window, so the missing parent windows are made
		/// first, top down.
		/// </summary>
		internal static void CreateParentHandles(Control control)
		{
			var chain = new System.Collections.Generic.Stack<Control>();
			for (var p = control.Parent; p != null && !p.IsHandleCreated; p = p.Parent) chain.Push(p);
			while (chain.Count > 0)
			{
				var c = chain.Pop();
				if (!c.IsHandleCreated) _ = c.Handle;
			}
		}

		/// <summary>
		/// Mono does not move a hidden control's window, made before its parent's (its accessibility
		/// object makes one early), into the parent's window when that is made: the control then never
		/// shows. Its window is made again once the parent's is there.
		/// </summary>
		internal static void RecreateWhenParentCreated(Control control, Action recreate)
		{
			var parent = control.Parent;
			if (parent == null || parent.IsHandleCreated || !control.IsHandleCreated) return;
			OnceHandleCreated(parent, () =>
			{
				if (control.Parent == parent && control.IsHandleCreated && !control.IsDisposed) recreate();
			});
		}

		/// <summary>Runs the action once, when the control's window is next made.</summary>
		private static void OnceHandleCreated(Control control, Action action)
		{
			EventHandler created = null;
			created = (s, e) => { control.HandleCreated -= created; action(); };
			control.HandleCreated += created;
		}

		internal static void SetToolTip(Control control, string text)
		{
			_toolTip ??= new ToolTip();
			// Mono's ToolTip makes the parent's window at once; a hidden parent whose window is made
			// before its own parent's then never shows, so the tip waits for the parent's window.
			var parent = control.Parent;
			if (parent != null && !parent.IsHandleCreated)
			{
				OnceHandleCreated(parent, () => _toolTip.SetToolTip(control, text));
				return;
			}
			_toolTip.SetToolTip(control, text);
		}

		internal static ContentAlignment ToContentAlignment(ImageAlignToText a)
		{
			switch (a)
			{
				case ImageAlignToText.RightCenter: case ImageAlignToText.RightTop: case ImageAlignToText.RightBottom: return ContentAlignment.MiddleRight;
				case ImageAlignToText.TopCenter: case ImageAlignToText.TopLeft: case ImageAlignToText.TopRight: return ContentAlignment.TopCenter;
				case ImageAlignToText.BottomCenter: case ImageAlignToText.BottomLeft: case ImageAlignToText.BottomRight: return ContentAlignment.BottomCenter;
				case ImageAlignToText.None: return ContentAlignment.MiddleCenter;
				default: return ContentAlignment.MiddleLeft;
			}
		}

		internal static TextImageRelation ToRelation(ImageAlignToText a)
		{
			switch (a)
			{
				case ImageAlignToText.RightCenter: case ImageAlignToText.RightTop: case ImageAlignToText.RightBottom: return TextImageRelation.TextBeforeImage;
				case ImageAlignToText.TopCenter: case ImageAlignToText.TopLeft: case ImageAlignToText.TopRight: return TextImageRelation.ImageAboveText;
				case ImageAlignToText.BottomCenter: case ImageAlignToText.BottomLeft: case ImageAlignToText.BottomRight: return TextImageRelation.TextAboveImage;
				case ImageAlignToText.None: return TextImageRelation.Overlay;
				default: return TextImageRelation.ImageBeforeText;
			}
		}

		/// <summary>Text with simple HTML tags such as &lt;b&gt; or &lt;br&gt; removed.</summary>
		internal static string StripHtml(string text)
		{
			if (string.IsNullOrEmpty(text) || text.IndexOf('<') < 0) return text;
			text = System.Text.RegularExpressions.Regex.Replace(text, "<br\\s*/?>", Environment.NewLine, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			return System.Text.RegularExpressions.Regex.Replace(text, "<[^>]+>", string.Empty);
		}
	}
}
