// Stand-in for Infragistics WinForms toolbars: a tool choosing one value of its list.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A list of values with one chosen: SelectedIndex and Value follow each other (-1 and null when none).
	/// </summary>
	public class ComboBoxTool : ToolBase
	{
		private int _selectedIndex = -1;

		public ComboBoxTool(string key) : base(key)
		{
		}

		public ValueList ValueList { get; } = new ValueList();

		public int SelectedIndex
		{
			get => _selectedIndex;
			set { _selectedIndex = value >= 0 && value < ValueList.ValueListItems.Count ? value : -1; SharedProps.OnChanged(); }
		}

		public object Value
		{
			get => _selectedIndex < 0 ? null : ValueList.ValueListItems[_selectedIndex].DataValue;
			set => SelectedIndex = ValueList.ValueListItems.FindIndex(i => Equals(i.DataValue, value));
		}
	}
}
