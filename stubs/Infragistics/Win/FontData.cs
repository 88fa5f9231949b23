// Stand-in for Infragistics WinForms: the font settings an appearance or a grid carries.
namespace Infragistics.Win
{
	/// <summary>A font by name and size; unset values (null, 0) leave the control's own font.</summary>
	public class FontData
	{
		public string Name { get; set; }

		public float SizeInPoints { get; set; }
	}
}
