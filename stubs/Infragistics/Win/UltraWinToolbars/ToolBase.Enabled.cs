// Stand-in for Infragistics WinForms toolbars: a tool's Enabled, the shared property of all places it is shown.
namespace Infragistics.Win.UltraWinToolbars
{
	public abstract partial class ToolBase
	{
		public bool Enabled
		{
			get => SharedProps.Enabled;
			set => SharedProps.Enabled = value;
		}
	}
}
