using System.Drawing;

namespace LorlaRel.NDK
{
	/// <summary>
	///   The virtual printer of the print template designer: a page of the given size (pixels),
	///   printable area and resolution, printed onto a bitmap.
	/// </summary>
	public class DRAROVEL_PrinterTemplate : DRAROVEL_PrinterPreview
	{
		public DRAROVEL_PrinterTemplate( Size _pageSize, Rectangle _printArea, int _ppi )
			: base( _pageSize, _printArea, _ppi )
		{
		}
	}
}
