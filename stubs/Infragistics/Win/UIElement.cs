// Stand-in for Infragistics WinForms: the drawn element behind a part of a control.
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class UIElement
	{
		private readonly NamedAccessibleObject _accessibility;

		public UIElement(string name)
		{
			_accessibility = new NamedAccessibleObject(name);
		}

		public AccessibleObject AccessibilityInstance => _accessibility;

		/// <summary>
		/// The element's own accessibility object; the stand-in has no other to resolve to.
		/// </summary>
		public AccessibleObject AccessibilityInstanceResolved => _accessibility;

		/// <summary>The object the element shows (a tree node, a cell); null for plain elements.</summary>
		public virtual object GetContext() => null;
	}
}
