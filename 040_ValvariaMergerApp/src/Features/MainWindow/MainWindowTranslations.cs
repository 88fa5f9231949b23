/*
 * Holds the main window's translated texts, each looked up by this class name and a key, with an
 * English fallback.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.MainWindow
{
    public class MainWindowTranslations
    {
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.MainWindow.MainWindowTranslations";

        public static readonly string MainLogsText = Translation.Txt(CLASS_NAME, nameof(MainLogsText), "Logs");
        public static readonly string MainMemoryUsedText = Translation.Txt(CLASS_NAME, "MemoryUsedText", "Memory used:");
    }
}
