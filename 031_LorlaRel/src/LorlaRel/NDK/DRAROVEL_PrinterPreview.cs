using System.Drawing;
using System.Drawing.Printing;

namespace LorlaRel.NDK
{
	/// <summary>
	///   A virtual printer that prints onto a bitmap of the page (previews, printing to a file):
	///   the page and margins of the document's default page settings (A4 when no printer answers)
	///   at screen resolution.
	/// </summary>
	public class DRAROVEL_PrinterPreview : DRAROVEL_Printer
	{
		internal Bitmap FBitmap;

		public DRAROVEL_PrinterPreview( PrintDocument _printer ) : this( _printer, 96 )
		{
		}

		/// <summary>A preview of _printer's page at _ppi pixels an inch.</summary>
		public DRAROVEL_PrinterPreview( PrintDocument _printer, int _ppi ) : base( null )
		{
			FPrinter = _printer;
			FVirtualPrinter = true;
			FPpiX = _ppi;
			FPpiY = _ppi;
			// paper and margins in hundredths of an inch
			int pw = 827, ph = 1169;
			Margins m = new Margins( 50, 50, 50, 50 );
			bool landscape = false;
			try
			{
				if ( _printer != null )
				{
					PageSettings ps = _printer.DefaultPageSettings;
					pw = ps.PaperSize.Width;
					ph = ps.PaperSize.Height;
					m = ps.Margins;
					landscape = ps.Landscape;
				}
			}
			catch ( InvalidPrinterException )
			{
			}
			if ( landscape )
			{
				int t = pw; pw = ph; ph = t;
			}
			setPage( new Size( pw * _ppi / 100, ph * _ppi / 100 ),
			         Rectangle.FromLTRB( m.Left * _ppi / 100, m.Top * _ppi / 100,
			                             ( pw - m.Right ) * _ppi / 100, ( ph - m.Bottom ) * _ppi / 100 ) );
		}

		/// <summary>A preview of a _pageSize page (pixels) with printable _printArea at _ppi.</summary>
		protected DRAROVEL_PrinterPreview( Size _pageSize, Rectangle _printArea, int _ppi ) : base( null )
		{
			FVirtualPrinter = true;
			FPpiX = _ppi;
			FPpiY = _ppi;
			setPage( _pageSize, _printArea );
		}

		private void setPage( Size _pageSize, Rectangle _printArea )
		{
			FPageSize = _pageSize;
			FPrintArea = _printArea;
			FPageWidth = _printArea.Width;
			FPageHeight = _printArea.Height;
			// the print manager draws the printable area, from its top left corner
			FBitmap = new Bitmap( System.Math.Max( 1, _printArea.Width ), System.Math.Max( 1, _printArea.Height ) );
			clear();
		}

		private void clear()
		{
			using ( Graphics g = Graphics.FromImage( FBitmap ) )
				g.Clear( Color.White );
		}

		/// <summary>The printed page: its printable area (PrintArea.Size).</summary>
		public Bitmap Bitmap
		{
			get { return FBitmap; }
		}

		/// <summary>A new document starts on a blank page.</summary>
		public override void BeginDoc()
		{
			clear();
			base.BeginDoc();
		}

		protected override internal void doDestroy()
		{
			FBitmap?.Dispose();
			FBitmap = null;
			base.doDestroy();
		}
	}
}
