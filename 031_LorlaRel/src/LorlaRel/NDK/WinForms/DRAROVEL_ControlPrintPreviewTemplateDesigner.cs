/*
 * Lays out and renders preview pages for template design by calling the base control's internal
 * steps directly. Unlike the base Preview overloads, it does not build a printer from a
 * PrintDocument or swap its print controller.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// Control for managing print preview.
    /// </summary>
    [ToolboxItem(false)]
    public class DRAROVEL_ControlPrintPreviewTemplateDesigner : DRAROVEL_ControlPrintPreview
    {
		
		/// <copydoc cref="DRAROVEL_ControlPrintPreview.recreateInternal" />
		public void Recreate(DRAROVEL_PrinterTemplate _printer)
		{
			// Only copies the page size and print area and re-lays out the panels; no page is
			// drawn.
			recreateInternal(_printer);
		}
		
		/// <copydoc cref="DRAROVEL_ControlPrintPreview.previewInternal(int,DRAROVEL_PrintManagerAbstract,DRAROVEL_PrinterPreview,ref double)" />
		public virtual string Preview(
				int _pageNumber,
				DRAROVEL_PrintManagerAbstract _printManager,
				DRAROVEL_PrinterPreview _printer
			)
		{
		    // The print call can update the scale through the reference, but this overload
		    // discards it.
		    double _scale = 0;
		    var result = previewInternal(_pageNumber, _printManager, _printer, ref _scale);
		    return result;
		}

        #region .ctor
        /// <summary>
        /// Control constructor. 
        /// </summary>
        public DRAROVEL_ControlPrintPreviewTemplateDesigner()
            : base()
        {
        }
        #endregion
    }
}
