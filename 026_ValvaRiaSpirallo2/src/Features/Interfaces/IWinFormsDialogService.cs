/*
 * Declares the dialog operations. Each Try method returns whether the user produced a value, which
 * is delivered through its out parameter.
 */
namespace ValvaRia.Spirallo2.Features.Interfaces
{
    public interface IWinFormsDialogService
    {
        bool TryPickFile(out string filePath);

        bool TryPickVideoFile(string initialDirectory, out string filePath);

        bool TrySaveFile(string title, string filter, string defaultFileName, out string filePath);

        bool TryPickPrinterName(out string printerName);

        void ShowError(string message);
    }
}
