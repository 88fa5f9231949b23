// Stand-in for DevExpress.XtraPrinting (DevExpress WinForms suite): a printing system holding rendered pages,
// printing them, and a document viewer that shows them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraPrinting
{
	public enum PrintingSystemCommand { ZoomToPageWidth, ZoomToWholePage, Print, PrintDirect, ExportXlsx, ExportCsv }

	/// <summary>The pages of a document as images (page size in hundredths of an inch), printable on a named printer.</summary>
	public class PrintingSystem : IDisposable
	{
		public List<Image> Pages { get; } = new List<Image>();

		/// <summary>Paper size in hundredths of an inch.</summary>
		public Size PageSize { get; set; } = new Size(827, 1169);
		public bool Landscape { get; set; }

		public event EventHandler DocumentChanged;

		public void ClearContent()
		{
			foreach (var p in Pages) p.Dispose();
			Pages.Clear();
			DocumentChanged?.Invoke(this, EventArgs.Empty);
		}

		public void AddPage(Image page)
		{
			Pages.Add(page);
			DocumentChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Prints every page on the printer (the default printer when the name is empty).</summary>
		public void Print(string printerName)
		{
			if (Pages.Count == 0) return;
			using var doc = new PrintDocument();
			if (!string.IsNullOrEmpty(printerName)) doc.PrinterSettings.PrinterName = printerName;
			doc.DefaultPageSettings.Landscape = Landscape;
			int index = 0;
			doc.PrintPage += (s, e) =>
			{
				e.Graphics.DrawImage(Pages[index], e.MarginBounds.Left - e.PageSettings.Margins.Left, e.MarginBounds.Top - e.PageSettings.Margins.Top, e.PageBounds.Width, e.PageBounds.Height);
				index++;
				e.HasMorePages = index < Pages.Count;
			};
			doc.Print();
		}

		public void Dispose() => ClearContent();
	}
}

namespace DevExpress.XtraPrinting.Preview
{
	/// <summary>Shows the pages of a printing system one below the other, scaled by Zoom.</summary>
	public class DocumentViewer : Panel
	{
		private PrintingSystem _printingSystem;
		private float _zoom = 1f;

		public DocumentViewer()
		{
			AutoScroll = true;
			DoubleBuffered = true;
			BackColor = SystemColors.AppWorkspace;
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public bool IsMetric { get; set; }

		public PrintingSystem PrintingSystem
		{
			get => _printingSystem;
			set
			{
				if (_printingSystem != null) _printingSystem.DocumentChanged -= OnDocumentChanged;
				_printingSystem = value;
				if (value != null) value.DocumentChanged += OnDocumentChanged;
				UpdateScrollSize();
			}
		}

		public float Zoom
		{
			get => _zoom;
			set { _zoom = Math.Max(0.05f, value); UpdateScrollSize(); }
		}

		public void ExecCommand(PrintingSystemCommand command)
		{
			var page = FirstPageSize;
			if (page.IsEmpty) return;
			switch (command)
			{
				case PrintingSystemCommand.ZoomToPageWidth: Zoom = (ClientSize.Width - 24f) / page.Width; break;
				case PrintingSystemCommand.ZoomToWholePage: Zoom = Math.Min((ClientSize.Width - 24f) / page.Width, (ClientSize.Height - 24f) / page.Height); break;
				// In this stub, Print and PrintDirect both print straight away without a dialog,
				// and the export commands do nothing. In DevExpress, Print opens a print dialog
				// first and the export commands export the document.
				case PrintingSystemCommand.Print: case PrintingSystemCommand.PrintDirect: _printingSystem?.Print(null); break;
			}
		}

		private Size FirstPageSize => _printingSystem != null && _printingSystem.Pages.Count > 0 ? _printingSystem.Pages[0].Size : Size.Empty;

		private void OnDocumentChanged(object sender, EventArgs e)
		{
			if (IsDisposed) return;
			if (InvokeRequired) BeginInvoke((Action)UpdateScrollSize); else UpdateScrollSize();
		}

		private void UpdateScrollSize()
		{
			int height = 12, width = 0;
			if (_printingSystem != null)
				foreach (var p in _printingSystem.Pages)
				{
					height += (int)(p.Height * _zoom) + 12;
					width = Math.Max(width, (int)(p.Width * _zoom) + 24);
				}
			AutoScrollMinSize = new Size(width, height);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_printingSystem == null) return;
			int y = 12 + AutoScrollPosition.Y;
			foreach (var p in _printingSystem.Pages)
			{
				int w = (int)(p.Width * _zoom), h = (int)(p.Height * _zoom);
				int x = Math.Max(12, (ClientSize.Width - w) / 2) + AutoScrollPosition.X;
				e.Graphics.FillRectangle(Brushes.White, x, y, w, h);
				e.Graphics.DrawImage(p, x, y, w, h);
				e.Graphics.DrawRectangle(Pens.Gray, x, y, w, h);
				y += h + 12;
			}
		}
	}
}
