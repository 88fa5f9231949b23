/*
 * Provides the translated log viewer window title through Translation.Txt, with "Logs" as the
 * fallback text.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.LogViewer
{
    public static class LogViewerWindowTranslations
    {
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.LogViewer.LogViewerWindowTranslations";

        public static readonly string LogViewerTittle = Translation.Txt(CLASS_NAME, "LogViewerTittle", "Logs");
    }
}
