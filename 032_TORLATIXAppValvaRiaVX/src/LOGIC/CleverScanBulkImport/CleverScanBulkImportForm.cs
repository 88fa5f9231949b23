using System;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport
{
    /// <summary>
    /// The bulk import of finished CleverScan scans (EXT_CS_SCANNER_BULKLOAD): asks for a folder of
    /// scans and attaches each to its node in the open project (CleverScanStart.AttachScans).
    /// </summary>
    public class CleverScanBulkImportForm : IDisposable
    {
        public DialogResult ShowDialog()
        {
            return CleverScanStart.AttachScans(Form.ActiveForm) > 0 ? DialogResult.OK : DialogResult.Cancel;
        }

        public void Dispose()
        {
        }
    }
}
