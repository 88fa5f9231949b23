// Stand-in for AvalonEdit: line transformers that colour parts of a line, and the view that applies them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Documents;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Rendering
{
    /// <summary>
    /// Look of one run of text.
    /// </summary>
    public class VisualLineElementTextRunProperties
    {
        public VisualLineElementTextRunProperties(Typeface typeface, Brush foregroundBrush)
        {
            Typeface = typeface;
            ForegroundBrush = foregroundBrush;
        }

        public Typeface Typeface { get; private set; }
        public Brush ForegroundBrush { get; private set; }

        public void SetTypeface(Typeface typeface) => Typeface = typeface;
        public void SetForegroundBrush(Brush foregroundBrush) => ForegroundBrush = foregroundBrush;

        internal VisualLineElementTextRunProperties Clone() => new VisualLineElementTextRunProperties(Typeface, ForegroundBrush);
    }

    /// <summary>
    /// A piece of a line, from RelativeTextOffset (from the line start) for Length characters.
    /// </summary>
    public class VisualLineElement
    {
        internal VisualLineElement(int relativeTextOffset, int length, VisualLineElementTextRunProperties properties)
        {
            RelativeTextOffset = relativeTextOffset;
            Length = length;
            TextRunProperties = properties;
        }

        public int RelativeTextOffset { get; }
        public int Length { get; }
        public VisualLineElementTextRunProperties TextRunProperties { get; }
    }

    /// <summary>
    /// What a transformer sees while one line is built.
    /// </summary>
    public interface ITextRunConstructionContext
    {
        TextDocument Document { get; }
        DocumentLine Line { get; }
    }

    public interface IVisualLineTransformer
    {
        /// <summary>
        /// May split and restyle the elements of the line being built.
        /// </summary>
        void Transform(ITextRunConstructionContext context, IList<VisualLineElement> elements);
    }

    /// <summary>
    /// Colours a line through ChangeLinePart calls made from ColorizeLine.
    /// </summary>
    public abstract class DocumentColorizingTransformer : IVisualLineTransformer
    {
        private IList<VisualLineElement> _elements;

        protected ITextRunConstructionContext CurrentContext { get; private set; }

        public void Transform(ITextRunConstructionContext context, IList<VisualLineElement> elements)
        {
            CurrentContext = context;
            _elements = elements;
            try
            {
                ColorizeLine(context.Line);
            }
            finally
            {
                CurrentContext = null;
                _elements = null;
            }
        }

        protected abstract void ColorizeLine(DocumentLine line);

        /// <summary>
        /// Applies action to the part of the current line from startOffset to endOffset (document
        /// offsets), splitting elements at both ends so only that part changes.
        /// </summary>
        protected void ChangeLinePart(int startOffset, int endOffset, Action<VisualLineElement> action)
        {
            int lineStart = CurrentContext.Line.Offset;
            int start = Math.Max(startOffset - lineStart, 0);
            int end = Math.Min(endOffset - lineStart, CurrentContext.Line.Length);
            if (start >= end)
                return;

            Split(start);
            Split(end);
            foreach (var element in _elements)
            {
                if (element.RelativeTextOffset >= start && element.RelativeTextOffset + element.Length <= end)
                    action(element);
            }
        }

        private void Split(int at)
        {
            for (int i = 0; i < _elements.Count; i++)
            {
                var element = _elements[i];
                if (at > element.RelativeTextOffset && at < element.RelativeTextOffset + element.Length)
                {
                    _elements[i] = new VisualLineElement(element.RelativeTextOffset, at - element.RelativeTextOffset, element.TextRunProperties.Clone());
                    _elements.Insert(i + 1, new VisualLineElement(at, element.RelativeTextOffset + element.Length - at, element.TextRunProperties.Clone()));
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Builds the displayed text: one paragraph per document line, one run per element after all
    /// transformers ran, in the order they were added.
    /// </summary>
    public class TextView
    {
        public ObservableCollection<IVisualLineTransformer> LineTransformers { get; } = new ObservableCollection<IVisualLineTransformer>();

        internal FlowDocument BuildFlowDocument(TextDocument document, Typeface typeface, Brush foreground)
        {
            var flow = new FlowDocument { PagePadding = new System.Windows.Thickness(2), FontFamily = typeface.FontFamily };
            if (document == null)
                return flow;

            foreach (var line in document.Lines)
            {
                var elements = new List<VisualLineElement> { new VisualLineElement(0, line.Length, new VisualLineElementTextRunProperties(typeface, foreground)) };
                var context = new Context(document, line);
                foreach (var transformer in LineTransformers)
                    transformer.Transform(context, elements);

                var paragraph = new Paragraph { Margin = new System.Windows.Thickness(0) };
                string text = document.GetText(line);
                foreach (var element in elements)
                {
                    if (element.Length == 0)
                        continue;
                    var properties = element.TextRunProperties;
                    paragraph.Inlines.Add(new Run(text.Substring(element.RelativeTextOffset, element.Length))
                    {
                        FontFamily = properties.Typeface.FontFamily,
                        FontStyle = properties.Typeface.Style,
                        FontWeight = properties.Typeface.Weight,
                        FontStretch = properties.Typeface.Stretch,
                        Foreground = properties.ForegroundBrush
                    });
                }
                flow.Blocks.Add(paragraph);
            }
            return flow;
        }

        private sealed class Context(TextDocument document, DocumentLine line) : ITextRunConstructionContext
        {
            public TextDocument Document { get; } = document;
            public DocumentLine Line { get; } = line;
        }
    }
}
