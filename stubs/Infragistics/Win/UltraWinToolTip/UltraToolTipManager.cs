// Stand-in for Infragistics WinForms tool tips: the manager shows each control's tip through a WinForms ToolTip.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
	public class UltraToolTipInfo
	{
		public UltraToolTipInfo()
		{
		}

		public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
		{
			ToolTipText = toolTipText;
			ToolTipImage = toolTipImage;
			ToolTipTitle = toolTipTitle;
			Enabled = enabled;
		}

		public string ToolTipText { get; set; }
		public ToolTipImage ToolTipImage { get; set; }
		public string ToolTipTitle { get; set; }
		public DefaultableBoolean Enabled { get; set; }
	}

	public class UltraToolTipManager : Component
	{
		private readonly ToolTip _toolTip = new ToolTip();
		private readonly Dictionary<Control, UltraToolTipInfo> _infos = new Dictionary<Control, UltraToolTipInfo>();

		public UltraToolTipManager()
		{
		}

		public UltraToolTipManager(IContainer container) : this()
		{
			container?.Add(this);
		}

		public void SetUltraToolTip(Control control, UltraToolTipInfo info)
		{
			_infos[control] = info;
			// Only the text is shown; this stub drops ToolTipTitle and ToolTipImage, which
			// Infragistics displays in the tip.
			_toolTip.SetToolTip(control, info == null || info.Enabled == DefaultableBoolean.False ? null : info.ToolTipText);
		}

		public UltraToolTipInfo GetUltraToolTip(Control control) => _infos.TryGetValue(control, out var info) ? info : null;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
