// Stand-in for Infragistics WinForms: accessibility object of elements that are not controls.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Keeps the name and value set on it (WinForms' base object drops them when it has no window).
	/// </summary>
	public class NamedAccessibleObject : AccessibleObject
	{
		private string _name;
		private string _value;

		public NamedAccessibleObject(string name)
		{
			_name = name;
		}

		public override string Name
		{
			get => _name;
			set => _name = value;
		}

		public override string Value
		{
			get => _value;
			set => _value = value;
		}
	}
}
