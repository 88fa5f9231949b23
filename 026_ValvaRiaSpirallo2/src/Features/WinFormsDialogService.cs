using System;
using System.Windows.Forms;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Features.Interfaces;

namespace ValvaRia.Spirallo2.Features
{
    /// <summary>
    /// Provides WinForms-based modal dialog services.
    /// </summary>
    public class WinFormsDialogService : IWinFormsDialogService
    {
        private const string CLASS_NAME = "ValvaRia.Spirallo2.Features.WinFormsDialogService";
        private readonly ITranslation _translation;

        public WinFormsDialogService(ITranslation translation)
        {
            _translation = translation ?? throw new ArgumentNullException(nameof(translation));
        }

        /// <summary>
        /// Opens a file picker dialog and returns the selected file path.
        /// </summary>
        public bool TryPickFile(out string filePath)
        {
            // The out value is empty whenever the method returns false.
            filePath = string.Empty;
            using var openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            filePath = openFileDialog.FileName;
            return true;
        }

        /// <summary>
        /// Opens a file picker dialog filtered to video files and returns the selected path.
        /// </summary>
        public bool TryPickVideoFile(string initialDirectory, out string filePath)
        {
            // The out value is empty on cancel. Both filter and title fall back to the given
            // English text when no translation exists.
            filePath = string.Empty;
            using var openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = initialDirectory;
            // The filter string alternates display text and pattern, separated by "|", so a
            // translation must keep the pairs intact.
            openFileDialog.Filter = _translation.Txt(CLASS_NAME, "TxtVideoFiles", "Video files (*.mp4)|*.mp4|All files (*.*)|*.*");
            openFileDialog.Title = _translation.Txt(CLASS_NAME, "TxtSelectVideoFile", "Select video file to import");

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            filePath = openFileDialog.FileName;
            return true;
        }

        /// <summary>
        /// Opens a save-file dialog prepopulated with the supplied title, filter, and default file name.
        /// </summary>
        public bool TrySaveFile(string title, string filter, string defaultFileName, out string filePath)
        {
            // The out value is empty on cancel. The filter follows the same "text|pattern" pairing
            // rule as the file dialogs.
            filePath = string.Empty;
            using var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = title;
            saveFileDialog.Filter = filter;
            saveFileDialog.FileName = defaultFileName;

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            filePath = saveFileDialog.FileName;
            return true;
        }

        /// <summary>
        /// Opens a print dialog and returns the name of the selected printer.
        /// </summary>
        public bool TryPickPrinterName(out string printerName)
        {
            printerName = string.Empty;
            // Page ranges, current-page and print-to-file options are hidden, so only the printer
            // itself is chosen.
            using var printDialog = new PrintDialog
            {
                AllowSomePages = false,
                AllowCurrentPage = false,
                AllowPrintToFile = false
            };

            if (printDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            printerName = printDialog.PrinterSettings.PrinterName;
            return true;
        }

        /// <summary>
        /// Displays a modal error message.
        /// </summary>
        public void ShowError(string message)
        {
            // The caption is a fixed English string and is not translated.
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
