/*
 * Colors the tail of a log line green, from the last occurrence of the translated done text
 * followed by " (" to the end of the line. Lines without that marker stay unchanged.
 */
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using Valvaria.Merger.Shared;

namespace Valvaria.Merger.App.Features.LogViewer
{
    public class ColorizeDoneWord : DocumentColorizingTransformer
    {
        protected override void ColorizeLine(DocumentLine line)
        {
            var lineStartOffset = line.Offset;
            var text = CurrentContext.Document.GetText(line);
            // LastIndexOf means only the final marker counts when it appears more than once on a
            // line.
            var start = text.LastIndexOf(ValvaRiaMergerTranslations.DoneText + " (");
            if (start == -1)
                return;

            ChangeLinePart(
                lineStartOffset + start, // startOffset
                lineStartOffset + line.Length, // endOffset
                element =>
                {
                    var currentTypeface = element.TextRunProperties.Typeface;
                    element.TextRunProperties.SetForegroundBrush(Brushes.Green);
                    element.TextRunProperties.SetTypeface(new Typeface(currentTypeface.FontFamily, currentTypeface.Style, currentTypeface.Weight, currentTypeface.Stretch));
                }
            );
        }
    }
}
