// Stand-in for Infragistics.Shared: the base of the suite's sub-objects (tools among them), holding their Tag.
namespace Infragistics.Shared
{
	public abstract class SubObjectBase
	{
		public object Tag { get; set; }
	}
}
