/*
 * Paints the first 18 characters of every log line dark blue in the log viewer.
 */
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;

namespace Valvaria.Merger.App.Features.LogViewer
{
    internal class ColorizeLogTime : DocumentColorizingTransformer
    {
        protected override void ColorizeLine(DocumentLine line)
        {
            var lineStartOffset = line.Offset;

            // Shorter lines are skipped so the colored range never runs past the end of the line;
            // a line of exactly 18 characters is colored in full.
            if (line.Length < 18)
                return;

            ChangeLinePart(
                lineStartOffset, // startOffset
                lineStartOffset + 18, // endOffset
                element =>
                {
                    var currentTypeface = element.TextRunProperties.Typeface;
                    element.TextRunProperties.SetForegroundBrush(Brushes.DarkBlue);
                    element.TextRunProperties.SetTypeface(new Typeface(currentTypeface.FontFamily, currentTypeface.Style, currentTypeface.Weight, currentTypeface.Stretch));
                }
            );
        }
    }
}
