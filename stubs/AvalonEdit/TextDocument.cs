// Stand-in for AvalonEdit: a text document split into lines, with batched change notification.
using System;
using System.Collections.Generic;

namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>
    /// One line of a document: its start offset and its length without the line break.
    /// </summary>
    public sealed class DocumentLine
    {
        internal DocumentLine(int lineNumber, int offset, int length, int delimiterLength)
        {
            LineNumber = lineNumber;
            Offset = offset;
            Length = length;
            DelimiterLength = delimiterLength;
        }

        public int LineNumber { get; }
        public int Offset { get; }
        public int Length { get; }
        public int DelimiterLength { get; }
        public int EndOffset => Offset + Length;
        public int TotalLength => Length + DelimiterLength;
    }

    /// <summary>
    /// The text of an editor. Changes made between BeginUpdate and EndUpdate raise one Changed event at
    /// the end of the outermost update.
    /// </summary>
    public sealed class TextDocument
    {
        private string _text = string.Empty;
        private int _updateDepth;
        private bool _changedInUpdate;
        private IReadOnlyList<DocumentLine> _lines;

        public TextDocument()
        {
        }

        public TextDocument(string initialText)
        {
            _text = initialText ?? string.Empty;
        }

        public event EventHandler Changed;

        public string Text
        {
            get => _text;
            set
            {
                _text = value ?? string.Empty;
                OnChanged();
            }
        }

        public int TextLength => _text.Length;

        public IReadOnlyList<DocumentLine> Lines => _lines ??= SplitLines(_text);

        public int LineCount => Lines.Count;

        public void Insert(int offset, string text)
        {
            if (offset < 0 || offset > _text.Length)
                throw new ArgumentOutOfRangeException(nameof(offset));
            if (string.IsNullOrEmpty(text))
                return;
            _text = _text.Insert(offset, text);
            OnChanged();
        }

        public string GetText(int offset, int length) => _text.Substring(offset, length);

        public string GetText(DocumentLine line) => GetText(line.Offset, line.Length);

        public void BeginUpdate() => _updateDepth++;

        public void EndUpdate()
        {
            if (_updateDepth == 0)
                throw new InvalidOperationException("EndUpdate without BeginUpdate.");
            if (--_updateDepth == 0 && _changedInUpdate)
            {
                _changedInUpdate = false;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnChanged()
        {
            _lines = null;
            if (_updateDepth > 0)
                _changedInUpdate = true;
            else
                Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Splits at \r\n, \n and \r; text ending in a line break ends with an empty last line.
        /// </summary>
        private static IReadOnlyList<DocumentLine> SplitLines(string text)
        {
            var lines = new List<DocumentLine>();
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c != '\n' && c != '\r')
                    continue;
                int delimiter = c == '\r' && i + 1 < text.Length && text[i + 1] == '\n' ? 2 : 1;
                lines.Add(new DocumentLine(lines.Count + 1, start, i - start, delimiter));
                i += delimiter - 1;
                start = i + 1;
            }
            lines.Add(new DocumentLine(lines.Count + 1, start, text.Length - start, 0));
            return lines;
        }
    }
}
