using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Xml;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Preview of a custom page: the page size comes from the custom page XML, the margins from
	///   the printer. The XML is one element whose Width and Height attributes give the paper in
	///   hundredths of an inch (as PaperSize does), e.g. &lt;Page Width="1654" Height="1169"/&gt;;
	///   empty text gives the printer's own page.
	/// </summary>
	public class DRAROVEL_CustomPrinterPreview : DRAROVEL_PrinterPreview
	{
		public DRAROVEL_CustomPrinterPreview( PrintDocument _printer, string _customPage )
			: this( _printer, _customPage, 96 )
		{
		}

		public DRAROVEL_CustomPrinterPreview( PrintDocument _printer, string _customPage, int _ppi )
			: base( pageSize( _printer, _customPage, _ppi ), printArea( _printer, _customPage, _ppi ), _ppi )
		{
			FPrinter = _printer;
		}

		private static Size paper( PrintDocument _printer, string _customPage )
		{
			int pw = 827, ph = 1169;
			try
			{
				if ( _printer != null )
				{
					PageSettings ps = _printer.DefaultPageSettings;
					pw = ps.PaperSize.Width;
					ph = ps.PaperSize.Height;
					if ( ps.Landscape )
					{
						int t = pw; pw = ph; ph = t;
					}
				}
			}
			catch ( InvalidPrinterException )
			{
			}
			if ( !string.IsNullOrWhiteSpace( _customPage ) )
			{
				var doc = new XmlDocument();
				doc.LoadXml( _customPage );
				XmlElement root = doc.DocumentElement;
				pw = int.Parse( root.GetAttribute( "Width" ), CultureInfo.InvariantCulture );
				ph = int.Parse( root.GetAttribute( "Height" ), CultureInfo.InvariantCulture );
			}
			return new Size( pw, ph );
		}

		private static Margins margins( PrintDocument _printer )
		{
			try
			{
				if ( _printer != null )
					return _printer.DefaultPageSettings.Margins;
			}
			catch ( InvalidPrinterException )
			{
			}
			return new Margins( 50, 50, 50, 50 );
		}

		private static Size pageSize( PrintDocument _printer, string _customPage, int _ppi )
		{
			Size p = paper( _printer, _customPage );
			return new Size( p.Width * _ppi / 100, p.Height * _ppi / 100 );
		}

		private static Rectangle printArea( PrintDocument _printer, string _customPage, int _ppi )
		{
			Size p = paper( _printer, _customPage );
			Margins m = margins( _printer );
			return Rectangle.FromLTRB( m.Left * _ppi / 100, m.Top * _ppi / 100,
			                           ( p.Width - m.Right ) * _ppi / 100, ( p.Height - m.Bottom ) * _ppi / 100 );
		}
	}
}
